/*
 * Drives the database dialogs through their real controls and handlers, reaching their non-public
 * members by name through the Reflektion helpers. Each test then checks two things: the texts
 * collected in Dialoge.Meldungen, and the database state, which it reads with direct queries.
 * Every test makes its own database with NeueDataCube, and logins get random suffixes, so tests
 * never share names. Werkzeuge follows the main window's order of steps: it reads the database
 * list, shows FormDboTools and clicks the database row, all before any tool button is pressed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using Xunit;
using static TelroVo.DataCube.Tests.Reflektion;
using static TelroVo.DataCube.Tests.TestServer;

namespace TelroVo.DataCube.Tests
{
    /// <summary>
    /// The database dialogs driven as a user would: the connect dialog from the main window, the
    /// server information, creating a database with FormDboNew, deleting, emptying and shrinking
    /// with FormDboTools and the backup with FormDboBackup, against the SQL Server stand-in.
    /// </summary>
    [StaticsZuruecksetzen]
    public class DatabaseDialogTests
    {
        /// <summary>
        /// Computed properties, so each access reads the current TestServer settings.
        /// </summary>
        private static string Server => TestServer.Server;
        private static string User => TestServer.User;
        private static string Password => TestServer.Password;

        #region Hilfen

        /// <summary>
        /// The main window with the toolbar handlers the tests click.
        /// </summary>
        private sealed class Hauptfenster : FormMain
        {
            /// <summary>
            /// Fills the toolbar fields that the connect and information handlers read. The
            /// password goes to SqlUserPassword rather than to a text box. An empty server is how a
            /// test reaches the "no server chosen" branch.
            /// </summary>
            internal void Anmeldung(string server, string user, string password)
            {
                Ts_Sql_Server.Text = server;
                Ts_Sql_User.Text = user;
                SqlUserPassword = password;
            }

            internal string Server => Ts_Sql_Server.Text;

            internal string Datenbank => Ts_Txt_SqlDB.Text;

            /// <summary>
            /// Calls the inherited click handler directly with empty event data, so the toolbar
            /// button doesn't have to be found or visible.
            /// </summary>
            internal void Verbinden() => Ts_Sql_Connect_Click(this, EventArgs.Empty);

            internal void ServerInformation() => btn_SqlServer_information_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clicks the row of a grid whose cell in the given column holds the value.
        /// </summary>
        private static void Zeile(object form, string grid, string handler, int spalte, string wert)
        {
            // The grid is found by field name on the given form, so the name must match the form's
            // own field exactly.
            DataGridView dgv = Element<DataGridView>(form, grid);
            // Single throws when no row or more than one row holds the value, so a missing or
            // duplicate entry fails here instead of clicking a wrong row. Convert.ToString turns a
            // null cell into an empty string. Example: column 3 and "ABC_1" find the client row
            // whose fourth cell reads ABC_1.
            int zeile = dgv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[spalte].Value) == wert).Index;
            // The named CellClick handler is called with the grid as sender and the found column
            // and row index, as a mouse click would deliver them.
            Aufruf(form, handler, dgv, new DataGridViewCellEventArgs(spalte, zeile));
        }

        /// <summary>
        /// The options window as the main window opens it for a sysadmin, after the database list
        /// was read, with the database row clicked.
        /// </summary>
        private static FormDboTools Werkzeuge(string datenbank, string user = null, string password = null, bool sysadmin = true)
        {
            // The list is read before the window is built, as the main window does before it opens
            // the options.
            Sql_Helper.LadeDatenbanken_Runtime(Server, User, Password);
            // user and password fall back to the test credentials. Passing sysadmin false with a
            // plain login lets a test reach the rights checks.
            FormDboTools f = new FormDboTools(new Faktoren(), datenbank, Server, user ?? User, password ?? Password, sysadmin);
            f.Show();
            // Draining the message queue lets the form's load logic run and fill its grids before
            // the row is looked up.
            Application.DoEvents();
            Zeile(f, "dgv_Delete_Database", "dgv_Delete_Database_CellClick", 0, datenbank);
            return f;
        }

        /// <summary>
        /// Two locations with one client each, as an export writes them.
        /// </summary>
        private static void Testdaten(string datenbank)
        {
            // The result is two WkDatenbank rows, four StammMandant rows and four
            // KontenblattSachkonten rows, ten in all.
            foreach (string ort in new[] { "ABC", "XYZ" })
            {
                Abfrage(datenbank, "INSERT INTO WkDatenbank (OrgIdName, Exportdatum) VALUES ('" + ort + "', GETDATE())");
                foreach (int mandant in new[] { 1, 2 })
                {
                    // Client ids are location, underscore and client number, for example XYZ_2.
                    // The fiscal year id appends _2024, giving XYZ_2_2024.
                    string id = ort + "_" + mandant;
                    Abfrage(datenbank, "INSERT INTO StammMandant (OrgIdName, MandantId, Mandant, Exportdatum) VALUES ('" + ort + "', '" + id + "', " + mandant + ", GETDATE())");
                    Abfrage(datenbank, "INSERT INTO KontenblattSachkonten (OrgIdName, MandantId, WjId, Mandant, WirtschaftsjahrAnfang, Exportdatum, KONTO, BUCHUNGSKREIS, BETRAG) VALUES ('"
                        + ort + "', '" + id + "', '" + id + "_2024', " + mandant + ", '2024-01-01T00:00:00', GETDATE(), 1200, 0, 10)");
                }
            }
        }

        private static void NeuerLogin(string login, string passwort)
        {
            // The login is created in master with the policy check off and no server role granted,
            // so it is refused wherever sysadmin rights are checked.
            Abfrage("master", "CREATE LOGIN [" + login + "] WITH PASSWORD = '" + passwort + "', CHECK_POLICY = OFF");
        }

        #endregion

        [Fact]
        public void VerbindenUebernimmtServerUndDatenbankFalschesPasswortZeigtAblehnung()
        {
            // The new database must show up in the connect dialog's database list.
            string db = NeueDataCube("DcVerb");

            using (Dialoge dialoge = new Dialoge())
            using (Hauptfenster fenster = new Hauptfenster())
            {
                fenster.Show();
                // The server is left empty, so the callback has to type it into the connect
                // dialog.
                fenster.Anmeldung(string.Empty, User, Password);
                bool erledigt = false;
                // Both variables are filled by the callback while the dialog is open, so the
                // asserts after Verbinden can see what it found.
                object[] liste = null;
                dialoge.Andere = f =>
                {
                    // The flag limits the clicks to the first time the dialog appears, so the work
                    // is queued only once.
                    if (f is Form_Connect_SqlServer dialog && !erledigt)
                    {
                        erledigt = true;
                        // Clicked after the timer's tick, so the message boxes the test opens are
                        // answered by later ticks.
                        dialog.BeginInvoke(new Action(() =>
                        {
                            Element<TextBox>(dialog, "Txt_Sql_Server").Text = Server;
                            Element<Button>(dialog, "Btn_ConnectionTest").PerformClick();
                            ComboBox datenbanken = Element<ComboBox>(dialog, "Cbx_Database");
                            // The items are copied before Btn_Ok is clicked, because the asserts
                            // run only after the dialog is done.
                            liste = datenbanken.Items.Cast<object>().ToArray();
                            datenbanken.SelectedItem = db;
                            Element<Button>(dialog, "Btn_Ok").PerformClick();
                        }));
                    }
                };

                // Returns after the dialog is done. The server and the database chosen there must
                // then stand in the toolbar.
                fenster.Verbinden();

                Assert.True(erledigt);
                Assert.Contains("Verbindungstest zum Server erfolgreich!", dialoge.Meldungen);
                Assert.Contains(db, liste);
                Assert.Equal(Server, fenster.Server);
                Assert.Equal(db, fenster.Datenbank);
                fenster.Close();
            }

            using (Dialoge dialoge = new Dialoge())
            using (Form_Connect_SqlServer dialog = new Form_Connect_SqlServer(User, Server, "falsch"))
            {
                dialog.Show();
                Element<Button>(dialog, "Btn_ConnectionTest").PerformClick();

                // The server's login error is shown, Erfolgreich stays false and Btn_Ok stays
                // disabled, so no failed connection can be taken over.
                Assert.False(dialog.Erfolgreich);
                Assert.Contains(dialoge.Meldungen, m => m.Contains("Login failed for user '" + User + "'."));
                Assert.False(Element<Button>(dialog, "Btn_Ok").Enabled);
            }

            // Another authentication mode after a successful test asks for a new test.
            using (new Dialoge())
            using (Form_Connect_SqlServer dialog = new Form_Connect_SqlServer(User, Server, Password))
            {
                dialog.Show();
                Element<Button>(dialog, "Btn_ConnectionTest").PerformClick();
                Assert.True(dialog.Erfolgreich);
                Element<ComboBox>(dialog, "Cbx_AuthMode").SelectedIndex = 0;
                Assert.False(dialog.Erfolgreich);
                Assert.False(Element<Button>(dialog, "Btn_Ok").Enabled);
            }
        }

        [Fact]
        public void ServerInformationZeigtWasDerServerMeldet()
        {
            // The expected values are read straight from the server, so the test holds for any
            // edition and version.
            string version = Convert.ToString(Abfrage("master", "SELECT CONVERT(nvarchar(128), SERVERPROPERTY('ProductVersion'))"));
            string edition = Convert.ToString(Abfrage("master", "SELECT CONVERT(nvarchar(128), SERVERPROPERTY('Edition'))"));

            using (Dialoge dialoge = new Dialoge())
            using (Hauptfenster fenster = new Hauptfenster())
            {
                fenster.Show();
                // Cleared after Show, so messages from opening the main window don't count.
                dialoge.Meldungen.Clear();
                fenster.Anmeldung(string.Empty, User, Password);
                fenster.ServerInformation();
                // Exactly this one message, and nothing else, is shown for an empty server.
                Assert.Equal(new[] { "Kein SQL-Server ausgewählt." }, dialoge.Meldungen);

                dialoge.Meldungen.Clear();
                fenster.Anmeldung(Server, User, Password);
                fenster.ServerInformation();
                // With a server set, all the information arrives in a single message box.
                string text = Assert.Single(dialoge.Meldungen);
                Assert.Contains("Server: " + Server, text);
                Assert.Contains("Edition: " + edition, text);
                Assert.Contains("Version: " + version, text);
                fenster.Close();
            }
        }

        [Fact]
        public void NeueDatenbankMitLeeremNamenUndRechtepruefung()
        {
            // Random suffixes keep the database and login names unique from run to run.
            string name = "DcForm_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string login = "dcnew" + Guid.NewGuid().ToString("N").Substring(0, 6);
            NeuerLogin(login, "Abcdefg1!");

            try
            {
                using (Dialoge dialoge = new Dialoge())
                using (FormDboNew f = Factory.CreateFormDboNew())
                {
                    f.server = Server;
                    f.user = login;
                    f.password = "Abcdefg1!";
                    f.Show();

                    // With the name field still empty, the name check answers first and is the
                    // only message.
                    Klick(f, "Btn_Anlegen_Click");
                    Assert.Equal(new[] { "Der Name der Datenbank darf nicht leer sein." }, dialoge.Meldungen);

                    // With the BBS licence the rights are checked first.
                    Statics.Datacube_Lizenz_BBS_Entry = true;
                    // A login without sysadmin is refused; the admin credentials create it.
                    Element<TextBox>(f, "Txt_NeueDatenbank").Text = name;
                    Element<Button>(f, "Btn_Anlegen").PerformClick();
                    // The refusal text names the login. The credentials group stays enabled so
                    // that other credentials can be typed, and no database of that name exists
                    // yet.
                    Assert.StartsWith("Der Anmeldename " + login + " hat nicht ausreichende Rechte zum Anlegen", dialoge.Meldungen.Last());
                    Assert.True(Element<GroupBox>(f, "Grp_Zugang_SqlServer").Enabled);
                    Assert.Equal(0, Anzahl("master", "SELECT COUNT(*) FROM sys.databases WHERE name = '" + name + "'"));

                    dialoge.Meldungen.Clear();
                    Element<TextBox>(f, "Txt_Sql_User").Text = User;
                    Element<TextBox>(f, "Txt_Sql_Password").Text = Password;
                    // Btn_Anlegen_Admin tries again with the typed admin credentials. No message
                    // and f.database set to the name mean the creation went through silently.
                    Element<Button>(f, "Btn_Anlegen_Admin").PerformClick();

                    Assert.Empty(dialoge.Meldungen);
                    Assert.Equal(name, f.database);
                }
            }
            finally
            {
                // Reset in finally, so a failing assertion can't leave the licence on for later
                // tests.
                Statics.Datacube_Lizenz_BBS_Entry = false;
            }

            // Checked after the form is disposed: the new database has the WkDatenbank table and a
            // Create Database entry in Protocol with profile "-".
            Assert.Equal(1, Anzahl(name, "SELECT COUNT(*) FROM sys.tables WHERE name = 'WkDatenbank'"));
            Assert.Equal(1, Anzahl(name, "SELECT COUNT(*) FROM Protocol WHERE Profil = '-' AND Status = 'Create Database'"));
        }

        [Fact]
        public void DatenbankLoeschenBrauchtLizenz()
        {
            string db = NeueDataCube("DcWegDb");

            // Antwort Yes confirms every question, so once the licence check passes the deletion
            // goes ahead.
            using (Dialoge dialoge = new Dialoge { Antwort = DialogResult.Yes })
            {
                using (FormDboTools f = Werkzeuge(db))
                {
                    Element<ToolStripButton>(f, "Btn_Tools_Delete").PerformClick();
                    // Without the licence the tool refuses before asking anything, so this is the
                    // only message and DatabaseDeleted stays false.
                    Assert.Equal(new[] { "Es ist keine Lizenz für das BBS vorhanden" }, dialoge.Meldungen);
                    Assert.False(f.DatabaseDeleted);
                }

                Statics.Datacube_Lizenz_BBS_Entry = true;
                try
                {
                    // A fresh options window, because the first was disposed. The database list is
                    // read again first.
                    using (FormDboTools f = Werkzeuge(db))
                    {
                        Element<ToolStripButton>(f, "Btn_Tools_Delete").PerformClick();
                        Assert.True(f.DatabaseDeleted);
                    }
                }
                finally
                {
                    Statics.Datacube_Lizenz_BBS_Entry = false;
                }

                // The confirmation question can only come from the second round, since the first
                // round showed just the licence message.
                Assert.Contains(dialoge.Meldungen, m => m.StartsWith("Wollen Sie die Datenbank", StringComparison.Ordinal));
            }

            // Checked in master, because the database itself no longer exists.
            Assert.Equal(0, Anzahl("master", "SELECT COUNT(*) FROM sys.databases WHERE name = '" + db + "'"));
        }

        [Fact]
        public void DatenbankLeeren()
        {
            string db = NeueDataCube("DcLeer");
            // Fills the tables so that emptying has rows to remove.
            Testdaten(db);

            using (Dialoge dialoge = new Dialoge { Antwort = DialogResult.Yes })
            using (FormDboTools f = Werkzeuge(db))
            {
                Element<ToolStripButton>(f, "Btn_Tools_Clear").PerformClick();
                // Emptying runs without the BBS licence being set. The confirmation question is
                // its only message.
                Assert.StartsWith("Wollen Sie den Inhalt der Datenbank", Assert.Single(dialoge.Meldungen));
            }

            // The three tables filled by Testdaten are summed, so zero means all ten rows are
            // gone.
            Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM StammMandant") + Anzahl(db, "SELECT COUNT(*) FROM KontenblattSachkonten") + Anzahl(db, "SELECT COUNT(*) FROM WkDatenbank"));
        }

        [Fact]
        public void DatenbankShrinkNurMitRechten()
        {
            string db = NeueDataCube("DcShrink");
            string login = "dcshrink" + Guid.NewGuid().ToString("N").Substring(0, 6);
            NeuerLogin(login, "Abcdefg1!");

            using (Dialoge dialoge = new Dialoge { Antwort = DialogResult.Yes })
            {
                // A plain login with sysadmin false: the rights check refuses before any
                // confirmation is asked.
                using (FormDboTools f = Werkzeuge(db, login, "Abcdefg1!", false))
                {
                    Element<ToolStripButton>(f, "Btn_Tools_Shrink").PerformClick();
                    Assert.StartsWith("Der Anmeldename " + login + " hat nicht ausreichende Rechte zum Shrink", Assert.Single(dialoge.Meldungen));
                }

                dialoge.Meldungen.Clear();
                // Default admin credentials with sysadmin true, so the confirmation is reached.
                using (FormDboTools f = Werkzeuge(db))
                {
                    Element<ToolStripButton>(f, "Btn_Tools_Shrink").PerformClick();
                    // Only the confirmation; a failing shrink would show the server's error.
                    Assert.StartsWith("Wollen Sie eine Reorganisation der Datenbank", Assert.Single(dialoge.Meldungen));
                }
            }
        }

        [Fact]
        public void StandortUndMandantLoeschen()
        {
            string db = NeueDataCube("DcWegOrt");
            Testdaten(db);

            Statics.Datacube_Lizenz_BBS_Entry = true;
            try
            {
                using (Dialoge dialoge = new Dialoge { Antwort = DialogResult.Yes })
                {
                    using (FormDboTools f = Werkzeuge(db))
                    {
                        // Opt_Del_Mandant is chosen last, so the delete acts on client ABC_1 even
                        // though location ABC was clicked first. The question names both.
                        Element<RadioButton>(f, "Opt_Del_OrgId").Checked = true;
                        Zeile(f, "dgv_Delete_OrgId", "dgv_Delete_OrgId_CellClick", 1, "ABC");
                        Element<RadioButton>(f, "Opt_Del_Mandant").Checked = true;
                        Zeile(f, "dgv_Delete_Mandant", "dgv_Delete_Mandant_CellClick", 3, "ABC_1");
                        Element<ToolStripButton>(f, "Btn_Tools_Delete").PerformClick();
                        Assert.StartsWith("Wollen Sie den Mandanten \r\n\r\nABC_1 vom Standort ABC", Assert.Single(dialoge.Meldungen));
                    }

                    // Only ABC_1's rows go. ABC_2 of the same location stays.
                    Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM KontenblattSachkonten WHERE MandantId = 'ABC_1'"));
                    Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM KontenblattSachkonten WHERE MandantId = 'ABC_2'"));

                    // A location chosen in one database isn't deleted in the next database chosen,
                    // one without locations of its own.
                    string leer = NeueDataCube("DcWegLeer");
                    // The second database gets one XYZ client and no WkDatenbank row. An XYZ
                    // choice carried over by mistake would show up as a deleted row.
                    Abfrage(leer, "INSERT INTO StammMandant (OrgIdName, MandantId, Mandant, Exportdatum) VALUES ('XYZ', 'XYZ_1', 1, GETDATE())");
                    using (FormDboTools f = Werkzeuge(db))
                    {
                        Element<RadioButton>(f, "Opt_Del_OrgId").Checked = true;
                        Zeile(f, "dgv_Delete_OrgId", "dgv_Delete_OrgId_CellClick", 1, "XYZ");
                        // Choosing the other database clears the location grid's data source,
                        // which drops the earlier XYZ choice.
                        Zeile(f, "dgv_Delete_Database", "dgv_Delete_Database_CellClick", 0, leer);
                        Assert.Null(Element<DataGridView>(f, "dgv_Delete_OrgId").DataSource);
                        Element<ToolStripButton>(f, "Btn_Tools_Delete").PerformClick();
                    }

                    // XYZ_1 is still there, so the delete did nothing in the newly chosen
                    // database.
                    Assert.Equal(1, Anzahl(leer, "SELECT COUNT(*) FROM StammMandant WHERE OrgIdName = 'XYZ'"));

                    dialoge.Meldungen.Clear();
                    // A third window on the first database, where choosing XYZ and deleting goes
                    // through.
                    using (FormDboTools f = Werkzeuge(db))
                    {
                        Element<RadioButton>(f, "Opt_Del_OrgId").Checked = true;
                        Zeile(f, "dgv_Delete_OrgId", "dgv_Delete_OrgId_CellClick", 1, "XYZ");
                        Element<ToolStripButton>(f, "Btn_Tools_Delete").PerformClick();
                        Assert.StartsWith("Wollen Sie den Standort \r\n\r\nXYZ", Assert.Single(dialoge.Meldungen));
                    }
                }
            }
            finally
            {
                Statics.Datacube_Lizenz_BBS_Entry = false;
            }

            // Both tables lost every XYZ row, while the ABC client left after the first deletion
            // remains.
            Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM StammMandant WHERE OrgIdName = 'XYZ'") + Anzahl(db, "SELECT COUNT(*) FROM KontenblattSachkonten WHERE OrgIdName = 'XYZ'"));
            Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM StammMandant WHERE OrgIdName = 'ABC'"));
        }

        [Fact]
        public void SicherungSchreibtBakDatei()
        {
            string db = NeueDataCube("DcBak");
            // A fresh temporary folder, so exactly one backup file can be expected in it.
            string ordner = Path.Combine(Path.GetTempPath(), "datacube-backup-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(ordner);

            using (Dialoge dialoge = new Dialoge())
            using (FormDboBackup f = new FormDboBackup(db, Server, User, Password))
            {
                f.Show();
                Element<TextBox>(f, "Txt_Path_Backup").Text = ordner;
                Element<Button>(f, "Btn_Save").PerformClick();
                Assert.Equal(new[] { "Backup erstellt." }, dialoge.Meldungen);
            }

            // The pattern fixes the Sicherung_ prefix, the database name and the .bak extension,
            // and leaves the middle part open.
            string datei = Assert.Single(Directory.GetFiles(ordner, "Sicherung_" + db + "_*.bak"));
            Assert.True(new FileInfo(datei).Length > 0);
        }
    }
}
