/*
 * Runs one export of client (Mandant) data into the data cube, driven by a DataCubeRunRequest that
 * carries connection settings, the client factory and UI callbacks, so one path serves both the
 * Automatik and the OnPremise mode. Execute reads a Faktoren settings object, picks SQL
 * credentials and the client numbers to export, opens the connection and writes a start protocol
 * entry. It then runs the export through the RunAkteExport delegate or, without one, a built-in
 * path that first calls PrepareDatabaseBeforeExportHeadless. It ends with a success or failure
 * protocol entry. Callbacks are invoked with null checks, so a caller without a form can leave
 * them unset.
 */
namespace TelroVo.DataCube
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows.Forms;
    using AKTE;
    using Parameter;
    using WkSoftware;
    using static Parameter.Statics;

    /// <summary>
    /// Input bag for DataCubeRunService.Execute; every Action property is optional and skipped when
    /// null, but FactoryWk is read directly while clients are listed, so it must be set.
    /// </summary>
    internal sealed class DataCubeRunRequest
    {
        public DataCubeRunMode Mode { get; set; }
        /// <summary>
        /// Defaults to true; only the OnPremise mode checks it, and false ends the run through
        /// ShowNoDatabaseSelected before anything else happens.
        /// </summary>
        public bool IsDatabaseCube { get; set; } = true;
        public bool IsMandantenAuswahlChecked { get; set; }
        public bool IsAllKanzleienSelection { get; set; }
        public string SqlServer { get; set; }
        public string SqlDatabase { get; set; }
        public string SqlUser { get; set; }
        public string SqlPassword { get; set; }
        public string ConnectionStringAkte { get; set; }
        public Factory_WKAKTE FactoryWk { get; set; }
        /// <summary>
        /// If this is null or returns null, Execute returns silently before any cursor or UI
        /// callback runs.
        /// </summary>
        public Func<Faktoren> CreateFaktoren { get; set; }
        /// <summary>
        /// Must return true on success; false is treated by Execute like a failed export and
        /// produces the "fehlgeschlagen" protocol entry.
        /// </summary>
        public Func<SqlConnection, List<int>, Faktoren, bool> RunAkteExport { get; set; }
        public Action BeforeRunUiState { get; set; }
        public Action AfterRunUiState { get; set; }
        public Action RefreshStatistics { get; set; }
        public Action<string> SetStatus1 { get; set; }
        public Action<string> SetStatus2 { get; set; }
        public Action ShowNoDatabaseSelected { get; set; }
        public Action ShowNoMandantenSelected { get; set; }
        public Action ShowRunFinished { get; set; }
        public Action ShowAkteSelectionWarning { get; set; }
        public Action SetCursorWait { get; set; }
        public Action SetCursorDefault { get; set; }
        public Action DoEvents { get; set; }
    }

    internal static class DataCubeRunService
    {
        internal static void Execute(DataCubeRunRequest request)
        {
            // Logged before the null check, so even a null request leaves a start line in the
            // error log.
            ErrorLogger.Log("Datenimport gestartet");
            if (request == null) return;
            if (request.Mode == DataCubeRunMode.OnPremise && !request.IsDatabaseCube)
            {
                request.ShowNoDatabaseSelected?.Invoke();
                return;
            }

            Faktoren f = request.CreateFaktoren?.Invoke();
            if (f == null) return;

            // In Automatik mode the timeouts and batch sizes from f are copied into the static
            // settings from Parameter.Statics, which are shared by the whole process, before the
            // factory connects with ConnectionStringAkte.
            if (request.Mode == DataCubeRunMode.Automatik)
            {
                ApplicationRunOnpremise = false;
                TimeoutBatchSize = f.TimeoutBatchSize;
                TimeoutConnect = f.TimeoutConnect;
                TimeoutDelete = f.TimeoutDelete;
                TimeoutInsert = f.TimeoutInsert;
                TimeoutShrink = f.TimeoutShrink;
                BatchSizeAktiviert = f.BatchSizeAktiviert;
                BatchSizeValueDelete = f.BatchSizeValueDelete;
                BatchSizeValueInsert = f.BatchSizeValueInsert;
                request.FactoryWk.DatenbankVerbinden(f, request.ConnectionStringAkte);
            }

            request.SetCursorWait?.Invoke();
            string server = request.SqlServer;
            string db = request.SqlDatabase;
            string user = request.SqlUser;
            string pw = request.SqlPassword;

            // Automatik mode ignores the request's SQL fields and uses the values stored in f,
            // each passed through Profile.Base64Decode; OnPremise uses the request's values as
            // they are.
            if (request.Mode == DataCubeRunMode.Automatik)
            {
                server = Profile.Base64Decode(f.SqlServer);
                db = Profile.Base64Decode(f.SqlDbo);
                user = Profile.Base64Decode(f.SqlUser);
                pw = Profile.Base64Decode(f.SqlPassword);
            }

            Logs logAction = new Logs();
            List<Logs> listLogs = new List<Logs>();
            logAction.Start = DateTime.Now;
            logAction.ApplicationRun = request.Mode == DataCubeRunMode.Automatik ? "automatic" : "onpremise";
            List<int> listMandantExport = new List<int>();
            Dictionary<long, int> tmpDict = new Dictionary<long, int>();
            Dictionary<long, int> tmpIntervallPrüfung = new Dictionary<long, int>();

            // Snapshot of the automatic flags; after a successful export the snapshot is written
            // back into f, so whatever the export leaves in these flags is replaced by the values
            // from before the run.
            bool chk_Auto_Mandant = f.Chk_Auto_Mandant,
                chk_Auto_Sslzkd = f.Chk_Auto_SslZkd,
                chk_Auto_Kost1 = f.Chk_Auto_Kost1,
                chk_Auto_Kost2 = f.Chk_Auto_Kost2,
                chk_Auto_OPDebi = f.Chk_Auto_Op_Debitoren,
                chk_Auto_OPKredi = f.Chk_Auto_Op_Kreditoren,
                chk_Auto_AuszDebi = f.Chk_Auto_Ausgez_Debitoren,
                chk_Auto_AuszKredi = f.Chk_Auto_Ausgez_Kreditoren;

            // Either cost-centre flag switches Projekt_Controlling on; nothing in this method
            // switches it off again.
            if (f.Chk_Auto_Kost1 || f.Chk_Auto_Kost2) f.Projekt_Controlling = true;

            // Cbx_AktiveMandanten 0 selects all clients, any other value only active ones. Unless
            // every Kanzlei is selected, by the request flag or by OrgIdName equal to
            // FormMain.AlleKanzleien ignoring case, only numbers of clients whose trimmed
            // KanzleiKurzName matches the trimmed OrgIdName are kept.
            if (f.Opt_Automatik_Mandanten_Alle)
            {
                listMandantExport = f.Cbx_AktiveMandanten == 0
                    ? request.FactoryWk.List_Mandanten_Alle
                    : request.FactoryWk.List_Mandanten_Aktive;

                if (!request.IsAllKanzleienSelection &&
                    !string.Equals(
                        f.OrgIdName,
                        FormMain.AlleKanzleien,
                        StringComparison.OrdinalIgnoreCase))
                {
                    // Lazy query: the Contains call below enumerates _Mandanten again for each
                    // candidate number.
                    var selectedMandantenNumbers = request.FactoryWk._Mandanten
                        .Where(mandant =>
                            string.Equals(
                                mandant.KanzleiKurzName?.Trim(),
                                f.OrgIdName?.Trim(),
                                StringComparison.OrdinalIgnoreCase))
                        .Select(mandant => mandant.Nummer);

                    listMandantExport = listMandantExport
                        .Where(n => selectedMandantenNumbers.Contains(n))
                        .ToList();
                }
            }
            else // Interval-based selection
            {
                // Status text plus DoEvents lets the form repaint before the range loops run.
                request.SetStatus2?.Invoke("Intervallprüfung");
                request.DoEvents?.Invoke();

                var availableMandantenNumbers = (f.Cbx_AktiveMandanten == 0
                    ? request.FactoryWk.List_Mandanten_Alle
                    : request.FactoryWk.List_Mandanten_Aktive)
                    .ToList();

                // Available numbers are stored as long keys so they can be compared with the long
                // range bounds parsed below.
                foreach (int mdtNr in availableMandantenNumbers)
                {
                    if (!tmpDict.ContainsKey(mdtNr))
                        tmpDict.Add(mdtNr, 0);
                }

                // Each entry has the form "von;bis"; entries with fewer than two parts or
                // non-numeric bounds are skipped, parts after the second are ignored. Example:
                // "100;105" with available clients 101 and 103 marks 101 and 103; a range with von
                // greater than bis marks nothing, and overlapping ranges mark a number once.
                foreach (var item in f.ListMandant_VonBis)
                {
                    var split = item.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    if (split.Length < 2) continue;

                    if (long.TryParse(split[0], out long von) && long.TryParse(split[1], out long bis))
                    {
                        for (long mdtNr = von; mdtNr <= bis; mdtNr++)
                        {
                            if (tmpDict.ContainsKey(mdtNr) && !tmpIntervallPrüfung.ContainsKey(mdtNr))
                                tmpIntervallPrüfung.Add(mdtNr, 0);
                        }
                    }
                }

                // The result follows the order of the available list, not the order of the ranges.
                foreach (int mdtNr in availableMandantenNumbers)
                {
                    if (tmpIntervallPrüfung.ContainsKey(mdtNr))
                        listMandantExport.Add(mdtNr);
                }

                request.SetStatus2?.Invoke(string.Empty);
                request.DoEvents?.Invoke();
            }

            // Without a connection the UI is restored and the run ends with no protocol entry and
            // no RefreshStatistics call.
            using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(server, db, user, pw, out bool verbindungVorhanden))
            {
                if (verbindungVorhanden == false)
                {
                    request.AfterRunUiState?.Invoke();
                    request.SetCursorDefault?.Invoke();
                    return;
                }

                string DLongName = f.OrgId;
                string DLongName2 = f.OrgIdName;
                string Profil = f.ProfileFile;
                string Aktion = "start";
                // Dauer is formatted as hours:minutes:seconds:milliseconds, so 1.5 seconds gives
                // "00:00:01:500"; at this point it covers only the setup before the connection.
                logAction.End = DateTime.Now;
                logAction.Dauer = (logAction.End - logAction.Start).ToString(@"hh\:mm\:ss\:fff");
                listLogs.Add(logAction);
                // The start entry is written before any export; the table-fill protocol started
                // here is flushed on the empty, success and failure paths alike.
                Sql_Helper.Protocol_ActionRun(listLogs, conn, DLongName, DLongName2, Profil, Aktion, f);
                Sql_Helper.Protocol_TabelleBefuellt_Start(DLongName2);

                request.BeforeRunUiState?.Invoke();
                request.DoEvents?.Invoke();
                // Empty selection: Automatik only logs, OnPremise shows a message; a "Beendet"
                // entry with a fixed text as name is written and the run ends without exporting.
                if (listMandantExport.Count == 0)
                {
                    if (request.Mode == DataCubeRunMode.Automatik)
                    {
                        ErrorLogger.Log("Automatiklauf beendet: Es wurden keine Mandanten ausgewählt.");
                    }
                    else
                    {
                        request.ShowNoMandantenSelected?.Invoke();
                    }

                    DLongName = "keine Mandanten ausgewählt";
                    Aktion = "Beendet";
                    listLogs.Clear();
                    listLogs.Add(logAction);

                    Sql_Helper.Protocol_TabelleBefuellt_Flush(conn);
                    Sql_Helper.Protocol_schreiben(listLogs, conn, DLongName, DLongName2, Profil, Aktion);
                    request.RefreshStatistics?.Invoke();

                    request.AfterRunUiState?.Invoke();
                    request.SetCursorDefault?.Invoke();
                    return;
                }

                listLogs.Clear();
                bool akteExportErfolgreich = false;
                try
                {
                    // Same Kanzlei rule as in the all-clients branch, applied again here so that
                    // range-based selections are also restricted to the chosen Kanzlei.
                    var zMandanten = request.FactoryWk._Mandanten
                        .Select(mandant => mandant);

                    if (!request.IsAllKanzleienSelection &&
                        !string.Equals(
                            f.OrgIdName,
                            FormMain.AlleKanzleien,
                            StringComparison.OrdinalIgnoreCase))
                    {
                        zMandanten = zMandanten
                            .Where(mandant =>
                                string.Equals(
                                    mandant.KanzleiKurzName?.Trim(),
                                    f.OrgIdName?.Trim(),
                                    StringComparison.OrdinalIgnoreCase));
                    }

                    var mandantenIdsFuerAktiveKanzlei = zMandanten
                        .Select(mandant => mandant.Nummer)
                        .ToList();

                    int AnzahlMandantenVorAkteKanzuleiFilter = listMandantExport.Count;
                    // The join keeps each export number that also appears among the Kanzlei's
                    // client numbers. Example: export [1, 2, 3] with Kanzlei numbers [2, 3, 4]
                    // leaves [2, 3].
                    listMandantExport = listMandantExport
                        .Join(mandantenIdsFuerAktiveKanzlei, i => i, j => j, (i, j) => i == j ? i : -1).Where(i => i > -1)
                        .ToList();

                    // The warning appears only in OnPremise mode with manual client selection
                    // checked and only when the Kanzlei filter removed at least one number.
                    if (request.Mode == DataCubeRunMode.OnPremise &&
                        request.IsMandantenAuswahlChecked &&
                        AnzahlMandantenVorAkteKanzuleiFilter > listMandantExport.Count)
                    {
                        request.ShowAkteSelectionWarning?.Invoke();
                    }

                    bool exportErfolgreich = false;
                    // The delegate takes precedence; without it the built-in path runs only when
                    // FactoryWk is set and CheckSQLConnection returns true. Every other case
                    // leaves exportErfolgreich false, and the exception below routes the run into
                    // the failure protocol.
                    if (request.RunAkteExport != null)
                    {
                        exportErfolgreich = request.RunAkteExport(conn, listMandantExport, f);
                    }
                    else if (request.FactoryWk != null)
                    {
                        var akte = new AKTE.AktedatenInDataCube(listMandantExport, f);
                        if (akte.CheckSQLConnection())
                        {
                            // Target tables are prepared through Sql_Helper.ClearTablesForAkte
                            // before DatenInDataCube writes the data.
                            PrepareDatabaseBeforeExportHeadless(conn, f, request.FactoryWk, listMandantExport);
                            akte.DatenInDataCube(null);
                            exportErfolgreich = true;
                        }
                    }

                    if (!exportErfolgreich)
                    {
                        throw new InvalidOperationException("AKTE-Export konnte nicht ausgefuehrt werden.");
                    }

                    // Automatik-Flags restore
                    f.Chk_Auto_SslZkd = chk_Auto_Sslzkd;
                    f.Chk_Auto_Kost1 = chk_Auto_Kost1;
                    f.Chk_Auto_Kost2 = chk_Auto_Kost2;
                    f.Chk_Auto_Op_Debitoren = chk_Auto_OPDebi;
                    f.Chk_Auto_Op_Kreditoren = chk_Auto_OPKredi;
                    f.Chk_Auto_Ausgez_Debitoren = chk_Auto_AuszDebi;
                    f.Chk_Auto_Ausgez_Kreditoren = chk_Auto_AuszKredi;

                    logAction.End = DateTime.Now;
                    logAction.Dauer = (logAction.End - logAction.Start).ToString(@"hh\:mm\:ss\:fff");
                    listLogs.Clear();
                    listLogs.Add(logAction);
                    Aktion = "erfolgreich";
                    // The flush comes before the "erfolgreich" entry; Dauer now spans the whole
                    // run from the first timestamp.
                    Sql_Helper.Protocol_TabelleBefuellt_Flush(conn);
                    Sql_Helper.Protocol_ActionRun(listLogs, conn, DLongName, DLongName2, Profil, Aktion, f);
                    akteExportErfolgreich = true;
                }
                catch (Exception exc)
                {
                    // Every failure in the export block ends up here, including the exception
                    // thrown for an unsuccessful export. The flush sits in its own try so that an
                    // error there does not replace the original one, and a "fehlgeschlagen" entry
                    // is then written.
                    ErrorLogger.Log(
                        request.Mode == DataCubeRunMode.Automatik
                            ? "Automatiklauf fehlgeschlagen"
                            : "Aktion fehlgeschlagen",
                        exc);
                    try
                    {
                        Sql_Helper.Protocol_TabelleBefuellt_Flush(conn);
                    }
                    catch
                    {
                        // keep original error
                    }

                    logAction.End = DateTime.Now;
                    logAction.Dauer = (logAction.End - logAction.Start).ToString(@"hh\:mm\:ss\:fff");
                    listLogs.Clear();
                    listLogs.Add(logAction);
                    Aktion = "fehlgeschlagen";
                    Sql_Helper.Protocol_ActionRun(listLogs, conn, DLongName, DLongName2, Profil, Aktion, f);
                }

                // ShowRunFinished is called only after success; a failure is reported only through
                // the error log and the protocol.
                if (akteExportErfolgreich)
                {
                    ErrorLogger.Log("Datenimport abgeschlossen");
                    request.ShowRunFinished?.Invoke();
                }
            }

            // Reached after a success or a handled failure; the early returns above do their own
            // subset of this cleanup.
            request.RefreshStatistics?.Invoke();
            request.AfterRunUiState?.Invoke();
            request.SetCursorDefault?.Invoke();
        }

        /// <summary>
        /// Decodes the credentials stored in faktoren and loads the clients with their fiscal years
        /// for the export list. It can rebuild the factory's two year-ID lists and then calls
        /// ClearTablesForAkte once per Kanzlei found. As a side effect faktoren.OrgIdName is left
        /// at the key of the last Kanzlei enumerated.
        /// </summary>
        private static void PrepareDatabaseBeforeExportHeadless(
            SqlConnection conn,
            Faktoren faktoren,
            Factory_WK factory_WK,
            List<int> listMandantExport)
        {
            string server = Profile.Base64Decode(faktoren.SqlServer);
            string profileDb = Profile.Base64Decode(faktoren.SqlDbo);
            string user = Profile.Base64Decode(faktoren.SqlUser);
            string pw = Profile.Base64Decode(faktoren.SqlPassword);

            AKTE.AktedatenInDataCube dataCube = new AKTE.AktedatenInDataCube(listMandantExport, faktoren);
            dataCube.CheckSQLConnection();
            List<MandantWJ> ltJahre = dataCube.MandantenMitWJ(listMandantExport).ToList();

            // Only value 1 clears and rebuilds the year lists; otherwise ClearTablesForAkte
            // receives whatever the lists held before this call.
            if (faktoren.Cbx_Sql_Aktualisieren == 1)
            {
                Logs logAction = new Logs();
                List<Logs> listLogs = new List<Logs>();
                logAction.ApplicationRun = "automatic";
                logAction.Start = DateTime.Now;
                factory_WK.Liste_Jahre_ID.Clear();
                factory_WK.Liste_Jahre_Ausgezifferte.Clear();

                foreach (int mdtNummer in listMandantExport)
                {
                    // All Kanzleien: the prefix is the MandBez of the first fiscal-year row of the
                    // client. IDs run from AlterWjMax minus AnzahlVorjahre to AlterWjMax
                    // inclusive; with AnzahlVorjahre 2 and AlterWjMax Y that gives IDs for Y-2,
                    // Y-1 and Y, each as prefix_number_01.01.year-31.12.year. This comparison uses
                    // ==, so it is case-sensitive, unlike the checks in Execute.
                    if (faktoren.OrgIdName == FormMain.AlleKanzleien)
                    {
                        if (ltJahre.Where(k => k.MandNr == mdtNummer).Any())
                        {
                            for (int Jahre = faktoren.AlterWjMax - faktoren.AnzahlVorjahre; Jahre <= faktoren.AlterWjMax; Jahre++)
                            {
                                factory_WK.Liste_Jahre_ID.Add(
                                    ltJahre.Where(k => k.MandNr == mdtNummer).First().MandBez + "_" +
                                    mdtNummer + "_01.01." + Jahre + "-31.12." + Jahre);
                            }
                        }

                        if (ltJahre.Where(k => k.MandNr == mdtNummer).Any())
                        {
                            // Same format, but the span comes from AnzahlVorjahre_Ausgezifferte; a
                            // negative span adds no IDs.
                            for (int Jahre = faktoren.AlterWjMax - faktoren.AnzahlVorjahre_Ausgezifferte; Jahre <= faktoren.AlterWjMax; Jahre++)
                            {
                                factory_WK.Liste_Jahre_Ausgezifferte.Add(
                                    ltJahre.Where(k => k.MandNr == mdtNummer).First().MandBez + "_" +
                                    mdtNummer + "_01.01." + Jahre + "-31.12." + Jahre);
                            }
                        }
                    }
                    else
                    {
                        // Single Kanzlei: a client counts only if one of its rows has MandBez
                        // exactly equal to OrgIdName, which is then used as the prefix.
                        if (ltJahre.Where(k => k.MandNr == mdtNummer && k.MandBez == faktoren.OrgIdName).Any())
                        {
                            for (int Jahre = faktoren.AlterWjMax - faktoren.AnzahlVorjahre; Jahre <= faktoren.AlterWjMax; Jahre++)
                            {
                                factory_WK.Liste_Jahre_ID.Add(
                                    faktoren.OrgIdName + "_" + mdtNummer + "_01.01." + Jahre + "-31.12." + Jahre);
                            }
                        }

                        if (ltJahre.Where(k => k.MandNr == mdtNummer && k.MandBez == faktoren.OrgIdName).Any())
                        {
                            for (int Jahre = faktoren.AlterWjMax - faktoren.AnzahlVorjahre_Ausgezifferte; Jahre <= faktoren.AlterWjMax; Jahre++)
                            {
                                factory_WK.Liste_Jahre_Ausgezifferte.Add(
                                    faktoren.OrgIdName + "_" + mdtNummer + "_01.01." + Jahre + "-31.12." + Jahre);
                            }
                        }
                    }
                }

                // The "ClearTable" entry is written only when the lists were rebuilt, and its
                // Dauer covers only the list building.
                logAction.End = DateTime.Now;
                logAction.Dauer = (logAction.End - logAction.Start).ToString(@"hh\:mm\:ss\:fff");
                string DLongName = "ClearTable";
                string DLongName2 = faktoren.OrgIdName;
                string Profil = "-";
                string Aktion = "deleteArray";
                listLogs.Add(logAction);
                Sql_Helper.Protocol_schreiben(listLogs, conn, DLongName, DLongName2, Profil, Aktion);
            }

            // Groups the clients by MandBez; each group's client numbers go to ClearTablesForAkte
            // together with the full export list and both year lists.
            Dictionary<string, int[]> dictKanzleien = ltJahre.GroupBy(mwj => mwj.MandBez).ToDictionary(g => g.Key, g => g.Select(s => s.MandNr).ToArray());
            foreach (var item in dictKanzleien)
            {
                // OrgIdName is overwritten for each group so that ClearTablesForAkte sees the
                // current Kanzlei in faktoren.
                faktoren.OrgIdName = item.Key;
                Sql_Helper.ClearTablesForAkte(
                    listMandantExport,
                    item.Value,
                    item.Key,
                    factory_WK.Liste_Jahre_ID,
                    factory_WK.Liste_Jahre_Ausgezifferte,
                    faktoren,
                    server,
                    user,
                    pw,
                    profileDb);
            }
        }

    }
}
