using System.Windows.Forms;
namespace TelroVo.DataCube
{
    partial class Form_BBS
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_BBS));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            Tc_TableRights = new TabControl();
            Tp_Rights_Uebergreifend = new TabPage();
            groupBox7 = new GroupBox();
            Chk_Lohn_Dls = new CheckBox();
            Chk_WkDatenbank = new CheckBox();
            Chk_Tax_Elster = new CheckBox();
            chk_WkBBS = new CheckBox();
            Chk_Zahlungskonditionen = new CheckBox();
            Chk_Protocol = new CheckBox();
            groupBox8 = new GroupBox();
            Chk_StammMandant = new CheckBox();
            Chk_Wirtschaftsjahre = new CheckBox();
            Tp_Rights_Fibu = new TabPage();
            groupBox9 = new GroupBox();
            Chk_StammDebitoren = new CheckBox();
            Chk_StammSachkonten = new CheckBox();
            Chk_AusgeziffertePostenDebitoren = new CheckBox();
            Chk_BilanzGuv = new CheckBox();
            Chk_OffenePostenKreditoren = new CheckBox();
            Chk_StammUnterkonten = new CheckBox();
            Chk_OffenePostenDebitoren = new CheckBox();
            Chk_StammKreditoren = new CheckBox();
            Chk_AusgeziffertePostenKreditoren = new CheckBox();
            Chk_KontenblattDebitoren = new CheckBox();
            Chk_SaldenKreditoren = new CheckBox();
            Chk_KontenblattSachkonten = new CheckBox();
            Chk_SaldenDebitoren = new CheckBox();
            Chk_KontenblattKreditoren = new CheckBox();
            Chk_SaldenSachkonten = new CheckBox();
            Tp_Rights_Lohn = new TabPage();
            groupBox10 = new GroupBox();
            Chk_LohnStatus = new CheckBox();
            Chk_StammPersonal = new CheckBox();
            Chk_LohnKonten = new CheckBox();
            Chk_LohnKrankenkassen = new CheckBox();
            Chk_LohnBewegungen = new CheckBox();
            Chk_LohnLohnarten = new CheckBox();
            Tp_Rights_Controlling = new TabPage();
            groupBox11 = new GroupBox();
            Chk_Kost1Plan = new CheckBox();
            Chk_StammKost1 = new CheckBox();
            Chk_StammKost2 = new CheckBox();
            Chk_Kost2Plan = new CheckBox();
            Chk_Kost2Bewegung = new CheckBox();
            Chk_Kost1Bewegung = new CheckBox();
            Tp_Rights_Kanzlei = new TabPage();
            groupBox12 = new GroupBox();
            Chk_FreieFelderStamm = new CheckBox();
            Chk_FreieFelderMandant = new CheckBox();
            Chk_KanzMitarbeiter = new CheckBox();
            Chk_KanzRechnungsausgangsbuch = new CheckBox();
            Chk_KanzVorgaenge = new CheckBox();
            Chk_KanzRechnungspositionen = new CheckBox();
            Chk_KanzLeistungen = new CheckBox();
            Chk_SteuerSL = new CheckBox();
            Lbl_SQL_Database = new Label();
            Lbl_SQL_Login = new Label();
            toolStrip1 = new ToolStrip();
            Ts_Btn_User_New = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            Ts_Btn_User_Edit = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            Ts_Btn_Delete_DatacubeUser = new ToolStripButton();
            Ts_Btn_Undo = new ToolStripButton();
            Ts_Btn_Password = new ToolStripButton();
            Ts_Password_Separator1 = new ToolStripSeparator();
            toolStripSeparator3 = new ToolStripSeparator();
            Ts_Btn_User_Safe = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            toolStripSeparator4 = new ToolStripSeparator();
            Ts_Btn_Close = new ToolStripButton();
            Grp_SQL_LoginUser = new GroupBox();
            Lbl_SQL_Server = new Label();
            label1 = new Label();
            cbx_Server_Role = new ComboBox();
            Lbl_Server_Role = new Label();
            label5 = new Label();
            Txt_Sql_Password_Confirm = new TextBox();
            Lbl_Sql_Password_Confirm = new Label();
            Lbl_Sql_Password = new Label();
            Txt_Sql_Password = new TextBox();
            label3 = new Label();
            Lbl_SQL_Database = new Label();
            Txt_Sql_User = new TextBox();
            Txt_Sql_Login = new TextBox();
            label2 = new Label();
            groupBox1 = new GroupBox();
            groupBox3 = new GroupBox();
            dgv_sqlLogins = new DataGridView();
            groupBox2 = new GroupBox();
            dgv_sysUsers = new DataGridView();
            groupBox4 = new GroupBox();
            dgv_sys_databse_pri = new DataGridView();
            Grp_DatacubeBBS = new GroupBox();
            dgv_Datacube_BBS = new DataGridView();
            Grp_SQL_Tabellen = new GroupBox();
            label7 = new Label();
            Lbl_SQL_Server2 = new Label();
            Lbl_SQL_Database2 = new Label();
            Lbl_Userid = new Label();
            Lbl_Header_UserId = new Label();
            Lbl_ErstelltAm = new Label();
            Lbl_Header_ErstelltAm = new Label();
            Lbl_GeaendertAm = new Label();
            Lbl_Header_GeaendertAm = new Label();
            Lbl_Rechte = new Label();
            Lbl_header_Rechte = new Label();
            label4 = new Label();
            Tc_Userverwaltung = new TabControl();
            Tp_Datacube = new TabPage();
            Tp_SysUser = new TabPage();
            Tp_Principals = new TabPage();
            Tp_Logins = new TabPage();
            lbl_Feedback_Quality = new Label();
            lbl_Feedback_Quality_header = new Label();
            Tc_TableRights.SuspendLayout();
            Tp_Rights_Uebergreifend.SuspendLayout();
            groupBox7.SuspendLayout();
            groupBox8.SuspendLayout();
            Tp_Rights_Fibu.SuspendLayout();
            groupBox9.SuspendLayout();
            Tp_Rights_Lohn.SuspendLayout();
            groupBox10.SuspendLayout();
            Tp_Rights_Controlling.SuspendLayout();
            groupBox11.SuspendLayout();
            Tp_Rights_Kanzlei.SuspendLayout();
            groupBox12.SuspendLayout();
            toolStrip1.SuspendLayout();
            Grp_SQL_LoginUser.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv_sqlLogins).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv_sysUsers).BeginInit();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv_sys_databse_pri).BeginInit();
            Grp_DatacubeBBS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv_Datacube_BBS).BeginInit();
            Grp_SQL_Tabellen.SuspendLayout();
            Tc_Userverwaltung.SuspendLayout();
            Tp_Datacube.SuspendLayout();
            Tp_SysUser.SuspendLayout();
            Tp_Principals.SuspendLayout();
            Tp_Logins.SuspendLayout();
            SuspendLayout();
            // 
            // Tc_TableRights
            // 
            Tc_TableRights.Controls.Add(Tp_Rights_Uebergreifend);
            Tc_TableRights.Controls.Add(Tp_Rights_Fibu);
            Tc_TableRights.Controls.Add(Tp_Rights_Lohn);
            Tc_TableRights.Controls.Add(Tp_Rights_Controlling);
            Tc_TableRights.Controls.Add(Tp_Rights_Kanzlei);
            Tc_TableRights.Location = new System.Drawing.Point(3, 18);
            Tc_TableRights.Name = "Tc_TableRights";
            Tc_TableRights.SelectedIndex = 0;
            Tc_TableRights.Size = new System.Drawing.Size(710, 399);
            Tc_TableRights.TabIndex = 0;
            // 
            // Tp_Rights_Uebergreifend
            // 
            Tp_Rights_Uebergreifend.Controls.Add(groupBox7);
            Tp_Rights_Uebergreifend.Controls.Add(groupBox8);
            resources.ApplyResources(Tp_Rights_Uebergreifend, "Tp_Rights_Uebergreifend");
            Tp_Rights_Uebergreifend.Name = "Tp_Rights_Uebergreifend";
            Tp_Rights_Uebergreifend.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            resources.ApplyResources(groupBox7, "groupBox7");
            groupBox7.Controls.Add(Chk_Lohn_Dls);
            groupBox7.Controls.Add(Chk_WkDatenbank);
            groupBox7.Controls.Add(Chk_Tax_Elster);
            groupBox7.Controls.Add(chk_WkBBS);
            groupBox7.Controls.Add(Chk_Zahlungskonditionen);
            groupBox7.Controls.Add(Chk_Protocol);
            groupBox7.Name = "groupBox7";
            groupBox7.TabStop = false;
            // 
            // Chk_Lohn_Dls
            // 
            Chk_Lohn_Dls.Checked = true;
            Chk_Lohn_Dls.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_Lohn_Dls, "Chk_Lohn_Dls");
            Chk_Lohn_Dls.Name = "Chk_Lohn_Dls";
            Chk_Lohn_Dls.UseVisualStyleBackColor = true;
            // 
            // Chk_WkDatenbank
            // 
            Chk_WkDatenbank.Checked = true;
            Chk_WkDatenbank.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_WkDatenbank, "Chk_WkDatenbank");
            Chk_WkDatenbank.Name = "Chk_WkDatenbank";
            Chk_WkDatenbank.UseVisualStyleBackColor = true;
            // 
            // Chk_Tax_Elster
            // 
            Chk_Tax_Elster.Checked = true;
            Chk_Tax_Elster.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_Tax_Elster, "Chk_Tax_Elster");
            Chk_Tax_Elster.Name = "Chk_Tax_Elster";
            Chk_Tax_Elster.UseVisualStyleBackColor = true;
            // 
            // chk_WkBBS
            // 
            resources.ApplyResources(chk_WkBBS, "chk_WkBBS");
            chk_WkBBS.Name = "chk_WkBBS";
            chk_WkBBS.UseVisualStyleBackColor = true;
            // 
            // Chk_Zahlungskonditionen
            // 
            resources.ApplyResources(Chk_Zahlungskonditionen, "Chk_Zahlungskonditionen");
            Chk_Zahlungskonditionen.Checked = true;
            Chk_Zahlungskonditionen.CheckState = CheckState.Checked;
            Chk_Zahlungskonditionen.Name = "Chk_Zahlungskonditionen";
            // 
            // Chk_Protocol
            // 
            Chk_Protocol.Checked = true;
            Chk_Protocol.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_Protocol, "Chk_Protocol");
            Chk_Protocol.Name = "Chk_Protocol";
            Chk_Protocol.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            resources.ApplyResources(groupBox8, "groupBox8");
            groupBox8.Controls.Add(Chk_StammMandant);
            groupBox8.Controls.Add(Chk_Wirtschaftsjahre);
            groupBox8.Name = "groupBox8";
            groupBox8.TabStop = false;
            // 
            // Chk_StammMandant
            // 
            Chk_StammMandant.Checked = true;
            Chk_StammMandant.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_StammMandant, "Chk_StammMandant");
            Chk_StammMandant.Name = "Chk_StammMandant";
            // 
            // Chk_Wirtschaftsjahre
            // 
            Chk_Wirtschaftsjahre.Checked = true;
            Chk_Wirtschaftsjahre.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_Wirtschaftsjahre, "Chk_Wirtschaftsjahre");
            Chk_Wirtschaftsjahre.Name = "Chk_Wirtschaftsjahre";
            Chk_Wirtschaftsjahre.UseVisualStyleBackColor = true;
            // 
            // Tp_Rights_Fibu
            // 
            Tp_Rights_Fibu.Controls.Add(groupBox9);
            resources.ApplyResources(Tp_Rights_Fibu, "Tp_Rights_Fibu");
            Tp_Rights_Fibu.Name = "Tp_Rights_Fibu";
            Tp_Rights_Fibu.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            resources.ApplyResources(groupBox9, "groupBox9");
            groupBox9.Controls.Add(Chk_StammDebitoren);
            groupBox9.Controls.Add(Chk_StammSachkonten);
            groupBox9.Controls.Add(Chk_AusgeziffertePostenDebitoren);
            groupBox9.Controls.Add(Chk_BilanzGuv);
            groupBox9.Controls.Add(Chk_OffenePostenKreditoren);
            groupBox9.Controls.Add(Chk_StammUnterkonten);
            groupBox9.Controls.Add(Chk_OffenePostenDebitoren);
            groupBox9.Controls.Add(Chk_StammKreditoren);
            groupBox9.Controls.Add(Chk_AusgeziffertePostenKreditoren);
            groupBox9.Controls.Add(Chk_KontenblattDebitoren);
            groupBox9.Controls.Add(Chk_SaldenKreditoren);
            groupBox9.Controls.Add(Chk_KontenblattSachkonten);
            groupBox9.Controls.Add(Chk_SaldenDebitoren);
            groupBox9.Controls.Add(Chk_KontenblattKreditoren);
            groupBox9.Controls.Add(Chk_SaldenSachkonten);
            groupBox9.Name = "groupBox9";
            groupBox9.TabStop = false;
            // 
            // Chk_StammDebitoren
            // 
            Chk_StammDebitoren.Checked = true;
            Chk_StammDebitoren.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_StammDebitoren, "Chk_StammDebitoren");
            Chk_StammDebitoren.Name = "Chk_StammDebitoren";
            Chk_StammDebitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_StammSachkonten
            // 
            Chk_StammSachkonten.Checked = true;
            Chk_StammSachkonten.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_StammSachkonten, "Chk_StammSachkonten");
            Chk_StammSachkonten.Name = "Chk_StammSachkonten";
            Chk_StammSachkonten.UseVisualStyleBackColor = true;
            // 
            // Chk_AusgeziffertePostenDebitoren
            // 
            resources.ApplyResources(Chk_AusgeziffertePostenDebitoren, "Chk_AusgeziffertePostenDebitoren");
            Chk_AusgeziffertePostenDebitoren.Name = "Chk_AusgeziffertePostenDebitoren";
            // 
            // Chk_BilanzGuv
            // 
            resources.ApplyResources(Chk_BilanzGuv, "Chk_BilanzGuv");
            Chk_BilanzGuv.Checked = true;
            Chk_BilanzGuv.CheckState = CheckState.Checked;
            Chk_BilanzGuv.Name = "Chk_BilanzGuv";
            Chk_BilanzGuv.UseVisualStyleBackColor = true;
            // 
            // Chk_OffenePostenKreditoren
            // 
            Chk_OffenePostenKreditoren.Checked = true;
            Chk_OffenePostenKreditoren.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_OffenePostenKreditoren, "Chk_OffenePostenKreditoren");
            Chk_OffenePostenKreditoren.Name = "Chk_OffenePostenKreditoren";
            Chk_OffenePostenKreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_StammUnterkonten
            // 
            resources.ApplyResources(Chk_StammUnterkonten, "Chk_StammUnterkonten");
            Chk_StammUnterkonten.Name = "Chk_StammUnterkonten";
            Chk_StammUnterkonten.UseVisualStyleBackColor = true;
            // 
            // Chk_OffenePostenDebitoren
            // 
            Chk_OffenePostenDebitoren.Checked = true;
            Chk_OffenePostenDebitoren.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_OffenePostenDebitoren, "Chk_OffenePostenDebitoren");
            Chk_OffenePostenDebitoren.Name = "Chk_OffenePostenDebitoren";
            Chk_OffenePostenDebitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_StammKreditoren
            // 
            Chk_StammKreditoren.Checked = true;
            Chk_StammKreditoren.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_StammKreditoren, "Chk_StammKreditoren");
            Chk_StammKreditoren.Name = "Chk_StammKreditoren";
            // 
            // Chk_AusgeziffertePostenKreditoren
            // 
            resources.ApplyResources(Chk_AusgeziffertePostenKreditoren, "Chk_AusgeziffertePostenKreditoren");
            Chk_AusgeziffertePostenKreditoren.Name = "Chk_AusgeziffertePostenKreditoren";
            Chk_AusgeziffertePostenKreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_KontenblattDebitoren
            // 
            resources.ApplyResources(Chk_KontenblattDebitoren, "Chk_KontenblattDebitoren");
            Chk_KontenblattDebitoren.Name = "Chk_KontenblattDebitoren";
            Chk_KontenblattDebitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_SaldenKreditoren
            // 
            resources.ApplyResources(Chk_SaldenKreditoren, "Chk_SaldenKreditoren");
            Chk_SaldenKreditoren.Name = "Chk_SaldenKreditoren";
            Chk_SaldenKreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_KontenblattSachkonten
            // 
            Chk_KontenblattSachkonten.Checked = true;
            Chk_KontenblattSachkonten.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_KontenblattSachkonten, "Chk_KontenblattSachkonten");
            Chk_KontenblattSachkonten.Name = "Chk_KontenblattSachkonten";
            Chk_KontenblattSachkonten.UseVisualStyleBackColor = true;
            // 
            // Chk_SaldenDebitoren
            // 
            resources.ApplyResources(Chk_SaldenDebitoren, "Chk_SaldenDebitoren");
            Chk_SaldenDebitoren.Name = "Chk_SaldenDebitoren";
            Chk_SaldenDebitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_KontenblattKreditoren
            // 
            resources.ApplyResources(Chk_KontenblattKreditoren, "Chk_KontenblattKreditoren");
            Chk_KontenblattKreditoren.Name = "Chk_KontenblattKreditoren";
            Chk_KontenblattKreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_SaldenSachkonten
            // 
            Chk_SaldenSachkonten.Checked = true;
            Chk_SaldenSachkonten.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_SaldenSachkonten, "Chk_SaldenSachkonten");
            Chk_SaldenSachkonten.Name = "Chk_SaldenSachkonten";
            Chk_SaldenSachkonten.UseVisualStyleBackColor = true;
            // 
            // Tp_Rights_Lohn
            // 
            Tp_Rights_Lohn.Controls.Add(groupBox10);
            resources.ApplyResources(Tp_Rights_Lohn, "Tp_Rights_Lohn");
            Tp_Rights_Lohn.Name = "Tp_Rights_Lohn";
            Tp_Rights_Lohn.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            resources.ApplyResources(groupBox10, "groupBox10");
            groupBox10.Controls.Add(Chk_LohnStatus);
            groupBox10.Controls.Add(Chk_StammPersonal);
            groupBox10.Controls.Add(Chk_LohnKonten);
            groupBox10.Controls.Add(Chk_LohnKrankenkassen);
            groupBox10.Controls.Add(Chk_LohnBewegungen);
            groupBox10.Controls.Add(Chk_LohnLohnarten);
            groupBox10.Name = "groupBox10";
            groupBox10.TabStop = false;
            // 
            // Chk_LohnStatus
            // 
            resources.ApplyResources(Chk_LohnStatus, "Chk_LohnStatus");
            Chk_LohnStatus.Checked = true;
            Chk_LohnStatus.CheckState = CheckState.Checked;
            Chk_LohnStatus.Name = "Chk_LohnStatus";
            Chk_LohnStatus.UseVisualStyleBackColor = true;
            // 
            // Chk_StammPersonal
            // 
            Chk_StammPersonal.Checked = true;
            Chk_StammPersonal.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_StammPersonal, "Chk_StammPersonal");
            Chk_StammPersonal.Name = "Chk_StammPersonal";
            Chk_StammPersonal.UseVisualStyleBackColor = true;
            // 
            // Chk_LohnKonten
            // 
            resources.ApplyResources(Chk_LohnKonten, "Chk_LohnKonten");
            Chk_LohnKonten.Name = "Chk_LohnKonten";
            Chk_LohnKonten.UseVisualStyleBackColor = true;
            // 
            // Chk_LohnKrankenkassen
            // 
            resources.ApplyResources(Chk_LohnKrankenkassen, "Chk_LohnKrankenkassen");
            Chk_LohnKrankenkassen.Checked = true;
            Chk_LohnKrankenkassen.CheckState = CheckState.Checked;
            Chk_LohnKrankenkassen.Name = "Chk_LohnKrankenkassen";
            Chk_LohnKrankenkassen.UseVisualStyleBackColor = true;
            // 
            // Chk_LohnBewegungen
            // 
            resources.ApplyResources(Chk_LohnBewegungen, "Chk_LohnBewegungen");
            Chk_LohnBewegungen.Name = "Chk_LohnBewegungen";
            Chk_LohnBewegungen.UseVisualStyleBackColor = true;
            // 
            // Chk_LohnLohnarten
            // 
            resources.ApplyResources(Chk_LohnLohnarten, "Chk_LohnLohnarten");
            Chk_LohnLohnarten.Checked = true;
            Chk_LohnLohnarten.CheckState = CheckState.Checked;
            Chk_LohnLohnarten.Name = "Chk_LohnLohnarten";
            Chk_LohnLohnarten.UseVisualStyleBackColor = true;
            // 
            // Tp_Rights_Controlling
            // 
            Tp_Rights_Controlling.Controls.Add(groupBox11);
            resources.ApplyResources(Tp_Rights_Controlling, "Tp_Rights_Controlling");
            Tp_Rights_Controlling.Name = "Tp_Rights_Controlling";
            Tp_Rights_Controlling.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            resources.ApplyResources(groupBox11, "groupBox11");
            groupBox11.Controls.Add(Chk_Kost1Plan);
            groupBox11.Controls.Add(Chk_StammKost1);
            groupBox11.Controls.Add(Chk_StammKost2);
            groupBox11.Controls.Add(Chk_Kost2Plan);
            groupBox11.Controls.Add(Chk_Kost2Bewegung);
            groupBox11.Controls.Add(Chk_Kost1Bewegung);
            groupBox11.Name = "groupBox11";
            groupBox11.TabStop = false;
            // 
            // Chk_Kost1Plan
            // 
            Chk_Kost1Plan.Checked = true;
            Chk_Kost1Plan.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_Kost1Plan, "Chk_Kost1Plan");
            Chk_Kost1Plan.Name = "Chk_Kost1Plan";
            Chk_Kost1Plan.UseVisualStyleBackColor = true;
            // 
            // Chk_StammKost1
            // 
            Chk_StammKost1.Checked = true;
            Chk_StammKost1.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_StammKost1, "Chk_StammKost1");
            Chk_StammKost1.Name = "Chk_StammKost1";
            // 
            // Chk_StammKost2
            // 
            Chk_StammKost2.Checked = true;
            Chk_StammKost2.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_StammKost2, "Chk_StammKost2");
            Chk_StammKost2.Name = "Chk_StammKost2";
            Chk_StammKost2.UseVisualStyleBackColor = true;
            // 
            // Chk_Kost2Plan
            // 
            Chk_Kost2Plan.Checked = true;
            Chk_Kost2Plan.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_Kost2Plan, "Chk_Kost2Plan");
            Chk_Kost2Plan.Name = "Chk_Kost2Plan";
            Chk_Kost2Plan.UseVisualStyleBackColor = true;
            // 
            // Chk_Kost2Bewegung
            // 
            Chk_Kost2Bewegung.Checked = true;
            Chk_Kost2Bewegung.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_Kost2Bewegung, "Chk_Kost2Bewegung");
            Chk_Kost2Bewegung.Name = "Chk_Kost2Bewegung";
            Chk_Kost2Bewegung.UseVisualStyleBackColor = true;
            // 
            // Chk_Kost1Bewegung
            // 
            Chk_Kost1Bewegung.Checked = true;
            Chk_Kost1Bewegung.CheckState = CheckState.Checked;
            resources.ApplyResources(Chk_Kost1Bewegung, "Chk_Kost1Bewegung");
            Chk_Kost1Bewegung.Name = "Chk_Kost1Bewegung";
            Chk_Kost1Bewegung.UseVisualStyleBackColor = true;
            // 
            // Tp_Rights_Kanzlei
            // 
            Tp_Rights_Kanzlei.Controls.Add(groupBox12);
            resources.ApplyResources(Tp_Rights_Kanzlei, "Tp_Rights_Kanzlei");
            Tp_Rights_Kanzlei.Name = "Tp_Rights_Kanzlei";
            Tp_Rights_Kanzlei.UseVisualStyleBackColor = true;
            // 
            // groupBox12
            // 
            resources.ApplyResources(groupBox12, "groupBox12");
            groupBox12.Controls.Add(Chk_FreieFelderStamm);
            groupBox12.Controls.Add(Chk_FreieFelderMandant);
            groupBox12.Controls.Add(Chk_KanzMitarbeiter);
            groupBox12.Controls.Add(Chk_KanzRechnungsausgangsbuch);
            groupBox12.Controls.Add(Chk_KanzVorgaenge);
            groupBox12.Controls.Add(Chk_KanzRechnungspositionen);
            groupBox12.Controls.Add(Chk_KanzLeistungen);
            groupBox12.Controls.Add(Chk_SteuerSL);
            groupBox12.Name = "groupBox12";
            groupBox12.TabStop = false;
            // 
            // Chk_FreieFelderStamm
            // 
            resources.ApplyResources(Chk_FreieFelderStamm, "Chk_FreieFelderStamm");
            Chk_FreieFelderStamm.Name = "Chk_FreieFelderStamm";
            Chk_FreieFelderStamm.UseVisualStyleBackColor = true;
            // 
            // Chk_FreieFelderMandant
            // 
            resources.ApplyResources(Chk_FreieFelderMandant, "Chk_FreieFelderMandant");
            Chk_FreieFelderMandant.Name = "Chk_FreieFelderMandant";
            Chk_FreieFelderMandant.UseVisualStyleBackColor = true;
            // 
            // Chk_KanzMitarbeiter
            // 
            resources.ApplyResources(Chk_KanzMitarbeiter, "Chk_KanzMitarbeiter");
            Chk_KanzMitarbeiter.Name = "Chk_KanzMitarbeiter";
            Chk_KanzMitarbeiter.UseVisualStyleBackColor = true;
            // 
            // Chk_KanzRechnungsausgangsbuch
            // 
            resources.ApplyResources(Chk_KanzRechnungsausgangsbuch, "Chk_KanzRechnungsausgangsbuch");
            Chk_KanzRechnungsausgangsbuch.Name = "Chk_KanzRechnungsausgangsbuch";
            Chk_KanzRechnungsausgangsbuch.UseVisualStyleBackColor = true;
            // 
            // Chk_KanzVorgaenge
            // 
            resources.ApplyResources(Chk_KanzVorgaenge, "Chk_KanzVorgaenge");
            Chk_KanzVorgaenge.Name = "Chk_KanzVorgaenge";
            Chk_KanzVorgaenge.UseVisualStyleBackColor = true;
            // 
            // Chk_KanzRechnungspositionen
            // 
            resources.ApplyResources(Chk_KanzRechnungspositionen, "Chk_KanzRechnungspositionen");
            Chk_KanzRechnungspositionen.Name = "Chk_KanzRechnungspositionen";
            Chk_KanzRechnungspositionen.UseVisualStyleBackColor = true;
            // 
            // Chk_KanzLeistungen
            // 
            resources.ApplyResources(Chk_KanzLeistungen, "Chk_KanzLeistungen");
            Chk_KanzLeistungen.Name = "Chk_KanzLeistungen";
            Chk_KanzLeistungen.UseVisualStyleBackColor = true;
            // 
            // Chk_SteuerSL
            // 
            resources.ApplyResources(Chk_SteuerSL, "Chk_SteuerSL");
            Chk_SteuerSL.Name = "Chk_SteuerSL";
            Chk_SteuerSL.UseVisualStyleBackColor = true;
            // 
            // Lbl_SQL_Database
            // 
            resources.ApplyResources(Lbl_SQL_Database, "Lbl_SQL_Database");
            Lbl_SQL_Database.BorderStyle = BorderStyle.Fixed3D;
            Lbl_SQL_Database.Name = "Lbl_SQL_Database";
            // 
            // Lbl_SQL_Login
            // 
            resources.ApplyResources(Lbl_SQL_Login, "Lbl_SQL_Login");
            Lbl_SQL_Login.BorderStyle = BorderStyle.Fixed3D;
            Lbl_SQL_Login.Name = "Lbl_SQL_Login";
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { Ts_Btn_User_New, toolStripSeparator1, Ts_Btn_User_Edit, toolStripSeparator2, Ts_Btn_Delete_DatacubeUser, Ts_Btn_Undo, Ts_Btn_Password, Ts_Password_Separator1, toolStripSeparator3, Ts_Btn_User_Safe, toolStripSeparator5, toolStripSeparator4, Ts_Btn_Close });
            toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(toolStrip1, "toolStrip1");
            toolStrip1.Name = "toolStrip1";
            // 
            // Ts_Btn_User_New
            // 
            Ts_Btn_User_New.Image = Properties.Resources.New;
            Ts_Btn_User_New.ImageTransparentColor = System.Drawing.Color.Magenta;
            Ts_Btn_User_New.Margin = new Padding(5, 1, 5, 1);
            Ts_Btn_User_New.MergeIndex = 0;
            resources.ApplyResources(Ts_Btn_User_New, "Ts_Btn_User_New");
            Ts_Btn_User_New.Name = "Ts_Btn_User_New";
            Ts_Btn_User_New.Click += Ts_Btn_User_New_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.MergeIndex = 1;
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // Ts_Btn_User_Edit
            // 
            Ts_Btn_User_Edit.Image = Properties.Resources.Edit;
            Ts_Btn_User_Edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            Ts_Btn_User_Edit.Margin = new Padding(5, 1, 5, 1);
            Ts_Btn_User_Edit.MergeIndex = 2;
            resources.ApplyResources(Ts_Btn_User_Edit, "Ts_Btn_User_Edit");
            Ts_Btn_User_Edit.Name = "Ts_Btn_User_Edit";
            Ts_Btn_User_Edit.Click += Ts_Btn_AendernUser_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.MergeIndex = 3;
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // Ts_Btn_Delete_DatacubeUser
            // 
            Ts_Btn_Delete_DatacubeUser.Image = Properties.Resources.Delete;
            Ts_Btn_Delete_DatacubeUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            resources.ApplyResources(Ts_Btn_Delete_DatacubeUser, "Ts_Btn_Delete_DatacubeUser");
            Ts_Btn_Delete_DatacubeUser.Name = "Ts_Btn_Delete_DatacubeUser";
            Ts_Btn_Delete_DatacubeUser.Click += Ts_Btn_Delete_DatacubeUser_Click;
            // 
            // Ts_Btn_Undo
            // 
            Ts_Btn_Undo.Image = Properties.Resources.Undo;
            Ts_Btn_Undo.ImageTransparentColor = System.Drawing.Color.Magenta;
            resources.ApplyResources(Ts_Btn_Undo, "Ts_Btn_Undo");
            Ts_Btn_Undo.Name = "Ts_Btn_Undo";
            Ts_Btn_Undo.Click += Ts_Btn_Undo_Click;
            // 
            // Ts_Btn_Password
            // 
            Ts_Btn_Password.Image = Properties.Resources.Change_Password_small;
            Ts_Btn_Password.ImageTransparentColor = System.Drawing.Color.Magenta;
            resources.ApplyResources(Ts_Btn_Password, "Ts_Btn_Password");
            Ts_Btn_Password.Name = "Ts_Btn_Password";
            Ts_Btn_Password.Click += Ts_Btn_Password_Click;
            // 
            // Ts_Password_Separator1
            // 
            Ts_Password_Separator1.MergeIndex = 5;
            Ts_Password_Separator1.Name = "Ts_Password_Separator1";
            resources.ApplyResources(Ts_Password_Separator1, "Ts_Password_Separator1");
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.MergeIndex = 2;
            toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
            // 
            // Ts_Btn_User_Safe
            // 
            Ts_Btn_User_Safe.Image = Properties.Resources.Save;
            Ts_Btn_User_Safe.ImageTransparentColor = System.Drawing.Color.Magenta;
            Ts_Btn_User_Safe.Margin = new Padding(5, 1, 5, 1);
            Ts_Btn_User_Safe.MergeIndex = 6;
            resources.ApplyResources(Ts_Btn_User_Safe, "Ts_Btn_User_Safe");
            Ts_Btn_User_Safe.Name = "Ts_Btn_User_Safe";
            Ts_Btn_User_Safe.Click += Ts_Btn_SpeichernUser_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.MergeIndex = 7;
            toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
            // 
            // Ts_Btn_Close
            // 
            Ts_Btn_Close.Image = Properties.Resources.Exit;
            Ts_Btn_Close.ImageTransparentColor = System.Drawing.Color.Magenta;
            Ts_Btn_Close.Margin = new Padding(5, 1, 5, 1);
            Ts_Btn_Close.MergeIndex = 8;
            resources.ApplyResources(Ts_Btn_Close, "Ts_Btn_Close");
            Ts_Btn_Close.Name = "Ts_Btn_Close";
            Ts_Btn_Close.Click += Ts_Btn_Close_Click;
            // 
            // Grp_SQL_LoginUser
            // 
            Grp_SQL_LoginUser.Controls.Add(Lbl_SQL_Server);
            Grp_SQL_LoginUser.Controls.Add(label1);
            Grp_SQL_LoginUser.Controls.Add(cbx_Server_Role);
            Grp_SQL_LoginUser.Controls.Add(Lbl_Server_Role);
            Grp_SQL_LoginUser.Controls.Add(label5);
            Grp_SQL_LoginUser.Controls.Add(Txt_Sql_Password_Confirm);
            Grp_SQL_LoginUser.Controls.Add(Lbl_Sql_Password_Confirm);
            Grp_SQL_LoginUser.Controls.Add(Lbl_Sql_Password);
            Grp_SQL_LoginUser.Controls.Add(Txt_Sql_Password);
            Grp_SQL_LoginUser.Controls.Add(label3);
            Grp_SQL_LoginUser.Controls.Add(Lbl_SQL_Database);
            Grp_SQL_LoginUser.Controls.Add(Txt_Sql_User);
            Grp_SQL_LoginUser.Controls.Add(Txt_Sql_Login);
            Grp_SQL_LoginUser.Controls.Add(label2);
            resources.ApplyResources(Grp_SQL_LoginUser, "Grp_SQL_LoginUser");
            Grp_SQL_LoginUser.FlatStyle = FlatStyle.Flat;
            Grp_SQL_LoginUser.Name = "Grp_SQL_LoginUser";
            Grp_SQL_LoginUser.TabStop = false;
            // 
            // Lbl_SQL_Server
            // 
            resources.ApplyResources(Lbl_SQL_Server, "Lbl_SQL_Server");
            Lbl_SQL_Server.BorderStyle = BorderStyle.Fixed3D;
            Lbl_SQL_Server.Name = "Lbl_SQL_Server";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // cbx_Server_Role
            // 
            cbx_Server_Role.FormattingEnabled = true;
            resources.ApplyResources(cbx_Server_Role, "cbx_Server_Role");
            cbx_Server_Role.Name = "cbx_Server_Role";
            // 
            // Lbl_Server_Role
            // 
            resources.ApplyResources(Lbl_Server_Role, "Lbl_Server_Role");
            Lbl_Server_Role.Name = "Lbl_Server_Role";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // Txt_Sql_Password_Confirm
            // 
            Txt_Sql_Password_Confirm.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(Txt_Sql_Password_Confirm, "Txt_Sql_Password_Confirm");
            Txt_Sql_Password_Confirm.Name = "Txt_Sql_Password_Confirm";
            Txt_Sql_Password_Confirm.TextChanged += Txt_Sql_Password_Confirm_TextChanged;
            // 
            // Lbl_Sql_Password_Confirm
            // 
            resources.ApplyResources(Lbl_Sql_Password_Confirm, "Lbl_Sql_Password_Confirm");
            Lbl_Sql_Password_Confirm.BorderStyle = BorderStyle.Fixed3D;
            Lbl_Sql_Password_Confirm.Name = "Lbl_Sql_Password_Confirm";
            // 
            // Lbl_Sql_Password
            // 
            Lbl_Sql_Password.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(Lbl_Sql_Password, "Lbl_Sql_Password");
            Lbl_Sql_Password.Name = "Lbl_Sql_Password";
            // 
            // Txt_Sql_Password
            // 
            Txt_Sql_Password.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(Txt_Sql_Password, "Txt_Sql_Password");
            Txt_Sql_Password.Name = "Txt_Sql_Password";
            Txt_Sql_Password.TextChanged += Txt_Sql_Password_TextChanged;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // Txt_Sql_User
            // 
            Txt_Sql_User.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(Txt_Sql_User, "Txt_Sql_User");
            Txt_Sql_User.Name = "Txt_Sql_User";
            // 
            // Txt_Sql_Login
            // 
            Txt_Sql_Login.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(Txt_Sql_Login, "Txt_Sql_Login");
            Txt_Sql_Login.Name = "Txt_Sql_Login";
            Txt_Sql_Login.TextChanged += Txt_Sql_Login_TextChanged;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Controls.Add(groupBox4);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(dgv_sqlLogins);
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.ForeColor = System.Drawing.SystemColors.ControlLight;
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // dgv_sqlLogins
            // 
            dgv_sqlLogins.AllowUserToAddRows = false;
            dgv_sqlLogins.AllowUserToDeleteRows = false;
            dgv_sqlLogins.AllowUserToOrderColumns = true;
            dgv_sqlLogins.AllowUserToResizeRows = false;
            resources.ApplyResources(dgv_sqlLogins, "dgv_sqlLogins");
            dgv_sqlLogins.BackgroundColor = System.Drawing.Color.White;
            dgv_sqlLogins.BorderStyle = BorderStyle.None;
            dgv_sqlLogins.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgv_sqlLogins.Name = "dgv_sqlLogins";
            dgv_sqlLogins.ReadOnly = true;
            dgv_sqlLogins.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgv_sqlLogins.RowHeadersVisible = false;
            dgv_sqlLogins.RowHeadersWidth = 1;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(dgv_sysUsers);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.ForeColor = System.Drawing.SystemColors.ControlLight;
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // dgv_sysUsers
            // 
            dgv_sysUsers.AllowUserToAddRows = false;
            dgv_sysUsers.AllowUserToDeleteRows = false;
            dgv_sysUsers.AllowUserToOrderColumns = true;
            dgv_sysUsers.AllowUserToResizeRows = false;
            resources.ApplyResources(dgv_sysUsers, "dgv_sysUsers");
            dgv_sysUsers.BackgroundColor = System.Drawing.Color.White;
            dgv_sysUsers.BorderStyle = BorderStyle.None;
            dgv_sysUsers.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgv_sysUsers.Name = "dgv_sysUsers";
            dgv_sysUsers.ReadOnly = true;
            dgv_sysUsers.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgv_sysUsers.RowHeadersVisible = false;
            dgv_sysUsers.RowHeadersWidth = 1;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(dgv_sys_databse_pri);
            resources.ApplyResources(groupBox4, "groupBox4");
            groupBox4.ForeColor = System.Drawing.SystemColors.ControlLight;
            groupBox4.Name = "groupBox4";
            groupBox4.TabStop = false;
            // 
            // dgv_sys_databse_pri
            // 
            dgv_sys_databse_pri.AllowUserToAddRows = false;
            dgv_sys_databse_pri.AllowUserToDeleteRows = false;
            dgv_sys_databse_pri.AllowUserToOrderColumns = true;
            dgv_sys_databse_pri.AllowUserToResizeRows = false;
            resources.ApplyResources(dgv_sys_databse_pri, "dgv_sys_databse_pri");
            dgv_sys_databse_pri.BackgroundColor = System.Drawing.Color.White;
            dgv_sys_databse_pri.BorderStyle = BorderStyle.None;
            dgv_sys_databse_pri.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgv_sys_databse_pri.Name = "dgv_sys_databse_pri";
            dgv_sys_databse_pri.ReadOnly = true;
            dgv_sys_databse_pri.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgv_sys_databse_pri.RowHeadersVisible = false;
            dgv_sys_databse_pri.RowHeadersWidth = 1;
            // 
            // Grp_DatacubeBBS
            // 
            Grp_DatacubeBBS.Controls.Add(dgv_Datacube_BBS);
            resources.ApplyResources(Grp_DatacubeBBS, "Grp_DatacubeBBS");
            Grp_DatacubeBBS.Name = "Grp_DatacubeBBS";
            Grp_DatacubeBBS.TabStop = false;
            // 
            // dgv_Datacube_BBS
            // 
            dgv_Datacube_BBS.AllowUserToAddRows = false;
            dgv_Datacube_BBS.AllowUserToDeleteRows = false;
            dgv_Datacube_BBS.AllowUserToOrderColumns = true;
            dgv_Datacube_BBS.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.RoyalBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dgv_Datacube_BBS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(dgv_Datacube_BBS, "dgv_Datacube_BBS");
            dgv_Datacube_BBS.Name = "dgv_Datacube_BBS";
            dgv_Datacube_BBS.ReadOnly = true;
            dgv_Datacube_BBS.RowHeadersVisible = false;
            dgv_Datacube_BBS.CellClick += dgv_BNS_CellClick;
            // 
            // Grp_SQL_Tabellen
            // 
            Grp_SQL_Tabellen.Controls.Add(label7);
            Grp_SQL_Tabellen.Controls.Add(Lbl_SQL_Server2);
            Grp_SQL_Tabellen.Controls.Add(Lbl_SQL_Database2);
            Grp_SQL_Tabellen.Controls.Add(Lbl_Userid);
            Grp_SQL_Tabellen.Controls.Add(Lbl_Header_UserId);
            Grp_SQL_Tabellen.Controls.Add(Lbl_ErstelltAm);
            Grp_SQL_Tabellen.Controls.Add(Lbl_Header_ErstelltAm);
            Grp_SQL_Tabellen.Controls.Add(Lbl_GeaendertAm);
            Grp_SQL_Tabellen.Controls.Add(Lbl_Header_GeaendertAm);
            Grp_SQL_Tabellen.Controls.Add(Lbl_Rechte);
            Grp_SQL_Tabellen.Controls.Add(Lbl_header_Rechte);
            Grp_SQL_Tabellen.Controls.Add(label4);
            Grp_SQL_Tabellen.Controls.Add(Tc_TableRights);
            Grp_SQL_Tabellen.Controls.Add(Lbl_SQL_Login);
            resources.ApplyResources(Grp_SQL_Tabellen, "Grp_SQL_Tabellen");
            Grp_SQL_Tabellen.Name = "Grp_SQL_Tabellen";
            Grp_SQL_Tabellen.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // Lbl_SQL_Server2
            // 
            resources.ApplyResources(Lbl_SQL_Server2, "Lbl_SQL_Server2");
            Lbl_SQL_Server2.BorderStyle = BorderStyle.Fixed3D;
            Lbl_SQL_Server2.Name = "Lbl_SQL_Server2";
            // 
            // Lbl_SQL_Database2
            // 
            resources.ApplyResources(Lbl_SQL_Database2, "Lbl_SQL_Database2");
            Lbl_SQL_Database2.BorderStyle = BorderStyle.Fixed3D;
            Lbl_SQL_Database2.Name = "Lbl_SQL_Database2";
            // 
            // Lbl_Userid
            // 
            resources.ApplyResources(Lbl_Userid, "Lbl_Userid");
            Lbl_Userid.BorderStyle = BorderStyle.Fixed3D;
            Lbl_Userid.Name = "Lbl_Userid";
            // 
            // Lbl_Header_UserId
            // 
            resources.ApplyResources(Lbl_Header_UserId, "Lbl_Header_UserId");
            Lbl_Header_UserId.Name = "Lbl_Header_UserId";
            // 
            // Lbl_ErstelltAm
            // 
            resources.ApplyResources(Lbl_ErstelltAm, "Lbl_ErstelltAm");
            Lbl_ErstelltAm.Name = "Lbl_ErstelltAm";
            // 
            // Lbl_Header_ErstelltAm
            // 
            resources.ApplyResources(Lbl_Header_ErstelltAm, "Lbl_Header_ErstelltAm");
            Lbl_Header_ErstelltAm.Name = "Lbl_Header_ErstelltAm";
            // 
            // Lbl_GeaendertAm
            // 
            resources.ApplyResources(Lbl_GeaendertAm, "Lbl_GeaendertAm");
            Lbl_GeaendertAm.Name = "Lbl_GeaendertAm";
            // 
            // Lbl_Header_GeaendertAm
            // 
            resources.ApplyResources(Lbl_Header_GeaendertAm, "Lbl_Header_GeaendertAm");
            Lbl_Header_GeaendertAm.Name = "Lbl_Header_GeaendertAm";
            // 
            // Lbl_Rechte
            // 
            resources.ApplyResources(Lbl_Rechte, "Lbl_Rechte");
            Lbl_Rechte.Name = "Lbl_Rechte";
            // 
            // Lbl_header_Rechte
            // 
            resources.ApplyResources(Lbl_header_Rechte, "Lbl_header_Rechte");
            Lbl_header_Rechte.Name = "Lbl_header_Rechte";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // Tc_Userverwaltung
            // 
            Tc_Userverwaltung.Controls.Add(Tp_Datacube);
            Tc_Userverwaltung.Controls.Add(Tp_SysUser);
            Tc_Userverwaltung.Controls.Add(Tp_Principals);
            Tc_Userverwaltung.Controls.Add(Tp_Logins);
            resources.ApplyResources(Tc_Userverwaltung, "Tc_Userverwaltung");
            Tc_Userverwaltung.Name = "Tc_Userverwaltung";
            Tc_Userverwaltung.SelectedIndex = 0;
            // 
            // Tp_Datacube
            // 
            Tp_Datacube.Controls.Add(Grp_DatacubeBBS);
            resources.ApplyResources(Tp_Datacube, "Tp_Datacube");
            Tp_Datacube.Name = "Tp_Datacube";
            // 
            // Tp_SysUser
            // 
            Tp_SysUser.Controls.Add(groupBox2);
            resources.ApplyResources(Tp_SysUser, "Tp_SysUser");
            Tp_SysUser.Name = "Tp_SysUser";
            // 
            // Tp_Principals
            // 
            Tp_Principals.Controls.Add(groupBox4);
            resources.ApplyResources(Tp_Principals, "Tp_Principals");
            Tp_Principals.Name = "Tp_Principals";
            // 
            // Tp_Logins
            // 
            Tp_Logins.Controls.Add(groupBox3);
            resources.ApplyResources(Tp_Logins, "Tp_Logins");
            Tp_Logins.Name = "Tp_Logins";
            // 
            // lbl_Feedback_Quality
            // 
            resources.ApplyResources(lbl_Feedback_Quality, "lbl_Feedback_Quality");
            lbl_Feedback_Quality.BorderStyle = BorderStyle.Fixed3D;
            lbl_Feedback_Quality.Name = "lbl_Feedback_Quality";
            // 
            // lbl_Feedback_Quality_header
            // 
            resources.ApplyResources(lbl_Feedback_Quality_header, "lbl_Feedback_Quality_header");
            lbl_Feedback_Quality_header.Name = "lbl_Feedback_Quality_header";
            // 
            // Form_BBS
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(Tc_Userverwaltung);
            Controls.Add(toolStrip1);
            Controls.Add(Grp_SQL_LoginUser);
            Controls.Add(Grp_SQL_Tabellen);
            Controls.Add(groupBox1);
            Controls.Add(lbl_Feedback_Quality_header);
            Controls.Add(lbl_Feedback_Quality);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "Form_BBS";
            FormClosing += Form_BBS_FormClosing_mit_DESIGNER;
            Tc_TableRights.ResumeLayout(false);
            Tp_Rights_Uebergreifend.ResumeLayout(false);
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            Tp_Rights_Fibu.ResumeLayout(false);
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            Tp_Rights_Lohn.ResumeLayout(false);
            groupBox10.ResumeLayout(false);
            groupBox10.PerformLayout();
            Tp_Rights_Controlling.ResumeLayout(false);
            groupBox11.ResumeLayout(false);
            groupBox11.PerformLayout();
            Tp_Rights_Kanzlei.ResumeLayout(false);
            groupBox12.ResumeLayout(false);
            groupBox12.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            Grp_SQL_LoginUser.ResumeLayout(false);
            Grp_SQL_LoginUser.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv_sqlLogins).EndInit();
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv_sysUsers).EndInit();
            groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv_sys_databse_pri).EndInit();
            Grp_DatacubeBBS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv_Datacube_BBS).EndInit();
            Grp_SQL_Tabellen.ResumeLayout(false);
            Grp_SQL_Tabellen.PerformLayout();
            Tc_Userverwaltung.ResumeLayout(false);
            Tp_Datacube.ResumeLayout(false);
            Tp_SysUser.ResumeLayout(false);
            Tp_Principals.ResumeLayout(false);
            Tp_Logins.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private Label Lbl_SQL_Server;
        private Label label3;
        private Label Lbl_SQL_Database;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private DataGridView dgv_sysUsers;
        private GroupBox groupBox3;
        private DataGridView dgv_sqlLogins;
        private GroupBox groupBox4;
        private DataGridView dgv_sys_databse_pri;
        private GroupBox Grp_DatacubeBBS;
        private DataGridView dgv_Datacube_BBS;
        private TabControl Tc_Userverwaltung;
        private TabPage Tp_Datacube;
        private TabPage Tp_SysUser;
        private TabPage Tp_Logins;
        private TabPage Tp_Principals;
        private ToolStrip toolStrip1;
        private ToolStripButton Ts_Btn_User_New;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton Ts_Btn_User_Edit;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton Ts_Btn_Undo;
        private GroupBox Grp_SQL_LoginUser;
        private TextBox Txt_Sql_Password_Confirm;
        private TextBox Txt_Sql_Password;
        private TextBox Txt_Sql_User;
        private TextBox Txt_Sql_Login;
        private Label label5;
        private Label Lbl_Sql_Password_Confirm;
        private Label Lbl_Sql_Password;
        private Label label2;
        private Label label7;
        private Label Lbl_SQL_Server2;
        private Label Lbl_SQL_Database2;
        private Label label10;
        internal GroupBox Grp_SQL_Tabellen;
        private TabControl Tc_TableRights;
        private TabPage Tp_Rights_Uebergreifend;
        private GroupBox groupBox7;
        internal CheckBox Chk_Zahlungskonditionen;
        internal CheckBox Chk_Protocol;
        internal CheckBox Chk_WkDatenbank;
        private GroupBox groupBox8;
        internal CheckBox Chk_StammMandant;
        internal CheckBox Chk_Wirtschaftsjahre;
        private TabPage Tp_Rights_Fibu;
        private GroupBox groupBox9;
        internal CheckBox Chk_StammDebitoren;
        internal CheckBox Chk_StammSachkonten;
        internal CheckBox Chk_AusgeziffertePostenDebitoren;
        internal CheckBox Chk_BilanzGuv;
        internal CheckBox Chk_OffenePostenKreditoren;
        internal CheckBox Chk_StammUnterkonten;
        internal CheckBox Chk_OffenePostenDebitoren;
        internal CheckBox Chk_StammKreditoren;
        internal CheckBox Chk_AusgeziffertePostenKreditoren;
        internal CheckBox Chk_KontenblattDebitoren;
        internal CheckBox Chk_SaldenKreditoren;
        internal CheckBox Chk_KontenblattSachkonten;
        internal CheckBox Chk_SaldenDebitoren;
        internal CheckBox Chk_KontenblattKreditoren;
        internal CheckBox Chk_SaldenSachkonten;
        private TabPage Tp_Rights_Lohn;
        private GroupBox groupBox10;
        internal CheckBox Chk_LohnStatus;
        internal CheckBox Chk_StammPersonal;
        internal CheckBox Chk_LohnKonten;
        internal CheckBox Chk_LohnKrankenkassen;
        internal CheckBox Chk_LohnBewegungen;
        internal CheckBox Chk_LohnLohnarten;
        private TabPage Tp_Rights_Controlling;
        private GroupBox groupBox11;
        internal CheckBox Chk_Kost1Plan;
        internal CheckBox Chk_StammKost1;
        internal CheckBox Chk_StammKost2;
        internal CheckBox Chk_Kost2Plan;
        internal CheckBox Chk_Kost2Bewegung;
        internal CheckBox Chk_Kost1Bewegung;
        private TabPage Tp_Rights_Kanzlei;
        private GroupBox groupBox12;
        internal CheckBox Chk_FreieFelderStamm;
        internal CheckBox Chk_FreieFelderMandant;
        internal CheckBox Chk_KanzMitarbeiter;
        internal CheckBox Chk_KanzRechnungsausgangsbuch;
        internal CheckBox Chk_KanzVorgaenge;
        internal CheckBox Chk_KanzRechnungspositionen;
        internal CheckBox Chk_KanzLeistungen;
        internal CheckBox Chk_SteuerSL;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton Ts_Btn_Delete_DatacubeUser;
        private ComboBox cbx_Server_Role;
        private Label Lbl_Server_Role;
        private Label Lbl_Userid;
        private Label Lbl_Header_UserId;
        private ToolStripButton Ts_Btn_User_Safe;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton Ts_Btn_Close;
        private Label Lbl_GeaendertAm;
        private Label Lbl_Header_GeaendertAm;
        private Label Lbl_ErstelltAm;
        private Label Lbl_Header_ErstelltAm;
        internal CheckBox chk_WkBBS;
        private Label Lbl_Rechte;
        private Label Lbl_header_Rechte;
        private ToolStripSeparator Ts_Password_Separator1;
        private ToolStripButton Ts_Btn_Password;
        private Label label4;
        private Label Lbl_SQL_Login;
        private Label lbl_Feedback_Quality;
        private Label lbl_Feedback_Quality_header;
        internal CheckBox Chk_Tax_Elster;
        internal CheckBox Chk_Lohn_Dls;
    }
}
