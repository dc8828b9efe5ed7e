using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;
using TelroVo.DataCube.WkSoftware.Controlling;
using Xunit;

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

        private const string Quelle = "Quelle";
        private const string OrgIdName = "Test";

        private static string Server => TestServer.Server;

        private static string Verbindung(string datenbank)
        {
            return Sql_Helper.BuildConnectionString(Server, datenbank, TestServer.User, TestServer.Password);
        }

        private static void Ausfuehren(string datenbank, string sql)
        {
            using (var cnn = new SqlConnection(Verbindung(datenbank)))
            using (var cmd = new SqlCommand(sql, cnn))
            {
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static object Wert(string datenbank, string sql, params SqlParameter[] parameter)
        {
            using (var cnn = new SqlConnection(Verbindung(datenbank)))
            using (var cmd = new SqlCommand(sql, cnn))
            {
                cnn.Open();
                cmd.Parameters.AddRange(parameter);
                return cmd.ExecuteScalar();
            }
        }

        private static long Anzahl(string datenbank, string tabelle, string where = null, params SqlParameter[] parameter)
        {
            return Convert.ToInt64(Wert(datenbank, "SELECT COUNT(*) FROM dbo.[" + tabelle + "]" + (where == null ? string.Empty : " WHERE " + where), parameter));
        }

        private static decimal Summe(string datenbank, string tabelle, int mandant)
        {
            object wert = Wert(datenbank, "SELECT SUM(Betrag) FROM dbo.[" + tabelle + "] WHERE Mandant = @m", new SqlParameter("@m", mandant));
            return wert == DBNull.Value ? 0m : Convert.ToDecimal(wert);
        }

        /// <summary>
        /// A new DataCube database as FormDboNew creates it (Sql_Helper.CreateDatabase, which also
        /// creates the controlling tables), or an empty database.
        /// </summary>
        private static string NeueDataCube(bool mitSchema = true)
        {
            string name = "DC_Ctrl_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            if (mitSchema)
            {
                using (var dialoge = new Dialoge())
                {
                    Assert.True(Sql_Helper.CreateDatabase(Server, name, TestServer.User, TestServer.Password, 2, 0, 0, 1),
                        string.Join(" | ", dialoge.Meldungen));
                }
            }
            else
            {
                Ausfuehren("master", "CREATE DATABASE [" + name + "]");
            }

            return name;
        }

        private static void Loeschen(string datenbank)
        {
            try
            {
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
                ControllingWerte.ControllingExportRun run = null;
                try
                {
                    run = factory.Controlling_BeginRun();
                    ergebnis.LaufId = run.LaufId;
                    var contexts = new List<ControllingWerte.MandantRunContext>();
                    foreach (int mandant in mandanten)
                    {
                        faktoren.MandantNummer = mandant;
                        ControllingWerte.MandantRunContext ctx = factory.Controlling_PrepareMandant(faktoren, run, cts.Token,
                            msg => ergebnis.Meldungen.Add(msg));
                        if (ctx != null)
                        {
                            contexts.Add(ctx);
                        }
                    }

                    ergebnis.Vorbereitet = contexts.Count;
                    if (!cts.IsCancellationRequested && !run.HasError && !run.Canceled)
                    {
                        factory.Controlling_RunWorkerPool(run, contexts, cts.Token, maxWorker,
                            msg =>
                            {
                                ergebnis.Meldungen.Add(msg);
                                if (abbrechenBei != null && !cts.IsCancellationRequested && abbrechenBei(msg, run))
                                {
                                    cts.Cancel();
                                }
                            },
                            frac => ergebnis.Anteile.Add(frac),
                            serialPerClient);
                    }

                    if (!cts.IsCancellationRequested && !run.HasError && !run.Canceled)
                    {
                        factory.Controlling_FlushRun(run, msg => ergebnis.Meldungen.Add(msg),
                            saving => ergebnis.Speicherphasen.Add(saving),
                            wf => ergebnis.Anteile.Add(wf));
                    }
                }
                finally
                {
                    if (run != null)
                    {
                        ergebnis.HasError = run.HasError;
                        ergebnis.Fehlertext = run.BuildFehlerText(5);
                        run.LogFehler();
                    }

                    ControllingWerte.FlushTrace();
                    ergebnis.Canceled = (run != null && run.Canceled) || cts.IsCancellationRequested;
                    run?.Dispose();
                }
            }

            return ergebnis;
        }

        private sealed class Ergebnis
        {
            public string LaufId;
            public int Vorbereitet;
            public bool HasError;
            public bool Canceled;
            public string Fehlertext;
            public readonly List<string> Meldungen = new List<string>();
            public readonly List<double> Anteile = new List<double>();
            public readonly List<bool> Speicherphasen = new List<bool>();
        }

        private static void KeineLadezeilen(string dataCube, string laufId)
        {
            foreach (ControllingSchemaDefinition.Tabelle tabelle in ControllingSchemaDefinition.Tabellen)
            {
                Assert.Equal(0L, Anzahl(dataCube, tabelle.LadeTabelle, "LaufId = @l", new SqlParameter("@l", laufId)));
            }
        }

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
                    Assert.Equal(1L, Convert.ToInt64(Wert(dataCube,
                        "SELECT COUNT(DISTINCT OrgIdName) FROM dbo.ControllingIst WHERE Mandant = @m", new SqlParameter("@m", mandant))));
                }

                KeineLadezeilen(dataCube, ergebnis.LaufId);

                // A second run replaces the clients' rows instead of adding to them.
                long istVorher = Anzahl(dataCube, ControllingSchemaDefinition.TabelleIst);
                decimal summeVorher = Summe(dataCube, ControllingSchemaDefinition.TabelleIst, Mandanten[0]);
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
                Assert.Empty(Process.GetProcessesByName("Common.Business.Controlling.Export.Worker").Where(p => !p.HasExited));
            }
            finally
            {
                Loeschen(dataCube);
            }
        }
    }
}
