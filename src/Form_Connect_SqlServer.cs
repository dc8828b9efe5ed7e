/*
 * Lets the user choose Windows or SQL Server login, enter credentials and a server name, test a
 * connection against master, and then pick or create a database. The text and mode change handlers
 * all finish by calling Check_ConnectionTest, which enables the test button and moves the Enter
 * key (AcceptButton) between Cancel, test and Ok as fields fill or empty. A successful test in
 * SQL_Connection_to_Server sets Erfolgreich, makes the login fields read-only, loads the database
 * list and enables Ok. Any failure clears the server field and resets Erfolgreich. Btn_Ok_Click
 * copies the locked values into the public properties, which the caller reads after the dialog
 * closes, using Erfolgreich to tell whether they were tested.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using TelroVo.DataCube.Parameter;   // Ab jetzt ist eine Referenz auf den TelroVoDataCubeParameter für die Sql_Connect wichtig!

namespace TelroVo.DataCube
{
    public class Form_Connect_SqlServer : Form
    {
        private System.ComponentModel.IContainer components;
        private Button Btn_Ok;
        private Button Btn_Cancel;
        private Button Btn_ConnectionTest;
        private GroupBox Grp_Zugang_SqlServer;
        private TextBox Txt_Sql_Server;
        private Label label7;
        private TextBox Txt_Sql_Password;
        private Label label6;
        private Label label5;
        private TextBox Txt_Sql_User;
        private Button Btn_SQL_Server_Search;
        private ComboBox Cbx_AuthMode;
        private Label Lbl_AuthMode;
        private Label Lbl_AuthHint;
        private ComboBox Cbx_Database;
        private Label Lbl_Database;
        private Button Btn_NewDatabase;

        //Speichern SQL-Server
        public string password { get; set; }
        /// <summary>
        /// SQL_Connection_to_Server overwrites server, user and password with the field texts on
        /// every test attempt, including failed ones; database is only set in Btn_Ok_Click.
        /// </summary>
        public string server { get; set; }
        public string user { get; set; }
        public string database { get; set; }

        /// <summary>
        /// True only between a successful connection test and the next mode change, failed test or
        /// Cancel. The caller should check it before trusting the properties above.
        /// </summary>
        public bool Erfolgreich { get; set; }

        /// <summary>
        /// Set to true by Form_Server_Search once a service is found; nothing in this form sets it
        /// back to false, so later searches skip nothing but reuse the result.
        /// </summary>
        public bool SqlBrowserExist { get; set; }

        public Form_Connect_SqlServer()
        {
            InitializeComponent();
            // Before anything is entered, Enter cancels the dialog; Check_ConnectionTest and the
            // success path move it to the test and Ok buttons later.
            AcceptButton = Btn_Cancel;
            // Auth-Modi in der Auswahl aufbauen (Windows zuerst)
            Cbx_AuthMode.Items.Add("Windows-Authentifizierung");
            Cbx_AuthMode.Items.Add("SQL-Server-Authentifizierung");
            // Setting the index from -1 to 1 raises Cbx_AuthMode_SelectedIndexChanged (wired in
            // InitializeComponent), which runs its SQL login branch before the lines below switch
            // the buttons and server field off.
            Cbx_AuthMode.SelectedIndex = 1;
            Btn_ConnectionTest.Enabled = false;
            Btn_Ok.Enabled = false;
            Btn_SQL_Server_Search.Enabled = false;
            Btn_NewDatabase.Enabled = false;
            // The server field stays disabled until user and password are both filled, or Windows
            // login is chosen.
            Txt_Sql_Server.Enabled = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so SQL login is already selected when the
        /// fields are filled.
        /// </summary>
        public Form_Connect_SqlServer(string initialUser, string initialServer, string initialPassword)
            : this()
        {
            // Each assignment raises its TextChanged handler. The order user, password, server
            // matters: only once both credentials are set does the password handler enable the
            // server field, and the server handler then enables the test button.
            if (!string.IsNullOrEmpty(initialUser))
            {
                Txt_Sql_User.Text = initialUser;
            }
            if (!string.IsNullOrEmpty(initialPassword))
            {
                Txt_Sql_Password.Text = initialPassword;
            }
            if (!string.IsNullOrEmpty(initialServer))
            {
                Txt_Sql_Server.Text = initialServer;
            }
        }

        /// <summary>
        /// Gibt true zurück, wenn aktuell die Windows-Authentifizierung gewählt ist.
        /// </summary>
        private bool WindowsAuthGewaehlt
        {
            // Index 0 is Windows login because the constructor adds that item first.
            get { return Cbx_AuthMode.SelectedIndex == 0; }
        }

        /// <summary>
        /// Auth-Modus gewechselt: bei Windows-Auth werden die SQL-Login-Felder geleert und gesperrt.
        /// </summary>
        private void Cbx_AuthMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing user and password raises their TextChanged handlers; with Windows login
            // selected, those handlers enable the server field.
            // A change of mode invalidates an earlier test, so it must be run again.
            Erfolgreich = false;
            // Unlocking the fields here undoes the read-only state left by an earlier successful
            // test.
            Btn_Ok.Enabled = false;
            Txt_Sql_User.ReadOnly = false;
            Txt_Sql_Password.ReadOnly = false;
            Txt_Sql_Server.ReadOnly = false;
            if (WindowsAuthGewaehlt)
            {
                Txt_Sql_User.Text = string.Empty;
                Txt_Sql_Password.Text = string.Empty;
                Txt_Sql_User.Enabled = false;
                Txt_Sql_Password.Enabled = false;
                Txt_Sql_Server.Enabled = true;
                // The search button is offered only while no server name has been entered.
                Btn_SQL_Server_Search.Enabled = string.IsNullOrEmpty(Txt_Sql_Server.Text);
                Lbl_AuthHint.Text = "Hinweis: Mit der Windows-Authentifizierung können nur administrative Aufgaben erledigt werden.";
            }
            else
            {
                Txt_Sql_User.Enabled = true;
                Txt_Sql_Password.Enabled = true;
                Lbl_AuthHint.Text = "Hinweis: Mit der SQL-Server-Authentifizierung kann auch der eigentliche Lauf gestartet werden.";
            }
            // Re-evaluates the test button and Enter key for the new mode; for example, with
            // Windows login and a filled server name the test becomes available without user or
            // password.
            Check_ConnectionTest();
        }

        /// <summary>
        /// Looks for a local service whose name contains "sqlbrowser" (compared in lower case) and
        /// only then opens the search dialog. A chosen server is written into the field and tested
        /// at once.
        /// </summary>
        private void Form_Server_Search()
        {
            // Services are read before the wait cursor is set, so this enumeration shows no busy
            // cursor.
            ServiceController[] allServices = ServiceController.GetServices();
            this.Cursor = Cursors.WaitCursor;
            foreach (ServiceController service in allServices)
            {
                if (service.ServiceName.ToLower().Contains("sqlbrowser"))
                {
                    //Server gefunden
                    SqlBrowserExist = true;
                    break;
                }
            }
            if (SqlBrowserExist)
            {
                FormSqlServerSearch myServerSearch = new FormSqlServerSearch();
                try
                {
                    //Server suchen
                    myServerSearch.ShowDialog();

                    if (!string.IsNullOrEmpty(myServerSearch.ServerName))
                    {
                        // Setting the text raises Txt_Sql_Server_TextChanged, which updates the
                        // buttons before the test below runs.
                        Txt_Sql_Server.Text = myServerSearch.ServerName;
                        Statics.SQL_Connection_Server = true;
                        SQL_Connection_to_Server();
                        this.Cursor = Cursors.Default;
                    }
                }
                catch (Exception myEx)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(myEx.Message, "Server_Search", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Kein installierter Suchdienst (SQLBrowser) gefunden. Bitte tragen Sie den Servernamen manuell ein.");

            }
            // Resets the cursor on every path, including when the search dialog returns no name.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Tests the entered server by opening a connection to master with the current credentials.
        /// Success locks the fields, checks sysadmin rights and loads databases; each failure path
        /// unlocks the fields and clears the server name.
        /// </summary>
        private void SQL_Connection_to_Server()
        {
            if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                this.Cursor = Cursors.WaitCursor;
                server = Txt_Sql_Server.Text;
                // This local hides the database property, so the property is not changed by a
                // test; both the connection and the error messages use "master".
                string database = "master";
                user = Txt_Sql_User.Text;
                password = Txt_Sql_Password.Text;
                // Disabled before the attempt so that every failure leaves the create button off;
                // only the success path turns it back on.
                Btn_NewDatabase.Enabled = false;

                // If processValid is false, nothing below runs: no message is shown and the form
                // state stays as it was apart from the properties assigned above.
                using (var myConnection = Sql_Helper.ErstelleVerbindung_Datenbank(server, database, user, password, out Boolean processValid))
                {
                    if (processValid)
                    {
                        try
                        {
                            if (myConnection.State != System.Data.ConnectionState.Open)
                            {
                                myConnection.Open();
                            }

                            if (myConnection.State == System.Data.ConnectionState.Open)
                            {
                                Statics.SQL_Connection_Server = true;

                                if (Statics.SQL_Connection_Server)
                                {
                                    Erfolgreich = true;
                                    Btn_Ok.Enabled = true;
                                    //Massnahn zum verriegeln der Server und Benutzerdaten
                                    Txt_Sql_User.ReadOnly = true;
                                    Txt_Sql_Password.ReadOnly = true;
                                    Txt_Sql_Server.ReadOnly = true;

                                    // Neuanlegen ist nur fuer Systemadministratoren (sa/sysadmin) moeglich
                                    Btn_NewDatabase.Enabled = Sql_Helper.IsSysAdmin(server, database, user, password);

                                    // Fills Cbx_Database; its own errors are logged there and do
                                    // not reach the catch below.
                                    Lade_Datenbanken();

                                    MessageBox.Show("Verbindungstest zum Server erfolgreich!",
                                                    "SqlServerConnect",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Information);
                                    // ✅ Enter ⇒ Ok

                                    AcceptButton = Btn_Ok;
                                    UiHelper.Aktualisieren();
                                }
                                else
                                {
                                    Erfolgreich = false;
                                    Btn_Ok.Enabled = false;
                                    //Massnahn zum Entsperren der Server und Benutzerdaten
                                    Txt_Sql_User.ReadOnly = false;
                                    Txt_Sql_Password.ReadOnly = false;
                                    Txt_Sql_Server.ReadOnly = false;
                                    // Clearing the text raises Txt_Sql_Server_TextChanged and
                                    // Check_ConnectionTest, which disables the test button. The
                                    // message still shows the name, because the server property
                                    // was assigned before the field was cleared.
                                    Txt_Sql_Server.Text = string.Empty;

                                    // ✅ Enter ⇒ Cancel (extra vorsichtig setzen)
                                    AcceptButton = Btn_Cancel;
                                    UiHelper.Aktualisieren();
                                    Statics.SQL_Connection_Server = false;
                                    MessageBox.Show("Verbindungstest zum Server fehlgeschlagen!" +
                                                    "\r\n\r\n" + "Server: " + server + "\r\n\r\n" + "Database: " + database + "\r\n\r\n" + "User: " + user +
                                                    "", "SQL_Verbindung_testen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                Erfolgreich = false;
                                Btn_Ok.Enabled = false;
                                //Massnahn zum Entsperren der Server und Benutzerdaten
                                Txt_Sql_User.ReadOnly = false;
                                Txt_Sql_Password.ReadOnly = false;
                                Txt_Sql_Server.ReadOnly = false;
                                Txt_Sql_Server.Text = string.Empty;

                                // ✅ Enter ⇒ Cancel (extra vorsichtig setzen)
                                AcceptButton = Btn_Cancel;
                                UiHelper.Aktualisieren();
                                Statics.SQL_Connection_Server = false;
                                MessageBox.Show("Verbindungstest fehlgeschlagen!" +
                                                "\r\n\r\n" + "Server: " + server + "\r\n\r\n" + "Database: " + database + "\r\n\r\n" + "User: " + user +
                                                "", "Kritisch - SQL_Verbindung_testen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                        }
                        catch (Exception myEx)
                        {
                            // Also reached when an exception happens after Erfolgreich was set to
                            // true, for example in IsSysAdmin, so a partly finished success is
                            // undone here.
                            Erfolgreich = false;
                            Btn_Ok.Enabled = false;
                            //Massnahn zum Entsperren der Server und Benutzerdaten
                            Txt_Sql_User.ReadOnly = false;
                            Txt_Sql_Password.ReadOnly = false;
                            Txt_Sql_Server.ReadOnly = false;
                            Txt_Sql_Server.Text = string.Empty;
                            // ✅ Enter ⇒ Cancel (extra vorsichtig setzen)
                            AcceptButton = Btn_Cancel;
                            UiHelper.Aktualisieren();
                            Statics.SQL_Connection_Server = false;

                            MessageBox.Show(myEx.Message + "\r\n\r\n" + "Server: " + server + "\r\n\r\n" + "Database: " + database +
                                                "\r\n\r\n" + "User: " + user +
                                                "", "SQL_Verbindung_testen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // The using block has already disposed the connection here; the return skips the
                // empty-name handling below.
                this.Cursor = Cursors.Default;
                return;
            }

            // Reached only when the server field is empty.
            Erfolgreich = false;
            Btn_Ok.Enabled = false;
            //Massnahn zum Entsperren der Server und Benutzerdaten
            Txt_Sql_User.ReadOnly = false;
            Txt_Sql_Password.ReadOnly = false;
            Txt_Sql_Server.ReadOnly = false;
            Txt_Sql_Server.Text = string.Empty;
            // ✅ Enter ⇒ Cancel (extra vorsichtig setzen)
            AcceptButton = Btn_Cancel;
            UiHelper.Aktualisieren();
            MessageBox.Show("Bitte geben sie SQL-Servernamen ein.");

        }
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Callers can rely on Erfolgreich being false after Cancel, even if a test had
            // succeeded.
            Erfolgreich = false;
            Close();
        }

        private void Btn_ConnectionTest_Click(object sender, EventArgs e)
        {
            SQL_Connection_to_Server();
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            if (Erfolgreich)
            {
                user = Txt_Sql_User.Text;
                password = Txt_Sql_Password.Text;
                server = Txt_Sql_Server.Text;
                // If no database is selected, for example because the list could not be loaded,
                // the property becomes an empty string rather than null.
                database = Cbx_Database.SelectedItem?.ToString() ?? string.Empty;
            }
            // Without a successful test, the dialog closes without copying anything, and database
            // keeps its earlier value.
            Close();
        }

        /// <summary>
        /// Rebuilds the database list from the shared Sql_Helper.ListDatabases after asking
        /// Sql_Helper to reload it for the current server and login. The combo stays empty and
        /// disabled if the list is null or empty, or if loading throws.
        /// </summary>
        private void Lade_Datenbanken()
        {
            Cbx_Database.Items.Clear();
            Cbx_Database.Enabled = false;
            try
            {
                Sql_Helper.LadeDatenbanken_Runtime(server, user, password);
                if (Sql_Helper.ListDatabases != null && Sql_Helper.ListDatabases.Count > 0)
                {
                    foreach (SqlDatabases myDatabase in Sql_Helper.ListDatabases)
                    {
                        Cbx_Database.Items.Add(myDatabase.Name);
                    }
                    // Preselects the first database, so Ok always has a value once the list is not
                    // empty.
                    Cbx_Database.SelectedIndex = 0;
                    Cbx_Database.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log("Fehler beim Laden der Datenbanken: ", ex);
            }
        }

        private void Btn_SQL_Server_Search_Click(object sender, EventArgs e)
        {
            Form_Server_Search();
        }

        private void Btn_NewDatabase_Click(object sender, EventArgs e)
        {
            // Checks the rights again against master with the credentials from the last test,
            // because the button state may be stale.
            if (!Sql_Helper.IsSysAdmin(server, "master", user, password))
            {
                MessageBox.Show("Der Anmeldename " + user + " hat nicht ausreichende Rechte zum Anlegen einer Datacube-Datenbank." +
                                "\r\n\r\n" + "Bitte melden Sie sich als sysadmin oder sa an.",
                                "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            FormDboNew myFormDboNew = Factory.CreateFormDboNew();
            myFormDboNew.server = server;
            myFormDboNew.user = user;
            myFormDboNew.password = password;
            myFormDboNew.Sysadmin = true;
            myFormDboNew.ShowDialog();
            // An empty name means nothing was created. Otherwise the list is reloaded and the new
            // name selected; if IndexOf finds no exact match, the first entry set by
            // Lade_Datenbanken stays selected.
            if (!string.IsNullOrEmpty(myFormDboNew.database))
            {
                Lade_Datenbanken();
                int myIndex = Cbx_Database.Items.IndexOf(myFormDboNew.database);
                if (myIndex >= 0)
                {
                    Cbx_Database.SelectedIndex = myIndex;
                }
            }
        }

        /// <summary>
        /// Server entry and search are allowed for Windows login, or when both credentials are set;
        /// for example, user "sa" with an empty password keeps them disabled.
        /// </summary>
        private void Txt_Sql_User_TextChanged(object sender, EventArgs e)
        {
            if (WindowsAuthGewaehlt || (!string.IsNullOrEmpty(Txt_Sql_User.Text) && !string.IsNullOrEmpty(Txt_Sql_Password.Text)))
            {
                Txt_Sql_Server.Enabled = true;
                Btn_SQL_Server_Search.Enabled = true;
            }
            else
            {
                Txt_Sql_Server.Enabled = false;
                Btn_SQL_Server_Search.Enabled = false;
            }
            // Runs last, so its decision wins: when a server name is already present, it disables
            // the search button again.
            Check_ConnectionTest();
        }

        /// <summary>
        /// Same rule as the user handler, because either field can complete or break the pair.
        /// </summary>
        private void Txt_Sql_Password_TextChanged(object sender, EventArgs e)
        {
            if (WindowsAuthGewaehlt || (!string.IsNullOrEmpty(Txt_Sql_User.Text) && !string.IsNullOrEmpty(Txt_Sql_Password.Text)))
            {
                Txt_Sql_Server.Enabled = true;
                Btn_SQL_Server_Search.Enabled = true;
            }
            else
            {
                Txt_Sql_Server.Enabled = false;
                Btn_SQL_Server_Search.Enabled = false;
            }
            Check_ConnectionTest();
        }

        private void Txt_Sql_Server_TextChanged(object sender, EventArgs e)
        {
            // An empty name offers the search (if the credentials allow it) and makes Enter
            // cancel. Any typed name hides the search and makes Enter run the test.
            if (string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                Btn_SQL_Server_Search.Enabled = WindowsAuthGewaehlt || (!string.IsNullOrEmpty(Txt_Sql_User.Text) && !string.IsNullOrEmpty(Txt_Sql_Password.Text));
                // ✅ Enter ⇒ Cancel (extra vorsichtig setzen)
                AcceptButton = Btn_Cancel;
                UiHelper.Aktualisieren();
            }
            else
            {
                Btn_SQL_Server_Search.Enabled = false;
                // ✅ Enter ⇒ Verbindung testen
                AcceptButton = Btn_ConnectionTest;
                UiHelper.Aktualisieren();
            }
            // Can override the AcceptButton chosen above; for example, with SQL login and an empty
            // password, Enter falls back to Cancel.
            Check_ConnectionTest();
        }

        /// <summary>
        /// Windows login needs only a server name; SQL login needs server, user and password. For
        /// example, SQL login with user "sa", password "x" and an empty server disables the test
        /// and makes Enter cancel.
        /// </summary>
        private void Check_ConnectionTest()
        {
            bool sqlLoginOk = !string.IsNullOrEmpty(Txt_Sql_Password.Text)
                              && !string.IsNullOrEmpty(Txt_Sql_Server.Text)
                              && !string.IsNullOrEmpty(Txt_Sql_User.Text);

            bool serverOk = !string.IsNullOrEmpty(Txt_Sql_Server.Text);

            if ((WindowsAuthGewaehlt && serverOk) || (!WindowsAuthGewaehlt && sqlLoginOk))
            {
                Btn_ConnectionTest.Enabled = true;
                Btn_SQL_Server_Search.Enabled = false;
                // ✅ Enter ⇒ Verbindung testen
                AcceptButton = Btn_ConnectionTest;
                UiHelper.Aktualisieren();
            }
            else
            {
                // The else branch leaves the search button as the caller set it.
                Btn_ConnectionTest.Enabled = false;
                // ✅ Enter ⇒ Cancel (extra vorsichtig setzen)
                AcceptButton = Btn_Cancel;
                UiHelper.Aktualisieren();
            }
        }

        /// <summary>
        /// Receives keys before the focused control because KeyPreview is set in
        /// InitializeComponent. Erfolgreich keeps its current value here, unlike Btn_Cancel_Click,
        /// which clears it.
        /// </summary>
        private void Form_Connect_SqlServer_KeyDown(object sender, KeyEventArgs e)
        {
            //Beenden per Escape
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose() rather than from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the controls, sets layout and tab order, and wires all event handlers, so no
        /// handler in this form can run before this call. The password box masks input, and both
        /// combo boxes are DropDownList, so only listed entries can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Connect_SqlServer));
            this.Btn_Ok = new System.Windows.Forms.Button();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.Btn_ConnectionTest = new System.Windows.Forms.Button();
            this.Grp_Zugang_SqlServer = new System.Windows.Forms.GroupBox();
            this.Btn_SQL_Server_Search = new System.Windows.Forms.Button();
            this.Txt_Sql_Server = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Txt_Sql_Password = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Txt_Sql_User = new System.Windows.Forms.TextBox();
            this.Cbx_AuthMode = new System.Windows.Forms.ComboBox();
            this.Lbl_AuthMode = new System.Windows.Forms.Label();
            this.Lbl_AuthHint = new System.Windows.Forms.Label();
            this.Cbx_Database = new System.Windows.Forms.ComboBox();
            this.Lbl_Database = new System.Windows.Forms.Label();
            this.Btn_NewDatabase = new System.Windows.Forms.Button();
            this.Grp_Zugang_SqlServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // Btn_Ok
            // 
            this.Btn_Ok.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Ok.Image")));
            this.Btn_Ok.Location = new System.Drawing.Point(314, 235);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(169, 23);
            this.Btn_Ok.TabIndex = 9;
            this.Btn_Ok.Text = "Einstellungen übernehmen";
            this.Btn_Ok.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Btn_Ok.UseVisualStyleBackColor = true;
            this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Location = new System.Drawing.Point(104, 235);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Btn_Cancel.TabIndex = 10;
            this.Btn_Cancel.Text = "Abbruch";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // Btn_ConnectionTest
            // 
            this.Btn_ConnectionTest.Image = ((System.Drawing.Image)(resources.GetObject("Btn_ConnectionTest.Image")));
            this.Btn_ConnectionTest.Location = new System.Drawing.Point(186, 235);
            this.Btn_ConnectionTest.Name = "Btn_ConnectionTest";
            this.Btn_ConnectionTest.Size = new System.Drawing.Size(123, 23);
            this.Btn_ConnectionTest.TabIndex = 8;
            this.Btn_ConnectionTest.Text = "Verbindung testen";
            this.Btn_ConnectionTest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Btn_ConnectionTest.UseVisualStyleBackColor = true;
            this.Btn_ConnectionTest.Click += new System.EventHandler(this.Btn_ConnectionTest_Click);
            // 
            // Grp_Zugang_SqlServer
            // 
            this.Grp_Zugang_SqlServer.Controls.Add(this.Btn_NewDatabase);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Btn_SQL_Server_Search);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Server);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label7);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Password);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label6);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label5);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_User);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Cbx_AuthMode);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Lbl_AuthMode);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Lbl_AuthHint);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Cbx_Database);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Lbl_Database);
            this.Grp_Zugang_SqlServer.Location = new System.Drawing.Point(12, 9);
            this.Grp_Zugang_SqlServer.Name = "Grp_Zugang_SqlServer";
            this.Grp_Zugang_SqlServer.Size = new System.Drawing.Size(471, 217);
            this.Grp_Zugang_SqlServer.TabIndex = 7;
            this.Grp_Zugang_SqlServer.TabStop = false;
            // 
            // Btn_SQL_Server_Search
            // 
            this.Btn_SQL_Server_Search.Image = ((System.Drawing.Image)(resources.GetObject("Btn_SQL_Server_Search.Image")));
            this.Btn_SQL_Server_Search.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Btn_SQL_Server_Search.Location = new System.Drawing.Point(432, 146);
            this.Btn_SQL_Server_Search.Name = "Btn_SQL_Server_Search";
            this.Btn_SQL_Server_Search.Size = new System.Drawing.Size(33, 25);
            this.Btn_SQL_Server_Search.TabIndex = 24;
            this.Btn_SQL_Server_Search.UseVisualStyleBackColor = true;
            this.Btn_SQL_Server_Search.Click += new System.EventHandler(this.Btn_SQL_Server_Search_Click);
            // 
            // Txt_Sql_Server
            // 
            this.Txt_Sql_Server.Location = new System.Drawing.Point(138, 149);
            this.Txt_Sql_Server.Name = "Txt_Sql_Server";
            this.Txt_Sql_Server.Size = new System.Drawing.Size(288, 20);
            this.Txt_Sql_Server.TabIndex = 3;
            this.Txt_Sql_Server.TextChanged += new System.EventHandler(this.Txt_Sql_Server_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 152);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "SQL-Server Name";
            // 
            // Txt_Sql_Password
            // 
            this.Txt_Sql_Password.Location = new System.Drawing.Point(138, 115);
            this.Txt_Sql_Password.Name = "Txt_Sql_Password";
            this.Txt_Sql_Password.Size = new System.Drawing.Size(327, 20);
            this.Txt_Sql_Password.TabIndex = 2;
            this.Txt_Sql_Password.UseSystemPasswordChar = true;
            this.Txt_Sql_Password.TextChanged += new System.EventHandler(this.Txt_Sql_Password_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Login";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Passwort";
            // 
            // Txt_Sql_User
            // 
            this.Txt_Sql_User.Location = new System.Drawing.Point(138, 84);
            this.Txt_Sql_User.Name = "Txt_Sql_User";
            this.Txt_Sql_User.Size = new System.Drawing.Size(327, 20);
            this.Txt_Sql_User.TabIndex = 1;
            this.Txt_Sql_User.TextChanged += new System.EventHandler(this.Txt_Sql_User_TextChanged);
            // 
            // Cbx_AuthMode
            // 
            this.Cbx_AuthMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_AuthMode.FormattingEnabled = true;
            this.Cbx_AuthMode.Location = new System.Drawing.Point(138, 21);
            this.Cbx_AuthMode.Name = "Cbx_AuthMode";
            this.Cbx_AuthMode.Size = new System.Drawing.Size(327, 21);
            this.Cbx_AuthMode.TabIndex = 0;
            this.Cbx_AuthMode.SelectedIndexChanged += new System.EventHandler(this.Cbx_AuthMode_SelectedIndexChanged);
            // 
            // Lbl_AuthMode
            // 
            this.Lbl_AuthMode.AutoSize = true;
            this.Lbl_AuthMode.Location = new System.Drawing.Point(17, 24);
            this.Lbl_AuthMode.Name = "Lbl_AuthMode";
            this.Lbl_AuthMode.Size = new System.Drawing.Size(85, 13);
            this.Lbl_AuthMode.TabIndex = 25;
            this.Lbl_AuthMode.Text = "Authentifizierung";
            // 
            // Lbl_AuthHint
            // 
            this.Lbl_AuthHint.ForeColor = System.Drawing.SystemColors.GrayText;
            this.Lbl_AuthHint.Location = new System.Drawing.Point(138, 45);
            this.Lbl_AuthHint.Name = "Lbl_AuthHint";
            this.Lbl_AuthHint.Size = new System.Drawing.Size(327, 28);
            this.Lbl_AuthHint.TabIndex = 27;
            // 
            // Cbx_Database
            // 
            this.Cbx_Database.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_Database.Enabled = false;
            this.Cbx_Database.FormattingEnabled = true;
            this.Cbx_Database.Location = new System.Drawing.Point(138, 180);
            this.Cbx_Database.Name = "Cbx_Database";
            this.Cbx_Database.Size = new System.Drawing.Size(255, 21);
            this.Cbx_Database.TabIndex = 4;
            // 
            // Btn_NewDatabase
            // 
            this.Btn_NewDatabase.Location = new System.Drawing.Point(399, 179);
            this.Btn_NewDatabase.Name = "Btn_NewDatabase";
            this.Btn_NewDatabase.Size = new System.Drawing.Size(66, 23);
            this.Btn_NewDatabase.TabIndex = 5;
            this.Btn_NewDatabase.Text = "Anlegen";
            this.Btn_NewDatabase.UseVisualStyleBackColor = true;
            this.Btn_NewDatabase.Click += new System.EventHandler(this.Btn_NewDatabase_Click);
            // 
            // Lbl_Database
            // 
            this.Lbl_Database.AutoSize = true;
            this.Lbl_Database.Location = new System.Drawing.Point(17, 183);
            this.Lbl_Database.Name = "Lbl_Database";
            this.Lbl_Database.Size = new System.Drawing.Size(60, 13);
            this.Lbl_Database.TabIndex = 26;
            this.Lbl_Database.Text = "Datenbank";
            // 
            // Form_Connect_SqlServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 269);
            this.Controls.Add(this.Btn_Ok);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_ConnectionTest);
            this.Controls.Add(this.Grp_Zugang_SqlServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Connect_SqlServer";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Microsoft SQL-Server-Connect";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_Connect_SqlServer_KeyDown);
            this.Grp_Zugang_SqlServer.ResumeLayout(false);
            this.Grp_Zugang_SqlServer.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
