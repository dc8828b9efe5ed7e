using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware.Controlling;

namespace TelroVo.DataCube.WkSoftware
{
    /// <summary>
    /// The controlling export (FormMain.Action_Run_Intern, region Controlling-Export): a run is
    /// begun, every client is prepared, the worker pool writes the clients' rows into the load
    /// tables and the flush moves them into the controlling tables in one transaction. Until the
    /// flush commits, the controlling tables keep the rows of the previous run.
    /// </summary>
    public partial class Factory_WK
    {
        /// <summary>
        /// File name of the worker program, beside datacube.exe. FormMain reads the working sets
        /// of the processes of the same name.
        /// </summary>
        private const string ControllingWorkerDatei = "Common.Business.Controlling.Export.Worker.exe";

        /// <summary>
        /// How long a worker may take to roll back after "CANCEL" before it is killed.
        /// </summary>
        private const int ControllingAbbruchWarteMs = 30000;

        /// <summary>
        /// Starts a controlling export run. The run collects errors, the cancel state and the
        /// worker processes; the caller disposes it at the end.
        /// </summary>
        public ControllingWerte.ControllingExportRun Controlling_BeginRun()
        {
            var run = new ControllingWerte.ControllingExportRun();
            ControllingWerte.Trace("Controlling-Lauf " + run.LaufId + " begonnen");
            return run;
        }

