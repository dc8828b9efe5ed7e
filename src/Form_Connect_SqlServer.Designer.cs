namespace TelroVo.DataCube
{

    partial class Form_Connect_SqlServer
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Connect_SqlServer));
            this.Btn_Ok = new System.Windows.Forms.Button();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.Btn_ConnectionTest = new System.Windows.Forms.Button();
            this.Grp_Zugang_SqlServer = new System.Windows.Forms.GroupBox();
            this.Btn_SQL_Server_Search = new System.Windows.Forms.Button();
            this.Txt_Sql_Server = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Txt_Sql_Password = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Txt_Sql_User = new System.Windows.Forms.TextBox();
            this.Grp_Zugang_SqlServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // Btn_Ok
            // 
            this.Btn_Ok.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Ok.Image")));
            this.Btn_Ok.Location = new System.Drawing.Point(329, 141);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(154, 23);
            this.Btn_Ok.TabIndex = 9;
            this.Btn_Ok.Text = "SQL-Server übernehmen";
            this.Btn_Ok.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Btn_Ok.UseVisualStyleBackColor = true;
            this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Location = new System.Drawing.Point(117, 141);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Btn_Cancel.TabIndex = 10;
            this.Btn_Cancel.Text = "Abbruch";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // Btn_ConnectionTest
            // 
            this.Btn_ConnectionTest.Image = ((System.Drawing.Image)(resources.GetObject("Btn_ConnectionTest.Image")));
            this.Btn_ConnectionTest.Location = new System.Drawing.Point(199, 141);
            this.Btn_ConnectionTest.Name = "Btn_ConnectionTest";
            this.Btn_ConnectionTest.Size = new System.Drawing.Size(123, 23);
            this.Btn_ConnectionTest.TabIndex = 8;
            this.Btn_ConnectionTest.Text = "Verbindung testen";
            this.Btn_ConnectionTest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Btn_ConnectionTest.UseVisualStyleBackColor = true;
            this.Btn_ConnectionTest.Click += new System.EventHandler(this.Btn_ConnectionTest_Click);
            // 
            // Grp_Zugang_SqlServer
            // 
            this.Grp_Zugang_SqlServer.Controls.Add(this.Btn_SQL_Server_Search);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Server);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label7);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Password);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label6);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label5);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_User);
            this.Grp_Zugang_SqlServer.Location = new System.Drawing.Point(12, 9);
            this.Grp_Zugang_SqlServer.Name = "Grp_Zugang_SqlServer";
            this.Grp_Zugang_SqlServer.Size = new System.Drawing.Size(471, 123);
            this.Grp_Zugang_SqlServer.TabIndex = 7;
            this.Grp_Zugang_SqlServer.TabStop = false;
            // 
            // Btn_SQL_Server_Search
            // 
            this.Btn_SQL_Server_Search.Image = ((System.Drawing.Image)(resources.GetObject("Btn_SQL_Server_Search.Image")));
            this.Btn_SQL_Server_Search.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Btn_SQL_Server_Search.Location = new System.Drawing.Point(432, 83);
            this.Btn_SQL_Server_Search.Name = "Btn_SQL_Server_Search";
            this.Btn_SQL_Server_Search.Size = new System.Drawing.Size(33, 25);
            this.Btn_SQL_Server_Search.TabIndex = 24;
            this.Btn_SQL_Server_Search.UseVisualStyleBackColor = true;
            this.Btn_SQL_Server_Search.Click += new System.EventHandler(this.Btn_SQL_Server_Search_Click);
            // 
            // Txt_Sql_Server
            // 
            this.Txt_Sql_Server.Location = new System.Drawing.Point(138, 86);
            this.Txt_Sql_Server.Name = "Txt_Sql_Server";
            this.Txt_Sql_Server.Size = new System.Drawing.Size(288, 20);
            this.Txt_Sql_Server.TabIndex = 2;
            this.Txt_Sql_Server.TextChanged += new System.EventHandler(this.Txt_Sql_Server_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "SQL-Server Name";
            // 
            // Txt_Sql_Password
            // 
            this.Txt_Sql_Password.Location = new System.Drawing.Point(138, 52);
            this.Txt_Sql_Password.Name = "Txt_Sql_Password";
            this.Txt_Sql_Password.Size = new System.Drawing.Size(327, 20);
            this.Txt_Sql_Password.TabIndex = 1;
            this.Txt_Sql_Password.UseSystemPasswordChar = true;
            this.Txt_Sql_Password.TextChanged += new System.EventHandler(this.Txt_Sql_Password_TextChanged);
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
            this.Txt_Sql_User.Location = new System.Drawing.Point(138, 21);
            this.Txt_Sql_User.Name = "Txt_Sql_User";
            this.Txt_Sql_User.Size = new System.Drawing.Size(327, 20);
            this.Txt_Sql_User.TabIndex = 0;
            this.Txt_Sql_User.TextChanged += new System.EventHandler(this.Txt_Sql_User_TextChanged);
            // 
            // Form_Connect_SqlServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 175);
            this.Controls.Add(this.Btn_Ok);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_ConnectionTest);
            this.Controls.Add(this.Grp_Zugang_SqlServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Connect_SqlServer";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Microsoft SQL-Server-Connect";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_Connect_SqlServer_KeyDown);
            this.Grp_Zugang_SqlServer.ResumeLayout(false);
            this.Grp_Zugang_SqlServer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button Btn_Ok;
        private System.Windows.Forms.Button Btn_Cancel;
        private System.Windows.Forms.Button Btn_ConnectionTest;
        private System.Windows.Forms.GroupBox Grp_Zugang_SqlServer;
        private System.Windows.Forms.TextBox Txt_Sql_Server;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox Txt_Sql_Password;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox Txt_Sql_User;
        private System.Windows.Forms.Button Btn_SQL_Server_Search;
    }
}
