/*
 * Drives the controlling export end to end against a real SQL Server. Each test makes a fresh
 * DataCube database, fills it through Factory_WK from the source database "Quelle", and checks the
 * target, load and schema tables with plain COUNT and SUM queries. Exportieren calls the run steps
 * in the order the main window uses: connect, begin, prepare each client, worker pool and flush,
 * then error text, log, trace flush and dispose. It records the run's messages, fractions and
 * saving phases in an Ergebnis. LaufFenster and ImFensterExportieren run the same export through
 * the real main window instead, switched on by an ini file and a connection override that are
 * undone afterwards. Cancellation is tested both from the pool's status messages and by an Escape
 * key in the window, and must leave an earlier run's rows unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;
using TelroVo.DataCube.WkSoftware.Controlling;
using Xunit;
using static TelroVo.DataCube.Tests.TestServer;

namespace TelroVo.DataCube.Tests
{
    /// <summary>
    /// The controlling export against the SQL Server stand-in (TestServer: server
    /// DATACUBE_TEST_SQLSERVER, login sa, password DATACUBE_TEST_SA_PASSWORD; source database
    /// "Quelle"). Each test works in a DataCube database of its own and drops it at the end.
    /// The calls follow FormMain.Action_Run_Intern: BeginRun, PrepareMandant per client,
    /// RunWorkerPool, FlushRun, then the run's error text, LogFehler, FlushTrace and Dispose.
    /// </summary>
    [StaticsZuruecksetzen]
    public class ControllingTests
    {
        /// <summary>Two clients of the source database that have cost postings and plan values.</summary>
        private static readonly int[] Mandanten = { 10001, 10002 };

        /// <summary>
        /// Source database that every run connects to before it begins; the tests create and drop
        /// only their own DataCube databases, never this one.
        /// </summary>
        private const string Quelle = "Quelle";
        /// <summary>
        /// Location name put into the profile and the window; the export test expects it to be the
        /// only OrgIdName in ControllingIst for each client.
        /// </summary>
        private const string OrgIdName = "Test";

        private static string Server => TestServer.Server;

        /// <summary>
        /// The table name goes in brackets and the where text is appended verbatim, with its
        /// parameters handed to Abfrage. With where null the whole table is counted, so Anzahl(db,
        /// "ControllingIst") counts every client's rows.
        /// </summary>
        private static long Anzahl(string datenbank, string tabelle, string where = null, params SqlParameter[] parameter)
        {
            return Convert.ToInt64(Abfrage(datenbank, "SELECT COUNT(*) FROM dbo.[" + tabelle + "]" + (where == null ? string.Empty : " WHERE " + where), parameter));
        }

        /// <summary>
        /// SUM over no rows comes back as DBNull, which is mapped to 0. A client without rows
        /// therefore compares equal to one whose amounts add up to zero.
        /// </summary>
        private static decimal Summe(string datenbank, string tabelle, int mandant)
        {
            object wert = Abfrage(datenbank, "SELECT SUM(Betrag) FROM dbo.[" + tabelle + "] WHERE Mandant = @m", new SqlParameter("@m", mandant));
            return wert == DBNull.Value ? 0m : Convert.ToDecimal(wert);
        }

        /// <summary>
        /// A new DataCube database as FormDboNew creates it (Sql_Helper.CreateDatabase, which also
        /// creates the controlling tables), or an empty database.
        /// </summary>
        private static string NeueDataCube(bool mitSchema = true)
        {
            // With the schema the shared helper creates the database. Without it a bare database
            // is made, so the schema check has a database with no controlling tables to report on.
            if (mitSchema)
            {
                return TestServer.NeueDataCube("DC_Ctrl");
            }

            // The Guid's "N" format is 32 hex digits without hyphens; the first eight keep the
            // name short while making a clash between tests unlikely.
            string name = "DC_Ctrl_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Ausfuehren("master", "CREATE DATABASE [" + name + "]");
            return name;
        }

        private static void Loeschen(string datenbank)
        {
            try
            {
                // Pooled connections from earlier queries keep the database in use and would make
                // DROP DATABASE fail, so the pools are emptied first.
                SqlConnection.ClearAllPools();
                Ausfuehren("master", "DROP DATABASE [" + datenbank + "]");
            }
            catch (SqlException)
            {
                // Left for the stand-in's data folder, which the test run removes.
            }
        }

        /// <summary>
        /// The profile values FormMain.Action_FaktorenErmitteln sets for the target, encoded as it
        /// encodes them, and the controlling tab's choice: Kost1 and Kost2, all IPS, all fiscal
        /// years, the original plan.
        /// </summary>
        private static Faktoren NeueFaktoren(string dataCube)
        {
            // Server and database go through EncodePortable and the login through Base64Encode. A
            // new object is built per call because Exportieren overwrites MandantNummer on the one
            // it gets.
            var faktoren = new Faktoren
            {
                OrgIdName = OrgIdName,
                SqlServer = Profile.EncodePortable(Server),
                SqlDbo = Profile.EncodePortable(dataCube),
                SqlUser = Profile.Base64Encode(TestServer.User),
                SqlPassword = Profile.Base64Encode(TestServer.Password),
                Controlling_Variante = 0,
                Controlling_Kost1 = true,
                Controlling_Kost2 = true,
                Controlling_AlleIps = true,
                Controlling_AlleJahre = true,
            };
            return faktoren;
        }

        /// <summary>
        /// One export as FormMain runs it. cancel, when given, may cancel the token from the pool's
        /// status messages. Returns the run's summary values.
        /// </summary>
        private static Ergebnis Exportieren(Faktoren faktoren, int[] mandanten, int maxWorker, bool serialPerClient,
            Func<string, ControllingWerte.ControllingExportRun, bool> abbrechenBei = null)
        {
            // The source database is connected first, as at the start of every run.
            var factory = new Factory_WK();
            factory.DatenbankVerbinden(faktoren, Verbindung(Quelle));
            var ergebnis = new Ergebnis();
            using (var cts = new CancellationTokenSource())
            {
                // Declared outside the try so the finally can tell whether BeginRun created a run.
                // If BeginRun threw, run stays null and only the trace is flushed.
                ControllingWerte.ControllingExportRun run = null;
                try
                {
                    run = factory.Controlling_BeginRun();
                    // The LaufId is kept so a test can look for this run's rows in the load tables
                    // afterwards.
                    ergebnis.LaufId = run.LaufId;
                    var contexts = new List<ControllingWerte.MandantRunContext>();
                    foreach (int mandant in mandanten)
                    {
                        // The same Faktoren serves every client, so MandantNummer must be set
                        // before each PrepareMandant; after the loop it holds the last client.
                        faktoren.MandantNummer = mandant;
                        ControllingWerte.MandantRunContext ctx = factory.Controlling_PrepareMandant(faktoren, run, cts.Token,
                            msg => ergebnis.Meldungen.Add(msg));
                        // A client that yields no context stays out of the pool. Vorbereitet
                        // counts only the contexts, so a value of 2 means both clients were
                        // prepared.
                        if (ctx != null)
                        {
                            contexts.Add(ctx);
                        }
                    }

                    ergebnis.Vorbereitet = contexts.Count;
                    // The pool starts only when preparation left the run clean; a cancelled token,
                    // an error or a cancelled run goes straight to the finally.
                    if (!cts.IsCancellationRequested && !run.HasError && !run.Canceled)
                    {
                        factory.Controlling_RunWorkerPool(run, contexts, cts.Token, maxWorker,
                            msg =>
                            {
                                ergebnis.Meldungen.Add(msg);
                                // abbrechenBei is asked only until the token is cancelled, so it
                                // decides once and every later message is only recorded.
                                if (abbrechenBei != null && !cts.IsCancellationRequested && abbrechenBei(msg, run))
                                {
                                    cts.Cancel();
                                }
                            },
                            frac => ergebnis.Anteile.Add(frac),
                            serialPerClient);
                    }

                    // The same check is repeated after the pool. A cancel raised from a status
                    // message during the pool means FlushRun is never called, so Speicherphasen
                    // stays empty.
                    if (!cts.IsCancellationRequested && !run.HasError && !run.Canceled)
                    {
                        // FlushRun reports its saving phases as flags and puts its own fractions
                        // into the same Anteile list the pool uses.
                        factory.Controlling_FlushRun(run, msg => ergebnis.Meldungen.Add(msg),
                            saving => ergebnis.Speicherphasen.Add(saving),
                            wf => ergebnis.Anteile.Add(wf));
                    }
                }
                finally
                {
                    // These steps run whether the run finished, failed or was cancelled. The error
                    // state and text are read here, before the run is disposed below.
                    if (run != null)
                    {
                        ergebnis.HasError = run.HasError;
                        ergebnis.Fehlertext = run.BuildFehlerText(5);
                        run.LogFehler();
                    }

                    // FlushTrace is static and is called even when BeginRun threw and no run
                    // exists.
                    ControllingWerte.FlushTrace();
                    // True if the run marked itself cancelled or if the token was cancelled
                    // through abbrechenBei.
                    ergebnis.Canceled = (run != null && run.Canceled) || cts.IsCancellationRequested;
                    run?.Dispose();
                }
            }

            return ergebnis;
        }

        /// <summary>
        /// Collects what one Exportieren call observed: the LaufId, the number of prepared clients,
        /// the run's error state and text, and whether it was cancelled. Messages, progress
        /// fractions and saving flags are kept in arrival order.
        /// </summary>
        private sealed class Ergebnis
        {
            public string LaufId;
            public int Vorbereitet;
            public bool HasError;
            public bool Canceled;
            public string Fehlertext;
            public readonly List<string> Meldungen = new List<string>();
            /// <summary>
            /// Fractions from both the worker pool and the flush; the export test requires each of
            /// them to lie between 0 and 1.
            /// </summary>
            public readonly List<double> Anteile = new List<double>();
            /// <summary>
            /// One flag per saving report of FlushRun: a complete run gives true then false, and a
            /// cancelled run gives none.
            /// </summary>
            public readonly List<bool> Speicherphasen = new List<bool>();
        }

        /// <summary>
        /// Asserts that no load table still holds rows tagged with the given LaufId. The run must
        /// have emptied its staging rows whether it saved or was cancelled.
        /// </summary>
        private static void KeineLadezeilen(string dataCube, string laufId)
        {
            foreach (ControllingSchemaDefinition.Tabelle tabelle in ControllingSchemaDefinition.Tabellen)
            {
                Assert.Equal(0L, Anzahl(dataCube, tabelle.LadeTabelle, "LaufId = @l", new SqlParameter("@l", laufId)));
            }
        }

        /// <summary>
        /// The main window with the Controlling export on (Kost1 and Kost2, all IPS, all years, the
        /// original plan) for the clients 10001 and 10002 and no other area.
        /// </summary>
        private sealed class LaufFenster : FormMain
        {
            /// <summary>
            /// Fills the window as a user would: the connection fields, the database chosen without
            /// firing the selection event, and the location. A temp folder serves for data, storage
            /// and log, with timeouts of 600, 30 for the connect, and batch sizes of 500.
            /// </summary>
            internal void Einstellen(string dataCube)
            {
                Ts_Sql_Server.Text = Server;
                Ts_Sql_User.Text = TestServer.User;
                SqlUserPassword = TestServer.Password;
                SetzeDatenbankAuswahlOhneEvent(dataCube);
                IsDatabaseCube = true;
                txt_standort.Text = OrgIdName;

                string ordner = Path.Combine(Path.GetTempPath(), "datacube-lauf");
                Directory.CreateDirectory(ordner);
                Txt_Profil_DataPath.Text = ordner;
                Txt_Profil_PowerBI_Ablage.Text = ordner;
                Txt_Profil_Logfile.Text = ordner;
                foreach (TextBox txt in new[] { Txt_Timeout_Batchsize, Txt_Timeout_Delete, Txt_Timeout_Insert, Txt_Timeout_Shrink })
                {
                    txt.Text = "600";
                }
                Txt_Timeout_Connect.Text = "30";
                Txt_Batchsize_Value_Delete.Text = "500";
                Txt_Batchsize_Value_Insert.Text = "500";

                // Every area checkbox and the other optional exports are cleared first, so the
                // controlling export is the only area. Its four options are then set.
                foreach (CheckBox chk in Bereiche.Alle(this).Concat(new[] { Chk_Lohn_Dls, Chk_Auto_Kanzlei, Chk_Tax_Elster, chk_Batchsize }))
                {
                    chk.Checked = false;
                }
                rdoSME.Checked = false;
                chkKost1.Checked = true;
                chkKost2.Checked = true;
                chkAlleIps.Checked = true;
                chkAlleJahre.Checked = true;

                // The update mode and the active-client choice are set by index and automatic
                // client selection is on. The grid then holds a single from-to row spanning 10001
                // to 10002.
                Ts_Cbx_Sql_Aktualisieren.SelectedIndex = 1;
                Cbx_AktiveMandanten.SelectedIndex = 0;
                Opt_Automatik_Mandanten_Auswahl.Checked = true;
                dgv_WK_Mandanten_VonBis.Rows.Clear();
                dgv_WK_Mandanten_VonBis.Rows.Add(Mandanten[0].ToString(CultureInfo.InvariantCulture), Mandanten[1].ToString(CultureInfo.InvariantCulture));
            }

            /// <summary>
            /// Reads a private instance field of FormMain by reflection, since the status strip
            /// items are not exposed. The name must match a field declared on FormMain itself.
            /// </summary>
            internal ToolStripItem Statusfeld(string name)
            {
                return (ToolStripItem)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            }

            internal void Starten()
            {
                // Calls the run body directly on the calling thread, so when Starten returns the
                // whole export, including its dialogs, is over.
                Action_Run_Intern();
            }

            /// <summary>Escape as the window's key handling gets it.</summary>
            internal void EscapeDruecken()
            {
                Message msg = Message.Create(Handle, 0x0100, (IntPtr)Keys.Escape, IntPtr.Zero);
                // The message goes straight into ProcessCmdKey, reaching the same handler a real
                // Escape key would, without needing keyboard focus.
                ProcessCmdKey(ref msg, Keys.Escape);
            }
        }

        /// <summary>
        /// What one window run showed: the dialog texts, every text the progress item took, every
        /// memory label text, and the bar's final value.
        /// </summary>
        private sealed class FensterErgebnis
        {
            public List<string> Meldungen;
            public readonly List<string> Fortschritt = new List<string>();
            public readonly List<string> Speicher = new List<string>();
            public int FortschrittWert;
        }

        /// <summary>
        /// One run of the main window against the source "Quelle", with DorrinexDebug.ini in the
        /// program folder switching the Controlling export on (one worker at a time). Message
        /// boxes are answered with Yes; escapeBeimZweitenWorker presses Escape when the second
        /// worker has started.
        /// </summary>
        private static FensterErgebnis ImFensterExportieren(string dataCube, bool escapeBeimZweitenWorker)
        {
            string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DorrinexDebug.ini");
            // The ini next to the test binaries switches the controlling export on with a single
            // worker. It is deleted in the finally so later tests start without it.
            File.WriteAllText(ini, "[DataCube]\r\nControlling=1\r\nMaxWorker=1\r\n");
            // The previous override is kept so the finally can restore it for other tests.
            string vorher = Statics.OverrideConnectionStringAkte;
            Statics.OverrideConnectionStringAkte = Verbindung(Quelle);
            try
            {
                var ergebnis = new FensterErgebnis();
                // Dialoge answers every message box with Yes and records its text. This also
                // confirms the cancel question that Escape raises.
                using (var dialoge = new Dialoge { Antwort = DialogResult.Yes })
                using (var fenster = new LaufFenster())
                {
                    // Shown before Einstellen so the window has a handle for BeginInvoke and for
                    // the Escape message.
                    fenster.Show();
                    fenster.Einstellen(dataCube);
                    ToolStripItem fortschritt = fenster.Statusfeld("_ctrlProgressBar");
                    ToolStripItem speicher = fenster.Statusfeld("_ctrlMemLabel");
                    // Every text change of the progress item is recorded. Escape is queued through
                    // BeginInvoke rather than pressed inside the handler, so it reaches the window
                    // after the status update has finished.
                    fortschritt.TextChanged += (s, e) =>
                    {
                        ergebnis.Fortschritt.Add(fortschritt.Text);
                        if (escapeBeimZweitenWorker && fortschritt.Text.StartsWith("Worker 2 gestartet", StringComparison.Ordinal))
                        {
                            fenster.BeginInvoke((Action)fenster.EscapeDruecken);
                        }
                    };
                    speicher.TextChanged += (s, e) => ergebnis.Speicher.Add(speicher.Text);

                    fenster.Starten();
                    // ToolStripItem has no Value property, so the progress bar's Value is read by
                    // reflection on its runtime type.
                    ergebnis.FortschrittWert = (int)fortschritt.GetType().GetProperty("Value").GetValue(fortschritt);
                    ergebnis.Meldungen = dialoge.Meldungen;
                    fenster.Close();
                }

                return ergebnis;
            }
            finally
            {
                // Restored even when the run or an assertion throws.
                Statics.OverrideConnectionStringAkte = vorher;
                File.Delete(ini);
            }
        }

        /// <summary>
        /// Two clients with two parallel workers: both must be prepared and saving must report
        /// start then end. At least one message must carry a memory tag such as "[ 512 MB]".
        /// </summary>
        [Fact]
        public void ExportZweierMandantenSchreibtDieControllingTabellen()
        {
            string dataCube = NeueDataCube();
            try
            {
                Faktoren faktoren = NeueFaktoren(dataCube);
                Ergebnis ergebnis = Exportieren(faktoren, Mandanten, 2, false);

                Assert.False(ergebnis.HasError, ergebnis.Fehlertext);
                Assert.False(ergebnis.Canceled);
                Assert.Equal(2, ergebnis.Vorbereitet);
                Assert.Equal(new[] { true, false }, ergebnis.Speicherphasen);
                Assert.All(ergebnis.Anteile, a => Assert.InRange(a, 0.0, 1.0));
                Assert.Contains(ergebnis.Meldungen, m => System.Text.RegularExpressions.Regex.IsMatch(m, @"\[\s*\d+\s*MB\]"));

                foreach (int mandant in Mandanten)
                {
                    var m = new SqlParameter("@m", mandant);
                    Assert.True(Anzahl(dataCube, ControllingSchemaDefinition.TabelleWirtschaftsjahre, "Mandant = @m", m) > 0);
                    Assert.True(Anzahl(dataCube, ControllingSchemaDefinition.TabelleIst, "Mandant = @m", new SqlParameter("@m", mandant)) > 0);
                    Assert.True(Anzahl(dataCube, ControllingSchemaDefinition.TabellePlan, "Mandant = @m AND Ips = 2", new SqlParameter("@m", mandant)) > 0);
                    // Every Ist row of a client carries the same OrgIdName, the one set in
                    // NeueFaktoren.
                    Assert.Equal(1L, Convert.ToInt64(Abfrage(dataCube,
                        "SELECT COUNT(DISTINCT OrgIdName) FROM dbo.ControllingIst WHERE Mandant = @m", new SqlParameter("@m", mandant))));
                }

                KeineLadezeilen(dataCube, ergebnis.LaufId);

                // A second run replaces the clients' rows instead of adding to them.
                long istVorher = Anzahl(dataCube, ControllingSchemaDefinition.TabelleIst);
                decimal summeVorher = Summe(dataCube, ControllingSchemaDefinition.TabelleIst, Mandanten[0]);
                // The second run uses one worker and serialPerClient, so replacement is checked in
                // the other pool mode too. An equal row count and an equal sum for 10001 show the
                // rows were swapped, not appended.
                Ergebnis zweiter = Exportieren(faktoren, Mandanten, 1, true);
                Assert.False(zweiter.HasError, zweiter.Fehlertext);
                Assert.Equal(istVorher, Anzahl(dataCube, ControllingSchemaDefinition.TabelleIst));
                Assert.Equal(summeVorher, Summe(dataCube, ControllingSchemaDefinition.TabelleIst, Mandanten[0]));
            }
            finally
            {
                Loeschen(dataCube);
            }
        }

        /// <summary>
        /// A complete database reports no problem and an empty message. An empty database must name
        /// every controlling table.
        /// </summary>
        [Fact]
        public void SchemaPruefungMeldetFehlendeTabellenUndSpalten()
        {
            string vollstaendig = NeueDataCube();
            string leer = NeueDataCube(false);
            try
            {
                Assert.False(ControllingSchemaValidator.TryFindeSchemaProblem(NeueFaktoren(vollstaendig), out string msg), msg);
                Assert.Equal(string.Empty, msg);

                Assert.True(ControllingSchemaValidator.TryFindeSchemaProblem(NeueFaktoren(leer), out msg));
                foreach (string tabelle in ControllingSchemaDefinition.Tabellennamen)
                {
                    Assert.Contains(tabelle, msg);
                }

                // A table rebuilt without one column is reported with that column.
                Ausfuehren(vollstaendig, "DROP TABLE dbo.ControllingPlan");
                // The rebuilt table keeps only the three key columns, so Betrag must be reported
                // as missing while the untouched ControllingIst stays out of the message.
                Ausfuehren(vollstaendig, "CREATE TABLE dbo.ControllingPlan (OrgIdName NVARCHAR(100) NOT NULL, MandantId NVARCHAR(100) NOT NULL, Mandant INT NOT NULL)");
                Assert.True(ControllingSchemaValidator.TryFindeSchemaProblem(NeueFaktoren(vollstaendig), out msg));
                Assert.Contains("ControllingPlan: Spalte Betrag fehlt", msg);
                Assert.DoesNotContain("ControllingIst", msg);
            }
            finally
            {
                Loeschen(vollstaendig);
                Loeschen(leer);
            }
        }

        [Fact]
        public void AbbruchRolltAllesZurueck()
        {
            string dataCube = NeueDataCube();
            try
            {
                Faktoren faktoren = NeueFaktoren(dataCube);

                // The state of a first, complete run.
                Ergebnis erster = Exportieren(faktoren, new[] { Mandanten[0] }, 2, false);
                Assert.False(erster.HasError, erster.Fehlertext);
                var vorher = ControllingSchemaDefinition.Tabellennamen.ToDictionary(t => t, t => Anzahl(dataCube, t));
                decimal summeVorher = Summe(dataCube, ControllingSchemaDefinition.TabelleIst, Mandanten[0]);
                Assert.True(vorher[ControllingSchemaDefinition.TabelleIst] > 0);

                // Second run, one worker at a time, one work item per fiscal year: cancelled when
                // the second worker starts, so the first one has already written into the load
                // tables.
                long geschriebenBeimAbbruch = -1;
                // Fires when the message for Worker 2's start arrives. It counts this run's
                // fiscal-year load rows at that moment, before cancelling, to prove the rollback
                // had something to undo.
                Ergebnis zweiter = Exportieren(faktoren, Mandanten, 1, false, (msg, run) =>
                {
                    if (!msg.StartsWith("Worker 2 gestartet", StringComparison.Ordinal))
                    {
                        return false;
                    }

                    geschriebenBeimAbbruch = Anzahl(dataCube,
                        ControllingSchemaDefinition.TabelleWirtschaftsjahre + ControllingSchemaDefinition.LadenSuffix,
                        "LaufId = @l", new SqlParameter("@l", run.LaufId));
                    return true;
                });

                // A cancel is not an error and no saving phase began. Every table keeps its
                // earlier count, and the load tables hold nothing of the cancelled run.
                Assert.True(zweiter.Canceled);
                Assert.False(zweiter.HasError, zweiter.Fehlertext);
                Assert.True(geschriebenBeimAbbruch > 0, "Beim Abbruch hatte der erste Worker noch nichts geschrieben.");
                Assert.Empty(zweiter.Speicherphasen);
                foreach (KeyValuePair<string, long> tabelle in vorher)
                {
                    Assert.Equal(tabelle.Value, Anzahl(dataCube, tabelle.Key));
                }

                Assert.Equal(summeVorher, Summe(dataCube, ControllingSchemaDefinition.TabelleIst, Mandanten[0]));
                Assert.Equal(0L, Anzahl(dataCube, ControllingSchemaDefinition.TabelleIst, "Mandant = @m", new SqlParameter("@m", Mandanten[1])));
                KeineLadezeilen(dataCube, zweiter.LaufId);
                // No worker process may still be running once the run has been disposed.
                Assert.Empty(Process.GetProcessesByName("Common.Business.Controlling.Export.Worker").Where(p => !p.HasExited));
            }
            finally
            {
                Loeschen(dataCube);
            }
        }

        [Fact]
        public void LaufImHauptfensterFuelltDieControllingTabellenUndZeigtFortschritt()
        {
            string dataCube = NeueDataCube();
            try
            {
                // The window run's only dialog is the completion message. The load tables are
                // checked as a whole, since the window's LaufId is not available here.
                FensterErgebnis lauf = ImFensterExportieren(dataCube, false);

                Assert.Equal(new[] { "Aktualisierung der Daten abgeschlossen" }, lauf.Meldungen);
                foreach (int mandant in Mandanten)
                {
                    Assert.True(Anzahl(dataCube, ControllingSchemaDefinition.TabelleWirtschaftsjahre, "Mandant = @m", new SqlParameter("@m", mandant)) > 0);
                    Assert.True(Anzahl(dataCube, ControllingSchemaDefinition.TabelleIst, "Mandant = @m", new SqlParameter("@m", mandant)) > 0);
                    Assert.True(Anzahl(dataCube, ControllingSchemaDefinition.TabellePlan, "Mandant = @m", new SqlParameter("@m", mandant)) > 0);
                }

                foreach (ControllingSchemaDefinition.Tabelle tabelle in ControllingSchemaDefinition.Tabellen)
                {
                    Assert.Equal(0L, Anzahl(dataCube, tabelle.LadeTabelle));
                }

                // The status strip: the phases and the workers' messages without their memory
                // tags, the bar at its end, the memory label in megabytes.
                Assert.Contains("Lese Controlling-Werte...", lauf.Fortschritt);
                Assert.Contains(lauf.Fortschritt, t => t.StartsWith("Worker 2 gestartet", StringComparison.Ordinal));
                Assert.Contains("Controlling-Daten werden gespeichert...", lauf.Fortschritt);
                // Memory tags appear in the run's messages but must be stripped before they reach
                // the progress item; the memory label shows memory instead.
                Assert.DoesNotContain(lauf.Fortschritt, t => Regex.IsMatch(t, @"\[\s*\d+\s*MB\]"));
                // The bar must stand at 1000 after a complete run.
                Assert.Equal(1000, lauf.FortschrittWert);
                Assert.NotEmpty(lauf.Speicher);
                Assert.All(lauf.Speicher, t => Assert.Matches(@"^RAM: [\d.,]+ MB$", t));
            }
            finally
            {
                Loeschen(dataCube);
            }
        }

        [Fact]
        public void EscapeImHauptfensterLaesstDieControllingTabellenUnveraendert()
        {
            string dataCube = NeueDataCube();
            try
            {
                // The state of a first, complete run.
                Ergebnis erster = Exportieren(NeueFaktoren(dataCube), Mandanten, 2, false);
                Assert.False(erster.HasError, erster.Fehlertext);
                var vorher = ControllingSchemaDefinition.Tabellennamen.ToDictionary(t => t, t => Anzahl(dataCube, t));
                decimal summeVorher = Summe(dataCube, ControllingSchemaDefinition.TabelleIst, Mandanten[0]);
                Assert.True(vorher[ControllingSchemaDefinition.TabelleIst] > 0);

                FensterErgebnis lauf = ImFensterExportieren(dataCube, true);

                Assert.Contains(lauf.Meldungen, m => m.StartsWith("Controlling-Export abbrechen?", StringComparison.Ordinal));
                Assert.Contains(lauf.Meldungen, m => m.Contains("Der Controlling-Export wurde abgebrochen"));
                Assert.Contains("Abbruch angefordert...", lauf.Fortschritt);
                // Saving never began, so every table keeps the count of the first run and no load
                // rows remain.
                Assert.DoesNotContain("Controlling-Daten werden gespeichert...", lauf.Fortschritt);
                foreach (KeyValuePair<string, long> tabelle in vorher)
                {
                    Assert.Equal(tabelle.Value, Anzahl(dataCube, tabelle.Key));
                }

                Assert.Equal(summeVorher, Summe(dataCube, ControllingSchemaDefinition.TabelleIst, Mandanten[0]));
                foreach (ControllingSchemaDefinition.Tabelle tabelle in ControllingSchemaDefinition.Tabellen)
                {
                    Assert.Equal(0L, Anzahl(dataCube, tabelle.LadeTabelle));
                }

                // The cancel must also leave no worker process running.
                Assert.DoesNotContain(Process.GetProcessesByName("Common.Business.Controlling.Export.Worker"), p => !p.HasExited);
            }
            finally
            {
                Loeschen(dataCube);
            }
        }
    }
}
