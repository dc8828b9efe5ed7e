/*
 * Builds and resets the main DataCube window. The constructor runs the designer setup and then
 * FormMainLoad. FormMainLoad loads the profile into `faktoren`, builds the `Factory_WK` and
 * `FactorySBS` helpers, fills the combo boxes and the multi-database grid from
 * `Statics.List_MultiDb`, connects `factory_WK`, and sets the title and template list for the
 * running edition. When `IsDorrinex` is false, the constructor then rebuilds the database combo
 * box with office names and retitles the window. Initialize_FormMain clears the status bar and
 * statistics again and disables the run button. Both loaders end with Check_Action and a delayed
 * clearing of grid selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.SBS;
using TelroVo.DataCube.WkSoftware;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        private bool SqlSysadmin { get; set; } = false;
        private string SqlUserPassword { get; set; } = string.Empty;
        private bool IsDatabaseCube { get; set; } = false;
        /// <summary>
        /// Static edition switch, writable only from within the assembly. It is read before
        /// anything else in FormMainLoad, when it is passed to the `Factory_WK` constructor. It
        /// also decides which template list is offered and whether the constructor replaces the
        /// database combo box.
        /// </summary>
        public static bool IsDorrinex { get; internal set; } = false;
        private string ProfileDelete { get; set; } = string.Empty;
        private string ProfileDeletePath { get; set; } = string.Empty;
        /// <summary>
        /// Row background colours for the multi-database grid: Color1 is used for ordinary rows and
        /// Color2 for alternating rows.
        /// </summary>
        private Color Color1 = Color.White;
        private Color Color2 = Color.Beige;
        /// <summary>
        /// Settings loaded from the active profile. They are assigned in FormMainLoad and read
        /// afterwards for the Mandanten range list, the database connection, the SQL server
        /// fallback and the OrgId label.
        /// </summary>
        private Faktoren faktoren;
        private Factory_WK factory_WK;
        private FactorySBS factorySBS;
        List<int> listMandantExport = new List<int>();
        Dictionary<long, int> dictIntervallMandantAlle = new Dictionary<long, int>();
        Dictionary<long, int> dictIntervallMandantExport = new Dictionary<long, int>();
        /// <summary>
        /// Maps each multi-database description to its configuration entry. FormMainLoad replaces
        /// it with an empty dictionary each time it runs. When two entries share a description,
        /// only the first is kept.
        /// </summary>
        private Dictionary<string, DbCfg> dictToMain = new Dictionary<string, DbCfg>();

        /// <summary>
        /// Controls created by the designer code. The internal ones can be reached from other
        /// classes in this assembly; the private ones only from within FormMain.
        /// </summary>
        internal IContainer components;
        internal ToolStrip toolStripMain;
        internal ToolStripButton Ts_Main_Help;
        internal StatusStrip statusStrip1;
        internal TabControl Tc_Main;
        internal TabPage Tp_WK_Auswahl;
        internal ToolStripSeparator toolStripSeparator1;
        internal TabControl Tc_MsSql;
        internal TabPage Tp_Sql_Main;
        internal GroupBox Grp_MsSQL;
        internal GroupBox Grp_WK;
        internal ToolStrip TStrip_SQL_Main;
        internal ToolStrip toolStripWK;
        internal ToolStripStatusLabel Ts_Status_Lbl_1_Stand;
        internal ToolStripSeparator toolStripSeparator4;
        internal ToolStripButton Ts_Sql_GetDbo;
        internal GroupBox GroupBoxAutoFibu;
        internal CheckBox Chk_Auto_SslZkd;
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
        internal CheckBox Chk_Auto_Mandant;
        internal CheckBox Chk_Lohn_Personalstamm;
        internal CheckBox Chk_Auto_Kost2;
        internal CheckBox Chk_Auto_Kost1;
        internal GroupBox Grp_SQL_Dbo;
        internal GroupBox groupBox15;
        internal Label label6;
        internal Label Lbl_Sql_Wirtschaftsjahre;
        internal Label Lbl_Sql_Personal;
        internal Label label30;
        internal Label label17;
        internal Label label29;
        internal Label Lbl_Sql_Kost2_Stamm;
        internal Label Lbl_Sql_Kost1_Stamm;
        internal Label Lbl_Header_Mandanten;
        internal Label label8;
        internal Label label7;
        internal Label Lbl_Sql_Mandanten;
        internal Label Lbl_Sql_Sachkonten;
        internal Label Lbl_Sql_Unterkonten;
        internal Label label15;
        internal Label label14;
        internal Label Lbl_Sql_Debitoren;
        internal Label Lbl_Sql_Kreditoren;
        internal Label label13;
        internal Label Lbl_Sql_Ssl;
        internal Label Lbl_Sql_Zkd;
        internal Label label27;
        internal ToolStripSeparator toolStripSeparator9;
        internal ToolStripButton Ts_Btn_Main_Run_Action;
        internal GroupBox groupBox5;
        internal TabPage Tp_Sql_Protocol;
        internal Label Lbl_Sql_Salden_Debitoren;
        internal Label label43;
        internal Label Lbl_Sql_Buchungen_Debitoren;
        internal Label label26;
        internal Label label3;
        internal Label Lbl_Sql_Ausgezifferte_Debitoren;
        internal Label label35;
        internal Label Lbl_Sql_OffenePosten_Debitoren;
        internal GroupBox groupBox7;
        internal Label Lbl_Header_Gesamt;
        internal Label Lbl_Sql_ZeilenGesamt;
        internal ToolStripButton Ts_Sql_Btn_Datencheck;
        internal ToolStripSeparator Ts_SQL_Fabric_separator;
        internal DataGridView dgv_Datenbanken;
        internal GroupBox Grp_SQL_Login;
        internal TextBox Txt_Sql_Server;
        internal DataGridView dgv_Profile;
        internal ToolStripStatusLabel Ts_Status_Lbl_2;
        internal ToolStripStatusLabel Ts_Status_Lbl_3;
        internal ToolStripStatusLabel Ts_Status_Lbl_4;
        internal ToolStripStatusLabel Ts_Status_Lbl_5;
        internal Chart Chart_Gesamt;
        internal DataGridView dgv_Logs;
        internal Label Lbl_Sql_Salden_Sachkonten;
        internal Label label53;
        internal Label Lbl_Sql_Buchungen_Sachkonten;
        internal Label label74;
        internal Label Lbl_Sql_Salden_Kreditoren;
        internal Label label47;
        internal Label Lbl_Sql_Buchungen_Kreditoren;
        internal Label label50;
        internal Label Lbl_Sql_Ausgezifferte_Kreditoren;
        internal Label label80;
        internal Label label75;
        internal Label Lbl_Sql_OffenePosten_Kreditoren;
        internal ToolStripLabel Ts_Wk_Lbl_DorrinexUser;
        internal ToolStripTextBox Ts_Wk_Txt_DorrinexUser;
        internal ToolStripSeparator toolStripSeparator6;
        internal ToolStripLabel Ts_Wk_Lbl_DorrinexPassword;
        internal ToolStripTextBox Ts_Wk_Txt_DorrinexPassword;
        internal ToolStripLabel toolStripLabel1;
        internal ToolStripTextBox Ts_Main_Txt_Profil;
        internal ToolStripButton Ts_Sql_Btn_PowerBi;
        internal ToolStrip toolStrip_Profile;
        internal ToolStripButton Ts_Profil_New;
        internal ToolStripSeparator toolStripSeparator24;
        internal ToolStripButton Ts_Profil_Save;
        internal ToolStripSeparator toolStripSeparator25;
        internal ToolStripButton Ts_Profil_SaveAs;
        internal ToolStripSeparator toolStripSeparator26;
        internal ToolStripButton Ts_Profil_Delete;
        internal ToolStripLabel toolStripLabel3;
        internal ToolStripTextBox Ts_Main_Txt_SqlDB;
        internal ToolStripSeparator toolStripSeparator5;
        internal ToolStripLabel toolStripLabel4;
        internal ToolStripComboBox Cbx_Sql_Aktualisieren;
        internal ToolStripSeparator toolStripSeparator27;
        internal ToolStripButton Ts_Sql_Optionen;
        internal ToolStripSeparator toolStripSeparator8;
        internal CheckBox Chk_Auto_Kanzlei;
        internal GroupBox Grp_Kanzlei;
        internal Label label28;
        internal Label label44;
        internal Label Lbl_Kanzlei_Leistungen;
        internal Label Lbl_Kanzlei_Mitarbeiter;
        internal Label label46;
        internal Label label85;
        internal Label Lbl_Kanzlei_Vorgaenge;
        internal Label Lbl_Kanzlei_Rechnungen;
        internal Label Lbl_Sql_Elster;
        internal Label label45;
        internal ToolStripSeparator toolStripSeparator15;
        internal Label label87;
        internal Label Lbl_Kanzlei_RAB;
        internal ToolStripSeparator toolStripSeparator23;
        internal ToolStripLabel Ts_Wk_Lbl_OrgIdName;
        internal ToolStripTextBox Ts_Wk_Txt_OrgIdName;
        internal ToolStripSeparator toolStripSeparator28;
        internal GroupBox Grp_SQL_DorrinexOrgId;
        internal DataGridView dgv_OrgId;
        internal ToolStripSeparator toolStripSeparator29;
        internal ToolStripLabel toolStripLabel9;
        internal ToolStripLabel Ts_WK_Lbl_AnzahlMandanten;
        internal GroupBox groupBox3;
        internal DataGridView dgv_WK_Mandanten_VonBis;
        internal Button Btn_Wk_Mandantenauswahl;
        internal RadioButton Opt_Automatik_Mandanten_Alle;
        internal RadioButton Opt_Automatik_Mandanten_Auswahl;
        internal GroupBox grp_Einstellung_Allgemein;
        internal TextBox Txt_VorJahre_Ausgezifferte;
        internal TextBox Txt_BuKrSaldenliste;
        internal Label label36;
        internal TextBox Txt_AeltestesJahr_Fibu;
        internal TextBox Txt_VorJahre_Fibu;
        internal Label label91;
        internal Label label84;
        internal Label label82;
        internal ComboBox Cbx_AktiveMandanten;
        internal ComboBox Cbx_Kostaufteilung;
        internal Label label37;
        internal Label label83;
        internal ComboBox Cbx_Expandieren;
        internal ToolStripComboBox Ts_Wk_Cbx_AddDatenbank;
        internal ToolStripSeparator toolStripSeparator22;
        internal ToolStripLabel Ts_Wk_Lbl_DorrinexDatenbank;
        internal ToolStripLabel Ts_Wk_Lbl_OrgId;
        internal TabPage Tp_WK_Database;
        internal DataGridView dgv_wk_Database;
        internal CheckBox Chk_Lohn_Lohnbewegungen;
        internal CheckBox Chk_Lohn_Lohnarten;
        internal CheckBox Chk_Lohn_Krankenkassen;
        internal GroupBox groupBox4;
        internal Label Lbl_Sql_Lohn_Bewegungen;
        internal Label label90;
        internal Label label92;
        internal Label Lbl_Sql_Lohn_Krankenkassen;
        internal Label Lbl_Sql_Lohn_Lohnarten;
        internal Label label97;
        internal GroupBox groupBox1;
        internal Label Lbl_Sql_Kost2_Plan;
        internal Label label95;
        internal Label Lbl_Sql_Kost2_Bewegung;
        internal Label label93;
        internal Label label9;
        internal Label Lbl_Sql_Kost1_Plan;
        internal Label label4;
        internal Label Lbl_Sql_Kost1_Bewegung;
        internal GroupBox Grp_Lohnbewegungen;
        internal TextBox Txt_VorJahre_Lohn;
        internal TextBox Txt_JuengstesJahr_Lohn;
        internal Label label11;
        internal Label label5;
        internal Label label89;
        internal Label Lbl_Sql_BilanzGuv;
        internal CheckBox Chk_BilanzGuv;
        internal GroupBox groupBox6;
        internal Label Lbl_Sql_Lohn_Konten;
        internal Label label94;
        internal CheckBox Chk_Lohn_Lohnkonten;
        internal ToolStripButton Ts_SQL_BBS;
        internal Label Lbl_Sql_Lohn_Lohnstatus;
        internal Label label96;
        internal CheckBox Chk_Lohn_Lohnstatus;
        private ToolStripButton Ts_Sql_UserChange;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripTextBox Ts_Sql_User;
        private ToolStripSeparator toolStripSeparator18;
        private Button Btn_SqlServer_Connect;
        private DataGridViewTextBoxColumn Von;
        private DataGridViewTextBoxColumn Bis;
        private Label label31;
        private TabPage Tp_WK_Einstellungen;
        private GroupBox Grp_Pfadangaben;
        private TextBox Txt_Profil_DataPath;
        private Label label1;
        private Button Btn_Dorrinex_DataPath;
        private TextBox Txt_Profil_PowerBI_Ablage;
        private Label lbl_PowerBiAblage;
        private Button Btn_PowerBI_Ablage;
        private TextBox Txt_Profil_Serverpath;
        private Label label12;
        private GroupBox groupBox2;
        private TextBox Txt_DorrinexDefault_Accesspath;
        private TextBox Txt_DorrinexDefault_Datapath;
        private Label label16;
        private Label label18;
        private TextBox Txt_DorrinexDefault_Serverpath;
        private TextBox Txt_DorrinexDefault_Zmisdata;
        private Label label19;
        private Label label20;
        private GroupBox groupBox8;
        private TextBox Txt_ToMain_Accesspath;
        private TextBox Txt_ToMain_Datapath;
        private Label label21;
        private Label label22;
        private TextBox Txt_ToMain_Serverpath;
        private TextBox Txt_ToMain_Zmisdata;
        private Label label23;
        private Label label24;
        private TextBox Txt_ToMain_Server;
        private Label label10;
        private Button Btn_CopyToClipboard;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton Ts_Btn_Main_KillApplication;
        private Button btn_SqlServer_information;
        private GroupBox Grp_SBS;
        private CheckBox chk_SBS_Lohn;
        private TextBox Txt_SBS_DataPath;
        private Button Btn_SBS_Lohn;
        internal CheckBox Chk_Kost2_Bewegungen;
        internal CheckBox Chk_Kost1_Bewegungen;
        internal CheckBox Chk_Tax_Elster;
        private ToolStripComboBox Ts_Cbx_Templates;
        private ToolStripLabel toolStripLabel2;
        private TextBox Txt_Profil_Logfile;
        private Label label2;
        private Button Btn_Logfile_Ablage;
        private TextBox Txt_Timeout_Connect;
        private Label label25;
        private TextBox Txt_Timeout_Batchsize;
        private Label label33;
        private TextBox Txt_Timeout_Delete;
        private Label label32;
        private TextBox Txt_Batchsize_Value_Delete;
        private Label label38;
        private CheckBox chk_Batchsize;
        private Label label34;
        private Label label40;
        private Label label39;
        private Label label41;
        private TextBox Txt_Timeout_Shrink;
        private Label label42;
        private TextBox Txt_Batchsize_Value_Insert;
        private Label label48;
        private Label label51;
        private TextBox Txt_Timeout_Insert;
        private Label label49;
        internal CheckBox Chk_Lohn_Dls;

        public FormMain()
        {
            // Must run before FormMainLoad, because FormMainLoad reads and fills the controls that
            // this call creates.
            InitializeComponent();
            FormMainLoad();
            // When not running as Dorrinex, the database combo box is rebuilt: the multi-database
            // entries added during loading are discarded and replaced by the "all offices" entry
            // followed by the AKTE office names. Check_Action runs again because the selection
            // changed after FormMainLoad.
            if (!IsDorrinex)
            {
                Ts_Wk_Cbx_AddDatenbank.Items.Clear();
                Ts_Wk_Cbx_AddDatenbank.Items.Add(AlleKanzleien);
                Ts_Wk_Cbx_AddDatenbank.Text = AlleKanzleien;
                Ts_Wk_Cbx_AddDatenbank.SelectedItem = AlleKanzleien;
                // The office names are added after the "all offices" entry, so that entry always
                // stays at index 0, whatever the list holds.
                foreach (var kanzlei in factory_WK.List_AkteOrgIdName)
                {
                    Ts_Wk_Cbx_AddDatenbank.Items.Add(kanzlei);
                }
                // A server name already present in the text box is kept; the profile's SqlServer
                // value is only a fallback for an empty box.
                if (string.IsNullOrEmpty(Txt_Sql_Server.Text))
                {
                    Txt_Sql_Server.Text = faktoren.SqlServer;
                }
                // Overrides the title set in FormMainLoad. This includes the DeveloperEdition and
                // ReleaseCandidate titles, but the toolbar colour chosen there stays.
                Text = "AKTE/SBS DataCube";
                Ts_Wk_Lbl_DorrinexDatenbank.Text = "AKTE/SBS Kanzleien";
                // The OrgId name fields are disabled in this edition; the Dorrinex path leaves
                // them as the designer set them.
                Ts_Wk_Lbl_OrgIdName.Enabled = false;
                Ts_Wk_Txt_OrgIdName.Enabled = false;
                Check_Action();
            }
        }

        private void FormMainLoad()
        {
            // A fresh dictionary is created so a repeated load does not keep descriptions from an
            // earlier run.
            dictToMain = new Dictionary<string, DbCfg>();
            Ts_Wk_Txt_DorrinexPassword.TextBox.UseSystemPasswordChar = true;
            Ts_Status_Lbl_5.Visible = false;
            Profile profil = new Profile();
            // The factory gets the edition flag at construction, so IsDorrinex must already be set
            // before the form is created.
            factory_WK = new Factory_WK(IsDorrinex);
            factorySBS = new FactorySBS();
            statusStrip1.SizingGrip = false;
            Ts_WK_Lbl_AnzahlMandanten.Text = "0";
            // The "Stand" text is the last-write date of datacube.exe in the application folder,
            // formatted with the current culture's short date pattern.
            Ts_Status_Lbl_1_Stand.Text = "Stand: " + new FileInfo(Path.Combine(Application.StartupPath, "datacube.exe")).LastWriteTime.ToShortDateString();
            Ts_Status_Lbl_2.Text = string.Empty;
            Ts_Status_Lbl_3.Text = string.Empty;
            Ts_Status_Lbl_4.Text = string.Empty;
            Ts_Status_Lbl_5.Text = string.Empty;
            Ts_Profil_Delete.Enabled = false;

            // Each combo box gets fixed entries and a default selection by index. For example,
            // Cbx_Sql_Aktualisieren starts on index 1, "Update", instead of "Initialübergabe".
            Cbx_Kostaufteilung.Items.Add("Nein");
            Cbx_Kostaufteilung.Items.Add("Kost1");
            Cbx_Kostaufteilung.Items.Add("Kost2");
            Cbx_Kostaufteilung.SelectedIndex = 0;
            Cbx_Expandieren.Items.Add("Nein");
            Cbx_Expandieren.Items.Add("Ja");
            Cbx_Expandieren.SelectedIndex = 0;
            Cbx_Sql_Aktualisieren.Items.Add("Initialübergabe");
            Cbx_Sql_Aktualisieren.Items.Add("Update");
            Cbx_Sql_Aktualisieren.SelectedIndex = 1;
            Cbx_AktiveMandanten.Items.Add("Alle Mandanten");
            Cbx_AktiveMandanten.Items.Add("Nur aktive Mandanten");
            Cbx_AktiveMandanten.SelectedIndex = 0;

            Statistik_Clear();
            // The profile file list is read through `profil` before that same object loads the
            // active profile. The loaded result is wrapped in a new Faktoren instance.
            Get_Profildateien(profil);
            faktoren = new Faktoren(profil.Profil_Load(faktoren));
            // Every description is added to the combo box, duplicates included, but the dictionary
            // keeps only the first. With two entries described "A", the box shows "A" twice and
            // dictToMain["A"] is the first entry.
            foreach (var item in Statics.List_MultiDb)
            {
                Ts_Wk_Cbx_AddDatenbank.Items.Add(item.Beschreibung);
                if (!dictToMain.ContainsKey(item.Beschreibung))
                {
                    dictToMain.Add(item.Beschreibung, item);
                }
            }

            // Needs `faktoren` to be assigned, so it must stay after the profile load.
            Get_Mandantenliste_VonBis_Json(faktoren);

            // Default title. The edition checks below, or the constructor for the non-Dorrinex
            // path, may replace it.
            Text = "DORRINEX DataCube - Management Studio";
            Ts_Main_Txt_Profil.Text = faktoren.ProfileFile;
            Chart_Gesamt.Legends.Clear();

            // Connects with the freshly loaded settings. The Mandanten count read further down
            // comes from this factory, so this call has to come before it.
            factory_WK.DatenbankVerbinden(faktoren);

            Set_Controls();

            // The Dorrinex edition offers more templates; "Elster" is only listed in the developer
            // edition. In both lists the empty first entry is selected so no template is applied
            // on start.
            if (IsDorrinex)
            {
                Ts_Cbx_Templates.Items.Add(string.Empty);
                Ts_Cbx_Templates.Items.Add("Mustervorlage");
                Ts_Cbx_Templates.Items.Add("Mandantenstamm Update");
                Ts_Cbx_Templates.Items.Add("Kanzlei Update");
                Ts_Cbx_Templates.Items.Add("Fibu-Abschluss");
                Ts_Cbx_Templates.Items.Add("Lohn und Gehalt");
                Ts_Cbx_Templates.Items.Add("Journal Entry Test");
                Ts_Cbx_Templates.Items.Add("Controlling-Cockpit");
                if (Statics.IsDeveloperEdition)
                {
                    Ts_Cbx_Templates.Items.Add("Elster");
                }
                Ts_Cbx_Templates.Items.Add("Sql-Express");
                Ts_Cbx_Templates.Items.Add("Keine");
                Ts_Cbx_Templates.SelectedIndex = 0;
            }
            else
            {
                Ts_Cbx_Templates.Items.Add(string.Empty);
                Ts_Cbx_Templates.Items.Add("Mustervorlage");
                Ts_Cbx_Templates.Items.Add("Mandantenstamm Update");
                Ts_Cbx_Templates.Items.Add("Journal Entry Test");
                Ts_Cbx_Templates.Items.Add("Controlling-Cockpit");
                Ts_Cbx_Templates.Items.Add("Sql-Express");
                Ts_Cbx_Templates.Items.Add("Keine");
                Ts_Cbx_Templates.SelectedIndex = 0;
            }

            // The developer check is tested first. If both flags are set, only the
            // DeveloperEdition title and the blue toolbar text apply.
            if (Statics.IsDeveloperEdition)
            {
                Text = "DORRINEX DataCube - Management Studio - DeveloperEdition";
                toolStripMain.ForeColor = Color.Blue;
            }
            else if (Statics.IsVorabstand)
            {
                Text = "DORRINEX DataCube - Management Studio - ReleaseCandidate";
                toolStripMain.ForeColor = Color.Red;
            }

            // Replaces the "0" set at the start with the number of Mandanten held by the connected
            // factory.
            Ts_WK_Lbl_AnzahlMandanten.Text = factory_WK.List_Mandanten_Alle.Count.ToString();

            // This exact OrgId value is cleared in `faktoren` itself, not just on screen. It is
            // then handled like an empty OrgId, both in the label below and in any later use of
            // `faktoren.OrgId`.
            if (faktoren.OrgId.Equals("1234-5678-9012-3456"))
            {
                faktoren.OrgId = string.Empty;
            }
            if (string.IsNullOrEmpty(faktoren.OrgId))
            {
                Ts_Wk_Lbl_OrgId.Text = "000000000-0000-0000-0000-000000000000";
            }
            else
            {
                Ts_Wk_Lbl_OrgId.Text = faktoren.OrgId;
            }

            // The protocol tab is taken out of the tab control when loading.
            Tc_MsSql.TabPages.Remove(Tp_Sql_Protocol);
            // The grid is bound only when there are multi-database entries. The column settings
            // address indexes 0 to 8, so the bound entries need at least nine columns or the
            // indexer throws. Column 5 is hidden rather than removed, so it stays available in the
            // bound data.
            if (Statics.List_MultiDb.Count > 0)
            {
                dgv_wk_Database.DataSource = Statics.List_MultiDb;
                dgv_wk_Database.ReadOnly = true;
                dgv_wk_Database.AllowUserToAddRows = false;
                dgv_wk_Database.AllowUserToDeleteRows = false;
                dgv_wk_Database.RowsDefaultCellStyle.BackColor = Color1;
                dgv_wk_Database.AlternatingRowsDefaultCellStyle.BackColor = Color2;
                dgv_wk_Database.Columns[0].Width = 80;
                dgv_wk_Database.Columns[1].Width = 180;
                dgv_wk_Database.Columns[2].Width = 150;
                dgv_wk_Database.Columns[3].Width = 100;
                dgv_wk_Database.Columns[4].Width = 290;
                dgv_wk_Database.Columns[5].Visible = false;
                dgv_wk_Database.Columns[6].Width = 140;
                dgv_wk_Database.Columns[7].Width = 170;
                dgv_wk_Database.Columns[8].Width = 180;
            }
            // Runs after profile, controls and grids are set up, so it works on the loaded state.
            Check_Action();

            // SQL_BBS is called only when a SQL user name is present in the toolbar box; with an
            // empty box the step is skipped.
            if (!string.IsNullOrEmpty(Ts_Sql_User.Text))
            {
                SQL_BBS();
            }

            // Processes pending window messages so the controls filled above are painted before
            // the delayed callback is scheduled.
            Application.DoEvents();

            try
            {
                // After 50 ms on a thread-pool continuation, Invoke moves the work back to the UI
                // thread, which must own these grids. It clears the selections made when the grids
                // were bound. dgv_Datenbanken is cleared only when it has rows. The catch block
                // covers only the scheduling call, not the code inside the continuation.
                Task.Delay(50).ContinueWith(_ => this.Invoke((Action)(() => 
                {
                    dgv_Profile.ClearSelection();
                    dgv_WK_Mandanten_VonBis.ClearSelection();
                    dgv_wk_Database.ClearSelection();
                    if (dgv_Datenbanken.Rows.Count > 0)
                    {
                        dgv_Datenbanken.ClearSelection();
                    }
                })));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the form to its start state without reloading the profile or reconnecting. It
        /// refreshes the status labels, clears the statistics, removes the protocol tab again,
        /// re-enables the server box and disables the run button before Check_Action runs.
        /// </summary>
        private void Initialize_FormMain()
        {
            Ts_Status_Lbl_1_Stand.Text = "Stand: " + new FileInfo(Path.Combine(Application.StartupPath, "datacube.exe")).LastWriteTime.ToShortDateString();
            Ts_Status_Lbl_2.Text = string.Empty;
            Ts_Status_Lbl_3.Text = string.Empty;
            Ts_Status_Lbl_4.Text = string.Empty;
            Ts_Status_Lbl_5.Text = string.Empty;

            Statistik_Clear();
            Tc_MsSql.TabPages.Remove(Tp_Sql_Protocol);
            Txt_Sql_Server.Enabled = true;
            Ts_Btn_Main_Run_Action.Enabled = false;
            // default(Color) is the empty colour, which puts the button back to its normal toolbar
            // background.
            Ts_Btn_Main_Run_Action.BackColor = default(Color);
            Check_Action();
            Application.DoEvents();

            try
            {
                // Same deferred clearing of grid selections as in FormMainLoad, so the grids come
                // up without a highlighted row after the reset.
                Task.Delay(50).ContinueWith(_ => this.Invoke((Action)(() =>
                {
                    dgv_Profile.ClearSelection();
                    dgv_WK_Mandanten_VonBis.ClearSelection();
                    dgv_wk_Database.ClearSelection();
                    if (dgv_Datenbanken.Rows.Count > 0)
                    {
                        dgv_Datenbanken.ClearSelection();
                    }
                })));
            }
            catch (Exception)
            {
            }
        }
    }
}
