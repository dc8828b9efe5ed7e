using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Builds the window. The Controlling tab uses fixed positions and texts, not resources.
        /// </summary>
        internal void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
            this.toolStripMain = new ToolStrip();
            this.toolStripLabel4 = new ToolStripLabel();
            this.Ts_Cbx_Profile = new ToolStripComboBox();
            this.Btn_Profil_Speichern = new ToolStripButton();
            this.Btn_Profil_SpeichernUnter = new ToolStripButton();
            this.Btn_Profil_Delete = new ToolStripButton();
            this.toolStripLabel1 = new ToolStripLabel();
            this.Ts_Main_Txt_Profil = new ToolStripTextBox();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.Ts_Btn_Main_Run_Action = new ToolStripButton();
            this.toolStripSeparator15 = new ToolStripSeparator();
            this.Ts_Main_Help = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.Ts_Btn_Main_KillApplication = new ToolStripButton();
            this.statusStrip1 = new StatusStrip();
            this.Ts_Status_Lbl_1 = new ToolStripStatusLabel();
            this.Ts_Status_Lbl_2 = new ToolStripStatusLabel();
            this.Ts_Status_Lbl_3 = new ToolStripStatusLabel();
            this.Grp_Lohnbewegungen = new GroupBox();
            this.Txt_VorJahre_Lohn = new TextBox();
            this.Txt_JuengstesJahr_Lohn = new TextBox();
            this.label11 = new Label();
            this.label5 = new Label();
            this.Txt_VorJahre_Ausgezifferte = new TextBox();
            this.Txt_BuKrSaldenliste = new TextBox();
            this.label36 = new Label();
            this.Txt_AeltestesJahr_Fibu = new TextBox();
            this.Txt_VorJahre_Fibu = new TextBox();
            this.label91 = new Label();
            this.label84 = new Label();
            this.label82 = new Label();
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
            this.label51 = new Label();
            this.label25 = new Label();
            this.label49 = new Label();
            this.Txt_Timeout_Insert = new TextBox();
            this.Txt_Batchsize_Value_Insert = new TextBox();
            this.Txt_Timeout_Connect = new TextBox();
            this.label48 = new Label();
            this.label32 = new Label();
            this.Txt_Batchsize_Value_Delete = new TextBox();
            this.Txt_Timeout_Delete = new TextBox();
            this.label38 = new Label();
            this.label33 = new Label();
            this.chk_Batchsize = new CheckBox();
            this.Txt_Timeout_Batchsize = new TextBox();
            this.label41 = new Label();
            this.label34 = new Label();
            this.Txt_Timeout_Shrink = new TextBox();
            this.label39 = new Label();
            this.label42 = new Label();
            this.label40 = new Label();
            this.groupBox8 = new GroupBox();
            this.Txt_ToMain_Datapath = new TextBox();
            this.label22 = new Label();
            this.Txt_ToMain_Zmisdata = new TextBox();
            this.label24 = new Label();
            this.groupBox2 = new GroupBox();
            this.Txt_DorrinexDefault_Datapath = new TextBox();
            this.label18 = new Label();
            this.Txt_DorrinexDefault_Zmisdata = new TextBox();
            this.label20 = new Label();
            this.Grp_Pfadangaben = new GroupBox();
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
            this.Ts_Sql_Server = new ToolStripTextBox();
            this.Ts_Sql_Server_Information = new ToolStripButton();
            this.Grp_MsSQL = new GroupBox();
            this.TStrip_SQL_Main = new ToolStrip();
            this.Ts_Sql_Connect = new ToolStripButton();
            this.Ts_Sql_Connect_separator = new ToolStripSeparator();
            this.toolStripLabel2 = new ToolStripLabel();
            this.Ts_Sql_User = new ToolStripTextBox();
            this.toolStripSeparator18 = new ToolStripSeparator();
            this.toolStripLabel5 = new ToolStripLabel();
            this.Ts_Txt_SqlDB = new ToolStripComboBox();
            this.Ts_Sql_Btn_Aktualisieren = new ToolStripButton();
            this.Ts_Sql_Btn_Protokoll = new ToolStripButton();
            this.toolStripSeparator17 = new ToolStripSeparator();
            this.toolStripLabel3 = new ToolStripLabel();
            this.Ts_Cbx_Sql_Aktualisieren = new ToolStripComboBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.Ts_Sql_Btn_Datencheck = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.Ts_Sql_Optionen = new ToolStripButton();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.Ts_Sql_Btn_PowerBi = new ToolStripButton();
            this.Ts_SQL_Fabric_separator = new ToolStripSeparator();
            this.Ts_SQL_BBS = new ToolStripButton();
            this.Grp_WK = new GroupBox();
            this.Tc_Bereiche = new TabControl();
            this.TpBereichMandanten = new TabPage();
            this.groupBox10 = new GroupBox();
            this.cbx_Vorlage = new ComboBox();
            this.label10 = new Label();
            this.Ts_Wk_Lbl_OrgIdName = new Label();
            this.cbx_AddDatenbank = new ComboBox();
            this.txt_standort = new TextBox();
            this.Ts_Wk_Lbl_DorrinexDatenbank = new Label();
            this.txt_wk_password = new TextBox();
            this.txt_wk_user = new TextBox();
            this.Ts_Wk_Lbl_DorrinexPassword = new Label();
            this.Ts_Wk_Lbl_DorrinexUser = new Label();
            this.groupBox9 = new GroupBox();
            this.chk_fibu_datawarehouse = new CheckBox();
            this.groupBox5 = new GroupBox();
            this.TpBereichFibu = new TabPage();
            this.TpBereichControlling = new TabPage();
            this.TpBereichLohn = new TabPage();
            this.TpBereichEinstellungen = new TabPage();
            this.TpBereichTimeouts = new TabPage();
            this.TpBereichSystem = new TabPage();
            this.toolStripMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.Grp_Lohnbewegungen.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)this.dgv_WK_Mandanten_VonBis).BeginInit();
            this.groupBox8.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.Grp_Pfadangaben.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.Grp_Kanzlei.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.Grp_MsSQL.SuspendLayout();
            this.TStrip_SQL_Main.SuspendLayout();
            this.Grp_WK.SuspendLayout();
            this.Tc_Bereiche.SuspendLayout();
            this.TpBereichMandanten.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.TpBereichFibu.SuspendLayout();
            this.TpBereichControlling.SuspendLayout();
            this.TpBereichLohn.SuspendLayout();
            this.TpBereichEinstellungen.SuspendLayout();
            this.TpBereichTimeouts.SuspendLayout();
            this.TpBereichSystem.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = ToolStripGripStyle.Hidden;
            resources.ApplyResources(this.toolStripMain, "toolStripMain");
            this.toolStripMain.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel4,
                this.Ts_Cbx_Profile,
                this.Btn_Profil_Speichern,
                this.Btn_Profil_SpeichernUnter,
                this.Btn_Profil_Delete,
                this.toolStripLabel1,
                this.Ts_Main_Txt_Profil,
                this.toolStripSeparator1,
                this.Ts_Btn_Main_Run_Action,
                this.toolStripSeparator15,
                this.Ts_Main_Help,
                this.toolStripSeparator3,
                this.Ts_Btn_Main_KillApplication});
            this.toolStripMain.Name = "toolStripMain";
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            // 
            // Ts_Cbx_Profile
            // 
            this.Ts_Cbx_Profile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Ts_Cbx_Profile.Name = "Ts_Cbx_Profile";
            resources.ApplyResources(this.Ts_Cbx_Profile, "Ts_Cbx_Profile");
            this.Ts_Cbx_Profile.SelectedIndexChanged += new EventHandler(this.Ts_Cbx_Profile_SelectedIndexChanged);
            // 
            // Btn_Profil_Speichern
            // 
            this.Btn_Profil_Speichern.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Btn_Profil_Speichern, "Btn_Profil_Speichern");
            this.Btn_Profil_Speichern.Name = "Btn_Profil_Speichern";
            this.Btn_Profil_Speichern.Click += new EventHandler(this.Btn_Profil_Speichern_Click);
            // 
            // Btn_Profil_SpeichernUnter
            // 
            this.Btn_Profil_SpeichernUnter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Btn_Profil_SpeichernUnter, "Btn_Profil_SpeichernUnter");
            this.Btn_Profil_SpeichernUnter.Name = "Btn_Profil_SpeichernUnter";
            this.Btn_Profil_SpeichernUnter.Click += new EventHandler(this.Btn_Profil_SpeichernUnter_Click);
            // 
            // Btn_Profil_Delete
            // 
            this.Btn_Profil_Delete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Btn_Profil_Delete, "Btn_Profil_Delete");
            this.Btn_Profil_Delete.Name = "Btn_Profil_Delete";
            this.Btn_Profil_Delete.Click += new EventHandler(this.Btn_Profil_Delete_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // Ts_Main_Txt_Profil
            // 
            this.Ts_Main_Txt_Profil.BackColor = SystemColors.ButtonFace;
            this.Ts_Main_Txt_Profil.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.Ts_Main_Txt_Profil, "Ts_Main_Txt_Profil");
            this.Ts_Main_Txt_Profil.TextBox.MinimumSize = new Size(this.Ts_Main_Txt_Profil.Width, 0);
            this.Ts_Main_Txt_Profil.Margin = new Padding(5, 0, 1, 0);
            this.Ts_Main_Txt_Profil.Name = "Ts_Main_Txt_Profil";
            this.Ts_Main_Txt_Profil.ReadOnly = true;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // Ts_Btn_Main_Run_Action
            // 
            resources.ApplyResources(this.Ts_Btn_Main_Run_Action, "Ts_Btn_Main_Run_Action");
            this.Ts_Btn_Main_Run_Action.Margin = new Padding(10, 1, 0, 2);
            this.Ts_Btn_Main_Run_Action.Name = "Ts_Btn_Main_Run_Action";
            this.Ts_Btn_Main_Run_Action.Click += new EventHandler(this.Ts_Btn_Main_Run_Action_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // Ts_Main_Help
            // 
            this.Ts_Main_Help.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Ts_Main_Help, "Ts_Main_Help");
            this.Ts_Main_Help.Name = "Ts_Main_Help";
            this.Ts_Main_Help.Click += new EventHandler(this.Ts_Main_Help_Click);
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
            this.Ts_Btn_Main_KillApplication.Click += new EventHandler(this.Ts_Btn_Main_KillApplication_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.Ts_Status_Lbl_1,
                this.Ts_Status_Lbl_2,
                this.Ts_Status_Lbl_3});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // Ts_Status_Lbl_1
            // 
            resources.ApplyResources(this.Ts_Status_Lbl_1, "Ts_Status_Lbl_1");
            this.Ts_Status_Lbl_1.Name = "Ts_Status_Lbl_1";
            // 
            // Ts_Status_Lbl_2
            // 
            resources.ApplyResources(this.Ts_Status_Lbl_2, "Ts_Status_Lbl_2");
            this.Ts_Status_Lbl_2.Margin = new Padding(30, 3, 0, 2);
            this.Ts_Status_Lbl_2.Name = "Ts_Status_Lbl_2";
            // 
            // Ts_Status_Lbl_3
            // 
            resources.ApplyResources(this.Ts_Status_Lbl_3, "Ts_Status_Lbl_3");
            this.Ts_Status_Lbl_3.Name = "Ts_Status_Lbl_3";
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
            this.Txt_VorJahre_Lohn.TextChanged += new EventHandler(this.Txt_VorJahre_Lohn_TextChanged);
            this.Txt_VorJahre_Lohn.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // Txt_JuengstesJahr_Lohn
            // 
            resources.ApplyResources(this.Txt_JuengstesJahr_Lohn, "Txt_JuengstesJahr_Lohn");
            this.Txt_JuengstesJahr_Lohn.Name = "Txt_JuengstesJahr_Lohn";
            this.Txt_JuengstesJahr_Lohn.ReadOnly = true;
            this.Txt_JuengstesJahr_Lohn.TextChanged += new EventHandler(this.Txt_JuengstesJahr_Lohn_TextChanged);
            this.Txt_JuengstesJahr_Lohn.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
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
            // Txt_VorJahre_Ausgezifferte
            // 
            resources.ApplyResources(this.Txt_VorJahre_Ausgezifferte, "Txt_VorJahre_Ausgezifferte");
            this.Txt_VorJahre_Ausgezifferte.Name = "Txt_VorJahre_Ausgezifferte";
            this.Txt_VorJahre_Ausgezifferte.TextChanged += new EventHandler(this.Txt_VorJahre_Ausgezifferte_TextChanged);
            this.Txt_VorJahre_Ausgezifferte.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // Txt_BuKrSaldenliste
            // 
            resources.ApplyResources(this.Txt_BuKrSaldenliste, "Txt_BuKrSaldenliste");
            this.Txt_BuKrSaldenliste.Name = "Txt_BuKrSaldenliste";
            this.Txt_BuKrSaldenliste.TextChanged += new EventHandler(this.Txt_BuKrSaldenliste_TextChanged_1);
            this.Txt_BuKrSaldenliste.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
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
            this.Txt_AeltestesJahr_Fibu.TextChanged += new EventHandler(this.Txt_AeltestesJahr_TextChanged);
            this.Txt_AeltestesJahr_Fibu.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // Txt_VorJahre_Fibu
            // 
            resources.ApplyResources(this.Txt_VorJahre_Fibu, "Txt_VorJahre_Fibu");
            this.Txt_VorJahre_Fibu.Name = "Txt_VorJahre_Fibu";
            this.Txt_VorJahre_Fibu.TextChanged += new EventHandler(this.Txt_VorJahre_TextChanged);
            this.Txt_VorJahre_Fibu.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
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
            this.dgv_WK_Mandanten_VonBis.BackgroundColor = SystemColors.ButtonFace;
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
            this.Btn_Wk_Mandantenauswahl.BackColor = SystemColors.ButtonHighlight;
            resources.ApplyResources(this.Btn_Wk_Mandantenauswahl, "Btn_Wk_Mandantenauswahl");
            this.Btn_Wk_Mandantenauswahl.Name = "Btn_Wk_Mandantenauswahl";
            this.Btn_Wk_Mandantenauswahl.UseVisualStyleBackColor = false;
            this.Btn_Wk_Mandantenauswahl.Click += new EventHandler(this.Btn_Wk_Mandantenauswahl_Click);
            // 
            // Opt_Automatik_Mandanten_Alle
            // 
            resources.ApplyResources(this.Opt_Automatik_Mandanten_Alle, "Opt_Automatik_Mandanten_Alle");
            this.Opt_Automatik_Mandanten_Alle.Name = "Opt_Automatik_Mandanten_Alle";
            this.Opt_Automatik_Mandanten_Alle.TabStop = true;
            this.Opt_Automatik_Mandanten_Alle.UseVisualStyleBackColor = true;
            this.Opt_Automatik_Mandanten_Alle.CheckedChanged += new EventHandler(this.Opt_Automatik_Mandanten_Alle_CheckedChanged);
            // 
            // Opt_Automatik_Mandanten_Auswahl
            // 
            resources.ApplyResources(this.Opt_Automatik_Mandanten_Auswahl, "Opt_Automatik_Mandanten_Auswahl");
            this.Opt_Automatik_Mandanten_Auswahl.Name = "Opt_Automatik_Mandanten_Auswahl";
            this.Opt_Automatik_Mandanten_Auswahl.TabStop = true;
            this.Opt_Automatik_Mandanten_Auswahl.UseVisualStyleBackColor = true;
            this.Opt_Automatik_Mandanten_Auswahl.CheckedChanged += new EventHandler(this.Opt_Automatik_Mandanten_Auswahl_CheckedChanged);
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
            this.Chk_Auto_Mandant.CheckedChanged += new EventHandler(this.Chk_Auto_Mandant_CheckedChanged);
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
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // Txt_Timeout_Insert
            // 
            resources.ApplyResources(this.Txt_Timeout_Insert, "Txt_Timeout_Insert");
            this.Txt_Timeout_Insert.Name = "Txt_Timeout_Insert";
            this.Txt_Timeout_Insert.TextChanged += new EventHandler(this.Txt_Timeout_Insert_TextChanged);
            this.Txt_Timeout_Insert.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // Txt_Batchsize_Value_Insert
            // 
            resources.ApplyResources(this.Txt_Batchsize_Value_Insert, "Txt_Batchsize_Value_Insert");
            this.Txt_Batchsize_Value_Insert.Name = "Txt_Batchsize_Value_Insert";
            this.Txt_Batchsize_Value_Insert.TextChanged += new EventHandler(this.Txt_Batchsize_Value_Insert_TextChanged);
            // 
            // Txt_Timeout_Connect
            // 
            resources.ApplyResources(this.Txt_Timeout_Connect, "Txt_Timeout_Connect");
            this.Txt_Timeout_Connect.Name = "Txt_Timeout_Connect";
            this.Txt_Timeout_Connect.TextChanged += new EventHandler(this.Txt_Timeout_Connect_TextChanged);
            this.Txt_Timeout_Connect.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // Txt_Batchsize_Value_Delete
            // 
            resources.ApplyResources(this.Txt_Batchsize_Value_Delete, "Txt_Batchsize_Value_Delete");
            this.Txt_Batchsize_Value_Delete.Name = "Txt_Batchsize_Value_Delete";
            this.Txt_Batchsize_Value_Delete.TextChanged += new EventHandler(this.Txt_Batchsize_Value_Delete_TextChanged);
            this.Txt_Batchsize_Value_Delete.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // Txt_Timeout_Delete
            // 
            resources.ApplyResources(this.Txt_Timeout_Delete, "Txt_Timeout_Delete");
            this.Txt_Timeout_Delete.Name = "Txt_Timeout_Delete";
            this.Txt_Timeout_Delete.TextChanged += new EventHandler(this.Txt_Timeout_Delete_TextChanged);
            this.Txt_Timeout_Delete.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // chk_Batchsize
            // 
            resources.ApplyResources(this.chk_Batchsize, "chk_Batchsize");
            this.chk_Batchsize.Name = "chk_Batchsize";
            this.chk_Batchsize.UseVisualStyleBackColor = true;
            this.chk_Batchsize.CheckedChanged += new EventHandler(this.chk_Batchsize_CheckedChanged);
            // 
            // Txt_Timeout_Batchsize
            // 
            resources.ApplyResources(this.Txt_Timeout_Batchsize, "Txt_Timeout_Batchsize");
            this.Txt_Timeout_Batchsize.Name = "Txt_Timeout_Batchsize";
            this.Txt_Timeout_Batchsize.TextChanged += new EventHandler(this.Txt_Timeout_Batchsize_TextChanged);
            this.Txt_Timeout_Batchsize.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // Txt_Timeout_Shrink
            // 
            resources.ApplyResources(this.Txt_Timeout_Shrink, "Txt_Timeout_Shrink");
            this.Txt_Timeout_Shrink.Name = "Txt_Timeout_Shrink";
            this.Txt_Timeout_Shrink.TextChanged += new EventHandler(this.Txt_Timeout_Shrink_TextChanged);
            this.Txt_Timeout_Shrink.KeyPress += new KeyPressEventHandler(this.TxtNummer_KeyPress);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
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
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.Txt_ToMain_Datapath);
            this.groupBox8.Controls.Add(this.label22);
            this.groupBox8.Controls.Add(this.Txt_ToMain_Zmisdata);
            this.groupBox8.Controls.Add(this.label24);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // Txt_ToMain_Datapath
            // 
            resources.ApplyResources(this.Txt_ToMain_Datapath, "Txt_ToMain_Datapath");
            this.Txt_ToMain_Datapath.Name = "Txt_ToMain_Datapath";
            this.Txt_ToMain_Datapath.ReadOnly = true;
            this.Txt_ToMain_Datapath.TabStop = false;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // Txt_ToMain_Zmisdata
            // 
            resources.ApplyResources(this.Txt_ToMain_Zmisdata, "Txt_ToMain_Zmisdata");
            this.Txt_ToMain_Zmisdata.Name = "Txt_ToMain_Zmisdata";
            this.Txt_ToMain_Zmisdata.ReadOnly = true;
            this.Txt_ToMain_Zmisdata.TabStop = false;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Txt_DorrinexDefault_Datapath);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.Txt_DorrinexDefault_Zmisdata);
            this.groupBox2.Controls.Add(this.label20);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // Txt_DorrinexDefault_Datapath
            // 
            resources.ApplyResources(this.Txt_DorrinexDefault_Datapath, "Txt_DorrinexDefault_Datapath");
            this.Txt_DorrinexDefault_Datapath.Name = "Txt_DorrinexDefault_Datapath";
            this.Txt_DorrinexDefault_Datapath.ReadOnly = true;
            this.Txt_DorrinexDefault_Datapath.TabStop = false;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // Txt_DorrinexDefault_Zmisdata
            // 
            resources.ApplyResources(this.Txt_DorrinexDefault_Zmisdata, "Txt_DorrinexDefault_Zmisdata");
            this.Txt_DorrinexDefault_Zmisdata.Name = "Txt_DorrinexDefault_Zmisdata";
            this.Txt_DorrinexDefault_Zmisdata.ReadOnly = true;
            this.Txt_DorrinexDefault_Zmisdata.TabStop = false;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // Grp_Pfadangaben
            // 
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
            this.Btn_Logfile_Ablage.Click += new EventHandler(this.Btn_Logfile_Ablage_Click);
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
            this.lbl_PowerBiAblage.DoubleClick += new EventHandler(this.lbl_PowerBiAblage_DoubleClick);
            // 
            // Btn_PowerBI_Ablage
            // 
            resources.ApplyResources(this.Btn_PowerBI_Ablage, "Btn_PowerBI_Ablage");
            this.Btn_PowerBI_Ablage.Name = "Btn_PowerBI_Ablage";
            this.Btn_PowerBI_Ablage.UseVisualStyleBackColor = true;
            this.Btn_PowerBI_Ablage.Click += new EventHandler(this.Btn_PowerBI_Ablage_Click);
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
            this.Btn_Dorrinex_DataPath.Click += new EventHandler(this.Btn_Dorrinex_DataPath_Click);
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
            // Ts_Sql_Server
            // 
            this.Ts_Sql_Server.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.Ts_Sql_Server, "Ts_Sql_Server");
            this.Ts_Sql_Server.TextBox.MinimumSize = new Size(this.Ts_Sql_Server.Width, 0);
            this.Ts_Sql_Server.Name = "Ts_Sql_Server";
            this.Ts_Sql_Server.ReadOnly = true;
            this.Ts_Sql_Server.TextChanged += new EventHandler(this.Ts_Sql_Server_TextChanged);
            // 
            // Ts_Sql_Server_Information
            // 
            this.Ts_Sql_Server_Information.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Ts_Sql_Server_Information, "Ts_Sql_Server_Information");
            this.Ts_Sql_Server_Information.Name = "Ts_Sql_Server_Information";
            this.Ts_Sql_Server_Information.Click += new EventHandler(this.btn_SqlServer_information_Click);
            // 
            // Grp_MsSQL
            // 
            this.Grp_MsSQL.Controls.Add(this.groupBox6);
            this.Grp_MsSQL.Controls.Add(this.groupBox1);
            this.Grp_MsSQL.Controls.Add(this.TStrip_SQL_Main);
            this.Grp_MsSQL.Controls.Add(this.groupBox15);
            this.Grp_MsSQL.Controls.Add(this.groupBox4);
            this.Grp_MsSQL.Controls.Add(this.groupBox7);
            this.Grp_MsSQL.Controls.Add(this.Grp_Kanzlei);
            resources.ApplyResources(this.Grp_MsSQL, "Grp_MsSQL");
            this.Grp_MsSQL.Name = "Grp_MsSQL";
            this.Grp_MsSQL.TabStop = false;
            // 
            // TStrip_SQL_Main
            // 
            this.TStrip_SQL_Main.GripStyle = ToolStripGripStyle.Hidden;
            this.TStrip_SQL_Main.Items.AddRange(new ToolStripItem[] {
                this.Ts_Sql_Connect,
                this.Ts_Sql_Connect_separator,
                this.toolStripLabel2,
                this.Ts_Sql_User,
                this.toolStripSeparator18,
                this.toolStripLabel5,
                this.Ts_Sql_Server,
                this.Ts_Sql_Server_Information,
                this.Ts_Txt_SqlDB,
                this.Ts_Sql_Btn_Aktualisieren,
                this.Ts_Sql_Btn_Protokoll,
                this.toolStripSeparator17,
                this.toolStripLabel3,
                this.Ts_Cbx_Sql_Aktualisieren,
                this.toolStripSeparator2,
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
            // Ts_Sql_Connect
            // 
            this.Ts_Sql_Connect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Ts_Sql_Connect, "Ts_Sql_Connect");
            this.Ts_Sql_Connect.Name = "Ts_Sql_Connect";
            this.Ts_Sql_Connect.Click += new EventHandler(this.Ts_Sql_Connect_Click);
            // 
            // Ts_Sql_Connect_separator
            // 
            this.Ts_Sql_Connect_separator.Name = "Ts_Sql_Connect_separator";
            resources.ApplyResources(this.Ts_Sql_Connect_separator, "Ts_Sql_Connect_separator");
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // Ts_Sql_User
            // 
            this.Ts_Sql_User.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.Ts_Sql_User, "Ts_Sql_User");
            this.Ts_Sql_User.TextBox.MinimumSize = new Size(this.Ts_Sql_User.Width, 0);
            this.Ts_Sql_User.Name = "Ts_Sql_User";
            this.Ts_Sql_User.ReadOnly = true;
            this.Ts_Sql_User.TextChanged += new EventHandler(this.Ts_Sql_User_TextChanged);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Name = "toolStripLabel5";
            resources.ApplyResources(this.toolStripLabel5, "toolStripLabel5");
            // 
            // Ts_Txt_SqlDB
            // 
            this.Ts_Txt_SqlDB.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.Ts_Txt_SqlDB, "Ts_Txt_SqlDB");
            this.Ts_Txt_SqlDB.Name = "Ts_Txt_SqlDB";
            this.Ts_Txt_SqlDB.SelectedIndexChanged += new EventHandler(this.Ts_Txt_SqlDB_SelectedIndexChanged);
            this.Ts_Txt_SqlDB.TextChanged += new EventHandler(this.Ts_Txt_SqlDB_TextChanged);
            // 
            // Ts_Sql_Btn_Aktualisieren
            // 
            this.Ts_Sql_Btn_Aktualisieren.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Ts_Sql_Btn_Aktualisieren, "Ts_Sql_Btn_Aktualisieren");
            this.Ts_Sql_Btn_Aktualisieren.Name = "Ts_Sql_Btn_Aktualisieren";
            this.Ts_Sql_Btn_Aktualisieren.Click += new EventHandler(this.Ts_Sql_Btn_Aktualisieren_Click);
            // 
            // Ts_Sql_Btn_Protokoll
            // 
            this.Ts_Sql_Btn_Protokoll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Ts_Sql_Btn_Protokoll, "Ts_Sql_Btn_Protokoll");
            this.Ts_Sql_Btn_Protokoll.Name = "Ts_Sql_Btn_Protokoll";
            this.Ts_Sql_Btn_Protokoll.Click += new EventHandler(this.Ts_Sql_Btn_Protokoll_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            // 
            // Ts_Cbx_Sql_Aktualisieren
            // 
            this.Ts_Cbx_Sql_Aktualisieren.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Ts_Cbx_Sql_Aktualisieren.Name = "Ts_Cbx_Sql_Aktualisieren";
            resources.ApplyResources(this.Ts_Cbx_Sql_Aktualisieren, "Ts_Cbx_Sql_Aktualisieren");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // Ts_Sql_Btn_Datencheck
            // 
            this.Ts_Sql_Btn_Datencheck.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Ts_Sql_Btn_Datencheck, "Ts_Sql_Btn_Datencheck");
            this.Ts_Sql_Btn_Datencheck.Name = "Ts_Sql_Btn_Datencheck";
            this.Ts_Sql_Btn_Datencheck.Click += new EventHandler(this.Ts_Sql_Btn_Datencheck_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // Ts_Sql_Optionen
            // 
            this.Ts_Sql_Optionen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Ts_Sql_Optionen, "Ts_Sql_Optionen");
            this.Ts_Sql_Optionen.Name = "Ts_Sql_Optionen";
            this.Ts_Sql_Optionen.Click += new EventHandler(this.Ts_Sql_Optionen_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // Ts_Sql_Btn_PowerBi
            // 
            this.Ts_Sql_Btn_PowerBi.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Ts_Sql_Btn_PowerBi, "Ts_Sql_Btn_PowerBi");
            this.Ts_Sql_Btn_PowerBi.Name = "Ts_Sql_Btn_PowerBi";
            this.Ts_Sql_Btn_PowerBi.Click += new EventHandler(this.Ts_Sql_Btn_PowerBi_Click);
            // 
            // Ts_SQL_Fabric_separator
            // 
            this.Ts_SQL_Fabric_separator.Name = "Ts_SQL_Fabric_separator";
            resources.ApplyResources(this.Ts_SQL_Fabric_separator, "Ts_SQL_Fabric_separator");
            // 
            // Ts_SQL_BBS
            // 
            this.Ts_SQL_BBS.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Ts_SQL_BBS, "Ts_SQL_BBS");
            this.Ts_SQL_BBS.Name = "Ts_SQL_BBS";
            this.Ts_SQL_BBS.Click += new EventHandler(this.Ts_SQL_BBS_Click);
            // 
            // Grp_WK
            // 
            this.Grp_WK.Controls.Add(this.Tc_Bereiche);
            resources.ApplyResources(this.Grp_WK, "Grp_WK");
            this.Grp_WK.Name = "Grp_WK";
            this.Grp_WK.TabStop = false;
            // 
            // Tc_Bereiche
            // 
            this.Tc_Bereiche.Controls.Add(this.TpBereichMandanten);
            this.Tc_Bereiche.Controls.Add(this.TpBereichFibu);
            this.Tc_Bereiche.Controls.Add(this.TpBereichControlling);
            this.Tc_Bereiche.Controls.Add(this.TpBereichLohn);
            this.Tc_Bereiche.Controls.Add(this.TpBereichEinstellungen);
            this.Tc_Bereiche.Controls.Add(this.TpBereichTimeouts);
            this.Tc_Bereiche.Controls.Add(this.TpBereichSystem);
            resources.ApplyResources(this.Tc_Bereiche, "Tc_Bereiche");
            this.Tc_Bereiche.Name = "Tc_Bereiche";
            this.Tc_Bereiche.SelectedIndex = 0;
            // 
            // TpBereichMandanten
            // 
            this.TpBereichMandanten.BackColor = SystemColors.ButtonFace;
            this.TpBereichMandanten.Controls.Add(this.groupBox10);
            this.TpBereichMandanten.Controls.Add(this.groupBox9);
            this.TpBereichMandanten.Controls.Add(this.groupBox5);
            this.TpBereichMandanten.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.TpBereichMandanten, "TpBereichMandanten");
            this.TpBereichMandanten.Name = "TpBereichMandanten";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.cbx_Vorlage);
            this.groupBox10.Controls.Add(this.label10);
            this.groupBox10.Controls.Add(this.Ts_Wk_Lbl_OrgIdName);
            this.groupBox10.Controls.Add(this.cbx_AddDatenbank);
            this.groupBox10.Controls.Add(this.txt_standort);
            this.groupBox10.Controls.Add(this.Ts_Wk_Lbl_DorrinexDatenbank);
            this.groupBox10.Controls.Add(this.txt_wk_password);
            this.groupBox10.Controls.Add(this.txt_wk_user);
            this.groupBox10.Controls.Add(this.Ts_Wk_Lbl_DorrinexPassword);
            this.groupBox10.Controls.Add(this.Ts_Wk_Lbl_DorrinexUser);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // cbx_Vorlage
            // 
            this.cbx_Vorlage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbx_Vorlage.FormattingEnabled = true;
            resources.ApplyResources(this.cbx_Vorlage, "cbx_Vorlage");
            this.cbx_Vorlage.Name = "cbx_Vorlage";
            this.cbx_Vorlage.SelectedIndexChanged += new EventHandler(this.cbx_Vorlage_SelectedIndexChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // Ts_Wk_Lbl_OrgIdName
            // 
            resources.ApplyResources(this.Ts_Wk_Lbl_OrgIdName, "Ts_Wk_Lbl_OrgIdName");
            this.Ts_Wk_Lbl_OrgIdName.Name = "Ts_Wk_Lbl_OrgIdName";
            // 
            // cbx_AddDatenbank
            // 
            this.cbx_AddDatenbank.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbx_AddDatenbank.FormattingEnabled = true;
            resources.ApplyResources(this.cbx_AddDatenbank, "cbx_AddDatenbank");
            this.cbx_AddDatenbank.Name = "cbx_AddDatenbank";
            // 
            // txt_standort
            // 
            resources.ApplyResources(this.txt_standort, "txt_standort");
            this.txt_standort.Name = "txt_standort";
            this.txt_standort.TextChanged += new EventHandler(this.Ts_Wk_Txt_OrgIdName_TextChanged);
            // 
            // Ts_Wk_Lbl_DorrinexDatenbank
            // 
            resources.ApplyResources(this.Ts_Wk_Lbl_DorrinexDatenbank, "Ts_Wk_Lbl_DorrinexDatenbank");
            this.Ts_Wk_Lbl_DorrinexDatenbank.Name = "Ts_Wk_Lbl_DorrinexDatenbank";
            // 
            // txt_wk_password
            // 
            resources.ApplyResources(this.txt_wk_password, "txt_wk_password");
            this.txt_wk_password.Name = "txt_wk_password";
            this.txt_wk_password.UseSystemPasswordChar = true;
            this.txt_wk_password.TextChanged += new EventHandler(this.Ts_Wk_Txt_DorrinexPassword_TextChanged);
            // 
            // txt_wk_user
            // 
            this.txt_wk_user.CharacterCasing = CharacterCasing.Upper;
            resources.ApplyResources(this.txt_wk_user, "txt_wk_user");
            this.txt_wk_user.Name = "txt_wk_user";
            this.txt_wk_user.TextChanged += new EventHandler(this.Ts_Wk_Txt_DorrinexUser_TextChanged);
            // 
            // Ts_Wk_Lbl_DorrinexPassword
            // 
            resources.ApplyResources(this.Ts_Wk_Lbl_DorrinexPassword, "Ts_Wk_Lbl_DorrinexPassword");
            this.Ts_Wk_Lbl_DorrinexPassword.Name = "Ts_Wk_Lbl_DorrinexPassword";
            // 
            // Ts_Wk_Lbl_DorrinexUser
            // 
            resources.ApplyResources(this.Ts_Wk_Lbl_DorrinexUser, "Ts_Wk_Lbl_DorrinexUser");
            this.Ts_Wk_Lbl_DorrinexUser.Name = "Ts_Wk_Lbl_DorrinexUser";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.chk_fibu_datawarehouse);
            this.groupBox9.Controls.Add(this.Chk_Auto_Kanzlei);
            this.groupBox9.Controls.Add(this.Chk_Tax_Elster);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // chk_fibu_datawarehouse
            // 
            resources.ApplyResources(this.chk_fibu_datawarehouse, "chk_fibu_datawarehouse");
            this.chk_fibu_datawarehouse.Name = "chk_fibu_datawarehouse";
            this.chk_fibu_datawarehouse.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.Chk_Auto_Mandant);
            this.groupBox5.Controls.Add(this.Cbx_AktiveMandanten);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // TpBereichFibu
            // 
            this.TpBereichFibu.BackColor = SystemColors.ButtonFace;
            this.TpBereichFibu.Controls.Add(this.Chk_Kost2_Bewegungen);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Kost1);
            this.TpBereichFibu.Controls.Add(this.Txt_VorJahre_Ausgezifferte);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Kost2);
            this.TpBereichFibu.Controls.Add(this.Chk_BilanzGuv);
            this.TpBereichFibu.Controls.Add(this.Txt_BuKrSaldenliste);
            this.TpBereichFibu.Controls.Add(this.Chk_Kost1_Bewegungen);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Kblatt_Debitoren);
            this.TpBereichFibu.Controls.Add(this.label36);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_SslZkd);
            this.TpBereichFibu.Controls.Add(this.Txt_AeltestesJahr_Fibu);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Sachkonten);
            this.TpBereichFibu.Controls.Add(this.Txt_VorJahre_Fibu);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Ausgez_Kreditoren);
            this.TpBereichFibu.Controls.Add(this.label91);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Unterkonten);
            this.TpBereichFibu.Controls.Add(this.label84);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Op_Kreditoren);
            this.TpBereichFibu.Controls.Add(this.label82);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Debitoren);
            this.TpBereichFibu.Controls.Add(this.Cbx_Kostaufteilung);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Ausgez_Debitoren);
            this.TpBereichFibu.Controls.Add(this.label37);
            this.TpBereichFibu.Controls.Add(this.label83);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Kreditoren);
            this.TpBereichFibu.Controls.Add(this.Cbx_Expandieren);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Op_Debitoren);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Kblatt_Sachkonten);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Salden_Kreditoren);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Kblatt_Kreditoren);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Salden_Debitoren);
            this.TpBereichFibu.Controls.Add(this.Chk_Auto_Salden_Sachkonten);
            resources.ApplyResources(this.TpBereichFibu, "TpBereichFibu");
            this.TpBereichFibu.Name = "TpBereichFibu";
            // 
            // TpBereichControlling
            // 
            this.TpBereichControlling.BackColor = SystemColors.ButtonFace;
            this.TpBereichControlling.Location = new Point(4, 22);
            this.TpBereichControlling.Name = "TpBereichControlling";
            this.TpBereichControlling.Padding = new Padding(3);
            this.TpBereichControlling.Size = new Size(200, 100);
            this.TpBereichControlling.TabIndex = 1;
            this.TpBereichControlling.Text = "Controlling";
            this.grpVariante = new GroupBox();
            this.rdoSME = new RadioButton();
            this.rdoTAX = new RadioButton();
            this.grpKostkreise = new GroupBox();
            this.chkKost1 = new CheckBox();
            this.chkKost2 = new CheckBox();
            this.grpIps = new GroupBox();
            this.chkAlleIps = new CheckBox();
            this.clbIps = new CheckedListBox();
            this.grpPlanjahre = new GroupBox();
            this.chkAlleJahre = new CheckBox();
            this.clbPlanjahre = new CheckedListBox();
            this.grpAlternativplaene = new GroupBox();
            this.chkAlleAlternativplaene = new CheckBox();
            this.clbAlternativplaene = new CheckedListBox();
            this.chkAndereProjekteIgnorieren = new CheckBox();
            this.grpAndereProjekte = new GroupBox();
            this.grpVariante.SuspendLayout();
            this.grpKostkreise.SuspendLayout();
            this.grpIps.SuspendLayout();
            this.grpPlanjahre.SuspendLayout();
            this.grpAlternativplaene.SuspendLayout();
            this.grpAndereProjekte.SuspendLayout();
            // 
            // grpVariante
            // 
            this.grpVariante.Controls.Add(this.rdoSME);
            this.grpVariante.Controls.Add(this.rdoTAX);
            this.grpVariante.Location = new Point(10, 12);
            this.grpVariante.Name = "grpVariante";
            this.grpVariante.Size = new Size(200, 77);
            this.grpVariante.TabIndex = 0;
            this.grpVariante.TabStop = false;
            this.grpVariante.Text = "Variante";
            // 
            // rdoTAX
            // 
            this.rdoTAX.AutoSize = true;
            this.rdoTAX.Location = new Point(10, 26);
            this.rdoTAX.Name = "rdoTAX";
            this.rdoTAX.Size = new Size(98, 17);
            this.rdoTAX.TabIndex = 0;
            this.rdoTAX.Text = "Standard (TAX)";
            this.rdoTAX.UseVisualStyleBackColor = true;
            // 
            // rdoSME
            // 
            this.rdoSME.AutoSize = true;
            this.rdoSME.Location = new Point(10, 46);
            this.rdoSME.Name = "rdoSME";
            this.rdoSME.Size = new Size(97, 17);
            this.rdoSME.TabIndex = 1;
            this.rdoSME.Text = "Premium (SME)";
            this.rdoSME.UseVisualStyleBackColor = true;
            // 
            // grpKostkreise
            // 
            this.grpKostkreise.Controls.Add(this.chkKost1);
            this.grpKostkreise.Controls.Add(this.chkKost2);
            this.grpKostkreise.Location = new Point(10, 91);
            this.grpKostkreise.Name = "grpKostkreise";
            this.grpKostkreise.Size = new Size(200, 50);
            this.grpKostkreise.TabIndex = 1;
            this.grpKostkreise.TabStop = false;
            this.grpKostkreise.Text = "Kostkreise";
            // 
            // chkKost1
            // 
            this.chkKost1.AutoSize = true;
            this.chkKost1.Location = new Point(10, 22);
            this.chkKost1.Name = "chkKost1";
            this.chkKost1.Size = new Size(56, 17);
            this.chkKost1.TabIndex = 0;
            this.chkKost1.Text = "Kost 1";
            this.chkKost1.UseVisualStyleBackColor = true;
            this.chkKost1.CheckedChanged += new EventHandler(this.chkKost_CheckedChanged);
            // 
            // chkKost2
            // 
            this.chkKost2.AutoSize = true;
            this.chkKost2.Location = new Point(78, 22);
            this.chkKost2.Name = "chkKost2";
            this.chkKost2.Size = new Size(56, 17);
            this.chkKost2.TabIndex = 1;
            this.chkKost2.Text = "Kost 2";
            this.chkKost2.UseVisualStyleBackColor = true;
            this.chkKost2.CheckedChanged += new EventHandler(this.chkKost_CheckedChanged);
            // 
            // grpIps
            // 
            this.grpIps.Controls.Add(this.chkAlleIps);
            this.grpIps.Controls.Add(this.clbIps);
            this.grpIps.Location = new Point(220, 12);
            this.grpIps.Name = "grpIps";
            this.grpIps.Size = new Size(163, 191);
            this.grpIps.TabIndex = 3;
            this.grpIps.TabStop = false;
            this.grpIps.Text = "Ausprägungen";
            // 
            // chkAlleIps
            // 
            this.chkAlleIps.AutoSize = true;
            this.chkAlleIps.Location = new Point(10, 22);
            this.chkAlleIps.Name = "chkAlleIps";
            this.chkAlleIps.Size = new Size(63, 17);
            this.chkAlleIps.TabIndex = 0;
            this.chkAlleIps.Text = "Alle Ausprägungen";
            this.chkAlleIps.UseVisualStyleBackColor = true;
            this.chkAlleIps.CheckedChanged += new EventHandler(this.chkAlleIps_CheckedChanged);
            // 
            // clbIps
            // 
            this.clbIps.CheckOnClick = true;
            this.clbIps.IntegralHeight = false;
            this.clbIps.FormattingEnabled = true;
            this.clbIps.Location = new Point(10, 42);
            this.clbIps.Name = "clbIps";
            this.clbIps.Size = new Size(143, 139);
            this.clbIps.TabIndex = 1;
            this.clbIps.ItemCheck += new ItemCheckEventHandler(this.clbIps_ItemCheck);
            // 
            // grpPlanjahre
            // 
            this.grpPlanjahre.Controls.Add(this.chkAlleJahre);
            this.grpPlanjahre.Controls.Add(this.clbPlanjahre);
            this.grpPlanjahre.Location = new Point(393, 12);
            this.grpPlanjahre.Name = "grpPlanjahre";
            this.grpPlanjahre.Size = new Size(163, 191);
            this.grpPlanjahre.TabIndex = 4;
            this.grpPlanjahre.TabStop = false;
            this.grpPlanjahre.Text = "Wirtschaftsjahre";
            // 
            // chkAlleJahre
            // 
            this.chkAlleJahre.AutoSize = true;
            this.chkAlleJahre.Location = new Point(10, 22);
            this.chkAlleJahre.Name = "chkAlleJahre";
            this.chkAlleJahre.Size = new Size(72, 17);
            this.chkAlleJahre.TabIndex = 0;
            this.chkAlleJahre.Text = "Alle Jahre";
            this.chkAlleJahre.UseVisualStyleBackColor = true;
            this.chkAlleJahre.CheckedChanged += new EventHandler(this.chkAlleJahre_CheckedChanged);
            // 
            // clbPlanjahre
            // 
            this.clbPlanjahre.CheckOnClick = true;
            this.clbPlanjahre.IntegralHeight = false;
            this.clbPlanjahre.FormattingEnabled = true;
            this.clbPlanjahre.Location = new Point(10, 42);
            this.clbPlanjahre.Name = "clbPlanjahre";
            this.clbPlanjahre.Size = new Size(143, 139);
            this.clbPlanjahre.TabIndex = 1;
            this.clbPlanjahre.ItemCheck += new ItemCheckEventHandler(this.clbPlanjahre_ItemCheck);
            // 
            // grpAlternativplaene
            // 
            this.grpAlternativplaene.Controls.Add(this.chkAlleAlternativplaene);
            this.grpAlternativplaene.Controls.Add(this.clbAlternativplaene);
            this.grpAlternativplaene.Location = new Point(566, 12);
            this.grpAlternativplaene.Name = "grpAlternativplaene";
            this.grpAlternativplaene.Size = new Size(163, 191);
            this.grpAlternativplaene.TabIndex = 5;
            this.grpAlternativplaene.TabStop = false;
            this.grpAlternativplaene.Text = "Alternativpläne";
            // 
            // chkAlleAlternativplaene
            // 
            this.chkAlleAlternativplaene.AutoSize = true;
            this.chkAlleAlternativplaene.Location = new Point(10, 22);
            this.chkAlleAlternativplaene.Name = "chkAlleAlternativplaene";
            this.chkAlleAlternativplaene.Size = new Size(116, 17);
            this.chkAlleAlternativplaene.TabIndex = 0;
            this.chkAlleAlternativplaene.Text = "Alle Alternativpläne";
            this.chkAlleAlternativplaene.UseVisualStyleBackColor = true;
            this.chkAlleAlternativplaene.CheckedChanged += new EventHandler(this.chkAlleAlternativplaene_CheckedChanged);
            // 
            // clbAlternativplaene
            // 
            this.clbAlternativplaene.CheckOnClick = true;
            this.clbAlternativplaene.IntegralHeight = false;
            this.clbAlternativplaene.FormattingEnabled = true;
            this.clbAlternativplaene.Location = new Point(10, 42);
            this.clbAlternativplaene.Name = "clbAlternativplaene";
            this.clbAlternativplaene.Size = new Size(143, 139);
            this.clbAlternativplaene.TabIndex = 1;
            this.clbAlternativplaene.ItemCheck += new ItemCheckEventHandler(this.clbAlternativplaene_ItemCheck);
            // 
            // chkAndereProjekteIgnorieren
            // 
            this.chkAndereProjekteIgnorieren.AutoSize = true;
            this.chkAndereProjekteIgnorieren.Location = new Point(10, 28);
            this.chkAndereProjekteIgnorieren.Name = "chkAndereProjekteIgnorieren";
            this.chkAndereProjekteIgnorieren.Size = new Size(151, 17);
            this.chkAndereProjekteIgnorieren.TabIndex = 0;
            this.chkAndereProjekteIgnorieren.Text = "Andere Projekte ignorieren";
            this.chkAndereProjekteIgnorieren.UseVisualStyleBackColor = true;
            this.chkAndereProjekteIgnorieren.CheckedChanged += new EventHandler(this.chkAndereProjekteIgnorieren_CheckedChanged);
            // 
            // grpAndereProjekte
            // 
            this.grpAndereProjekte.Controls.Add(this.chkAndereProjekteIgnorieren);
            this.grpAndereProjekte.Location = new Point(10, 143);
            this.grpAndereProjekte.Name = "grpAndereProjekte";
            this.grpAndereProjekte.Size = new Size(200, 60);
            this.grpAndereProjekte.TabIndex = 2;
            this.grpAndereProjekte.TabStop = false;
            this.grpAndereProjekte.Text = "Sonstiges";
            this.TpBereichControlling.Controls.Add(this.grpVariante);
            this.TpBereichControlling.Controls.Add(this.grpKostkreise);
            this.TpBereichControlling.Controls.Add(this.grpAndereProjekte);
            this.TpBereichControlling.Controls.Add(this.grpIps);
            this.TpBereichControlling.Controls.Add(this.grpPlanjahre);
            this.TpBereichControlling.Controls.Add(this.grpAlternativplaene);
            this.grpVariante.ResumeLayout(false);
            this.grpVariante.PerformLayout();
            this.grpKostkreise.ResumeLayout(false);
            this.grpKostkreise.PerformLayout();
            this.grpIps.ResumeLayout(false);
            this.grpIps.PerformLayout();
            this.grpPlanjahre.ResumeLayout(false);
            this.grpPlanjahre.PerformLayout();
            this.grpAlternativplaene.ResumeLayout(false);
            this.grpAlternativplaene.PerformLayout();
            this.grpAndereProjekte.ResumeLayout(false);
            this.grpAndereProjekte.PerformLayout();
            // 
            // TpBereichLohn
            // 
            this.TpBereichLohn.BackColor = SystemColors.ButtonFace;
            this.TpBereichLohn.Controls.Add(this.Grp_Lohnbewegungen);
            this.TpBereichLohn.Controls.Add(this.Chk_Lohn_Dls);
            this.TpBereichLohn.Controls.Add(this.Chk_Lohn_Personalstamm);
            this.TpBereichLohn.Controls.Add(this.Chk_Lohn_Lohnstatus);
            this.TpBereichLohn.Controls.Add(this.Chk_Lohn_Krankenkassen);
            this.TpBereichLohn.Controls.Add(this.Chk_Lohn_Lohnkonten);
            this.TpBereichLohn.Controls.Add(this.Chk_Lohn_Lohnarten);
            this.TpBereichLohn.Controls.Add(this.Chk_Lohn_Lohnbewegungen);
            resources.ApplyResources(this.TpBereichLohn, "TpBereichLohn");
            this.TpBereichLohn.Name = "TpBereichLohn";
            // 
            // TpBereichEinstellungen
            // 
            this.TpBereichEinstellungen.BackColor = SystemColors.ButtonFace;
            this.TpBereichEinstellungen.Controls.Add(this.Grp_Pfadangaben);
            resources.ApplyResources(this.TpBereichEinstellungen, "TpBereichEinstellungen");
            this.TpBereichEinstellungen.Name = "TpBereichEinstellungen";
            // 
            // TpBereichTimeouts
            // 
            this.TpBereichTimeouts.BackColor = SystemColors.ButtonFace;
            this.TpBereichTimeouts.Controls.Add(this.label51);
            this.TpBereichTimeouts.Controls.Add(this.label25);
            this.TpBereichTimeouts.Controls.Add(this.label49);
            this.TpBereichTimeouts.Controls.Add(this.label40);
            this.TpBereichTimeouts.Controls.Add(this.Txt_Timeout_Insert);
            this.TpBereichTimeouts.Controls.Add(this.label42);
            this.TpBereichTimeouts.Controls.Add(this.Txt_Batchsize_Value_Insert);
            this.TpBereichTimeouts.Controls.Add(this.label39);
            this.TpBereichTimeouts.Controls.Add(this.Txt_Timeout_Connect);
            this.TpBereichTimeouts.Controls.Add(this.Txt_Timeout_Shrink);
            this.TpBereichTimeouts.Controls.Add(this.label48);
            this.TpBereichTimeouts.Controls.Add(this.label34);
            this.TpBereichTimeouts.Controls.Add(this.label32);
            this.TpBereichTimeouts.Controls.Add(this.label41);
            this.TpBereichTimeouts.Controls.Add(this.Txt_Batchsize_Value_Delete);
            this.TpBereichTimeouts.Controls.Add(this.Txt_Timeout_Batchsize);
            this.TpBereichTimeouts.Controls.Add(this.Txt_Timeout_Delete);
            this.TpBereichTimeouts.Controls.Add(this.chk_Batchsize);
            this.TpBereichTimeouts.Controls.Add(this.label38);
            this.TpBereichTimeouts.Controls.Add(this.label33);
            resources.ApplyResources(this.TpBereichTimeouts, "TpBereichTimeouts");
            this.TpBereichTimeouts.Name = "TpBereichTimeouts";
            // 
            // TpBereichSystem
            // 
            this.TpBereichSystem.BackColor = SystemColors.ButtonFace;
            this.TpBereichSystem.Controls.Add(this.groupBox8);
            this.TpBereichSystem.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.TpBereichSystem, "TpBereichSystem");
            this.TpBereichSystem.Name = "TpBereichSystem";
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.Grp_WK);
            this.Controls.Add(this.Grp_MsSQL);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStripMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.FormClosing += new FormClosingEventHandler(this.FormMain_FormClosing);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.Grp_Lohnbewegungen.ResumeLayout(false);
            this.Grp_Lohnbewegungen.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)this.dgv_WK_Mandanten_VonBis).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.Grp_Pfadangaben.ResumeLayout(false);
            this.Grp_Pfadangaben.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.Grp_Kanzlei.ResumeLayout(false);
            this.Grp_Kanzlei.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.Grp_MsSQL.ResumeLayout(false);
            this.Grp_MsSQL.PerformLayout();
            this.TStrip_SQL_Main.ResumeLayout(false);
            this.TStrip_SQL_Main.PerformLayout();
            this.Grp_WK.ResumeLayout(false);
            this.Tc_Bereiche.ResumeLayout(false);
            this.TpBereichMandanten.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.TpBereichFibu.ResumeLayout(false);
            this.TpBereichFibu.PerformLayout();
            this.TpBereichControlling.ResumeLayout(false);
            this.TpBereichLohn.ResumeLayout(false);
            this.TpBereichLohn.PerformLayout();
            this.TpBereichEinstellungen.ResumeLayout(false);
            this.TpBereichTimeouts.ResumeLayout(false);
            this.TpBereichTimeouts.PerformLayout();
            this.TpBereichSystem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
