using System.ComponentModel;
using System.Windows.Forms;

namespace TelroVo.DataCube
{
    partial class Form_Profile_New
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Profile_New));
            this.Grp_Zugang_Dorrinex = new System.Windows.Forms.GroupBox();
            this.Wk_Cbx_AddDatenbank = new System.Windows.Forms.ComboBox();
            this.Txt_OrgIdName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Txt_WK_Passwort = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Txt_WK_User = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.Btn_Speichern = new System.Windows.Forms.Button();
            this.Tc_ProfileNew = new System.Windows.Forms.TabControl();
            this.Tp_ProfilNew_Zugaenge = new System.Windows.Forms.TabPage();
            this.Btn_Weiter_Zugangsdaten = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.Txt_ProfilName = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.Tp_ProfilNew_MsSql = new System.Windows.Forms.TabPage();
            this.Btn_Back_MsSqlServer = new System.Windows.Forms.Button();
            this.Btn_Weiter_MsSqlServer = new System.Windows.Forms.Button();
            this.Grp_SQL_Dbo = new System.Windows.Forms.GroupBox();
            this.dgv_Datenbanken = new System.Windows.Forms.DataGridView();
            this.Grp_Zugang_SqlServer = new System.Windows.Forms.GroupBox();
            this.Btn_SQL_Database_Search = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.Txt_Sql_Datenbank = new System.Windows.Forms.TextBox();
            this.Cbx_Sql_Aktualisieren = new System.Windows.Forms.ComboBox();
            this.Btn_SQL_Server_Search = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.Txt_Sql_Server = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Txt_Sql_Password = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Txt_Sql_User = new System.Windows.Forms.TextBox();
            this.Tp_ProfilNew_Bereiche = new System.Windows.Forms.TabPage();
            this.Btn_Back_Bereiche = new System.Windows.Forms.Button();
            this.Btn_Weiter_Bereiche = new System.Windows.Forms.Button();
            this.Grp_Bereiche = new System.Windows.Forms.GroupBox();
            this.Chk_Tax_Elster = new System.Windows.Forms.CheckBox();
            this.Chk_Kost2_Bewegungen = new System.Windows.Forms.CheckBox();
            this.Chk_Lohn_Lohnstatus = new System.Windows.Forms.CheckBox();
            this.Chk_Kost1_Bewegungen = new System.Windows.Forms.CheckBox();
            this.Chk_Lohn_Lohnkonten = new System.Windows.Forms.CheckBox();
            this.Chk_BilanzGuv = new System.Windows.Forms.CheckBox();
            this.Chk_Lohn_Lohnbewegung = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Kost1 = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Kost2 = new System.Windows.Forms.CheckBox();
            this.Chk_Lohn_Lohnarten = new System.Windows.Forms.CheckBox();
            this.Chk_Lohn_Krankenkassen = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Kanzlei = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Mandant = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Personal = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_SslZkd = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Ausgez_Kreditoren = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Op_Kreditoren = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Ausgez_Debitoren = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Op_Debitoren = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Salden_Kreditoren = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Salden_Debitoren = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Salden_Sachkonten = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Kblatt_Kreditoren = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Kblatt_Debitoren = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Kblatt_Sachkonten = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Kreditoren = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Debitoren = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Unterkonten = new System.Windows.Forms.CheckBox();
            this.Chk_Auto_Sachkonten = new System.Windows.Forms.CheckBox();
            this.Tp_ProfilNew_Mandanten = new System.Windows.Forms.TabPage();
            this.Btn_Back_Mandanten = new System.Windows.Forms.Button();
            this.Btn_Weiter_Mandanten = new System.Windows.Forms.Button();
            this.Grp_Mandanten_VonBis = new System.Windows.Forms.GroupBox();
            this.dgv_WK_Mandanten_VonBis = new System.Windows.Forms.DataGridView();
            this.Von = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Bis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Opt_Automatik_Mandanten_Alle = new System.Windows.Forms.RadioButton();
            this.Opt_Automatik_Mandanten_Auswahl = new System.Windows.Forms.RadioButton();
            this.Tp_ProfilNew_Einstellungen = new System.Windows.Forms.TabPage();
            this.Grp_Lohnbewegungen = new System.Windows.Forms.GroupBox();
            this.Txt_VorJahre_Lohn = new System.Windows.Forms.TextBox();
            this.Txt_JuengstesJahr_Lohn = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.Btn_Back_Einstellungen = new System.Windows.Forms.Button();
            this.Grp_Einstellung_Allgemein = new System.Windows.Forms.GroupBox();
            this.Txt_VorJahre_Ausgezifferte = new System.Windows.Forms.TextBox();
            this.Txt_BuKrSaldenliste = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.Txt_AeltestesJahr = new System.Windows.Forms.TextBox();
            this.Txt_VorJahre = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.label84 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.Cbx_AktiveMandanten = new System.Windows.Forms.ComboBox();
            this.Cbx_Kostaufteilung = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.Cbx_Expandieren = new System.Windows.Forms.ComboBox();
            this.Chk_Lohn_Dls = new System.Windows.Forms.CheckBox();
            this.Grp_Zugang_Dorrinex.SuspendLayout();
            this.Tc_ProfileNew.SuspendLayout();
            this.Tp_ProfilNew_Zugaenge.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.Tp_ProfilNew_MsSql.SuspendLayout();
            this.Grp_SQL_Dbo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Datenbanken)).BeginInit();
            this.Grp_Zugang_SqlServer.SuspendLayout();
            this.Tp_ProfilNew_Bereiche.SuspendLayout();
            this.Grp_Bereiche.SuspendLayout();
            this.Tp_ProfilNew_Mandanten.SuspendLayout();
            this.Grp_Mandanten_VonBis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_WK_Mandanten_VonBis)).BeginInit();
            this.Tp_ProfilNew_Einstellungen.SuspendLayout();
            this.Grp_Lohnbewegungen.SuspendLayout();
            this.Grp_Einstellung_Allgemein.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grp_Zugang_Dorrinex
            // 
            this.Grp_Zugang_Dorrinex.Controls.Add(this.Wk_Cbx_AddDatenbank);
            this.Grp_Zugang_Dorrinex.Controls.Add(this.Txt_OrgIdName);
            this.Grp_Zugang_Dorrinex.Controls.Add(this.label4);
            this.Grp_Zugang_Dorrinex.Controls.Add(this.label3);
            this.Grp_Zugang_Dorrinex.Controls.Add(this.Txt_WK_Passwort);
            this.Grp_Zugang_Dorrinex.Controls.Add(this.label2);
            this.Grp_Zugang_Dorrinex.Controls.Add(this.Txt_WK_User);
            this.Grp_Zugang_Dorrinex.Controls.Add(this.label1);
            this.Grp_Zugang_Dorrinex.Location = new System.Drawing.Point(15, 82);
            this.Grp_Zugang_Dorrinex.Name = "Grp_Zugang_Dorrinex";
            this.Grp_Zugang_Dorrinex.Size = new System.Drawing.Size(374, 138);
            this.Grp_Zugang_Dorrinex.TabIndex = 1;
            this.Grp_Zugang_Dorrinex.TabStop = false;
            this.Grp_Zugang_Dorrinex.Text = "DORRINEX";
            // 
            // Wk_Cbx_AddDatenbank
            // 
            this.Wk_Cbx_AddDatenbank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Wk_Cbx_AddDatenbank.FormattingEnabled = true;
            this.Wk_Cbx_AddDatenbank.Location = new System.Drawing.Point(138, 74);
            this.Wk_Cbx_AddDatenbank.Name = "Wk_Cbx_AddDatenbank";
            this.Wk_Cbx_AddDatenbank.Size = new System.Drawing.Size(175, 21);
            this.Wk_Cbx_AddDatenbank.TabIndex = 4;
            this.Wk_Cbx_AddDatenbank.SelectedIndexChanged += new System.EventHandler(this.Wk_Cbx_AddDatenbank_SelectedIndexChanged);
            // 
            // Txt_OrgIdName
            // 
            this.Txt_OrgIdName.Location = new System.Drawing.Point(138, 106);
            this.Txt_OrgIdName.Name = "Txt_OrgIdName";
            this.Txt_OrgIdName.Size = new System.Drawing.Size(175, 20);
            this.Txt_OrgIdName.TabIndex = 5;
            this.Txt_OrgIdName.TextChanged += new System.EventHandler(this.Txt_OrgIdName_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Bezeichnung";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Dorrinex-Datenbank";
            // 
            // Txt_WK_Passwort
            // 
            this.Txt_WK_Passwort.Location = new System.Drawing.Point(138, 43);
            this.Txt_WK_Passwort.Name = "Txt_WK_Passwort";
            this.Txt_WK_Passwort.Size = new System.Drawing.Size(175, 20);
            this.Txt_WK_Passwort.TabIndex = 3;
            this.Txt_WK_Passwort.UseSystemPasswordChar = true;
            this.Txt_WK_Passwort.TextChanged += new System.EventHandler(this.Txt_WK_Passwort_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Wk-Passwort";
            // 
            // Txt_WK_User
            // 
            this.Txt_WK_User.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Txt_WK_User.Location = new System.Drawing.Point(138, 17);
            this.Txt_WK_User.Name = "Txt_WK_User";
            this.Txt_WK_User.Size = new System.Drawing.Size(175, 20);
            this.Txt_WK_User.TabIndex = 2;
            this.Txt_WK_User.TextChanged += new System.EventHandler(this.Txt_WK_User_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Wk-User";
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Location = new System.Drawing.Point(449, 480);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Btn_Cancel.TabIndex = 2;
            this.Btn_Cancel.Text = "Abbruch";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // Btn_Speichern
            // 
            this.Btn_Speichern.Location = new System.Drawing.Point(553, 480);
            this.Btn_Speichern.Name = "Btn_Speichern";
            this.Btn_Speichern.Size = new System.Drawing.Size(75, 23);
            this.Btn_Speichern.TabIndex = 3;
            this.Btn_Speichern.Text = "Speichern";
            this.Btn_Speichern.UseVisualStyleBackColor = true;
            this.Btn_Speichern.Click += new System.EventHandler(this.Btn_Speichern_Click);
            // 
            // Tc_ProfileNew
            // 
            this.Tc_ProfileNew.Controls.Add(this.Tp_ProfilNew_Zugaenge);
            this.Tc_ProfileNew.Controls.Add(this.Tp_ProfilNew_MsSql);
            this.Tc_ProfileNew.Controls.Add(this.Tp_ProfilNew_Bereiche);
            this.Tc_ProfileNew.Controls.Add(this.Tp_ProfilNew_Mandanten);
            this.Tc_ProfileNew.Controls.Add(this.Tp_ProfilNew_Einstellungen);
            this.Tc_ProfileNew.Location = new System.Drawing.Point(12, 12);
            this.Tc_ProfileNew.Name = "Tc_ProfileNew";
            this.Tc_ProfileNew.SelectedIndex = 0;
            this.Tc_ProfileNew.Size = new System.Drawing.Size(630, 462);
            this.Tc_ProfileNew.TabIndex = 4;
            // 
            // Tp_ProfilNew_Zugaenge
            // 
            this.Tp_ProfilNew_Zugaenge.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Tp_ProfilNew_Zugaenge.Controls.Add(this.Btn_Weiter_Zugangsdaten);
            this.Tp_ProfilNew_Zugaenge.Controls.Add(this.groupBox6);
            this.Tp_ProfilNew_Zugaenge.Controls.Add(this.Grp_Zugang_Dorrinex);
            this.Tp_ProfilNew_Zugaenge.Location = new System.Drawing.Point(4, 22);
            this.Tp_ProfilNew_Zugaenge.Name = "Tp_ProfilNew_Zugaenge";
            this.Tp_ProfilNew_Zugaenge.Padding = new System.Windows.Forms.Padding(3);
            this.Tp_ProfilNew_Zugaenge.Size = new System.Drawing.Size(622, 436);
            this.Tp_ProfilNew_Zugaenge.TabIndex = 0;
            this.Tp_ProfilNew_Zugaenge.Text = "Zugangsdaten";
            // 
            // Btn_Weiter_Zugangsdaten
            // 
            this.Btn_Weiter_Zugangsdaten.Location = new System.Drawing.Point(537, 403);
            this.Btn_Weiter_Zugangsdaten.Name = "Btn_Weiter_Zugangsdaten";
            this.Btn_Weiter_Zugangsdaten.Size = new System.Drawing.Size(75, 23);
            this.Btn_Weiter_Zugangsdaten.TabIndex = 5;
            this.Btn_Weiter_Zugangsdaten.Text = "Weiter";
            this.Btn_Weiter_Zugangsdaten.UseVisualStyleBackColor = true;
            this.Btn_Weiter_Zugangsdaten.Click += new System.EventHandler(this.Btn_Weiter_Zugangsdaten_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.Txt_ProfilName);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Location = new System.Drawing.Point(15, 17);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(374, 59);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Profilbezeichnung";
            // 
            // Txt_ProfilName
            // 
            this.Txt_ProfilName.Location = new System.Drawing.Point(138, 24);
            this.Txt_ProfilName.Name = "Txt_ProfilName";
            this.Txt_ProfilName.Size = new System.Drawing.Size(175, 20);
            this.Txt_ProfilName.TabIndex = 0;
            this.Txt_ProfilName.TextChanged += new System.EventHandler(this.Txt_ProfilName_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(17, 27);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(86, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Name des Profils";
            // 
            // Tp_ProfilNew_MsSql
            // 
            this.Tp_ProfilNew_MsSql.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Tp_ProfilNew_MsSql.Controls.Add(this.Btn_Back_MsSqlServer);
            this.Tp_ProfilNew_MsSql.Controls.Add(this.Btn_Weiter_MsSqlServer);
            this.Tp_ProfilNew_MsSql.Controls.Add(this.Grp_SQL_Dbo);
            this.Tp_ProfilNew_MsSql.Controls.Add(this.Grp_Zugang_SqlServer);
            this.Tp_ProfilNew_MsSql.Location = new System.Drawing.Point(4, 22);
            this.Tp_ProfilNew_MsSql.Name = "Tp_ProfilNew_MsSql";
            this.Tp_ProfilNew_MsSql.Size = new System.Drawing.Size(622, 436);
            this.Tp_ProfilNew_MsSql.TabIndex = 5;
            this.Tp_ProfilNew_MsSql.Text = "Microsoft SQL-Server";
            // 
            // Btn_Back_MsSqlServer
            // 
            this.Btn_Back_MsSqlServer.Location = new System.Drawing.Point(433, 404);
            this.Btn_Back_MsSqlServer.Name = "Btn_Back_MsSqlServer";
            this.Btn_Back_MsSqlServer.Size = new System.Drawing.Size(75, 23);
            this.Btn_Back_MsSqlServer.TabIndex = 10;
            this.Btn_Back_MsSqlServer.Text = "Zurück";
            this.Btn_Back_MsSqlServer.UseVisualStyleBackColor = true;
            this.Btn_Back_MsSqlServer.Click += new System.EventHandler(this.Btn_Back_MsSqlServer_Click);
            // 
            // Btn_Weiter_MsSqlServer
            // 
            this.Btn_Weiter_MsSqlServer.Location = new System.Drawing.Point(537, 403);
            this.Btn_Weiter_MsSqlServer.Name = "Btn_Weiter_MsSqlServer";
            this.Btn_Weiter_MsSqlServer.Size = new System.Drawing.Size(75, 23);
            this.Btn_Weiter_MsSqlServer.TabIndex = 9;
            this.Btn_Weiter_MsSqlServer.Text = "Weiter";
            this.Btn_Weiter_MsSqlServer.UseVisualStyleBackColor = true;
            this.Btn_Weiter_MsSqlServer.Click += new System.EventHandler(this.Btn_Weiter_MsSqlServer_Click);
            // 
            // Grp_SQL_Dbo
            // 
            this.Grp_SQL_Dbo.Controls.Add(this.dgv_Datenbanken);
            this.Grp_SQL_Dbo.Location = new System.Drawing.Point(395, 17);
            this.Grp_SQL_Dbo.Name = "Grp_SQL_Dbo";
            this.Grp_SQL_Dbo.Size = new System.Drawing.Size(217, 362);
            this.Grp_SQL_Dbo.TabIndex = 8;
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
            this.dgv_Datenbanken.Size = new System.Drawing.Size(211, 343);
            this.dgv_Datenbanken.TabIndex = 1;
            this.dgv_Datenbanken.TabStop = false;
            this.dgv_Datenbanken.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Datenbanken_CellClick);
            // 
            // Grp_Zugang_SqlServer
            // 
            this.Grp_Zugang_SqlServer.Controls.Add(this.Btn_SQL_Database_Search);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label10);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Datenbank);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Cbx_Sql_Aktualisieren);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Btn_SQL_Server_Search);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label9);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Server);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label7);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Password);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label6);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label5);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_User);
            this.Grp_Zugang_SqlServer.Location = new System.Drawing.Point(15, 17);
            this.Grp_Zugang_SqlServer.Name = "Grp_Zugang_SqlServer";
            this.Grp_Zugang_SqlServer.Size = new System.Drawing.Size(374, 166);
            this.Grp_Zugang_SqlServer.TabIndex = 7;
            this.Grp_Zugang_SqlServer.TabStop = false;
            this.Grp_Zugang_SqlServer.Text = "Microsoft SQL-Server";
            // 
            // Btn_SQL_Database_Search
            // 
            this.Btn_SQL_Database_Search.Image = ((System.Drawing.Image)(resources.GetObject("Btn_SQL_Database_Search.Image")));
            this.Btn_SQL_Database_Search.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Btn_SQL_Database_Search.Location = new System.Drawing.Point(319, 99);
            this.Btn_SQL_Database_Search.Name = "Btn_SQL_Database_Search";
            this.Btn_SQL_Database_Search.Size = new System.Drawing.Size(33, 25);
            this.Btn_SQL_Database_Search.TabIndex = 5;
            this.Btn_SQL_Database_Search.UseVisualStyleBackColor = true;
            this.Btn_SQL_Database_Search.Click += new System.EventHandler(this.Btn_SQL_Database_Search_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(17, 105);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(117, 13);
            this.label10.TabIndex = 18;
            this.label10.Text = "Aktive SQL-Datenbank";
            // 
            // Txt_Sql_Datenbank
            // 
            this.Txt_Sql_Datenbank.Location = new System.Drawing.Point(138, 102);
            this.Txt_Sql_Datenbank.Name = "Txt_Sql_Datenbank";
            this.Txt_Sql_Datenbank.Size = new System.Drawing.Size(175, 20);
            this.Txt_Sql_Datenbank.TabIndex = 4;
            this.Txt_Sql_Datenbank.TextChanged += new System.EventHandler(this.Txt_Sql_Datenbank_TextChanged);
            // 
            // Cbx_Sql_Aktualisieren
            // 
            this.Cbx_Sql_Aktualisieren.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_Sql_Aktualisieren.FormattingEnabled = true;
            this.Cbx_Sql_Aktualisieren.Location = new System.Drawing.Point(138, 129);
            this.Cbx_Sql_Aktualisieren.Name = "Cbx_Sql_Aktualisieren";
            this.Cbx_Sql_Aktualisieren.Size = new System.Drawing.Size(214, 21);
            this.Cbx_Sql_Aktualisieren.TabIndex = 6;
            // 
            // Btn_SQL_Server_Search
            // 
            this.Btn_SQL_Server_Search.Enabled = false;
            this.Btn_SQL_Server_Search.Image = ((System.Drawing.Image)(resources.GetObject("Btn_SQL_Server_Search.Image")));
            this.Btn_SQL_Server_Search.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Btn_SQL_Server_Search.Location = new System.Drawing.Point(319, 73);
            this.Btn_SQL_Server_Search.Name = "Btn_SQL_Server_Search";
            this.Btn_SQL_Server_Search.Size = new System.Drawing.Size(33, 25);
            this.Btn_SQL_Server_Search.TabIndex = 3;
            this.Btn_SQL_Server_Search.UseVisualStyleBackColor = true;
            this.Btn_SQL_Server_Search.Click += new System.EventHandler(this.Btn_SQL_Server_Search_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 132);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(97, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "SQL Aktualisierung";
            // 
            // Txt_Sql_Server
            // 
            this.Txt_Sql_Server.Enabled = false;
            this.Txt_Sql_Server.Location = new System.Drawing.Point(138, 76);
            this.Txt_Sql_Server.Name = "Txt_Sql_Server";
            this.Txt_Sql_Server.Size = new System.Drawing.Size(175, 20);
            this.Txt_Sql_Server.TabIndex = 2;
            this.Txt_Sql_Server.TextChanged += new System.EventHandler(this.Txt_Sql_Server_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 79);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "SQL-Server";
            // 
            // Txt_Sql_Password
            // 
            this.Txt_Sql_Password.Enabled = false;
            this.Txt_Sql_Password.Location = new System.Drawing.Point(138, 47);
            this.Txt_Sql_Password.Name = "Txt_Sql_Password";
            this.Txt_Sql_Password.Size = new System.Drawing.Size(214, 20);
            this.Txt_Sql_Password.TabIndex = 1;
            this.Txt_Sql_Password.UseSystemPasswordChar = true;
            this.Txt_Sql_Password.TextChanged += new System.EventHandler(this.Txt_Sql_Password_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "User";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Passwort";
            // 
            // Txt_Sql_User
            // 
            this.Txt_Sql_User.Enabled = false;
            this.Txt_Sql_User.Location = new System.Drawing.Point(138, 21);
            this.Txt_Sql_User.Name = "Txt_Sql_User";
            this.Txt_Sql_User.Size = new System.Drawing.Size(214, 20);
            this.Txt_Sql_User.TabIndex = 0;
            this.Txt_Sql_User.TextChanged += new System.EventHandler(this.Txt_Sql_User_TextChanged);
            // 
            // Tp_ProfilNew_Bereiche
            // 
            this.Tp_ProfilNew_Bereiche.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Tp_ProfilNew_Bereiche.Controls.Add(this.Btn_Back_Bereiche);
            this.Tp_ProfilNew_Bereiche.Controls.Add(this.Btn_Weiter_Bereiche);
            this.Tp_ProfilNew_Bereiche.Controls.Add(this.Grp_Bereiche);
            this.Tp_ProfilNew_Bereiche.Location = new System.Drawing.Point(4, 22);
            this.Tp_ProfilNew_Bereiche.Name = "Tp_ProfilNew_Bereiche";
            this.Tp_ProfilNew_Bereiche.Padding = new System.Windows.Forms.Padding(3);
            this.Tp_ProfilNew_Bereiche.Size = new System.Drawing.Size(622, 436);
            this.Tp_ProfilNew_Bereiche.TabIndex = 1;
            this.Tp_ProfilNew_Bereiche.Text = "Bereichsauswahl";
            // 
            // Btn_Back_Bereiche
            // 
            this.Btn_Back_Bereiche.Location = new System.Drawing.Point(433, 403);
            this.Btn_Back_Bereiche.Name = "Btn_Back_Bereiche";
            this.Btn_Back_Bereiche.Size = new System.Drawing.Size(75, 23);
            this.Btn_Back_Bereiche.TabIndex = 11;
            this.Btn_Back_Bereiche.Text = "Zurück";
            this.Btn_Back_Bereiche.UseVisualStyleBackColor = true;
            this.Btn_Back_Bereiche.Click += new System.EventHandler(this.Btn_Back_Bereiche_Click);
            // 
            // Btn_Weiter_Bereiche
            // 
            this.Btn_Weiter_Bereiche.Location = new System.Drawing.Point(537, 403);
            this.Btn_Weiter_Bereiche.Name = "Btn_Weiter_Bereiche";
            this.Btn_Weiter_Bereiche.Size = new System.Drawing.Size(75, 23);
            this.Btn_Weiter_Bereiche.TabIndex = 6;
            this.Btn_Weiter_Bereiche.Text = "Weiter";
            this.Btn_Weiter_Bereiche.UseVisualStyleBackColor = true;
            this.Btn_Weiter_Bereiche.Click += new System.EventHandler(this.Btn_Weiter_Bereiche_Click);
            // 
            // Grp_Bereiche
            // 
            this.Grp_Bereiche.Controls.Add(this.Chk_Lohn_Dls);
            this.Grp_Bereiche.Controls.Add(this.Chk_Tax_Elster);
            this.Grp_Bereiche.Controls.Add(this.Chk_Kost2_Bewegungen);
            this.Grp_Bereiche.Controls.Add(this.Chk_Lohn_Lohnstatus);
            this.Grp_Bereiche.Controls.Add(this.Chk_Kost1_Bewegungen);
            this.Grp_Bereiche.Controls.Add(this.Chk_Lohn_Lohnkonten);
            this.Grp_Bereiche.Controls.Add(this.Chk_BilanzGuv);
            this.Grp_Bereiche.Controls.Add(this.Chk_Lohn_Lohnbewegung);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Kost1);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Kost2);
            this.Grp_Bereiche.Controls.Add(this.Chk_Lohn_Lohnarten);
            this.Grp_Bereiche.Controls.Add(this.Chk_Lohn_Krankenkassen);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Kanzlei);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Mandant);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Personal);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_SslZkd);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Ausgez_Kreditoren);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Op_Kreditoren);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Ausgez_Debitoren);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Op_Debitoren);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Salden_Kreditoren);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Salden_Debitoren);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Salden_Sachkonten);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Kblatt_Kreditoren);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Kblatt_Debitoren);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Kblatt_Sachkonten);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Kreditoren);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Debitoren);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Unterkonten);
            this.Grp_Bereiche.Controls.Add(this.Chk_Auto_Sachkonten);
            this.Grp_Bereiche.Location = new System.Drawing.Point(15, 17);
            this.Grp_Bereiche.Name = "Grp_Bereiche";
            this.Grp_Bereiche.Size = new System.Drawing.Size(597, 222);
            this.Grp_Bereiche.TabIndex = 2;
            this.Grp_Bereiche.TabStop = false;
            this.Grp_Bereiche.Text = "Bereiche";
            // 
            // Chk_Tax_Elster
            // 
            this.Chk_Tax_Elster.AutoSize = true;
            this.Chk_Tax_Elster.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Tax_Elster.Location = new System.Drawing.Point(372, 193);
            this.Chk_Tax_Elster.Name = "Chk_Tax_Elster";
            this.Chk_Tax_Elster.Size = new System.Drawing.Size(52, 17);
            this.Chk_Tax_Elster.TabIndex = 22;
            this.Chk_Tax_Elster.Text = "Elster";
            this.Chk_Tax_Elster.UseVisualStyleBackColor = true;
            // 
            // Chk_Kost2_Bewegungen
            // 
            this.Chk_Kost2_Bewegungen.AutoSize = true;
            this.Chk_Kost2_Bewegungen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Kost2_Bewegungen.Location = new System.Drawing.Point(372, 163);
            this.Chk_Kost2_Bewegungen.Name = "Chk_Kost2_Bewegungen";
            this.Chk_Kost2_Bewegungen.Size = new System.Drawing.Size(86, 17);
            this.Chk_Kost2_Bewegungen.TabIndex = 20;
            this.Chk_Kost2_Bewegungen.Text = "Kost2-Bewg.";
            this.Chk_Kost2_Bewegungen.UseVisualStyleBackColor = true;
            // 
            // Chk_Lohn_Lohnstatus
            // 
            this.Chk_Lohn_Lohnstatus.AutoSize = true;
            this.Chk_Lohn_Lohnstatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Lohn_Lohnstatus.Location = new System.Drawing.Point(473, 163);
            this.Chk_Lohn_Lohnstatus.Name = "Chk_Lohn_Lohnstatus";
            this.Chk_Lohn_Lohnstatus.Size = new System.Drawing.Size(78, 17);
            this.Chk_Lohn_Lohnstatus.TabIndex = 28;
            this.Chk_Lohn_Lohnstatus.Text = "Lohnstatus";
            this.Chk_Lohn_Lohnstatus.UseVisualStyleBackColor = true;
            // 
            // Chk_Kost1_Bewegungen
            // 
            this.Chk_Kost1_Bewegungen.AutoSize = true;
            this.Chk_Kost1_Bewegungen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Kost1_Bewegungen.Location = new System.Drawing.Point(275, 163);
            this.Chk_Kost1_Bewegungen.Name = "Chk_Kost1_Bewegungen";
            this.Chk_Kost1_Bewegungen.Size = new System.Drawing.Size(86, 17);
            this.Chk_Kost1_Bewegungen.TabIndex = 19;
            this.Chk_Kost1_Bewegungen.Text = "Kost1-Bewg.";
            this.Chk_Kost1_Bewegungen.UseVisualStyleBackColor = true;
            // 
            // Chk_Lohn_Lohnkonten
            // 
            this.Chk_Lohn_Lohnkonten.AutoSize = true;
            this.Chk_Lohn_Lohnkonten.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Lohn_Lohnkonten.Location = new System.Drawing.Point(473, 105);
            this.Chk_Lohn_Lohnkonten.Name = "Chk_Lohn_Lohnkonten";
            this.Chk_Lohn_Lohnkonten.Size = new System.Drawing.Size(83, 17);
            this.Chk_Lohn_Lohnkonten.TabIndex = 26;
            this.Chk_Lohn_Lohnkonten.Text = "Lohnkonten";
            this.Chk_Lohn_Lohnkonten.UseVisualStyleBackColor = true;
            // 
            // Chk_BilanzGuv
            // 
            this.Chk_BilanzGuv.AutoSize = true;
            this.Chk_BilanzGuv.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_BilanzGuv.Location = new System.Drawing.Point(6, 193);
            this.Chk_BilanzGuv.Name = "Chk_BilanzGuv";
            this.Chk_BilanzGuv.Size = new System.Drawing.Size(91, 17);
            this.Chk_BilanzGuv.TabIndex = 6;
            this.Chk_BilanzGuv.Text = "Bilanzschema";
            this.Chk_BilanzGuv.UseVisualStyleBackColor = true;
            // 
            // Chk_Lohn_Lohnbewegung
            // 
            this.Chk_Lohn_Lohnbewegung.AutoSize = true;
            this.Chk_Lohn_Lohnbewegung.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Lohn_Lohnbewegung.Location = new System.Drawing.Point(473, 134);
            this.Chk_Lohn_Lohnbewegung.Name = "Chk_Lohn_Lohnbewegung";
            this.Chk_Lohn_Lohnbewegung.Size = new System.Drawing.Size(112, 17);
            this.Chk_Lohn_Lohnbewegung.TabIndex = 27;
            this.Chk_Lohn_Lohnbewegung.Text = "Lohnbewegungen";
            this.Chk_Lohn_Lohnbewegung.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Kost1
            // 
            this.Chk_Auto_Kost1.AutoSize = true;
            this.Chk_Auto_Kost1.Checked = true;
            this.Chk_Auto_Kost1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Auto_Kost1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Kost1.Location = new System.Drawing.Point(275, 134);
            this.Chk_Auto_Kost1.Name = "Chk_Auto_Kost1";
            this.Chk_Auto_Kost1.Size = new System.Drawing.Size(88, 17);
            this.Chk_Auto_Kost1.TabIndex = 17;
            this.Chk_Auto_Kost1.Text = "Kost1-Stamm";
            this.Chk_Auto_Kost1.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Kost2
            // 
            this.Chk_Auto_Kost2.AutoSize = true;
            this.Chk_Auto_Kost2.Checked = true;
            this.Chk_Auto_Kost2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Auto_Kost2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Kost2.Location = new System.Drawing.Point(372, 134);
            this.Chk_Auto_Kost2.Name = "Chk_Auto_Kost2";
            this.Chk_Auto_Kost2.Size = new System.Drawing.Size(88, 17);
            this.Chk_Auto_Kost2.TabIndex = 18;
            this.Chk_Auto_Kost2.Text = "Kost2-Stamm";
            this.Chk_Auto_Kost2.UseVisualStyleBackColor = true;
            // 
            // Chk_Lohn_Lohnarten
            // 
            this.Chk_Lohn_Lohnarten.AutoSize = true;
            this.Chk_Lohn_Lohnarten.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Lohn_Lohnarten.Location = new System.Drawing.Point(473, 75);
            this.Chk_Lohn_Lohnarten.Name = "Chk_Lohn_Lohnarten";
            this.Chk_Lohn_Lohnarten.Size = new System.Drawing.Size(74, 17);
            this.Chk_Lohn_Lohnarten.TabIndex = 25;
            this.Chk_Lohn_Lohnarten.Text = "Lohnarten";
            this.Chk_Lohn_Lohnarten.UseVisualStyleBackColor = true;
            // 
            // Chk_Lohn_Krankenkassen
            // 
            this.Chk_Lohn_Krankenkassen.AutoSize = true;
            this.Chk_Lohn_Krankenkassen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Lohn_Krankenkassen.Location = new System.Drawing.Point(473, 46);
            this.Chk_Lohn_Krankenkassen.Name = "Chk_Lohn_Krankenkassen";
            this.Chk_Lohn_Krankenkassen.Size = new System.Drawing.Size(100, 17);
            this.Chk_Lohn_Krankenkassen.TabIndex = 24;
            this.Chk_Lohn_Krankenkassen.Text = "Krankenkassen";
            this.Chk_Lohn_Krankenkassen.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Kanzlei
            // 
            this.Chk_Auto_Kanzlei.AutoSize = true;
            this.Chk_Auto_Kanzlei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Kanzlei.Location = new System.Drawing.Point(275, 193);
            this.Chk_Auto_Kanzlei.Name = "Chk_Auto_Kanzlei";
            this.Chk_Auto_Kanzlei.Size = new System.Drawing.Size(60, 17);
            this.Chk_Auto_Kanzlei.TabIndex = 21;
            this.Chk_Auto_Kanzlei.Text = "Kanzlei";
            this.Chk_Auto_Kanzlei.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Mandant
            // 
            this.Chk_Auto_Mandant.AutoSize = true;
            this.Chk_Auto_Mandant.Checked = true;
            this.Chk_Auto_Mandant.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Auto_Mandant.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Mandant.Location = new System.Drawing.Point(6, 18);
            this.Chk_Auto_Mandant.Name = "Chk_Auto_Mandant";
            this.Chk_Auto_Mandant.Size = new System.Drawing.Size(110, 17);
            this.Chk_Auto_Mandant.TabIndex = 0;
            this.Chk_Auto_Mandant.Text = "Mandantenstamm";
            this.Chk_Auto_Mandant.UseVisualStyleBackColor = true;
            this.Chk_Auto_Mandant.CheckedChanged += new System.EventHandler(this.Chk_Auto_Mandant_CheckedChanged);
            // 
            // Chk_Auto_Personal
            // 
            this.Chk_Auto_Personal.AutoSize = true;
            this.Chk_Auto_Personal.Checked = true;
            this.Chk_Auto_Personal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Auto_Personal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Personal.Location = new System.Drawing.Point(473, 18);
            this.Chk_Auto_Personal.Name = "Chk_Auto_Personal";
            this.Chk_Auto_Personal.Size = new System.Drawing.Size(97, 17);
            this.Chk_Auto_Personal.TabIndex = 23;
            this.Chk_Auto_Personal.Text = "Personalstamm";
            this.Chk_Auto_Personal.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_SslZkd
            // 
            this.Chk_Auto_SslZkd.AutoSize = true;
            this.Chk_Auto_SslZkd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_SslZkd.Location = new System.Drawing.Point(6, 163);
            this.Chk_Auto_SslZkd.Name = "Chk_Auto_SslZkd";
            this.Chk_Auto_SslZkd.Size = new System.Drawing.Size(79, 17);
            this.Chk_Auto_SslZkd.TabIndex = 5;
            this.Chk_Auto_SslZkd.Text = "SSL / ZKD";
            this.Chk_Auto_SslZkd.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Ausgez_Kreditoren
            // 
            this.Chk_Auto_Ausgez_Kreditoren.AutoSize = true;
            this.Chk_Auto_Ausgez_Kreditoren.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Ausgez_Kreditoren.Location = new System.Drawing.Point(275, 105);
            this.Chk_Auto_Ausgez_Kreditoren.Name = "Chk_Auto_Ausgez_Kreditoren";
            this.Chk_Auto_Ausgez_Kreditoren.Size = new System.Drawing.Size(138, 17);
            this.Chk_Auto_Ausgez_Kreditoren.TabIndex = 16;
            this.Chk_Auto_Ausgez_Kreditoren.Text = "Ausgezifferte Kreditoren";
            this.Chk_Auto_Ausgez_Kreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Op_Kreditoren
            // 
            this.Chk_Auto_Op_Kreditoren.AutoSize = true;
            this.Chk_Auto_Op_Kreditoren.Checked = true;
            this.Chk_Auto_Op_Kreditoren.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Auto_Op_Kreditoren.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Op_Kreditoren.Location = new System.Drawing.Point(275, 47);
            this.Chk_Auto_Op_Kreditoren.Name = "Chk_Auto_Op_Kreditoren";
            this.Chk_Auto_Op_Kreditoren.Size = new System.Drawing.Size(92, 17);
            this.Chk_Auto_Op_Kreditoren.TabIndex = 14;
            this.Chk_Auto_Op_Kreditoren.Text = "OP-Kreditoren";
            this.Chk_Auto_Op_Kreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Ausgez_Debitoren
            // 
            this.Chk_Auto_Ausgez_Debitoren.AutoSize = true;
            this.Chk_Auto_Ausgez_Debitoren.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Ausgez_Debitoren.Location = new System.Drawing.Point(275, 76);
            this.Chk_Auto_Ausgez_Debitoren.Name = "Chk_Auto_Ausgez_Debitoren";
            this.Chk_Auto_Ausgez_Debitoren.Size = new System.Drawing.Size(136, 17);
            this.Chk_Auto_Ausgez_Debitoren.TabIndex = 15;
            this.Chk_Auto_Ausgez_Debitoren.Text = "Ausgezifferte Debitoren";
            this.Chk_Auto_Ausgez_Debitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Op_Debitoren
            // 
            this.Chk_Auto_Op_Debitoren.AutoSize = true;
            this.Chk_Auto_Op_Debitoren.Checked = true;
            this.Chk_Auto_Op_Debitoren.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Auto_Op_Debitoren.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Op_Debitoren.Location = new System.Drawing.Point(275, 18);
            this.Chk_Auto_Op_Debitoren.Name = "Chk_Auto_Op_Debitoren";
            this.Chk_Auto_Op_Debitoren.Size = new System.Drawing.Size(90, 17);
            this.Chk_Auto_Op_Debitoren.TabIndex = 13;
            this.Chk_Auto_Op_Debitoren.Text = "OP-Debitoren";
            this.Chk_Auto_Op_Debitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Salden_Kreditoren
            // 
            this.Chk_Auto_Salden_Kreditoren.AutoSize = true;
            this.Chk_Auto_Salden_Kreditoren.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Salden_Kreditoren.Location = new System.Drawing.Point(122, 134);
            this.Chk_Auto_Salden_Kreditoren.Name = "Chk_Auto_Salden_Kreditoren";
            this.Chk_Auto_Salden_Kreditoren.Size = new System.Drawing.Size(110, 17);
            this.Chk_Auto_Salden_Kreditoren.TabIndex = 11;
            this.Chk_Auto_Salden_Kreditoren.Text = "Salden Kreditoren";
            this.Chk_Auto_Salden_Kreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Salden_Debitoren
            // 
            this.Chk_Auto_Salden_Debitoren.AutoSize = true;
            this.Chk_Auto_Salden_Debitoren.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Salden_Debitoren.Location = new System.Drawing.Point(122, 105);
            this.Chk_Auto_Salden_Debitoren.Name = "Chk_Auto_Salden_Debitoren";
            this.Chk_Auto_Salden_Debitoren.Size = new System.Drawing.Size(108, 17);
            this.Chk_Auto_Salden_Debitoren.TabIndex = 10;
            this.Chk_Auto_Salden_Debitoren.Text = "Salden Debitoren";
            this.Chk_Auto_Salden_Debitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Salden_Sachkonten
            // 
            this.Chk_Auto_Salden_Sachkonten.AutoSize = true;
            this.Chk_Auto_Salden_Sachkonten.Checked = true;
            this.Chk_Auto_Salden_Sachkonten.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Auto_Salden_Sachkonten.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Salden_Sachkonten.Location = new System.Drawing.Point(122, 163);
            this.Chk_Auto_Salden_Sachkonten.Name = "Chk_Auto_Salden_Sachkonten";
            this.Chk_Auto_Salden_Sachkonten.Size = new System.Drawing.Size(120, 17);
            this.Chk_Auto_Salden_Sachkonten.TabIndex = 12;
            this.Chk_Auto_Salden_Sachkonten.Text = "Salden Sachkonten";
            this.Chk_Auto_Salden_Sachkonten.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Kblatt_Kreditoren
            // 
            this.Chk_Auto_Kblatt_Kreditoren.AutoSize = true;
            this.Chk_Auto_Kblatt_Kreditoren.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Kblatt_Kreditoren.Location = new System.Drawing.Point(122, 47);
            this.Chk_Auto_Kblatt_Kreditoren.Name = "Chk_Auto_Kblatt_Kreditoren";
            this.Chk_Auto_Kblatt_Kreditoren.Size = new System.Drawing.Size(111, 17);
            this.Chk_Auto_Kblatt_Kreditoren.TabIndex = 8;
            this.Chk_Auto_Kblatt_Kreditoren.Text = "Konten Kreditoren";
            this.Chk_Auto_Kblatt_Kreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Kblatt_Debitoren
            // 
            this.Chk_Auto_Kblatt_Debitoren.AutoSize = true;
            this.Chk_Auto_Kblatt_Debitoren.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Kblatt_Debitoren.Location = new System.Drawing.Point(122, 18);
            this.Chk_Auto_Kblatt_Debitoren.Name = "Chk_Auto_Kblatt_Debitoren";
            this.Chk_Auto_Kblatt_Debitoren.Size = new System.Drawing.Size(109, 17);
            this.Chk_Auto_Kblatt_Debitoren.TabIndex = 7;
            this.Chk_Auto_Kblatt_Debitoren.Text = "Konten Debitoren";
            this.Chk_Auto_Kblatt_Debitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Kblatt_Sachkonten
            // 
            this.Chk_Auto_Kblatt_Sachkonten.AutoSize = true;
            this.Chk_Auto_Kblatt_Sachkonten.Checked = true;
            this.Chk_Auto_Kblatt_Sachkonten.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Auto_Kblatt_Sachkonten.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Kblatt_Sachkonten.Location = new System.Drawing.Point(122, 76);
            this.Chk_Auto_Kblatt_Sachkonten.Name = "Chk_Auto_Kblatt_Sachkonten";
            this.Chk_Auto_Kblatt_Sachkonten.Size = new System.Drawing.Size(121, 17);
            this.Chk_Auto_Kblatt_Sachkonten.TabIndex = 9;
            this.Chk_Auto_Kblatt_Sachkonten.Text = "Konten Sachkonten";
            this.Chk_Auto_Kblatt_Sachkonten.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Kreditoren
            // 
            this.Chk_Auto_Kreditoren.AutoSize = true;
            this.Chk_Auto_Kreditoren.Checked = true;
            this.Chk_Auto_Kreditoren.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Auto_Kreditoren.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Kreditoren.Location = new System.Drawing.Point(6, 76);
            this.Chk_Auto_Kreditoren.Name = "Chk_Auto_Kreditoren";
            this.Chk_Auto_Kreditoren.Size = new System.Drawing.Size(74, 17);
            this.Chk_Auto_Kreditoren.TabIndex = 2;
            this.Chk_Auto_Kreditoren.Text = "Kreditoren";
            this.Chk_Auto_Kreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Debitoren
            // 
            this.Chk_Auto_Debitoren.AutoSize = true;
            this.Chk_Auto_Debitoren.Checked = true;
            this.Chk_Auto_Debitoren.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Auto_Debitoren.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Debitoren.Location = new System.Drawing.Point(6, 47);
            this.Chk_Auto_Debitoren.Name = "Chk_Auto_Debitoren";
            this.Chk_Auto_Debitoren.Size = new System.Drawing.Size(72, 17);
            this.Chk_Auto_Debitoren.TabIndex = 1;
            this.Chk_Auto_Debitoren.Text = "Debitoren";
            this.Chk_Auto_Debitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Unterkonten
            // 
            this.Chk_Auto_Unterkonten.AutoSize = true;
            this.Chk_Auto_Unterkonten.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Unterkonten.Location = new System.Drawing.Point(6, 134);
            this.Chk_Auto_Unterkonten.Name = "Chk_Auto_Unterkonten";
            this.Chk_Auto_Unterkonten.Size = new System.Drawing.Size(85, 17);
            this.Chk_Auto_Unterkonten.TabIndex = 4;
            this.Chk_Auto_Unterkonten.Text = "Unterkonten";
            this.Chk_Auto_Unterkonten.UseVisualStyleBackColor = true;
            // 
            // Chk_Auto_Sachkonten
            // 
            this.Chk_Auto_Sachkonten.AutoSize = true;
            this.Chk_Auto_Sachkonten.Checked = true;
            this.Chk_Auto_Sachkonten.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_Auto_Sachkonten.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Auto_Sachkonten.Location = new System.Drawing.Point(6, 105);
            this.Chk_Auto_Sachkonten.Name = "Chk_Auto_Sachkonten";
            this.Chk_Auto_Sachkonten.Size = new System.Drawing.Size(84, 17);
            this.Chk_Auto_Sachkonten.TabIndex = 3;
            this.Chk_Auto_Sachkonten.Text = "Sachkonten";
            this.Chk_Auto_Sachkonten.UseVisualStyleBackColor = true;
            // 
            // Tp_ProfilNew_Mandanten
            // 
            this.Tp_ProfilNew_Mandanten.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Tp_ProfilNew_Mandanten.Controls.Add(this.Btn_Back_Mandanten);
            this.Tp_ProfilNew_Mandanten.Controls.Add(this.Btn_Weiter_Mandanten);
            this.Tp_ProfilNew_Mandanten.Controls.Add(this.Grp_Mandanten_VonBis);
            this.Tp_ProfilNew_Mandanten.Location = new System.Drawing.Point(4, 22);
            this.Tp_ProfilNew_Mandanten.Name = "Tp_ProfilNew_Mandanten";
            this.Tp_ProfilNew_Mandanten.Size = new System.Drawing.Size(622, 436);
            this.Tp_ProfilNew_Mandanten.TabIndex = 2;
            this.Tp_ProfilNew_Mandanten.Text = "Mandanten";
            // 
            // Btn_Back_Mandanten
            // 
            this.Btn_Back_Mandanten.Location = new System.Drawing.Point(433, 403);
            this.Btn_Back_Mandanten.Name = "Btn_Back_Mandanten";
            this.Btn_Back_Mandanten.Size = new System.Drawing.Size(75, 23);
            this.Btn_Back_Mandanten.TabIndex = 11;
            this.Btn_Back_Mandanten.Text = "Zurück";
            this.Btn_Back_Mandanten.UseVisualStyleBackColor = true;
            this.Btn_Back_Mandanten.Click += new System.EventHandler(this.Btn_Back_Mandanten_Click);
            // 
            // Btn_Weiter_Mandanten
            // 
            this.Btn_Weiter_Mandanten.Location = new System.Drawing.Point(537, 403);
            this.Btn_Weiter_Mandanten.Name = "Btn_Weiter_Mandanten";
            this.Btn_Weiter_Mandanten.Size = new System.Drawing.Size(75, 23);
            this.Btn_Weiter_Mandanten.TabIndex = 8;
            this.Btn_Weiter_Mandanten.Text = "Weiter";
            this.Btn_Weiter_Mandanten.UseVisualStyleBackColor = true;
            this.Btn_Weiter_Mandanten.Click += new System.EventHandler(this.Btn_Weiter_Mandanten_Click);
            // 
            // Grp_Mandanten_VonBis
            // 
            this.Grp_Mandanten_VonBis.Controls.Add(this.dgv_WK_Mandanten_VonBis);
            this.Grp_Mandanten_VonBis.Controls.Add(this.Opt_Automatik_Mandanten_Alle);
            this.Grp_Mandanten_VonBis.Controls.Add(this.Opt_Automatik_Mandanten_Auswahl);
            this.Grp_Mandanten_VonBis.Location = new System.Drawing.Point(15, 17);
            this.Grp_Mandanten_VonBis.Name = "Grp_Mandanten_VonBis";
            this.Grp_Mandanten_VonBis.Size = new System.Drawing.Size(256, 375);
            this.Grp_Mandanten_VonBis.TabIndex = 7;
            this.Grp_Mandanten_VonBis.TabStop = false;
            this.Grp_Mandanten_VonBis.Text = "Mandanten Von-Bis";
            // 
            // dgv_WK_Mandanten_VonBis
            // 
            this.dgv_WK_Mandanten_VonBis.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_WK_Mandanten_VonBis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_WK_Mandanten_VonBis.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_WK_Mandanten_VonBis.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Von,
            this.Bis});
            this.dgv_WK_Mandanten_VonBis.Location = new System.Drawing.Point(9, 47);
            this.dgv_WK_Mandanten_VonBis.Name = "dgv_WK_Mandanten_VonBis";
            this.dgv_WK_Mandanten_VonBis.Size = new System.Drawing.Size(244, 322);
            this.dgv_WK_Mandanten_VonBis.TabIndex = 2;
            this.dgv_WK_Mandanten_VonBis.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_WK_Mandanten_VonBis_CellEndEdit);
            this.dgv_WK_Mandanten_VonBis.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_WK_Mandanten_VonBis_EditingControlShowing);
            // 
            // Von
            // 
            this.Von.HeaderText = "Von";
            this.Von.Name = "Von";
            // 
            // Bis
            // 
            this.Bis.HeaderText = "Bis";
            this.Bis.Name = "Bis";
            // 
            // Opt_Automatik_Mandanten_Alle
            // 
            this.Opt_Automatik_Mandanten_Alle.AutoSize = true;
            this.Opt_Automatik_Mandanten_Alle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Opt_Automatik_Mandanten_Alle.Location = new System.Drawing.Point(9, 21);
            this.Opt_Automatik_Mandanten_Alle.Name = "Opt_Automatik_Mandanten_Alle";
            this.Opt_Automatik_Mandanten_Alle.Size = new System.Drawing.Size(42, 17);
            this.Opt_Automatik_Mandanten_Alle.TabIndex = 0;
            this.Opt_Automatik_Mandanten_Alle.TabStop = true;
            this.Opt_Automatik_Mandanten_Alle.Text = "Alle";
            this.Opt_Automatik_Mandanten_Alle.UseVisualStyleBackColor = true;
            // 
            // Opt_Automatik_Mandanten_Auswahl
            // 
            this.Opt_Automatik_Mandanten_Auswahl.AutoSize = true;
            this.Opt_Automatik_Mandanten_Auswahl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Opt_Automatik_Mandanten_Auswahl.Location = new System.Drawing.Point(102, 21);
            this.Opt_Automatik_Mandanten_Auswahl.Name = "Opt_Automatik_Mandanten_Auswahl";
            this.Opt_Automatik_Mandanten_Auswahl.Size = new System.Drawing.Size(65, 17);
            this.Opt_Automatik_Mandanten_Auswahl.TabIndex = 1;
            this.Opt_Automatik_Mandanten_Auswahl.TabStop = true;
            this.Opt_Automatik_Mandanten_Auswahl.Text = "Auswahl";
            this.Opt_Automatik_Mandanten_Auswahl.UseVisualStyleBackColor = true;
            // 
            // Tp_ProfilNew_Einstellungen
            // 
            this.Tp_ProfilNew_Einstellungen.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Tp_ProfilNew_Einstellungen.Controls.Add(this.Grp_Lohnbewegungen);
            this.Tp_ProfilNew_Einstellungen.Controls.Add(this.Btn_Back_Einstellungen);
            this.Tp_ProfilNew_Einstellungen.Controls.Add(this.Grp_Einstellung_Allgemein);
            this.Tp_ProfilNew_Einstellungen.Location = new System.Drawing.Point(4, 22);
            this.Tp_ProfilNew_Einstellungen.Name = "Tp_ProfilNew_Einstellungen";
            this.Tp_ProfilNew_Einstellungen.Size = new System.Drawing.Size(622, 436);
            this.Tp_ProfilNew_Einstellungen.TabIndex = 3;
            this.Tp_ProfilNew_Einstellungen.Text = "Einstellungen";
            // 
            // Grp_Lohnbewegungen
            // 
            this.Grp_Lohnbewegungen.Controls.Add(this.Txt_VorJahre_Lohn);
            this.Grp_Lohnbewegungen.Controls.Add(this.Txt_JuengstesJahr_Lohn);
            this.Grp_Lohnbewegungen.Controls.Add(this.label11);
            this.Grp_Lohnbewegungen.Controls.Add(this.label8);
            this.Grp_Lohnbewegungen.Location = new System.Drawing.Point(298, 17);
            this.Grp_Lohnbewegungen.Name = "Grp_Lohnbewegungen";
            this.Grp_Lohnbewegungen.Size = new System.Drawing.Size(250, 48);
            this.Grp_Lohnbewegungen.TabIndex = 9;
            this.Grp_Lohnbewegungen.TabStop = false;
            this.Grp_Lohnbewegungen.Text = "Lohnkonten und  - bewegungen";
            // 
            // Txt_VorJahre_Lohn
            // 
            this.Txt_VorJahre_Lohn.Location = new System.Drawing.Point(198, 17);
            this.Txt_VorJahre_Lohn.MaxLength = 1;
            this.Txt_VorJahre_Lohn.Name = "Txt_VorJahre_Lohn";
            this.Txt_VorJahre_Lohn.Size = new System.Drawing.Size(22, 20);
            this.Txt_VorJahre_Lohn.TabIndex = 2;
            this.Txt_VorJahre_Lohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Txt_JuengstesJahr_Lohn
            // 
            this.Txt_JuengstesJahr_Lohn.Location = new System.Drawing.Point(64, 17);
            this.Txt_JuengstesJahr_Lohn.MaxLength = 4;
            this.Txt_JuengstesJahr_Lohn.Name = "Txt_JuengstesJahr_Lohn";
            this.Txt_JuengstesJahr_Lohn.Size = new System.Drawing.Size(35, 20);
            this.Txt_JuengstesJahr_Lohn.TabIndex = 1;
            this.Txt_JuengstesJahr_Lohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(125, 21);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(73, 13);
            this.label11.TabIndex = 37;
            this.label11.Text = "Vorjahre Lohn";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(16, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 37;
            this.label8.Text = "Ab Jahr";
            // 
            // Btn_Back_Einstellungen
            // 
            this.Btn_Back_Einstellungen.Location = new System.Drawing.Point(433, 403);
            this.Btn_Back_Einstellungen.Name = "Btn_Back_Einstellungen";
            this.Btn_Back_Einstellungen.Size = new System.Drawing.Size(75, 23);
            this.Btn_Back_Einstellungen.TabIndex = 11;
            this.Btn_Back_Einstellungen.Text = "Zurück";
            this.Btn_Back_Einstellungen.UseVisualStyleBackColor = true;
            this.Btn_Back_Einstellungen.Click += new System.EventHandler(this.Btn_Back_Einstellungen_Click);
            // 
            // Grp_Einstellung_Allgemein
            // 
            this.Grp_Einstellung_Allgemein.Controls.Add(this.Txt_VorJahre_Ausgezifferte);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.Txt_BuKrSaldenliste);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.label36);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.Txt_AeltestesJahr);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.Txt_VorJahre);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.label91);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.label84);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.label82);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.label31);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.Cbx_AktiveMandanten);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.Cbx_Kostaufteilung);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.label37);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.label83);
            this.Grp_Einstellung_Allgemein.Controls.Add(this.Cbx_Expandieren);
            this.Grp_Einstellung_Allgemein.Location = new System.Drawing.Point(15, 17);
            this.Grp_Einstellung_Allgemein.Name = "Grp_Einstellung_Allgemein";
            this.Grp_Einstellung_Allgemein.Size = new System.Drawing.Size(258, 200);
            this.Grp_Einstellung_Allgemein.TabIndex = 8;
            this.Grp_Einstellung_Allgemein.TabStop = false;
            this.Grp_Einstellung_Allgemein.Text = "Einstellungen";
            // 
            // Txt_VorJahre_Ausgezifferte
            // 
            this.Txt_VorJahre_Ausgezifferte.Location = new System.Drawing.Point(110, 167);
            this.Txt_VorJahre_Ausgezifferte.MaxLength = 1;
            this.Txt_VorJahre_Ausgezifferte.Name = "Txt_VorJahre_Ausgezifferte";
            this.Txt_VorJahre_Ausgezifferte.Size = new System.Drawing.Size(22, 20);
            this.Txt_VorJahre_Ausgezifferte.TabIndex = 6;
            this.Txt_VorJahre_Ausgezifferte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Txt_VorJahre_Ausgezifferte.TextChanged += new System.EventHandler(this.Txt_VorJahre_Ausgezifferte_TextChanged);
            this.Txt_VorJahre_Ausgezifferte.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // Txt_BuKrSaldenliste
            // 
            this.Txt_BuKrSaldenliste.Location = new System.Drawing.Point(220, 167);
            this.Txt_BuKrSaldenliste.MaxLength = 2;
            this.Txt_BuKrSaldenliste.Name = "Txt_BuKrSaldenliste";
            this.Txt_BuKrSaldenliste.Size = new System.Drawing.Size(22, 20);
            this.Txt_BuKrSaldenliste.TabIndex = 7;
            this.Txt_BuKrSaldenliste.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Txt_BuKrSaldenliste.TextChanged += new System.EventHandler(this.Txt_BuKrSaldenliste_TextChanged);
            this.Txt_BuKrSaldenliste.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtNummer_KeyPress);
            this.Txt_BuKrSaldenliste.Leave += new System.EventHandler(this.Txt_BuKrSaldenliste_Leave);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label36.Location = new System.Drawing.Point(16, 170);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(87, 13);
            this.label36.TabIndex = 35;
            this.label36.Text = "Ausgez. Vorjahre";
            // 
            // Txt_AeltestesJahr
            // 
            this.Txt_AeltestesJahr.Location = new System.Drawing.Point(207, 129);
            this.Txt_AeltestesJahr.MaxLength = 4;
            this.Txt_AeltestesJahr.Name = "Txt_AeltestesJahr";
            this.Txt_AeltestesJahr.Size = new System.Drawing.Size(35, 20);
            this.Txt_AeltestesJahr.TabIndex = 5;
            this.Txt_AeltestesJahr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Txt_AeltestesJahr.TextChanged += new System.EventHandler(this.Txt_AeltestesJahr_TextChanged);
            this.Txt_AeltestesJahr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // Txt_VorJahre
            // 
            this.Txt_VorJahre.Location = new System.Drawing.Point(110, 129);
            this.Txt_VorJahre.MaxLength = 1;
            this.Txt_VorJahre.Name = "Txt_VorJahre";
            this.Txt_VorJahre.Size = new System.Drawing.Size(22, 20);
            this.Txt_VorJahre.TabIndex = 4;
            this.Txt_VorJahre.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Txt_VorJahre.TextChanged += new System.EventHandler(this.Txt_VorJahre_TextChanged);
            this.Txt_VorJahre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label91.Location = new System.Drawing.Point(147, 170);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(66, 13);
            this.label91.TabIndex = 33;
            this.label91.Text = "BuKr Salden";
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label84.Location = new System.Drawing.Point(147, 133);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(53, 13);
            this.label84.TabIndex = 32;
            this.label84.Text = "Max. Jahr";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label82.Location = new System.Drawing.Point(16, 133);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(46, 13);
            this.label82.TabIndex = 31;
            this.label82.Text = "Vorjahre";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label31.Location = new System.Drawing.Point(16, 25);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(61, 13);
            this.label31.TabIndex = 30;
            this.label31.Text = "Mandanten";
            // 
            // Cbx_AktiveMandanten
            // 
            this.Cbx_AktiveMandanten.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_AktiveMandanten.FormattingEnabled = true;
            this.Cbx_AktiveMandanten.Location = new System.Drawing.Point(110, 21);
            this.Cbx_AktiveMandanten.Name = "Cbx_AktiveMandanten";
            this.Cbx_AktiveMandanten.Size = new System.Drawing.Size(132, 21);
            this.Cbx_AktiveMandanten.TabIndex = 1;
            // 
            // Cbx_Kostaufteilung
            // 
            this.Cbx_Kostaufteilung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_Kostaufteilung.FormattingEnabled = true;
            this.Cbx_Kostaufteilung.Location = new System.Drawing.Point(110, 56);
            this.Cbx_Kostaufteilung.Name = "Cbx_Kostaufteilung";
            this.Cbx_Kostaufteilung.Size = new System.Drawing.Size(132, 21);
            this.Cbx_Kostaufteilung.TabIndex = 2;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label37.Location = new System.Drawing.Point(16, 60);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(74, 13);
            this.label37.TabIndex = 22;
            this.label37.Text = "Kostaufteilung";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label83.Location = new System.Drawing.Point(16, 96);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(66, 13);
            this.label83.TabIndex = 24;
            this.label83.Text = "Expandieren";
            // 
            // Cbx_Expandieren
            // 
            this.Cbx_Expandieren.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_Expandieren.FormattingEnabled = true;
            this.Cbx_Expandieren.Location = new System.Drawing.Point(110, 92);
            this.Cbx_Expandieren.Name = "Cbx_Expandieren";
            this.Cbx_Expandieren.Size = new System.Drawing.Size(132, 21);
            this.Cbx_Expandieren.TabIndex = 3;
            // 
            // Chk_Lohn_Dls
            // 
            this.Chk_Lohn_Dls.AutoSize = true;
            this.Chk_Lohn_Dls.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Chk_Lohn_Dls.Location = new System.Drawing.Point(473, 193);
            this.Chk_Lohn_Dls.Name = "Chk_Lohn_Dls";
            this.Chk_Lohn_Dls.Size = new System.Drawing.Size(47, 17);
            this.Chk_Lohn_Dls.TabIndex = 29;
            this.Chk_Lohn_Dls.Text = "DLS";
            this.Chk_Lohn_Dls.UseVisualStyleBackColor = true;
            this.Chk_Lohn_Dls.Visible = false;
            // 
            // Form_Profile_New
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 510);
            this.Controls.Add(this.Tc_ProfileNew);
            this.Controls.Add(this.Btn_Speichern);
            this.Controls.Add(this.Btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Profile_New";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_Profile_New_KeyDown);
            this.Grp_Zugang_Dorrinex.ResumeLayout(false);
            this.Grp_Zugang_Dorrinex.PerformLayout();
            this.Tc_ProfileNew.ResumeLayout(false);
            this.Tp_ProfilNew_Zugaenge.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.Tp_ProfilNew_MsSql.ResumeLayout(false);
            this.Grp_SQL_Dbo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Datenbanken)).EndInit();
            this.Grp_Zugang_SqlServer.ResumeLayout(false);
            this.Grp_Zugang_SqlServer.PerformLayout();
            this.Tp_ProfilNew_Bereiche.ResumeLayout(false);
            this.Grp_Bereiche.ResumeLayout(false);
            this.Grp_Bereiche.PerformLayout();
            this.Tp_ProfilNew_Mandanten.ResumeLayout(false);
            this.Grp_Mandanten_VonBis.ResumeLayout(false);
            this.Grp_Mandanten_VonBis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_WK_Mandanten_VonBis)).EndInit();
            this.Tp_ProfilNew_Einstellungen.ResumeLayout(false);
            this.Grp_Lohnbewegungen.ResumeLayout(false);
            this.Grp_Lohnbewegungen.PerformLayout();
            this.Grp_Einstellung_Allgemein.ResumeLayout(false);
            this.Grp_Einstellung_Allgemein.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private GroupBox Grp_Zugang_Dorrinex;
        private Button Btn_Cancel;
        private Button Btn_Speichern;
        private ComboBox Wk_Cbx_AddDatenbank;
        private TextBox Txt_OrgIdName;
        private Label label4;
        private Label label3;
        private TextBox Txt_WK_Passwort;
        private Label label2;
        private TextBox Txt_WK_User;
        private Label label1;
        private TabControl Tc_ProfileNew;
        private TabPage Tp_ProfilNew_Zugaenge;
        private TabPage Tp_ProfilNew_Bereiche;
        private TabPage Tp_ProfilNew_Mandanten;
        private TabPage Tp_ProfilNew_Einstellungen;
        private GroupBox Grp_Mandanten_VonBis;
        private DataGridView dgv_WK_Mandanten_VonBis;
        private DataGridViewTextBoxColumn Von;
        private DataGridViewTextBoxColumn Bis;
        private RadioButton Opt_Automatik_Mandanten_Alle;
        private RadioButton Opt_Automatik_Mandanten_Auswahl;
        private GroupBox Grp_Einstellung_Allgemein;
        private TextBox Txt_VorJahre_Ausgezifferte;
        private TextBox Txt_BuKrSaldenliste;
        private Label label36;
        private TextBox Txt_AeltestesJahr;
        private TextBox Txt_VorJahre;
        private Label label91;
        private Label label84;
        private Label label82;
        private Label label31;
        private ComboBox Cbx_AktiveMandanten;
        private ComboBox Cbx_Kostaufteilung;
        private Label label37;
        private Label label83;
        private ComboBox Cbx_Expandieren;
        internal GroupBox Grp_Bereiche;
        internal CheckBox Chk_Auto_Kanzlei;
        internal CheckBox Chk_Auto_Mandant;
        internal CheckBox Chk_Auto_Personal;
        internal CheckBox Chk_Auto_Kost2;
        internal CheckBox Chk_Auto_SslZkd;
        internal CheckBox Chk_Auto_Kost1;
        internal CheckBox Chk_Auto_Ausgez_Kreditoren;
        internal CheckBox Chk_Auto_Op_Kreditoren;
        internal CheckBox Chk_Auto_Ausgez_Debitoren;
        internal CheckBox Chk_Auto_Op_Debitoren;
        internal CheckBox Chk_Auto_Salden_Kreditoren;
        internal CheckBox Chk_Auto_Salden_Debitoren;
        internal CheckBox Chk_Auto_Salden_Sachkonten;
        internal CheckBox Chk_Auto_Kblatt_Kreditoren;
        internal CheckBox Chk_Auto_Kblatt_Debitoren;
        internal CheckBox Chk_Auto_Kblatt_Sachkonten;
        internal CheckBox Chk_Auto_Kreditoren;
        internal CheckBox Chk_Auto_Debitoren;
        internal CheckBox Chk_Auto_Unterkonten;
        internal CheckBox Chk_Auto_Sachkonten;
        private GroupBox groupBox6;
        private TextBox Txt_ProfilName;
        private Label label13;
        private Button Btn_Weiter_Zugangsdaten;
        private Button Btn_Weiter_Bereiche;
        private Button Btn_Weiter_Mandanten;
        private TabPage Tp_ProfilNew_MsSql;
        private Button Btn_Weiter_MsSqlServer;
        private GroupBox Grp_SQL_Dbo;
        private DataGridView dgv_Datenbanken;
        private GroupBox Grp_Zugang_SqlServer;
        private Button Btn_SQL_Database_Search;
        private Label label10;
        private TextBox Txt_Sql_Datenbank;
        private ComboBox Cbx_Sql_Aktualisieren;
        private Button Btn_SQL_Server_Search;
        private Label label9;
        private TextBox Txt_Sql_Server;
        private Label label7;
        private TextBox Txt_Sql_Password;
        private Label label6;
        private Label label5;
        private TextBox Txt_Sql_User;
        private Button Btn_Back_MsSqlServer;
        private Button Btn_Back_Bereiche;
        private Button Btn_Back_Mandanten;
        private Button Btn_Back_Einstellungen;
        internal CheckBox Chk_Lohn_Lohnbewegung;
        internal CheckBox Chk_Lohn_Lohnarten;
        internal CheckBox Chk_Lohn_Krankenkassen;
        internal CheckBox Chk_BilanzGuv;
        internal CheckBox Chk_Lohn_Lohnkonten;
        internal CheckBox Chk_Lohn_Lohnstatus;
        private GroupBox Grp_Lohnbewegungen;
        private TextBox Txt_VorJahre_Lohn;
        private TextBox Txt_JuengstesJahr_Lohn;
        private Label label11;
        private Label label8;
        internal CheckBox Chk_Kost2_Bewegungen;
        internal CheckBox Chk_Kost1_Bewegungen;
        internal CheckBox Chk_Tax_Elster;
        internal CheckBox Chk_Lohn_Dls;
    }
}
