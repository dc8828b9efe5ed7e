/*
 * Tests that check the viewers of a DataCube database against counts and sums read straight from
 * that database. The class fixture fills one database once, through a transfer run of a Fenster,
 * which derives from the main window. Each test opens a fresh Fenster on "Quelle", logs in,
 * selects that database and drives a viewer through Dialog, which runs the test's actions inside
 * the dialog's own message loop. Values are copied into locals there and asserted only after the
 * dialog has closed. The expected values come from the SQL helpers Wert, Anzahl and Tabelle,
 * formatted with the culture the grids use. The profile tests instead work in a Profilordner's
 * folder and read back the JSON files the window writes there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using Xunit;
using static TelroVo.DataCube.Tests.Reflektion;
using static TelroVo.DataCube.Tests.TestServer;

namespace TelroVo.DataCube.Tests
{
    /// <summary>
    /// The views on a filled DataCube database, opened from the main window as a user does: the
    /// statistics of the selected database, the run protocol with the error-log viewer
    /// (FormProtokoll), the data check (FormCheckViewer), the per-client account counts
    /// (FormMandant_Jahre_KontenEinzelnCount), and saving, saving as and deleting profiles. The
    /// database is made by Sql_Helper.CreateDatabase and filled once by a transfer run of the
    /// main window from the source database "Quelle" (clients 10001 and 10002, fiscal years 2023
    /// and 2024).
    /// </summary>
    [StaticsZuruecksetzen]
    public class ViewerTests : IClassFixture<ViewerTests.GefuellteDataCube>
    {
        /// <summary>
        /// Location name set for the transfer run. StandortKlicken looks for the grid row whose
        /// second column holds it, the check export's file name carries it, and the MandantId
        /// values used in the SQL below begin with it (e.g. dbkanz_10001).
        /// </summary>
        private const string Standort = "dbkanz";
        /// <summary>
        /// Needed to reach non-public members by reflection: DataGridView.OnCellClick and the
        /// Database and Password properties of FormCheckViewer.
        /// </summary>
        private const BindingFlags Alle = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The login comes from TestServer and is passed both to the toolbar of Fenster and to the
        /// forms the tests construct directly.
        /// </summary>
        private static string Server => TestServer.Server;
        private static string User => TestServer.User;
        private static string Password => TestServer.Password;

        /// <summary>
        /// Name of the fixture's database. xUnit hands the same fixture instance to every test of
        /// the class, so a change one test writes, such as the KontenArt update, stays for the
        /// tests that run after it.
        /// </summary>
        private readonly string db;

        public ViewerTests(GefuellteDataCube fixture)
        {
            // xUnit creates a new ViewerTests for each test, but the database behind it is created
            // and filled only once.
            db = fixture.Datenbank;
        }

        #region Hilfen

        /// <summary>
        /// A DataCube database created by Sql_Helper.CreateDatabase and filled by one transfer
        /// run of the main window, as in TransferRunTests.
        /// </summary>
        public sealed class GefuellteDataCube
        {
            public string Datenbank { get; }

            public GefuellteDataCube()
            {
                // NeueDataCube returns the name of a new database, and the run below fills that
                // database.
                Datenbank = NeueDataCube("Viewer");

                // Dialoge records the text of each message box shown while it lives in Meldungen;
                // the completion check below reads that list.
                using (Dialoge dialoge = new Dialoge())
                using (Fenster fenster = Fenster.Oeffnen())
                {
                    fenster.LaufEinstellen(Datenbank);
                    // Action_Run_Intern runs the whole transfer on the calling thread, so the run
                    // has finished when Starten returns and its messages are already recorded.
                    fenster.Starten();
                    fenster.Close();
                    // If the completion message is missing, the fixture throws here. Every test of
                    // the class then fails at this point instead of on empty tables.
                    Assert.Contains(dialoge.Meldungen, m => m.StartsWith("Aktualisierung der Daten abgeschlossen", StringComparison.Ordinal));
                }
            }
        }

        /// <summary>
        /// The main window with the login a user enters in the toolbar.
        /// </summary>
        private sealed class Fenster : FormMain
        {
            /// <summary>
            /// Starts the main window on the source database "Quelle", the connection the
            /// window passes to Factory_WK.DatenbankVerbinden at start.
            /// </summary>
            internal static Fenster Oeffnen()
            {
                // The previous override is kept so that it can be put back; the test connection is
                // meant to be in force only while the window starts.
                string vorher = Statics.OverrideConnectionStringAkte;
                Statics.OverrideConnectionStringAkte = Verbindung("Quelle");
                try
                {
                    // Creating the window and calling Show both happen while the override points
                    // at "Quelle", so the connection the window reads at start comes from that
                    // database.
                    Fenster fenster = new Fenster();
                    fenster.Show();
                    return fenster;
                }
                finally
                {
                    // Restored in finally, so a constructor or Show that throws still leaves the
                    // static as it was for the next test.
                    Statics.OverrideConnectionStringAkte = vorher;
                }
            }

            /// <summary>
            /// Server and login of the stand-in; the database list is read as after connecting.
            /// </summary>
            internal void Anmelden()
            {
                Ts_Sql_Server.Text = Server;
                Ts_Sql_User.Text = User;
                // The password goes into a field of the window rather than a text box; the
                // database listing and the later viewers use it together with the two toolbar
                // texts.
                SqlUserPassword = Password;
                // Fills the toolbar's database list from the server. Waehlen picks its database
                // from this list, so Anmelden must come first.
                SQL_Auslesen_Datenbanken_Runtime();
            }

            /// <summary>
            /// Picks the database in the toolbar's database list.
            /// </summary>
            internal void Waehlen(string datenbank)
            {
                // Setting SelectedItem raises the combo box's selection events as a user's pick
                // would. The statistics labels checked in AuswahlDerDatenbankZeigtIhreZeilenzahlen
                // are filled by those events.
                Ts_Txt_SqlDB.SelectedItem = datenbank;
            }

            /// <summary>
            /// Every area of the Fibu, cost accounting and payroll tabs for the clients 10001 and
            /// 10002 and the fiscal years 2023 and 2024, initial transfer.
            /// </summary>
            internal void LaufEinstellen(string datenbank)
            {
                Ts_Sql_Server.Text = Server;
                Ts_Sql_User.Text = User;
                SqlUserPassword = Password;
                // The target database is set through the window's own method, not through Waehlen,
                // so the run does not need the database list that Anmelden reads.
                SetzeDatenbankAuswahlOhneEvent(datenbank);
                IsDatabaseCube = true;
                // The location becomes the prefix of the client ids that the run writes, the ids
                // the SQL below filters on.
                txt_standort.Text = Standort;

                // One temp folder holds data, Power BI output and log files of the run;
                // CreateDirectory does nothing if the folder already exists.
                string ordner = Path.Combine(Path.GetTempPath(), "datacube-viewer");
                Directory.CreateDirectory(ordner);
                Txt_Profil_DataPath.Text = ordner;
                Txt_Profil_PowerBI_Ablage.Text = ordner;
                Txt_Profil_Logfile.Text = ordner;

                Txt_VorJahre_Fibu.Text = "1";
                Txt_VorJahre_Ausgezifferte.Text = "1";
                // Oldest fiscal year 2023 with one prior year, so the run covers both years of the
                // source clients, 2023 and 2024.
                Txt_AeltestesJahr_Fibu.Text = "2023";
                Txt_BuKrSaldenliste.Text = "2";
                // Current year minus 2023, so the payroll range always reaches back to 2023
                // whatever year the tests run in; one year later the value is one higher.
                Txt_VorJahre_Lohn.Text = (DateTime.Now.Year - 2023).ToString(CultureInfo.InvariantCulture);
                chk_Batchsize.Checked = false;

                // Every area check box that Bereiche.Alle returns is turned on. The firm and
                // Elster areas are then turned off again, which is why their tables stay empty in
                // the tests below.
                foreach (var chk in Bereiche.Alle(this))
                {
                    chk.Checked = true;
                }
                Chk_Auto_Kanzlei.Checked = false;
                Chk_Tax_Elster.Checked = false;

                Ts_Cbx_Sql_Aktualisieren.SelectedIndex = 0;
                Cbx_AktiveMandanten.SelectedIndex = 0;
                // Automatic client selection using a from–to grid. Rows.Clear first leaves exactly
                // one range, 10001 to 10002.
                Opt_Automatik_Mandanten_Auswahl.Checked = true;
                dgv_WK_Mandanten_VonBis.Rows.Clear();
                dgv_WK_Mandanten_VonBis.Rows.Add("10001", "10002");
            }

            internal void Starten()
            {
                // Starts the transfer directly instead of through the toolbar button.
                Action_Run_Intern();
            }

            internal string Profil
            {
                // The toolbar's profile name; Speichern saves to a file of this name, and choosing
                // a profile in the list writes its name here.
                get { return Ts_Main_Txt_Profil.Text; }
                set { Ts_Main_Txt_Profil.Text = value; }
            }

            internal void WkAnmeldung(string user, string password)
            {
                txt_wk_user.Text = user;
                txt_wk_password.Text = password;
            }

            /// <summary>
            /// This text is saved as OrgIdName in the profile JSON and loaded back from it at the
            /// next start.
            /// </summary>
            internal string Standortname
            {
                get { return txt_standort.Text; }
                set { txt_standort.Text = value; }
            }

            /// <summary>
            /// The toolbar's profile list and its three profile buttons, so the profile tests can
            /// select entries and click them.
            /// </summary>
            internal ToolStripComboBox Profile => Ts_Cbx_Profile;

            internal ToolStripButton Speichern => Btn_Profil_Speichern;

            internal ToolStripButton SpeichernUnter => Btn_Profil_SpeichernUnter;

            internal ToolStripButton Loeschen => Btn_Profil_Delete;
        }

        /// <summary>
        /// Opens a modal dialog through the main window's button and hands it to bedienen once
        /// it is shown; bedienen's failure is thrown here after the dialog has closed. bedienen
        /// runs in the dialog's message loop rather than in the timer of Dialoge, whose tick
        /// does not come again while it runs, so message boxes bedienen opens are answered.
        /// </summary>
        private static void Dialog<T>(Dialoge dialoge, ToolStripButton knopf, Action<T> bedienen) where T : Form
        {
            // Only the first form of type T is handled; erledigt also tells the assertion below
            // whether such a form appeared at all.
            bool erledigt = false;
            ExceptionDispatchInfo fehler = null;
            // Dialoge calls Andere for forms that are not message boxes. The closure ignores forms
            // of other types, so they run as they would unattended.
            dialoge.Andere = f =>
            {
                if (f is T form && !erledigt)
                {
                    erledigt = true;
                    // BeginInvoke queues bedienen in the dialog's own message loop. bedienen
                    // therefore runs after the dialog is shown and its Load handlers are done, and
                    // the message boxes it raises are handled by the Dialoge timer.
                    form.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            bedienen(form);
                        }
                        catch (Exception ex)
                        {
                            // The failure is only captured here. Throwing inside the message loop
                            // would escape through the modal dialog instead of reaching the test.
                            fehler = ExceptionDispatchInfo.Capture(ex);
                        }
                        finally
                        {
                            // Closing in finally ends the modal loop even when bedienen fails, so
                            // PerformClick below returns and the test cannot hang.
                            form.Close();
                        }
                    }));
                }
            };

            // The button opens the dialog modally, so this call returns only after the dialog has
            // closed.
            knopf.PerformClick();

            // Reset so that forms opened after this call are no longer handed to this closure.
            dialoge.Andere = null;
            // If no T opened, the recorded message box texts are joined into the failure text to
            // show what the button did instead.
            Assert.True(erledigt, typeof(T).Name + " wurde nicht geöffnet: " + string.Join(" | ", dialoge.Meldungen));
            // ExceptionDispatchInfo rethrows bedienen's exception with its original stack trace,
            // now on the test's own stack.
            fehler?.Throw();
        }

        /// <summary>
        /// A click on a grid cell, as the grid raises it.
        /// </summary>
        private static void Klick(DataGridView dgv, int zeile, int spalte)
        {
            // OnCellClick is protected. Calling it raises the grid's CellClick handlers with the
            // given cell, with no mouse position and no visible row needed.
            // DataGridViewCellEventArgs takes the column first, then the row.
            typeof(DataGridView).GetMethod("OnCellClick", Alle).Invoke(dgv, new object[] { new DataGridViewCellEventArgs(spalte, zeile) });
        }

        /// <summary>
        /// Clicks the location in the location grid of a tab.
        /// </summary>
        private static void StandortKlicken(Form form, string grid)
        {
            DataGridView dgv = Element<DataGridView>(form, grid);
            // Column 1 holds the location name. First throws if the location is missing; inside
            // Dialog that becomes the test's failure after the dialog closes.
            int zeile = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[1].Value) == Standort).Index;
            Klick(dgv, zeile, 1);
        }

        /// <summary>
        /// Depth-first list of a control and all its nested children, the control itself first;
        /// SpeichernAls searches it for a combo box at any depth.
        /// </summary>
        private static IEnumerable<Control> AlleSteuerelemente(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(AlleSteuerelemente));

        /// <summary>
        /// A null or DBNull cell gives an empty string. CurrentCulture matches how the expected
        /// values below are formatted.
        /// </summary>
        private static string Spalte(DataGridViewRow zeile, string name) => Convert.ToString(zeile.Cells[name].Value, CultureInfo.CurrentCulture);

        /// <summary>
        /// Returns the first value of the query in the fixture's database, with DBNull turned into
        /// null.
        /// </summary>
        private object Wert(string sql)
        {
            object wert = Abfrage(db, sql);
            return wert == DBNull.Value ? null : wert;
        }

        /// <summary>
        /// Convert.ToInt64 turns null into 0, so a query that returns NULL counts as 0.
        /// </summary>
        private long Anzahl(string sql) => Convert.ToInt64(Wert(sql), CultureInfo.InvariantCulture);

        /// <summary>
        /// A SUM over no rows returns NULL, which becomes 0 here.
        /// </summary>
        private decimal Summe(string sql) => Convert.ToDecimal(Wert(sql) ?? 0m, CultureInfo.InvariantCulture);

        private DataTable Tabelle(string sql)
        {
            // Each call opens its own connection; Fill opens and closes it, and the using blocks
            // dispose connection and adapter.
            using (SqlConnection conn = new SqlConnection(Verbindung(db)))
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, conn))
            {
                DataTable tabelle = new DataTable();
                adapter.Fill(tabelle);
                return tabelle;
            }
        }

        /// <summary>
        /// Text as it comes back from a file written in the system's code page (Encoding.Default),
        /// which under Mono without a German locale has no umlauts.
        /// </summary>
        private static string Ansi(string text) => System.Text.Encoding.Default.GetString(System.Text.Encoding.Default.GetBytes(text));

        /// <summary>
        /// Grouped thousands without decimals in the current culture, e.g. 12345 becomes "12,345"
        /// in English and "12.345" in German, as the statistics labels show it.
        /// </summary>
        private static string Zahl(long wert) => wert.ToString("#,##0", CultureInfo.CurrentCulture);

        #endregion Hilfen

        [Fact]
        public void AuswahlDerDatenbankZeigtIhreZeilenzahlen()
        {
            using (Dialoge dialoge = new Dialoge())
            using (Fenster fenster = Fenster.Oeffnen())
            {
                fenster.Anmelden();
                // Selecting the database fills the statistics labels that are compared below.
                fenster.Waehlen(db);

                Assert.Equal(Zahl(Anzahl("SELECT COUNT(*) FROM dbo.StammMandant")), fenster.Lbl_Sql_Mandanten.Text);
                Assert.Equal(Zahl(Anzahl("SELECT COUNT(*) FROM dbo.Wirtschaftsjahre")), fenster.Lbl_Sql_Wirtschaftsjahre.Text);
                Assert.Equal(Zahl(Anzahl("SELECT COUNT(*) FROM dbo.KontenblattSachkonten")), fenster.Lbl_Sql_Buchungen_Sachkonten.Text);
                Assert.Equal(Zahl(Anzahl("SELECT COUNT(*) FROM dbo.SaldenDebitoren")), fenster.Lbl_Sql_Salden_Debitoren.Text);
                Assert.Equal(Zahl(Anzahl("SELECT COUNT(*) FROM dbo.Kost1Bewegung")), fenster.Lbl_Sql_Kost1_Bewegung.Text);
                Assert.Equal(Zahl(Anzahl("SELECT COUNT(*) FROM dbo.LohnKonten")), fenster.Lbl_Sql_Lohn_Konten.Text);
                // The firm area was off in the fixture's run, so its label shows a plain zero.
                Assert.Equal("0", fenster.Lbl_Kanzlei_Leistungen.Text);

                // The total adds every counted table; firm data and Elster stayed empty.
                string[] tabellen =
                {
                    "StammMandant", "Wirtschaftsjahre", "StammDebitoren", "StammKreditoren", "StammSachkonten", "StammUnterkonten",
                    "SteuerSL", "Zahlungskonditionen", "KontenblattSachkonten", "KontenblattDebitoren", "KontenblattKreditoren",
                    "SaldenSachkonten", "SaldenDebitoren", "SaldenKreditoren", "OffenePostenDebitoren", "OffenePostenKreditoren",
                    "AusgeziffertePostenDebitoren", "AusgeziffertePostenKreditoren", "StammPersonal", "LohnKrankenkassen",
                    "LohnLohnarten", "LohnBewegungen", "LohnKonten", "LohnStatus", "StammKost1", "Kost1Bewegung", "Kost1Plan",
                    "StammKost2", "Kost2Bewegung", "Kost2Plan", "BilanzGuv"
                };
                // The SQL sum over all listed tables must equal the total label, so a table the
                // label counts but the list lacks, or the other way round, makes the test fail.
                long gesamt = tabellen.Sum(t => Anzahl("SELECT COUNT(*) FROM dbo." + t));
                // Guards against an empty database, where 0 would match 0 and the test would prove
                // nothing.
                Assert.True(gesamt > 0);
                Assert.Equal(Zahl(gesamt), fenster.Lbl_Sql_ZeilenGesamt.Text);
                Assert.True(fenster.Lbl_Sql_ZeilenGesamt.Font.Bold);
                // No message beginning with "Hinweis" may have appeared while the database was
                // selected and its statistics read.
                Assert.DoesNotContain(dialoge.Meldungen, m => m.StartsWith("Hinweis", StringComparison.Ordinal));
                fenster.Close();
            }
        }
        [Fact]
        public void ProtokollZeigtLaufTabellenstandUndFehlerlog()
        {
            // A new folder for each run, so the error-log tab can only find files written by this
            // test.
            string logOrdner = Path.Combine(Path.GetTempPath(), "DataCubeViewerLog_" + Guid.NewGuid().ToString("N"));
            // Kept so the finally block can restore the static for the tests after this one.
            string logVorher = Statics.Path_Logfile;
            try
            {
                using (Dialoge dialoge = new Dialoge())
                using (Fenster fenster = Fenster.Oeffnen())
                {
                    fenster.Anmelden();
                    fenster.Waehlen(db);

                    // The profile's log folder; the program writes its errors there.
                    Statics.Path_Logfile = logOrdner;
                    // One entry without an exception and one with an exception; the error-log tab
                    // must show both.
                    ErrorLogger.Log("Erster Eintrag ohne Ausnahme");
                    try
                    {
                        // Thrown and caught here so that the exception carries a stack trace. The
                        // file and member checked below come from this method.
                        throw new InvalidOperationException("Zweiter Eintrag");
                    }
                    catch (InvalidOperationException ex)
                    {
                        ErrorLogger.Log("Fehler: ", ex);
                    }

                    // Filled inside the dialog and asserted after it closes, because Dialog
                    // rethrows failures only after the close.
                    int protokollZeilen = 0, standardZeilen = 0, logZeilen = 0, gefiltert = 0;
                    string status = null, standardStatus = null, letzterLauf = null, logAnzahl = null, datei = null, meldung = null;
                    DataGridViewRow kontenblatt = null, leistungen = null;
                    string[] logDateien = null;
                    Dialog<FormProtokoll>(dialoge, fenster.Ts_Sql_Btn_Protokoll, f =>
                    {
                        protokollZeilen = f.dgv_Logs.Rows.Count;
                        status = Element<ToolStripStatusLabel>(f, "Status_Lbl_Anzahl").Text;

                        // Filter by profile: the run's start and end rows carry it.
                        Element<ToolStripComboBox>(f, "Ts_Cmb_Profil").SelectedItem = "standard.json";
                        Element<ToolStripButton>(f, "Ts_Btn_Filter_Anwenden").PerformClick();
                        standardZeilen = f.dgv_Logs.Rows.Count;
                        standardStatus = Element<ToolStripStatusLabel>(f, "Status_Lbl_Anzahl").Text;

                        letzterLauf = Element<Label>(f, "lbl_LetzterLauf").Text;
                        // Single also checks that the overview lists each table exactly once.
                        kontenblatt = f.dgv_Uebersicht.Rows.Cast<DataGridViewRow>().Single(r => Spalte(r, "Tabelle") == "KontenblattSachkonten");
                        leistungen = f.dgv_Uebersicht.Rows.Cast<DataGridViewRow>().Single(r => Spalte(r, "Tabelle") == "KanzLeistungen");

                        logDateien = Element<ToolStripComboBox>(f, "Ts_Cmb_ErrorLog_Datei").Items.Cast<string>().ToArray();
                        logZeilen = f.dgv_ErrorLog.Rows.Count;
                        DataGridViewRow zweiter = f.dgv_ErrorLog.Rows.Cast<DataGridViewRow>().Single(r => Spalte(r, "Meldung").Contains("Zweiter Eintrag"));
                        // File, member and only whether a line number is present are joined into
                        // one string, so the expectation does not depend on this file's line
                        // numbers.
                        datei = Spalte(zweiter, "Datei") + "|" + Spalte(zweiter, "Member") + "|" + (Spalte(zweiter, "Zeile").Length > 0);
                        meldung = Spalte(zweiter, "Meldung");
                        // Setting the text filters at once. Rows that do not match are hidden
                        // rather than removed, so visible rows are counted.
                        Element<ToolStripTextBox>(f, "Ts_Txt_ErrorLog_Filter").Text = "ohne Ausnahme";
                        gefiltert = f.dgv_ErrorLog.Rows.Cast<DataGridViewRow>().Count(r => r.Visible);
                        logAnzahl = Element<ToolStripLabel>(f, "Ts_Lbl_ErrorLog_Anzahl").Text;
                    });

                    // Protocol tab: every row of the run, newest first, and the profile filter.
                    long alle = Anzahl("SELECT COUNT(*) FROM dbo.Protocol");
                    long standard = Anzahl("SELECT COUNT(*) FROM dbo.Protocol WHERE Profil = N'standard.json'");
                    // Without a filter every row of dbo.Protocol is listed, and the status label
                    // repeats the count.
                    Assert.Equal(alle, protokollZeilen);
                    Assert.Equal(alle + " Protokollzeilen", status);
                    Assert.Equal(standard, standardZeilen);
                    Assert.Equal(standard + " Protokollzeilen", standardStatus);

                    // Overview: the last run, and per table the rows written last, all rows and
                    // the newest voucher date; tables never written show only their name.
                    DateTime lauf = Convert.ToDateTime(Wert("SELECT MAX(Exportdatum) FROM dbo.Protocol"), CultureInfo.InvariantCulture);
                    Assert.Equal("Letzter Lauf: " + lauf.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.CurrentCulture), letzterLauf);
                    // The overview's Zeilen column must match SqlTableClear of the Protocol row
                    // whose ADD_Beschreibung names that table.
                    Assert.Equal(Anzahl("SELECT SqlTableClear FROM dbo.Protocol WHERE ADD_Beschreibung = N'KontenblattSachkonten'"), Convert.ToInt64(kontenblatt.Cells["Zeilen"].Value));
                    Assert.Equal(Anzahl("SELECT COUNT(*) FROM dbo.KontenblattSachkonten"), Convert.ToInt64(kontenblatt.Cells["GesamtZeilen"].Value));
                    Assert.Equal(Convert.ToDateTime(Wert("SELECT MAX(BELEGDATUM) FROM dbo.KontenblattSachkonten")), Convert.ToDateTime(kontenblatt.Cells["HoechstesBelegdatum"].Value));
                    // The fixture ran the transfer during this test session, so the table's age is
                    // shown as today.
                    Assert.Equal("heute", Spalte(kontenblatt, "Aktualisierungsalter"));
                    // KanzLeistungen was never written, so it has no last-update value and a total
                    // of 0.
                    Assert.Equal(DBNull.Value, leistungen.Cells["LetzteAktualisierung"].Value);
                    Assert.Equal(0L, Convert.ToInt64(leistungen.Cells["GesamtZeilen"].Value));

                    // Error log tab: today's file, one row per entry with its source, the stack
                    // trace joined to the message, and the text filter.
                    Assert.Equal(new[] { Path.GetFileName(ErrorLogger.LogFile) }, logDateien);
                    // At least the two entries written above must be listed.
                    Assert.True(logZeilen >= 2, logZeilen.ToString(CultureInfo.InvariantCulture));
                    Assert.Equal("ViewerTests.cs|ProtokollZeigtLaufTabellenstandUndFehlerlog|True", datei);
                    Assert.StartsWith("Fehler: Zweiter Eintrag ", meldung);
                    // The part after the message holds the stack trace, which names this test
                    // method.
                    Assert.Contains("ProtokollZeigtLaufTabellenstandUndFehlerlog", meldung.Substring("Fehler: Zweiter Eintrag ".Length));
                    Assert.Equal(1, gefiltert);
                    // The counter shows visible rows out of all rows: one match among every entry.
                    Assert.Equal("1 von " + logZeilen + " Einträgen", logAnzahl);
                    fenster.Close();
                }
            }
            finally
            {
                Statics.Path_Logfile = logVorher;
                // A missing or locked folder throws IOException (DirectoryNotFoundException
                // derives from it), and that must not fail the test.
                try { Directory.Delete(logOrdner, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void DatencheckVergleichtBuchungenMitSaldenUndSchreibtDieDifferenzen()
        {
            using (Dialoge dialoge = new Dialoge())
            using (Fenster fenster = Fenster.Oeffnen())
            {
                fenster.Anmelden();
                fenster.Waehlen(db);

                List<string[]> ergebnis = null, differenzen = null;
                string fehler = null;
                int meldungenVorExport = 0;
                bool ergebnisOffen = false;
                Dialog<FormCheckViewer>(dialoge, fenster.Ts_Sql_Btn_Datencheck, f =>
                {
                    // Each tab has its own location grid, so the tab is selected first and then
                    // its location is clicked.
                    Element<TabControl>(f, "Tc_Viewer").SelectedTab = Element<TabPage>(f, "Tp_Data_Check");
                    StandortKlicken(f, "dgv_Check_OrgId");
                    Element<ToolStripButton>(f, "ts_Btn_Check_Action").PerformClick();

                    DataGridView ergebnisse = Element<DataGridView>(f, "dgv_Check_Results");
                    // The grid's id, year and the two sums are kept as strings, in the same form
                    // as the expected rows built from SQL below.
                    ergebnis = ergebnisse.Rows.Cast<DataGridViewRow>().Select(r => new[] { Spalte(r, "MandantId"), Spalte(r, "Wj_Beginn"), Spalte(r, "Sum_Sachkonten"), Spalte(r, "Sum_Susa_Sach") }).ToList();
                    fehler = Element<Label>(f, "Lbl_Check_Fehler_Sachkonten").Text;

                    // The client year 10001 / 2024 is opened by a click on its row.
                    int zeile = ergebnisse.Rows.Cast<DataGridViewRow>().First(r => Spalte(r, "Mandant") == "10001" && Spalte(r, "Wj_Beginn") == new DateTime(2024, 1, 1).ToShortDateString()).Index;
                    // A click on column 5 of a result row fills the differences grid for that
                    // client and year.
                    Klick(ergebnisse, zeile, 5);
                    differenzen = Element<DataGridView>(f, "dgv_Check_Differences").Rows.Cast<DataGridViewRow>()
                        .Select(r => new[] { Spalte(r, "Konto"), Spalte(r, "Bezeichnung"), Spalte(r, "Sum_Diff") }).ToList();

                    // The message count before the export marks the index at which the export's
                    // message will appear.
                    meldungenVorExport = dialoge.Meldungen.Count;
                    // The export writes a CSV file of the listed differences and reports its path
                    // in a message box.
                    Element<ToolStripButton>(f, "ts_Check_Excel").PerformClick();

                    // A drill-down that gets no connection leaves the results open for the next click.
                    typeof(FormCheckViewer).GetProperty("Database", Alle).SetValue(f, "Fehlt");
                    Klick(ergebnisse, zeile, 5);
                    ergebnisOffen = Element<GroupBox>(f, "grp_Check_Results").Enabled;
                });

                // One row per client and fiscal year with the sums of postings and balances; a
                // year whose postings don't sum to 0 counts as an error.
                DataTable summen = Tabelle(@"SELECT k.MandantId, k.WirtschaftsjahrAnfang, k.Summe, s.Summe
                    FROM (SELECT MandantId, WirtschaftsjahrAnfang, SUM(BETRAG) AS Summe FROM dbo.KontenblattSachkonten GROUP BY MandantId, WirtschaftsjahrAnfang) k
                    INNER JOIN (SELECT MandantId, WirtschaftsjahrAnfang, SUM(EndSaldo) AS Summe FROM dbo.SaldenSachkonten GROUP BY MandantId, WirtschaftsjahrAnfang) s
                        ON s.MandantId = k.MandantId AND s.WirtschaftsjahrAnfang = k.WirtschaftsjahrAnfang");
                // Each sum goes through double into a CurrentCulture string to match the grid's
                // text. Both lists are sorted by client, then newest year first, so the grid's own
                // order does not matter.
                List<string[]> erwartet = summen.Rows.Cast<DataRow>()
                    .Select(r => new[] { (string)r[0], ((DateTime)r[1]).ToShortDateString(), Convert.ToDouble(r[2]).ToString(CultureInfo.CurrentCulture), Convert.ToDouble(r[3]).ToString(CultureInfo.CurrentCulture) })
                    .OrderBy(z => z[0], StringComparer.Ordinal).ThenByDescending(z => DateTime.Parse(z[1], CultureInfo.CurrentCulture)).ToList();
                Assert.Equal(erwartet, ergebnis.OrderBy(z => z[0], StringComparer.Ordinal).ThenByDescending(z => DateTime.Parse(z[1], CultureInfo.CurrentCulture)).ToList());
                // The label counts client years whose posting sum is not 0; e.g. two such years
                // among four give "2".
                Assert.Equal(summen.Rows.Cast<DataRow>().Count(r => Convert.ToDecimal(r[2]) != 0).ToString(CultureInfo.CurrentCulture), fehler);

                // Per account of that year: balance minus postings, where they differ.
                DataTable konten = Tabelle(@"SELECT s.KONTO, s.BEZEICHNUNG, s.EndSaldo - ISNULL(k.Summe, 0)
                    FROM dbo.SaldenSachkonten s
                    LEFT JOIN (SELECT KONTO, SUM(BETRAG) AS Summe FROM dbo.KontenblattSachkonten
                               WHERE MandantId = N'dbkanz_10001' AND WirtschaftsjahrAnfang = '2024-01-01' GROUP BY KONTO) k ON k.KONTO = s.KONTO
                    WHERE s.MandantId = N'dbkanz_10001' AND s.WirtschaftsjahrAnfang = '2024-01-01' AND s.EndSaldo <> ISNULL(k.Summe, 0)
                    ORDER BY s.KONTO");
                // Guards against an empty comparison, which would also pass if the grid stayed
                // empty.
                Assert.NotEmpty(konten.Rows);
                Assert.Equal(
                    konten.Rows.Cast<DataRow>().Select(r => new[] { Convert.ToString(r[0], CultureInfo.InvariantCulture), (string)r[1], Convert.ToDouble(r[2]).ToString(CultureInfo.CurrentCulture) }).ToList(),
                    differenzen);

                // The export writes the listed differences under the client and year.
                string hinweis = dialoge.Meldungen[meldungenVorExport];
                // The path is the text after the last line break. With no line break, LastIndexOf
                // gives -1 and the whole text is taken.
                string pfad = hinweis.Substring(hinweis.LastIndexOf('\n') + 1);
                Assert.StartsWith("Datei gespeichert unter", hinweis);
                Assert.Equal("Differenzen_dbkanz_10001_" + new DateTime(2024, 1, 1).ToShortDateString() + ".csv", Path.GetFileName(pfad));
                // Read with Encoding.Default, the same encoding the export uses for writing.
                string[] zeilen = File.ReadAllLines(pfad, System.Text.Encoding.Default);
                // Deleted before the assertions, so a failing check leaves no file behind.
                File.Delete(pfad);
                Assert.Equal("Mandant;Wj_Beginn;Konto;Bezeichnung;Differenz;Summe_Buchungen;Summe_Saldenliste", zeilen[0]);
                // One header line plus one line per account that differs.
                Assert.Equal(konten.Rows.Count + 1, zeilen.Length);
                // The first line starts with the bare client number and the year, then the first
                // difference row as the grid shows it.
                Assert.StartsWith("10001;" + new DateTime(2024, 1, 1).ToShortDateString() + ";" + differenzen[0][0] + ";" + differenzen[0][1] + ";" + differenzen[0][2] + ";", zeilen[1]);
                Assert.True(ergebnisOffen);
                fenster.Close();
            }
        }

        [Fact]
        public void VorzeichenpruefungSummiertDieKontenartenJeMandantUndJahr()
        {
            // The account types as the check names them (the transfer of the standard edition
            // writes the numeric account kind instead).
            Wert(@"UPDATE dbo.SaldenSachkonten SET KontenArt = CASE KONTO WHEN 1000 THEN N'Kassenkonto' WHEN 1200 THEN N'Finanzkonto'
                WHEN 4200 THEN N'Aufwandskonto' WHEN 8400 THEN N'Ertragskonto' WHEN 9000 THEN N'Bilanzeröffnungskonto' ELSE KontenArt END");

            using (Dialoge dialoge = new Dialoge())
            using (Fenster fenster = Fenster.Oeffnen())
            {
                fenster.Anmelden();
                fenster.Waehlen(db);

                List<string[]> ergebnis = null;
                string[] fehler = null;
                string name = null;
                int meldungenVorExport = 0;
                Dialog<FormCheckViewer>(dialoge, fenster.Ts_Sql_Btn_Datencheck, f =>
                {
                    // The sign check has its own tab, location grid and action button.
                    Element<TabControl>(f, "Tc_Viewer").SelectedTab = Element<TabPage>(f, "Tp_Indicator");
                    StandortKlicken(f, "dgv_Logik_OrgId");
                    Element<ToolStripButton>(f, "ts_Btn_Logik_Action").PerformClick();
                    // No account gets the type Anlagenkonto, so that column is expected to be "0".
                    ergebnis = Element<DataGridView>(f, "dgv_Logik_Results").Rows.Cast<DataGridViewRow>()
                        .Select(r => new[] { Spalte(r, "Mandant"), Spalte(r, "Wj_Beginn"), Spalte(r, "Kassenkonto"), Spalte(r, "Finanzkonto"), Spalte(r, "Aufwandskonto"), Spalte(r, "Ertragskonto"), Spalte(r, "Bilanzeroeffnungskonto"), Spalte(r, "Anlagenkonto") })
                        .ToList();
                    // Name1 of the first row is needed for the first data line of the CSV.
                    name = Spalte(Element<DataGridView>(f, "dgv_Logik_Results").Rows[0], "Name1");
                    fehler = new[] { "Lbl_Indizes_Anlag", "Lbl_Indizes_Kassen", "Lbl_Indizes_Aufwand", "Lbl_Indizes_Ertrag" }.Select(n => Element<Label>(f, n).Text).ToArray();
                    meldungenVorExport = dialoge.Meldungen.Count;
                    Element<ToolStripButton>(f, "ts_Btn_Logik_Excel").PerformClick();
                });

                // Grouped by Mandant and ordered by Mandant, then newest year, because the grid's
                // order is compared as it stands, without sorting.
                DataTable summen = Tabelle(@"SELECT Mandant, WirtschaftsjahrAnfang,
                        SUM(CASE WHEN KontenArt = N'Kassenkonto' THEN EndSaldo ELSE 0 END),
                        SUM(CASE WHEN KontenArt = N'Finanzkonto' THEN EndSaldo ELSE 0 END),
                        SUM(CASE WHEN KontenArt = N'Aufwandskonto' THEN EndSaldo ELSE 0 END),
                        SUM(CASE WHEN KontenArt = N'Ertragskonto' THEN EndSaldo ELSE 0 END),
                        SUM(CASE WHEN KontenArt = N'Bilanzeröffnungskonto' THEN EndSaldo ELSE 0 END)
                    FROM dbo.SaldenSachkonten GROUP BY Mandant, WirtschaftsjahrAnfang ORDER BY Mandant, WirtschaftsjahrAnfang DESC");
                List<string[]> erwartet = summen.Rows.Cast<DataRow>().Select(r => new[]
                {
                    Convert.ToString(r[0], CultureInfo.InvariantCulture), ((DateTime)r[1]).ToShortDateString(),
                    Convert.ToDouble(r[2]).ToString(CultureInfo.CurrentCulture), Convert.ToDouble(r[3]).ToString(CultureInfo.CurrentCulture),
                    Convert.ToDouble(r[4]).ToString(CultureInfo.CurrentCulture), Convert.ToDouble(r[5]).ToString(CultureInfo.CurrentCulture),
                    Convert.ToDouble(r[6]).ToString(CultureInfo.CurrentCulture), "0"
                }).ToList();
                Assert.Equal(erwartet, ergebnis);
                // At least one year has non-zero revenue, so the comparison is not only over
                // zeros.
                Assert.Contains(ergebnis, z => z[5] != "0");

                // Errors: cash below 0, expenses below 0, revenue above 0 (none here).
                Assert.Equal(new[] { "0", "0", "0", "0" }, fehler);

                string hinweis = dialoge.Meldungen[meldungenVorExport];
                string pfad = hinweis.Substring(hinweis.LastIndexOf('\n') + 1);
                // The export's file name carries the location, not a client.
                Assert.Equal("LogikPruefung_" + Standort + ".csv", Path.GetFileName(pfad));
                // Encoding.Default may lack characters in the name; Ansi puts the expected name
                // through the same encoding.
                string[] zeilen = File.ReadAllLines(pfad, System.Text.Encoding.Default);
                File.Delete(pfad);
                Assert.Equal(erwartet.Count + 1, zeilen.Length);
                Assert.StartsWith("Mandant;Name1;WjBeginn;Bilanzeroeffnungskonto;", zeilen[0]);
                // The CSV orders its columns differently from the grid: Mandant, Name1, year,
                // opening balance account, a zero, cash, financial, two zeros, expenses, revenue.
                Assert.Equal(
                    string.Join(";", erwartet[0][0], Ansi(name), erwartet[0][1], erwartet[0][6], "0", erwartet[0][2], erwartet[0][3], "0", "0", erwartet[0][4], erwartet[0][5]),
                    zeilen[1]);
                fenster.Close();
            }
        }

        [Fact]
        public void StammWirtschaftsjahreUndAlleDatenJeStandort()
        {
            using (Dialoge dialoge = new Dialoge())
            using (Fenster fenster = Fenster.Oeffnen())
            {
                fenster.Anmelden();
                fenster.Waehlen(db);

                int mandanten = 0, jahre = 0;
                List<string[]> alleDaten = null;
                int meldungenOhneStandort = 0, meldungenVorFehler = 0;
                Cursor cursorNachFehler = null;
                Dialog<FormCheckViewer>(dialoge, fenster.Ts_Sql_Btn_Datencheck, f =>
                {
                    TabControl reiter = Element<TabControl>(f, "Tc_Viewer");
                    // Each tab keeps its own location selection, so each grid gets its own click
                    // before its rows are counted.
                    reiter.SelectedTab = Element<TabPage>(f, "Tp_Mandanten");
                    StandortKlicken(f, "dgv_Mandantenstamm_OrgId");
                    mandanten = Element<DataGridView>(f, "dgv_Mandantenstamm").Rows.Count;

                    reiter.SelectedTab = Element<TabPage>(f, "Tp_Wirtschaftsjahre");
                    StandortKlicken(f, "dgv_Wirtschaftsjahre_OrgId");
                    jahre = Element<DataGridView>(f, "dgv_Wirtschaftsjahre").Rows.Count;

                    // Without a location the evaluation is refused.
                    reiter.SelectedTab = Element<TabPage>(f, "Tp_AlleDaten");
                    Element<ToolStripButton>(f, "Ts_Btn_AlleDaten_Auswertung").PerformClick();
                    // The refusal is the last message recorded so far; the assertion below reads
                    // it at index meldungenOhneStandort - 1.
                    meldungenOhneStandort = dialoge.Meldungen.Count;
                    StandortKlicken(f, "dgv_AlleDaten_OrgId");
                    Element<ToolStripButton>(f, "Ts_Btn_AlleDaten_Auswertung").PerformClick();
                    alleDaten = Element<DataGridView>(f, "dgv_Stat_AlleDaten").Rows.Cast<DataGridViewRow>()
                        .Select(r => new[] { Spalte(r, "MandantId"), Spalte(r, "BuSach"), Spalte(r, "SusaSach"), Spalte(r, "Kost1"), Spalte(r, "Gesamt") }).ToList();

                    // A run whose login the server refuses is reported and gives the cursor back.
                    Element<ToolStripButton>(f, "Ts_Btn_AlleDaten_New").PerformClick();
                    // A wrong password through reflection makes the server refuse the login on the
                    // next evaluation.
                    typeof(FormCheckViewer).GetProperty("Password", Alle).SetValue(f, "falsch");
                    StandortKlicken(f, "dgv_AlleDaten_OrgId");
                    meldungenVorFehler = dialoge.Meldungen.Count;
                    Element<ToolStripButton>(f, "Ts_Btn_AlleDaten_Auswertung").PerformClick();
                    // The cursor is read right after the failed run; it must be back to the
                    // default.
                    cursorNachFehler = f.Cursor;
                });

                // The client master and fiscal year grids list only the rows of the clicked
                // location, matched on OrgIdName.
                Assert.Equal(Anzahl("SELECT COUNT(*) FROM dbo.StammMandant WHERE OrgIdName = N'" + Standort + "'"), mandanten);
                Assert.Equal(Anzahl("SELECT COUNT(*) FROM dbo.Wirtschaftsjahre WHERE OrgIdName = N'" + Standort + "'"), jahre);
                Assert.Equal("Bitte wählen Sie eine Datenbank / Standort aus", dialoge.Meldungen[meldungenOhneStandort - 1]);

                string[] tabellen =
                {
                    "StammDebitoren", "StammKreditoren", "StammSachkonten", "StammUnterkonten", "StammKost1", "StammKost2", "StammPersonal",
                    "KontenblattSachkonten", "KontenblattDebitoren", "KontenblattKreditoren", "SaldenDebitoren", "SaldenKreditoren",
                    "SaldenSachkonten", "OffenePostenDebitoren", "OffenePostenKreditoren", "AusgeziffertePostenDebitoren", "AusgeziffertePostenKreditoren"
                };
                // Per MandantId: posting rows, balance rows, cost centre masters, and as Gesamt
                // the sum of the rows of all listed tables.
                List<string[]> erwartet = new[] { "dbkanz_10001", "dbkanz_10002" }.Select(m =>
                {
                    Func<string, long> zahl = t => Anzahl("SELECT COUNT(*) FROM dbo." + t + " WHERE MandantId = N'" + m + "'");
                    return new[]
                    {
                        m, zahl("KontenblattSachkonten").ToString(CultureInfo.CurrentCulture), zahl("SaldenSachkonten").ToString(CultureInfo.CurrentCulture),
                        zahl("StammKost1").ToString(CultureInfo.CurrentCulture), tabellen.Sum(zahl).ToString(CultureInfo.CurrentCulture)
                    };
                }).ToList();
                Assert.Equal(erwartet, alleDaten);
                // The failed login adds exactly one message.
                Assert.Equal(meldungenVorFehler + 1, dialoge.Meldungen.Count);
                Assert.Equal(Cursors.Default, cursorNachFehler);
                fenster.Close();
            }
        }

        [Fact]
        public void KontenlisteZeigtAnzahlUndSummenJeKontoEinesJahres()
        {
            // The year goes to the form as a short date string in the current culture.
            string jahr = new DateTime(2024, 1, 1).ToShortDateString();
            using (Dialoge dialoge = new Dialoge())
            using (FormMandant_Jahre_KontenEinzelnCount f = new FormMandant_Jahre_KontenEinzelnCount(db, Server, User, Password, "dbkanz_10001", jahr))
            {
                f.Show();
                // Lets the form's pending messages run before its grid is read.
                Application.DoEvents();
                List<string[]> konten = Element<DataGridView>(f, "dgv_AnzahlBuchungenKonto").Rows.Cast<DataGridViewRow>()
                    .Select(r => new[] { Spalte(r, "Nummer"), Spalte(r, "Bezeichnung"), Spalte(r, "Anzahl"), Spalte(r, "BuKr_Alle"), Spalte(r, "BuKr_0"), Spalte(r, "Saldo_BK_0") })
                    .ToList();

                // Per account: the number of postings, their sum, their sum in BUCHUNGSKREIS 0,
                // and the balance of BUCHUNGSKREIS 0. The LEFT JOIN keeps accounts without a
                // master row.
                DataTable erwartet = Tabelle(@"SELECT k.KONTO, st.BEZEICHNUNG, COUNT(*), SUM(k.BETRAG), SUM(CASE WHEN k.BUCHUNGSKREIS = 0 THEN k.BETRAG ELSE 0 END),
                        (SELECT SUM(s.EndSaldo) FROM dbo.SaldenSachkonten s WHERE s.MandantId = k.MandantId AND s.WirtschaftsjahrAnfang = k.WirtschaftsjahrAnfang AND s.KONTO = k.KONTO AND s.BUCHUNGSKREIS = 0)
                    FROM dbo.KontenblattSachkonten k
                    LEFT JOIN dbo.StammSachkonten st ON st.MandantId = k.MandantId AND st.WirtschaftsjahrAnfang = k.WirtschaftsjahrAnfang AND st.KONTO = k.KONTO
                    WHERE k.MandantId = N'dbkanz_10001' AND k.WirtschaftsjahrAnfang = '2024-01-01'
                    GROUP BY k.MandantId, k.WirtschaftsjahrAnfang, k.KONTO, st.BEZEICHNUNG ORDER BY k.KONTO");
                Assert.NotEmpty(erwartet.Rows);
                Assert.Equal(
                    erwartet.Rows.Cast<DataRow>().Select(r => new[]
                    {
                        Convert.ToString(r[0], CultureInfo.InvariantCulture), (string)r[1], Convert.ToString(r[2], CultureInfo.InvariantCulture),
                        Convert.ToDouble(r[3]).ToString(CultureInfo.CurrentCulture), Convert.ToDouble(r[4]).ToString(CultureInfo.CurrentCulture),
                        Convert.ToDouble(r[5] == DBNull.Value ? 0m : r[5]).ToString(CultureInfo.CurrentCulture)
                    }).ToList(),
                    konten);
                // The form must have shown no message box at all.
                Assert.Empty(dialoge.Meldungen);
                f.Close();
            }
        }

        /// <summary>
        /// Confirms the save dialog of "Speichern unter" with the file name neu.
        /// </summary>
        private static Action<Form> SpeichernAls(string neu)
        {
            return d =>
            {
                // The save dialog's file name field is taken to be the first combo box, at any
                // depth, whose text ends in ".json".
                ComboBox name = d.Controls.Cast<Control>().SelectMany(AlleSteuerelemente).OfType<ComboBox>().First(c => c.Text.EndsWith(".json", StringComparison.Ordinal));
                name.Text = neu;
                // AcceptButton confirms the dialog as Enter would. The handler goes straight into
                // Dialoge.Andere because the Form itself is all it needs.
                d.AcceptButton.PerformClick();
            };
        }

        [Fact]
        public void ProfilSpeichernUnterNeuemNamenUndLoeschen()
        {
            // Profilordner provides the profile folder used by this test; a fresh folder starts
            // with standard.json.
            using (Profilordner profilordner = new Profilordner())
            {
                string ordner = profilordner.Profile;
                using (Dialoge dialoge = new Dialoge())
                {
                    using (Fenster fenster = Fenster.Oeffnen())
                    {
                        Assert.Equal("standard.json", fenster.Profil);

                        // Save: the profile name of the toolbar is the file.
                        fenster.WkAnmeldung("admin", "geheim");
                        fenster.Standortname = "Kanzlei Süd";
                        fenster.Profil = "kanzlei.json";
                        // The file name comes from the toolbar's profile name, not from a dialog.
                        fenster.Speichern.PerformClick();
                        Assert.Equal("Profil kanzlei.json gespeichert.", dialoge.Meldungen.Last());
                        // The saved JSON holds the location name as OrgIdName.
                        Assert.Equal("Kanzlei Süd", JsonSerializer.Deserialize<Faktoren>(File.ReadAllText(Path.Combine(ordner, "kanzlei.json"))).OrgIdName);

                        // Save as: the save dialog is confirmed with another name; the master
                        // file then names the new profile.
                        fenster.Standortname = "Filiale West";
                        dialoge.Andere = SpeichernAls("filiale.json");
                        fenster.SpeichernUnter.PerformClick();
                        dialoge.Andere = null;
                        Assert.Equal("filiale.json", fenster.Profil);
                        Assert.Equal("Filiale West", JsonSerializer.Deserialize<Faktoren>(File.ReadAllText(Path.Combine(ordner, "filiale.json"))).OrgIdName);
                        // Save As leaves the file saved before it unchanged.
                        Assert.Equal("Kanzlei Süd", JsonSerializer.Deserialize<Faktoren>(File.ReadAllText(Path.Combine(ordner, "kanzlei.json"))).OrgIdName);
                        // The master file records the profile saved last; the next start opens it.
                        Assert.Equal("filiale.json", JsonSerializer.Deserialize<MasterJson>(File.ReadAllText(Path.Combine(ordner, "DorrinexDataCube.json"))).Master);
                        fenster.Close();
                    }

                    // The next start opens the last profile.
                    using (Fenster fenster = Fenster.Oeffnen())
                    {
                        Assert.Equal("filiale.json", fenster.Profil);
                        Assert.Equal("Filiale West", fenster.Standortname);
                        // Empty entries are dropped; the remaining names are listed in
                        // alphabetical order.
                        Assert.Equal(new[] { "filiale.json", "kanzlei.json", "standard.json" }, fenster.Profile.Items.Cast<object>().Select(o => o.ToString()).Where(n => n.Length > 0));

                        // Delete: refused without a name and for the standard profile.
                        fenster.Profile.SelectedItem = "kanzlei.json";
                        Assert.Equal("kanzlei.json", fenster.Profil);
                        Assert.True(fenster.Loeschen.Enabled);
                        // An empty name is refused before anything is deleted.
                        fenster.Profil = string.Empty;
                        fenster.Loeschen.PerformClick();
                        Assert.Equal("Es ist kein Profil ausgewählt.", dialoge.Meldungen.Last());
                        fenster.Profil = "standard.json";
                        fenster.Loeschen.PerformClick();
                        Assert.Equal("Das Standard-Profil kann nicht gelöscht werden.", dialoge.Meldungen.Last());
                        // With the standard profile named, the delete button is disabled, and
                        // standard.json is still on disk.
                        Assert.False(fenster.Loeschen.Enabled);
                        Assert.True(File.Exists(Path.Combine(ordner, "standard.json")));

                        // Confirmed: the file is gone and the standard profile is loaded.
                        // The list still shows kanzlei.json, so another profile is picked first.
                        fenster.Profile.SelectedItem = "filiale.json";
                        fenster.Profile.SelectedItem = "kanzlei.json";
                        // Dialoge answers the confirmation question with Yes; the delete then goes
                        // ahead.
                        dialoge.Antwort = DialogResult.Yes;
                        fenster.Loeschen.PerformClick();
                        Assert.Equal("Profil kanzlei.json gelöscht.", dialoge.Meldungen.Last());
                        Assert.False(File.Exists(Path.Combine(ordner, "kanzlei.json")));
                        // After deleting, the window falls back to standard.json and the list
                        // drops the deleted name.
                        Assert.Equal("standard.json", fenster.Profil);
                        Assert.Equal(new[] { "filiale.json", "standard.json" }, fenster.Profile.Items.Cast<object>().Select(o => o.ToString()).Where(n => n.Length > 0));
                        fenster.Close();
                    }
                }
            }
        }

        [Fact]
        public void LoeschenNachSpeichernUnterLoeschtDasNeueProfil()
        {
            using (Profilordner profilordner = new Profilordner())
            {
                string ordner = profilordner.Profile;
                using (Dialoge dialoge = new Dialoge())
                using (Fenster fenster = Fenster.Oeffnen())
                {
                    fenster.WkAnmeldung("admin", "geheim");
                    fenster.Profil = "kunde_b.json";
                    fenster.Speichern.PerformClick();
                    // Switching away and back loads kunde_b.json from the list; the Save As below
                    // then starts from it.
                    fenster.Profile.SelectedItem = "standard.json";
                    fenster.Profile.SelectedItem = "kunde_b.json";

                    dialoge.Andere = SpeichernAls("kunde_c.json");
                    fenster.SpeichernUnter.PerformClick();
                    dialoge.Andere = null;
                    Assert.Equal("kunde_c.json", fenster.Profil);

                    dialoge.Antwort = DialogResult.Yes;
                    // Delete acts on the current name, which Save As switched to kunde_c.json, so
                    // kunde_b.json stays.
                    fenster.Loeschen.PerformClick();
                    Assert.Equal("Profil kunde_c.json gelöscht.", dialoge.Meldungen.Last());
                    Assert.False(File.Exists(Path.Combine(ordner, "kunde_c.json")));
                    Assert.True(File.Exists(Path.Combine(ordner, "kunde_b.json")));
                    fenster.Close();
                }
            }
        }

        [Fact]
        public void ExpandierenUndDlsBleibenImGespeichertenProfil()
        {
            using (Profilordner profilordner = new Profilordner())
            {
                string ordner = profilordner.Profile;
                using (Dialoge dialoge = new Dialoge())
                {
                    using (Fenster fenster = Fenster.Oeffnen())
                    {
                        fenster.WkAnmeldung("admin", "geheim");
                        // Index 1 of Cbx_Expandieren and the Dls box are both saved as fields of
                        // Faktoren.
                        fenster.Cbx_Expandieren.SelectedIndex = 1;
                        fenster.Chk_Lohn_Dls.Checked = true;
                        fenster.Profil = "kunde.json";
                        fenster.Speichern.PerformClick();

                        Faktoren gespeichert = JsonSerializer.Deserialize<Faktoren>(File.ReadAllText(Path.Combine(ordner, "kunde.json")));
                        Assert.Equal(1, gespeichert.Cbx_Expandieren);
                        Assert.True(gespeichert.Chk_Lohn_Dls);
                        Assert.Equal(1, fenster.Cbx_Expandieren.SelectedIndex);

                        // Loading the standard profile resets both values; loading kunde.json
                        // again brings them back.
                        fenster.Profile.SelectedItem = "standard.json";
                        Assert.Equal(0, fenster.Cbx_Expandieren.SelectedIndex);
                        Assert.False(fenster.Chk_Lohn_Dls.Checked);
                        fenster.Profile.SelectedItem = "kunde.json";
                        Assert.Equal(1, fenster.Cbx_Expandieren.SelectedIndex);
                        Assert.True(fenster.Chk_Lohn_Dls.Checked);
                        fenster.Close();
                    }

                    // The next start opens the saved profile with both values.
                    using (Fenster fenster = Fenster.Oeffnen())
                    {
                        // The master file names kunde.json, so the next start loads it with both
                        // values.
                        Assert.Equal("kunde.json", fenster.Profil);
                        Assert.Equal(1, fenster.Cbx_Expandieren.SelectedIndex);
                        Assert.True(fenster.Chk_Lohn_Dls.Checked);
                        fenster.Close();
                    }
                }
            }
        }
    }
}
