namespace TelroVo.DataCube
{
    partial class FormWkMandanten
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgv_Wk_Mamdanten = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Wk_Mamdanten)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgv_Wk_Mamdanten);
            this.groupBox1.Location = new System.Drawing.Point(3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(852, 560);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // dgv_Wk_Mamdanten
            // 
            this.dgv_Wk_Mamdanten.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_Wk_Mamdanten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Wk_Mamdanten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Wk_Mamdanten.Location = new System.Drawing.Point(3, 16);
            this.dgv_Wk_Mamdanten.Name = "dgv_Wk_Mamdanten";
            this.dgv_Wk_Mamdanten.Size = new System.Drawing.Size(846, 541);
            this.dgv_Wk_Mamdanten.TabIndex = 1;
            // 
            // FormWkMandanten
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 574);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWkMandanten";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TelroVo Mandanten";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormWkMandanten_KeyDown);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Wk_Mamdanten)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgv_Wk_Mamdanten;
    }
}
