/*
 * Manages SQL Server logins, database users and per-table rights for one server and database,
 * using the credentials passed to the constructor. The constructor stores those connection values
 * and locks the edit groups and the Save, Undo and Delete buttons. It then calls InitializeForm,
 * which resets every rights checkbox from the license flags in Statics and reloads the grids. Each
 * loader opens its own connection, reads catalog rows into a fresh list and binds that list to its
 * grid. UnDo returns the form to its locked state and calls InitializeForm again, so nothing
 * entered since the last load survives. After a short delay, each grid's selection is cleared on
 * the UI thread so that no row starts out selected.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using System.Linq;
using System.Drawing;

using System.Threading.Tasks;

namespace TelroVo.DataCube
{
    public partial class Form_BBS : Form
    {
        /// <summary>
        /// Public mode flags that InitializeForm resets to false on every reload, including each
        /// call from UnDo.
        /// </summary>
        public bool NeuAnlage { get; set; }
        public bool FromLogin { get; set; }
        /// <summary>
        /// Connection values from the constructor. They are passed unchanged to every
        /// Sql_Helper.ErstelleVerbindung_Datenbank call, so each loader connects to the same
        /// server, database and login.
        /// </summary>
        private string database { get; set; }
        private string PasswordSA { get; set; }
        private string server { get; set; }
        private string UserSA { get; set; }
        /// <summary>
        /// Of these three ids, only Id_Sql_User is assigned here; InitializeForm clears it to
        /// string.Empty.
        /// </summary>
        private string Id_DataCubeBenutzer { get; set; }
        private string Id_Sql_User { get; set; }
        private string Id_Sql_Login { get; set; }
        /// <summary>
        /// Holds a new Faktoren built from the caller's instance in the constructor, not the
        /// caller's reference itself.
        /// </summary>
        private Faktoren faktoren;
        /// <summary>
        /// Rebuilt by Get_SQL_Logins and maps each login name to its default database name, which
        /// may be null because it is read with "as string".
        /// </summary>
        private Dictionary<string, string> dict_SqlLogins { get; set; }
        /// <summary>
        /// Rebuilt by Get_SQL_SysUsers with each name as both key and value, so it serves only as a
        /// name lookup.
        /// </summary>
        private Dictionary<string, string> dict_sysusers { get; set; }
        private Dictionary<string, string> dict_DataCubeUsers { get; set; }

        /// <summary>
        /// Plain and alternating row background colours, applied to the principals, logins and
        /// database-user grids after each bind.
        /// </summary>
        private Color Color1 = System.Drawing.Color.White;
        private Color Color2 = System.Drawing.Color.Beige;
        /// <summary>
        /// Each loader replaces these lists with new instances rather than clearing them, and the
        /// matching grid is rebound to the new instance.
        /// </summary>
        private List<Sql_Principals> listPrincipals = new List<Sql_Principals>();
        private List<Sql_Logins> listLogins = new List<Sql_Logins>();
        private List<Sql_Database_Users> listDatabaseUsers = new List<Sql_Database_Users>();

        /// <summary>
        /// InitializeComponent must run before any control is touched, so it comes right after the
        /// Faktoren copy and before the labels receive the connection values.
        /// </summary>
        public Form_BBS(Faktoren faktoren, string _database, string _server, string _user, string _password)
        {
            Cursor = Cursors.Default;
            this.faktoren = new Faktoren(faktoren);
            InitializeComponent();

            database = _database;
            PasswordSA = _password;
            server = _server;
            UserSA = _user;
            Lbl_SQL_Login.Text = UserSA;
            Lbl_SQL_Database.Text = database;
            Lbl_SQL_Server.Text = server;
            Lbl_SQL_Database2.Text = database;
            Lbl_SQL_Server2.Text = server;

            Ts_Btn_User_Safe.Enabled = false;
            Ts_Btn_Undo.Enabled = false;
            Ts_Btn_Delete_DatacubeUser.Enabled = false;

            Grp_SQL_LoginUser.Enabled = false;
            Grp_SQL_Tabellen.Enabled = false;
            Grp_DatacubeBBS.Enabled = false;

            // The two role entries are added before InitializeForm runs. InitializeForm sets
            // SelectedIndex to 0, which would throw on an empty item list. Because the items are
            // added only here, later calls from UnDo still find exactly these two entries.
            cbx_Server_Role.Items.Add("public");
            cbx_Server_Role.Items.Add("sysadmin");
            cbx_Server_Role.SelectedIndex = 0;

            InitializeForm();

            try
            {
                // The continuation runs on a thread-pool thread after about 50 ms. Invoke marshals
                // the ClearSelection calls back to the UI thread. The try block only covers
                // scheduling the task; an exception inside the continuation is not caught here.
                Task.Delay(50).ContinueWith(_ =>
                {

                    this.Invoke(new Action(() => // Zugriff auf UI-Elemente muss im UI-Thread passieren
                    {
                        dgv_Datacube_BBS.ClearSelection();
                        dgv_sqlLogins.ClearSelection();
                        dgv_sysUsers.ClearSelection();
                        dgv_sys_databse_pri.ClearSelection();
                    }));
                });
            }
            catch (Exception ex)
            {
            }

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
            Application.DoEvents();
        }

        /// <summary>
        /// Restores the default rights selection and reloads all grids. Both the constructor and
        /// UnDo depend on it. Where a license flag is false, the matching checkboxes are unchecked
        /// and disabled so those rights cannot be granted.
        /// </summary>
        private void InitializeForm()
        {
            Chk_FreieFelderMandant.Checked = false;
            Chk_FreieFelderStamm.Checked = false;

            if (Statics.TAA == true)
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

            // With the Fibu license, BilanzGuv starts checked and editable. Without it, the box is
            // unchecked and locked.
            if (Statics.Datacube_Lizenz_Fibu == true)
            {
                Chk_BilanzGuv.Checked = true;
                Chk_BilanzGuv.Enabled = true;
            }
            else
            {
                Chk_BilanzGuv.Checked = false;
                Chk_BilanzGuv.Enabled = false;
            }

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

            Chk_StammKost1.Checked = true;
            Chk_StammKost2.Checked = true;

            // The four cost-centre movement and plan boxes follow the Controlling license as a
            // group. The master-data boxes StammKost1 and StammKost2 above stay checked in either
            // case.
            if (Statics.Datacube_Lizenz_Controlling == true)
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

            Chk_StammPersonal.Checked = true;

            // With the Lohn license, all five payroll boxes are enabled, but Bewegungen and Konten
            // start unchecked. Without the license, all five are unchecked and locked.
            // StammPersonal stays checked either way.
            if (Statics.Datacube_Lizenz_Lohn == true)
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


            // Only visibility depends on the Elster license. The checked state from the designer,
            // which is true, is left as it is.
            if (Statics.Datacube_Lizenz_Elster == true)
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
            chk_WkBBS.Checked = false;
            Chk_WkDatenbank.Checked = true;

            Lbl_Sql_Password.Visible = true;
            Lbl_Sql_Password_Confirm.Visible = true;

            // Setting ForeColor to default(Color), which is Color.Empty, makes the label take its
            // parent's foreground colour again. This resets any colour set by earlier feedback.
            lbl_Feedback_Quality.Text = "Prüfung ausstehend";
            lbl_Feedback_Quality.Visible = true;
            lbl_Feedback_Quality.ForeColor = default(Color);
            lbl_Feedback_Quality_header.Visible = true;

            // The id, created, changed and rights labels are cleared and hidden, so no details of
            // a previously shown user remain after a reload or undo.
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

            Tc_TableRights.SelectedTab = Tp_Rights_Uebergreifend;
       
            Tc_Userverwaltung.SelectedTab = Tp_Datacube;

            // Each detail tab is added back only if it is missing, so repeated calls never add it
            // twice. A page added back is appended after the existing pages.
            if (!Tc_Userverwaltung.TabPages.Contains(Tp_SysUser))
            {
                Tc_Userverwaltung.TabPages.Add(Tp_SysUser);
            }
            if (!Tc_Userverwaltung.TabPages.Contains(Tp_Principals))
            {
                Tc_Userverwaltung.TabPages.Add(Tp_Principals);
            }
            if (!Tc_Userverwaltung.TabPages.Contains(Tp_Logins))
            {
                Tc_Userverwaltung.TabPages.Add(Tp_Logins);
            }


            // This runs after the Elster check, so an SME setup hides Chk_Tax_Elster even when the
            // Elster license is present. It also hides the Kanzlei and free-field boxes, although
            // their checked state is kept.
            if (Statics.SME == true)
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

            // Each call rebinds one grid and rebuilds its list and, where present, its lookup
            // dictionary. If a connection cannot be opened, that grid is simply left unbound.
            Get_Sql_Principals();
            Get_SQL_Logins();
            Get_SQL_SysUsers();
            Get_DatacubeUser();


            // The SQL input fields are emptied and the role combo is locked at "public". This
            // leaves the form ready for New or Edit to unlock the relevant parts.
            Grp_SQL_Tabellen.Visible = true;
            Grp_SQL_Tabellen.Enabled = false;
            Lbl_Server_Role.Visible = true;
            cbx_Server_Role.Visible = true;
            cbx_Server_Role.SelectedIndex = 0;
            cbx_Server_Role.Enabled = false;
            Txt_Sql_Login.Text = string.Empty;
            Txt_Sql_Login.Enabled = true;
            Txt_Sql_User.Text = string.Empty;
            Txt_Sql_Password.Text = string.Empty;
            Txt_Sql_Password_Confirm.Text = string.Empty;
            Ts_Btn_Password.Enabled = false;

            Id_Sql_User = string.Empty;

            // Both mode flags are cleared, so whatever sets them must do so after this method has
            // run.
            NeuAnlage = false;
            FromLogin = false;
            
            Tc_Userverwaltung.Focus();
            Application.DoEvents();

        }

        /// <summary>
        /// Discards the current edit. It locks the three groups, allows only New and Edit, and
        /// re-enables and shows the password boxes. InitializeForm then resets the checkboxes and
        /// reloads every grid from the server.
        /// </summary>
        private void UnDo()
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

            InitializeForm();
            try
            {
                // Same delayed clear as in the constructor. It runs after InitializeForm has
                // rebound the grids, so the fresh bindings start with no selected row.
                Task.Delay(50).ContinueWith(_ =>
                {

                    this.Invoke(new Action(() => // Zugriff auf UI-Elemente muss im UI-Thread passieren
                    {
                        dgv_Datacube_BBS.ClearSelection();
                        dgv_sqlLogins.ClearSelection();
                        dgv_sysUsers.ClearSelection();
                        dgv_sys_databse_pri.ClearSelection();
                    }));
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Lists the database principals of type 'S', which are SQL users, excluding guest, sys and
        /// INFORMATION_SCHEMA, ordered by name.
        /// </summary>
        private void Get_Sql_Principals()
        {
            // Unbinding first detaches the grid from the old list before a new one is built.
            dgv_sys_databse_pri.DataSource = null;

            listPrincipals = new List<Sql_Principals>();

            using (var conn = Sql_Helper.ErstelleVerbindung_Datenbank(server, database, UserSA, PasswordSA, out bool ok))
            {
                // If the helper reports that no connection was made, the method returns at once.
                // The grid stays unbound and the list stays empty.
                if (!ok) return;

                string query = $@"
                                        SELECT name, principal_id, type_desc, default_schema_name, is_fixed_role, authentication_type_desc
                                        FROM sys.database_principals
                                        WHERE type = 'S' AND name NOT IN ('guest', 'sys', 'INFORMATION_SCHEMA')
                                        ORDER BY name";

                try
                {
                    using (var command = new SqlCommand(query, conn))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Reading with "as string" turns DBNull into null, so nullable text
                            // columns such as default_schema_name do not throw. GetInt32 and
                            // GetBoolean have no such fallback.
                            var principal = new Sql_Principals
                            {
                                name = reader["name"] as string,
                                principal_id = reader.GetInt32(reader.GetOrdinal("principal_id")),
                                type_desc = reader["type_desc"] as string,
                                default_schema_name = reader["default_schema_name"] as string,
                                is_fixed_role = reader.GetBoolean(reader.GetOrdinal("is_fixed_role")),
                                authentication_type_desc = reader["authentication_type_desc"] as string
                            };
                            listPrincipals.Add(principal);
                        }
                    }

                    // DataGridView-Settings
                    dgv_sys_databse_pri.ReadOnly = true;
                    // The grid generates its columns from the public properties of Sql_Principals.
                    // The width indexes below therefore assume that property order, with at least
                    // six columns.
                    dgv_sys_databse_pri.DataSource = listPrincipals;
                    dgv_sys_databse_pri.AllowUserToAddRows = false;
                    dgv_sys_databse_pri.AllowUserToDeleteRows = false;
                    dgv_sys_databse_pri.RowsDefaultCellStyle.BackColor = Color1;
                    dgv_sys_databse_pri.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                    // === Spaltenbreiten setzen (falls Spalten schon generiert sind) ===
                    if (dgv_sys_databse_pri.ColumnCount > 0)
                    {
                        // If fewer than six columns were generated, one of these index accesses
                        // throws. The exception lands in the catch below, which shows it as a load
                        // error.
                        dgv_sys_databse_pri.Columns[0].Width = 170; // name
                        dgv_sys_databse_pri.Columns[1].Width = 100; // principal_id
                        dgv_sys_databse_pri.Columns[2].Width = 100; // type_desc
                        dgv_sys_databse_pri.Columns[3].Width = 150; // default_schema_name
                        dgv_sys_databse_pri.Columns[4].Width = 100; // is_fixed_role
                        dgv_sys_databse_pri.Columns[5].Width = 150; // authentication_type_desc
                    }

                }
                catch (Exception ex)
                {
                    // An error is both shown and logged. If it occurs while reading, the grid
                    // stays unbound, but listPrincipals may already hold the rows read so far.
                    MessageBox.Show("Fehler beim Laden der Principals: " + ex.Message,
                                    "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLogger.Log("Fehler: ", ex);
                }
            }
        }


        /// <summary>
        /// Reads server-level SQL-authentication logins from sys.sql_logins, skipping guest and any
        /// disabled login. It fills both the grid list and dict_SqlLogins.
        /// </summary>
        private void Get_SQL_Logins()
        {
            dgv_sqlLogins.DataSource = null;
            listLogins = new List<Sql_Logins>();
            dict_SqlLogins = new Dictionary<string, string>();

            using (var conn = Sql_Helper.ErstelleVerbindung_Datenbank(server, database, UserSA, PasswordSA, out bool ok))
            {
                // On a failed connection, dict_SqlLogins stays empty but non-null, so later
                // lookups find nothing instead of failing.
                if (!ok) return;

                string query = $@"
                                        SELECT name, principal_id, type_desc, default_database_name, is_disabled
                                        FROM sys.sql_logins
                                        WHERE name <> 'guest' AND is_disabled <> 1";

                try
                {
                    using (var command = new SqlCommand(query, conn))
                    using (var reader = command.ExecuteReader())
                    {

                        while (reader.Read())
                        {
                            var login = new Sql_Logins
                            {
                                name = reader["name"] as string,
                                principal_id = reader.GetInt32(reader.GetOrdinal("principal_id")),
                                type_desc = reader["type_desc"] as string,
                                default_database_name = reader["default_database_name"] as string,
                                is_disabled = reader.GetBoolean(reader.GetOrdinal("is_disabled"))
                            };
                            listLogins.Add(login);

                            // Only the first row for a name is kept, so a repeated name does not
                            // make Dictionary.Add throw.
                            if (!dict_SqlLogins.ContainsKey(login.name))
                            {
                                dict_SqlLogins.Add(login.name, login.default_database_name);
                            }
                        }

                    }

                    dgv_sqlLogins.ReadOnly = true;
                    dgv_sqlLogins.DataSource = listLogins;
                    dgv_sqlLogins.AllowUserToAddRows = false;
                    dgv_sqlLogins.AllowUserToDeleteRows = false;
                    dgv_sqlLogins.RowsDefaultCellStyle.BackColor = Color1;
                    dgv_sqlLogins.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                    // === Spaltenbreiten setzen ===
                    if (dgv_sqlLogins.ColumnCount > 0)
                    {
                        // The widths follow the property order of Sql_Logins: name, principal_id,
                        // type_desc, default_database_name and is_disabled.
                        dgv_sqlLogins.Columns[0].Width = 170; // name
                        dgv_sqlLogins.Columns[1].Width = 120; // principal_id
                        dgv_sqlLogins.Columns[2].Width = 130; // type_desc
                        dgv_sqlLogins.Columns[3].Width = 250; // default_database_name
                        dgv_sqlLogins.Columns[4].Width = 100; // is_disabled
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Fehler beim Laden der SQL-Logins: {ex.Message}",
                                    "Get_SQL_Logins", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLogger.Log("Fehler: ", ex);
                }
            }
        }


        /// <summary>
        /// Reads users with database access from the sysusers compatibility view of the configured
        /// database, excluding guest and dbo. It fills the grid list and the dict_sysusers name
        /// lookup.
        /// </summary>
        private void Get_SQL_SysUsers()
        {
            dgv_sysUsers.DataSource = null;

            listDatabaseUsers = new List<Sql_Database_Users>();
            dict_sysusers = new Dictionary<string, string>();

            using (var conn = Sql_Helper.ErstelleVerbindung_Datenbank(server, database, UserSA, PasswordSA, out bool ok))
            {
                if (!ok) return;

                // The database name is placed inside brackets with any ']' doubled, so the name
                // stays a single identifier. For example, a]b becomes [a]]b].sys.sysusers.
                string query = $@"
                                        SELECT name, hasdbaccess, islogin, isntname, isntgroup, isntuser, issqluser
                                        FROM [{database?.Replace("]", "]]")}].sys.sysusers
                                        WHERE name NOT IN ('guest', 'dbo') AND hasdbaccess <> 0
                                        ORDER BY name";

                try
                {
                    using (var command = new SqlCommand(query, conn))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // All six flag columns are read with GetInt32, so each must come back
                            // as a non-null int. Otherwise the read throws and the error ends up
                            // in the catch below.
                            var su = new Sql_Database_Users
                            {
                                name = reader["name"] as string,
                                hasdbaccess = reader.GetInt32(reader.GetOrdinal("hasdbaccess")),
                                islogin = reader.GetInt32(reader.GetOrdinal("islogin")),
                                isntname = reader.GetInt32(reader.GetOrdinal("isntname")),
                                isntgroup = reader.GetInt32(reader.GetOrdinal("isntgroup")),
                                isntuser = reader.GetInt32(reader.GetOrdinal("isntuser")),
                                issqluser = reader.GetInt32(reader.GetOrdinal("issqluser")),
                            };

                            listDatabaseUsers.Add(su);

                            // This keeps the first occurrence of each name and prevents Add from
                            // throwing on a repeated name.
                            if (!dict_sysusers.ContainsKey(su.name))
                            {
                                dict_sysusers.Add(su.name, su.name);
                            }
                        }
                    }

                    dgv_sysUsers.ReadOnly = true;
                    dgv_sysUsers.DataSource = listDatabaseUsers;
                    dgv_sysUsers.AllowUserToAddRows = false;
                    dgv_sysUsers.AllowUserToDeleteRows = false;
                    dgv_sysUsers.RowsDefaultCellStyle.BackColor = Color1;
                    dgv_sysUsers.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                    // === Spaltenbreiten setzen ===
                    if (dgv_sysUsers.ColumnCount > 0)
                    {
                        // The seven widths match the column order of the query, which is assumed
                        // to equal the property order of Sql_Database_Users.
                        dgv_sysUsers.Columns[0].Width = 170; // name
                        dgv_sysUsers.Columns[1].Width = 100; // hasdbaccess
                        dgv_sysUsers.Columns[2].Width = 100; // islogin
                        dgv_sysUsers.Columns[3].Width = 100; // isntname
                        dgv_sysUsers.Columns[4].Width = 100; // isntgroup
                        dgv_sysUsers.Columns[5].Width = 100; // isntuser
                        dgv_sysUsers.Columns[6].Width = 100; // issqluser
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fehler beim Laden der Systembenutzer: " + ex.Message,
                                    "Get_SQL_SysUsers", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLogger.Log("Fehler: ", ex);
                }
            }
        }

    }
}
