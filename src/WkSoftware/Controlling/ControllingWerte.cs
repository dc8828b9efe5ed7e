using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube.WkSoftware.Controlling
{
    /// <summary>
    /// Container of one controlling export: the run (ControllingExportRun), the per-client work
    /// item (MandantRunContext) and the trace the run collects. The export itself is driven by
    /// Factory_WK (Controlling_BeginRun, Controlling_PrepareMandant, Controlling_RunWorkerPool,
    /// Controlling_FlushRun).
    /// </summary>
    public static partial class ControllingWerte
    {
        /// <summary>
        /// IPS sort numbers and their names, as the controlling tab lists them (FormMain._ipsItems).
        /// </summary>
        public static readonly IDictionary<int, string> IpsBezeichnungen = new Dictionary<int, string>
        {
            { 1, "IST" },
            { 2, "PLAN" },
            { 3, "Planfortschreibung" },
            { 34, "Negative Prognose" },
            { 35, "Positive Prognose" },
        };

        /// <summary>
        /// Alternative plans are stored on the tab with Sort = 3 + plan number (AP1 = 4 ... AP30 =
        /// 33).
        /// </summary>
        public const int AlternativplanSortOffset = 3;

        private static readonly ConcurrentQueue<string> _trace = new ConcurrentQueue<string>();

        /// <summary>
        /// Queues one trace line (time stamp added). The lines reach the log file only through
        /// FlushTrace.
        /// </summary>
        internal static void Trace(string zeile)
        {
            _trace.Enqueue(DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + zeile);
        }

        /// <summary>
        /// Writes the queued trace lines of the run (worker starts and ends, row counts, durations)
        /// to the error log and empties the queue. Called once after every controlling export.
        /// </summary>
        public static void FlushTrace()
        {
            if (_trace.IsEmpty)
            {
                return;
            }

            var sb = new StringBuilder();
            while (_trace.TryDequeue(out string zeile))
            {
                sb.AppendLine(zeile);
            }

            ErrorLogger.Log("Controlling-Trace:" + Environment.NewLine + sb.ToString().TrimEnd());
        }

        /// <summary>
        /// One fiscal year of a client as the export uses it: its id in the source, start, end and
        /// whether it is a plan year (plan values, no postings yet). Jahr is the year the fiscal
        /// year ends in, as the controlling tab shows it.
        /// </summary>
        public sealed class Wirtschaftsjahr
        {
            public Wirtschaftsjahr(int id, DateTime anfang, DateTime ende, bool planjahr)
            {
                Id = id;
                Anfang = anfang.Date;
                Ende = ende.Date;
                Planjahr = planjahr;
            }

            public int Id { get; private set; }
            public DateTime Anfang { get; private set; }
            public DateTime Ende { get; private set; }
            public bool Planjahr { get; private set; }
            public int Jahr => Ende.Year;

            /// <summary>
            /// "dd.MM.yyyy - dd.MM.yyyy", the form Factory_WK.Liste_Wirtschaftsjahre_String uses.
            /// </summary>
            public string Anzeige => Anfang.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture) + " - "
                                     + Ende.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The work of one client, made by Factory_WK.Controlling_PrepareMandant and handed to the
        /// worker pool. It carries everything a worker process needs: both connection strings, the
        /// client, the fiscal years and the filter of the controlling tab.
        /// </summary>
        public sealed class MandantRunContext
        {
            internal MandantRunContext()
            {
            }

            public int MandantNr { get; internal set; }
            public string OrgIdName { get; internal set; }
            public string MandantId => OrgIdName + "_" + MandantNr.ToString(CultureInfo.InvariantCulture);

            /// <summary>"SME" or "TAX", from Faktoren.Controlling_Variante (1 = SME).</summary>
            public string Variante { get; internal set; }

            /// <summary>1 = Kost1 (cost centres), 2 = Kost2 (cost objects).</summary>
            public IList<int> KostArten { get; internal set; }

            /// <summary>IPS sort numbers (see IpsBezeichnungen).</summary>
            public IList<int> Ips { get; internal set; }

            /// <summary>Plan numbers to export; 0 is the original plan and is always included.</summary>
            public IList<int> Alternativplaene { get; internal set; }

            public IList<Wirtschaftsjahr> Wirtschaftsjahre { get; internal set; }

            /// <summary>Cost postings and original-plan values of the source in the selected years.</summary>
            public long Quellzeilen { get; internal set; }

            /// <summary>Command timeout in seconds for the worker (Faktoren.TimeoutInsert).</summary>
            public int Timeout { get; internal set; }

            internal string QuellVerbindung { get; set; }
            internal string DataCubeVerbindung { get; set; }
        }

        /// <summary>
        /// One controlling export run. It collects the errors of all steps, knows whether the run
        /// was cancelled, keeps the worker processes it started and the client contexts the
        /// workers wrote. Dispose stops workers still running and removes the rows the run left in
        /// the load tables, so a run that was not saved leaves the DataCube unchanged.
        /// </summary>
        public sealed class ControllingExportRun : IDisposable
        {
            private readonly object _sperre = new object();
            private readonly List<string> _fehler = new List<string>();
            private readonly List<Process> _worker = new List<Process>();
            private volatile bool _canceled;
            private bool _disposed;

            internal ControllingExportRun()
            {
                LaufId = Guid.NewGuid().ToString("D");
                // One time stamp for every row of the run.
                Exportdatum = DateTime.Now;
                Mandanten = new List<MandantRunContext>();
            }

            /// <summary>Marks the rows of this run in the load tables.</summary>
            public string LaufId { get; private set; }

            public DateTime Exportdatum { get; private set; }

            /// <summary>True once at least one error was recorded.</summary>
            public bool HasError
            {
                get
                {
                    lock (_sperre)
                    {
                        return _fehler.Count > 0;
                    }
                }
            }

            /// <summary>True once the run was cancelled (token or worker answer).</summary>
            public bool Canceled => _canceled;

            /// <summary>The DataCube connection the run writes to; set by the first prepared client.</summary>
            internal string DataCubeVerbindung { get; set; }

            /// <summary>
            /// The clients handed to the worker pool; Controlling_FlushRun replaces their rows in the
            /// controlling tables.
            /// </summary>
            internal List<MandantRunContext> Mandanten { get; private set; }

            /// <summary>Command timeout in seconds for the save phase (Faktoren.TimeoutInsert).</summary>
            internal int Timeout { get; set; }

            /// <summary>True after Controlling_FlushRun committed the rows into the controlling tables.</summary>
            internal bool Gespeichert { get; set; }

            internal void SetCanceled()
            {
                _canceled = true;
            }

            internal void AddFehler(string text)
            {
                lock (_sperre)
                {
                    _fehler.Add(text);
                }

                Trace("Fehler: " + text);
            }

            internal void AddWorker(Process worker)
            {
                lock (_sperre)
                {
                    _worker.Add(worker);
                }
            }

            internal void RemoveWorker(Process worker)
            {
                lock (_sperre)
                {
                    _worker.Remove(worker);
                }
            }

            /// <summary>
            /// The first maxEintraege errors, one a line; further errors are counted in a last
            /// line. Empty when there is no error.
            /// </summary>
            public string BuildFehlerText(int maxEintraege)
            {
                List<string> fehler;
                lock (_sperre)
                {
                    fehler = new List<string>(_fehler);
                }

                if (fehler.Count == 0)
                {
                    return string.Empty;
                }

                int anzahl = Math.Max(0, Math.Min(maxEintraege, fehler.Count));
                var sb = new StringBuilder();
                sb.Append(string.Join(Environment.NewLine, fehler.Take(anzahl)));
                if (fehler.Count > anzahl)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(Environment.NewLine);
                    }

                    sb.Append("... und ").Append(fehler.Count - anzahl).Append(" weitere Fehler (siehe Protokolldatei)");
                }

                return sb.ToString();
            }

            /// <summary>
            /// Writes every collected error to the error log.
            /// </summary>
            public void LogFehler()
            {
                List<string> fehler;
                lock (_sperre)
                {
                    fehler = new List<string>(_fehler);
                }

                foreach (string text in fehler)
                {
                    ErrorLogger.Log("Controlling-Export: " + text);
                }
            }

            /// <summary>
            /// Deletes the rows of this run from the load tables. Does nothing once the run was
            /// saved or when no client was prepared.
            /// </summary>
            internal void VerwerfeLadedaten()
            {
                if (Gespeichert || string.IsNullOrEmpty(DataCubeVerbindung))
                {
                    return;
                }

                using (var cnn = new SqlConnection(DataCubeVerbindung))
                {
                    cnn.Open();
                    foreach (ControllingSchemaDefinition.Tabelle tabelle in ControllingSchemaDefinition.Tabellen)
                    {
                        using (var cmd = new SqlCommand(
                                   "DELETE FROM dbo.[" + tabelle.LadeTabelle + "] WHERE [" + ControllingSchemaDefinition.LaufIdSpalte + "] = @LaufId",
                                   cnn))
                        {
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@LaufId", LaufId);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }

            /// <summary>
            /// Stops worker processes that still run (their open transaction is rolled back by the
            /// server when the connection drops) and removes what the run left in the load tables.
            /// </summary>
            public void Dispose()
            {
                if (_disposed)
                {
                    return;
                }

                _disposed = true;

                List<Process> worker;
                lock (_sperre)
                {
                    worker = new List<Process>(_worker);
                    _worker.Clear();
                }

                foreach (Process p in worker)
                {
                    try
                    {
                        if (!p.HasExited)
                        {
                            p.Kill();
                            p.WaitForExit(5000);
                        }
                    }
                    catch (Exception)
                    {
                        // The process may have ended between the check and Kill.
                    }
                    finally
                    {
                        p.Dispose();
                    }
                }

                try
                {
                    VerwerfeLadedaten();
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Controlling-Export: Ladetabellen konnten nicht bereinigt werden", ex);
                }
            }
        }
    }
}
