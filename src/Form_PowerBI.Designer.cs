using System;
using System.Windows.Forms;

namespace TelroVo.DataCube
{
    partial class Form_PowerBI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_PowerBI));
            this.grp_Neu_Vorlage = new System.Windows.Forms.GroupBox();
            this.Opt_PowerBi_JournalEntryTest = new System.Windows.Forms.RadioButton();
            this.Opt_PowerBi_Bilanzanalyse = new System.Windows.Forms.RadioButton();
            this.Opt_PowerBi_Kanzlei = new System.Windows.Forms.RadioButton();
            this.Opt_PowerBi_DigitalDashboard = new System.Windows.Forms.RadioButton();
            this.Opt_PowerBi_Mandantenanalyse = new System.Windows.Forms.RadioButton();
            this.Opt_PowerBi_DatabaseStatistik = new System.Windows.Forms.RadioButton();
            this.Opt_PowerBi_Lohn = new System.Windows.Forms.RadioButton();
            this.Opt_PowerBi_Fibu = new System.Windows.Forms.RadioButton();
            this.Opt_PowerBi_Elster = new System.Windows.Forms.RadioButton();
            this.Opt_PowerBi_Standard = new System.Windows.Forms.RadioButton();
            this.Opt_PowerBi_Steuern = new System.Windows.Forms.RadioButton();
            this.Opt_PowerBi_Controlling = new System.Windows.Forms.RadioButton();
            this.grp_Bestehende = new System.Windows.Forms.GroupBox();
            this.Tc_PowerBiAblage = new System.Windows.Forms.TabControl();
            this.Tp_PowerBiUser = new System.Windows.Forms.TabPage();
            this.dgv_PowerBI_User = new System.Windows.Forms.DataGridView();
            this.Tp_PowerBiIndividual = new System.Windows.Forms.TabPage();
            this.dgv_PowerBI_Individual = new System.Windows.Forms.DataGridView();
            this.grp_Neu_Erstellen = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TxtNamePowerBI = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.Ts_Btn_New_PowerBI = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Ts_Btn_FolderOpen = new System.Windows.Forms.ToolStripButton();
            this.grp_Neu_Vorlage.SuspendLayout();
            this.grp_Bestehende.SuspendLayout();
            this.Tc_PowerBiAblage.SuspendLayout();
            this.Tp_PowerBiUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_PowerBI_User)).BeginInit();
            this.Tp_PowerBiIndividual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_PowerBI_Individual)).BeginInit();
            this.grp_Neu_Erstellen.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grp_Neu_Vorlage
            // 
            this.grp_Neu_Vorlage.Controls.Add(this.Opt_PowerBi_JournalEntryTest);
            this.grp_Neu_Vorlage.Controls.Add(this.Opt_PowerBi_Kanzlei);
            this.grp_Neu_Vorlage.Controls.Add(this.Opt_PowerBi_DigitalDashboard);
            this.grp_Neu_Vorlage.Controls.Add(this.Opt_PowerBi_Mandantenanalyse);
            this.grp_Neu_Vorlage.Controls.Add(this.Opt_PowerBi_DatabaseStatistik);
            this.grp_Neu_Vorlage.Controls.Add(this.Opt_PowerBi_Lohn);
            this.grp_Neu_Vorlage.Controls.Add(this.Opt_PowerBi_Fibu);
            this.grp_Neu_Vorlage.Controls.Add(this.Opt_PowerBi_Elster);
            this.grp_Neu_Vorlage.Controls.Add(this.Opt_PowerBi_Standard);
            this.grp_Neu_Vorlage.Controls.Add(this.Opt_PowerBi_Steuern);
            this.grp_Neu_Vorlage.Controls.Add(this.Opt_PowerBi_Controlling);
            this.grp_Neu_Vorlage.Location = new System.Drawing.Point(12, 86);
            this.grp_Neu_Vorlage.Name = "grp_Neu_Vorlage";
            this.grp_Neu_Vorlage.Size = new System.Drawing.Size(271, 186);
            this.grp_Neu_Vorlage.TabIndex = 2;
            this.grp_Neu_Vorlage.TabStop = false;
            this.grp_Neu_Vorlage.Text = "Neu aus Vorlage";
            // 
            // Opt_PowerBi_JournalEntryTest
            // 
            this.Opt_PowerBi_JournalEntryTest.AutoSize = true;
            this.Opt_PowerBi_JournalEntryTest.Location = new System.Drawing.Point(18, 123);
            this.Opt_PowerBi_JournalEntryTest.Name = "Opt_PowerBi_JournalEntryTest";
            this.Opt_PowerBi_JournalEntryTest.Size = new System.Drawing.Size(110, 17);
            this.Opt_PowerBi_JournalEntryTest.TabIndex = 5;
            this.Opt_PowerBi_JournalEntryTest.TabStop = true;
            this.Opt_PowerBi_JournalEntryTest.Text = "Journal Entry Test";
            this.Opt_PowerBi_JournalEntryTest.UseVisualStyleBackColor = true;
            // 
            // Opt_PowerBi_Bilanzanalyse
            // 
            this.Opt_PowerBi_Bilanzanalyse.AutoSize = true;
            this.Opt_PowerBi_Bilanzanalyse.Location = new System.Drawing.Point(-54, 120);
            this.Opt_PowerBi_Bilanzanalyse.Name = "Opt_PowerBi_Bilanzanalyse";
            this.Opt_PowerBi_Bilanzanalyse.Size = new System.Drawing.Size(89, 17);
            this.Opt_PowerBi_Bilanzanalyse.TabIndex = 6;
            this.Opt_PowerBi_Bilanzanalyse.TabStop = true;
            this.Opt_PowerBi_Bilanzanalyse.Text = "Bilanzanalyse";
            this.Opt_PowerBi_Bilanzanalyse.UseVisualStyleBackColor = true;
            this.Opt_PowerBi_Bilanzanalyse.Visible = false;
            // 
            // Opt_PowerBi_Kanzlei
            // 
            this.Opt_PowerBi_Kanzlei.AutoSize = true;
            this.Opt_PowerBi_Kanzlei.Location = new System.Drawing.Point(150, 71);
            this.Opt_PowerBi_Kanzlei.Name = "Opt_PowerBi_Kanzlei";
            this.Opt_PowerBi_Kanzlei.Size = new System.Drawing.Size(59, 17);
            this.Opt_PowerBi_Kanzlei.TabIndex = 9;
            this.Opt_PowerBi_Kanzlei.TabStop = true;
            this.Opt_PowerBi_Kanzlei.Text = "Kanzlei";
            this.Opt_PowerBi_Kanzlei.UseVisualStyleBackColor = true;
            this.Opt_PowerBi_Kanzlei.Visible = false;
            // 
            // Opt_PowerBi_DigitalDashboard
            // 
            this.Opt_PowerBi_DigitalDashboard.AutoSize = true;
            this.Opt_PowerBi_DigitalDashboard.Location = new System.Drawing.Point(150, 19);
            this.Opt_PowerBi_DigitalDashboard.Name = "Opt_PowerBi_DigitalDashboard";
            this.Opt_PowerBi_DigitalDashboard.Size = new System.Drawing.Size(109, 17);
            this.Opt_PowerBi_DigitalDashboard.TabIndex = 7;
            this.Opt_PowerBi_DigitalDashboard.TabStop = true;
            this.Opt_PowerBi_DigitalDashboard.Text = "Digital-Dashboard";
            this.Opt_PowerBi_DigitalDashboard.UseVisualStyleBackColor = true;
            this.Opt_PowerBi_DigitalDashboard.Visible = false;
            // 
            // Opt_PowerBi_Mandantenanalyse
            // 
            this.Opt_PowerBi_Mandantenanalyse.AutoSize = true;
            this.Opt_PowerBi_Mandantenanalyse.Location = new System.Drawing.Point(150, 123);
            this.Opt_PowerBi_Mandantenanalyse.Name = "Opt_PowerBi_Mandantenanalyse";
            this.Opt_PowerBi_Mandantenanalyse.Size = new System.Drawing.Size(115, 17);
            this.Opt_PowerBi_Mandantenanalyse.TabIndex = 11;
            this.Opt_PowerBi_Mandantenanalyse.TabStop = true;
            this.Opt_PowerBi_Mandantenanalyse.Text = "Mandantenanalyse";
            this.Opt_PowerBi_Mandantenanalyse.UseVisualStyleBackColor = true;
            this.Opt_PowerBi_Mandantenanalyse.Visible = false;
            // 
            // Opt_PowerBi_DatabaseStatistik
            // 
            this.Opt_PowerBi_DatabaseStatistik.AutoSize = true;
            this.Opt_PowerBi_DatabaseStatistik.Location = new System.Drawing.Point(18, 45);
            this.Opt_PowerBi_DatabaseStatistik.Name = "Opt_PowerBi_DatabaseStatistik";
            this.Opt_PowerBi_DatabaseStatistik.Size = new System.Drawing.Size(113, 17);
            this.Opt_PowerBi_DatabaseStatistik.TabIndex = 2;
            this.Opt_PowerBi_DatabaseStatistik.TabStop = true;
            this.Opt_PowerBi_DatabaseStatistik.Text = "Datenbankstatistik";
            this.Opt_PowerBi_DatabaseStatistik.UseVisualStyleBackColor = true;
            // 
            // Opt_PowerBi_Lohn
            // 
            this.Opt_PowerBi_Lohn.AutoSize = true;
            this.Opt_PowerBi_Lohn.Location = new System.Drawing.Point(18, 97);
            this.Opt_PowerBi_Lohn.Name = "Opt_PowerBi_Lohn";
            this.Opt_PowerBi_Lohn.Size = new System.Drawing.Size(104, 17);
            this.Opt_PowerBi_Lohn.TabIndex = 4;
            this.Opt_PowerBi_Lohn.TabStop = true;
            this.Opt_PowerBi_Lohn.Text = "Lohn und Gehalt";
            this.Opt_PowerBi_Lohn.UseVisualStyleBackColor = true;
            // 
            // Opt_PowerBi_Fibu
            // 
            this.Opt_PowerBi_Fibu.AutoSize = true;
            this.Opt_PowerBi_Fibu.Location = new System.Drawing.Point(18, 71);
            this.Opt_PowerBi_Fibu.Name = "Opt_PowerBi_Fibu";
            this.Opt_PowerBi_Fibu.Size = new System.Drawing.Size(115, 17);
            this.Opt_PowerBi_Fibu.TabIndex = 3;
            this.Opt_PowerBi_Fibu.TabStop = true;
            this.Opt_PowerBi_Fibu.Text = "Finanzbuchhaltung";
            this.Opt_PowerBi_Fibu.UseVisualStyleBackColor = true;
            // 
            // Opt_PowerBi_Elster
            // 
            this.Opt_PowerBi_Elster.AutoSize = true;
            this.Opt_PowerBi_Elster.Location = new System.Drawing.Point(150, 97);
            this.Opt_PowerBi_Elster.Name = "Opt_PowerBi_Elster";
            this.Opt_PowerBi_Elster.Size = new System.Drawing.Size(51, 17);
            this.Opt_PowerBi_Elster.TabIndex = 10;
            this.Opt_PowerBi_Elster.TabStop = true;
            this.Opt_PowerBi_Elster.Text = "Elster";
            this.Opt_PowerBi_Elster.UseVisualStyleBackColor = true;
            this.Opt_PowerBi_Elster.Visible = false;
            // 
            // Opt_PowerBi_Standard
            // 
            this.Opt_PowerBi_Standard.AutoSize = true;
            this.Opt_PowerBi_Standard.Location = new System.Drawing.Point(18, 19);
            this.Opt_PowerBi_Standard.Name = "Opt_PowerBi_Standard";
            this.Opt_PowerBi_Standard.Size = new System.Drawing.Size(92, 17);
            this.Opt_PowerBi_Standard.TabIndex = 1;
            this.Opt_PowerBi_Standard.TabStop = true;
            this.Opt_PowerBi_Standard.Text = "Mustervorlage";
            this.Opt_PowerBi_Standard.UseVisualStyleBackColor = true;
            // 
            // Opt_PowerBi_Steuern
            // 
            this.Opt_PowerBi_Steuern.AutoSize = true;
            this.Opt_PowerBi_Steuern.Location = new System.Drawing.Point(150, 45);
            this.Opt_PowerBi_Steuern.Name = "Opt_PowerBi_Steuern";
            this.Opt_PowerBi_Steuern.Size = new System.Drawing.Size(62, 17);
            this.Opt_PowerBi_Steuern.TabIndex = 8;
            this.Opt_PowerBi_Steuern.TabStop = true;
            this.Opt_PowerBi_Steuern.Text = "Steuern";
            this.Opt_PowerBi_Steuern.UseVisualStyleBackColor = true;
            this.Opt_PowerBi_Steuern.Visible = false;
            // 
            // Opt_PowerBi_Controlling
            // 
            this.Opt_PowerBi_Controlling.AutoSize = true;
            this.Opt_PowerBi_Controlling.Location = new System.Drawing.Point(18, 149);
            this.Opt_PowerBi_Controlling.Name = "Opt_PowerBi_Controlling";
            this.Opt_PowerBi_Controlling.Size = new System.Drawing.Size(113, 17);
            this.Opt_PowerBi_Controlling.TabIndex = 6;
            this.Opt_PowerBi_Controlling.TabStop = true;
            this.Opt_PowerBi_Controlling.Text = "Controlling-Cockpit";
            this.Opt_PowerBi_Controlling.UseVisualStyleBackColor = true;
            // 
            // grp_Bestehende
            // 
            this.grp_Bestehende.Controls.Add(this.Tc_PowerBiAblage);
            this.grp_Bestehende.Location = new System.Drawing.Point(289, 35);
            this.grp_Bestehende.Name = "grp_Bestehende";
            this.grp_Bestehende.Size = new System.Drawing.Size(754, 237);
            this.grp_Bestehende.TabIndex = 3;
            this.grp_Bestehende.TabStop = false;
            this.grp_Bestehende.Text = "Bestehendes Power BI Desktop per Doppelklick öffnen";
            // 
            // Tc_PowerBiAblage
            // 
            this.Tc_PowerBiAblage.Controls.Add(this.Tp_PowerBiUser);
            this.Tc_PowerBiAblage.Controls.Add(this.Tp_PowerBiIndividual);
            this.Tc_PowerBiAblage.Location = new System.Drawing.Point(6, 19);
            this.Tc_PowerBiAblage.Name = "Tc_PowerBiAblage";
            this.Tc_PowerBiAblage.SelectedIndex = 0;
            this.Tc_PowerBiAblage.Size = new System.Drawing.Size(744, 206);
            this.Tc_PowerBiAblage.TabIndex = 5;
            // 
            // Tp_PowerBiUser
            // 
            this.Tp_PowerBiUser.Controls.Add(this.dgv_PowerBI_User);
            this.Tp_PowerBiUser.Controls.Add(this.Opt_PowerBi_Bilanzanalyse);
            this.Tp_PowerBiUser.Location = new System.Drawing.Point(4, 22);
            this.Tp_PowerBiUser.Name = "Tp_PowerBiUser";
            this.Tp_PowerBiUser.Padding = new System.Windows.Forms.Padding(3);
            this.Tp_PowerBiUser.Size = new System.Drawing.Size(736, 180);
            this.Tp_PowerBiUser.TabIndex = 0;
            this.Tp_PowerBiUser.Text = "Userverzeichnis";
            this.Tp_PowerBiUser.UseVisualStyleBackColor = true;
            // 
            // dgv_PowerBI_User
            // 
            this.dgv_PowerBI_User.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_PowerBI_User.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_PowerBI_User.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_PowerBI_User.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_PowerBI_User.Location = new System.Drawing.Point(3, 3);
            this.dgv_PowerBI_User.Name = "dgv_PowerBI_User";
            this.dgv_PowerBI_User.Size = new System.Drawing.Size(730, 174);
            this.dgv_PowerBI_User.TabIndex = 0;
            this.dgv_PowerBI_User.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgv_PowerBI_exist_CellDoubleClick);
            // 
            // Tp_PowerBiIndividual
            // 
            this.Tp_PowerBiIndividual.Controls.Add(this.dgv_PowerBI_Individual);
            this.Tp_PowerBiIndividual.Location = new System.Drawing.Point(4, 22);
            this.Tp_PowerBiIndividual.Name = "Tp_PowerBiIndividual";
            this.Tp_PowerBiIndividual.Padding = new System.Windows.Forms.Padding(3);
            this.Tp_PowerBiIndividual.Size = new System.Drawing.Size(736, 180);
            this.Tp_PowerBiIndividual.TabIndex = 1;
            this.Tp_PowerBiIndividual.Text = "Standardeinstellung";
            this.Tp_PowerBiIndividual.UseVisualStyleBackColor = true;
            // 
            // dgv_PowerBI_Individual
            // 
            this.dgv_PowerBI_Individual.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_PowerBI_Individual.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_PowerBI_Individual.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_PowerBI_Individual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_PowerBI_Individual.Location = new System.Drawing.Point(3, 3);
            this.dgv_PowerBI_Individual.Name = "dgv_PowerBI_Individual";
            this.dgv_PowerBI_Individual.Size = new System.Drawing.Size(730, 174);
            this.dgv_PowerBI_Individual.TabIndex = 0;
            this.dgv_PowerBI_Individual.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgv_PowerBI_Individual_CellDoubleClick);
            // 
            // grp_Neu_Erstellen
            // 
            this.grp_Neu_Erstellen.Controls.Add(this.label1);
            this.grp_Neu_Erstellen.Controls.Add(this.TxtNamePowerBI);
            this.grp_Neu_Erstellen.Location = new System.Drawing.Point(12, 35);
            this.grp_Neu_Erstellen.Name = "grp_Neu_Erstellen";
            this.grp_Neu_Erstellen.Size = new System.Drawing.Size(271, 45);
            this.grp_Neu_Erstellen.TabIndex = 1;
            this.grp_Neu_Erstellen.TabStop = false;
            this.grp_Neu_Erstellen.Text = "Name Power BI";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(230, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = ".pbix";
            // 
            // TxtNamePowerBI
            // 
            this.TxtNamePowerBI.Location = new System.Drawing.Point(15, 16);
            this.TxtNamePowerBI.Name = "TxtNamePowerBI";
            this.TxtNamePowerBI.Size = new System.Drawing.Size(209, 20);
            this.TxtNamePowerBI.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Ts_Btn_New_PowerBI,
            this.toolStripSeparator1,
            this.Ts_Btn_FolderOpen});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1050, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // Ts_Btn_New_PowerBI
            // 
            this.Ts_Btn_New_PowerBI.Image = ((System.Drawing.Image)(resources.GetObject("Ts_Btn_New_PowerBI.Image")));
            this.Ts_Btn_New_PowerBI.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Ts_Btn_New_PowerBI.Name = "Ts_Btn_New_PowerBI";
            this.Ts_Btn_New_PowerBI.Size = new System.Drawing.Size(202, 22);
            this.Ts_Btn_New_PowerBI.Text = "Neues Power BI Desktop erstellen";
            this.Ts_Btn_New_PowerBI.Click += new System.EventHandler(this.Ts_Btn_New_PowerBI_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // Ts_Btn_FolderOpen
            // 
            this.Ts_Btn_FolderOpen.Image = ((System.Drawing.Image)(resources.GetObject("Ts_Btn_FolderOpen.Image")));
            this.Ts_Btn_FolderOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Ts_Btn_FolderOpen.Name = "Ts_Btn_FolderOpen";
            this.Ts_Btn_FolderOpen.Size = new System.Drawing.Size(209, 22);
            this.Ts_Btn_FolderOpen.Text = "Ordner bestehende Dateien öffnen";
            this.Ts_Btn_FolderOpen.Click += new System.EventHandler(this.Ts_Btn_FolderOpen_Click);
            // 
            // Form_PowerBI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1050, 282);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.grp_Neu_Erstellen);
            this.Controls.Add(this.grp_Bestehende);
            this.Controls.Add(this.grp_Neu_Vorlage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_PowerBI";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Microsoft Power BI - Desktop";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_PowerBI_KeyDown);
            this.grp_Neu_Vorlage.ResumeLayout(false);
            this.grp_Neu_Vorlage.PerformLayout();
            this.grp_Bestehende.ResumeLayout(false);
            this.Tc_PowerBiAblage.ResumeLayout(false);
            this.Tp_PowerBiUser.ResumeLayout(false);
            this.Tp_PowerBiUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_PowerBI_User)).EndInit();
            this.Tp_PowerBiIndividual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_PowerBI_Individual)).EndInit();
            this.grp_Neu_Erstellen.ResumeLayout(false);
            this.grp_Neu_Erstellen.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
