namespace TelroVo.DataCube
{
    partial class FormSqlServerSearch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.Btn_Abbrechen = new System.Windows.Forms.Button();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.grp_Server = new System.Windows.Forms.GroupBox();
            this.dgv_Server = new System.Windows.Forms.DataGridView();
            this.grp_Server.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Server)).BeginInit();
            this.SuspendLayout();
            // 
            // Btn_Abbrechen
            // 
            this.Btn_Abbrechen.Location = new System.Drawing.Point(593, 48);
            this.Btn_Abbrechen.Name = "Btn_Abbrechen";
            this.Btn_Abbrechen.Size = new System.Drawing.Size(129, 23);
            this.Btn_Abbrechen.TabIndex = 5;
            this.Btn_Abbrechen.Text = "Abbrechen";
            this.Btn_Abbrechen.UseVisualStyleBackColor = true;
            this.Btn_Abbrechen.Click += new System.EventHandler(this.Btn_Abbrechen_Click);
            // 
            // Btn_OK
            // 
            this.Btn_OK.Location = new System.Drawing.Point(593, 19);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(129, 23);
            this.Btn_OK.TabIndex = 4;
            this.Btn_OK.Text = "Auswahl übernehmen";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // grp_Server
            // 
            this.grp_Server.Controls.Add(this.dgv_Server);
            this.grp_Server.Location = new System.Drawing.Point(12, 12);
            this.grp_Server.Name = "grp_Server";
            this.grp_Server.Size = new System.Drawing.Size(571, 336);
            this.grp_Server.TabIndex = 3;
            this.grp_Server.TabStop = false;
            this.grp_Server.Text = "Server";
            // 
            // dgv_Server
            // 
            this.dgv_Server.BackgroundColor = System.Drawing.Color.White;
            this.dgv_Server.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Server.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Server.Location = new System.Drawing.Point(3, 16);
            this.dgv_Server.Name = "dgv_Server";
            this.dgv_Server.Size = new System.Drawing.Size(565, 317);
            this.dgv_Server.TabIndex = 0;
            this.dgv_Server.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Server_CellClick);
            this.dgv_Server.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Server_CellEnter);
            // 
            // FormSqlServerSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 354);
            this.Controls.Add(this.Btn_Abbrechen);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.grp_Server);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSqlServerSearch";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SQL-Server suchen";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSqlServerSearch_KeyDown);
            this.grp_Server.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Server)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button Btn_Abbrechen;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.GroupBox grp_Server;
        private System.Windows.Forms.DataGridView dgv_Server;
    }
}
