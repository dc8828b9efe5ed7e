namespace TelroVo.DataCube
{
    partial class FormProtokoll
    {
        /// <summary>
        /// Benötigte Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton Ts_Btn_Protokoll_Aktualisieren;
        private System.Windows.Forms.ToolStripSeparator Ts_Sep_Filter;
        private System.Windows.Forms.ToolStripLabel Ts_Lbl_OrgId;
        private System.Windows.Forms.ToolStripComboBox Ts_Cmb_OrgIdName;
        private System.Windows.Forms.ToolStripLabel Ts_Lbl_Run;
        private System.Windows.Forms.ToolStripComboBox Ts_Cmb_ApplicationRun;
        private System.Windows.Forms.ToolStripLabel Ts_Lbl_Profil;
        private System.Windows.Forms.ToolStripComboBox Ts_Cmb_Profil;
        private System.Windows.Forms.ToolStripLabel Ts_Lbl_Datum;
        private System.Windows.Forms.DateTimePicker dtp_Datum;
        private System.Windows.Forms.ToolStripControlHost Ts_Dtp_Datum;
        private System.Windows.Forms.ToolStripButton Ts_Btn_Filter_Anwenden;
        private System.Windows.Forms.ToolStripButton Ts_Btn_Filter_Reset;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel Status_Lbl_Anzahl;
        private System.Windows.Forms.ToolStripStatusLabel Status_Lbl_Spring;
        private System.Windows.Forms.ToolStripButton Ts_Btn_Seite_Erste;
        private System.Windows.Forms.ToolStripButton Ts_Btn_Seite_Zurueck;
        private System.Windows.Forms.ToolStripStatusLabel Status_Lbl_Seite;
        private System.Windows.Forms.ToolStripButton Ts_Btn_Seite_Vor;
        private System.Windows.Forms.ToolStripButton Ts_Btn_Seite_Letzte;
        internal System.Windows.Forms.DataGridView dgv_Logs;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Details;
        private System.Windows.Forms.TabPage tabPage_Uebersicht;
        private System.Windows.Forms.Label lbl_LetzterLauf;
        internal System.Windows.Forms.DataGridView dgv_Uebersicht;
        private System.Windows.Forms.ToolStrip toolStrip_Uebersicht;
        private System.Windows.Forms.ToolStripLabel Ts_Lbl_Uebersicht_Standort;
        private System.Windows.Forms.ToolStripComboBox Ts_Cmb_Uebersicht_OrgId;
        private System.Windows.Forms.ToolStripButton Ts_Btn_Uebersicht_Reset;
        private System.Windows.Forms.ToolStripButton Ts_Btn_Uebersicht_Aktualisieren;
        private System.Windows.Forms.TabPage tabPage_ErrorLog;
        private System.Windows.Forms.ToolStrip toolStrip_ErrorLog;
        private System.Windows.Forms.ToolStripButton Ts_Btn_ErrorLog_Aktualisieren;
        private System.Windows.Forms.ToolStripLabel Ts_Lbl_ErrorLog_Datei;
        private System.Windows.Forms.ToolStripComboBox Ts_Cmb_ErrorLog_Datei;
        private System.Windows.Forms.ToolStripLabel Ts_Lbl_ErrorLog_Filter;
        private System.Windows.Forms.ToolStripTextBox Ts_Txt_ErrorLog_Filter;
        private System.Windows.Forms.ToolStripLabel Ts_Lbl_ErrorLog_Anzahl;
        internal System.Windows.Forms.DataGridView dgv_ErrorLog;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.Ts_Btn_Protokoll_Aktualisieren = new System.Windows.Forms.ToolStripButton();
            this.Ts_Sep_Filter = new System.Windows.Forms.ToolStripSeparator();
            this.Ts_Lbl_OrgId = new System.Windows.Forms.ToolStripLabel();
            this.Ts_Cmb_OrgIdName = new System.Windows.Forms.ToolStripComboBox();
            this.Ts_Lbl_Run = new System.Windows.Forms.ToolStripLabel();
            this.Ts_Cmb_ApplicationRun = new System.Windows.Forms.ToolStripComboBox();
            this.Ts_Lbl_Profil = new System.Windows.Forms.ToolStripLabel();
            this.Ts_Cmb_Profil = new System.Windows.Forms.ToolStripComboBox();
            this.Ts_Lbl_Datum = new System.Windows.Forms.ToolStripLabel();
            this.dtp_Datum = new System.Windows.Forms.DateTimePicker();
            this.Ts_Dtp_Datum = new System.Windows.Forms.ToolStripControlHost(this.dtp_Datum);
            this.Ts_Btn_Filter_Anwenden = new System.Windows.Forms.ToolStripButton();
            this.Ts_Btn_Filter_Reset = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.Status_Lbl_Anzahl = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_Lbl_Spring = new System.Windows.Forms.ToolStripStatusLabel();
            this.Ts_Btn_Seite_Erste = new System.Windows.Forms.ToolStripButton();
            this.Ts_Btn_Seite_Zurueck = new System.Windows.Forms.ToolStripButton();
            this.Status_Lbl_Seite = new System.Windows.Forms.ToolStripStatusLabel();
            this.Ts_Btn_Seite_Vor = new System.Windows.Forms.ToolStripButton();
            this.Ts_Btn_Seite_Letzte = new System.Windows.Forms.ToolStripButton();
            this.dgv_Logs = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Details = new System.Windows.Forms.TabPage();
            this.tabPage_Uebersicht = new System.Windows.Forms.TabPage();
            this.lbl_LetzterLauf = new System.Windows.Forms.Label();
            this.dgv_Uebersicht = new System.Windows.Forms.DataGridView();
            this.toolStrip_Uebersicht = new System.Windows.Forms.ToolStrip();
            this.Ts_Lbl_Uebersicht_Standort = new System.Windows.Forms.ToolStripLabel();
            this.Ts_Cmb_Uebersicht_OrgId = new System.Windows.Forms.ToolStripComboBox();
            this.Ts_Btn_Uebersicht_Reset = new System.Windows.Forms.ToolStripButton();
            this.Ts_Btn_Uebersicht_Aktualisieren = new System.Windows.Forms.ToolStripButton();
            this.tabPage_ErrorLog = new System.Windows.Forms.TabPage();
            this.dgv_ErrorLog = new System.Windows.Forms.DataGridView();
            this.toolStrip_ErrorLog = new System.Windows.Forms.ToolStrip();
            this.Ts_Btn_ErrorLog_Aktualisieren = new System.Windows.Forms.ToolStripButton();
            this.Ts_Lbl_ErrorLog_Datei = new System.Windows.Forms.ToolStripLabel();
            this.Ts_Cmb_ErrorLog_Datei = new System.Windows.Forms.ToolStripComboBox();
            this.Ts_Lbl_ErrorLog_Filter = new System.Windows.Forms.ToolStripLabel();
            this.Ts_Txt_ErrorLog_Filter = new System.Windows.Forms.ToolStripTextBox();
            this.Ts_Lbl_ErrorLog_Anzahl = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Logs)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage_Details.SuspendLayout();
            this.tabPage_Uebersicht.SuspendLayout();
            this.toolStrip_Uebersicht.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Uebersicht)).BeginInit();
            this.tabPage_ErrorLog.SuspendLayout();
            this.toolStrip_ErrorLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ErrorLog)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Ts_Btn_Protokoll_Aktualisieren,
            this.Ts_Sep_Filter,
            this.Ts_Lbl_OrgId,
            this.Ts_Cmb_OrgIdName,
            this.Ts_Lbl_Run,
            this.Ts_Cmb_ApplicationRun,
            this.Ts_Lbl_Profil,
            this.Ts_Cmb_Profil,
            this.Ts_Lbl_Datum,
            this.Ts_Dtp_Datum,
            this.Ts_Btn_Filter_Anwenden,
            this.Ts_Btn_Filter_Reset});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1500, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // Ts_Btn_Protokoll_Aktualisieren
            // 
            this.Ts_Btn_Protokoll_Aktualisieren.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Ts_Btn_Protokoll_Aktualisieren.Name = "Ts_Btn_Protokoll_Aktualisieren";
            this.Ts_Btn_Protokoll_Aktualisieren.Size = new System.Drawing.Size(79, 22);
            this.Ts_Btn_Protokoll_Aktualisieren.Text = "Aktualisieren";
            this.Ts_Btn_Protokoll_Aktualisieren.Click += new System.EventHandler(this.Ts_Btn_Protokoll_Aktualisieren_Click);
            // 
            // Ts_Sep_Filter
            // 
            this.Ts_Sep_Filter.Name = "Ts_Sep_Filter";
            this.Ts_Sep_Filter.Size = new System.Drawing.Size(6, 25);
            // 
            // Ts_Lbl_OrgId
            // 
            this.Ts_Lbl_OrgId.Name = "Ts_Lbl_OrgId";
            this.Ts_Lbl_OrgId.Text = "OrgId:";
            // 
            // Ts_Cmb_OrgIdName
            // 
            this.Ts_Cmb_OrgIdName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ts_Cmb_OrgIdName.Name = "Ts_Cmb_OrgIdName";
            this.Ts_Cmb_OrgIdName.Size = new System.Drawing.Size(160, 25);
            // 
            // Ts_Lbl_Run
            // 
            this.Ts_Lbl_Run.Name = "Ts_Lbl_Run";
            this.Ts_Lbl_Run.Text = "Lauf:";
            // 
            // Ts_Cmb_ApplicationRun
            // 
            this.Ts_Cmb_ApplicationRun.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ts_Cmb_ApplicationRun.Name = "Ts_Cmb_ApplicationRun";
            this.Ts_Cmb_ApplicationRun.Size = new System.Drawing.Size(120, 25);
            // 
            // Ts_Lbl_Profil
            // 
            this.Ts_Lbl_Profil.Name = "Ts_Lbl_Profil";
            this.Ts_Lbl_Profil.Text = "Profil:";
            // 
            // Ts_Cmb_Profil
            // 
            this.Ts_Cmb_Profil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ts_Cmb_Profil.Name = "Ts_Cmb_Profil";
            this.Ts_Cmb_Profil.Size = new System.Drawing.Size(160, 25);
            // 
            // Ts_Lbl_Datum
            // 
            this.Ts_Lbl_Datum.Name = "Ts_Lbl_Datum";
            this.Ts_Lbl_Datum.Text = "Datum:";
            // 
            // dtp_Datum
            // 
            this.dtp_Datum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_Datum.Name = "dtp_Datum";
            this.dtp_Datum.ShowCheckBox = true;
            this.dtp_Datum.Checked = false;
            this.dtp_Datum.Size = new System.Drawing.Size(110, 23);
            // 
            // Ts_Dtp_Datum
            // 
            this.Ts_Dtp_Datum.Name = "Ts_Dtp_Datum";
            this.Ts_Dtp_Datum.Size = new System.Drawing.Size(110, 23);
            // 
            // Ts_Btn_Filter_Anwenden
            // 
            this.Ts_Btn_Filter_Anwenden.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Ts_Btn_Filter_Anwenden.Name = "Ts_Btn_Filter_Anwenden";
            this.Ts_Btn_Filter_Anwenden.Text = "Filter anwenden";
            this.Ts_Btn_Filter_Anwenden.Click += new System.EventHandler(this.Ts_Btn_Filter_Anwenden_Click);
            // 
            // Ts_Btn_Filter_Reset
            // 
            this.Ts_Btn_Filter_Reset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Ts_Btn_Filter_Reset.Name = "Ts_Btn_Filter_Reset";
            this.Ts_Btn_Filter_Reset.Text = "Zurücksetzen";
            this.Ts_Btn_Filter_Reset.Click += new System.EventHandler(this.Ts_Btn_Filter_Reset_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Status_Lbl_Anzahl,
            this.Status_Lbl_Spring,
            this.Ts_Btn_Seite_Erste,
            this.Ts_Btn_Seite_Zurueck,
            this.Status_Lbl_Seite,
            this.Ts_Btn_Seite_Vor,
            this.Ts_Btn_Seite_Letzte});
            this.statusStrip1.Location = new System.Drawing.Point(0, 578);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1500, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // Status_Lbl_Anzahl
            // 
            this.Status_Lbl_Anzahl.Name = "Status_Lbl_Anzahl";
            this.Status_Lbl_Anzahl.Size = new System.Drawing.Size(0, 17);
            // 
            // Status_Lbl_Spring
            // 
            this.Status_Lbl_Spring.Name = "Status_Lbl_Spring";
            this.Status_Lbl_Spring.Spring = true;
            // 
            // Ts_Btn_Seite_Erste
            // 
            this.Ts_Btn_Seite_Erste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Ts_Btn_Seite_Erste.Name = "Ts_Btn_Seite_Erste";
            this.Ts_Btn_Seite_Erste.Size = new System.Drawing.Size(28, 20);
            this.Ts_Btn_Seite_Erste.Text = "<<";
            this.Ts_Btn_Seite_Erste.ToolTipText = "Erste Seite";
            this.Ts_Btn_Seite_Erste.Click += new System.EventHandler(this.Ts_Btn_Seite_Erste_Click);
            // 
            // Ts_Btn_Seite_Zurueck
            // 
            this.Ts_Btn_Seite_Zurueck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Ts_Btn_Seite_Zurueck.Name = "Ts_Btn_Seite_Zurueck";
            this.Ts_Btn_Seite_Zurueck.Size = new System.Drawing.Size(23, 20);
            this.Ts_Btn_Seite_Zurueck.Text = "<";
            this.Ts_Btn_Seite_Zurueck.ToolTipText = "Vorherige Seite";
            this.Ts_Btn_Seite_Zurueck.Click += new System.EventHandler(this.Ts_Btn_Seite_Zurueck_Click);
            // 
            // Status_Lbl_Seite
            // 
            this.Status_Lbl_Seite.Name = "Status_Lbl_Seite";
            this.Status_Lbl_Seite.Size = new System.Drawing.Size(0, 17);
            // 
            // Ts_Btn_Seite_Vor
            // 
            this.Ts_Btn_Seite_Vor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Ts_Btn_Seite_Vor.Name = "Ts_Btn_Seite_Vor";
            this.Ts_Btn_Seite_Vor.Size = new System.Drawing.Size(23, 20);
            this.Ts_Btn_Seite_Vor.Text = ">";
            this.Ts_Btn_Seite_Vor.ToolTipText = "Nächste Seite";
            this.Ts_Btn_Seite_Vor.Click += new System.EventHandler(this.Ts_Btn_Seite_Vor_Click);
            // 
            // Ts_Btn_Seite_Letzte
            // 
            this.Ts_Btn_Seite_Letzte.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Ts_Btn_Seite_Letzte.Name = "Ts_Btn_Seite_Letzte";
            this.Ts_Btn_Seite_Letzte.Size = new System.Drawing.Size(28, 20);
            this.Ts_Btn_Seite_Letzte.Text = ">>";
            this.Ts_Btn_Seite_Letzte.ToolTipText = "Letzte Seite";
            this.Ts_Btn_Seite_Letzte.Click += new System.EventHandler(this.Ts_Btn_Seite_Letzte_Click);
            // 
            // dgv_Logs
            // 
            this.dgv_Logs.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_Logs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_Logs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Logs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Logs.Location = new System.Drawing.Point(0, 25);
            this.dgv_Logs.Name = "dgv_Logs";
            this.dgv_Logs.Size = new System.Drawing.Size(1500, 553);
            this.dgv_Logs.TabIndex = 2;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Details);
            this.tabControl1.Controls.Add(this.tabPage_Uebersicht);
            this.tabControl1.Controls.Add(this.tabPage_ErrorLog);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1500, 600);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_Details
            // 
            this.tabPage_Details.Controls.Add(this.dgv_Logs);
            this.tabPage_Details.Controls.Add(this.statusStrip1);
            this.tabPage_Details.Controls.Add(this.toolStrip1);
            this.tabPage_Details.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Details.Name = "tabPage_Details";
            this.tabPage_Details.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Details.Size = new System.Drawing.Size(1492, 574);
            this.tabPage_Details.TabIndex = 0;
            this.tabPage_Details.Text = "Protokoll";
            this.tabPage_Details.UseVisualStyleBackColor = true;
            // 
            // tabPage_Uebersicht
            // 
            this.tabPage_Uebersicht.Controls.Add(this.dgv_Uebersicht);
            this.tabPage_Uebersicht.Controls.Add(this.lbl_LetzterLauf);
            this.tabPage_Uebersicht.Controls.Add(this.toolStrip_Uebersicht);
            this.tabPage_Uebersicht.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Uebersicht.Name = "tabPage_Uebersicht";
            this.tabPage_Uebersicht.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Uebersicht.Size = new System.Drawing.Size(1492, 574);
            this.tabPage_Uebersicht.TabIndex = 1;
            this.tabPage_Uebersicht.Text = "Übersicht";
            this.tabPage_Uebersicht.UseVisualStyleBackColor = true;
            // 
            // toolStrip_Uebersicht
            // 
            this.toolStrip_Uebersicht.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Uebersicht.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Ts_Btn_Uebersicht_Aktualisieren,
            this.Ts_Lbl_Uebersicht_Standort,
            this.Ts_Cmb_Uebersicht_OrgId,
            this.Ts_Btn_Uebersicht_Reset});
            this.toolStrip_Uebersicht.Location = new System.Drawing.Point(3, 3);
            this.toolStrip_Uebersicht.Name = "toolStrip_Uebersicht";
            this.toolStrip_Uebersicht.Size = new System.Drawing.Size(1486, 25);
            this.toolStrip_Uebersicht.TabIndex = 0;
            // 
            // Ts_Btn_Uebersicht_Aktualisieren
            // 
            this.Ts_Btn_Uebersicht_Aktualisieren.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Ts_Btn_Uebersicht_Aktualisieren.Name = "Ts_Btn_Uebersicht_Aktualisieren";
            this.Ts_Btn_Uebersicht_Aktualisieren.Text = "Aktualisieren";
            this.Ts_Btn_Uebersicht_Aktualisieren.Click += new System.EventHandler(this.Ts_Btn_Uebersicht_Aktualisieren_Click);
            // 
            // Ts_Lbl_Uebersicht_Standort
            // 
            this.Ts_Lbl_Uebersicht_Standort.Name = "Ts_Lbl_Uebersicht_Standort";
            this.Ts_Lbl_Uebersicht_Standort.Text = "Standort:";
            // 
            // Ts_Cmb_Uebersicht_OrgId
            // 
            this.Ts_Cmb_Uebersicht_OrgId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ts_Cmb_Uebersicht_OrgId.Name = "Ts_Cmb_Uebersicht_OrgId";
            this.Ts_Cmb_Uebersicht_OrgId.Size = new System.Drawing.Size(180, 25);
            this.Ts_Cmb_Uebersicht_OrgId.SelectedIndexChanged += new System.EventHandler(this.Ts_Cmb_Uebersicht_OrgId_SelectedIndexChanged);
            // 
            // Ts_Btn_Uebersicht_Reset
            // 
            this.Ts_Btn_Uebersicht_Reset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Ts_Btn_Uebersicht_Reset.Name = "Ts_Btn_Uebersicht_Reset";
            this.Ts_Btn_Uebersicht_Reset.Text = "Alle";
            this.Ts_Btn_Uebersicht_Reset.ToolTipText = "Alle Standorte anzeigen";
            this.Ts_Btn_Uebersicht_Reset.Click += new System.EventHandler(this.Ts_Btn_Uebersicht_Reset_Click);
            // 
            // lbl_LetzterLauf
            // 
            this.lbl_LetzterLauf.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_LetzterLauf.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_LetzterLauf.Location = new System.Drawing.Point(3, 28);
            this.lbl_LetzterLauf.Name = "lbl_LetzterLauf";
            this.lbl_LetzterLauf.Padding = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.lbl_LetzterLauf.Size = new System.Drawing.Size(1486, 34);
            this.lbl_LetzterLauf.TabIndex = 1;
            this.lbl_LetzterLauf.Text = "Letzter Lauf: -";
            // 
            // dgv_Uebersicht
            // 
            this.dgv_Uebersicht.AllowUserToAddRows = false;
            this.dgv_Uebersicht.AllowUserToDeleteRows = false;
            this.dgv_Uebersicht.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_Uebersicht.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_Uebersicht.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Uebersicht.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Uebersicht.Location = new System.Drawing.Point(3, 62);
            this.dgv_Uebersicht.Name = "dgv_Uebersicht";
            this.dgv_Uebersicht.ReadOnly = true;
            this.dgv_Uebersicht.Size = new System.Drawing.Size(1486, 509);
            this.dgv_Uebersicht.TabIndex = 2;
            // 
            // tabPage_ErrorLog
            // 
            this.tabPage_ErrorLog.Controls.Add(this.dgv_ErrorLog);
            this.tabPage_ErrorLog.Controls.Add(this.toolStrip_ErrorLog);
            this.tabPage_ErrorLog.Location = new System.Drawing.Point(4, 22);
            this.tabPage_ErrorLog.Name = "tabPage_ErrorLog";
            this.tabPage_ErrorLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_ErrorLog.Size = new System.Drawing.Size(1492, 574);
            this.tabPage_ErrorLog.TabIndex = 2;
            this.tabPage_ErrorLog.Text = "Protokolldateien";
            this.tabPage_ErrorLog.UseVisualStyleBackColor = true;
            // 
            // toolStrip_ErrorLog
            // 
            this.toolStrip_ErrorLog.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_ErrorLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Ts_Btn_ErrorLog_Aktualisieren,
            this.Ts_Lbl_ErrorLog_Datei,
            this.Ts_Cmb_ErrorLog_Datei,
            this.Ts_Lbl_ErrorLog_Filter,
            this.Ts_Txt_ErrorLog_Filter,
            this.Ts_Lbl_ErrorLog_Anzahl});
            this.toolStrip_ErrorLog.Location = new System.Drawing.Point(3, 3);
            this.toolStrip_ErrorLog.Name = "toolStrip_ErrorLog";
            this.toolStrip_ErrorLog.Size = new System.Drawing.Size(1486, 25);
            this.toolStrip_ErrorLog.TabIndex = 0;
            // 
            // Ts_Btn_ErrorLog_Aktualisieren
            // 
            this.Ts_Btn_ErrorLog_Aktualisieren.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Ts_Btn_ErrorLog_Aktualisieren.Name = "Ts_Btn_ErrorLog_Aktualisieren";
            this.Ts_Btn_ErrorLog_Aktualisieren.Text = "Aktualisieren";
            this.Ts_Btn_ErrorLog_Aktualisieren.Click += new System.EventHandler(this.Ts_Btn_ErrorLog_Aktualisieren_Click);
            // 
            // Ts_Lbl_ErrorLog_Datei
            // 
            this.Ts_Lbl_ErrorLog_Datei.Name = "Ts_Lbl_ErrorLog_Datei";
            this.Ts_Lbl_ErrorLog_Datei.Text = "Datei:";
            // 
            // Ts_Cmb_ErrorLog_Datei
            // 
            this.Ts_Cmb_ErrorLog_Datei.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ts_Cmb_ErrorLog_Datei.Name = "Ts_Cmb_ErrorLog_Datei";
            this.Ts_Cmb_ErrorLog_Datei.Size = new System.Drawing.Size(240, 25);
            this.Ts_Cmb_ErrorLog_Datei.SelectedIndexChanged += new System.EventHandler(this.Ts_Cmb_ErrorLog_Datei_SelectedIndexChanged);
            // 
            // Ts_Lbl_ErrorLog_Filter
            // 
            this.Ts_Lbl_ErrorLog_Filter.Name = "Ts_Lbl_ErrorLog_Filter";
            this.Ts_Lbl_ErrorLog_Filter.Text = "Filter:";
            // 
            // Ts_Txt_ErrorLog_Filter
            // 
            this.Ts_Txt_ErrorLog_Filter.Name = "Ts_Txt_ErrorLog_Filter";
            this.Ts_Txt_ErrorLog_Filter.Size = new System.Drawing.Size(220, 25);
            this.Ts_Txt_ErrorLog_Filter.TextBox.MinimumSize = new System.Drawing.Size(220, 0);
            this.Ts_Txt_ErrorLog_Filter.TextChanged += new System.EventHandler(this.Ts_Txt_ErrorLog_Filter_TextChanged);
            // 
            // Ts_Lbl_ErrorLog_Anzahl
            // 
            this.Ts_Lbl_ErrorLog_Anzahl.Name = "Ts_Lbl_ErrorLog_Anzahl";
            // 
            // dgv_ErrorLog
            // 
            this.dgv_ErrorLog.AllowUserToAddRows = false;
            this.dgv_ErrorLog.AllowUserToDeleteRows = false;
            this.dgv_ErrorLog.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_ErrorLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_ErrorLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ErrorLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_ErrorLog.Location = new System.Drawing.Point(3, 28);
            this.dgv_ErrorLog.Name = "dgv_ErrorLog";
            this.dgv_ErrorLog.ReadOnly = true;
            this.dgv_ErrorLog.Size = new System.Drawing.Size(1486, 543);
            this.dgv_ErrorLog.TabIndex = 1;
            // 
            // FormProtokoll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1500, 600);
            this.Controls.Add(this.tabControl1);
            this.MinimizeBox = false;
            this.Name = "FormProtokoll";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Protokoll";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Logs)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Details.ResumeLayout(false);
            this.tabPage_Details.PerformLayout();
            this.tabPage_Uebersicht.ResumeLayout(false);
            this.tabPage_Uebersicht.PerformLayout();
            this.toolStrip_Uebersicht.ResumeLayout(false);
            this.toolStrip_Uebersicht.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Uebersicht)).EndInit();
            this.tabPage_ErrorLog.ResumeLayout(false);
            this.tabPage_ErrorLog.PerformLayout();
            this.toolStrip_ErrorLog.ResumeLayout(false);
            this.toolStrip_ErrorLog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ErrorLog)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
