/*
 * Builds the main window's controls from resources and wires their event handlers.
 */
namespace TelroVo.DataCube;

using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

public partial class FormMain : Form {
    /// <summary>
    /// Layout stays suspended until every control is nested and configured.
    /// </summary>
    internal void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(FormMain));
        ChartArea chartArea1 = new ChartArea();
        Legend legend1 = new Legend();
        Series series1 = new Series();
        this.toolStripMain = new ToolStrip();
        this.toolStripLabel1 = new ToolStripLabel();
        this.Ts_Main_Txt_Profil = new ToolStripTextBox();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.toolStripLabel3 = new ToolStripLabel();
        this.Ts_Main_Txt_SqlDB = new ToolStripTextBox();
        this.toolStripSeparator5 = new ToolStripSeparator();
        this.toolStripLabel4 = new ToolStripLabel();
        this.Cbx_Sql_Aktualisieren = new ToolStripComboBox();
        this.toolStripSeparator27 = new ToolStripSeparator();
        this.Ts_Btn_Main_Run_Action = new ToolStripButton();
        this.toolStripSeparator15 = new ToolStripSeparator();
        this.Ts_Main_Help = new ToolStripButton();
        this.toolStripSeparator3 = new ToolStripSeparator();
        this.Ts_Btn_Main_KillApplication = new ToolStripButton();
        this.statusStrip1 = new StatusStrip();
        this.Ts_Status_Lbl_1_Stand = new ToolStripStatusLabel();
        this.Ts_Status_Lbl_2 = new ToolStripStatusLabel();
        this.Ts_Status_Lbl_3 = new ToolStripStatusLabel();
        this.Ts_Status_Lbl_4 = new ToolStripStatusLabel();
        this.Ts_Status_Lbl_5 = new ToolStripStatusLabel();
        this.Tc_Main = new TabControl();
        this.Tp_WK_Auswahl = new TabPage();
        this.Grp_Lohnbewegungen = new GroupBox();
        this.Txt_VorJahre_Lohn = new TextBox();
        this.Txt_JuengstesJahr_Lohn = new TextBox();
        this.label11 = new Label();
        this.label5 = new Label();
        this.grp_Einstellung_Allgemein = new GroupBox();
        this.Txt_VorJahre_Ausgezifferte = new TextBox();
        this.Txt_BuKrSaldenliste = new TextBox();
        this.label36 = new Label();
        this.Txt_AeltestesJahr_Fibu = new TextBox();
        this.Txt_VorJahre_Fibu = new TextBox();
        this.label91 = new Label();
        this.label84 = new Label();
        this.label82 = new Label();
        this.label31 = new Label();
        this.Cbx_AktiveMandanten = new ComboBox();
        this.Cbx_Kostaufteilung = new ComboBox();
        this.label37 = new Label();
        this.label83 = new Label();
        this.Cbx_Expandieren = new ComboBox();
        this.groupBox3 = new GroupBox();
        this.dgv_WK_Mandanten_VonBis = new DataGridView();
        this.Von = new DataGridViewTextBoxColumn();
        this.Bis = new DataGridViewTextBoxColumn();
        this.Btn_Wk_Mandantenauswahl = new Button();
        this.Opt_Automatik_Mandanten_Alle = new RadioButton();
        this.Opt_Automatik_Mandanten_Auswahl = new RadioButton();
        this.groupBox5 = new GroupBox();
        this.toolStrip_Profile = new ToolStrip();
        this.Ts_Profil_New = new ToolStripButton();
        this.toolStripSeparator24 = new ToolStripSeparator();
        this.Ts_Profil_Save = new ToolStripButton();
        this.toolStripSeparator25 = new ToolStripSeparator();
        this.Ts_Profil_SaveAs = new ToolStripButton();
        this.toolStripSeparator26 = new ToolStripSeparator();
        this.Ts_Profil_Delete = new ToolStripButton();
        this.dgv_Profile = new DataGridView();
        this.GroupBoxAutoFibu = new GroupBox();
        this.Chk_Lohn_Dls = new CheckBox();
        this.Chk_Kost2_Bewegungen = new CheckBox();
        this.Chk_Kost1_Bewegungen = new CheckBox();
        this.Chk_Tax_Elster = new CheckBox();
        this.Chk_Lohn_Lohnstatus = new CheckBox();
        this.Chk_Lohn_Lohnkonten = new CheckBox();
        this.Chk_BilanzGuv = new CheckBox();
        this.Chk_Lohn_Lohnbewegungen = new CheckBox();
        this.Chk_Lohn_Lohnarten = new CheckBox();
        this.Chk_Lohn_Krankenkassen = new CheckBox();
        this.Chk_Auto_Kanzlei = new CheckBox();
        this.Chk_Auto_Mandant = new CheckBox();
        this.Chk_Lohn_Personalstamm = new CheckBox();
        this.Chk_Auto_Kost2 = new CheckBox();
        this.Chk_Auto_SslZkd = new CheckBox();
        this.Chk_Auto_Kost1 = new CheckBox();
        this.Chk_Auto_Ausgez_Kreditoren = new CheckBox();
        this.Chk_Auto_Op_Kreditoren = new CheckBox();
        this.Chk_Auto_Ausgez_Debitoren = new CheckBox();
        this.Chk_Auto_Op_Debitoren = new CheckBox();
        this.Chk_Auto_Salden_Kreditoren = new CheckBox();
        this.Chk_Auto_Salden_Debitoren = new CheckBox();
        this.Chk_Auto_Salden_Sachkonten = new CheckBox();
        this.Chk_Auto_Kblatt_Kreditoren = new CheckBox();
        this.Chk_Auto_Kblatt_Debitoren = new CheckBox();
        this.Chk_Auto_Kblatt_Sachkonten = new CheckBox();
        this.Chk_Auto_Kreditoren = new CheckBox();
        this.Chk_Auto_Debitoren = new CheckBox();
        this.Chk_Auto_Unterkonten = new CheckBox();
        this.Chk_Auto_Sachkonten = new CheckBox();
        this.Tp_WK_Einstellungen = new TabPage();
        this.Grp_SBS = new GroupBox();
        this.Btn_SBS_Lohn = new Button();
        this.Txt_SBS_DataPath = new TextBox();
        this.chk_SBS_Lohn = new CheckBox();
        this.groupBox8 = new GroupBox();
        this.Txt_ToMain_Server = new TextBox();
        this.label10 = new Label();
        this.Txt_ToMain_Accesspath = new TextBox();
        this.Txt_ToMain_Datapath = new TextBox();
        this.label21 = new Label();
        this.label22 = new Label();
        this.Txt_ToMain_Serverpath = new TextBox();
        this.Txt_ToMain_Zmisdata = new TextBox();
        this.label23 = new Label();
        this.label24 = new Label();
        this.groupBox2 = new GroupBox();
        this.Txt_DorrinexDefault_Accesspath = new TextBox();
        this.Txt_DorrinexDefault_Datapath = new TextBox();
        this.label16 = new Label();
        this.label18 = new Label();
        this.Txt_DorrinexDefault_Serverpath = new TextBox();
        this.Txt_DorrinexDefault_Zmisdata = new TextBox();
        this.label19 = new Label();
        this.label20 = new Label();
        this.Grp_Pfadangaben = new GroupBox();
        this.label51 = new Label();
        this.Txt_Timeout_Insert = new TextBox();
        this.label49 = new Label();
        this.Txt_Batchsize_Value_Insert = new TextBox();
        this.label48 = new Label();
        this.label41 = new Label();
        this.Txt_Timeout_Shrink = new TextBox();
        this.label42 = new Label();
        this.label40 = new Label();
        this.label39 = new Label();
        this.label34 = new Label();
        this.Txt_Batchsize_Value_Delete = new TextBox();
        this.label38 = new Label();
        this.chk_Batchsize = new CheckBox();
        this.Txt_Timeout_Batchsize = new TextBox();
        this.label33 = new Label();
        this.Txt_Timeout_Delete = new TextBox();
        this.label32 = new Label();
        this.Txt_Timeout_Connect = new TextBox();
        this.label25 = new Label();
        this.Txt_Profil_Logfile = new TextBox();
        this.label2 = new Label();
        this.Btn_Logfile_Ablage = new Button();
        this.Txt_Profil_PowerBI_Ablage = new TextBox();
        this.lbl_PowerBiAblage = new Label();
        this.Btn_PowerBI_Ablage = new Button();
        this.Txt_Profil_Serverpath = new TextBox();
        this.Txt_Profil_DataPath = new TextBox();
        this.label12 = new Label();
        this.label1 = new Label();
        this.Btn_Dorrinex_DataPath = new Button();
        this.Tp_WK_Database = new TabPage();
        this.dgv_wk_Database = new DataGridView();
        this.Tc_MsSql = new TabControl();
        this.Tp_Sql_Main = new TabPage();
        this.groupBox6 = new GroupBox();
        this.Lbl_Header_Mandanten = new Label();
        this.Lbl_Sql_Mandanten = new Label();
        this.groupBox1 = new GroupBox();
        this.Lbl_Sql_Kost2_Plan = new Label();
        this.label95 = new Label();
        this.Lbl_Sql_Kost2_Bewegung = new Label();
        this.label93 = new Label();
        this.label9 = new Label();
        this.Lbl_Sql_Kost1_Plan = new Label();
        this.label4 = new Label();
        this.Lbl_Sql_Kost1_Bewegung = new Label();
        this.label30 = new Label();
        this.Lbl_Sql_Kost1_Stamm = new Label();
        this.Lbl_Sql_Kost2_Stamm = new Label();
        this.label29 = new Label();
        this.groupBox4 = new GroupBox();
        this.Lbl_Sql_Lohn_Lohnstatus = new Label();
        this.label96 = new Label();
        this.Lbl_Sql_Lohn_Konten = new Label();
        this.label94 = new Label();
        this.Lbl_Sql_Lohn_Bewegungen = new Label();
        this.label90 = new Label();
        this.Lbl_Sql_Personal = new Label();
        this.label92 = new Label();
        this.Lbl_Sql_Lohn_Krankenkassen = new Label();
        this.label17 = new Label();
        this.Lbl_Sql_Lohn_Lohnarten = new Label();
        this.label97 = new Label();
        this.Grp_SQL_DorrinexOrgId = new GroupBox();
        this.dgv_OrgId = new DataGridView();
        this.Grp_Kanzlei = new GroupBox();
        this.Lbl_Sql_Elster = new Label();
        this.label87 = new Label();
        this.label45 = new Label();
        this.Lbl_Kanzlei_RAB = new Label();
        this.label46 = new Label();
        this.label85 = new Label();
        this.label28 = new Label();
        this.Lbl_Kanzlei_Vorgaenge = new Label();
        this.label44 = new Label();
        this.Lbl_Kanzlei_Rechnungen = new Label();
        this.Lbl_Kanzlei_Leistungen = new Label();
        this.Lbl_Kanzlei_Mitarbeiter = new Label();
        this.Chart_Gesamt = new Chart();
        this.Grp_SQL_Login = new GroupBox();
        this.btn_SqlServer_information = new Button();
        this.Btn_CopyToClipboard = new Button();
        this.Btn_SqlServer_Connect = new Button();
        this.Txt_Sql_Server = new TextBox();
        this.groupBox7 = new GroupBox();
        this.Lbl_Header_Gesamt = new Label();
        this.Lbl_Sql_ZeilenGesamt = new Label();
        this.groupBox15 = new GroupBox();
        this.Lbl_Sql_Ausgezifferte_Kreditoren = new Label();
        this.label89 = new Label();
        this.label80 = new Label();
        this.Lbl_Sql_Salden_Sachkonten = new Label();
        this.label75 = new Label();
        this.Lbl_Sql_OffenePosten_Kreditoren = new Label();
        this.Lbl_Sql_BilanzGuv = new Label();
        this.label6 = new Label();
        this.label53 = new Label();
        this.Lbl_Sql_Wirtschaftsjahre = new Label();
        this.label8 = new Label();
        this.Lbl_Sql_Buchungen_Sachkonten = new Label();
        this.label7 = new Label();
        this.Lbl_Sql_Sachkonten = new Label();
        this.label74 = new Label();
        this.Lbl_Sql_Ausgezifferte_Debitoren = new Label();
        this.Lbl_Sql_Unterkonten = new Label();
        this.label3 = new Label();
        this.label15 = new Label();
        this.Lbl_Sql_OffenePosten_Debitoren = new Label();
        this.Lbl_Sql_Salden_Kreditoren = new Label();
        this.label35 = new Label();
        this.label14 = new Label();
        this.label13 = new Label();
        this.Lbl_Sql_Ssl = new Label();
        this.label47 = new Label();
        this.Lbl_Sql_Debitoren = new Label();
        this.Lbl_Sql_Zkd = new Label();
        this.Lbl_Sql_Buchungen_Kreditoren = new Label();
        this.label27 = new Label();
        this.label50 = new Label();
        this.Lbl_Sql_Kreditoren = new Label();
        this.Lbl_Sql_Salden_Debitoren = new Label();
        this.label26 = new Label();
        this.label43 = new Label();
        this.Lbl_Sql_Buchungen_Debitoren = new Label();
        this.Grp_SQL_Dbo = new GroupBox();
        this.dgv_Datenbanken = new DataGridView();
        this.Tp_Sql_Protocol = new TabPage();
        this.dgv_Logs = new DataGridView();
        this.Grp_MsSQL = new GroupBox();
        this.TStrip_SQL_Main = new ToolStrip();
        this.Ts_Sql_UserChange = new ToolStripButton();
        this.Ts_Sql_User = new ToolStripTextBox();
        this.toolStripSeparator18 = new ToolStripSeparator();
        this.Ts_Sql_GetDbo = new ToolStripButton();
        this.toolStripSeparator17 = new ToolStripSeparator();
        this.Ts_Sql_Btn_Datencheck = new ToolStripButton();
        this.toolStripSeparator4 = new ToolStripSeparator();
        this.Ts_Sql_Optionen = new ToolStripButton();
        this.toolStripSeparator8 = new ToolStripSeparator();
        this.Ts_Sql_Btn_PowerBi = new ToolStripButton();
        this.Ts_SQL_Fabric_separator = new ToolStripSeparator();
        this.Ts_SQL_BBS = new ToolStripButton();
        this.Grp_WK = new GroupBox();
        this.toolStripWK = new ToolStrip();
        this.toolStripLabel2 = new ToolStripLabel();
        this.Ts_Cbx_Templates = new ToolStripComboBox();
        this.toolStripSeparator9 = new ToolStripSeparator();
        this.Ts_Wk_Lbl_DorrinexUser = new ToolStripLabel();
        this.Ts_Wk_Txt_DorrinexUser = new ToolStripTextBox();
        this.toolStripSeparator6 = new ToolStripSeparator();
        this.Ts_Wk_Lbl_DorrinexPassword = new ToolStripLabel();
        this.Ts_Wk_Txt_DorrinexPassword = new ToolStripTextBox();
        this.toolStripSeparator23 = new ToolStripSeparator();
        this.Ts_Wk_Lbl_DorrinexDatenbank = new ToolStripLabel();
        this.Ts_Wk_Cbx_AddDatenbank = new ToolStripComboBox();
        this.toolStripSeparator22 = new ToolStripSeparator();
        this.Ts_Wk_Lbl_OrgIdName = new ToolStripLabel();
        this.Ts_Wk_Txt_OrgIdName = new ToolStripTextBox();
        this.toolStripSeparator28 = new ToolStripSeparator();
        this.toolStripLabel9 = new ToolStripLabel();
        this.Ts_WK_Lbl_AnzahlMandanten = new ToolStripLabel();
        this.toolStripSeparator29 = new ToolStripSeparator();
        this.Ts_Wk_Lbl_OrgId = new ToolStripLabel();
        this.toolStripMain.SuspendLayout();
        this.statusStrip1.SuspendLayout();
        this.Tc_Main.SuspendLayout();
        this.Tp_WK_Auswahl.SuspendLayout();
        this.Grp_Lohnbewegungen.SuspendLayout();
        this.grp_Einstellung_Allgemein.SuspendLayout();
        this.groupBox3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgv_WK_Mandanten_VonBis)).BeginInit();
        this.groupBox5.SuspendLayout();
        this.toolStrip_Profile.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgv_Profile)).BeginInit();
        this.GroupBoxAutoFibu.SuspendLayout();
        this.Tp_WK_Einstellungen.SuspendLayout();
        this.Grp_SBS.SuspendLayout();
        this.groupBox8.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.Grp_Pfadangaben.SuspendLayout();
        this.Tp_WK_Database.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgv_wk_Database)).BeginInit();
        this.Tc_MsSql.SuspendLayout();
        this.Tp_Sql_Main.SuspendLayout();
        this.groupBox6.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.groupBox4.SuspendLayout();
        this.Grp_SQL_DorrinexOrgId.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgv_OrgId)).BeginInit();
        this.Grp_Kanzlei.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.Chart_Gesamt)).BeginInit();
        this.Grp_SQL_Login.SuspendLayout();
        this.groupBox7.SuspendLayout();
        this.groupBox15.SuspendLayout();
        this.Grp_SQL_Dbo.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgv_Datenbanken)).BeginInit();
        this.Tp_Sql_Protocol.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgv_Logs)).BeginInit();
        this.Grp_MsSQL.SuspendLayout();
        this.TStrip_SQL_Main.SuspendLayout();
        this.Grp_WK.SuspendLayout();
        this.toolStripWK.SuspendLayout();
        this.SuspendLayout();
        // 
        // toolStripMain
        // 
        this.toolStripMain.GripStyle = ToolStripGripStyle.Hidden;
        resources.ApplyResources(this.toolStripMain, "toolStripMain");
        this.toolStripMain.Items.AddRange(new ToolStripItem[] {
this.toolStripLabel1,
this.Ts_Main_Txt_Profil,
this.toolStripSeparator1,
this.toolStripLabel3,
this.Ts_Main_Txt_SqlDB,
this.toolStripSeparator5,
this.toolStripLabel4,
this.Cbx_Sql_Aktualisieren,
this.toolStripSeparator27,
this.Ts_Btn_Main_Run_Action,
this.toolStripSeparator15,
this.Ts_Main_Help,
this.toolStripSeparator3,
this.Ts_Btn_Main_KillApplication});
        this.toolStripMain.Name = "toolStripMain";
        // 
        // toolStripLabel1
        // 
        this.toolStripLabel1.Name = "toolStripLabel1";
        resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
        // 
        // Ts_Main_Txt_Profil
        // 
        this.Ts_Main_Txt_Profil.BackColor = System.Drawing.SystemColors.ButtonFace;
        this.Ts_Main_Txt_Profil.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(this.Ts_Main_Txt_Profil, "Ts_Main_Txt_Profil");
        this.Ts_Main_Txt_Profil.Margin = new System.Windows.Forms.Padding(5, 0, 1, 0);
        this.Ts_Main_Txt_Profil.Name = "Ts_Main_Txt_Profil";
        this.Ts_Main_Txt_Profil.ReadOnly = true;
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
        // 
        // toolStripLabel3
        // 
        this.toolStripLabel3.Name = "toolStripLabel3";
        resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
        // 
        // Ts_Main_Txt_SqlDB
        // 
        this.Ts_Main_Txt_SqlDB.BackColor = System.Drawing.SystemColors.Control;
        this.Ts_Main_Txt_SqlDB.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(this.Ts_Main_Txt_SqlDB, "Ts_Main_Txt_SqlDB");
        this.Ts_Main_Txt_SqlDB.Name = "Ts_Main_Txt_SqlDB";
        this.Ts_Main_Txt_SqlDB.ReadOnly = true;
        this.Ts_Main_Txt_SqlDB.TextChanged += new System.EventHandler(this.Ts_Main_Txt_SqlDB_TextChanged);
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
        // 
        // toolStripLabel4
        // 
        this.toolStripLabel4.Name = "toolStripLabel4";
        resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
        // 
        // Cbx_Sql_Aktualisieren
        // 
        this.Cbx_Sql_Aktualisieren.DropDownStyle = ComboBoxStyle.DropDownList;
        resources.ApplyResources(this.Cbx_Sql_Aktualisieren, "Cbx_Sql_Aktualisieren");
        this.Cbx_Sql_Aktualisieren.Name = "Cbx_Sql_Aktualisieren";
        // 
        // toolStripSeparator27
        // 
        this.toolStripSeparator27.Name = "toolStripSeparator27";
        resources.ApplyResources(this.toolStripSeparator27, "toolStripSeparator27");
        // 
        // Ts_Btn_Main_Run_Action
        // 
        resources.ApplyResources(this.Ts_Btn_Main_Run_Action, "Ts_Btn_Main_Run_Action");
        this.Ts_Btn_Main_Run_Action.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
        this.Ts_Btn_Main_Run_Action.Name = "Ts_Btn_Main_Run_Action";
        this.Ts_Btn_Main_Run_Action.Click += new System.EventHandler(this.Ts_Btn_Main_Run_Action_Click);
        // 
        // toolStripSeparator15
        // 
        this.toolStripSeparator15.Name = "toolStripSeparator15";
        resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
        // 
        // Ts_Main_Help
        // 
        resources.ApplyResources(this.Ts_Main_Help, "Ts_Main_Help");
        this.Ts_Main_Help.Name = "Ts_Main_Help";
        this.Ts_Main_Help.Click += new System.EventHandler(this.Ts_Main_Help_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
        // 
        // Ts_Btn_Main_KillApplication
        // 
        resources.ApplyResources(this.Ts_Btn_Main_KillApplication, "Ts_Btn_Main_KillApplication");
        this.Ts_Btn_Main_KillApplication.Name = "Ts_Btn_Main_KillApplication";
        this.Ts_Btn_Main_KillApplication.Click += new System.EventHandler(this.Ts_Btn_Main_KillApplication_Click);
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new ToolStripItem[] {
this.Ts_Status_Lbl_1_Stand,
this.Ts_Status_Lbl_2,
this.Ts_Status_Lbl_3,
this.Ts_Status_Lbl_4,
this.Ts_Status_Lbl_5});
        resources.ApplyResources(this.statusStrip1, "statusStrip1");
        this.statusStrip1.Name = "statusStrip1";
        // 
        // Ts_Status_Lbl_1_Stand
        // 
        resources.ApplyResources(this.Ts_Status_Lbl_1_Stand, "Ts_Status_Lbl_1_Stand");
        this.Ts_Status_Lbl_1_Stand.Name = "Ts_Status_Lbl_1_Stand";
        // 
        // Ts_Status_Lbl_2
        // 
        resources.ApplyResources(this.Ts_Status_Lbl_2, "Ts_Status_Lbl_2");
        this.Ts_Status_Lbl_2.Margin = new System.Windows.Forms.Padding(30, 3, 0, 2);
        this.Ts_Status_Lbl_2.Name = "Ts_Status_Lbl_2";
        // 
        // Ts_Status_Lbl_3
        // 
        resources.ApplyResources(this.Ts_Status_Lbl_3, "Ts_Status_Lbl_3");
        this.Ts_Status_Lbl_3.Name = "Ts_Status_Lbl_3";
        // 
        // Ts_Status_Lbl_4
        // 
        resources.ApplyResources(this.Ts_Status_Lbl_4, "Ts_Status_Lbl_4");
        this.Ts_Status_Lbl_4.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
        this.Ts_Status_Lbl_4.Name = "Ts_Status_Lbl_4";
        // 
        // Ts_Status_Lbl_5
        // 
        this.Ts_Status_Lbl_5.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
        this.Ts_Status_Lbl_5.Name = "Ts_Status_Lbl_5";
        resources.ApplyResources(this.Ts_Status_Lbl_5, "Ts_Status_Lbl_5");
        // 
        // Tc_Main
        // 
        this.Tc_Main.Controls.Add(this.Tp_WK_Auswahl);
        this.Tc_Main.Controls.Add(this.Tp_WK_Einstellungen);
        this.Tc_Main.Controls.Add(this.Tp_WK_Database);
        resources.ApplyResources(this.Tc_Main, "Tc_Main");
        this.Tc_Main.Name = "Tc_Main";
        this.Tc_Main.SelectedIndex = 0;
        this.Tc_Main.SelectedIndexChanged += new System.EventHandler(this.Tc_Main_SelectedIndexChanged);
        // 
        // Tp_WK_Auswahl
        // 
        this.Tp_WK_Auswahl.BackColor = System.Drawing.SystemColors.ButtonFace;
        this.Tp_WK_Auswahl.Controls.Add(this.Grp_Lohnbewegungen);
        this.Tp_WK_Auswahl.Controls.Add(this.grp_Einstellung_Allgemein);
        this.Tp_WK_Auswahl.Controls.Add(this.groupBox3);
        this.Tp_WK_Auswahl.Controls.Add(this.groupBox5);
        this.Tp_WK_Auswahl.Controls.Add(this.GroupBoxAutoFibu);
        resources.ApplyResources(this.Tp_WK_Auswahl, "Tp_WK_Auswahl");
        this.Tp_WK_Auswahl.Name = "Tp_WK_Auswahl";
        // 
        // Grp_Lohnbewegungen
        // 
        this.Grp_Lohnbewegungen.Controls.Add(this.Txt_VorJahre_Lohn);
        this.Grp_Lohnbewegungen.Controls.Add(this.Txt_JuengstesJahr_Lohn);
        this.Grp_Lohnbewegungen.Controls.Add(this.label11);
        this.Grp_Lohnbewegungen.Controls.Add(this.label5);
        resources.ApplyResources(this.Grp_Lohnbewegungen, "Grp_Lohnbewegungen");
        this.Grp_Lohnbewegungen.Name = "Grp_Lohnbewegungen";
        this.Grp_Lohnbewegungen.TabStop = false;
        // 
        // Txt_VorJahre_Lohn
        // 
        resources.ApplyResources(this.Txt_VorJahre_Lohn, "Txt_VorJahre_Lohn");
        this.Txt_VorJahre_Lohn.Name = "Txt_VorJahre_Lohn";
        this.Txt_VorJahre_Lohn.TextChanged += new System.EventHandler(this.Txt_VorJahre_Lohn_TextChanged);
        this.Txt_VorJahre_Lohn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // Txt_JuengstesJahr_Lohn
        // 
        resources.ApplyResources(this.Txt_JuengstesJahr_Lohn, "Txt_JuengstesJahr_Lohn");
        this.Txt_JuengstesJahr_Lohn.Name = "Txt_JuengstesJahr_Lohn";
        this.Txt_JuengstesJahr_Lohn.TextChanged += new System.EventHandler(this.Txt_JuengstesJahr_Lohn_TextChanged);
        this.Txt_JuengstesJahr_Lohn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // label11
        // 
        resources.ApplyResources(this.label11, "label11");
        this.label11.Name = "label11";
        // 
        // label5
        // 
        resources.ApplyResources(this.label5, "label5");
        this.label5.Name = "label5";
        // 
        // grp_Einstellung_Allgemein
        // 
        this.grp_Einstellung_Allgemein.Controls.Add(this.Txt_VorJahre_Ausgezifferte);
        this.grp_Einstellung_Allgemein.Controls.Add(this.Txt_BuKrSaldenliste);
        this.grp_Einstellung_Allgemein.Controls.Add(this.label36);
        this.grp_Einstellung_Allgemein.Controls.Add(this.Txt_AeltestesJahr_Fibu);
        this.grp_Einstellung_Allgemein.Controls.Add(this.Txt_VorJahre_Fibu);
        this.grp_Einstellung_Allgemein.Controls.Add(this.label91);
        this.grp_Einstellung_Allgemein.Controls.Add(this.label84);
        this.grp_Einstellung_Allgemein.Controls.Add(this.label82);
        this.grp_Einstellung_Allgemein.Controls.Add(this.label31);
        this.grp_Einstellung_Allgemein.Controls.Add(this.Cbx_AktiveMandanten);
        this.grp_Einstellung_Allgemein.Controls.Add(this.Cbx_Kostaufteilung);
        this.grp_Einstellung_Allgemein.Controls.Add(this.label37);
        this.grp_Einstellung_Allgemein.Controls.Add(this.label83);
        this.grp_Einstellung_Allgemein.Controls.Add(this.Cbx_Expandieren);
        resources.ApplyResources(this.grp_Einstellung_Allgemein, "grp_Einstellung_Allgemein");
        this.grp_Einstellung_Allgemein.Name = "grp_Einstellung_Allgemein";
        this.grp_Einstellung_Allgemein.TabStop = false;
        // 
        // Txt_VorJahre_Ausgezifferte
        // 
        resources.ApplyResources(this.Txt_VorJahre_Ausgezifferte, "Txt_VorJahre_Ausgezifferte");
        this.Txt_VorJahre_Ausgezifferte.Name = "Txt_VorJahre_Ausgezifferte";
        this.Txt_VorJahre_Ausgezifferte.TextChanged += new System.EventHandler(this.Txt_VorJahre_Ausgezifferte_TextChanged);
        this.Txt_VorJahre_Ausgezifferte.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // Txt_BuKrSaldenliste
        // 
        resources.ApplyResources(this.Txt_BuKrSaldenliste, "Txt_BuKrSaldenliste");
        this.Txt_BuKrSaldenliste.Name = "Txt_BuKrSaldenliste";
        this.Txt_BuKrSaldenliste.TextChanged += new System.EventHandler(this.Txt_BuKrSaldenliste_TextChanged_1);
        this.Txt_BuKrSaldenliste.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // label36
        // 
        resources.ApplyResources(this.label36, "label36");
        this.label36.Name = "label36";
        // 
        // Txt_AeltestesJahr_Fibu
        // 
        resources.ApplyResources(this.Txt_AeltestesJahr_Fibu, "Txt_AeltestesJahr_Fibu");
        this.Txt_AeltestesJahr_Fibu.Name = "Txt_AeltestesJahr_Fibu";
        this.Txt_AeltestesJahr_Fibu.TextChanged += new System.EventHandler(this.Txt_AeltestesJahr_TextChanged);
        this.Txt_AeltestesJahr_Fibu.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // Txt_VorJahre_Fibu
        // 
        resources.ApplyResources(this.Txt_VorJahre_Fibu, "Txt_VorJahre_Fibu");
        this.Txt_VorJahre_Fibu.Name = "Txt_VorJahre_Fibu";
        this.Txt_VorJahre_Fibu.TextChanged += new System.EventHandler(this.Txt_VorJahre_TextChanged);
        this.Txt_VorJahre_Fibu.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // label91
        // 
        resources.ApplyResources(this.label91, "label91");
        this.label91.Name = "label91";
        // 
        // label84
        // 
        resources.ApplyResources(this.label84, "label84");
        this.label84.Name = "label84";
        // 
        // label82
        // 
        resources.ApplyResources(this.label82, "label82");
        this.label82.Name = "label82";
        // 
        // label31
        // 
        resources.ApplyResources(this.label31, "label31");
        this.label31.Name = "label31";
        // 
        // Cbx_AktiveMandanten
        // 
        this.Cbx_AktiveMandanten.DropDownStyle = ComboBoxStyle.DropDownList;
        this.Cbx_AktiveMandanten.FormattingEnabled = true;
        resources.ApplyResources(this.Cbx_AktiveMandanten, "Cbx_AktiveMandanten");
        this.Cbx_AktiveMandanten.Name = "Cbx_AktiveMandanten";
        // 
        // Cbx_Kostaufteilung
        // 
        this.Cbx_Kostaufteilung.DropDownStyle = ComboBoxStyle.DropDownList;
        this.Cbx_Kostaufteilung.FormattingEnabled = true;
        resources.ApplyResources(this.Cbx_Kostaufteilung, "Cbx_Kostaufteilung");
        this.Cbx_Kostaufteilung.Name = "Cbx_Kostaufteilung";
        // 
        // label37
        // 
        resources.ApplyResources(this.label37, "label37");
        this.label37.Name = "label37";
        // 
        // label83
        // 
        resources.ApplyResources(this.label83, "label83");
        this.label83.Name = "label83";
        // 
        // Cbx_Expandieren
        // 
        this.Cbx_Expandieren.DropDownStyle = ComboBoxStyle.DropDownList;
        this.Cbx_Expandieren.FormattingEnabled = true;
        resources.ApplyResources(this.Cbx_Expandieren, "Cbx_Expandieren");
        this.Cbx_Expandieren.Name = "Cbx_Expandieren";
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.dgv_WK_Mandanten_VonBis);
        this.groupBox3.Controls.Add(this.Btn_Wk_Mandantenauswahl);
        this.groupBox3.Controls.Add(this.Opt_Automatik_Mandanten_Alle);
        this.groupBox3.Controls.Add(this.Opt_Automatik_Mandanten_Auswahl);
        resources.ApplyResources(this.groupBox3, "groupBox3");
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.TabStop = false;
        // 
        // dgv_WK_Mandanten_VonBis
        // 
        this.dgv_WK_Mandanten_VonBis.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
        this.dgv_WK_Mandanten_VonBis.BorderStyle = BorderStyle.None;
        this.dgv_WK_Mandanten_VonBis.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgv_WK_Mandanten_VonBis.Columns.AddRange(new DataGridViewColumn[] {
this.Von,
this.Bis});
        resources.ApplyResources(this.dgv_WK_Mandanten_VonBis, "dgv_WK_Mandanten_VonBis");
        this.dgv_WK_Mandanten_VonBis.Name = "dgv_WK_Mandanten_VonBis";
        this.dgv_WK_Mandanten_VonBis.CellEndEdit += new DataGridViewCellEventHandler(this.dgv_WK_Mandanten_VonBis_CellEndEdit);
        this.dgv_WK_Mandanten_VonBis.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgv_WK_Mandanten_VonBis_EditingControlShowing);
        // 
        // Von
        // 
        resources.ApplyResources(this.Von, "Von");
        this.Von.MaxInputLength = 7;
        this.Von.Name = "Von";
        // 
        // Bis
        // 
        resources.ApplyResources(this.Bis, "Bis");
        this.Bis.MaxInputLength = 7;
        this.Bis.Name = "Bis";
        this.Bis.Resizable = DataGridViewTriState.False;
        // 
        // Btn_Wk_Mandantenauswahl
        // 
        this.Btn_Wk_Mandantenauswahl.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        resources.ApplyResources(this.Btn_Wk_Mandantenauswahl, "Btn_Wk_Mandantenauswahl");
        this.Btn_Wk_Mandantenauswahl.Name = "Btn_Wk_Mandantenauswahl";
        this.Btn_Wk_Mandantenauswahl.UseVisualStyleBackColor = false;
        this.Btn_Wk_Mandantenauswahl.Click += new System.EventHandler(this.Btn_Wk_Mandantenauswahl_Click);
        // 
        // Opt_Automatik_Mandanten_Alle
        // 
        resources.ApplyResources(this.Opt_Automatik_Mandanten_Alle, "Opt_Automatik_Mandanten_Alle");
        this.Opt_Automatik_Mandanten_Alle.Name = "Opt_Automatik_Mandanten_Alle";
        this.Opt_Automatik_Mandanten_Alle.TabStop = true;
        this.Opt_Automatik_Mandanten_Alle.UseVisualStyleBackColor = true;
        this.Opt_Automatik_Mandanten_Alle.CheckedChanged += new System.EventHandler(this.Opt_Automatik_Mandanten_Alle_CheckedChanged);
        // 
        // Opt_Automatik_Mandanten_Auswahl
        // 
        resources.ApplyResources(this.Opt_Automatik_Mandanten_Auswahl, "Opt_Automatik_Mandanten_Auswahl");
        this.Opt_Automatik_Mandanten_Auswahl.Name = "Opt_Automatik_Mandanten_Auswahl";
        this.Opt_Automatik_Mandanten_Auswahl.TabStop = true;
        this.Opt_Automatik_Mandanten_Auswahl.UseVisualStyleBackColor = true;
        this.Opt_Automatik_Mandanten_Auswahl.CheckedChanged += new System.EventHandler(this.Opt_Automatik_Mandanten_Auswahl_CheckedChanged);
        // 
        // groupBox5
        // 
        this.groupBox5.Controls.Add(this.toolStrip_Profile);
        this.groupBox5.Controls.Add(this.dgv_Profile);
        resources.ApplyResources(this.groupBox5, "groupBox5");
        this.groupBox5.Name = "groupBox5";
        this.groupBox5.TabStop = false;
        // 
        // toolStrip_Profile
        // 
        this.toolStrip_Profile.GripStyle = ToolStripGripStyle.Hidden;
        this.toolStrip_Profile.Items.AddRange(new ToolStripItem[] {
this.Ts_Profil_New,
this.toolStripSeparator24,
this.Ts_Profil_Save,
this.toolStripSeparator25,
this.Ts_Profil_SaveAs,
this.toolStripSeparator26,
this.Ts_Profil_Delete});
        resources.ApplyResources(this.toolStrip_Profile, "toolStrip_Profile");
        this.toolStrip_Profile.Name = "toolStrip_Profile";
        // 
        // Ts_Profil_New
        // 
        resources.ApplyResources(this.Ts_Profil_New, "Ts_Profil_New");
        this.Ts_Profil_New.Name = "Ts_Profil_New";
        this.Ts_Profil_New.Click += new System.EventHandler(this.Ts_Profil_New_Click);
        // 
        // toolStripSeparator24
        // 
        this.toolStripSeparator24.Name = "toolStripSeparator24";
        resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
        // 
        // Ts_Profil_Save
        // 
        resources.ApplyResources(this.Ts_Profil_Save, "Ts_Profil_Save");
        this.Ts_Profil_Save.Name = "Ts_Profil_Save";
        this.Ts_Profil_Save.Click += new System.EventHandler(this.Ts_Profil_Save_Click);
        // 
        // toolStripSeparator25
        // 
        this.toolStripSeparator25.Name = "toolStripSeparator25";
        resources.ApplyResources(this.toolStripSeparator25, "toolStripSeparator25");
        // 
        // Ts_Profil_SaveAs
        // 
        resources.ApplyResources(this.Ts_Profil_SaveAs, "Ts_Profil_SaveAs");
        this.Ts_Profil_SaveAs.Name = "Ts_Profil_SaveAs";
        this.Ts_Profil_SaveAs.Click += new System.EventHandler(this.Ts_Profil_SaveAs_Click);
        // 
        // toolStripSeparator26
        // 
        this.toolStripSeparator26.Name = "toolStripSeparator26";
        resources.ApplyResources(this.toolStripSeparator26, "toolStripSeparator26");
        // 
        // Ts_Profil_Delete
        // 
        resources.ApplyResources(this.Ts_Profil_Delete, "Ts_Profil_Delete");
        this.Ts_Profil_Delete.Name = "Ts_Profil_Delete";
        this.Ts_Profil_Delete.Click += new System.EventHandler(this.Ts_Profil_Delete_Click);
        // 
        // dgv_Profile
        // 
        this.dgv_Profile.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
        this.dgv_Profile.BorderStyle = BorderStyle.None;
        this.dgv_Profile.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        resources.ApplyResources(this.dgv_Profile, "dgv_Profile");
        this.dgv_Profile.Name = "dgv_Profile";
        this.dgv_Profile.TabStop = false;
        this.dgv_Profile.CellClick += new DataGridViewCellEventHandler(this.dgv_Profile_CellClick);
        // 
        // GroupBoxAutoFibu
        // 
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Lohn_Dls);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Kost2_Bewegungen);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Kost1_Bewegungen);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Tax_Elster);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Lohn_Lohnstatus);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Lohn_Lohnkonten);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_BilanzGuv);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Lohn_Lohnbewegungen);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Lohn_Lohnarten);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Lohn_Krankenkassen);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Kanzlei);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Mandant);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Lohn_Personalstamm);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Kost2);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_SslZkd);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Kost1);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Ausgez_Kreditoren);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Op_Kreditoren);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Ausgez_Debitoren);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Op_Debitoren);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Salden_Kreditoren);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Salden_Debitoren);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Salden_Sachkonten);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Kblatt_Kreditoren);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Kblatt_Debitoren);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Kblatt_Sachkonten);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Kreditoren);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Debitoren);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Unterkonten);
        this.GroupBoxAutoFibu.Controls.Add(this.Chk_Auto_Sachkonten);
        resources.ApplyResources(this.GroupBoxAutoFibu, "GroupBoxAutoFibu");
        this.GroupBoxAutoFibu.Name = "GroupBoxAutoFibu";
        this.GroupBoxAutoFibu.TabStop = false;
        // 
        // Chk_Lohn_Dls
        // 
        resources.ApplyResources(this.Chk_Lohn_Dls, "Chk_Lohn_Dls");
        this.Chk_Lohn_Dls.Name = "Chk_Lohn_Dls";
        this.Chk_Lohn_Dls.UseVisualStyleBackColor = true;
        // 
        // Chk_Kost2_Bewegungen
        // 
        resources.ApplyResources(this.Chk_Kost2_Bewegungen, "Chk_Kost2_Bewegungen");
        this.Chk_Kost2_Bewegungen.Name = "Chk_Kost2_Bewegungen";
        this.Chk_Kost2_Bewegungen.UseVisualStyleBackColor = true;
        // 
        // Chk_Kost1_Bewegungen
        // 
        resources.ApplyResources(this.Chk_Kost1_Bewegungen, "Chk_Kost1_Bewegungen");
        this.Chk_Kost1_Bewegungen.Name = "Chk_Kost1_Bewegungen";
        this.Chk_Kost1_Bewegungen.UseVisualStyleBackColor = true;
        // 
        // Chk_Tax_Elster
        // 
        resources.ApplyResources(this.Chk_Tax_Elster, "Chk_Tax_Elster");
        this.Chk_Tax_Elster.Name = "Chk_Tax_Elster";
        this.Chk_Tax_Elster.UseVisualStyleBackColor = true;
        // 
        // Chk_Lohn_Lohnstatus
        // 
        resources.ApplyResources(this.Chk_Lohn_Lohnstatus, "Chk_Lohn_Lohnstatus");
        this.Chk_Lohn_Lohnstatus.Name = "Chk_Lohn_Lohnstatus";
        this.Chk_Lohn_Lohnstatus.UseVisualStyleBackColor = true;
        // 
        // Chk_Lohn_Lohnkonten
        // 
        resources.ApplyResources(this.Chk_Lohn_Lohnkonten, "Chk_Lohn_Lohnkonten");
        this.Chk_Lohn_Lohnkonten.Name = "Chk_Lohn_Lohnkonten";
        this.Chk_Lohn_Lohnkonten.UseVisualStyleBackColor = true;
        // 
        // Chk_BilanzGuv
        // 
        resources.ApplyResources(this.Chk_BilanzGuv, "Chk_BilanzGuv");
        this.Chk_BilanzGuv.Name = "Chk_BilanzGuv";
        this.Chk_BilanzGuv.UseVisualStyleBackColor = true;
        // 
        // Chk_Lohn_Lohnbewegungen
        // 
        resources.ApplyResources(this.Chk_Lohn_Lohnbewegungen, "Chk_Lohn_Lohnbewegungen");
        this.Chk_Lohn_Lohnbewegungen.Name = "Chk_Lohn_Lohnbewegungen";
        this.Chk_Lohn_Lohnbewegungen.UseVisualStyleBackColor = true;
        // 
        // Chk_Lohn_Lohnarten
        // 
        resources.ApplyResources(this.Chk_Lohn_Lohnarten, "Chk_Lohn_Lohnarten");
        this.Chk_Lohn_Lohnarten.Name = "Chk_Lohn_Lohnarten";
        this.Chk_Lohn_Lohnarten.UseVisualStyleBackColor = true;
        // 
        // Chk_Lohn_Krankenkassen
        // 
        resources.ApplyResources(this.Chk_Lohn_Krankenkassen, "Chk_Lohn_Krankenkassen");
        this.Chk_Lohn_Krankenkassen.Name = "Chk_Lohn_Krankenkassen";
        this.Chk_Lohn_Krankenkassen.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Kanzlei
        // 
        resources.ApplyResources(this.Chk_Auto_Kanzlei, "Chk_Auto_Kanzlei");
        this.Chk_Auto_Kanzlei.Name = "Chk_Auto_Kanzlei";
        this.Chk_Auto_Kanzlei.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Mandant
        // 
        resources.ApplyResources(this.Chk_Auto_Mandant, "Chk_Auto_Mandant");
        this.Chk_Auto_Mandant.Name = "Chk_Auto_Mandant";
        this.Chk_Auto_Mandant.UseVisualStyleBackColor = true;
        this.Chk_Auto_Mandant.CheckedChanged += new System.EventHandler(this.Chk_Auto_Mandant_CheckedChanged);
        // 
        // Chk_Lohn_Personalstamm
        // 
        resources.ApplyResources(this.Chk_Lohn_Personalstamm, "Chk_Lohn_Personalstamm");
        this.Chk_Lohn_Personalstamm.Name = "Chk_Lohn_Personalstamm";
        this.Chk_Lohn_Personalstamm.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Kost2
        // 
        resources.ApplyResources(this.Chk_Auto_Kost2, "Chk_Auto_Kost2");
        this.Chk_Auto_Kost2.Name = "Chk_Auto_Kost2";
        this.Chk_Auto_Kost2.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_SslZkd
        // 
        resources.ApplyResources(this.Chk_Auto_SslZkd, "Chk_Auto_SslZkd");
        this.Chk_Auto_SslZkd.Name = "Chk_Auto_SslZkd";
        this.Chk_Auto_SslZkd.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Kost1
        // 
        resources.ApplyResources(this.Chk_Auto_Kost1, "Chk_Auto_Kost1");
        this.Chk_Auto_Kost1.Name = "Chk_Auto_Kost1";
        this.Chk_Auto_Kost1.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Ausgez_Kreditoren
        // 
        resources.ApplyResources(this.Chk_Auto_Ausgez_Kreditoren, "Chk_Auto_Ausgez_Kreditoren");
        this.Chk_Auto_Ausgez_Kreditoren.Name = "Chk_Auto_Ausgez_Kreditoren";
        this.Chk_Auto_Ausgez_Kreditoren.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Op_Kreditoren
        // 
        resources.ApplyResources(this.Chk_Auto_Op_Kreditoren, "Chk_Auto_Op_Kreditoren");
        this.Chk_Auto_Op_Kreditoren.Name = "Chk_Auto_Op_Kreditoren";
        this.Chk_Auto_Op_Kreditoren.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Ausgez_Debitoren
        // 
        resources.ApplyResources(this.Chk_Auto_Ausgez_Debitoren, "Chk_Auto_Ausgez_Debitoren");
        this.Chk_Auto_Ausgez_Debitoren.Name = "Chk_Auto_Ausgez_Debitoren";
        this.Chk_Auto_Ausgez_Debitoren.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Op_Debitoren
        // 
        resources.ApplyResources(this.Chk_Auto_Op_Debitoren, "Chk_Auto_Op_Debitoren");
        this.Chk_Auto_Op_Debitoren.Name = "Chk_Auto_Op_Debitoren";
        this.Chk_Auto_Op_Debitoren.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Salden_Kreditoren
        // 
        resources.ApplyResources(this.Chk_Auto_Salden_Kreditoren, "Chk_Auto_Salden_Kreditoren");
        this.Chk_Auto_Salden_Kreditoren.Name = "Chk_Auto_Salden_Kreditoren";
        this.Chk_Auto_Salden_Kreditoren.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Salden_Debitoren
        // 
        resources.ApplyResources(this.Chk_Auto_Salden_Debitoren, "Chk_Auto_Salden_Debitoren");
        this.Chk_Auto_Salden_Debitoren.Name = "Chk_Auto_Salden_Debitoren";
        this.Chk_Auto_Salden_Debitoren.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Salden_Sachkonten
        // 
        resources.ApplyResources(this.Chk_Auto_Salden_Sachkonten, "Chk_Auto_Salden_Sachkonten");
        this.Chk_Auto_Salden_Sachkonten.Name = "Chk_Auto_Salden_Sachkonten";
        this.Chk_Auto_Salden_Sachkonten.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Kblatt_Kreditoren
        // 
        resources.ApplyResources(this.Chk_Auto_Kblatt_Kreditoren, "Chk_Auto_Kblatt_Kreditoren");
        this.Chk_Auto_Kblatt_Kreditoren.Name = "Chk_Auto_Kblatt_Kreditoren";
        this.Chk_Auto_Kblatt_Kreditoren.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Kblatt_Debitoren
        // 
        resources.ApplyResources(this.Chk_Auto_Kblatt_Debitoren, "Chk_Auto_Kblatt_Debitoren");
        this.Chk_Auto_Kblatt_Debitoren.Name = "Chk_Auto_Kblatt_Debitoren";
        this.Chk_Auto_Kblatt_Debitoren.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Kblatt_Sachkonten
        // 
        resources.ApplyResources(this.Chk_Auto_Kblatt_Sachkonten, "Chk_Auto_Kblatt_Sachkonten");
        this.Chk_Auto_Kblatt_Sachkonten.Name = "Chk_Auto_Kblatt_Sachkonten";
        this.Chk_Auto_Kblatt_Sachkonten.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Kreditoren
        // 
        resources.ApplyResources(this.Chk_Auto_Kreditoren, "Chk_Auto_Kreditoren");
        this.Chk_Auto_Kreditoren.Name = "Chk_Auto_Kreditoren";
        this.Chk_Auto_Kreditoren.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Debitoren
        // 
        resources.ApplyResources(this.Chk_Auto_Debitoren, "Chk_Auto_Debitoren");
        this.Chk_Auto_Debitoren.Name = "Chk_Auto_Debitoren";
        this.Chk_Auto_Debitoren.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Unterkonten
        // 
        resources.ApplyResources(this.Chk_Auto_Unterkonten, "Chk_Auto_Unterkonten");
        this.Chk_Auto_Unterkonten.Name = "Chk_Auto_Unterkonten";
        this.Chk_Auto_Unterkonten.UseVisualStyleBackColor = true;
        // 
        // Chk_Auto_Sachkonten
        // 
        resources.ApplyResources(this.Chk_Auto_Sachkonten, "Chk_Auto_Sachkonten");
        this.Chk_Auto_Sachkonten.Name = "Chk_Auto_Sachkonten";
        this.Chk_Auto_Sachkonten.UseVisualStyleBackColor = true;
        // 
        // Tp_WK_Einstellungen
        // 
        this.Tp_WK_Einstellungen.BackColor = System.Drawing.SystemColors.ButtonFace;
        this.Tp_WK_Einstellungen.Controls.Add(this.Grp_SBS);
        this.Tp_WK_Einstellungen.Controls.Add(this.groupBox8);
        this.Tp_WK_Einstellungen.Controls.Add(this.groupBox2);
        this.Tp_WK_Einstellungen.Controls.Add(this.Grp_Pfadangaben);
        resources.ApplyResources(this.Tp_WK_Einstellungen, "Tp_WK_Einstellungen");
        this.Tp_WK_Einstellungen.Name = "Tp_WK_Einstellungen";
        // 
        // Grp_SBS
        // 
        this.Grp_SBS.Controls.Add(this.Btn_SBS_Lohn);
        this.Grp_SBS.Controls.Add(this.Txt_SBS_DataPath);
        this.Grp_SBS.Controls.Add(this.chk_SBS_Lohn);
        resources.ApplyResources(this.Grp_SBS, "Grp_SBS");
        this.Grp_SBS.Name = "Grp_SBS";
        this.Grp_SBS.TabStop = false;
        // 
        // Btn_SBS_Lohn
        // 
        resources.ApplyResources(this.Btn_SBS_Lohn, "Btn_SBS_Lohn");
        this.Btn_SBS_Lohn.Name = "Btn_SBS_Lohn";
        this.Btn_SBS_Lohn.UseVisualStyleBackColor = true;
        this.Btn_SBS_Lohn.Click += new System.EventHandler(this.Btn_SBS_Lohn_Click);
        // 
        // Txt_SBS_DataPath
        // 
        resources.ApplyResources(this.Txt_SBS_DataPath, "Txt_SBS_DataPath");
        this.Txt_SBS_DataPath.Name = "Txt_SBS_DataPath";
        // 
        // chk_SBS_Lohn
        // 
        resources.ApplyResources(this.chk_SBS_Lohn, "chk_SBS_Lohn");
        this.chk_SBS_Lohn.Name = "chk_SBS_Lohn";
        this.chk_SBS_Lohn.UseVisualStyleBackColor = true;
        this.chk_SBS_Lohn.CheckedChanged += new System.EventHandler(this.chk_SBS_Lohn_CheckedChanged);
        // 
        // groupBox8
        // 
        this.groupBox8.Controls.Add(this.Txt_ToMain_Server);
        this.groupBox8.Controls.Add(this.label10);
        this.groupBox8.Controls.Add(this.Txt_ToMain_Accesspath);
        this.groupBox8.Controls.Add(this.Txt_ToMain_Datapath);
        this.groupBox8.Controls.Add(this.label21);
        this.groupBox8.Controls.Add(this.label22);
        this.groupBox8.Controls.Add(this.Txt_ToMain_Serverpath);
        this.groupBox8.Controls.Add(this.Txt_ToMain_Zmisdata);
        this.groupBox8.Controls.Add(this.label23);
        this.groupBox8.Controls.Add(this.label24);
        resources.ApplyResources(this.groupBox8, "groupBox8");
        this.groupBox8.Name = "groupBox8";
        this.groupBox8.TabStop = false;
        // 
        // Txt_ToMain_Server
        // 
        resources.ApplyResources(this.Txt_ToMain_Server, "Txt_ToMain_Server");
        this.Txt_ToMain_Server.Name = "Txt_ToMain_Server";
        this.Txt_ToMain_Server.ReadOnly = true;
        this.Txt_ToMain_Server.TabStop = false;
        // 
        // label10
        // 
        resources.ApplyResources(this.label10, "label10");
        this.label10.Name = "label10";
        // 
        // Txt_ToMain_Accesspath
        // 
        resources.ApplyResources(this.Txt_ToMain_Accesspath, "Txt_ToMain_Accesspath");
        this.Txt_ToMain_Accesspath.Name = "Txt_ToMain_Accesspath";
        this.Txt_ToMain_Accesspath.ReadOnly = true;
        this.Txt_ToMain_Accesspath.TabStop = false;
        // 
        // Txt_ToMain_Datapath
        // 
        resources.ApplyResources(this.Txt_ToMain_Datapath, "Txt_ToMain_Datapath");
        this.Txt_ToMain_Datapath.Name = "Txt_ToMain_Datapath";
        this.Txt_ToMain_Datapath.ReadOnly = true;
        this.Txt_ToMain_Datapath.TabStop = false;
        // 
        // label21
        // 
        resources.ApplyResources(this.label21, "label21");
        this.label21.Name = "label21";
        // 
        // label22
        // 
        resources.ApplyResources(this.label22, "label22");
        this.label22.Name = "label22";
        // 
        // Txt_ToMain_Serverpath
        // 
        resources.ApplyResources(this.Txt_ToMain_Serverpath, "Txt_ToMain_Serverpath");
        this.Txt_ToMain_Serverpath.Name = "Txt_ToMain_Serverpath";
        this.Txt_ToMain_Serverpath.ReadOnly = true;
        this.Txt_ToMain_Serverpath.TabStop = false;
        // 
        // Txt_ToMain_Zmisdata
        // 
        resources.ApplyResources(this.Txt_ToMain_Zmisdata, "Txt_ToMain_Zmisdata");
        this.Txt_ToMain_Zmisdata.Name = "Txt_ToMain_Zmisdata";
        this.Txt_ToMain_Zmisdata.ReadOnly = true;
        this.Txt_ToMain_Zmisdata.TabStop = false;
        // 
        // label23
        // 
        resources.ApplyResources(this.label23, "label23");
        this.label23.Name = "label23";
        // 
        // label24
        // 
        resources.ApplyResources(this.label24, "label24");
        this.label24.Name = "label24";
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.Txt_DorrinexDefault_Accesspath);
        this.groupBox2.Controls.Add(this.Txt_DorrinexDefault_Datapath);
        this.groupBox2.Controls.Add(this.label16);
        this.groupBox2.Controls.Add(this.label18);
        this.groupBox2.Controls.Add(this.Txt_DorrinexDefault_Serverpath);
        this.groupBox2.Controls.Add(this.Txt_DorrinexDefault_Zmisdata);
        this.groupBox2.Controls.Add(this.label19);
        this.groupBox2.Controls.Add(this.label20);
        resources.ApplyResources(this.groupBox2, "groupBox2");
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.TabStop = false;
        // 
        // Txt_DorrinexDefault_Accesspath
        // 
        resources.ApplyResources(this.Txt_DorrinexDefault_Accesspath, "Txt_DorrinexDefault_Accesspath");
        this.Txt_DorrinexDefault_Accesspath.Name = "Txt_DorrinexDefault_Accesspath";
        this.Txt_DorrinexDefault_Accesspath.ReadOnly = true;
        this.Txt_DorrinexDefault_Accesspath.TabStop = false;
        // 
        // Txt_DorrinexDefault_Datapath
        // 
        resources.ApplyResources(this.Txt_DorrinexDefault_Datapath, "Txt_DorrinexDefault_Datapath");
        this.Txt_DorrinexDefault_Datapath.Name = "Txt_DorrinexDefault_Datapath";
        this.Txt_DorrinexDefault_Datapath.ReadOnly = true;
        this.Txt_DorrinexDefault_Datapath.TabStop = false;
        // 
        // label16
        // 
        resources.ApplyResources(this.label16, "label16");
        this.label16.Name = "label16";
        // 
        // label18
        // 
        resources.ApplyResources(this.label18, "label18");
        this.label18.Name = "label18";
        // 
        // Txt_DorrinexDefault_Serverpath
        // 
        resources.ApplyResources(this.Txt_DorrinexDefault_Serverpath, "Txt_DorrinexDefault_Serverpath");
        this.Txt_DorrinexDefault_Serverpath.Name = "Txt_DorrinexDefault_Serverpath";
        this.Txt_DorrinexDefault_Serverpath.ReadOnly = true;
        this.Txt_DorrinexDefault_Serverpath.TabStop = false;
        // 
        // Txt_DorrinexDefault_Zmisdata
        // 
        resources.ApplyResources(this.Txt_DorrinexDefault_Zmisdata, "Txt_DorrinexDefault_Zmisdata");
        this.Txt_DorrinexDefault_Zmisdata.Name = "Txt_DorrinexDefault_Zmisdata";
        this.Txt_DorrinexDefault_Zmisdata.ReadOnly = true;
        this.Txt_DorrinexDefault_Zmisdata.TabStop = false;
        // 
        // label19
        // 
        resources.ApplyResources(this.label19, "label19");
        this.label19.Name = "label19";
        // 
        // label20
        // 
        resources.ApplyResources(this.label20, "label20");
        this.label20.Name = "label20";
        // 
        // Grp_Pfadangaben
        // 
        this.Grp_Pfadangaben.Controls.Add(this.label51);
        this.Grp_Pfadangaben.Controls.Add(this.Txt_Timeout_Insert);
        this.Grp_Pfadangaben.Controls.Add(this.label49);
        this.Grp_Pfadangaben.Controls.Add(this.Txt_Batchsize_Value_Insert);
        this.Grp_Pfadangaben.Controls.Add(this.label48);
        this.Grp_Pfadangaben.Controls.Add(this.label41);
        this.Grp_Pfadangaben.Controls.Add(this.Txt_Timeout_Shrink);
        this.Grp_Pfadangaben.Controls.Add(this.label42);
        this.Grp_Pfadangaben.Controls.Add(this.label40);
        this.Grp_Pfadangaben.Controls.Add(this.label39);
        this.Grp_Pfadangaben.Controls.Add(this.label34);
        this.Grp_Pfadangaben.Controls.Add(this.Txt_Batchsize_Value_Delete);
        this.Grp_Pfadangaben.Controls.Add(this.label38);
        this.Grp_Pfadangaben.Controls.Add(this.chk_Batchsize);
        this.Grp_Pfadangaben.Controls.Add(this.Txt_Timeout_Batchsize);
        this.Grp_Pfadangaben.Controls.Add(this.label33);
        this.Grp_Pfadangaben.Controls.Add(this.Txt_Timeout_Delete);
        this.Grp_Pfadangaben.Controls.Add(this.label32);
        this.Grp_Pfadangaben.Controls.Add(this.Txt_Timeout_Connect);
        this.Grp_Pfadangaben.Controls.Add(this.label25);
        this.Grp_Pfadangaben.Controls.Add(this.Txt_Profil_Logfile);
        this.Grp_Pfadangaben.Controls.Add(this.label2);
        this.Grp_Pfadangaben.Controls.Add(this.Btn_Logfile_Ablage);
        this.Grp_Pfadangaben.Controls.Add(this.Txt_Profil_PowerBI_Ablage);
        this.Grp_Pfadangaben.Controls.Add(this.lbl_PowerBiAblage);
        this.Grp_Pfadangaben.Controls.Add(this.Btn_PowerBI_Ablage);
        this.Grp_Pfadangaben.Controls.Add(this.Txt_Profil_Serverpath);
        this.Grp_Pfadangaben.Controls.Add(this.Txt_Profil_DataPath);
        this.Grp_Pfadangaben.Controls.Add(this.label12);
        this.Grp_Pfadangaben.Controls.Add(this.label1);
        this.Grp_Pfadangaben.Controls.Add(this.Btn_Dorrinex_DataPath);
        resources.ApplyResources(this.Grp_Pfadangaben, "Grp_Pfadangaben");
        this.Grp_Pfadangaben.Name = "Grp_Pfadangaben";
        this.Grp_Pfadangaben.TabStop = false;
        // 
        // label51
        // 
        resources.ApplyResources(this.label51, "label51");
        this.label51.Name = "label51";
        // 
        // Txt_Timeout_Insert
        // 
        resources.ApplyResources(this.Txt_Timeout_Insert, "Txt_Timeout_Insert");
        this.Txt_Timeout_Insert.Name = "Txt_Timeout_Insert";
        this.Txt_Timeout_Insert.TextChanged += new System.EventHandler(this.Txt_Timeout_Insert_TextChanged);
        this.Txt_Timeout_Insert.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // label49
        // 
        resources.ApplyResources(this.label49, "label49");
        this.label49.Name = "label49";
        // 
        // Txt_Batchsize_Value_Insert
        // 
        resources.ApplyResources(this.Txt_Batchsize_Value_Insert, "Txt_Batchsize_Value_Insert");
        this.Txt_Batchsize_Value_Insert.Name = "Txt_Batchsize_Value_Insert";
        this.Txt_Batchsize_Value_Insert.TextChanged += new System.EventHandler(this.Txt_Batchsize_Value_Insert_TextChanged);
        // 
        // label48
        // 
        resources.ApplyResources(this.label48, "label48");
        this.label48.Name = "label48";
        // 
        // label41
        // 
        resources.ApplyResources(this.label41, "label41");
        this.label41.Name = "label41";
        // 
        // Txt_Timeout_Shrink
        // 
        resources.ApplyResources(this.Txt_Timeout_Shrink, "Txt_Timeout_Shrink");
        this.Txt_Timeout_Shrink.Name = "Txt_Timeout_Shrink";
        this.Txt_Timeout_Shrink.TextChanged += new System.EventHandler(this.Txt_Timeout_Shrink_TextChanged);
        this.Txt_Timeout_Shrink.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // label42
        // 
        resources.ApplyResources(this.label42, "label42");
        this.label42.Name = "label42";
        // 
        // label40
        // 
        resources.ApplyResources(this.label40, "label40");
        this.label40.Name = "label40";
        // 
        // label39
        // 
        resources.ApplyResources(this.label39, "label39");
        this.label39.Name = "label39";
        // 
        // label34
        // 
        resources.ApplyResources(this.label34, "label34");
        this.label34.Name = "label34";
        // 
        // Txt_Batchsize_Value_Delete
        // 
        resources.ApplyResources(this.Txt_Batchsize_Value_Delete, "Txt_Batchsize_Value_Delete");
        this.Txt_Batchsize_Value_Delete.Name = "Txt_Batchsize_Value_Delete";
        this.Txt_Batchsize_Value_Delete.TextChanged += new System.EventHandler(this.Txt_Batchsize_Value_Delete_TextChanged);
        this.Txt_Batchsize_Value_Delete.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // label38
        // 
        resources.ApplyResources(this.label38, "label38");
        this.label38.Name = "label38";
        // 
        // chk_Batchsize
        // 
        resources.ApplyResources(this.chk_Batchsize, "chk_Batchsize");
        this.chk_Batchsize.Name = "chk_Batchsize";
        this.chk_Batchsize.UseVisualStyleBackColor = true;
        this.chk_Batchsize.CheckedChanged += new System.EventHandler(this.chk_Batchsize_CheckedChanged);
        // 
        // Txt_Timeout_Batchsize
        // 
        resources.ApplyResources(this.Txt_Timeout_Batchsize, "Txt_Timeout_Batchsize");
        this.Txt_Timeout_Batchsize.Name = "Txt_Timeout_Batchsize";
        this.Txt_Timeout_Batchsize.TextChanged += new System.EventHandler(this.Txt_Timeout_Batchsize_TextChanged);
        this.Txt_Timeout_Batchsize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // label33
        // 
        resources.ApplyResources(this.label33, "label33");
        this.label33.Name = "label33";
        // 
        // Txt_Timeout_Delete
        // 
        resources.ApplyResources(this.Txt_Timeout_Delete, "Txt_Timeout_Delete");
        this.Txt_Timeout_Delete.Name = "Txt_Timeout_Delete";
        this.Txt_Timeout_Delete.TextChanged += new System.EventHandler(this.Txt_Timeout_Delete_TextChanged);
        this.Txt_Timeout_Delete.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // label32
        // 
        resources.ApplyResources(this.label32, "label32");
        this.label32.Name = "label32";
        // 
        // Txt_Timeout_Connect
        // 
        resources.ApplyResources(this.Txt_Timeout_Connect, "Txt_Timeout_Connect");
        this.Txt_Timeout_Connect.Name = "Txt_Timeout_Connect";
        this.Txt_Timeout_Connect.TextChanged += new System.EventHandler(this.Txt_Timeout_Connect_TextChanged);
        this.Txt_Timeout_Connect.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtNummer_KeyPress);
        // 
        // label25
        // 
        resources.ApplyResources(this.label25, "label25");
        this.label25.Name = "label25";
        // 
        // Txt_Profil_Logfile
        // 
        resources.ApplyResources(this.Txt_Profil_Logfile, "Txt_Profil_Logfile");
        this.Txt_Profil_Logfile.Name = "Txt_Profil_Logfile";
        // 
        // label2
        // 
        resources.ApplyResources(this.label2, "label2");
        this.label2.Name = "label2";
        // 
        // Btn_Logfile_Ablage
        // 
        resources.ApplyResources(this.Btn_Logfile_Ablage, "Btn_Logfile_Ablage");
        this.Btn_Logfile_Ablage.Name = "Btn_Logfile_Ablage";
        this.Btn_Logfile_Ablage.UseVisualStyleBackColor = true;
        this.Btn_Logfile_Ablage.Click += new System.EventHandler(this.Btn_Logfile_Ablage_Click);
        // 
        // Txt_Profil_PowerBI_Ablage
        // 
        resources.ApplyResources(this.Txt_Profil_PowerBI_Ablage, "Txt_Profil_PowerBI_Ablage");
        this.Txt_Profil_PowerBI_Ablage.Name = "Txt_Profil_PowerBI_Ablage";
        // 
        // lbl_PowerBiAblage
        // 
        resources.ApplyResources(this.lbl_PowerBiAblage, "lbl_PowerBiAblage");
        this.lbl_PowerBiAblage.Name = "lbl_PowerBiAblage";
        this.lbl_PowerBiAblage.DoubleClick += new System.EventHandler(this.lbl_PowerBiAblage_DoubleClick);
        // 
        // Btn_PowerBI_Ablage
        // 
        resources.ApplyResources(this.Btn_PowerBI_Ablage, "Btn_PowerBI_Ablage");
        this.Btn_PowerBI_Ablage.Name = "Btn_PowerBI_Ablage";
        this.Btn_PowerBI_Ablage.UseVisualStyleBackColor = true;
        this.Btn_PowerBI_Ablage.Click += new System.EventHandler(this.Btn_PowerBI_Ablage_Click);
        // 
        // Txt_Profil_Serverpath
        // 
        resources.ApplyResources(this.Txt_Profil_Serverpath, "Txt_Profil_Serverpath");
        this.Txt_Profil_Serverpath.Name = "Txt_Profil_Serverpath";
        this.Txt_Profil_Serverpath.ReadOnly = true;
        this.Txt_Profil_Serverpath.TabStop = false;
        // 
        // Txt_Profil_DataPath
        // 
        resources.ApplyResources(this.Txt_Profil_DataPath, "Txt_Profil_DataPath");
        this.Txt_Profil_DataPath.Name = "Txt_Profil_DataPath";
        // 
        // label12
        // 
        resources.ApplyResources(this.label12, "label12");
        this.label12.Name = "label12";
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        // 
        // Btn_Dorrinex_DataPath
        // 
        resources.ApplyResources(this.Btn_Dorrinex_DataPath, "Btn_Dorrinex_DataPath");
        this.Btn_Dorrinex_DataPath.Name = "Btn_Dorrinex_DataPath";
        this.Btn_Dorrinex_DataPath.UseVisualStyleBackColor = true;
        this.Btn_Dorrinex_DataPath.Click += new System.EventHandler(this.Btn_Dorrinex_DataPath_Click);
        // 
        // Tp_WK_Database
        // 
        this.Tp_WK_Database.Controls.Add(this.dgv_wk_Database);
        resources.ApplyResources(this.Tp_WK_Database, "Tp_WK_Database");
        this.Tp_WK_Database.Name = "Tp_WK_Database";
        this.Tp_WK_Database.UseVisualStyleBackColor = true;
        // 
        // dgv_wk_Database
        // 
        this.dgv_wk_Database.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
        this.dgv_wk_Database.BorderStyle = BorderStyle.None;
        this.dgv_wk_Database.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        resources.ApplyResources(this.dgv_wk_Database, "dgv_wk_Database");
        this.dgv_wk_Database.Name = "dgv_wk_Database";
        // 
        // Tc_MsSql
        // 
        this.Tc_MsSql.Controls.Add(this.Tp_Sql_Main);
        this.Tc_MsSql.Controls.Add(this.Tp_Sql_Protocol);
        resources.ApplyResources(this.Tc_MsSql, "Tc_MsSql");
        this.Tc_MsSql.Name = "Tc_MsSql";
        this.Tc_MsSql.SelectedIndex = 0;
        this.Tc_MsSql.SelectedIndexChanged += new System.EventHandler(this.Tc_MsSql_SelectedIndexChanged);
        // 
        // Tp_Sql_Main
        // 
        this.Tp_Sql_Main.BackColor = System.Drawing.SystemColors.ButtonFace;
        this.Tp_Sql_Main.Controls.Add(this.groupBox6);
        this.Tp_Sql_Main.Controls.Add(this.groupBox1);
        this.Tp_Sql_Main.Controls.Add(this.groupBox4);
        this.Tp_Sql_Main.Controls.Add(this.Grp_SQL_DorrinexOrgId);
        this.Tp_Sql_Main.Controls.Add(this.Grp_Kanzlei);
        this.Tp_Sql_Main.Controls.Add(this.Chart_Gesamt);
        this.Tp_Sql_Main.Controls.Add(this.Grp_SQL_Login);
        this.Tp_Sql_Main.Controls.Add(this.groupBox7);
        this.Tp_Sql_Main.Controls.Add(this.groupBox15);
        this.Tp_Sql_Main.Controls.Add(this.Grp_SQL_Dbo);
        resources.ApplyResources(this.Tp_Sql_Main, "Tp_Sql_Main");
        this.Tp_Sql_Main.Name = "Tp_Sql_Main";
        // 
        // groupBox6
        // 
        this.groupBox6.Controls.Add(this.Lbl_Header_Mandanten);
        this.groupBox6.Controls.Add(this.Lbl_Sql_Mandanten);
        resources.ApplyResources(this.groupBox6, "groupBox6");
        this.groupBox6.Name = "groupBox6";
        this.groupBox6.TabStop = false;
        // 
        // Lbl_Header_Mandanten
        // 
        resources.ApplyResources(this.Lbl_Header_Mandanten, "Lbl_Header_Mandanten");
        this.Lbl_Header_Mandanten.Name = "Lbl_Header_Mandanten";
        // 
        // Lbl_Sql_Mandanten
        // 
        resources.ApplyResources(this.Lbl_Sql_Mandanten, "Lbl_Sql_Mandanten");
        this.Lbl_Sql_Mandanten.Name = "Lbl_Sql_Mandanten";
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.Lbl_Sql_Kost2_Plan);
        this.groupBox1.Controls.Add(this.label95);
        this.groupBox1.Controls.Add(this.Lbl_Sql_Kost2_Bewegung);
        this.groupBox1.Controls.Add(this.label93);
        this.groupBox1.Controls.Add(this.label9);
        this.groupBox1.Controls.Add(this.Lbl_Sql_Kost1_Plan);
        this.groupBox1.Controls.Add(this.label4);
        this.groupBox1.Controls.Add(this.Lbl_Sql_Kost1_Bewegung);
        this.groupBox1.Controls.Add(this.label30);
        this.groupBox1.Controls.Add(this.Lbl_Sql_Kost1_Stamm);
        this.groupBox1.Controls.Add(this.Lbl_Sql_Kost2_Stamm);
        this.groupBox1.Controls.Add(this.label29);
        resources.ApplyResources(this.groupBox1, "groupBox1");
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.TabStop = false;
        // 
        // Lbl_Sql_Kost2_Plan
        // 
        resources.ApplyResources(this.Lbl_Sql_Kost2_Plan, "Lbl_Sql_Kost2_Plan");
        this.Lbl_Sql_Kost2_Plan.Name = "Lbl_Sql_Kost2_Plan";
        // 
        // label95
        // 
        resources.ApplyResources(this.label95, "label95");
        this.label95.Name = "label95";
        // 
        // Lbl_Sql_Kost2_Bewegung
        // 
        resources.ApplyResources(this.Lbl_Sql_Kost2_Bewegung, "Lbl_Sql_Kost2_Bewegung");
        this.Lbl_Sql_Kost2_Bewegung.Name = "Lbl_Sql_Kost2_Bewegung";
        // 
        // label93
        // 
        resources.ApplyResources(this.label93, "label93");
        this.label93.Name = "label93";
        // 
        // label9
        // 
        resources.ApplyResources(this.label9, "label9");
        this.label9.Name = "label9";
        // 
        // Lbl_Sql_Kost1_Plan
        // 
        resources.ApplyResources(this.Lbl_Sql_Kost1_Plan, "Lbl_Sql_Kost1_Plan");
        this.Lbl_Sql_Kost1_Plan.Name = "Lbl_Sql_Kost1_Plan";
        // 
        // label4
        // 
        resources.ApplyResources(this.label4, "label4");
        this.label4.Name = "label4";
        // 
        // Lbl_Sql_Kost1_Bewegung
        // 
        resources.ApplyResources(this.Lbl_Sql_Kost1_Bewegung, "Lbl_Sql_Kost1_Bewegung");
        this.Lbl_Sql_Kost1_Bewegung.Name = "Lbl_Sql_Kost1_Bewegung";
        // 
        // label30
        // 
        resources.ApplyResources(this.label30, "label30");
        this.label30.Name = "label30";
        // 
        // Lbl_Sql_Kost1_Stamm
        // 
        resources.ApplyResources(this.Lbl_Sql_Kost1_Stamm, "Lbl_Sql_Kost1_Stamm");
        this.Lbl_Sql_Kost1_Stamm.Name = "Lbl_Sql_Kost1_Stamm";
        // 
        // Lbl_Sql_Kost2_Stamm
        // 
        resources.ApplyResources(this.Lbl_Sql_Kost2_Stamm, "Lbl_Sql_Kost2_Stamm");
        this.Lbl_Sql_Kost2_Stamm.Name = "Lbl_Sql_Kost2_Stamm";
        // 
        // label29
        // 
        resources.ApplyResources(this.label29, "label29");
        this.label29.Name = "label29";
        // 
        // groupBox4
        // 
        this.groupBox4.Controls.Add(this.Lbl_Sql_Lohn_Lohnstatus);
        this.groupBox4.Controls.Add(this.label96);
        this.groupBox4.Controls.Add(this.Lbl_Sql_Lohn_Konten);
        this.groupBox4.Controls.Add(this.label94);
        this.groupBox4.Controls.Add(this.Lbl_Sql_Lohn_Bewegungen);
        this.groupBox4.Controls.Add(this.label90);
        this.groupBox4.Controls.Add(this.Lbl_Sql_Personal);
        this.groupBox4.Controls.Add(this.label92);
        this.groupBox4.Controls.Add(this.Lbl_Sql_Lohn_Krankenkassen);
        this.groupBox4.Controls.Add(this.label17);
        this.groupBox4.Controls.Add(this.Lbl_Sql_Lohn_Lohnarten);
        this.groupBox4.Controls.Add(this.label97);
        resources.ApplyResources(this.groupBox4, "groupBox4");
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.TabStop = false;
        // 
        // Lbl_Sql_Lohn_Lohnstatus
        // 
        resources.ApplyResources(this.Lbl_Sql_Lohn_Lohnstatus, "Lbl_Sql_Lohn_Lohnstatus");
        this.Lbl_Sql_Lohn_Lohnstatus.Name = "Lbl_Sql_Lohn_Lohnstatus";
        // 
        // label96
        // 
        resources.ApplyResources(this.label96, "label96");
        this.label96.Name = "label96";
        // 
        // Lbl_Sql_Lohn_Konten
        // 
        resources.ApplyResources(this.Lbl_Sql_Lohn_Konten, "Lbl_Sql_Lohn_Konten");
        this.Lbl_Sql_Lohn_Konten.Name = "Lbl_Sql_Lohn_Konten";
        // 
        // label94
        // 
        resources.ApplyResources(this.label94, "label94");
        this.label94.Name = "label94";
        // 
        // Lbl_Sql_Lohn_Bewegungen
        // 
        resources.ApplyResources(this.Lbl_Sql_Lohn_Bewegungen, "Lbl_Sql_Lohn_Bewegungen");
        this.Lbl_Sql_Lohn_Bewegungen.Name = "Lbl_Sql_Lohn_Bewegungen";
        // 
        // label90
        // 
        resources.ApplyResources(this.label90, "label90");
        this.label90.Name = "label90";
        // 
        // Lbl_Sql_Personal
        // 
        resources.ApplyResources(this.Lbl_Sql_Personal, "Lbl_Sql_Personal");
        this.Lbl_Sql_Personal.Name = "Lbl_Sql_Personal";
        // 
        // label92
        // 
        resources.ApplyResources(this.label92, "label92");
        this.label92.Name = "label92";
        // 
        // Lbl_Sql_Lohn_Krankenkassen
        // 
        resources.ApplyResources(this.Lbl_Sql_Lohn_Krankenkassen, "Lbl_Sql_Lohn_Krankenkassen");
        this.Lbl_Sql_Lohn_Krankenkassen.Name = "Lbl_Sql_Lohn_Krankenkassen";
        // 
        // label17
        // 
        resources.ApplyResources(this.label17, "label17");
        this.label17.Name = "label17";
        // 
        // Lbl_Sql_Lohn_Lohnarten
        // 
        resources.ApplyResources(this.Lbl_Sql_Lohn_Lohnarten, "Lbl_Sql_Lohn_Lohnarten");
        this.Lbl_Sql_Lohn_Lohnarten.Name = "Lbl_Sql_Lohn_Lohnarten";
        // 
        // label97
        // 
        resources.ApplyResources(this.label97, "label97");
        this.label97.Name = "label97";
        // 
        // Grp_SQL_DorrinexOrgId
        // 
        this.Grp_SQL_DorrinexOrgId.Controls.Add(this.dgv_OrgId);
        resources.ApplyResources(this.Grp_SQL_DorrinexOrgId, "Grp_SQL_DorrinexOrgId");
        this.Grp_SQL_DorrinexOrgId.Name = "Grp_SQL_DorrinexOrgId";
        this.Grp_SQL_DorrinexOrgId.TabStop = false;
        // 
        // dgv_OrgId
        // 
        this.dgv_OrgId.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
        this.dgv_OrgId.BorderStyle = BorderStyle.None;
        this.dgv_OrgId.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        resources.ApplyResources(this.dgv_OrgId, "dgv_OrgId");
        this.dgv_OrgId.Name = "dgv_OrgId";
        this.dgv_OrgId.TabStop = false;
        this.dgv_OrgId.CellClick += new DataGridViewCellEventHandler(this.dgv_OrgId_CellClick);
        // 
        // Grp_Kanzlei
        // 
        this.Grp_Kanzlei.Controls.Add(this.Lbl_Sql_Elster);
        this.Grp_Kanzlei.Controls.Add(this.label87);
        this.Grp_Kanzlei.Controls.Add(this.label45);
        this.Grp_Kanzlei.Controls.Add(this.Lbl_Kanzlei_RAB);
        this.Grp_Kanzlei.Controls.Add(this.label46);
        this.Grp_Kanzlei.Controls.Add(this.label85);
        this.Grp_Kanzlei.Controls.Add(this.label28);
        this.Grp_Kanzlei.Controls.Add(this.Lbl_Kanzlei_Vorgaenge);
        this.Grp_Kanzlei.Controls.Add(this.label44);
        this.Grp_Kanzlei.Controls.Add(this.Lbl_Kanzlei_Rechnungen);
        this.Grp_Kanzlei.Controls.Add(this.Lbl_Kanzlei_Leistungen);
        this.Grp_Kanzlei.Controls.Add(this.Lbl_Kanzlei_Mitarbeiter);
        resources.ApplyResources(this.Grp_Kanzlei, "Grp_Kanzlei");
        this.Grp_Kanzlei.Name = "Grp_Kanzlei";
        this.Grp_Kanzlei.TabStop = false;
        // 
        // Lbl_Sql_Elster
        // 
        resources.ApplyResources(this.Lbl_Sql_Elster, "Lbl_Sql_Elster");
        this.Lbl_Sql_Elster.Name = "Lbl_Sql_Elster";
        // 
        // label87
        // 
        resources.ApplyResources(this.label87, "label87");
        this.label87.Name = "label87";
        // 
        // label45
        // 
        resources.ApplyResources(this.label45, "label45");
        this.label45.Name = "label45";
        // 
        // Lbl_Kanzlei_RAB
        // 
        resources.ApplyResources(this.Lbl_Kanzlei_RAB, "Lbl_Kanzlei_RAB");
        this.Lbl_Kanzlei_RAB.Name = "Lbl_Kanzlei_RAB";
        // 
        // label46
        // 
        resources.ApplyResources(this.label46, "label46");
        this.label46.Name = "label46";
        // 
        // label85
        // 
        resources.ApplyResources(this.label85, "label85");
        this.label85.Name = "label85";
        // 
        // label28
        // 
        resources.ApplyResources(this.label28, "label28");
        this.label28.Name = "label28";
        // 
        // Lbl_Kanzlei_Vorgaenge
        // 
        resources.ApplyResources(this.Lbl_Kanzlei_Vorgaenge, "Lbl_Kanzlei_Vorgaenge");
        this.Lbl_Kanzlei_Vorgaenge.Name = "Lbl_Kanzlei_Vorgaenge";
        // 
        // label44
        // 
        resources.ApplyResources(this.label44, "label44");
        this.label44.Name = "label44";
        // 
        // Lbl_Kanzlei_Rechnungen
        // 
        resources.ApplyResources(this.Lbl_Kanzlei_Rechnungen, "Lbl_Kanzlei_Rechnungen");
        this.Lbl_Kanzlei_Rechnungen.Name = "Lbl_Kanzlei_Rechnungen";
        // 
        // Lbl_Kanzlei_Leistungen
        // 
        resources.ApplyResources(this.Lbl_Kanzlei_Leistungen, "Lbl_Kanzlei_Leistungen");
        this.Lbl_Kanzlei_Leistungen.Name = "Lbl_Kanzlei_Leistungen";
        // 
        // Lbl_Kanzlei_Mitarbeiter
        // 
        resources.ApplyResources(this.Lbl_Kanzlei_Mitarbeiter, "Lbl_Kanzlei_Mitarbeiter");
        this.Lbl_Kanzlei_Mitarbeiter.Name = "Lbl_Kanzlei_Mitarbeiter";
        // 
        // Chart_Gesamt
        // 
        this.Chart_Gesamt.BackColor = System.Drawing.SystemColors.ButtonFace;
        chartArea1.BackColor = System.Drawing.SystemColors.ButtonFace;
        chartArea1.Name = "ChartArea1";
        this.Chart_Gesamt.ChartAreas.Add(chartArea1);
        legend1.Name = "Legend1";
        this.Chart_Gesamt.Legends.Add(legend1);
        resources.ApplyResources(this.Chart_Gesamt, "Chart_Gesamt");
        this.Chart_Gesamt.Name = "Chart_Gesamt";
        series1.BackGradientStyle = GradientStyle.LeftRight;
        series1.ChartArea = "ChartArea1";
        series1.ChartType = SeriesChartType.Bar;
        series1.Legend = "Legend1";
        series1.Name = "Series1";
        series1.YValuesPerPoint = 2;
        this.Chart_Gesamt.Series.Add(series1);
        this.Chart_Gesamt.TabStop = false;
        // 
        // Grp_SQL_Login
        // 
        this.Grp_SQL_Login.Controls.Add(this.btn_SqlServer_information);
        this.Grp_SQL_Login.Controls.Add(this.Btn_CopyToClipboard);
        this.Grp_SQL_Login.Controls.Add(this.Btn_SqlServer_Connect);
        this.Grp_SQL_Login.Controls.Add(this.Txt_Sql_Server);
        resources.ApplyResources(this.Grp_SQL_Login, "Grp_SQL_Login");
        this.Grp_SQL_Login.Name = "Grp_SQL_Login";
        this.Grp_SQL_Login.TabStop = false;
        // 
        // btn_SqlServer_information
        // 
        resources.ApplyResources(this.btn_SqlServer_information, "btn_SqlServer_information");
        this.btn_SqlServer_information.Name = "btn_SqlServer_information";
        this.btn_SqlServer_information.UseVisualStyleBackColor = true;
        this.btn_SqlServer_information.Click += new System.EventHandler(this.btn_SqlServer_information_Click);
        // 
        // Btn_CopyToClipboard
        // 
        resources.ApplyResources(this.Btn_CopyToClipboard, "Btn_CopyToClipboard");
        this.Btn_CopyToClipboard.Name = "Btn_CopyToClipboard";
        this.Btn_CopyToClipboard.UseVisualStyleBackColor = true;
        this.Btn_CopyToClipboard.Click += new System.EventHandler(this.Btn_CopyToClipboard_Click);
        // 
        // Btn_SqlServer_Connect
        // 
        resources.ApplyResources(this.Btn_SqlServer_Connect, "Btn_SqlServer_Connect");
        this.Btn_SqlServer_Connect.Name = "Btn_SqlServer_Connect";
        this.Btn_SqlServer_Connect.UseVisualStyleBackColor = true;
        this.Btn_SqlServer_Connect.Click += new System.EventHandler(this.Btn_SqlServer_Connect_Click);
        // 
        // Txt_Sql_Server
        // 
        resources.ApplyResources(this.Txt_Sql_Server, "Txt_Sql_Server");
        this.Txt_Sql_Server.Name = "Txt_Sql_Server";
        this.Txt_Sql_Server.ReadOnly = true;
        this.Txt_Sql_Server.TabStop = false;
        this.Txt_Sql_Server.TextChanged += new System.EventHandler(this.Txt_Sql_Server_TextChanged);
        // 
        // groupBox7
        // 
        this.groupBox7.Controls.Add(this.Lbl_Header_Gesamt);
        this.groupBox7.Controls.Add(this.Lbl_Sql_ZeilenGesamt);
        resources.ApplyResources(this.groupBox7, "groupBox7");
        this.groupBox7.Name = "groupBox7";
        this.groupBox7.TabStop = false;
        // 
        // Lbl_Header_Gesamt
        // 
        resources.ApplyResources(this.Lbl_Header_Gesamt, "Lbl_Header_Gesamt");
        this.Lbl_Header_Gesamt.Name = "Lbl_Header_Gesamt";
        // 
        // Lbl_Sql_ZeilenGesamt
        // 
        resources.ApplyResources(this.Lbl_Sql_ZeilenGesamt, "Lbl_Sql_ZeilenGesamt");
        this.Lbl_Sql_ZeilenGesamt.Name = "Lbl_Sql_ZeilenGesamt";
        // 
        // groupBox15
        // 
        this.groupBox15.Controls.Add(this.Lbl_Sql_Ausgezifferte_Kreditoren);
        this.groupBox15.Controls.Add(this.label89);
        this.groupBox15.Controls.Add(this.label80);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Salden_Sachkonten);
        this.groupBox15.Controls.Add(this.label75);
        this.groupBox15.Controls.Add(this.Lbl_Sql_OffenePosten_Kreditoren);
        this.groupBox15.Controls.Add(this.Lbl_Sql_BilanzGuv);
        this.groupBox15.Controls.Add(this.label6);
        this.groupBox15.Controls.Add(this.label53);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Wirtschaftsjahre);
        this.groupBox15.Controls.Add(this.label8);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Buchungen_Sachkonten);
        this.groupBox15.Controls.Add(this.label7);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Sachkonten);
        this.groupBox15.Controls.Add(this.label74);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Ausgezifferte_Debitoren);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Unterkonten);
        this.groupBox15.Controls.Add(this.label3);
        this.groupBox15.Controls.Add(this.label15);
        this.groupBox15.Controls.Add(this.Lbl_Sql_OffenePosten_Debitoren);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Salden_Kreditoren);
        this.groupBox15.Controls.Add(this.label35);
        this.groupBox15.Controls.Add(this.label14);
        this.groupBox15.Controls.Add(this.label13);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Ssl);
        this.groupBox15.Controls.Add(this.label47);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Debitoren);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Zkd);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Buchungen_Kreditoren);
        this.groupBox15.Controls.Add(this.label27);
        this.groupBox15.Controls.Add(this.label50);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Kreditoren);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Salden_Debitoren);
        this.groupBox15.Controls.Add(this.label26);
        this.groupBox15.Controls.Add(this.label43);
        this.groupBox15.Controls.Add(this.Lbl_Sql_Buchungen_Debitoren);
        resources.ApplyResources(this.groupBox15, "groupBox15");
        this.groupBox15.Name = "groupBox15";
        this.groupBox15.TabStop = false;
        // 
        // Lbl_Sql_Ausgezifferte_Kreditoren
        // 
        resources.ApplyResources(this.Lbl_Sql_Ausgezifferte_Kreditoren, "Lbl_Sql_Ausgezifferte_Kreditoren");
        this.Lbl_Sql_Ausgezifferte_Kreditoren.Name = "Lbl_Sql_Ausgezifferte_Kreditoren";
        // 
        // label89
        // 
        resources.ApplyResources(this.label89, "label89");
        this.label89.Name = "label89";
        // 
        // label80
        // 
        resources.ApplyResources(this.label80, "label80");
        this.label80.Name = "label80";
        // 
        // Lbl_Sql_Salden_Sachkonten
        // 
        resources.ApplyResources(this.Lbl_Sql_Salden_Sachkonten, "Lbl_Sql_Salden_Sachkonten");
        this.Lbl_Sql_Salden_Sachkonten.Name = "Lbl_Sql_Salden_Sachkonten";
        // 
        // label75
        // 
        resources.ApplyResources(this.label75, "label75");
        this.label75.Name = "label75";
        // 
        // Lbl_Sql_OffenePosten_Kreditoren
        // 
        resources.ApplyResources(this.Lbl_Sql_OffenePosten_Kreditoren, "Lbl_Sql_OffenePosten_Kreditoren");
        this.Lbl_Sql_OffenePosten_Kreditoren.Name = "Lbl_Sql_OffenePosten_Kreditoren";
        // 
        // Lbl_Sql_BilanzGuv
        // 
        resources.ApplyResources(this.Lbl_Sql_BilanzGuv, "Lbl_Sql_BilanzGuv");
        this.Lbl_Sql_BilanzGuv.Name = "Lbl_Sql_BilanzGuv";
        // 
        // label6
        // 
        resources.ApplyResources(this.label6, "label6");
        this.label6.Name = "label6";
        // 
        // label53
        // 
        resources.ApplyResources(this.label53, "label53");
        this.label53.Name = "label53";
        // 
        // Lbl_Sql_Wirtschaftsjahre
        // 
        resources.ApplyResources(this.Lbl_Sql_Wirtschaftsjahre, "Lbl_Sql_Wirtschaftsjahre");
        this.Lbl_Sql_Wirtschaftsjahre.Name = "Lbl_Sql_Wirtschaftsjahre";
        // 
        // label8
        // 
        resources.ApplyResources(this.label8, "label8");
        this.label8.Name = "label8";
        // 
        // Lbl_Sql_Buchungen_Sachkonten
        // 
        resources.ApplyResources(this.Lbl_Sql_Buchungen_Sachkonten, "Lbl_Sql_Buchungen_Sachkonten");
        this.Lbl_Sql_Buchungen_Sachkonten.Name = "Lbl_Sql_Buchungen_Sachkonten";
        // 
        // label7
        // 
        resources.ApplyResources(this.label7, "label7");
        this.label7.Name = "label7";
        // 
        // Lbl_Sql_Sachkonten
        // 
        resources.ApplyResources(this.Lbl_Sql_Sachkonten, "Lbl_Sql_Sachkonten");
        this.Lbl_Sql_Sachkonten.Name = "Lbl_Sql_Sachkonten";
        // 
        // label74
        // 
        resources.ApplyResources(this.label74, "label74");
        this.label74.Name = "label74";
        // 
        // Lbl_Sql_Ausgezifferte_Debitoren
        // 
        resources.ApplyResources(this.Lbl_Sql_Ausgezifferte_Debitoren, "Lbl_Sql_Ausgezifferte_Debitoren");
        this.Lbl_Sql_Ausgezifferte_Debitoren.Name = "Lbl_Sql_Ausgezifferte_Debitoren";
        // 
        // Lbl_Sql_Unterkonten
        // 
        resources.ApplyResources(this.Lbl_Sql_Unterkonten, "Lbl_Sql_Unterkonten");
        this.Lbl_Sql_Unterkonten.Name = "Lbl_Sql_Unterkonten";
        // 
        // label3
        // 
        resources.ApplyResources(this.label3, "label3");
        this.label3.Name = "label3";
        // 
        // label15
        // 
        resources.ApplyResources(this.label15, "label15");
        this.label15.Name = "label15";
        // 
        // Lbl_Sql_OffenePosten_Debitoren
        // 
        resources.ApplyResources(this.Lbl_Sql_OffenePosten_Debitoren, "Lbl_Sql_OffenePosten_Debitoren");
        this.Lbl_Sql_OffenePosten_Debitoren.Name = "Lbl_Sql_OffenePosten_Debitoren";
        // 
        // Lbl_Sql_Salden_Kreditoren
        // 
        resources.ApplyResources(this.Lbl_Sql_Salden_Kreditoren, "Lbl_Sql_Salden_Kreditoren");
        this.Lbl_Sql_Salden_Kreditoren.Name = "Lbl_Sql_Salden_Kreditoren";
        // 
        // label35
        // 
        resources.ApplyResources(this.label35, "label35");
        this.label35.Name = "label35";
        // 
        // label14
        // 
        resources.ApplyResources(this.label14, "label14");
        this.label14.Name = "label14";
        // 
        // label13
        // 
        resources.ApplyResources(this.label13, "label13");
        this.label13.Name = "label13";
        // 
        // Lbl_Sql_Ssl
        // 
        resources.ApplyResources(this.Lbl_Sql_Ssl, "Lbl_Sql_Ssl");
        this.Lbl_Sql_Ssl.Name = "Lbl_Sql_Ssl";
        // 
        // label47
        // 
        resources.ApplyResources(this.label47, "label47");
        this.label47.Name = "label47";
        // 
        // Lbl_Sql_Debitoren
        // 
        resources.ApplyResources(this.Lbl_Sql_Debitoren, "Lbl_Sql_Debitoren");
        this.Lbl_Sql_Debitoren.Name = "Lbl_Sql_Debitoren";
        // 
        // Lbl_Sql_Zkd
        // 
        resources.ApplyResources(this.Lbl_Sql_Zkd, "Lbl_Sql_Zkd");
        this.Lbl_Sql_Zkd.Name = "Lbl_Sql_Zkd";
        // 
        // Lbl_Sql_Buchungen_Kreditoren
        // 
        resources.ApplyResources(this.Lbl_Sql_Buchungen_Kreditoren, "Lbl_Sql_Buchungen_Kreditoren");
        this.Lbl_Sql_Buchungen_Kreditoren.Name = "Lbl_Sql_Buchungen_Kreditoren";
        // 
        // label27
        // 
        resources.ApplyResources(this.label27, "label27");
        this.label27.Name = "label27";
        // 
        // label50
        // 
        resources.ApplyResources(this.label50, "label50");
        this.label50.Name = "label50";
        // 
        // Lbl_Sql_Kreditoren
        // 
        resources.ApplyResources(this.Lbl_Sql_Kreditoren, "Lbl_Sql_Kreditoren");
        this.Lbl_Sql_Kreditoren.Name = "Lbl_Sql_Kreditoren";
        // 
        // Lbl_Sql_Salden_Debitoren
        // 
        resources.ApplyResources(this.Lbl_Sql_Salden_Debitoren, "Lbl_Sql_Salden_Debitoren");
        this.Lbl_Sql_Salden_Debitoren.Name = "Lbl_Sql_Salden_Debitoren";
        // 
        // label26
        // 
        resources.ApplyResources(this.label26, "label26");
        this.label26.Name = "label26";
        // 
        // label43
        // 
        resources.ApplyResources(this.label43, "label43");
        this.label43.Name = "label43";
        // 
        // Lbl_Sql_Buchungen_Debitoren
        // 
        resources.ApplyResources(this.Lbl_Sql_Buchungen_Debitoren, "Lbl_Sql_Buchungen_Debitoren");
        this.Lbl_Sql_Buchungen_Debitoren.Name = "Lbl_Sql_Buchungen_Debitoren";
        // 
        // Grp_SQL_Dbo
        // 
        this.Grp_SQL_Dbo.Controls.Add(this.dgv_Datenbanken);
        resources.ApplyResources(this.Grp_SQL_Dbo, "Grp_SQL_Dbo");
        this.Grp_SQL_Dbo.Name = "Grp_SQL_Dbo";
        this.Grp_SQL_Dbo.TabStop = false;
        // 
        // dgv_Datenbanken
        // 
        this.dgv_Datenbanken.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
        this.dgv_Datenbanken.BorderStyle = BorderStyle.None;
        this.dgv_Datenbanken.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        resources.ApplyResources(this.dgv_Datenbanken, "dgv_Datenbanken");
        this.dgv_Datenbanken.Name = "dgv_Datenbanken";
        this.dgv_Datenbanken.TabStop = false;
        this.dgv_Datenbanken.CellClick += new DataGridViewCellEventHandler(this.dgv_Datenbanken_CellClick);
        // 
        // Tp_Sql_Protocol
        // 
        this.Tp_Sql_Protocol.BackColor = System.Drawing.SystemColors.ButtonFace;
        this.Tp_Sql_Protocol.Controls.Add(this.dgv_Logs);
        resources.ApplyResources(this.Tp_Sql_Protocol, "Tp_Sql_Protocol");
        this.Tp_Sql_Protocol.Name = "Tp_Sql_Protocol";
        // 
        // dgv_Logs
        // 
        this.dgv_Logs.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
        this.dgv_Logs.BorderStyle = BorderStyle.None;
        this.dgv_Logs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        resources.ApplyResources(this.dgv_Logs, "dgv_Logs");
        this.dgv_Logs.Name = "dgv_Logs";
        // 
        // Grp_MsSQL
        // 
        this.Grp_MsSQL.Controls.Add(this.TStrip_SQL_Main);
        this.Grp_MsSQL.Controls.Add(this.Tc_MsSql);
        resources.ApplyResources(this.Grp_MsSQL, "Grp_MsSQL");
        this.Grp_MsSQL.Name = "Grp_MsSQL";
        this.Grp_MsSQL.TabStop = false;
        // 
        // TStrip_SQL_Main
        // 
        this.TStrip_SQL_Main.GripStyle = ToolStripGripStyle.Hidden;
        this.TStrip_SQL_Main.Items.AddRange(new ToolStripItem[] {
this.Ts_Sql_UserChange,
this.Ts_Sql_User,
this.toolStripSeparator18,
this.Ts_Sql_GetDbo,
this.toolStripSeparator17,
this.Ts_Sql_Btn_Datencheck,
this.toolStripSeparator4,
this.Ts_Sql_Optionen,
this.toolStripSeparator8,
this.Ts_Sql_Btn_PowerBi,
this.Ts_SQL_Fabric_separator,
this.Ts_SQL_BBS});
        resources.ApplyResources(this.TStrip_SQL_Main, "TStrip_SQL_Main");
        this.TStrip_SQL_Main.Name = "TStrip_SQL_Main";
        // 
        // Ts_Sql_UserChange
        // 
        resources.ApplyResources(this.Ts_Sql_UserChange, "Ts_Sql_UserChange");
        this.Ts_Sql_UserChange.Name = "Ts_Sql_UserChange";
        this.Ts_Sql_UserChange.Click += new System.EventHandler(this.Ts_Sql_UserChange_Click);
        // 
        // Ts_Sql_User
        // 
        this.Ts_Sql_User.BorderStyle = BorderStyle.None;
        resources.ApplyResources(this.Ts_Sql_User, "Ts_Sql_User");
        this.Ts_Sql_User.Name = "Ts_Sql_User";
        this.Ts_Sql_User.ReadOnly = true;
        this.Ts_Sql_User.TextChanged += new System.EventHandler(this.Ts_Sql_User_TextChanged);
        // 
        // toolStripSeparator18
        // 
        this.toolStripSeparator18.Name = "toolStripSeparator18";
        resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
        // 
        // Ts_Sql_GetDbo
        // 
        resources.ApplyResources(this.Ts_Sql_GetDbo, "Ts_Sql_GetDbo");
        this.Ts_Sql_GetDbo.Name = "Ts_Sql_GetDbo";
        this.Ts_Sql_GetDbo.Click += new System.EventHandler(this.Ts_Sql_GetDbo_Click);
        // 
        // toolStripSeparator17
        // 
        this.toolStripSeparator17.Name = "toolStripSeparator17";
        resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
        // 
        // Ts_Sql_Btn_Datencheck
        // 
        resources.ApplyResources(this.Ts_Sql_Btn_Datencheck, "Ts_Sql_Btn_Datencheck");
        this.Ts_Sql_Btn_Datencheck.Name = "Ts_Sql_Btn_Datencheck";
        this.Ts_Sql_Btn_Datencheck.Click += new System.EventHandler(this.Ts_Sql_Btn_Datencheck_Click);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
        // 
        // Ts_Sql_Optionen
        // 
        resources.ApplyResources(this.Ts_Sql_Optionen, "Ts_Sql_Optionen");
        this.Ts_Sql_Optionen.Name = "Ts_Sql_Optionen";
        this.Ts_Sql_Optionen.Click += new System.EventHandler(this.Ts_Sql_Optionen_Click);
        // 
        // toolStripSeparator8
        // 
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
        // 
        // Ts_Sql_Btn_PowerBi
        // 
        resources.ApplyResources(this.Ts_Sql_Btn_PowerBi, "Ts_Sql_Btn_PowerBi");
        this.Ts_Sql_Btn_PowerBi.Name = "Ts_Sql_Btn_PowerBi";
        this.Ts_Sql_Btn_PowerBi.Click += new System.EventHandler(this.Ts_Sql_Btn_PowerBi_Click);
        // 
        // Ts_SQL_Fabric_separator
        // 
        this.Ts_SQL_Fabric_separator.Name = "Ts_SQL_Fabric_separator";
        resources.ApplyResources(this.Ts_SQL_Fabric_separator, "Ts_SQL_Fabric_separator");
        // 
        // Ts_SQL_BBS
        // 
        resources.ApplyResources(this.Ts_SQL_BBS, "Ts_SQL_BBS");
        this.Ts_SQL_BBS.Name = "Ts_SQL_BBS";
        this.Ts_SQL_BBS.Click += new System.EventHandler(this.Ts_SQL_BBS_Click);
        // 
        // Grp_WK
        // 
        this.Grp_WK.Controls.Add(this.toolStripWK);
        this.Grp_WK.Controls.Add(this.Tc_Main);
        resources.ApplyResources(this.Grp_WK, "Grp_WK");
        this.Grp_WK.Name = "Grp_WK";
        this.Grp_WK.TabStop = false;
        // 
        // toolStripWK
        // 
        this.toolStripWK.GripStyle = ToolStripGripStyle.Hidden;
        this.toolStripWK.Items.AddRange(new ToolStripItem[] {
this.toolStripLabel2,
this.Ts_Cbx_Templates,
this.toolStripSeparator9,
this.Ts_Wk_Lbl_DorrinexUser,
this.Ts_Wk_Txt_DorrinexUser,
this.toolStripSeparator6,
this.Ts_Wk_Lbl_DorrinexPassword,
this.Ts_Wk_Txt_DorrinexPassword,
this.toolStripSeparator23,
this.Ts_Wk_Lbl_DorrinexDatenbank,
this.Ts_Wk_Cbx_AddDatenbank,
this.toolStripSeparator22,
this.Ts_Wk_Lbl_OrgIdName,
this.Ts_Wk_Txt_OrgIdName,
this.toolStripSeparator28,
this.toolStripLabel9,
this.Ts_WK_Lbl_AnzahlMandanten,
this.toolStripSeparator29,
this.Ts_Wk_Lbl_OrgId});
        resources.ApplyResources(this.toolStripWK, "toolStripWK");
        this.toolStripWK.Name = "toolStripWK";
        // 
        // toolStripLabel2
        // 
        this.toolStripLabel2.Name = "toolStripLabel2";
        resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
        // 
        // Ts_Cbx_Templates
        // 
        this.Ts_Cbx_Templates.DropDownStyle = ComboBoxStyle.DropDownList;
        this.Ts_Cbx_Templates.DropDownWidth = 150;
        this.Ts_Cbx_Templates.Name = "Ts_Cbx_Templates";
        resources.ApplyResources(this.Ts_Cbx_Templates, "Ts_Cbx_Templates");
        this.Ts_Cbx_Templates.SelectedIndexChanged += new System.EventHandler(this.Ts_Cbx_Templates_SelectedIndexChanged);
        // 
        // toolStripSeparator9
        // 
        this.toolStripSeparator9.Name = "toolStripSeparator9";
        resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
        // 
        // Ts_Wk_Lbl_DorrinexUser
        // 
        this.Ts_Wk_Lbl_DorrinexUser.Name = "Ts_Wk_Lbl_DorrinexUser";
        resources.ApplyResources(this.Ts_Wk_Lbl_DorrinexUser, "Ts_Wk_Lbl_DorrinexUser");
        // 
        // Ts_Wk_Txt_DorrinexUser
        // 
        this.Ts_Wk_Txt_DorrinexUser.CharacterCasing = CharacterCasing.Upper;
        resources.ApplyResources(this.Ts_Wk_Txt_DorrinexUser, "Ts_Wk_Txt_DorrinexUser");
        this.Ts_Wk_Txt_DorrinexUser.Margin = new System.Windows.Forms.Padding(5, 0, 1, 0);
        this.Ts_Wk_Txt_DorrinexUser.Name = "Ts_Wk_Txt_DorrinexUser";
        this.Ts_Wk_Txt_DorrinexUser.TextChanged += new System.EventHandler(this.Ts_Wk_Txt_DorrinexUser_TextChanged);
        // 
        // toolStripSeparator6
        // 
        this.toolStripSeparator6.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.toolStripSeparator6.Name = "toolStripSeparator6";
        resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
        // 
        // Ts_Wk_Lbl_DorrinexPassword
        // 
        this.Ts_Wk_Lbl_DorrinexPassword.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
        this.Ts_Wk_Lbl_DorrinexPassword.Name = "Ts_Wk_Lbl_DorrinexPassword";
        resources.ApplyResources(this.Ts_Wk_Lbl_DorrinexPassword, "Ts_Wk_Lbl_DorrinexPassword");
        // 
        // Ts_Wk_Txt_DorrinexPassword
        // 
        resources.ApplyResources(this.Ts_Wk_Txt_DorrinexPassword, "Ts_Wk_Txt_DorrinexPassword");
        this.Ts_Wk_Txt_DorrinexPassword.Margin = new System.Windows.Forms.Padding(5, 0, 1, 0);
        this.Ts_Wk_Txt_DorrinexPassword.Name = "Ts_Wk_Txt_DorrinexPassword";
        this.Ts_Wk_Txt_DorrinexPassword.TextChanged += new System.EventHandler(this.Ts_Wk_Txt_DorrinexPassword_TextChanged);
        // 
        // toolStripSeparator23
        // 
        this.toolStripSeparator23.Name = "toolStripSeparator23";
        resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
        // 
        // Ts_Wk_Lbl_DorrinexDatenbank
        // 
        this.Ts_Wk_Lbl_DorrinexDatenbank.Name = "Ts_Wk_Lbl_DorrinexDatenbank";
        resources.ApplyResources(this.Ts_Wk_Lbl_DorrinexDatenbank, "Ts_Wk_Lbl_DorrinexDatenbank");
        // 
        // Ts_Wk_Cbx_AddDatenbank
        // 
        this.Ts_Wk_Cbx_AddDatenbank.DropDownStyle = ComboBoxStyle.DropDownList;
        this.Ts_Wk_Cbx_AddDatenbank.Name = "Ts_Wk_Cbx_AddDatenbank";
        resources.ApplyResources(this.Ts_Wk_Cbx_AddDatenbank, "Ts_Wk_Cbx_AddDatenbank");
        this.Ts_Wk_Cbx_AddDatenbank.DropDownClosed += new System.EventHandler(this.Ts_Wk_Cbx_AddDatenbank_DropDownClosed);
        this.Ts_Wk_Cbx_AddDatenbank.Leave += new System.EventHandler(this.Ts_Wk_Cbx_AddDatenbank_Leave);
        this.Ts_Wk_Cbx_AddDatenbank.TextChanged += new System.EventHandler(this.Ts_Wk_Cbx_AddDatenbank_TextChanged);
        // 
        // toolStripSeparator22
        // 
        this.toolStripSeparator22.Name = "toolStripSeparator22";
        resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
        // 
        // Ts_Wk_Lbl_OrgIdName
        // 
        this.Ts_Wk_Lbl_OrgIdName.Name = "Ts_Wk_Lbl_OrgIdName";
        resources.ApplyResources(this.Ts_Wk_Lbl_OrgIdName, "Ts_Wk_Lbl_OrgIdName");
        // 
        // Ts_Wk_Txt_OrgIdName
        // 
        resources.ApplyResources(this.Ts_Wk_Txt_OrgIdName, "Ts_Wk_Txt_OrgIdName");
        this.Ts_Wk_Txt_OrgIdName.Margin = new System.Windows.Forms.Padding(5, 0, 1, 0);
        this.Ts_Wk_Txt_OrgIdName.Name = "Ts_Wk_Txt_OrgIdName";
        this.Ts_Wk_Txt_OrgIdName.Leave += new System.EventHandler(this.Ts_Wk_Txt_OrgId_Leave);
        this.Ts_Wk_Txt_OrgIdName.TextChanged += new System.EventHandler(this.Ts_Wk_Txt_OrgIdName_TextChanged);
        // 
        // toolStripSeparator28
        // 
        this.toolStripSeparator28.Name = "toolStripSeparator28";
        resources.ApplyResources(this.toolStripSeparator28, "toolStripSeparator28");
        // 
        // toolStripLabel9
        // 
        this.toolStripLabel9.Name = "toolStripLabel9";
        resources.ApplyResources(this.toolStripLabel9, "toolStripLabel9");
        // 
        // Ts_WK_Lbl_AnzahlMandanten
        // 
        this.Ts_WK_Lbl_AnzahlMandanten.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
        this.Ts_WK_Lbl_AnzahlMandanten.Name = "Ts_WK_Lbl_AnzahlMandanten";
        resources.ApplyResources(this.Ts_WK_Lbl_AnzahlMandanten, "Ts_WK_Lbl_AnzahlMandanten");
        // 
        // toolStripSeparator29
        // 
        this.toolStripSeparator29.Name = "toolStripSeparator29";
        resources.ApplyResources(this.toolStripSeparator29, "toolStripSeparator29");
        // 
        // Ts_Wk_Lbl_OrgId
        // 
        this.Ts_Wk_Lbl_OrgId.Name = "Ts_Wk_Lbl_OrgId";
        resources.ApplyResources(this.Ts_Wk_Lbl_OrgId, "Ts_Wk_Lbl_OrgId");
        // 
        // FormMain
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.Grp_WK);
        this.Controls.Add(this.Grp_MsSQL);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.toolStripMain);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Name = "FormMain";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
        this.toolStripMain.ResumeLayout(false);
        this.toolStripMain.PerformLayout();
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.Tc_Main.ResumeLayout(false);
        this.Tp_WK_Auswahl.ResumeLayout(false);
        this.Grp_Lohnbewegungen.ResumeLayout(false);
        this.Grp_Lohnbewegungen.PerformLayout();
        this.grp_Einstellung_Allgemein.ResumeLayout(false);
        this.grp_Einstellung_Allgemein.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgv_WK_Mandanten_VonBis)).EndInit();
        this.groupBox5.ResumeLayout(false);
        this.groupBox5.PerformLayout();
        this.toolStrip_Profile.ResumeLayout(false);
        this.toolStrip_Profile.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgv_Profile)).EndInit();
        this.GroupBoxAutoFibu.ResumeLayout(false);
        this.GroupBoxAutoFibu.PerformLayout();
        this.Tp_WK_Einstellungen.ResumeLayout(false);
        this.Grp_SBS.ResumeLayout(false);
        this.Grp_SBS.PerformLayout();
        this.groupBox8.ResumeLayout(false);
        this.groupBox8.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.Grp_Pfadangaben.ResumeLayout(false);
        this.Grp_Pfadangaben.PerformLayout();
        this.Tp_WK_Database.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgv_wk_Database)).EndInit();
        this.Tc_MsSql.ResumeLayout(false);
        this.Tp_Sql_Main.ResumeLayout(false);
        this.groupBox6.ResumeLayout(false);
        this.groupBox6.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.groupBox4.ResumeLayout(false);
        this.groupBox4.PerformLayout();
        this.Grp_SQL_DorrinexOrgId.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgv_OrgId)).EndInit();
        this.Grp_Kanzlei.ResumeLayout(false);
        this.Grp_Kanzlei.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.Chart_Gesamt)).EndInit();
        this.Grp_SQL_Login.ResumeLayout(false);
        this.Grp_SQL_Login.PerformLayout();
        this.groupBox7.ResumeLayout(false);
        this.groupBox7.PerformLayout();
        this.groupBox15.ResumeLayout(false);
        this.groupBox15.PerformLayout();
        this.Grp_SQL_Dbo.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgv_Datenbanken)).EndInit();
        this.Tp_Sql_Protocol.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgv_Logs)).EndInit();
        this.Grp_MsSQL.ResumeLayout(false);
        this.Grp_MsSQL.PerformLayout();
        this.TStrip_SQL_Main.ResumeLayout(false);
        this.TStrip_SQL_Main.PerformLayout();
        this.Grp_WK.ResumeLayout(false);
        this.Grp_WK.PerformLayout();
        this.toolStripWK.ResumeLayout(false);
        this.toolStripWK.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
