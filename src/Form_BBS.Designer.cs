using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelroVo.DataCube
{
    public partial class Form_BBS : Form
    {
        protected void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_BBS));
            label1 = new Label();
            Lbl_SQL_Server = new Label();
            label3 = new Label();
            Lbl_SQL_Database = new Label();
            groupBox1 = new GroupBox();
            label4 = new Label();
            Lbl_SQL_Login = new Label();
            Lbl_Rechte = new Label();
            Lbl_header_Rechte = new Label();
            Lbl_GeaendertAm = new Label();
            Lbl_Header_GeaendertAm = new Label();
            Lbl_ErstelltAm = new Label();
            Lbl_Header_ErstelltAm = new Label();
            Lbl_Userid = new Label();
            Lbl_Header_UserId = new Label();
            Grp_DatacubeBBS = new GroupBox();
            dgv_Datacube_BBS = new DataGridView();
            Tc_Userverwaltung = new TabControl();
            Tp_Datacube = new TabPage();
            toolStrip1 = new ToolStrip();
            Ts_Btn_User_New = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            Ts_Btn_User_Safe = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            Ts_Btn_User_Edit = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            Ts_Btn_Undo = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            Ts_Btn_Delete_DatacubeUser = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            Ts_Btn_Password = new ToolStripButton();
            Grp_SQL_LoginUser = new GroupBox();
            lbl_Feedback_Quality = new Label();
            lbl_Feedback_Quality_header = new Label();
            cbx_Server_Role = new ComboBox();
            Lbl_Server_Role = new Label();
            Txt_Sql_Password_Confirm = new TextBox();
            Txt_Sql_Password = new TextBox();
            Txt_Sql_User = new TextBox();
            Txt_Sql_Login = new TextBox();
            label5 = new Label();
            Lbl_Sql_Password_Confirm = new Label();
            Lbl_Sql_Password = new Label();
            label2 = new Label();
            label7 = new Label();
            Lbl_SQL_Server2 = new Label();
            Lbl_SQL_Database2 = new Label();
            label10 = new Label();
            Grp_SQL_Tabellen = new GroupBox();
            Tc_TableRights = new TabControl();
            Tp_Rights_Uebergreifend = new TabPage();
            groupBox7 = new GroupBox();
            chk_WkBBS = new CheckBox();
            Chk_SteuerSL = new CheckBox();
            Chk_Zahlungskonditionen = new CheckBox();
            Chk_Protocol = new CheckBox();
            Chk_WkDatenbank = new CheckBox();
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
            Chk_Tax_Elster = new CheckBox();
            Chk_KanzMitarbeiter = new CheckBox();
            Chk_FreieFelderStamm = new CheckBox();
            Chk_FreieFelderMandant = new CheckBox();
            Chk_KanzRechnungsausgangsbuch = new CheckBox();
            Chk_KanzVorgaenge = new CheckBox();
            Chk_KanzRechnungspositionen = new CheckBox();
            Chk_KanzLeistungen = new CheckBox();
            Chk_Lohn_Dls = new CheckBox();
            groupBox1.SuspendLayout();
            Grp_DatacubeBBS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv_Datacube_BBS).BeginInit();
            Tc_Userverwaltung.SuspendLayout();
            Tp_Datacube.SuspendLayout();
            toolStrip1.SuspendLayout();
            Grp_SQL_LoginUser.SuspendLayout();
            Grp_SQL_Tabellen.SuspendLayout();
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
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(7, 43);
            label1.Name = "label1";
            label1.Size = new Size(65, 13);
            label1.TabIndex = 0;
            label1.Text = "SQL-Server:";
            // 
            // Lbl_SQL_Server
            // 
            Lbl_SQL_Server.AutoSize = true;
            Lbl_SQL_Server.Location = new Point(78, 43);
            Lbl_SQL_Server.Name = "Lbl_SQL_Server";
            Lbl_SQL_Server.Size = new Size(35, 13);
            Lbl_SQL_Server.TabIndex = 1;
            Lbl_SQL_Server.Text = "label2";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(7, 66);
            label3.Name = "label3";
            label3.Size = new Size(63, 13);
            label3.TabIndex = 2;
            label3.Text = "Datenbank:";
            // 
            // Lbl_SQL_Database
            // 
            Lbl_SQL_Database.AutoSize = true;
            Lbl_SQL_Database.Location = new Point(76, 66);
            Lbl_SQL_Database.Name = "Lbl_SQL_Database";
            Lbl_SQL_Database.Size = new Size(35, 13);
            Lbl_SQL_Database.TabIndex = 3;
            Lbl_SQL_Database.Text = "label4";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(Lbl_SQL_Login);
            groupBox1.Controls.Add(Lbl_Rechte);
            groupBox1.Controls.Add(Lbl_header_Rechte);
            groupBox1.Controls.Add(Lbl_GeaendertAm);
            groupBox1.Controls.Add(Lbl_Header_GeaendertAm);
            groupBox1.Controls.Add(Lbl_ErstelltAm);
            groupBox1.Controls.Add(Lbl_Header_ErstelltAm);
            groupBox1.Controls.Add(Lbl_Userid);
            groupBox1.Controls.Add(Lbl_Header_UserId);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(Lbl_SQL_Server);
            groupBox1.Controls.Add(Lbl_SQL_Database);
            groupBox1.Controls.Add(label3);
            groupBox1.Location = new Point(12, 35);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(853, 88);
            groupBox1.TabIndex = 4;
            groupBox1.TabStop = false;
            groupBox1.Text = "Microsoft SQL-Server";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(7, 21);
            label4.Name = "label4";
            label4.Size = new Size(50, 13);
            label4.TabIndex = 12;
            label4.Text = "Login as:";
            // 
            // Lbl_SQL_Login
            // 
            Lbl_SQL_Login.AutoSize = true;
            Lbl_SQL_Login.Location = new Point(78, 21);
            Lbl_SQL_Login.Name = "Lbl_SQL_Login";
            Lbl_SQL_Login.Size = new Size(35, 13);
            Lbl_SQL_Login.TabIndex = 13;
            Lbl_SQL_Login.Text = "label2";
            // 
            // Lbl_Rechte
            // 
            Lbl_Rechte.AutoSize = true;
            Lbl_Rechte.Location = new Point(574, 43);
            Lbl_Rechte.Name = "Lbl_Rechte";
            Lbl_Rechte.Size = new Size(35, 13);
            Lbl_Rechte.TabIndex = 11;
            Lbl_Rechte.Text = "label4";
            // 
            // Lbl_header_Rechte
            // 
            Lbl_header_Rechte.AutoSize = true;
            Lbl_header_Rechte.Location = new Point(502, 43);
            Lbl_header_Rechte.Name = "Lbl_header_Rechte";
            Lbl_header_Rechte.Size = new Size(66, 13);
            Lbl_header_Rechte.TabIndex = 10;
            Lbl_header_Rechte.Text = "Server Role:";
            // 
            // Lbl_GeaendertAm
            // 
            Lbl_GeaendertAm.AutoSize = true;
            Lbl_GeaendertAm.Location = new Point(373, 43);
            Lbl_GeaendertAm.Name = "Lbl_GeaendertAm";
            Lbl_GeaendertAm.Size = new Size(35, 13);
            Lbl_GeaendertAm.TabIndex = 9;
            Lbl_GeaendertAm.Text = "label8";
            // 
            // Lbl_Header_GeaendertAm
            // 
            Lbl_Header_GeaendertAm.AutoSize = true;
            Lbl_Header_GeaendertAm.Location = new Point(311, 43);
            Lbl_Header_GeaendertAm.Name = "Lbl_Header_GeaendertAm";
            Lbl_Header_GeaendertAm.Size = new Size(54, 13);
            Lbl_Header_GeaendertAm.TabIndex = 8;
            Lbl_Header_GeaendertAm.Text = "Geändert:";
            // 
            // Lbl_ErstelltAm
            // 
            Lbl_ErstelltAm.AutoSize = true;
            Lbl_ErstelltAm.Location = new Point(373, 21);
            Lbl_ErstelltAm.Name = "Lbl_ErstelltAm";
            Lbl_ErstelltAm.Size = new Size(35, 13);
            Lbl_ErstelltAm.TabIndex = 7;
            Lbl_ErstelltAm.Text = "label4";
            // 
            // Lbl_Header_ErstelltAm
            // 
            Lbl_Header_ErstelltAm.AutoSize = true;
            Lbl_Header_ErstelltAm.Location = new Point(311, 21);
            Lbl_Header_ErstelltAm.Name = "Lbl_Header_ErstelltAm";
            Lbl_Header_ErstelltAm.Size = new Size(41, 13);
            Lbl_Header_ErstelltAm.TabIndex = 6;
            Lbl_Header_ErstelltAm.Text = "Erstellt:";
            // 
            // Lbl_Userid
            // 
            Lbl_Userid.AutoSize = true;
            Lbl_Userid.Location = new Point(574, 21);
            Lbl_Userid.Name = "Lbl_Userid";
            Lbl_Userid.Size = new Size(35, 13);
            Lbl_Userid.TabIndex = 5;
            Lbl_Userid.Text = "label4";
            // 
            // Lbl_Header_UserId
            // 
            Lbl_Header_UserId.AutoSize = true;
            Lbl_Header_UserId.Location = new Point(502, 21);
            Lbl_Header_UserId.Name = "Lbl_Header_UserId";
            Lbl_Header_UserId.Size = new Size(19, 13);
            Lbl_Header_UserId.TabIndex = 4;
            Lbl_Header_UserId.Text = "Id:";
            // 
            // Grp_DatacubeBBS
            // 
            Grp_DatacubeBBS.Controls.Add(dgv_Datacube_BBS);
            Grp_DatacubeBBS.Location = new Point(3, 3);
            Grp_DatacubeBBS.Name = "Grp_DatacubeBBS";
            Grp_DatacubeBBS.Size = new Size(836, 309);
            Grp_DatacubeBBS.TabIndex = 7;
            Grp_DatacubeBBS.TabStop = false;
            Grp_DatacubeBBS.Text = "DatacubeBBS";
            // 
            // dgv_Datacube_BBS
            // 
            dgv_Datacube_BBS.BackgroundColor = SystemColors.ButtonFace;
            dgv_Datacube_BBS.BorderStyle = BorderStyle.None;
            dgv_Datacube_BBS.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv_Datacube_BBS.Dock = DockStyle.Fill;
            dgv_Datacube_BBS.Location = new Point(3, 16);
            dgv_Datacube_BBS.Name = "dgv_Datacube_BBS";
            dgv_Datacube_BBS.Size = new Size(830, 290);
            dgv_Datacube_BBS.TabIndex = 0;
            dgv_Datacube_BBS.CellClick += dgv_Datacube_BBS_CellClick;
            // 
            // Tc_Userverwaltung
            // 
            Tc_Userverwaltung.Controls.Add(Tp_Datacube);
            Tc_Userverwaltung.Location = new Point(12, 129);
            Tc_Userverwaltung.Name = "Tc_Userverwaltung";
            Tc_Userverwaltung.SelectedIndex = 0;
            Tc_Userverwaltung.Size = new Size(853, 339);
            Tc_Userverwaltung.TabIndex = 8;
            Tc_Userverwaltung.SelectedIndexChanged += Tc_Userverwaltung_SelectedIndexChanged;
            // 
            // Tp_Datacube
            // 
            Tp_Datacube.BackColor = SystemColors.ButtonFace;
            Tp_Datacube.Controls.Add(Grp_DatacubeBBS);
            Tp_Datacube.Location = new Point(4, 22);
            Tp_Datacube.Name = "Tp_Datacube";
            Tp_Datacube.Padding = new Padding(3);
            Tp_Datacube.Size = new Size(845, 313);
            Tp_Datacube.TabIndex = 0;
            Tp_Datacube.Text = "Datacube-User";
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { Ts_Btn_User_New, toolStripSeparator1, Ts_Btn_User_Safe, toolStripSeparator5, Ts_Btn_User_Edit, toolStripSeparator2, Ts_Btn_Undo, toolStripSeparator3, Ts_Btn_Delete_DatacubeUser, toolStripSeparator4, Ts_Btn_Password });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(870, 25);
            toolStrip1.TabIndex = 9;
            toolStrip1.Text = "toolStrip1";
            // 
            // Ts_Btn_User_New
            // 
            Ts_Btn_User_New.Image = (Image)resources.GetObject("Ts_Btn_User_New.Image");
            Ts_Btn_User_New.ImageTransparentColor = Color.Magenta;
            Ts_Btn_User_New.Name = "Ts_Btn_User_New";
            Ts_Btn_User_New.Size = new Size(108, 22);
            Ts_Btn_User_New.Text = "Neuer Benutzer";
            Ts_Btn_User_New.Click += Ts_Btn_User_New_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // Ts_Btn_User_Safe
            // 
            Ts_Btn_User_Safe.Image = (Image)resources.GetObject("Ts_Btn_User_Safe.Image");
            Ts_Btn_User_Safe.ImageTransparentColor = Color.Magenta;
            Ts_Btn_User_Safe.Name = "Ts_Btn_User_Safe";
            Ts_Btn_User_Safe.Size = new Size(79, 22);
            Ts_Btn_User_Safe.Text = "Speichern";
            Ts_Btn_User_Safe.Click += Ts_Btn_User_Safe_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 25);
            // 
            // Ts_Btn_User_Edit
            // 
            Ts_Btn_User_Edit.Image = (Image)resources.GetObject("Ts_Btn_User_Edit.Image");
            Ts_Btn_User_Edit.ImageTransparentColor = Color.Magenta;
            Ts_Btn_User_Edit.Name = "Ts_Btn_User_Edit";
            Ts_Btn_User_Edit.Size = new Size(83, 22);
            Ts_Btn_User_Edit.Text = "Bearbeiten";
            Ts_Btn_User_Edit.Click += Ts_Btn_User_Edit_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // Ts_Btn_Undo
            // 
            Ts_Btn_Undo.Image = (Image)resources.GetObject("Ts_Btn_Undo.Image");
            Ts_Btn_Undo.ImageTransparentColor = Color.Magenta;
            Ts_Btn_Undo.Name = "Ts_Btn_Undo";
            Ts_Btn_Undo.Size = new Size(148, 22);
            Ts_Btn_Undo.Text = "Änderungen verwerfen";
            Ts_Btn_Undo.Click += Ts_Btn_Undo_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 25);
            // 
            // Ts_Btn_Delete_DatacubeUser
            // 
            Ts_Btn_Delete_DatacubeUser.Image = (Image)resources.GetObject("Ts_Btn_Delete_DatacubeUser.Image");
            Ts_Btn_Delete_DatacubeUser.ImageTransparentColor = Color.Magenta;
            Ts_Btn_Delete_DatacubeUser.Name = "Ts_Btn_Delete_DatacubeUser";
            Ts_Btn_Delete_DatacubeUser.Size = new Size(147, 22);
            Ts_Btn_Delete_DatacubeUser.Text = "Datacube User löschen";
            Ts_Btn_Delete_DatacubeUser.Click += Ts_Btn_Delete_DatacubeUser_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 25);
            // 
            // Ts_Btn_Password
            // 
            Ts_Btn_Password.Image = (Image)resources.GetObject("Ts_Btn_Password.Image");
            Ts_Btn_Password.ImageTransparentColor = Color.Magenta;
            Ts_Btn_Password.Name = "Ts_Btn_Password";
            Ts_Btn_Password.Size = new Size(74, 22);
            Ts_Btn_Password.Text = "Passwort";
            Ts_Btn_Password.Click += Ts_Btn_Password_Click;
            // 
            // Grp_SQL_LoginUser
            // 
            Grp_SQL_LoginUser.Controls.Add(lbl_Feedback_Quality);
            Grp_SQL_LoginUser.Controls.Add(lbl_Feedback_Quality_header);
            Grp_SQL_LoginUser.Controls.Add(cbx_Server_Role);
            Grp_SQL_LoginUser.Controls.Add(Lbl_Server_Role);
            Grp_SQL_LoginUser.Controls.Add(Txt_Sql_Password_Confirm);
            Grp_SQL_LoginUser.Controls.Add(Txt_Sql_Password);
            Grp_SQL_LoginUser.Controls.Add(Txt_Sql_User);
            Grp_SQL_LoginUser.Controls.Add(Txt_Sql_Login);
            Grp_SQL_LoginUser.Controls.Add(label5);
            Grp_SQL_LoginUser.Controls.Add(Lbl_Sql_Password_Confirm);
            Grp_SQL_LoginUser.Controls.Add(Lbl_Sql_Password);
            Grp_SQL_LoginUser.Controls.Add(label2);
            Grp_SQL_LoginUser.Controls.Add(label7);
            Grp_SQL_LoginUser.Controls.Add(Lbl_SQL_Server2);
            Grp_SQL_LoginUser.Controls.Add(Lbl_SQL_Database2);
            Grp_SQL_LoginUser.Controls.Add(label10);
            Grp_SQL_LoginUser.Location = new Point(12, 484);
            Grp_SQL_LoginUser.Name = "Grp_SQL_LoginUser";
            Grp_SQL_LoginUser.Size = new Size(396, 267);
            Grp_SQL_LoginUser.TabIndex = 10;
            Grp_SQL_LoginUser.TabStop = false;
            Grp_SQL_LoginUser.Text = "Microsoft SQL-Server";
            // 
            // lbl_Feedback_Quality
            // 
            lbl_Feedback_Quality.AutoSize = true;
            lbl_Feedback_Quality.Location = new Point(94, 176);
            lbl_Feedback_Quality.Name = "lbl_Feedback_Quality";
            lbl_Feedback_Quality.Size = new Size(35, 13);
            lbl_Feedback_Quality.TabIndex = 17;
            lbl_Feedback_Quality.Text = "label8";
            // 
            // lbl_Feedback_Quality_header
            // 
            lbl_Feedback_Quality_header.AutoSize = true;
            lbl_Feedback_Quality_header.Location = new Point(8, 175);
            lbl_Feedback_Quality_header.Name = "lbl_Feedback_Quality_header";
            lbl_Feedback_Quality_header.Size = new Size(43, 13);
            lbl_Feedback_Quality_header.TabIndex = 16;
            lbl_Feedback_Quality_header.Text = "Qualität";
            // 
            // cbx_Server_Role
            // 
            cbx_Server_Role.DropDownStyle = ComboBoxStyle.DropDownList;
            cbx_Server_Role.FormattingEnabled = true;
            cbx_Server_Role.Location = new Point(97, 233);
            cbx_Server_Role.Name = "cbx_Server_Role";
            cbx_Server_Role.Size = new Size(285, 21);
            cbx_Server_Role.TabIndex = 15;
            cbx_Server_Role.SelectedIndexChanged += cbx_Server_Role_SelectedIndexChanged;
            // 
            // Lbl_Server_Role
            // 
            Lbl_Server_Role.AutoSize = true;
            Lbl_Server_Role.Location = new Point(8, 233);
            Lbl_Server_Role.Name = "Lbl_Server_Role";
            Lbl_Server_Role.Size = new Size(63, 13);
            Lbl_Server_Role.TabIndex = 14;
            Lbl_Server_Role.Text = "Server Role";
            // 
            // Txt_Sql_Password_Confirm
            // 
            Txt_Sql_Password_Confirm.Location = new Point(97, 201);
            Txt_Sql_Password_Confirm.Name = "Txt_Sql_Password_Confirm";
            Txt_Sql_Password_Confirm.Size = new Size(285, 20);
            Txt_Sql_Password_Confirm.TabIndex = 13;
            Txt_Sql_Password_Confirm.UseSystemPasswordChar = true;
            Txt_Sql_Password_Confirm.TextChanged += Txt_Sql_Password_Confirm_TextChanged;
            // 
            // Txt_Sql_Password
            // 
            Txt_Sql_Password.Location = new Point(97, 144);
            Txt_Sql_Password.Name = "Txt_Sql_Password";
            Txt_Sql_Password.Size = new Size(285, 20);
            Txt_Sql_Password.TabIndex = 12;
            Txt_Sql_Password.UseSystemPasswordChar = true;
            Txt_Sql_Password.TextChanged += Txt_Sql_Password_TextChanged;
            // 
            // Txt_Sql_User
            // 
            Txt_Sql_User.Enabled = false;
            Txt_Sql_User.Location = new Point(97, 112);
            Txt_Sql_User.Name = "Txt_Sql_User";
            Txt_Sql_User.Size = new Size(285, 20);
            Txt_Sql_User.TabIndex = 11;
            Txt_Sql_User.TabStop = false;
            // 
            // Txt_Sql_Login
            // 
            Txt_Sql_Login.Location = new Point(97, 80);
            Txt_Sql_Login.Name = "Txt_Sql_Login";
            Txt_Sql_Login.Size = new Size(285, 20);
            Txt_Sql_Login.TabIndex = 10;
            Txt_Sql_Login.TextChanged += Txt_Sql_Login_TextChanged;
            Txt_Sql_Login.KeyPress += TxtNummer_KeyPress;
            Txt_Sql_Login.Leave += Txt_Sql_Login_Leave;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(7, 117);
            label5.Name = "label5";
            label5.Size = new Size(53, 13);
            label5.TabIndex = 7;
            label5.Text = "SQL-User";
            // 
            // Lbl_Sql_Password_Confirm
            // 
            Lbl_Sql_Password_Confirm.AutoSize = true;
            Lbl_Sql_Password_Confirm.Location = new Point(7, 204);
            Lbl_Sql_Password_Confirm.Name = "Lbl_Sql_Password_Confirm";
            Lbl_Sql_Password_Confirm.Size = new Size(88, 13);
            Lbl_Sql_Password_Confirm.TabIndex = 6;
            Lbl_Sql_Password_Confirm.Text = "Confirm Passwort";
            // 
            // Lbl_Sql_Password
            // 
            Lbl_Sql_Password.AutoSize = true;
            Lbl_Sql_Password.Location = new Point(7, 146);
            Lbl_Sql_Password.Name = "Lbl_Sql_Password";
            Lbl_Sql_Password.Size = new Size(50, 13);
            Lbl_Sql_Password.TabIndex = 5;
            Lbl_Sql_Password.Text = "Passwort";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(7, 88);
            label2.Name = "label2";
            label2.Size = new Size(64, 13);
            label2.TabIndex = 4;
            label2.Text = "Login Name";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(7, 30);
            label7.Name = "label7";
            label7.Size = new Size(62, 13);
            label7.TabIndex = 0;
            label7.Text = "SQL-Server";
            // 
            // Lbl_SQL_Server2
            // 
            Lbl_SQL_Server2.AutoSize = true;
            Lbl_SQL_Server2.Location = new Point(97, 33);
            Lbl_SQL_Server2.Name = "Lbl_SQL_Server2";
            Lbl_SQL_Server2.Size = new Size(35, 13);
            Lbl_SQL_Server2.TabIndex = 1;
            Lbl_SQL_Server2.Text = "label2";
            // 
            // Lbl_SQL_Database2
            // 
            Lbl_SQL_Database2.AutoSize = true;
            Lbl_SQL_Database2.Location = new Point(97, 58);
            Lbl_SQL_Database2.Name = "Lbl_SQL_Database2";
            Lbl_SQL_Database2.Size = new Size(35, 13);
            Lbl_SQL_Database2.TabIndex = 3;
            Lbl_SQL_Database2.Text = "label4";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(7, 59);
            label10.Name = "label10";
            label10.Size = new Size(60, 13);
            label10.TabIndex = 2;
            label10.Text = "Datenbank";
            // 
            // Grp_SQL_Tabellen
            // 
            Grp_SQL_Tabellen.Controls.Add(Tc_TableRights);
            Grp_SQL_Tabellen.Location = new Point(414, 484);
            Grp_SQL_Tabellen.Name = "Grp_SQL_Tabellen";
            Grp_SQL_Tabellen.Size = new Size(451, 267);
            Grp_SQL_Tabellen.TabIndex = 11;
            Grp_SQL_Tabellen.TabStop = false;
            Grp_SQL_Tabellen.Text = "Zugriff Microsoft SQL-Server Tabellen";
            // 
            // Tc_TableRights
            // 
            Tc_TableRights.Controls.Add(Tp_Rights_Uebergreifend);
            Tc_TableRights.Controls.Add(Tp_Rights_Fibu);
            Tc_TableRights.Controls.Add(Tp_Rights_Lohn);
            Tc_TableRights.Controls.Add(Tp_Rights_Controlling);
            Tc_TableRights.Controls.Add(Tp_Rights_Kanzlei);
            Tc_TableRights.Location = new Point(6, 19);
            Tc_TableRights.Name = "Tc_TableRights";
            Tc_TableRights.SelectedIndex = 0;
            Tc_TableRights.Size = new Size(439, 242);
            Tc_TableRights.TabIndex = 11;
            // 
            // Tp_Rights_Uebergreifend
            // 
            Tp_Rights_Uebergreifend.BackColor = SystemColors.ButtonFace;
            Tp_Rights_Uebergreifend.Controls.Add(groupBox7);
            Tp_Rights_Uebergreifend.Controls.Add(groupBox8);
            Tp_Rights_Uebergreifend.Location = new Point(4, 22);
            Tp_Rights_Uebergreifend.Name = "Tp_Rights_Uebergreifend";
            Tp_Rights_Uebergreifend.Padding = new Padding(3);
            Tp_Rights_Uebergreifend.Size = new Size(431, 216);
            Tp_Rights_Uebergreifend.TabIndex = 0;
            Tp_Rights_Uebergreifend.Text = "Übergreifend";
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(chk_WkBBS);
            groupBox7.Controls.Add(Chk_SteuerSL);
            groupBox7.Controls.Add(Chk_Zahlungskonditionen);
            groupBox7.Controls.Add(Chk_Protocol);
            groupBox7.Controls.Add(Chk_WkDatenbank);
            groupBox7.Location = new Point(6, 47);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size(419, 166);
            groupBox7.TabIndex = 1;
            groupBox7.TabStop = false;
            // 
            // chk_WkBBS
            // 
            chk_WkBBS.AutoSize = true;
            chk_WkBBS.Enabled = false;
            chk_WkBBS.ImeMode = ImeMode.NoControl;
            chk_WkBBS.Location = new Point(205, 22);
            chk_WkBBS.Name = "chk_WkBBS";
            chk_WkBBS.Size = new Size(64, 17);
            chk_WkBBS.TabIndex = 6;
            chk_WkBBS.Text = "WkBBS";
            chk_WkBBS.UseVisualStyleBackColor = true;
            // 
            // Chk_SteuerSL
            // 
            Chk_SteuerSL.AutoSize = true;
            Chk_SteuerSL.ImeMode = ImeMode.NoControl;
            Chk_SteuerSL.Location = new Point(6, 22);
            Chk_SteuerSL.Name = "Chk_SteuerSL";
            Chk_SteuerSL.Size = new Size(100, 17);
            Chk_SteuerSL.TabIndex = 0;
            Chk_SteuerSL.Text = "Steuerschlüssel";
            Chk_SteuerSL.UseVisualStyleBackColor = true;
            Chk_SteuerSL.CheckedChanged += Chk_SteuerSL_CheckedChanged;
            // 
            // Chk_Zahlungskonditionen
            // 
            Chk_Zahlungskonditionen.AutoSize = true;
            Chk_Zahlungskonditionen.ImeMode = ImeMode.NoControl;
            Chk_Zahlungskonditionen.Location = new Point(6, 45);
            Chk_Zahlungskonditionen.Name = "Chk_Zahlungskonditionen";
            Chk_Zahlungskonditionen.Size = new Size(125, 17);
            Chk_Zahlungskonditionen.TabIndex = 1;
            Chk_Zahlungskonditionen.Text = "Zahlungskonditionen";
            Chk_Zahlungskonditionen.UseVisualStyleBackColor = true;
            Chk_Zahlungskonditionen.CheckedChanged += Chk_Zahlungskonditionen_CheckedChanged;
            // 
            // Chk_Protocol
            // 
            Chk_Protocol.AutoSize = true;
            Chk_Protocol.Checked = true;
            Chk_Protocol.CheckState = CheckState.Checked;
            Chk_Protocol.Enabled = false;
            Chk_Protocol.ImeMode = ImeMode.NoControl;
            Chk_Protocol.Location = new Point(6, 91);
            Chk_Protocol.Name = "Chk_Protocol";
            Chk_Protocol.Size = new Size(67, 17);
            Chk_Protocol.TabIndex = 3;
            Chk_Protocol.Text = "Protokoll";
            Chk_Protocol.UseVisualStyleBackColor = true;
            // 
            // Chk_WkDatenbank
            // 
            Chk_WkDatenbank.AutoSize = true;
            Chk_WkDatenbank.Checked = true;
            Chk_WkDatenbank.CheckState = CheckState.Checked;
            Chk_WkDatenbank.Enabled = false;
            Chk_WkDatenbank.ImeMode = ImeMode.NoControl;
            Chk_WkDatenbank.Location = new Point(6, 68);
            Chk_WkDatenbank.Name = "Chk_WkDatenbank";
            Chk_WkDatenbank.Size = new Size(96, 17);
            Chk_WkDatenbank.TabIndex = 2;
            Chk_WkDatenbank.Text = "WkDatenbank";
            Chk_WkDatenbank.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(Chk_StammMandant);
            groupBox8.Controls.Add(Chk_Wirtschaftsjahre);
            groupBox8.Location = new Point(6, 3);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new Size(419, 44);
            groupBox8.TabIndex = 0;
            groupBox8.TabStop = false;
            // 
            // Chk_StammMandant
            // 
            Chk_StammMandant.AutoSize = true;
            Chk_StammMandant.Checked = true;
            Chk_StammMandant.CheckState = CheckState.Checked;
            Chk_StammMandant.Enabled = false;
            Chk_StammMandant.ImeMode = ImeMode.NoControl;
            Chk_StammMandant.Location = new Point(6, 19);
            Chk_StammMandant.Name = "Chk_StammMandant";
            Chk_StammMandant.Size = new Size(110, 17);
            Chk_StammMandant.TabIndex = 0;
            Chk_StammMandant.Text = "Mandantenstamm";
            Chk_StammMandant.UseVisualStyleBackColor = true;
            // 
            // Chk_Wirtschaftsjahre
            // 
            Chk_Wirtschaftsjahre.AutoSize = true;
            Chk_Wirtschaftsjahre.Checked = true;
            Chk_Wirtschaftsjahre.CheckState = CheckState.Checked;
            Chk_Wirtschaftsjahre.Enabled = false;
            Chk_Wirtschaftsjahre.ImeMode = ImeMode.NoControl;
            Chk_Wirtschaftsjahre.Location = new Point(205, 19);
            Chk_Wirtschaftsjahre.Name = "Chk_Wirtschaftsjahre";
            Chk_Wirtschaftsjahre.Size = new Size(102, 17);
            Chk_Wirtschaftsjahre.TabIndex = 1;
            Chk_Wirtschaftsjahre.Text = "Wirtschaftsjahre";
            Chk_Wirtschaftsjahre.UseVisualStyleBackColor = true;
            // 
            // Tp_Rights_Fibu
            // 
            Tp_Rights_Fibu.BackColor = SystemColors.ButtonFace;
            Tp_Rights_Fibu.Controls.Add(groupBox9);
            Tp_Rights_Fibu.Location = new Point(4, 22);
            Tp_Rights_Fibu.Name = "Tp_Rights_Fibu";
            Tp_Rights_Fibu.Padding = new Padding(3);
            Tp_Rights_Fibu.Size = new Size(431, 216);
            Tp_Rights_Fibu.TabIndex = 1;
            Tp_Rights_Fibu.Text = "Finanzbuchhaltung";
            // 
            // groupBox9
            // 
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
            groupBox9.Location = new Point(6, 3);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new Size(419, 210);
            groupBox9.TabIndex = 11;
            groupBox9.TabStop = false;
            // 
            // Chk_StammDebitoren
            // 
            Chk_StammDebitoren.AutoSize = true;
            Chk_StammDebitoren.ImeMode = ImeMode.NoControl;
            Chk_StammDebitoren.Location = new Point(6, 16);
            Chk_StammDebitoren.Name = "Chk_StammDebitoren";
            Chk_StammDebitoren.Size = new Size(72, 17);
            Chk_StammDebitoren.TabIndex = 1;
            Chk_StammDebitoren.Text = "Debitoren";
            Chk_StammDebitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_StammSachkonten
            // 
            Chk_StammSachkonten.AutoSize = true;
            Chk_StammSachkonten.ImeMode = ImeMode.NoControl;
            Chk_StammSachkonten.Location = new Point(6, 74);
            Chk_StammSachkonten.Name = "Chk_StammSachkonten";
            Chk_StammSachkonten.Size = new Size(84, 17);
            Chk_StammSachkonten.TabIndex = 3;
            Chk_StammSachkonten.Text = "Sachkonten";
            Chk_StammSachkonten.UseVisualStyleBackColor = true;
            // 
            // Chk_AusgeziffertePostenDebitoren
            // 
            Chk_AusgeziffertePostenDebitoren.AutoSize = true;
            Chk_AusgeziffertePostenDebitoren.ImeMode = ImeMode.NoControl;
            Chk_AusgeziffertePostenDebitoren.Location = new Point(257, 74);
            Chk_AusgeziffertePostenDebitoren.Name = "Chk_AusgeziffertePostenDebitoren";
            Chk_AusgeziffertePostenDebitoren.Size = new Size(136, 17);
            Chk_AusgeziffertePostenDebitoren.TabIndex = 14;
            Chk_AusgeziffertePostenDebitoren.Text = "Ausgezifferte Debitoren";
            Chk_AusgeziffertePostenDebitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_BilanzGuv
            // 
            Chk_BilanzGuv.AutoSize = true;
            Chk_BilanzGuv.ImeMode = ImeMode.NoControl;
            Chk_BilanzGuv.Location = new Point(6, 132);
            Chk_BilanzGuv.Name = "Chk_BilanzGuv";
            Chk_BilanzGuv.Size = new Size(91, 17);
            Chk_BilanzGuv.TabIndex = 5;
            Chk_BilanzGuv.Text = "Bilanzschema";
            Chk_BilanzGuv.UseVisualStyleBackColor = true;
            // 
            // Chk_OffenePostenKreditoren
            // 
            Chk_OffenePostenKreditoren.AutoSize = true;
            Chk_OffenePostenKreditoren.ImeMode = ImeMode.NoControl;
            Chk_OffenePostenKreditoren.Location = new Point(257, 45);
            Chk_OffenePostenKreditoren.Name = "Chk_OffenePostenKreditoren";
            Chk_OffenePostenKreditoren.Size = new Size(92, 17);
            Chk_OffenePostenKreditoren.TabIndex = 13;
            Chk_OffenePostenKreditoren.Text = "OP-Kreditoren";
            Chk_OffenePostenKreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_StammUnterkonten
            // 
            Chk_StammUnterkonten.AutoSize = true;
            Chk_StammUnterkonten.ImeMode = ImeMode.NoControl;
            Chk_StammUnterkonten.Location = new Point(6, 103);
            Chk_StammUnterkonten.Name = "Chk_StammUnterkonten";
            Chk_StammUnterkonten.Size = new Size(85, 17);
            Chk_StammUnterkonten.TabIndex = 4;
            Chk_StammUnterkonten.Text = "Unterkonten";
            Chk_StammUnterkonten.UseVisualStyleBackColor = true;
            // 
            // Chk_OffenePostenDebitoren
            // 
            Chk_OffenePostenDebitoren.AutoSize = true;
            Chk_OffenePostenDebitoren.ImeMode = ImeMode.NoControl;
            Chk_OffenePostenDebitoren.Location = new Point(257, 16);
            Chk_OffenePostenDebitoren.Name = "Chk_OffenePostenDebitoren";
            Chk_OffenePostenDebitoren.Size = new Size(90, 17);
            Chk_OffenePostenDebitoren.TabIndex = 12;
            Chk_OffenePostenDebitoren.Text = "OP-Debitoren";
            Chk_OffenePostenDebitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_StammKreditoren
            // 
            Chk_StammKreditoren.AutoSize = true;
            Chk_StammKreditoren.ImeMode = ImeMode.NoControl;
            Chk_StammKreditoren.Location = new Point(6, 45);
            Chk_StammKreditoren.Name = "Chk_StammKreditoren";
            Chk_StammKreditoren.Size = new Size(74, 17);
            Chk_StammKreditoren.TabIndex = 2;
            Chk_StammKreditoren.Text = "Kreditoren";
            Chk_StammKreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_AusgeziffertePostenKreditoren
            // 
            Chk_AusgeziffertePostenKreditoren.AutoSize = true;
            Chk_AusgeziffertePostenKreditoren.ImeMode = ImeMode.NoControl;
            Chk_AusgeziffertePostenKreditoren.Location = new Point(257, 103);
            Chk_AusgeziffertePostenKreditoren.Name = "Chk_AusgeziffertePostenKreditoren";
            Chk_AusgeziffertePostenKreditoren.Size = new Size(138, 17);
            Chk_AusgeziffertePostenKreditoren.TabIndex = 15;
            Chk_AusgeziffertePostenKreditoren.Text = "Ausgezifferte Kreditoren";
            Chk_AusgeziffertePostenKreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_KontenblattDebitoren
            // 
            Chk_KontenblattDebitoren.AutoSize = true;
            Chk_KontenblattDebitoren.ImeMode = ImeMode.NoControl;
            Chk_KontenblattDebitoren.Location = new Point(109, 16);
            Chk_KontenblattDebitoren.Name = "Chk_KontenblattDebitoren";
            Chk_KontenblattDebitoren.Size = new Size(109, 17);
            Chk_KontenblattDebitoren.TabIndex = 6;
            Chk_KontenblattDebitoren.Text = "Konten Debitoren";
            Chk_KontenblattDebitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_SaldenKreditoren
            // 
            Chk_SaldenKreditoren.AutoSize = true;
            Chk_SaldenKreditoren.ImeMode = ImeMode.NoControl;
            Chk_SaldenKreditoren.Location = new Point(109, 132);
            Chk_SaldenKreditoren.Name = "Chk_SaldenKreditoren";
            Chk_SaldenKreditoren.Size = new Size(110, 17);
            Chk_SaldenKreditoren.TabIndex = 10;
            Chk_SaldenKreditoren.Text = "Salden Kreditoren";
            Chk_SaldenKreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_KontenblattSachkonten
            // 
            Chk_KontenblattSachkonten.AutoSize = true;
            Chk_KontenblattSachkonten.ImeMode = ImeMode.NoControl;
            Chk_KontenblattSachkonten.Location = new Point(109, 74);
            Chk_KontenblattSachkonten.Name = "Chk_KontenblattSachkonten";
            Chk_KontenblattSachkonten.Size = new Size(121, 17);
            Chk_KontenblattSachkonten.TabIndex = 8;
            Chk_KontenblattSachkonten.Text = "Konten Sachkonten";
            Chk_KontenblattSachkonten.UseVisualStyleBackColor = true;
            // 
            // Chk_SaldenDebitoren
            // 
            Chk_SaldenDebitoren.AutoSize = true;
            Chk_SaldenDebitoren.ImeMode = ImeMode.NoControl;
            Chk_SaldenDebitoren.Location = new Point(109, 103);
            Chk_SaldenDebitoren.Name = "Chk_SaldenDebitoren";
            Chk_SaldenDebitoren.Size = new Size(108, 17);
            Chk_SaldenDebitoren.TabIndex = 9;
            Chk_SaldenDebitoren.Text = "Salden Debitoren";
            Chk_SaldenDebitoren.UseVisualStyleBackColor = true;
            // 
            // Chk_KontenblattKreditoren
            // 
            Chk_KontenblattKreditoren.AutoSize = true;
            Chk_KontenblattKreditoren.ImeMode = ImeMode.NoControl;
            Chk_KontenblattKreditoren.Location = new Point(109, 45);
            Chk_KontenblattKreditoren.Name = "Chk_KontenblattKreditoren";
            Chk_KontenblattKreditoren.Size = new Size(111, 17);
            Chk_KontenblattKreditoren.TabIndex = 7;
            Chk_KontenblattKreditoren.Text = "Konten Kreditoren";
            Chk_KontenblattKreditoren.UseVisualStyleBackColor = true;
            // 
            // Chk_SaldenSachkonten
            // 
            Chk_SaldenSachkonten.AutoSize = true;
            Chk_SaldenSachkonten.ImeMode = ImeMode.NoControl;
            Chk_SaldenSachkonten.Location = new Point(109, 161);
            Chk_SaldenSachkonten.Name = "Chk_SaldenSachkonten";
            Chk_SaldenSachkonten.Size = new Size(120, 17);
            Chk_SaldenSachkonten.TabIndex = 11;
            Chk_SaldenSachkonten.Text = "Salden Sachkonten";
            Chk_SaldenSachkonten.UseVisualStyleBackColor = true;
            // 
            // Tp_Rights_Lohn
            // 
            Tp_Rights_Lohn.BackColor = SystemColors.ButtonFace;
            Tp_Rights_Lohn.Controls.Add(groupBox10);
            Tp_Rights_Lohn.Location = new Point(4, 22);
            Tp_Rights_Lohn.Name = "Tp_Rights_Lohn";
            Tp_Rights_Lohn.Size = new Size(431, 216);
            Tp_Rights_Lohn.TabIndex = 2;
            Tp_Rights_Lohn.Text = "Lohn";
            // 
            // groupBox10
            // 
            groupBox10.Controls.Add(Chk_Lohn_Dls);
            groupBox10.Controls.Add(Chk_LohnStatus);
            groupBox10.Controls.Add(Chk_StammPersonal);
            groupBox10.Controls.Add(Chk_LohnKonten);
            groupBox10.Controls.Add(Chk_LohnKrankenkassen);
            groupBox10.Controls.Add(Chk_LohnBewegungen);
            groupBox10.Controls.Add(Chk_LohnLohnarten);
            groupBox10.Location = new Point(6, 3);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new Size(422, 210);
            groupBox10.TabIndex = 0;
            groupBox10.TabStop = false;
            // 
            // Chk_LohnStatus
            // 
            Chk_LohnStatus.AutoSize = true;
            Chk_LohnStatus.ImeMode = ImeMode.NoControl;
            Chk_LohnStatus.Location = new Point(148, 74);
            Chk_LohnStatus.Name = "Chk_LohnStatus";
            Chk_LohnStatus.Size = new Size(78, 17);
            Chk_LohnStatus.TabIndex = 25;
            Chk_LohnStatus.Text = "Lohnstatus";
            Chk_LohnStatus.UseVisualStyleBackColor = true;
            // 
            // Chk_StammPersonal
            // 
            Chk_StammPersonal.AutoSize = true;
            Chk_StammPersonal.ImeMode = ImeMode.NoControl;
            Chk_StammPersonal.Location = new Point(6, 16);
            Chk_StammPersonal.Name = "Chk_StammPersonal";
            Chk_StammPersonal.Size = new Size(97, 17);
            Chk_StammPersonal.TabIndex = 20;
            Chk_StammPersonal.Text = "Personalstamm";
            Chk_StammPersonal.UseVisualStyleBackColor = true;
            // 
            // Chk_LohnKonten
            // 
            Chk_LohnKonten.AutoSize = true;
            Chk_LohnKonten.ImeMode = ImeMode.NoControl;
            Chk_LohnKonten.Location = new Point(148, 16);
            Chk_LohnKonten.Name = "Chk_LohnKonten";
            Chk_LohnKonten.Size = new Size(83, 17);
            Chk_LohnKonten.TabIndex = 23;
            Chk_LohnKonten.Text = "Lohnkonten";
            Chk_LohnKonten.UseVisualStyleBackColor = true;
            // 
            // Chk_LohnKrankenkassen
            // 
            Chk_LohnKrankenkassen.AutoSize = true;
            Chk_LohnKrankenkassen.ImeMode = ImeMode.NoControl;
            Chk_LohnKrankenkassen.Location = new Point(6, 45);
            Chk_LohnKrankenkassen.Name = "Chk_LohnKrankenkassen";
            Chk_LohnKrankenkassen.Size = new Size(100, 17);
            Chk_LohnKrankenkassen.TabIndex = 21;
            Chk_LohnKrankenkassen.Text = "Krankenkassen";
            Chk_LohnKrankenkassen.UseVisualStyleBackColor = true;
            // 
            // Chk_LohnBewegungen
            // 
            Chk_LohnBewegungen.AutoSize = true;
            Chk_LohnBewegungen.ImeMode = ImeMode.NoControl;
            Chk_LohnBewegungen.Location = new Point(148, 45);
            Chk_LohnBewegungen.Name = "Chk_LohnBewegungen";
            Chk_LohnBewegungen.Size = new Size(112, 17);
            Chk_LohnBewegungen.TabIndex = 24;
            Chk_LohnBewegungen.Text = "Lohnbewegungen";
            Chk_LohnBewegungen.UseVisualStyleBackColor = true;
            // 
            // Chk_LohnLohnarten
            // 
            Chk_LohnLohnarten.AutoSize = true;
            Chk_LohnLohnarten.ImeMode = ImeMode.NoControl;
            Chk_LohnLohnarten.Location = new Point(6, 74);
            Chk_LohnLohnarten.Name = "Chk_LohnLohnarten";
            Chk_LohnLohnarten.Size = new Size(74, 17);
            Chk_LohnLohnarten.TabIndex = 22;
            Chk_LohnLohnarten.Text = "Lohnarten";
            Chk_LohnLohnarten.UseVisualStyleBackColor = true;
            // 
            // Tp_Rights_Controlling
            // 
            Tp_Rights_Controlling.BackColor = SystemColors.ButtonFace;
            Tp_Rights_Controlling.Controls.Add(groupBox11);
            Tp_Rights_Controlling.Location = new Point(4, 22);
            Tp_Rights_Controlling.Name = "Tp_Rights_Controlling";
            Tp_Rights_Controlling.Size = new Size(431, 216);
            Tp_Rights_Controlling.TabIndex = 3;
            Tp_Rights_Controlling.Text = "Controlling";
            // 
            // groupBox11
            // 
            groupBox11.Controls.Add(Chk_Kost1Plan);
            groupBox11.Controls.Add(Chk_StammKost1);
            groupBox11.Controls.Add(Chk_StammKost2);
            groupBox11.Controls.Add(Chk_Kost2Plan);
            groupBox11.Controls.Add(Chk_Kost2Bewegung);
            groupBox11.Controls.Add(Chk_Kost1Bewegung);
            groupBox11.Location = new Point(6, 3);
            groupBox11.Name = "groupBox11";
            groupBox11.Size = new Size(422, 210);
            groupBox11.TabIndex = 0;
            groupBox11.TabStop = false;
            // 
            // Chk_Kost1Plan
            // 
            Chk_Kost1Plan.AutoSize = true;
            Chk_Kost1Plan.ImeMode = ImeMode.NoControl;
            Chk_Kost1Plan.Location = new Point(6, 74);
            Chk_Kost1Plan.Name = "Chk_Kost1Plan";
            Chk_Kost1Plan.Size = new Size(77, 17);
            Chk_Kost1Plan.TabIndex = 18;
            Chk_Kost1Plan.Text = "Kost1 Plan";
            Chk_Kost1Plan.UseVisualStyleBackColor = true;
            Chk_Kost1Plan.CheckedChanged += Chk_Kost1Plan_CheckedChanged;
            // 
            // Chk_StammKost1
            // 
            Chk_StammKost1.AutoSize = true;
            Chk_StammKost1.ImeMode = ImeMode.NoControl;
            Chk_StammKost1.Location = new Point(6, 16);
            Chk_StammKost1.Name = "Chk_StammKost1";
            Chk_StammKost1.Size = new Size(53, 17);
            Chk_StammKost1.TabIndex = 16;
            Chk_StammKost1.Text = "Kost1";
            Chk_StammKost1.UseVisualStyleBackColor = true;
            // 
            // Chk_StammKost2
            // 
            Chk_StammKost2.AutoSize = true;
            Chk_StammKost2.ImeMode = ImeMode.NoControl;
            Chk_StammKost2.Location = new Point(148, 16);
            Chk_StammKost2.Name = "Chk_StammKost2";
            Chk_StammKost2.Size = new Size(53, 17);
            Chk_StammKost2.TabIndex = 19;
            Chk_StammKost2.Text = "Kost2";
            Chk_StammKost2.UseVisualStyleBackColor = true;
            // 
            // Chk_Kost2Plan
            // 
            Chk_Kost2Plan.AutoSize = true;
            Chk_Kost2Plan.ImeMode = ImeMode.NoControl;
            Chk_Kost2Plan.Location = new Point(148, 74);
            Chk_Kost2Plan.Name = "Chk_Kost2Plan";
            Chk_Kost2Plan.Size = new Size(77, 17);
            Chk_Kost2Plan.TabIndex = 21;
            Chk_Kost2Plan.Text = "Kost2 Plan";
            Chk_Kost2Plan.UseVisualStyleBackColor = true;
            Chk_Kost2Plan.CheckedChanged += Chk_Kost2Plan_CheckedChanged;
            // 
            // Chk_Kost2Bewegung
            // 
            Chk_Kost2Bewegung.AutoSize = true;
            Chk_Kost2Bewegung.ImeMode = ImeMode.NoControl;
            Chk_Kost2Bewegung.Location = new Point(148, 45);
            Chk_Kost2Bewegung.Name = "Chk_Kost2Bewegung";
            Chk_Kost2Bewegung.Size = new Size(107, 17);
            Chk_Kost2Bewegung.TabIndex = 20;
            Chk_Kost2Bewegung.Text = "Kost2 Bewegung";
            Chk_Kost2Bewegung.UseVisualStyleBackColor = true;
            Chk_Kost2Bewegung.CheckedChanged += Chk_Kost2Bewegung_CheckedChanged;
            // 
            // Chk_Kost1Bewegung
            // 
            Chk_Kost1Bewegung.AutoSize = true;
            Chk_Kost1Bewegung.ImeMode = ImeMode.NoControl;
            Chk_Kost1Bewegung.Location = new Point(6, 45);
            Chk_Kost1Bewegung.Name = "Chk_Kost1Bewegung";
            Chk_Kost1Bewegung.Size = new Size(107, 17);
            Chk_Kost1Bewegung.TabIndex = 17;
            Chk_Kost1Bewegung.Text = "Kost1 Bewegung";
            Chk_Kost1Bewegung.UseVisualStyleBackColor = true;
            Chk_Kost1Bewegung.CheckedChanged += Chk_Kost1Bewegung_CheckedChanged;
            // 
            // Tp_Rights_Kanzlei
            // 
            Tp_Rights_Kanzlei.BackColor = SystemColors.ButtonFace;
            Tp_Rights_Kanzlei.Controls.Add(groupBox12);
            Tp_Rights_Kanzlei.Location = new Point(4, 22);
            Tp_Rights_Kanzlei.Name = "Tp_Rights_Kanzlei";
            Tp_Rights_Kanzlei.Size = new Size(431, 216);
            Tp_Rights_Kanzlei.TabIndex = 4;
            Tp_Rights_Kanzlei.Text = "Kanzlei";
            // 
            // groupBox12
            // 
            groupBox12.Controls.Add(Chk_Tax_Elster);
            groupBox12.Controls.Add(Chk_KanzMitarbeiter);
            groupBox12.Controls.Add(Chk_FreieFelderStamm);
            groupBox12.Controls.Add(Chk_FreieFelderMandant);
            groupBox12.Controls.Add(Chk_KanzRechnungsausgangsbuch);
            groupBox12.Controls.Add(Chk_KanzVorgaenge);
            groupBox12.Controls.Add(Chk_KanzRechnungspositionen);
            groupBox12.Controls.Add(Chk_KanzLeistungen);
            groupBox12.Location = new Point(6, 3);
            groupBox12.Name = "groupBox12";
            groupBox12.Size = new Size(422, 210);
            groupBox12.TabIndex = 0;
            groupBox12.TabStop = false;
            // 
            // Chk_Tax_Elster
            // 
            Chk_Tax_Elster.AutoSize = true;
            Chk_Tax_Elster.ImeMode = ImeMode.NoControl;
            Chk_Tax_Elster.Location = new Point(148, 73);
            Chk_Tax_Elster.Name = "Chk_Tax_Elster";
            Chk_Tax_Elster.Size = new Size(52, 17);
            Chk_Tax_Elster.TabIndex = 8;
            Chk_Tax_Elster.Text = "Elster";
            Chk_Tax_Elster.UseVisualStyleBackColor = true;
            // 
            // Chk_KanzMitarbeiter
            // 
            Chk_KanzMitarbeiter.AutoSize = true;
            Chk_KanzMitarbeiter.ImeMode = ImeMode.NoControl;
            Chk_KanzMitarbeiter.Location = new Point(6, 16);
            Chk_KanzMitarbeiter.Name = "Chk_KanzMitarbeiter";
            Chk_KanzMitarbeiter.Size = new Size(75, 17);
            Chk_KanzMitarbeiter.TabIndex = 1;
            Chk_KanzMitarbeiter.Text = "Mitarbeiter";
            Chk_KanzMitarbeiter.UseVisualStyleBackColor = true;
            Chk_KanzMitarbeiter.CheckedChanged += Chk_KanzMitarbeiter_CheckedChanged;
            // 
            // Chk_FreieFelderStamm
            // 
            Chk_FreieFelderStamm.AutoSize = true;
            Chk_FreieFelderStamm.ImeMode = ImeMode.NoControl;
            Chk_FreieFelderStamm.Location = new Point(6, 99);
            Chk_FreieFelderStamm.Name = "Chk_FreieFelderStamm";
            Chk_FreieFelderStamm.Size = new Size(110, 17);
            Chk_FreieFelderStamm.TabIndex = 4;
            Chk_FreieFelderStamm.Text = "FreieFelderStamm";
            Chk_FreieFelderStamm.UseVisualStyleBackColor = true;
            Chk_FreieFelderStamm.CheckedChanged += Chk_FreieFelderStamm_CheckedChanged;
            // 
            // Chk_FreieFelderMandant
            // 
            Chk_FreieFelderMandant.AutoSize = true;
            Chk_FreieFelderMandant.ImeMode = ImeMode.NoControl;
            Chk_FreieFelderMandant.Location = new Point(6, 125);
            Chk_FreieFelderMandant.Name = "Chk_FreieFelderMandant";
            Chk_FreieFelderMandant.Size = new Size(120, 17);
            Chk_FreieFelderMandant.TabIndex = 5;
            Chk_FreieFelderMandant.Text = "FreieFelderMandant";
            Chk_FreieFelderMandant.UseVisualStyleBackColor = true;
            Chk_FreieFelderMandant.CheckedChanged += Chk_FreieFelderMandant_CheckedChanged;
            // 
            // Chk_KanzRechnungsausgangsbuch
            // 
            Chk_KanzRechnungsausgangsbuch.AutoSize = true;
            Chk_KanzRechnungsausgangsbuch.ImeMode = ImeMode.NoControl;
            Chk_KanzRechnungsausgangsbuch.Location = new Point(148, 16);
            Chk_KanzRechnungsausgangsbuch.Name = "Chk_KanzRechnungsausgangsbuch";
            Chk_KanzRechnungsausgangsbuch.Size = new Size(151, 17);
            Chk_KanzRechnungsausgangsbuch.TabIndex = 6;
            Chk_KanzRechnungsausgangsbuch.Text = "Rechnungsausgangsbuch";
            Chk_KanzRechnungsausgangsbuch.UseVisualStyleBackColor = true;
            Chk_KanzRechnungsausgangsbuch.CheckedChanged += Chk_KanzRechnungsausgangsbuch_CheckedChanged;
            // 
            // Chk_KanzVorgaenge
            // 
            Chk_KanzVorgaenge.AutoSize = true;
            Chk_KanzVorgaenge.ImeMode = ImeMode.NoControl;
            Chk_KanzVorgaenge.Location = new Point(6, 73);
            Chk_KanzVorgaenge.Name = "Chk_KanzVorgaenge";
            Chk_KanzVorgaenge.Size = new Size(72, 17);
            Chk_KanzVorgaenge.TabIndex = 3;
            Chk_KanzVorgaenge.Text = "Vorgänge";
            Chk_KanzVorgaenge.UseVisualStyleBackColor = true;
            Chk_KanzVorgaenge.CheckedChanged += Chk_KanzVorgaenge_CheckedChanged;
            // 
            // Chk_KanzRechnungspositionen
            // 
            Chk_KanzRechnungspositionen.AutoSize = true;
            Chk_KanzRechnungspositionen.ImeMode = ImeMode.NoControl;
            Chk_KanzRechnungspositionen.Location = new Point(148, 45);
            Chk_KanzRechnungspositionen.Name = "Chk_KanzRechnungspositionen";
            Chk_KanzRechnungspositionen.Size = new Size(129, 17);
            Chk_KanzRechnungspositionen.TabIndex = 7;
            Chk_KanzRechnungspositionen.Text = "Rechnungspositionen";
            Chk_KanzRechnungspositionen.UseVisualStyleBackColor = true;
            Chk_KanzRechnungspositionen.CheckedChanged += Chk_KanzRechnungspositionen_CheckedChanged;
            // 
            // Chk_KanzLeistungen
            // 
            Chk_KanzLeistungen.AutoSize = true;
            Chk_KanzLeistungen.ImeMode = ImeMode.NoControl;
            Chk_KanzLeistungen.Location = new Point(6, 45);
            Chk_KanzLeistungen.Name = "Chk_KanzLeistungen";
            Chk_KanzLeistungen.Size = new Size(117, 17);
            Chk_KanzLeistungen.TabIndex = 2;
            Chk_KanzLeistungen.Text = "Leistungserfassung";
            Chk_KanzLeistungen.UseVisualStyleBackColor = true;
            Chk_KanzLeistungen.CheckedChanged += Chk_KanzLeistungen_CheckedChanged;
            // 
            // Chk_Lohn_Dls
            // 
            Chk_Lohn_Dls.AutoSize = true;
            Chk_Lohn_Dls.ImeMode = ImeMode.NoControl;
            Chk_Lohn_Dls.Location = new Point(305, 16);
            Chk_Lohn_Dls.Name = "Chk_Lohn_Dls";
            Chk_Lohn_Dls.Size = new Size(47, 17);
            Chk_Lohn_Dls.TabIndex = 26;
            Chk_Lohn_Dls.Text = "DLS";
            Chk_Lohn_Dls.UseVisualStyleBackColor = true;
            Chk_Lohn_Dls.Visible = false;
            // 
            // Form_BBS
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(870, 758);
            Controls.Add(Grp_SQL_Tabellen);
            Controls.Add(Grp_SQL_LoginUser);
            Controls.Add(toolStrip1);
            Controls.Add(Tc_Userverwaltung);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form_BBS";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Datacube Benutzerverwaltung";
            KeyDown += Form_BBS_KeyDown;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            Grp_DatacubeBBS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv_Datacube_BBS).EndInit();
            Tc_Userverwaltung.ResumeLayout(false);
            Tp_Datacube.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            Grp_SQL_LoginUser.ResumeLayout(false);
            Grp_SQL_LoginUser.PerformLayout();
            Grp_SQL_Tabellen.ResumeLayout(false);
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
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
