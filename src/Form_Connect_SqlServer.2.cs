/*
 * Dialog that collects a SQL Server login, password and server name, tests them by opening a
 * connection to the master database, and returns the tested values through public properties. The
 * fields unlock in order: the server box and search button need a non-empty login and password,
 * and the test button needs all three fields. Check_ConnectionTest runs last in each TextChanged
 * handler, so its button and AcceptButton choices win. A server can be typed, or picked in a
 * search dialog that is offered only when a service whose name contains "sqlbrowser" is installed;
 * picking one starts the test at once. A successful test sets Erfolgreich and
 * Statics.SQL_Connection_Server, locks the three fields and enables OK, while a failure clears the
 * server name and, through its TextChanged handler, resets the buttons.
 */
using System;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class Form_Connect_SqlServer : Form
    {
        #region Constructor/Desctructor

        public Form_Connect_SqlServer()
        {
            InitializeComponent();

            // Enter cancels until the fields allow a test; Check_ConnectionTest and the success
            // path later move AcceptButton to the test or OK button.
            AcceptButton = Btn_Cancel;

            // Only login and password are usable at first; the TextChanged handlers unlock the
            // rest as fields are filled.
            Btn_ConnectionTest.Enabled = false;
            Btn_Ok.Enabled = false;
            Btn_SQL_Server_Search.Enabled = false;
            Txt_Sql_Server.Enabled = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Passwort
        /// </summary>
        public string password
        {
            // Filled from the text boxes at the start of each test with a non-empty server name,
            // and again by OK after a successful test; server and user follow the same rule.
            get;
            set;
        }

        /// <summary>
        /// Server
        /// </summary>
        public string server
        {
            get;
            set;
        }

        /// <summary>
        /// User
        /// </summary>
        public string user
        {
            get;
            set;
        }

        /// <summary>
        /// Test des Zugangs
        /// </summary>
        public bool Erfolgreich
        {
            // Set true only when SQL_Connection_to_Server has an open connection; cleared by
            // Cancel and by the failure branches that reset the form.
            get;
            set;
        }

        /// <summary>
        /// Existiert der SQLBrowser auf dem lokalen Rechner
        /// </summary>
        public bool SqlBrowserExist
        {
            // Set true when the service is found; nothing here sets it back to false, so it stays
            // true for later searches.
            get;
            set;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// SQL-Server mit dem SQL-Browser finden
        /// </summary>
        private void Form_Server_Search()
        {
            // Lists installed Windows services; the name is lowered before the match, so a service
            // named "SQLBrowser" is found as well.
            System.ServiceProcess.ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
            Cursor = Cursors.WaitCursor;

            foreach (System.ServiceProcess.ServiceController ser in services)
            {
                if (ser.ServiceName.ToLower().Contains("sqlbrowser"))
                {
                    SqlBrowserExist = true;
                    break;
                }
            }

            if (SqlBrowserExist)
            {
                FormSqlServerSearch f = new FormSqlServerSearch();

                try
                {
                    // Modal call; a null or empty ServerName afterwards leaves the form unchanged.
                    f.ShowDialog();

                    if (!string.IsNullOrEmpty(f.ServerName))
                    {
                        // Setting the text fires Txt_Sql_Server_TextChanged, which disables search
                        // and updates the test button before the test below runs.
                        Txt_Sql_Server.Text = f.ServerName;
                        // Set before the test; SQL_Connection_to_Server sets it again on success
                        // and clears it in its failure branches.
                        Statics.SQL_Connection_Server = true;
                        // Tests the picked server right away with the current login and password,
                        // so no separate test click is needed.
                        SQL_Connection_to_Server();
                        Cursor = Cursors.Default;

                    }
                }
                catch (Exception ex)
                {
                    // Catches exceptions from the search dialog; open failures inside
                    // SQL_Connection_to_Server are caught there.
                    Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message, "Server_Search", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                Cursor = Cursors.Default;
                MessageBox.Show("Kein installierter Suchdienst (SQLBrowser) gefunden. Bitte tragen Sie den Servernamen manuell ein.");
            }

            // Resets the cursor on every path, including when the dialog returns no server name.
            Cursor = Cursors.Default;
        }

        
        /// <summary>
        /// Verbindung zum SQL-Server erstellen und testen
        /// </summary>
        private void SQL_Connection_to_Server()
        {

            // An empty server name skips the connection and resets the form in the else branch.
            if (Txt_Sql_Server.Text != "")
            {
                Cursor = Cursors.WaitCursor;

                // The properties take the values being tested before connecting, so after a test
                // they hold what was tried even if it failed.
                server = Txt_Sql_Server.Text;
                // Connecting to master checks the login against the server, not access to any
                // particular database.
                string database = "master";
                user = Txt_Sql_User.Text;
                password = Txt_Sql_Password.Text;

                bool retval;
                // The helper builds the connection and reports through retval whether that worked;
                // when retval is false nothing is opened, no message is shown and only the cursor
                // is reset. The using block disposes the connection when the test ends, so it is
                // never kept.
                using (System.Data.SqlClient.SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(server, database, user, password, out retval))
                {
                    if (retval)
                    {
                        try
                        {

                            // Opens only if the helper did not return it already open.
                            if (conn.State != System.Data.ConnectionState.Open)
                            {
                                conn.Open();
                            }

                            if (conn.State == System.Data.ConnectionState.Open)
                            {
                                Statics.SQL_Connection_Server = true;

                                if (Statics.SQL_Connection_Server)
                                {
                                    // Locks the tested values read-only so OK copies exactly the
                                    // values that connected, and makes Enter press OK.
                                    Erfolgreich = true;
                                    Btn_Ok.Enabled = true;
                                    Txt_Sql_User.ReadOnly = true;
                                    Txt_Sql_Password.ReadOnly = true;
                                    Txt_Sql_Server.ReadOnly = true;
                                    MessageBox.Show("Verbindungstest zum Server erfolgreich!", "SqlServerConnect", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    AcceptButton = Btn_Ok;
                                    Application.DoEvents();
                                }
                                else
                                {
                                    Erfolgreich = false;
                                    Btn_Ok.Enabled = false;
                                    Txt_Sql_User.ReadOnly = false;
                                    Txt_Sql_Password.ReadOnly = false;
                                    Txt_Sql_Server.ReadOnly = false;
                                    Txt_Sql_Server.Text = string.Empty;
                                    AcceptButton = Btn_Cancel;
                                    Application.DoEvents();
                                    Statics.SQL_Connection_Server = false;
                                    MessageBox.Show("Verbindungstest zum Server fehlgeschlagen!\r\n\r\nServer: " + server + "\r\n\r\nDatabase: " + database + "\r\n\r\nUser: " + user, "SQL_Verbindung_testen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Open returned without an exception but the state is not Open, so
                                // this is treated as a failure.
                                Erfolgreich = false;
                                Btn_Ok.Enabled = false;
                                Txt_Sql_User.ReadOnly = false;
                                Txt_Sql_Password.ReadOnly = false;
                                Txt_Sql_Server.ReadOnly = false;
                                // Clearing the server name fires Txt_Sql_Server_TextChanged, which
                                // re-enables search; Check_ConnectionTest then disables the test
                                // button, so a new server must be entered or searched.
                                Txt_Sql_Server.Text = string.Empty;
                                AcceptButton = Btn_Cancel;
                                Application.DoEvents();
                                Statics.SQL_Connection_Server = false;
                                MessageBox.Show("Verbindungstest fehlgeschlagen!\r\n\r\nServer: " + server + "\r\n\r\nDatabase: " + database + "\r\n\r\nUser: " + user, "Kritisch - SQL_Verbindung_testen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Open errors land here; the message shows the exception text with
                            // server, database and login, but not the password.
                            Erfolgreich = false;
                            Btn_Ok.Enabled = false;
                            Txt_Sql_User.ReadOnly = false;
                            Txt_Sql_Password.ReadOnly = false;
                            Txt_Sql_Server.ReadOnly = false;
                            Txt_Sql_Server.Text = string.Empty;
                            AcceptButton = Btn_Cancel;
                            Application.DoEvents();
                            Statics.SQL_Connection_Server = false;
                            MessageBox.Show(ex.Message + "\r\n\r\nServer: " + server + "\r\n\r\nDatabase: " + database + "\r\n\r\nUser: " + user, "SQL_Verbindung_testen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                // Runs after the using block whether or not retval was true.
                Cursor = Cursors.Default;
            }
            else
            {
                // Same reset as a failed test, but Statics.SQL_Connection_Server is left
                // unchanged.
                Erfolgreich = false;
                Btn_Ok.Enabled = false;
                Txt_Sql_User.ReadOnly = false;
                Txt_Sql_Password.ReadOnly = false;
                Txt_Sql_Server.ReadOnly = false;
                Txt_Sql_Server.Text = string.Empty;
                AcceptButton = Btn_Cancel;
                Application.DoEvents();
                MessageBox.Show("Bitte geben sie SQL-Servernamen ein.");
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Schließen Formular
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Ensures Erfolgreich reads false after the dialog closes through Cancel.
            Erfolgreich = false;
            Close();
        }

        /// <summary>
        /// Verbindung testen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_ConnectionTest_Click(object sender, EventArgs e)
        {
            // Runs the same test as after a search, using whatever server name is in the box.
            SQL_Connection_to_Server();
        }

        /// <summary>
        /// Zugangsdaten übernehmen und Formular schließen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            // Copies the fields only after a successful test; they were locked read-only on
            // success, so they equal the tested values. The form closes either way.
            if (Erfolgreich)
            {
                user = Txt_Sql_User.Text;
                password = Txt_Sql_Password.Text;
                server = Txt_Sql_Server.Text;
            }

            Close();
        }

        /// <summary>
        /// Suchen des SQL-Servers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_SQL_Server_Search_Click(object sender, EventArgs e)
        {
            Form_Server_Search();
        }

        /// <summary>
        /// Prüfung ob der User eingetragen ist
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Txt_Sql_User_TextChanged(object sender, EventArgs e)
        {
            // A server can be entered or searched only when both login and password are non-empty.
            if (string.IsNullOrEmpty(Txt_Sql_User.Text) || string.IsNullOrEmpty(Txt_Sql_Password.Text))
            {
                // Clearing the server fires Txt_Sql_Server_TextChanged, which enables search; the
                // next lines disable it again, so this order must stay. Example: deleting the
                // password while the server box holds a name empties it, disables the box and
                // search, and Check_ConnectionTest then disables the test button.
                Txt_Sql_Server.Text = string.Empty;
                Txt_Sql_Server.Enabled = false;
                Btn_SQL_Server_Search.Enabled = false;
            }
            else
            {
                Txt_Sql_Server.Enabled = true;
                Btn_SQL_Server_Search.Enabled = true;
            }

            // Runs last so its button and AcceptButton choices override those set above.
            Check_ConnectionTest();
        }

        /// <summary>
        /// Prüfung ob das PW eingetragen ist
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Txt_Sql_Password_TextChanged(object sender, EventArgs e)
        {
            // Same rules as Txt_Sql_User_TextChanged, so the order in which login and password are
            // edited does not matter.
            if (string.IsNullOrEmpty(Txt_Sql_User.Text) || string.IsNullOrEmpty(Txt_Sql_Password.Text))
            {
                Txt_Sql_Server.Text = string.Empty;
                Txt_Sql_Server.Enabled = false;
                Btn_SQL_Server_Search.Enabled = false;
            }
            else
            {
                Txt_Sql_Server.Enabled = true;
                Btn_SQL_Server_Search.Enabled = true;
            }
            Check_ConnectionTest();
        }

        /// <summary>
        /// Prüft ob der SQL-Server eingegeben ist
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Txt_Sql_Server_TextChanged(object sender, EventArgs e)
        {
            // An empty server name offers search and lets Enter cancel; a typed name hides search
            // and makes Enter start the test.
            if (string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                Btn_SQL_Server_Search.Enabled = true;
                AcceptButton = Btn_Cancel;
                Application.DoEvents();
            }
            else
            {
                Btn_SQL_Server_Search.Enabled = false;
                AcceptButton = Btn_ConnectionTest;
                Application.DoEvents();
            }
            // Can override AcceptButton back to Cancel when login or password is empty.
            Check_ConnectionTest();
        }

        /// <summary>
        /// Prüfung ob die Button aktiviert oder deaktiviert werden 
        /// </summary>
        private void Check_ConnectionTest()
        {
            // All three fields are required for a test; with any one empty, the test button is
            // disabled and Enter cancels.
            if (
                (!string.IsNullOrEmpty(Txt_Sql_Password.Text))
             && (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
             && (!string.IsNullOrEmpty(Txt_Sql_User.Text))
                )
            {
                Btn_ConnectionTest.Enabled = true;
                // Search stays off while a server name is present.
                Btn_SQL_Server_Search.Enabled = false;
                AcceptButton = Btn_ConnectionTest;
                // Lets pending window messages, such as repaints of the changed buttons, run
                // before returning.
                Application.DoEvents();
            }
            else
            {
                Btn_ConnectionTest.Enabled = false;
                AcceptButton = Btn_Cancel;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Schließen Formular mit Escape
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Connect_SqlServer_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Escape reaches this handler even when a text
            // box has focus. Unlike Cancel, this leaves Erfolgreich and the properties as they
            // are.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }


        #endregion
    }
}