        /// <summary>
        /// Prepares one client (faktoren.MandantNummer) for the worker pool: the cost types, IPS,
        /// plans and fiscal years chosen on the controlling tab, and the number of source postings
        /// in those years. Returns null when the client takes no part: no cost type chosen, no
        /// fiscal year selected, no source rows, a cancel, or an error (recorded in the run).
        /// </summary>
        public ControllingWerte.MandantRunContext Controlling_PrepareMandant(Faktoren faktoren,
            ControllingWerte.ControllingExportRun run, CancellationToken token, Action<string> status)
        {
            int mandantNr = faktoren.MandantNummer;
            string mandantText = "Mandant " + mandantNr.ToString(CultureInfo.InvariantCulture);
            if (token.IsCancellationRequested)
            {
                run.SetCanceled();
                return null;
            }

            try
            {
                status?.Invoke(mandantText + ": Controlling-Export wird vorbereitet...");

                var kostArten = new List<int>();
                if (faktoren.Controlling_Kost1)
                {
                    kostArten.Add(1);
                }

                if (faktoren.Controlling_Kost2)
                {
                    kostArten.Add(2);
                }

                if (kostArten.Count == 0)
                {
                    ControllingWerte.Trace(mandantText + ": weder Kost1 noch Kost2 gewählt - nicht im Export");
                    return null;
                }

                // DatenbankVerbinden has set the source connection of the run; without it the
                // connection is built from the profile the same way.
                string quellVerbindung = string.IsNullOrEmpty(QuellConnectionString)
                    ? Controlling_QuellVerbindung(faktoren)
                    : QuellConnectionString;
                string dataCubeVerbindung = Controlling_DataCubeVerbindung(faktoren);

                List<ControllingWerte.Wirtschaftsjahr> alleJahre =
                    ControllingFilterDataLoader.LadeWirtschaftsjahre(quellVerbindung, mandantNr, faktoren.TimeoutInsert);
                List<ControllingWerte.Wirtschaftsjahr> jahre = Controlling_JahreAuswaehlen(faktoren, alleJahre);
                if (jahre.Count == 0)
                {
                    ControllingWerte.Trace(mandantText + ": kein Wirtschaftsjahr ausgewählt - nicht im Export");
                    return null;
                }

                if (token.IsCancellationRequested)
                {
                    run.SetCanceled();
                    return null;
                }

                status?.Invoke(mandantText + ": Quelldaten werden gezählt...");
                long quellzeilen = ControllingFilterDataLoader.ZaehleQuellzeilen(quellVerbindung, kostArten, jahre,
                    faktoren.TimeoutInsert);
                if (quellzeilen == 0)
                {
                    ControllingWerte.Trace(mandantText + ": keine Kostenrechnungsdaten in den gewählten Jahren - nicht im Export");
                    return null;
                }

                run.DataCubeVerbindung = run.DataCubeVerbindung ?? dataCubeVerbindung;
                run.Timeout = faktoren.TimeoutInsert;

                var ctx = new ControllingWerte.MandantRunContext
                {
                    MandantNr = mandantNr,
                    OrgIdName = faktoren.OrgIdName ?? string.Empty,
                    Variante = Controlling_Variante(faktoren),
                    KostArten = kostArten,
                    Ips = Controlling_IpsAuswaehlen(faktoren),
                    Alternativplaene = Controlling_PlaeneAuswaehlen(faktoren, quellVerbindung, mandantNr),
                    Wirtschaftsjahre = jahre,
                    Quellzeilen = quellzeilen,
                    Timeout = faktoren.TimeoutInsert,
                    QuellVerbindung = quellVerbindung,
                    DataCubeVerbindung = dataCubeVerbindung,
                };

                ControllingWerte.Trace(mandantText + ": " + jahre.Count + " WJ (" + string.Join(", ", jahre.Select(j => j.Jahr)) + "), "
                                       + quellzeilen + " Quellzeilen, IPS " + string.Join(",", ctx.Ips)
                                       + ", Pläne " + string.Join(",", ctx.Alternativplaene));
                return ctx;
            }
            catch (Exception ex)
            {
                run.AddFehler(mandantText + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs the worker processes for the prepared clients, at most maxWorker at a time (0 =
        /// one per processor). With serialPerClient each client is one work item (its fiscal years
        /// one after the other in one process); otherwise every fiscal year of a client is an item
        /// of its own. Status texts carry the workers' "[N MB]" tags; fraction0to1 runs from 0 to 1.
        /// A cancel through the token, or the first error, stops all workers; they roll back and the
        /// rows already in the load tables are removed, so the database stays unchanged.
        /// </summary>
        public void Controlling_RunWorkerPool(ControllingWerte.ControllingExportRun run,
            List<ControllingWerte.MandantRunContext> contexts, CancellationToken token, int maxWorker,
            Action<string> status, Action<double> fraction0to1, bool serialPerClient)
        {
            run.Mandanten.Clear();
            run.Mandanten.AddRange(contexts.Where(c => c != null));

            var auftraege = new List<ControllingWorkerAuftrag>();
            foreach (ControllingWerte.MandantRunContext ctx in run.Mandanten)
            {
                if (serialPerClient)
                {
                    auftraege.Add(new ControllingWorkerAuftrag(ctx, ctx.Wirtschaftsjahre, true));
                }
                else
                {
                    for (int i = 0; i < ctx.Wirtschaftsjahre.Count; i++)
                    {
                        auftraege.Add(new ControllingWorkerAuftrag(ctx, new[] { ctx.Wirtschaftsjahre[i] }, i == 0));
                    }
                }
            }

            if (auftraege.Count == 0)
            {
                fraction0to1?.Invoke(1.0);
                return;
            }

            string workerPfad = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ControllingWorkerDatei);
            if (!File.Exists(workerPfad))
            {
                run.AddFehler("Das Programm " + ControllingWorkerDatei + " fehlt in " + AppDomain.CurrentDomain.BaseDirectory);
                return;
            }

            int parallel = maxWorker > 0 ? maxWorker : Environment.ProcessorCount;
            parallel = Math.Max(1, Math.Min(parallel, auftraege.Count));
            ControllingWerte.Trace("Worker-Pool: " + auftraege.Count + " Aufträge, " + parallel + " Worker parallel"
                                   + (serialPerClient ? ", je Mandant seriell" : ", je Wirtschaftsjahr"));

            var warteschlange = new Queue<ControllingWorkerAuftrag>(auftraege);
            var laufend = new List<ControllingWorkerLauf>();
            var meldungen = new ConcurrentQueue<Tuple<ControllingWorkerLauf, string>>();
            int fertig = 0;
            int workerNr = 0;
            bool abbrechen = false;

            try
            {
                while (true)
                {
                    if (!abbrechen && (token.IsCancellationRequested || run.HasError))
                    {
                        abbrechen = true;
                        if (token.IsCancellationRequested)
                        {
                            run.SetCanceled();
                            status?.Invoke("Abbruch: die Worker rollen ihre Daten zurück...");
                        }

                        foreach (ControllingWorkerLauf lauf in laufend)
                        {
                            lauf.Abbrechen();
                        }
                    }

                    while (!abbrechen && laufend.Count < parallel && warteschlange.Count > 0)
                    {
                        ControllingWorkerAuftrag auftrag = warteschlange.Dequeue();
                        var lauf = new ControllingWorkerLauf(++workerNr, auftrag);
                        lauf.Starten(workerPfad, run, meldungen);
                        run.AddWorker(lauf.Prozess);
                        laufend.Add(lauf);
                        status?.Invoke("Worker " + lauf.Nr + " gestartet: " + auftrag.Beschreibung);
                    }

                    while (meldungen.TryDequeue(out Tuple<ControllingWorkerLauf, string> meldung))
                    {
                        ControllingWorker_Meldung(run, meldung.Item1, meldung.Item2, status);
                    }

                    foreach (ControllingWorkerLauf lauf in laufend.Where(l => l.Beendet).ToList())
                    {
                        ControllingWorker_Ende(run, lauf, abbrechen);
                        if (lauf.Prozess.ExitCode == 0 && lauf.Fertig)
                        {
                            fertig++;
                        }

                        run.RemoveWorker(lauf.Prozess);
                        lauf.Prozess.Dispose();
                        laufend.Remove(lauf);
                    }

                    if (abbrechen)
                    {
                        foreach (ControllingWorkerLauf lauf in laufend)
                        {
                            lauf.KillNachFrist(ControllingAbbruchWarteMs);
                        }
                    }

                    if (laufend.Count == 0 && (abbrechen || warteschlange.Count == 0))
                    {
                        break;
                    }

                    double anteil = (fertig + laufend.Sum(l => l.Anteil)) / auftraege.Count;
                    // Called on every pass, so the caller's UI refresh (and with it the Escape key)
                    // runs even while no worker reports.
                    fraction0to1?.Invoke(Math.Max(0.0, Math.Min(1.0, anteil)));
                    Thread.Sleep(100);
                }
            }
            finally
            {
                // Only on an exception of this method are workers still listed here.
                foreach (ControllingWorkerLauf lauf in laufend)
                {
                    lauf.Kill();
                }
            }

            if (abbrechen)
            {
                status?.Invoke(run.Canceled
                    ? "Controlling-Export abgebrochen - Daten werden zurückgerollt..."
                    : "Controlling-Export fehlgeschlagen - Daten werden zurückgerollt...");
                try
                {
                    run.VerwerfeLadedaten();
                }
                catch (Exception ex)
                {
                    run.AddFehler("Ladetabellen konnten nicht bereinigt werden: " + ex.Message);
                }

                return;
            }

            fraction0to1?.Invoke(1.0);
            status?.Invoke(auftraege.Count + " Worker-Aufträge abgeschlossen");
        }

        /// <summary>
        /// The save phase: in one transaction on the DataCube, the controlling tables lose the rows
        /// of every client of the run and get the run's rows from the load tables, which are then
        /// emptied of the run. savingPhase(true) is reported first, so the caller refuses a cancel
        /// from then on. An error rolls the whole save back and is recorded in the run.
        /// </summary>
        public void Controlling_FlushRun(ControllingWerte.ControllingExportRun run, Action<string> status,
            Action<bool> savingPhase, Action<double> fraction)
        {
            if (run.Mandanten.Count == 0 || string.IsNullOrEmpty(run.DataCubeVerbindung))
            {
                fraction?.Invoke(1.0);
                return;
            }

            savingPhase?.Invoke(true);
            try
            {
                status?.Invoke("Controlling-Daten werden gespeichert...");
                IList<ControllingSchemaDefinition.Tabelle> tabellen = ControllingSchemaDefinition.Tabellen;
                string mandantenTabelle = ControllingSchemaDefinition.Finde(ControllingSchemaDefinition.TabelleWirtschaftsjahre).LadeTabelle;
                int schritte = tabellen.Count * 3;
                int schritt = 0;

                using (var cnn = new SqlConnection(run.DataCubeVerbindung))
                {
                    cnn.Open();
                    using (SqlTransaction transaktion = cnn.BeginTransaction())
                    {
                        try
                        {
                            // Every work item writes the fiscal-year rows of its client, so that load
                            // table names every client of the run.
                            List<string> standorte = run.Mandanten.Select(m => m.OrgIdName).Distinct().ToList();
                            foreach (ControllingSchemaDefinition.Tabelle tabelle in tabellen)
                            {
                                status?.Invoke("Speichern: " + tabelle.Name + " (alte Zeilen der Mandanten entfernen)");
                                foreach (string orgIdName in standorte)
                                {
                                    Controlling_Ausfuehren(cnn, transaktion, run,
                                        "DELETE FROM dbo.[" + tabelle.Name + "] WHERE [OrgIdName] = @OrgIdName AND [Mandant] IN"
                                        + " (SELECT l.[Mandant] FROM dbo.[" + mandantenTabelle + "] l"
                                        + " WHERE l.[" + ControllingSchemaDefinition.LaufIdSpalte + "] = @LaufId AND l.[OrgIdName] = @OrgIdName)",
                                        orgIdName);
                                }

                                fraction?.Invoke((double) ++schritt / schritte);

                                status?.Invoke("Speichern: " + tabelle.Name);
                                Controlling_Ausfuehren(cnn, transaktion, run,
                                    "INSERT INTO dbo.[" + tabelle.Name + "] (" + tabelle.SpaltenListe + ") SELECT " + tabelle.SpaltenListe
                                    + " FROM dbo.[" + tabelle.LadeTabelle + "] WHERE [" + ControllingSchemaDefinition.LaufIdSpalte + "] = @LaufId");
                                fraction?.Invoke((double) ++schritt / schritte);
                            }

                            foreach (ControllingSchemaDefinition.Tabelle tabelle in tabellen)
                            {
                                Controlling_Ausfuehren(cnn, transaktion, run,
                                    "DELETE FROM dbo.[" + tabelle.LadeTabelle + "] WHERE [" + ControllingSchemaDefinition.LaufIdSpalte + "] = @LaufId");
                                fraction?.Invoke((double) ++schritt / schritte);
                            }

                            transaktion.Commit();
                            run.Gespeichert = true;
                        }
                        catch
                        {
                            try
                            {
                                transaktion.Rollback();
                            }
                            catch (Exception)
                            {
                                // A broken connection has already been rolled back by the server.
                            }

                            throw;
                        }
                    }
                }

                ControllingWerte.Trace("Controlling-Lauf " + run.LaufId + " gespeichert: " + run.Mandanten.Count + " Mandanten");
                status?.Invoke("Controlling-Daten gespeichert");
                fraction?.Invoke(1.0);
            }
            catch (Exception ex)
            {
                run.AddFehler("Speichern der Controlling-Daten: " + ex.Message);
            }
            finally
            {
                savingPhase?.Invoke(false);
            }
        }

        private static void Controlling_Ausfuehren(SqlConnection cnn, SqlTransaction transaktion,
            ControllingWerte.ControllingExportRun run, string sql, string orgIdName = null)
        {
            using (var cmd = new SqlCommand(sql, cnn, transaktion))
            {
                cmd.CommandTimeout = run.Timeout;
                cmd.Parameters.AddWithValue("@LaufId", run.LaufId);
                if (orgIdName != null)
                {
                    cmd.Parameters.AddWithValue("@OrgIdName", orgIdName);
                }

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Handles one stdout line of a worker (null = its output ended).
        /// </summary>
        private static void ControllingWorker_Meldung(ControllingWerte.ControllingExportRun run, ControllingWorkerLauf lauf,
            string zeile, Action<string> status)
        {
            if (zeile == null)
            {
                lauf.AusgabeEnde = true;
                return;
            }

            if (zeile.StartsWith("STATUS ", StringComparison.Ordinal))
            {
                status?.Invoke("Worker " + lauf.Nr + " " + zeile.Substring(7));
            }
            else if (zeile.StartsWith("PROGRESS ", StringComparison.Ordinal))
            {
                string[] teile = zeile.Substring(9).Split('/');
                if (teile.Length == 2
                    && int.TryParse(teile[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out int erledigt)
                    && int.TryParse(teile[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int gesamt)
                    && gesamt > 0)
                {
                    lauf.Anteil = Math.Min(1.0, (double) erledigt / gesamt);
                }
            }
            else if (zeile.StartsWith("ERROR ", StringComparison.Ordinal))
            {
                lauf.FehlerGemeldet = true;
                run.AddFehler(lauf.Auftrag.Beschreibung + ": " + zeile.Substring(6));
            }
            else if (zeile.StartsWith("DONE", StringComparison.Ordinal))
            {
                lauf.Fertig = true;
                lauf.Zeilen = zeile.Length > 5 ? zeile.Substring(5) : "0";
            }
            else if (zeile == "CANCELED")
            {
                lauf.Abgebrochen = true;
            }
            else
            {
                ControllingWerte.Trace("Worker " + lauf.Nr + ": " + zeile);
            }
        }

        /// <summary>
        /// Evaluates a worker that has exited: an exit without "DONE" is an error unless the pool
        /// asked it to cancel.
        /// </summary>
        private static void ControllingWorker_Ende(ControllingWerte.ControllingExportRun run, ControllingWorkerLauf lauf, bool abbrechen)
        {
            int code = lauf.Prozess.ExitCode;
            string dauer = lauf.Dauer.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
            if (code == 0 && lauf.Fertig)
            {
                lauf.Anteil = 1.0;
                ControllingWerte.Trace("Worker " + lauf.Nr + " fertig: " + lauf.Auftrag.Beschreibung + ", " + lauf.Zeilen + " Zeilen, " + dauer);
                return;
            }

            if (abbrechen && !lauf.FehlerGemeldet)
            {
                ControllingWerte.Trace("Worker " + lauf.Nr + " abgebrochen (Code " + code + "): " + lauf.Auftrag.Beschreibung + ", " + dauer);
                return;
            }

            if (!lauf.FehlerGemeldet)
            {
                string fehlerText = lauf.Fehlerausgabe;
                run.AddFehler(lauf.Auftrag.Beschreibung + ": Worker beendet mit Code " + code
                              + (string.IsNullOrEmpty(fehlerText) ? string.Empty : " - " + fehlerText));
            }
        }

        /// <summary>
        /// "SME" for variant 1, "TAX" otherwise; a negative Controlling_Variante (none stored) takes
        /// the default of the tab, which follows Statics.SME.
        /// </summary>
        private static string Controlling_Variante(Faktoren faktoren)
        {
            int variante = faktoren.Controlling_Variante;
            if (variante < 0)
            {
                variante = Statics.SME ? 1 : 0;
            }

            return variante == 1 ? "SME" : "TAX";
        }

        /// <summary>
        /// The IPS of the tab: all five with "Alle", else the stored choice, else IST (the tab checks
        /// IST when nothing is chosen).
        /// </summary>
        private static List<int> Controlling_IpsAuswaehlen(Faktoren faktoren)
        {
            if (faktoren.Controlling_AlleIps)
            {
                return ControllingWerte.IpsBezeichnungen.Keys.ToList();
            }

            List<int> ips = (faktoren.Controlling_IpsAuswahl ?? new List<int>())
                .Where(i => ControllingWerte.IpsBezeichnungen.ContainsKey(i))
                .Distinct()
                .ToList();
            if (ips.Count == 0)
            {
                ips.Add(1);
            }

            return ips;
        }

        /// <summary>
        /// The plans: 0 (original plan, always) and the chosen alternative plans (stored as
        /// Sort = 3 + plan number; "Alle" = every plan), limited to the plans the client has in
        /// the source. The source is asked only when an alternative plan is chosen.
        /// </summary>
        private static List<int> Controlling_PlaeneAuswaehlen(Faktoren faktoren, string quellVerbindung, int mandantNr)
        {
            var plaene = new List<int> { 0 };
            List<int> gewaehlt = faktoren.Controlling_Alternativplaene == null
                ? new List<int>()
                : faktoren.Controlling_Alternativplaene.Select(sort => sort - ControllingWerte.AlternativplanSortOffset).ToList();
            if (!faktoren.Controlling_AlleAlternativplaene && gewaehlt.Count == 0)
            {
                return plaene;
            }

            foreach (Tuple<int, string> plan in ControllingFilterDataLoader.LadeAlternativplaene(quellVerbindung, mandantNr, faktoren.TimeoutInsert))
            {
                if (plan.Item1 > 0 && !plaene.Contains(plan.Item1)
                    && (faktoren.Controlling_AlleAlternativplaene || gewaehlt.Contains(plan.Item1)))
                {
                    plaene.Add(plan.Item1);
                }
            }

            return plaene;
        }

        /// <summary>
        /// The fiscal years of the tab (alleJahre newest first): every year with "Alle Jahre"; with
        /// several clients the last Controlling_LetzteWjsAnzahl years with postings plus the first
        /// Controlling_LetztePlanjahreAnzahl plan years; otherwise the stored end years
        /// (Controlling_Planjahre); with nothing stored the three newest entries, which the tab
        /// checks by default.
        /// </summary>
        private static List<ControllingWerte.Wirtschaftsjahr> Controlling_JahreAuswaehlen(Faktoren faktoren,
            List<ControllingWerte.Wirtschaftsjahr> alleJahre)
        {
            if (faktoren.Controlling_AlleJahre)
            {
                return alleJahre;
            }

            if (faktoren.Controlling_LetzteWjsAnzahl > 0 || faktoren.Controlling_LetztePlanjahreAnzahl > 0)
            {
                // Plan years lie after the posted years; alleJahre runs newest first, so the plan
                // years nearest to today are the last ones of the plan block.
                List<ControllingWerte.Wirtschaftsjahr> planjahre = alleJahre.Where(j => j.Planjahr).OrderBy(j => j.Ende)
                    .Take(Math.Max(0, faktoren.Controlling_LetztePlanjahreAnzahl)).ToList();
                List<ControllingWerte.Wirtschaftsjahr> wjs = alleJahre.Where(j => !j.Planjahr)
                    .Take(Math.Max(0, faktoren.Controlling_LetzteWjsAnzahl)).ToList();
                return planjahre.Concat(wjs).OrderByDescending(j => j.Ende).ToList();
            }

            if (faktoren.Controlling_Planjahre != null && faktoren.Controlling_Planjahre.Count > 0)
            {
                return alleJahre.Where(j => faktoren.Controlling_Planjahre.Contains(j.Jahr)).ToList();
            }

            return alleJahre.Take(3).ToList();
        }

        /// <summary>
        /// Connection string of the DataCube database of the run, from the profile values (server
        /// and database name, SQL login), as the other steps build it.
        /// </summary>
        private static string Controlling_DataCubeVerbindung(Faktoren faktoren)
        {
            string verbindung = Sql_Helper.BuildConnectionString(
                Profile.Base64Decode(faktoren.SqlServer),
                Profile.Base64Decode(faktoren.SqlDbo),
                Profile.Base64Decode(faktoren.SqlUser),
                Profile.Base64Decode(faktoren.SqlPassword));
            if (faktoren.TimeoutConnect > 0)
            {
                verbindung = new SqlConnectionStringBuilder(verbindung) { ConnectTimeout = faktoren.TimeoutConnect }.ConnectionString;
            }

            return verbindung;
        }

        /// <summary>
        /// Connection string of the source database built from the profile, as DatenbankVerbinden
        /// builds it (SQL server and login of the profile, the DORRINEX database of the profile);
        /// for the controlling tab, which has no connected Factory_WK.
        /// </summary>
        internal static string Controlling_QuellVerbindung(Faktoren faktoren)
        {
            string verbindung = Sql_Helper.BuildConnectionString(
                Profile.Base64Decode(faktoren.SqlServer),
                QuellDatenbank(faktoren),
                Profile.Base64Decode(faktoren.SqlUser),
                Profile.Base64Decode(faktoren.SqlPassword));
            if (Statics.TimeoutConnect > 0)
            {
                verbindung = new SqlConnectionStringBuilder(verbindung) { ConnectTimeout = Statics.TimeoutConnect }.ConnectionString;
            }

            return verbindung;
        }

        /// <summary>
        /// One work item of the pool: a client and the fiscal years one worker process handles.
        /// </summary>
        private sealed class ControllingWorkerAuftrag
        {
            public ControllingWorkerAuftrag(ControllingWerte.MandantRunContext ctx,
                IEnumerable<ControllingWerte.Wirtschaftsjahr> jahre, bool stammdaten)
            {
                Ctx = ctx;
                Jahre = jahre.ToList();
                Stammdaten = stammdaten;
            }

            public ControllingWerte.MandantRunContext Ctx { get; }
            public List<ControllingWerte.Wirtschaftsjahr> Jahre { get; }

            /// <summary>The one item of a client that also writes the client's alternative plans.</summary>
            public bool Stammdaten { get; }

            public string Beschreibung => "Mandant " + Ctx.MandantNr.ToString(CultureInfo.InvariantCulture)
                                          + (Jahre.Count == 1 ? " WJ " + Jahre[0].Jahr.ToString(CultureInfo.InvariantCulture) : string.Empty);

            /// <summary>
            /// The text sent to the worker's stdin (see the worker's Auftrag class), ended by an
            /// empty line.
            /// </summary>
            public string Text(string laufId, DateTime exportdatum)
            {
                var sb = new StringBuilder();
                void Zeile(string schluessel, string wert) => sb.Append(schluessel).Append('=').Append(wert).Append('\n');

                Zeile("DataCube", Ctx.DataCubeVerbindung);
                Zeile("Quelle", Ctx.QuellVerbindung);
                Zeile("LaufId", laufId);
                Zeile("OrgIdName", Ctx.OrgIdName);
                Zeile("Mandant", Ctx.MandantNr.ToString(CultureInfo.InvariantCulture));
                Zeile("Variante", Ctx.Variante);
                Zeile("KostArten", string.Join(",", Ctx.KostArten));
                Zeile("Ips", string.Join(",", Ctx.Ips));
                Zeile("Alternativplaene", string.Join(",", Ctx.Alternativplaene));
                foreach (ControllingWerte.Wirtschaftsjahr wj in Jahre)
                {
                    Zeile("Wirtschaftsjahr", wj.Id.ToString(CultureInfo.InvariantCulture) + ";"
                                             + wj.Anfang.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ";"
                                             + wj.Ende.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ";"
                                             + (wj.Planjahr ? "1" : "0"));
                }

                Zeile("Exportdatum", exportdatum.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                Zeile("Stammdaten", Stammdaten ? "1" : "0");
                Zeile("Timeout", Ctx.Timeout.ToString(CultureInfo.InvariantCulture));
                sb.Append('\n');
                return sb.ToString();
            }
        }

        /// <summary>
        /// One running worker process: its stdin for the work item and "CANCEL", its stdout read on
        /// a thread of its own into the pool's message queue, and its state as reported.
        /// </summary>
        private sealed class ControllingWorkerLauf
        {
            private readonly StringBuilder _fehlerausgabe = new StringBuilder();
            private StreamWriter _eingabe;
            private Thread _leser;
            private DateTime _start;
            private DateTime? _abbruchSeit;

            public ControllingWorkerLauf(int nr, ControllingWorkerAuftrag auftrag)
            {
                Nr = nr;
                Auftrag = auftrag;
            }

            public int Nr { get; }
            public ControllingWorkerAuftrag Auftrag { get; }
            public Process Prozess { get; private set; }
            public double Anteil { get; set; }
            public bool Fertig { get; set; }
            public bool Abgebrochen { get; set; }
            public bool FehlerGemeldet { get; set; }
            public bool AusgabeEnde { get; set; }
            public string Zeilen { get; set; }
            public TimeSpan Dauer => DateTime.Now - _start;

            /// <summary>Exited and all of its output has been handled.</summary>
            public bool Beendet => AusgabeEnde && Prozess.HasExited;

            public string Fehlerausgabe
            {
                get
                {
                    lock (_fehlerausgabe)
                    {
                        return _fehlerausgabe.ToString().Trim();
                    }
                }
            }

            /// <summary>
            /// Starts the worker (under Mono through the mono executable) and sends the work item.
            /// </summary>
            public void Starten(string workerPfad, ControllingWerte.ControllingExportRun run,
                ConcurrentQueue<Tuple<ControllingWorkerLauf, string>> meldungen)
            {
                var psi = new ProcessStartInfo
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    StandardOutputEncoding = new UTF8Encoding(false),
                    StandardErrorEncoding = new UTF8Encoding(false),
                    WorkingDirectory = Path.GetDirectoryName(workerPfad),
                };
                if (Type.GetType("Mono.Runtime") != null)
                {
                    psi.FileName = "mono";
                    psi.Arguments = "\"" + workerPfad + "\"";
                }
                else
                {
                    psi.FileName = workerPfad;
                }

                _start = DateTime.Now;
                Prozess = new Process { StartInfo = psi, EnableRaisingEvents = false };
                Prozess.ErrorDataReceived += (s, e) =>
                {
                    if (e.Data != null)
                    {
                        lock (_fehlerausgabe)
                        {
                            _fehlerausgabe.AppendLine(e.Data);
                        }
                    }
                };
                Prozess.Start();
                Prozess.BeginErrorReadLine();
                ControllingWerte.Trace("Worker " + Nr + " gestartet: " + Auftrag.Beschreibung);

                StreamReader ausgabe = Prozess.StandardOutput;
                _leser = new Thread(() =>
                {
                    try
                    {
                        string zeile;
                        while ((zeile = ausgabe.ReadLine()) != null)
                        {
                            meldungen.Enqueue(Tuple.Create(this, zeile));
                        }
                    }
                    catch (Exception)
                    {
                        // The pipe breaks when the process is killed; its end is reported below.
                    }

                    meldungen.Enqueue(Tuple.Create(this, (string) null));
                })
                {
                    IsBackground = true,
                    Name = "Controlling-Worker " + Nr,
                };
                _leser.Start();

                _eingabe = new StreamWriter(Prozess.StandardInput.BaseStream, new UTF8Encoding(false)) { AutoFlush = true };
                try
                {
                    _eingabe.Write(Auftrag.Text(run.LaufId, run.Exportdatum));
                }
                catch (IOException)
                {
                    // The worker ended before reading its work item; its exit code tells why.
                }
            }

            /// <summary>Asks the worker to roll back and end ("CANCEL" on stdin).</summary>
            public void Abbrechen()
            {
                if (_abbruchSeit.HasValue)
                {
                    return;
                }

                _abbruchSeit = DateTime.Now;
                try
                {
                    _eingabe.Write("CANCEL\n");
                    _eingabe.Close();
                }
                catch (Exception)
                {
                    // Already gone.
                }
            }

            /// <summary>Kills the worker when it has not ended within the time after "CANCEL".</summary>
            public void KillNachFrist(int millisekunden)
            {
                if (_abbruchSeit.HasValue && (DateTime.Now - _abbruchSeit.Value).TotalMilliseconds > millisekunden)
                {
                    Kill();
                }
            }

            public void Kill()
            {
                try
                {
                    if (!Prozess.HasExited)
                    {
                        // Dropping the connection makes the server roll the open transaction back.
                        Prozess.Kill();
                    }
                }
                catch (Exception)
                {
                    // Ended meanwhile.
                }
            }
        }
    }
}
