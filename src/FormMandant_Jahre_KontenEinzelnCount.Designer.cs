namespace TelroVo.DataCube
{
    partial class FormMandant_Jahre_KontenEinzelnCount
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgv_AnzahlBuchungenKonto = new System.Windows.Forms.DataGridView();
            this.TC_KontenEinzeln = new System.Windows.Forms.TabControl();
            this.Tp_KontenEinzeln_Sachkonten = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_AnzahlBuchungenKonto)).BeginInit();
            this.TC_KontenEinzeln.SuspendLayout();
            this.Tp_KontenEinzeln_Sachkonten.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_AnzahlBuchungenKonto
            // 
            this.dgv_AnzahlBuchungenKonto.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_AnzahlBuchungenKonto.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_AnzahlBuchungenKonto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_AnzahlBuchungenKonto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_AnzahlBuchungenKonto.Location = new System.Drawing.Point(3, 3);
            this.dgv_AnzahlBuchungenKonto.Name = "dgv_AnzahlBuchungenKonto";
            this.dgv_AnzahlBuchungenKonto.Size = new System.Drawing.Size(1025, 822);
            this.dgv_AnzahlBuchungenKonto.TabIndex = 2;
            // 
            // TC_KontenEinzeln
            // 
            this.TC_KontenEinzeln.Controls.Add(this.Tp_KontenEinzeln_Sachkonten);
            this.TC_KontenEinzeln.Location = new System.Drawing.Point(15, 12);
            this.TC_KontenEinzeln.Name = "TC_KontenEinzeln";
            this.TC_KontenEinzeln.SelectedIndex = 0;
            this.TC_KontenEinzeln.Size = new System.Drawing.Size(1039, 854);
            this.TC_KontenEinzeln.TabIndex = 1;
            // 
            // Tp_KontenEinzeln_Sachkonten
            // 
            this.Tp_KontenEinzeln_Sachkonten.Controls.Add(this.dgv_AnzahlBuchungenKonto);
            this.Tp_KontenEinzeln_Sachkonten.Location = new System.Drawing.Point(4, 22);
            this.Tp_KontenEinzeln_Sachkonten.Name = "Tp_KontenEinzeln_Sachkonten";
            this.Tp_KontenEinzeln_Sachkonten.Padding = new System.Windows.Forms.Padding(3);
            this.Tp_KontenEinzeln_Sachkonten.Size = new System.Drawing.Size(1031, 828);
            this.Tp_KontenEinzeln_Sachkonten.TabIndex = 0;
            this.Tp_KontenEinzeln_Sachkonten.Text = "Sachkonten";
            this.Tp_KontenEinzeln_Sachkonten.UseVisualStyleBackColor = true;
            // 
            // FormMandant_Jahre_KontenEinzelnCount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1058, 878);
            this.Controls.Add(this.TC_KontenEinzeln);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMandant_Jahre_KontenEinzelnCount";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormMandant_Jahre_KontenEinzelnCount";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_AnzahlBuchungenKonto)).EndInit();
            this.TC_KontenEinzeln.ResumeLayout(false);
            this.Tp_KontenEinzeln_Sachkonten.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgv_AnzahlBuchungenKonto;
        private System.Windows.Forms.TabControl TC_KontenEinzeln;
        private System.Windows.Forms.TabPage Tp_KontenEinzeln_Sachkonten;
    }
}
