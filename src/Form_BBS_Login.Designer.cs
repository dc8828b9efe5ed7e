namespace TelroVo.DataCube
{
    partial class Form_BBS_Login
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox Grp_SQL_Dbo;
        private System.Windows.Forms.DataGridView dgv_Datenbanken;
        private System.Windows.Forms.GroupBox Grp_Zugang_SqlServer;
        private System.Windows.Forms.Button Btn_SQL_Database_Search;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox Txt_Sql_Datenbank;
        private System.Windows.Forms.TextBox Txt_Sql_Server;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox Txt_Sql_Password;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox Txt_Sql_User;
        private System.Windows.Forms.Button Btn_BBS_Ok;
        private System.Windows.Forms.Button Btn_BBS_Cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_BBS_Login));
            this.Grp_SQL_Dbo = new System.Windows.Forms.GroupBox();
            this.dgv_Datenbanken = new System.Windows.Forms.DataGridView();
            this.Grp_Zugang_SqlServer = new System.Windows.Forms.GroupBox();
            this.Btn_SQL_Database_Search = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.Txt_Sql_Datenbank = new System.Windows.Forms.TextBox();
            this.Txt_Sql_Server = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Txt_Sql_Password = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Txt_Sql_User = new System.Windows.Forms.TextBox();
            this.Btn_BBS_Ok = new System.Windows.Forms.Button();
            this.Btn_BBS_Cancel = new System.Windows.Forms.Button();
            this.Grp_SQL_Dbo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Datenbanken)).BeginInit();
            this.Grp_Zugang_SqlServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grp_SQL_Dbo
            // 
            this.Grp_SQL_Dbo.Controls.Add(this.dgv_Datenbanken);
            this.Grp_SQL_Dbo.Location = new System.Drawing.Point(401, 12);
            this.Grp_SQL_Dbo.Name = "Grp_SQL_Dbo";
            this.Grp_SQL_Dbo.Size = new System.Drawing.Size(217, 184);
            this.Grp_SQL_Dbo.TabIndex = 1;
            this.Grp_SQL_Dbo.TabStop = false;
            this.Grp_SQL_Dbo.Text = "Datenbanken";
            // 
            // dgv_Datenbanken
            // 
            this.dgv_Datenbanken.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_Datenbanken.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_Datenbanken.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Datenbanken.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Datenbanken.Location = new System.Drawing.Point(3, 16);
            this.dgv_Datenbanken.Name = "dgv_Datenbanken";
            this.dgv_Datenbanken.Size = new System.Drawing.Size(211, 165);
            this.dgv_Datenbanken.TabIndex = 1;
            this.dgv_Datenbanken.TabStop = false;
            this.dgv_Datenbanken.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Datenbanken_CellClick);
            // 
            // Grp_Zugang_SqlServer
            // 
            this.Grp_Zugang_SqlServer.Controls.Add(this.Btn_SQL_Database_Search);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label10);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Datenbank);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Server);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label7);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Password);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label6);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label5);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_User);
            this.Grp_Zugang_SqlServer.Location = new System.Drawing.Point(12, 12);
            this.Grp_Zugang_SqlServer.Name = "Grp_Zugang_SqlServer";
            this.Grp_Zugang_SqlServer.Size = new System.Drawing.Size(374, 152);
            this.Grp_Zugang_SqlServer.TabIndex = 0;
            this.Grp_Zugang_SqlServer.TabStop = false;
            this.Grp_Zugang_SqlServer.Text = "Microsoft SQL-Server";
            // 
            // Btn_SQL_Database_Search
            // 
            this.Btn_SQL_Database_Search.Image = ((System.Drawing.Image)(resources.GetObject("Btn_SQL_Database_Search.Image")));
            this.Btn_SQL_Database_Search.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Btn_SQL_Database_Search.Location = new System.Drawing.Point(335, 114);
            this.Btn_SQL_Database_Search.Name = "Btn_SQL_Database_Search";
            this.Btn_SQL_Database_Search.Size = new System.Drawing.Size(33, 25);
            this.Btn_SQL_Database_Search.TabIndex = 5;
            this.Btn_SQL_Database_Search.UseVisualStyleBackColor = true;
            this.Btn_SQL_Database_Search.Click += new System.EventHandler(this.Btn_SQL_Database_Search_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(17, 120);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(84, 13);
            this.label10.TabIndex = 18;
            this.label10.Text = "SQL-Datenbank";
            // 
            // Txt_Sql_Datenbank
            // 
            this.Txt_Sql_Datenbank.Enabled = false;
            this.Txt_Sql_Datenbank.Location = new System.Drawing.Point(107, 117);
            this.Txt_Sql_Datenbank.Name = "Txt_Sql_Datenbank";
            this.Txt_Sql_Datenbank.Size = new System.Drawing.Size(222, 20);
            this.Txt_Sql_Datenbank.TabIndex = 4;
            // 
            // Txt_Sql_Server
            // 
            this.Txt_Sql_Server.Enabled = false;
            this.Txt_Sql_Server.Location = new System.Drawing.Point(107, 86);
            this.Txt_Sql_Server.Name = "Txt_Sql_Server";
            this.Txt_Sql_Server.Size = new System.Drawing.Size(261, 20);
            this.Txt_Sql_Server.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "SQL-Server";
            // 
            // Txt_Sql_Password
            // 
            this.Txt_Sql_Password.Location = new System.Drawing.Point(107, 52);
            this.Txt_Sql_Password.Name = "Txt_Sql_Password";
            this.Txt_Sql_Password.Size = new System.Drawing.Size(261, 20);
            this.Txt_Sql_Password.TabIndex = 1;
            this.Txt_Sql_Password.UseSystemPasswordChar = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Login";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Passwort";
            // 
            // Txt_Sql_User
            // 
            this.Txt_Sql_User.Location = new System.Drawing.Point(107, 21);
            this.Txt_Sql_User.Name = "Txt_Sql_User";
            this.Txt_Sql_User.Size = new System.Drawing.Size(261, 20);
            this.Txt_Sql_User.TabIndex = 0;
            // 
            // Btn_BBS_Ok
            // 
            this.Btn_BBS_Ok.Location = new System.Drawing.Point(311, 173);
            this.Btn_BBS_Ok.Name = "Btn_BBS_Ok";
            this.Btn_BBS_Ok.Size = new System.Drawing.Size(75, 23);
            this.Btn_BBS_Ok.TabIndex = 2;
            this.Btn_BBS_Ok.Text = "OK";
            this.Btn_BBS_Ok.UseVisualStyleBackColor = true;
            this.Btn_BBS_Ok.Click += new System.EventHandler(this.Btn_BBS_Ok_Click);
            // 
            // Btn_BBS_Cancel
            // 
            this.Btn_BBS_Cancel.Location = new System.Drawing.Point(230, 173);
            this.Btn_BBS_Cancel.Name = "Btn_BBS_Cancel";
            this.Btn_BBS_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Btn_BBS_Cancel.TabIndex = 3;
            this.Btn_BBS_Cancel.Text = "Abbruch";
            this.Btn_BBS_Cancel.UseVisualStyleBackColor = true;
            this.Btn_BBS_Cancel.Click += new System.EventHandler(this.Btn_BBS_Cancel_Click);
            // 
            // Form_BBS_Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 204);
            this.Controls.Add(this.Btn_BBS_Cancel);
            this.Controls.Add(this.Btn_BBS_Ok);
            this.Controls.Add(this.Grp_SQL_Dbo);
            this.Controls.Add(this.Grp_Zugang_SqlServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_BBS_Login";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BBS Login";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_BBS_Login_KeyDown);
            this.Grp_SQL_Dbo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Datenbanken)).EndInit();
            this.Grp_Zugang_SqlServer.ResumeLayout(false);
            this.Grp_Zugang_SqlServer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
