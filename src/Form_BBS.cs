/*
 * Windows Forms screen for managing the user entries kept in the WkBBS table of one SQL Server
 * database, alongside the server's SQL logins. The constructor stores the connection data and
 * shows it, locks every editing group and toolbar action except New and Edit, and then calls
 * InitializeForm. InitializeForm sets default table rights from the license flags in Statics and
 * reloads both data sources through Get_SQL_Logins and Get_DatacubeUser. UnDo puts the form back
 * into that same locked, reloaded state. Every query uses the four connection properties, and each
 * reload replaces the two lookup dictionaries with new ones.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{

    public partial class Form_BBS : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the instance built from the Faktoren passed to the constructor; no other shown
        /// member reads it.
        /// </summary>
        private Faktoren faktoren;

        #region --> Steuerelemente
        /// <summary>
        /// Designer-managed control fields; the Chk_ checkboxes are internal, so code elsewhere in
        /// the assembly can read or set the rights selection.
        /// </summary>
        protected System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label Lbl_SQL_Server;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Label Lbl_SQL_Database;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.GroupBox Grp_DatacubeBBS;
        protected System.Windows.Forms.DataGridView dgv_Datacube_BBS;
        protected System.Windows.Forms.TabControl Tc_Userverwaltung;
        protected System.Windows.Forms.TabPage Tp_Datacube;
        protected System.Windows.Forms.ToolStrip toolStrip1;
        protected System.Windows.Forms.ToolStripButton Ts_Btn_User_New;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        protected System.Windows.Forms.ToolStripButton Ts_Btn_User_Edit;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        protected System.Windows.Forms.ToolStripButton Ts_Btn_Undo;
        protected System.Windows.Forms.GroupBox Grp_SQL_LoginUser;
        protected System.Windows.Forms.TextBox Txt_Sql_Password_Confirm;
        protected System.Windows.Forms.TextBox Txt_Sql_Password;
        protected System.Windows.Forms.TextBox Txt_Sql_User;
        protected System.Windows.Forms.TextBox Txt_Sql_Login;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.Label Lbl_Sql_Password_Confirm;
        protected System.Windows.Forms.Label Lbl_Sql_Password;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.Label Lbl_SQL_Server2;
        protected System.Windows.Forms.Label Lbl_SQL_Database2;
        protected System.Windows.Forms.Label label10;
        internal System.Windows.Forms.GroupBox Grp_SQL_Tabellen;
        protected System.Windows.Forms.TabControl Tc_TableRights;
        protected System.Windows.Forms.TabPage Tp_Rights_Uebergreifend;
        protected System.Windows.Forms.GroupBox groupBox7;
        internal System.Windows.Forms.CheckBox Chk_Zahlungskonditionen;
        internal System.Windows.Forms.CheckBox Chk_Protocol;
        internal System.Windows.Forms.CheckBox Chk_WkDatenbank;
        protected System.Windows.Forms.GroupBox groupBox8;
        internal System.Windows.Forms.CheckBox Chk_StammMandant;
        internal System.Windows.Forms.CheckBox Chk_Wirtschaftsjahre;
        protected System.Windows.Forms.TabPage Tp_Rights_Fibu;
        protected System.Windows.Forms.GroupBox groupBox9;
        internal System.Windows.Forms.CheckBox Chk_StammDebitoren;
        internal System.Windows.Forms.CheckBox Chk_StammSachkonten;
        internal System.Windows.Forms.CheckBox Chk_AusgeziffertePostenDebitoren;
        internal System.Windows.Forms.CheckBox Chk_BilanzGuv;
        internal System.Windows.Forms.CheckBox Chk_OffenePostenKreditoren;
        internal System.Windows.Forms.CheckBox Chk_StammUnterkonten;
        internal System.Windows.Forms.CheckBox Chk_OffenePostenDebitoren;
        internal System.Windows.Forms.CheckBox Chk_StammKreditoren;
        internal System.Windows.Forms.CheckBox Chk_AusgeziffertePostenKreditoren;
        internal System.Windows.Forms.CheckBox Chk_KontenblattDebitoren;
        internal System.Windows.Forms.CheckBox Chk_SaldenKreditoren;
        internal System.Windows.Forms.CheckBox Chk_KontenblattSachkonten;
        internal System.Windows.Forms.CheckBox Chk_SaldenDebitoren;
        internal System.Windows.Forms.CheckBox Chk_KontenblattKreditoren;
        internal System.Windows.Forms.CheckBox Chk_SaldenSachkonten;
        protected System.Windows.Forms.TabPage Tp_Rights_Lohn;
        protected System.Windows.Forms.GroupBox groupBox10;
        internal System.Windows.Forms.CheckBox Chk_LohnStatus;
        internal System.Windows.Forms.CheckBox Chk_StammPersonal;
        internal System.Windows.Forms.CheckBox Chk_LohnKonten;
        internal System.Windows.Forms.CheckBox Chk_LohnKrankenkassen;
        internal System.Windows.Forms.CheckBox Chk_LohnBewegungen;
        internal System.Windows.Forms.CheckBox Chk_LohnLohnarten;
        protected System.Windows.Forms.TabPage Tp_Rights_Controlling;
        protected System.Windows.Forms.GroupBox groupBox11;
        internal System.Windows.Forms.CheckBox Chk_Kost1Plan;
        internal System.Windows.Forms.CheckBox Chk_StammKost1;
        internal System.Windows.Forms.CheckBox Chk_StammKost2;
        internal System.Windows.Forms.CheckBox Chk_Kost2Plan;
        internal System.Windows.Forms.CheckBox Chk_Kost2Bewegung;
        internal System.Windows.Forms.CheckBox Chk_Kost1Bewegung;
        protected System.Windows.Forms.TabPage Tp_Rights_Kanzlei;
        protected System.Windows.Forms.GroupBox groupBox12;
        internal System.Windows.Forms.CheckBox Chk_FreieFelderStamm;
        internal System.Windows.Forms.CheckBox Chk_FreieFelderMandant;
        internal System.Windows.Forms.CheckBox Chk_KanzMitarbeiter;
        internal System.Windows.Forms.CheckBox Chk_KanzRechnungsausgangsbuch;
        internal System.Windows.Forms.CheckBox Chk_KanzVorgaenge;
        internal System.Windows.Forms.CheckBox Chk_KanzRechnungspositionen;
        internal System.Windows.Forms.CheckBox Chk_KanzLeistungen;
        internal System.Windows.Forms.CheckBox Chk_SteuerSL;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        protected System.Windows.Forms.ToolStripButton Ts_Btn_Delete_DatacubeUser;
        protected System.Windows.Forms.ComboBox cbx_Server_Role;
        protected System.Windows.Forms.Label Lbl_Server_Role;
        protected System.Windows.Forms.Label Lbl_Userid;
        protected System.Windows.Forms.Label Lbl_Header_UserId;
        protected System.Windows.Forms.ToolStripButton Ts_Btn_User_Safe;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        protected System.Windows.Forms.Label Lbl_GeaendertAm;
        protected System.Windows.Forms.Label Lbl_Header_GeaendertAm;
        protected System.Windows.Forms.Label Lbl_ErstelltAm;
        protected System.Windows.Forms.Label Lbl_Header_ErstelltAm;
        internal System.Windows.Forms.CheckBox chk_WkBBS;
        protected System.Windows.Forms.Label Lbl_Rechte;
        protected System.Windows.Forms.Label Lbl_header_Rechte;
        protected System.Windows.Forms.ToolStripButton Ts_Btn_Password;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.Label Lbl_SQL_Login;
        protected System.Windows.Forms.Label lbl_Feedback_Quality;
        protected System.Windows.Forms.Label lbl_Feedback_Quality_header;
        internal System.Windows.Forms.CheckBox Chk_Tax_Elster;
        internal System.Windows.Forms.CheckBox Chk_Lohn_Dls;
        #endregion

        #region --> Getter/Setter
        /// <summary>
        /// Connection data used by every query in this form. In the shown code these are assigned
        /// only in the constructor.
        /// </summary>
        protected string database { get; set; }
        protected string PasswordSA { get; set; }
        protected string server { get; set; }
        protected string UserSA { get; set; }

        /// <summary>
        /// Id_Sql_User is cleared on every InitializeForm call. The other two ids are not reset
        /// here.
        /// </summary>
        protected string Id_DataCubeBenutzer { get; set; }
        protected string Id_Sql_User { get; set; }
        protected string Id_Sql_Login { get; set; }

        /// <summary>
        /// Mode flags that can be read or set from outside the form. InitializeForm sets both back
        /// to false on every reset.
        /// </summary>
        public bool NeuAnlage { get; set; }
        public bool FromLogin { get; set; }
        #endregion

        #region --> Dictionaries
        /// <summary>
        /// Maps each SQL login name to its default database, which may be null. Get_SQL_Logins
        /// replaces it with a new dictionary on each call, so after a failed connection it is empty
        /// rather than null.
        /// </summary>
        protected Dictionary<string, string> dict_SqlLogins { get; set; }
        /// <summary>
        /// Keyed by the text of the sixth WkBBS column, with the fifth column's text as the value.
        /// Get_DatacubeUser rebuilds it on every reload.
        /// </summary>
        protected Dictionary<string, string> dict_DataCubeUsers { get; set; }
        #endregion

        #region --> CheckForInjection 
        /// <summary>
        /// Returns true, after showing a warning that lists every blocked sequence, as soon as the
        /// input contains any of them; otherwise it returns false without showing anything.
        /// Example: "o'brien" contains "'" and so returns true. The input must not be null, because
        /// ToLower is called on it directly.
        /// </summary>
        protected bool CheckForInjection(string input)
        {
            string lowerText = input.ToLower();
            // None of these sequences contain letters, so the lowercasing above does not change
            // which inputs match. The first match found ends the loop.
            List<string> injectionPatterns = new List<string> { "--", ";", "/*", "*/", "@", "'", "]", "[", "," };

            foreach (string pattern in injectionPatterns)
            {
                if (lowerText.Contains(pattern))
                {
                    System.Windows.Forms.MessageBox.Show("Folgende Zeichenfolgen sind als Nutzername oder Passwort unzulässig:\n" + string.Join("\n", injectionPatterns), "Sicherheitswarnung", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region --> Farbauswahl Datagridview
        /// <summary>
        /// Background colours for even and odd grid rows, applied in Get_DatacubeUser.
        /// </summary>
        private System.Drawing.Color Color1 = System.Drawing.Color.White;
        private System.Drawing.Color Color2 = System.Drawing.Color.Beige;
        #endregion

        /// <summary>
        /// Expects the server, database and credentials that Get_SQL_Logins and Get_DatacubeUser
        /// use to connect.
        /// </summary>
        public Form_BBS(Faktoren faktoren, string _database, string _server, string _user, string _password)
        {
            Cursor = System.Windows.Forms.Cursors.Default;

            // Passes the given Faktoren to the Faktoren constructor and keeps the resulting
            // instance. Every control access below happens after InitializeComponent.
            this.faktoren = new Faktoren(faktoren);
            InitializeComponent();

            // These must be set before InitializeForm runs, because its two query methods build
            // their connections from these properties.
            database = _database;
            PasswordSA = _password;
            server = _server;
            UserSA = _user;

            //1. Verbindungsinformationen 
            Lbl_SQL_Login.Text = UserSA;
            Lbl_SQL_Database.Text = database;
            Lbl_SQL_Server.Text = server;

            Lbl_SQL_Database2.Text = database;
            Lbl_SQL_Server2.Text = server;
            //2. After Load
            Ts_Btn_User_Safe.Enabled = false;
            // Save, Undo and Delete stay off until an edit starts, so only New and Edit can be
            // used at first.
            Ts_Btn_Undo.Enabled = false;
            Ts_Btn_Delete_DatacubeUser.Enabled = false;

            // All three editing groups start locked.
            Grp_SQL_LoginUser.Enabled = false;
            Grp_SQL_Tabellen.Enabled = false;
            Grp_DatacubeBBS.Enabled = false;

            // Index 0 is "public", and the form always resets the selection to it.
            cbx_Server_Role.Items.Add("public");
            cbx_Server_Role.Items.Add("sysadmin");

            cbx_Server_Role.SelectedIndex = 0;

            // Sets the default rights and loads the SQL logins and the WkBBS grid, so the grid
            // columns exist before the delayed selection clear below.
            InitializeForm();

            try
            {
                // Binding the grid can leave a row selected. After about 50 ms this clears the
                // selection, and Invoke runs the clearing on the form's UI thread instead of the
                // thread-pool thread that runs the continuation.
                System.Threading.Tasks.Task.Delay(50).ContinueWith(_ =>
                    Invoke(new Action(() => { dgv_Datacube_BBS.ClearSelection(); }))
                );
            }
            catch (Exception)
            {
            }

            // Puts the table-rights group and the role combo back into the same visible but locked
            // state that InitializeForm ends with.
            Grp_SQL_Tabellen.Visible = true;
            Grp_SQL_Tabellen.Enabled = false;
            Lbl_Server_Role.Visible = true;
            cbx_Server_Role.Visible = true;
            cbx_Server_Role.SelectedIndex = 0;
            cbx_Server_Role.Enabled = false;

            Txt_Sql_Login.Text = string.Empty;

            Txt_Sql_User.Text = string.Empty;

            Txt_Sql_Password.Text = string.Empty;
            Txt_Sql_Password_Confirm.Text = string.Empty;

            // Same refresh call that ends InitializeForm.
            UiHelper.Aktualisieren();
        }

        /// <summary>
        /// Resets the rights checkboxes to their defaults, clears the detail labels, reloads logins
        /// and WkBBS rows, and empties the input boxes and mode flags. Both the constructor and
        /// UnDo call it, so any default set here applies to new entries and to cancelled edits
        /// alike.
        /// </summary>
        protected void InitializeForm()
        {
            //--> Rechtezuordnungen 
            Chk_FreieFelderMandant.Checked = false;
            Chk_FreieFelderStamm.Checked = false;

            // Both branches leave all five Kanzlei boxes unchecked, so Statics.TAA does not change
            // the result here.
            if (Statics.TAA)
            {
                Chk_KanzLeistungen.Checked = false;
                Chk_KanzMitarbeiter.Checked = false;
                Chk_KanzRechnungsausgangsbuch.Checked = false;
                Chk_KanzRechnungspositionen.Checked = false;
                Chk_KanzVorgaenge.Checked = false;
            }
            else
            {
                Chk_KanzLeistungen.Checked = false;
                Chk_KanzMitarbeiter.Checked = false;
                Chk_KanzRechnungsausgangsbuch.Checked = false;
                Chk_KanzRechnungspositionen.Checked = false;
                Chk_KanzVorgaenge.Checked = false;
            }
            // Balance sheet and P&L rights start granted and can be changed.
            Chk_BilanzGuv.Checked = true;
            Chk_BilanzGuv.Enabled = true;

            // For ledger sheets and balances, only the general-ledger variants start granted; the
            // debtor and creditor variants start unchecked.
            Chk_KontenblattDebitoren.Checked = false;
            Chk_KontenblattKreditoren.Checked = false;
            Chk_KontenblattSachkonten.Checked = true;
            Chk_SaldenDebitoren.Checked = false;
            Chk_SaldenKreditoren.Checked = false;
            Chk_SaldenSachkonten.Checked = true;

            Chk_StammDebitoren.Checked = true;
            Chk_OffenePostenDebitoren.Checked = true;
            Chk_OffenePostenKreditoren.Checked = true;
            Chk_StammKreditoren.Checked = true;
            Chk_StammSachkonten.Checked = true;
            Chk_StammUnterkonten.Checked = false;
            Chk_SteuerSL.Checked = false;
            Chk_Zahlungskonditionen.Checked = false;
            Chk_AusgeziffertePostenDebitoren.Checked = false;
            Chk_AusgeziffertePostenKreditoren.Checked = false;

            // The two cost-centre master tables start granted whether or not the controlling
            // license is present.
            Chk_StammKost1.Checked = true;
            Chk_StammKost2.Checked = true;

            // With the controlling license, all four movement and plan boxes start checked and can
            // be changed. Without it, they are unchecked and disabled, so they cannot be granted.
            if (Statics.Datacube_Lizenz_Controlling)
            {
                Chk_Kost1Bewegung.Checked = true;
                Chk_Kost1Plan.Checked = true;
                Chk_Kost2Bewegung.Checked = true;
                Chk_Kost2Plan.Checked = true;

                Chk_Kost1Bewegung.Enabled = true;
                Chk_Kost1Plan.Enabled = true;
                Chk_Kost2Bewegung.Enabled = true;
                Chk_Kost2Plan.Enabled = true;
            }
            else
            {
                Chk_Kost1Bewegung.Checked = false;
                Chk_Kost1Plan.Checked = false;
                Chk_Kost2Bewegung.Checked = false;
                Chk_Kost2Plan.Checked = false;

                Chk_Kost1Bewegung.Enabled = false;
                Chk_Kost1Plan.Enabled = false;
                Chk_Kost2Bewegung.Enabled = false;
                Chk_Kost2Plan.Enabled = false;
            }

            // Personnel master data starts granted even without the payroll license.
            Chk_StammPersonal.Checked = true;

            // With the payroll license, movements and accounts start unchecked but can be switched
            // on, while health insurers, wage types and status start checked. Without the license,
            // all five are unchecked and disabled.
            if (Statics.Datacube_Lizenz_Lohn)
            {
                Chk_LohnBewegungen.Checked = false;
                Chk_LohnKonten.Checked = false;
                Chk_LohnKrankenkassen.Checked = true;
                Chk_LohnLohnarten.Checked = true;
                Chk_LohnStatus.Checked = true;

                Chk_LohnBewegungen.Enabled = true;
                Chk_LohnKonten.Enabled = true;
                Chk_LohnKrankenkassen.Enabled = true;
                Chk_LohnLohnarten.Enabled = true;
                Chk_LohnStatus.Enabled = true;
            }
            else
            {
                Chk_LohnBewegungen.Checked = false;
                Chk_LohnKonten.Checked = false;
                Chk_LohnKrankenkassen.Checked = false;
                Chk_LohnLohnarten.Checked = false;
                Chk_LohnStatus.Checked = false;

                Chk_LohnBewegungen.Enabled = false;
                Chk_LohnKonten.Enabled = false;
                Chk_LohnKrankenkassen.Enabled = false;
                Chk_LohnLohnarten.Enabled = false;
                Chk_LohnStatus.Enabled = false;
            }

            // This license only controls visibility; the checked state of this box is not changed
            // here.
            if (Statics.Datacube_Lizenz_Elster)
            {
                Chk_Tax_Elster.Visible = true;
            }
            else
            {
                Chk_Tax_Elster.Visible = false;
            }

            Chk_Protocol.Checked = true;
            Chk_StammMandant.Checked = true;
            Chk_Wirtschaftsjahre.Checked = true;

            // chk_WkBBS starts unchecked, while the general WkDatenbank right starts granted.
            chk_WkBBS.Checked = false;
            Chk_WkDatenbank.Checked = true;

            Lbl_Sql_Password.Visible = true;
            Lbl_Sql_Password_Confirm.Visible = true;

            // Color.Empty resets the label to the inherited foreground colour, which clears any
            // colour left by an earlier check.
            lbl_Feedback_Quality.Text = "Prüfung ausstehend";
            lbl_Feedback_Quality.Visible = true;
            lbl_Feedback_Quality.ForeColor = System.Drawing.Color.Empty;
            lbl_Feedback_Quality_header.Visible = true;

            //3. Anzeigelabel 
            Lbl_Userid.Text = string.Empty;
            Lbl_Userid.Visible = false;

            Lbl_Header_UserId.Visible = false;

            Lbl_ErstelltAm.Text = string.Empty;
            Lbl_ErstelltAm.Visible = false;

            Lbl_Header_ErstelltAm.Visible = false;

            Lbl_GeaendertAm.Text = string.Empty;
            Lbl_GeaendertAm.Visible = false;

            Lbl_Header_GeaendertAm.Visible = false;

            Lbl_Rechte.Text = string.Empty;
            Lbl_Rechte.Visible = false;

            Lbl_header_Rechte.Visible = false;

            //--> Eigentliche Tabcontroller setzten
            Tc_TableRights.SelectedTab = Tp_Rights_Uebergreifend;
            Tc_Userverwaltung.SelectedTab = Tp_Datacube;

            //--> Optisches Flag, für SME 
            if (Statics.SME)
            {
                Chk_KanzLeistungen.Visible = false;
                Chk_KanzMitarbeiter.Visible = false;
                Chk_KanzRechnungsausgangsbuch.Visible = false;
                Chk_KanzRechnungspositionen.Visible = false;
                Chk_KanzVorgaenge.Visible = false;

                Chk_FreieFelderMandant.Visible = false;
                Chk_FreieFelderStamm.Visible = false;

                Chk_Tax_Elster.Visible = false;
            }

            //--> Funktionsaufrufe für die Grids 
            Get_SQL_Logins();
            Get_DatacubeUser();

            Grp_SQL_Tabellen.Visible = true;
            Grp_SQL_Tabellen.Enabled = false;
            Lbl_Server_Role.Visible = true;
            cbx_Server_Role.Visible = true;
            cbx_Server_Role.SelectedIndex = 0;
            cbx_Server_Role.Enabled = false;

            Txt_Sql_Login.Text = string.Empty;
            // Re-enables the login box, which may have been disabled elsewhere.
            Txt_Sql_Login.Enabled = true;

            Txt_Sql_User.Text = string.Empty;

            Txt_Sql_Password.Text = string.Empty;
            Txt_Sql_Password_Confirm.Text = string.Empty;

            // The password button stays off until an entry is being edited.
            Ts_Btn_Password.Enabled = false;

            // Clears the selected SQL user and both mode flags, so the next action starts from a
            // neutral state.
            Id_Sql_User = string.Empty;
            NeuAnlage = false;
            FromLogin = false;

            Tc_Userverwaltung.Focus();

            UiHelper.Aktualisieren();
        }

        /// <summary>
        /// Cancels the current edit: it locks the editing groups, restores the New/Edit toolbar
        /// state, shows and enables the password boxes again, and then runs InitializeForm. That
        /// reloads the data and resets every rights checkbox and label.
        /// </summary>
        protected void UnDo()
        {
            Grp_SQL_LoginUser.Enabled = false;
            Grp_SQL_Tabellen.Enabled = false;
            Grp_DatacubeBBS.Enabled = false;
            Ts_Btn_User_Edit.Enabled = true;
            Ts_Btn_User_New.Enabled = true;
            Ts_Btn_Undo.Enabled = false;
            Ts_Btn_Delete_DatacubeUser.Enabled = false;
            Ts_Btn_User_Safe.Enabled = false;

            Txt_Sql_Login.Text = string.Empty;
            Txt_Sql_Login.Enabled = true;

            Txt_Sql_User.Text = string.Empty;

            Txt_Sql_Password.Visible = true;
            Txt_Sql_Password.Enabled = true;

            Txt_Sql_Password_Confirm.Enabled = true;
            Txt_Sql_Password_Confirm.Visible = true;

            // Called after the toolbar and text-box resets, so the defaults it sets on the shared
            // controls are the final ones.
            InitializeForm();

            try
            {
                // The grid has just been rebound by InitializeForm, so its selection is cleared
                // again after about 50 ms on the UI thread.
                System.Threading.Tasks.Task.Delay(50).ContinueWith(_ =>
                    Invoke(new Action(() => { dgv_Datacube_BBS.ClearSelection(); }))
                );
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills dict_SqlLogins from sys.sql_logins, which lists SQL Server authentication logins,
        /// leaving out guest and disabled logins. When no connection can be made, the dictionary
        /// stays empty and nothing is reported.
        /// </summary>
        protected void Get_SQL_Logins()
        {
            // A new dictionary is created before connecting, so callers never see entries from an
            // earlier load.
            dict_SqlLogins = new Dictionary<string, string>();

            // The using declaration disposes the connection when the method returns, on every
            // path.
            using var cn = Sql_Helper.ErstelleVerbindung_Datenbank(server, database, UserSA, PasswordSA, out bool isconnected);
            if (isconnected)
            {
                var q = $@"
                                        SELECT name, default_database_name
                                        FROM sys.sql_logins
                                        WHERE name <> 'guest' AND is_disabled <> 1";
                try
                {
                    using var cmd = new SqlCommand(q, cn);
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // The as cast turns a database NULL into null, so a login without a
                        // default database is stored with a null value.
                        var loginName = reader["name"] as string;
                        var defaultDatabase = reader["default_database_name"] as string;

                        // Empty names are skipped. If a name appears twice, the first row read is
                        // kept.
                        if (!string.IsNullOrEmpty(loginName) && !dict_SqlLogins.ContainsKey(loginName))
                        {
                            dict_SqlLogins.Add(loginName, defaultDatabase);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rows read before the failure stay in the dictionary, and the error is both
                    // shown and logged.
                    System.Windows.Forms.MessageBox.Show($"Fehler beim Laden der SQL-Logins: {ex.Message}", "Get_SQL_Logins", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    ErrorLogger.Log("Fehler: ", ex);
                }
            }
        }

        /// <summary>
        /// Loads every WkBBS row for the current database into the grid, newest change first, and
        /// builds dict_DataCubeUsers from the same rows.
        /// </summary>
        protected void Get_DatacubeUser()
        {
            dict_DataCubeUsers = new Dictionary<string, string>();

            // Unbinding first means the grid stays empty when the connection or the query fails.
            dgv_Datacube_BBS.DataSource = null;

            using var cn = Sql_Helper.ErstelleVerbindung_Datenbank(server, database, UserSA, PasswordSA, out bool isconnected);
            if (isconnected)
            {
                {
                    // The database name is sent as a parameter rather than joined into the text.
                    // GeaendertAm DESC puts the most recently changed rows first.
                    var q = $@"
                                        SELECT * 
                                        FROM WkBBS 
                                        WHERE Sql_Database = @Database 
                                        ORDER BY GeaendertAm DESC";

                    try
                    {
                        using var cmd = new SqlCommand(q, cn);
                        cmd.Parameters.AddWithValue("@Database", database); // Parameter hinzufügen

                        using var reader = cmd.ExecuteReader();

                        System.Data.DataTable dt = new System.Data.DataTable();
                        // Load reads the whole result into memory before the reader is closed.
                        dt.Load(reader);

                        //hier die Liste befüllen zum vergleichen 
                        foreach (System.Data.DataRow row in dt.Rows)
                        {
                            // Columns are read by position, so the dictionary depends on the
                            // column order of WkBBS. A database NULL turns into an empty string
                            // and is skipped by the check below.
                            var IdUsr = row[5]?.ToString();
                            var Usr = row[4]?.ToString();

                            // Because of the ordering, a duplicate key keeps the value from its
                            // most recently changed row. Example: if two rows share key 7, the row
                            // changed later wins.
                            if (!string.IsNullOrEmpty(IdUsr) && !dict_DataCubeUsers.ContainsKey(IdUsr))
                            {
                                dict_DataCubeUsers.Add(IdUsr, Usr);
                            }
                        }

                        // The grid is for display and selection only; cells cannot be edited.
                        dgv_Datacube_BBS.ReadOnly = true;
                        dgv_Datacube_BBS.Enabled = true;

                        dgv_Datacube_BBS.DataSource = dt;

                        //--> Datatabellenfunktion 
                        dgv_Datacube_BBS.AllowUserToAddRows = false;
                        dgv_Datacube_BBS.AllowUserToDeleteRows = false;
                        dgv_Datacube_BBS.AllowUserToResizeRows = false;
                        dgv_Datacube_BBS.RowHeadersVisible = false;

                        //--> Farbwechsel Zeilen 
                        dgv_Datacube_BBS.RowsDefaultCellStyle.BackColor = Color1;
                        // Rows alternate between white and beige.
                        dgv_Datacube_BBS.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                        //--> Tabellenhandling 
                        if (dgv_Datacube_BBS.ColumnCount > 0)
                        {
                            // Columns 1 to 7 are addressed by index, so the sizing expects at
                            // least eight columns. Any exception while sizing goes to the catch
                            // below, and the grid keeps the data already bound.
                            dgv_Datacube_BBS.Columns[1].Width = 100;
                            dgv_Datacube_BBS.Columns[2].Width = 100;
                            dgv_Datacube_BBS.Columns[3].Width = 140;
                            dgv_Datacube_BBS.Columns[4].Width = 150;
                            dgv_Datacube_BBS.Columns[5].Width = 120;
                            dgv_Datacube_BBS.Columns[6].Width = 120;
                            dgv_Datacube_BBS.Columns[7].Width = 80;

                            // Only columns 1 to 7 stay visible. Every column from index 8 on is
                            // hidden.
                            for (int i = 8; i < dgv_Datacube_BBS.ColumnCount; i++)
                            {
                                dgv_Datacube_BBS.Columns[i].Visible = false;
                            }

                            // The first column is hidden as well.
                            dgv_Datacube_BBS.Columns[0].Visible = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Shows and logs the error. The dictionary keeps only what was added
                        // before the failure.
                        System.Windows.Forms.MessageBox.Show($"Fehler beim Laden der Datacube-Benutzer: {ex.Message}", "Get_DatacubeUser", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        ErrorLogger.Log("Fehler: ", ex);
                        return;
                    }
                }
            }
        }
    }
}
