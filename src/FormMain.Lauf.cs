/*
 * Runs one complete data refresh into the selected SQL Server database, driven by the form's
 * controls. Action_Run_Intern reads the settings into the shared faktoren field and opens a
 * connection. It picks the clients for the run, either all or active ones, or only those inside
 * the from-to ranges of a grid. It checks the controlling schema, then calls
 * Prepare_Database_BeforeExport to clear tables and loads each client's fiscal years, then the
 * one-off and Kanzlei steps. It then runs the controlling export in three phases behind one
 * progress bar, writes the run protocol and re-enables the UI. listMandantExport, factory_WK's
 * year lists and the _ctrl fields are shared state that must be set in this order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Clears the status labels, then clears tables for the selected clients. Only when
        /// faktoren.Cbx_Sql_Aktualisieren is exactly 1 does it first rebuild factory_WK's two year
        /// lists: it empties them, calls Clear_ID_WirtschaftsJahreMandant once per client and logs
        /// how long that took. For any other value the lists are passed on to
        /// Clear_Tables_Before_Export with whatever they hold at that moment. Because it is
        /// virtual, a subclass can replace the whole preparation step.
        /// </summary>
        protected virtual void Prepare_Database_BeforeExport(SqlConnection conn,
            List<int> listMandantExport, Parameter.Faktoren faktoren)
        {
            Ts_Status_Lbl_1.Text = string.Empty;
            Ts_Status_Lbl_2.Text = string.Empty;
            UiHelper.Aktualisieren();

            var sqlServerAddress = Ts_Sql_Server.Text;
            var sqlDatabase = Ts_Txt_SqlDB.Text;
            var sqlUser = Ts_Sql_User.Text;
            var sqlUserPassword = SqlUserPassword;

            // The list holds exactly one entry built from faktoren.OrgIdName, so the loop further
            // down runs once and writes that same name back into faktoren.
            var mwjList = new List<MandantWJ> { new MandantWJ { MandBez = faktoren.OrgIdName } };

            #region logfiles

            if (faktoren.Cbx_Sql_Aktualisieren == 1)
            {
                Parameter.Logs logActionRun = new Parameter.Logs();
                List<Parameter.Logs> logActionRunList = new List<Parameter.Logs>();

                logActionRun.ApplicationRun = "onpremise";
                logActionRun.Start = DateTime.Now;

                // Both lists are emptied before the per-client calls, so entries from an earlier
                // run are not handed to Clear_Tables_Before_Export.
                factory_WK.Liste_Jahre_ID.Clear();
                factory_WK.Liste_Jahre_Ausgezifferte.Clear();
                Ts_Status_Lbl_2.Text = "Updatevorbereitung";
                UiHelper.Aktualisieren();
                foreach (var x in listMandantExport)
                {
                    factory_WK.Clear_ID_WirtschaftsJahreMandant(faktoren, x);
                }
                logActionRun.End = DateTime.Now;
                // The custom format prints the time components only. For example, 1 minute 5.25
                // seconds becomes 00:01:05:250. Whole days are not shown, because hh is the hour
                // component from 0 to 23.
                logActionRun.Dauer = (logActionRun.End - logActionRun.Start).ToString("hh\\:mm\\:ss\\:fff");

                var sqlCommand_ = "ClearTable";
                var wkMandant = faktoren.OrgIdName;
                var wkMandant_2 = "-";
                var sqlCommand_2 = "deleteArray";
                logActionRunList.Add(logActionRun);
                // The fixed strings label this protocol entry as the table-clearing step. The list
                // holds only this one timing record.
                Parameter.Sql_Helper.Protocol_schreiben(logActionRunList, conn, sqlCommand_,
                    wkMandant, wkMandant_2, sqlCommand_2);
            }
            #endregion

            Ts_Status_Lbl_1.Text = "Datenbank vorbereiten";
            UiHelper.Aktualisieren();
            foreach (var item in mwjList)
            {
                faktoren.OrgIdName = item.MandBez;
                // The connection data is passed as separate strings, not as the conn object this
                // method received.
                Parameter.Sql_Helper.Clear_Tables_Before_Export(listMandantExport, factory_WK.Liste_Jahre_ID,
                    factory_WK.Liste_Jahre_Ausgezifferte, faktoren, sqlServerAddress, sqlUser, sqlUserPassword,
                    sqlDatabase);
            }
            // Resets the status text to the last write date of the program file in the startup
            // folder. The same text is set again at each later status reset.
            Ts_Status_Lbl_1.Text = "Stand: " + File.GetLastWriteTime(Path.Combine(Application.StartupPath, "datacube.exe".ToLower())).ToShortDateString();
        }

        /// <summary>
        /// Main refresh entry. It has three exit paths inside a usable connection. If no clients
        /// are selected it logs and returns. If the controlling schema has a problem it logs and
        /// returns. Otherwise it runs the full load and the controlling export. All three paths
        /// flush the table protocol and re-enable the disabled controls. If IsDatabaseCube is
        /// false, only a message is shown. If the connection is not usable, nothing else happens
        /// and no message appears.
        /// </summary>
        protected void Action_Run_Intern()
        {
            SqlConnection connection = new SqlConnection();
            if (IsDatabaseCube)
            {
                Cursor = Cursors.WaitCursor;

                var sqlServerAddress = Ts_Sql_Server.Text;
                var sqlDatabase = Ts_Txt_SqlDB.Text;
                var sqlUser = Ts_Sql_User.Text;
                var sqlUserPassword = SqlUserPassword;

                // faktoren is a field that is created fresh for each run. Every later step reads
                // and changes this one instance, including client number, year range and export
                // flags.
                faktoren = new Parameter.Faktoren();
                Action_FaktorenErmitteln(faktoren);

                #region logfiles

                var logActionRun = new Parameter.Logs();
                var logActionRunList = new List<Parameter.Logs>();

                // Start and End are set right after each other, so the first logged duration is
                // close to zero. The same object is reused at the end, where End is set again so
                // that Dauer covers the whole run.
                logActionRun.Start = DateTime.Now;
                logActionRun.ApplicationRun = "onpremise";
                logActionRun.End = DateTime.Now;
                var logRunStart = new TimeSpan();
                logRunStart = logActionRun.End - logActionRun.Start;
                logActionRun.Dauer = logRunStart.ToString("hh\\:mm\\:ss\\:fff");
                logActionRunList.Add(logActionRun);

                #endregion

                // The helper returns the connection and reports through brauchbar whether it can
                // be used. The using block disposes the connection on every return below.
                using (connection = Parameter.Sql_Helper.ErstelleVerbindung_Datenbank(sqlServerAddress, sqlDatabase,
                    sqlUser, sqlUserPassword, out var brauchbar))
                {
                    if (brauchbar)
                    {
                        var orgId = faktoren.OrgId;
                        var orgIdName = faktoren.OrgIdName;
                        var profil = faktoren.ProfileFile;
                        // The second protocol value marks the run state: "start" here, then
                        // "Beendet" on early exits, and the final status text on the normal path.
                        var wkMandant_2 = "start";

                        Parameter.Sql_Helper.Protocol_ActionRun(logActionRunList, connection, orgId, orgIdName, profil,
                            wkMandant_2, faktoren);
                        // The table-fill protocol started here is flushed on each of the three
                        // return paths: the no-client exit, the schema-problem exit and the normal
                        // end.
                        Parameter.Sql_Helper.Protocol_TabelleBefuellt_Start(orgIdName);
                        wkMandant_2 = string.Empty;
                        // The start entry has been written. The list is emptied so that only the
                        // final record is added to it later.
                        logActionRunList.Clear();
                        logActionRunList = new List<Parameter.Logs>();

                        // Locks the run. Help, the run button and the update checkbox stay
                        // disabled until one of the exit paths turns them back on.
                        _laufSperreAktiv = true;
                        Ts_Main_Help.Enabled = false;
                        Ts_Btn_Main_Run_Action.Enabled = false;
                        Ts_Btn_Main_Run_Action.BackColor = Color.Empty;
                        Ts_Cbx_Sql_Aktualisieren.Enabled = false;
                        Tc_Bereiche.SelectedTab = TpBereichMandanten;
                        SQL_NeuesDashboard();
                        UiHelper.Aktualisieren();

                        // Snapshot of the export flags. The fiscal-year loop switches most of them
                        // off for earlier years, so jj 0 of each client and the end of the run
                        // restore them from these copies.
                        var chk_auto_mandant = faktoren.Chk_Auto_Mandant;
                        var chk_auto_sslzkd = faktoren.Chk_Auto_SslZkd;
                        var chk_auto_kost1 = faktoren.Chk_Auto_Kost1;
                        var chk_auto_kost2 = faktoren.Chk_Auto_Kost2;
                        var controllingAktiv = faktoren.ControllingWerteExportAktiv;
                        var chk_kost1bewegungen = faktoren.Chk_Kost1_Bewegungen;
                        var chk_kost2bewegungen = faktoren.Chk_Kost2_Bewegungen;
                        var chk_auto_personal = faktoren.Chk_Auto_Personal;
                        var chk_lohn_lohnbewegung = faktoren.Chk_Lohn_Lohnbewegung;
                        var chk_lohn_lohnkonten = faktoren.Chk_Lohn_Lohnkonten;
                        var chk_lohn_lohnstatus = faktoren.Chk_Lohn_LohnStatus;
                        var chk_auto_op_deb = faktoren.Chk_Auto_Op_Debitoren;
                        var chk_auto_op_kre = faktoren.Chk_Auto_Op_Kreditoren;
                        var chk_auto_ausgez_deb = faktoren.Chk_Auto_Ausgez_Debitoren;
                        var chk_auto_ausgez_kre = faktoren.Chk_Auto_Ausgez_Kreditoren;
                        var vorjahre_lohndaten = faktoren.Lohn_AnzahlVorjahre;
                        var juengstes_jahr = faktoren.Lohn_JuengstesJahr;

                        // The field starts as an empty list. In the all or active modes it is then
                        // replaced by the factory's own list object, not by a copy.
                        listMandantExport = new List<int>();
                        var anzVorjahre = 0;

                        TStrip_SQL_Main.Enabled = false;
                        Grp_WK.Enabled = false;

                        // With this option checked, no range check takes place.
                        // Cbx_AktiveMandanten 0 selects all clients, and any other value selects
                        // only the active ones.
                        if (Opt_Automatik_Mandanten_Alle.Checked) //Alle
                        {
                            if (faktoren.Cbx_AktiveMandanten == 0) //alle
                            {
                                listMandantExport = factory_WK.List_Mandanten_Alle;
                            }
                            else //aktive
                            {
                                listMandantExport = factory_WK.List_Mandanten_Aktive;
                            }
                        }
                        else
                        {
                            Ts_Status_Lbl_2.Text = "Intervallprüfung";
                            UiHelper.Aktualisieren();

                            // Used as a set of candidate client numbers. The value is always 0 and
                            // only the keys are read. ContainsKey skips duplicate numbers.
                            dictIntervallMandantAlle = new Dictionary<long, int>();
                            if (faktoren.Cbx_AktiveMandanten == 0) //alle
                            {
                                foreach (var mandant in factory_WK.List_Mandanten_Alle)
                                {
                                    if (!dictIntervallMandantAlle.ContainsKey(mandant))
                                    {
                                        dictIntervallMandantAlle.Add(mandant, 0);
                                    }
                                }

                                dictIntervallMandantExport = new Dictionary<long, int>();
                                long von = 0;
                                long bis = 0;
                                // The loop stops before the grid's last row. A row only counts
                                // when both its from cell and its to cell are non-null.
                                for (var i = 0; i < dgv_WK_Mandanten_VonBis.RowCount - 1; i++)
                                {
                                    //eintrag von bis ist vorhanden
                                    if (dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value != null &
                                        dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value != null)
                                    {
                                        // Convert.ToInt64 throws a FormatException if a cell holds
                                        // text that is not a number, and the run then stops here.
                                        von = Convert.ToInt64(dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value);
                                        bis = Convert.ToInt64(dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value);
                                        // Walks every number from von to bis, both included. If
                                        // von is greater than bis, nothing is added. Example: rows
                                        // 100-105 and 103-110 with candidates 100, 104 and 108
                                        // give 100→0, 104→0 and 108→1. Numbers that are not
                                        // candidates are ignored.
                                        for (var j = von;; j++)
                                        {
                                            if (j > bis)
                                            {
                                                break;
                                            }

                                            if (dictIntervallMandantAlle.ContainsKey(j) &&
                                                !dictIntervallMandantExport.ContainsKey(j))
                                            {
                                                // The stored value is the index of the first grid
                                                // row that covers the number. A later overlapping
                                                // row does not overwrite it.
                                                dictIntervallMandantExport.Add(j, i);
                                            }
                                        }
                                    }
                                }
                                //aktuell Mandanten in Liste hübsch sortiert
                                foreach (var mandant in factory_WK.List_Mandanten_Alle)
                                {
                                    // The export list follows the order of the factory list, not
                                    // the order of the grid rows.
                                    if (dictIntervallMandantExport.ContainsKey(mandant))
                                    {
                                        listMandantExport.Add(mandant);
                                    }
                                }

                            }
                            else // nur aktive Mandanten
                            {
                                // Same range logic as the all-clients branch above, but the
                                // candidates and the final order come from the active-client list.
                                foreach (var mandant in factory_WK.List_Mandanten_Aktive)
                                {
                                    if (!dictIntervallMandantAlle.ContainsKey(mandant))
                                    {
                                        dictIntervallMandantAlle.Add(mandant, 0);
                                    }
                                }

                                dictIntervallMandantExport = new Dictionary<long, int>();
                                long von = 0;
                                long bis = 0;
                                for (var i = 0; i < dgv_WK_Mandanten_VonBis.RowCount - 1; i++)
                                {
                                    //eintrag von bis ist vorhanden
                                    if (dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value != null &
                                        dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value != null)
                                    {
                                        von = Convert.ToInt64(dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value);
                                        bis = Convert.ToInt64(dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value);
                                        for (var j = von; ; j++)
                                        {
                                            if (j > bis)
                                            {
                                                break;
                                            }

                                            if (dictIntervallMandantAlle.ContainsKey(j) &&
                                                !dictIntervallMandantExport.ContainsKey(j))
                                            {
                                                dictIntervallMandantExport.Add(j, i);
                                            }
                                        }
                                    }
                                }
                                //aktuell Mandanten in Liste hübsch sortiert
                                foreach (var mandant in factory_WK.List_Mandanten_Aktive)
                                {
                                    if (dictIntervallMandantExport.ContainsKey(mandant))
                                    {
                                        listMandantExport.Add(mandant);
                                    }
                                }

                            }

                            Ts_Status_Lbl_2.Text = string.Empty;
                            UiHelper.Aktualisieren();
                        }

                        // Also reached in all/active mode when the factory list is empty. The run
                        // ends with a note, a protocol entry and the UI turned back on.
                        if (listMandantExport != null && listMandantExport.Count == 0)
                        {
                            MessageBox.Show(@"Es wurden keine Mandanten ausgewählt.", @"Hinweis");

                            #region logfiles

                            // orgId is overwritten so that the protocol records why the run ended.
                            orgId = "keine Mandanten ausgewählt";
                            wkMandant_2 = "Beendet";

                            logActionRunList.Add(logActionRun);
                            Parameter.Sql_Helper.Protocol_schreiben(logActionRunList, connection, orgId,
                                orgIdName, profil, wkMandant_2);

                            #endregion

                            Parameter.Sql_Helper.Protocol_TabelleBefuellt_Flush(connection);
                            Statistik_Datenbank(new Parameter.WkMsSQL());
                            TStrip_SQL_Main.Enabled = true;
                            Grp_WK.Enabled = true;
                            Ts_Main_Help.Enabled = true;
                            Ts_Btn_Main_Run_Action.Enabled = true;
                            Ts_Btn_Main_Run_Action.BackColor = Color.LightGreen;
                            Ts_Cbx_Sql_Aktualisieren.Enabled = true;
                            Ts_Status_Lbl_2.Text = string.Empty;
                            Ts_Status_Lbl_3.Text = string.Empty;
                            UiHelper.Aktualisieren();

                            return;
                        }

                        #region ACHTUNG: vor dem Export > muss das Schema sein Konsistent sein (Controlling Export)

                        // The schema is checked before Prepare_Database_BeforeExport and before
                        // any load runs. A reported problem therefore ends the run before tables
                        // are cleared.
                        if (controllingAktiv)
                        {
                            if (TelroVo.DataCube.WkSoftware.Controlling.ControllingSchemaValidator
                                .TryFindeSchemaProblem(faktoren, out var msg))
                            {
                                // The wait cursor is reset before the warning so the user is not
                                // left with a busy pointer.
                                Cursor = Cursors.Default;

                                MessageBox.Show(
                                    msg,
                                    @"DORRINEX",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);

                                #region logfiles

                                Parameter.Sql_Helper.Protocol_TabelleBefuellt_Flush(connection);

                                var wkMandant_3 = "Beendet";

                                logActionRunList.Add(logActionRun);
                                // Records the early end with the status "Beendet", using the same
                                // protocol call as the start entry.
                                Parameter.Sql_Helper.Protocol_ActionRun(logActionRunList, connection, orgId,
                                    orgIdName, profil, wkMandant_3, faktoren);
                                logActionRunList.Clear();
                                #endregion

                                TStrip_SQL_Main.Enabled = true;
                                Grp_WK.Enabled = true;
                                Ts_Main_Help.Enabled = true;
                                Ts_Btn_Main_Run_Action.Enabled = true;
                                Ts_Btn_Main_Run_Action.BackColor = Color.LightGreen;
                                Ts_Cbx_Sql_Aktualisieren.Enabled = true;
                                Ts_Status_Lbl_2.Text = string.Empty;
                                Ts_Status_Lbl_3.Text = string.Empty;
                                UiHelper.Aktualisieren();
                                return;
                            }
                        }

                        #endregion

                        #region Schema/Prepare

                        // Has to come after client selection, because it clears tables for exactly
                        // the clients in listMandantExport.
                        Prepare_Database_BeforeExport(connection, listMandantExport, faktoren);

                        #endregion

                        // The WkDatenbank entry is written once before the loads. At the end it is
                        // rewritten after the old entries for this OrgIdName are removed.
                        Parameter.Sql_Helper.Insert_WkDatenbank(faktoren, sqlServerAddress, sqlDatabase,
                            sqlUser, sqlUserPassword);
                        UiHelper.Aktualisieren();

                        #region Daten holen 

                        // For each client, the factory's year list is emptied and then refilled
                        // through WirtschaftsJahreMandant. Its count is read after that call, and
                        // clients without entries are skipped.
                        foreach (var item in listMandantExport)
                        {
                            faktoren.MandantNummer = item;
                            factory_WK.Liste_Wirtschaftsjahre_String.Clear();
                            factory_WK.WirtschaftsJahreMandant(faktoren);
                            if (factory_WK.Liste_Wirtschaftsjahre_String.Count > 0)
                            {
                                // Years jj from 0 to anzVorjahre, both included, are processed,
                                // but only as far as the year list reaches. Example: a setting of
                                // 2 with five entries processes three years. With two entries,
                                // only jj 0 and 1 are processed. A non-numeric textbox value makes
                                // Convert.ToInt32 throw.
                                anzVorjahre = Convert.ToInt32(Txt_VorJahre_Fibu.Text);
                                for (var jj = 0; jj <= anzVorjahre; jj++)
                                {
                                    if (jj <= factory_WK.Liste_Wirtschaftsjahre_String.Count - 1)
                                    {
                                        // Each entry is split at '-' into a start part and an end
                                        // part. An entry like "A - B" gives "A " and " B", which
                                        // are trimmed and parsed with DateTime.Parse.
                                        var datesplit =
                                            factory_WK.Liste_Wirtschaftsjahre_String[jj].Trim().Split('-');
                                        faktoren.JahrVon = DateTime.Parse(datesplit[0].TrimEnd());
                                        faktoren.JahrBis = DateTime.Parse(datesplit[1].TrimStart());
                                        UiHelper.Aktualisieren();

                                        // jj 0 gets the full saved flag set back. This is needed
                                        // because the previous client's later years switched the
                                        // flags off on the shared faktoren.
                                        if (jj == 0)
                                        {
                                            faktoren.Chk_Auto_Mandant = chk_auto_mandant;
                                            faktoren.Chk_Auto_SslZkd = chk_auto_sslzkd;
                                            faktoren.Chk_Auto_Kost1 = chk_auto_kost1;
                                            faktoren.Chk_Auto_Kost2 = chk_auto_kost2;

                                            faktoren.Chk_Kost1_Bewegungen = chk_kost1bewegungen;
                                            faktoren.Chk_Kost2_Bewegungen = chk_kost2bewegungen;

                                            faktoren.Chk_Auto_Personal = chk_auto_personal;
                                            faktoren.Chk_Lohn_Lohnbewegung = chk_lohn_lohnbewegung;
                                            faktoren.Chk_Lohn_Lohnkonten = chk_lohn_lohnkonten;
                                            faktoren.Chk_Lohn_LohnStatus = chk_lohn_lohnstatus;

                                            faktoren.Chk_Auto_Op_Debitoren = chk_auto_op_deb;
                                            faktoren.Chk_Auto_Op_Kreditoren = chk_auto_op_kre;
                                            faktoren.Chk_Auto_Ausgez_Debitoren = chk_auto_ausgez_deb;
                                            faktoren.Chk_Auto_Ausgez_Kreditoren = chk_auto_ausgez_kre;
                                        }
                                        else
                                        {
                                            // Earlier years load only the cleared-items data.
                                            // Chk_Kost1_Bewegungen and Chk_Kost2_Bewegungen are
                                            // not touched here, so they keep their jj 0 values.
                                            faktoren.Chk_Auto_Mandant = (false);

                                            faktoren.Chk_Auto_SslZkd = (false);
                                            faktoren.Chk_Auto_Kost1 = (false);
                                            faktoren.Chk_Auto_Kost2 = (false);

                                            faktoren.Chk_Auto_Personal = (false);
                                            faktoren.Chk_Lohn_Lohnbewegung = (false);
                                            faktoren.Chk_Lohn_Lohnkonten = (false);
                                            faktoren.Chk_Lohn_LohnStatus = (false);

                                            faktoren.Chk_Auto_Op_Debitoren = (false);
                                            faktoren.Chk_Auto_Op_Kreditoren = (false);
                                            if (faktoren.Chk_Auto_Ausgez_Debitoren)
                                            {
                                                // Example with AnzahlVorjahre_Ausgezifferte 1 and
                                                // three earlier years: jj 1 keeps the flag on, and
                                                // jj 2 sets it off. jj 3 then skips the check
                                                // because the flag is already false, and it stays
                                                // off until the next client's jj 0.
                                                if (jj <= faktoren.AnzahlVorjahre_Ausgezifferte)
                                                {
                                                    faktoren.Chk_Auto_Ausgez_Debitoren = (true);
                                                }
                                                else
                                                {
                                                    faktoren.Chk_Auto_Ausgez_Debitoren = (false);
                                                }
                                            }

                                            if (faktoren.Chk_Auto_Ausgez_Kreditoren)
                                            {
                                                if (jj <= faktoren.AnzahlVorjahre_Ausgezifferte)
                                                {
                                                    faktoren.Chk_Auto_Ausgez_Kreditoren = (true);
                                                }
                                                else
                                                {
                                                    faktoren.Chk_Auto_Ausgez_Kreditoren = (false);
                                                }
                                            }
                                        }

                                        #region Update der aktuellen Daten aus Kanzleiprogrammen

                                        // Each processed year writes the client number to the
                                        // status bar and to the error log.
                                        Ts_Status_Lbl_1.Text =
                                            @" Mandant " + faktoren.MandantNummer.ToString() + @" ";
                                        Parameter.ErrorLogger.Log(
                                            @" Mandant " + faktoren.MandantNummer.ToString());
                                        UiHelper.Aktualisieren();

                                        // Per-client, per-year load. It reads client number, year
                                        // range and flags from faktoren as set above.
                                        Action_Einzelabrufe(faktoren);

                                        #endregion
                                    }
                                }
                            }
                        }

                        #endregion

                        #region Einmal-Abruf

                        Ts_Status_Lbl_1.Text = @"Freie Felder";
                        Ts_Status_Lbl_2.Text = string.Empty;

                        UiHelper.Aktualisieren();

                        // Runs once after all clients. faktoren still holds the client number,
                        // year range and flags of the last processed year at this point.
                        Action_Einmalig(faktoren);

                        Ts_Status_Lbl_1.Text = "Stand: " + File.GetLastWriteTime(Path.Combine(Application.StartupPath, "datacube.exe".ToLower())).ToShortDateString();
                        Ts_Status_Lbl_2.Text = string.Empty;
                        UiHelper.Aktualisieren();

                        Ts_Status_Lbl_1.Text = "Stand: " + File.GetLastWriteTime(Path.Combine(Application.StartupPath, "datacube.exe".ToLower())).ToShortDateString();
                        Ts_Status_Lbl_2.Text = string.Empty;
                        UiHelper.Aktualisieren();

                        #endregion

                        #region kanzlei (immer zuletzt)

                        // Runs after all other loads, and only when the Kanzlei flag or the Elster
                        // flag is set.
                        if (faktoren.Chk_Auto_Kanzlei || faktoren.Chk_Tax_Elster)
                        {
                            Ts_Status_Lbl_1.Text = "Stand: " + File.GetLastWriteTime(Path.Combine(Application.StartupPath, "datacube.exe".ToLower())).ToShortDateString();
                            Ts_Status_Lbl_2.Text = string.Empty;
                            UiHelper.Aktualisieren();
                            Action_Kanzlei(faktoren);
                        }

                        Ts_Status_Lbl_1.Text = "Stand: " + File.GetLastWriteTime(Path.Combine(Application.StartupPath, "datacube.exe".ToLower())).ToShortDateString();
                        Ts_Status_Lbl_2.Text = string.Empty;
                        UiHelper.Aktualisieren();

                        #endregion

                        #region logfiles

                        // Removes the WkDatenbank entries for this OrgIdName before inserting
                        // again, so the stored row reflects the state after the run.
                        Parameter.Sql_Helper.ClearTable_Initial_Values_OrgIdName(connection, "WkDatenbank",
                            faktoren.OrgIdName, true);

                        Parameter.Sql_Helper.Insert_WkDatenbank(faktoren, sqlServerAddress,
                            sqlDatabase, sqlUser, sqlUserPassword);

                        #endregion

                        #region Abschluss-Protokoll

                        Ts_Status_Lbl_2.Text = "Logs";
                        UiHelper.Aktualisieren();

                        // End is taken now, so Dauer spans from the Start set when the run began
                        // up to here.
                        logActionRun.End = DateTime.Now;
                        logRunStart = new TimeSpan();
                        logRunStart = logActionRun.End - logActionRun.Start;
                        logActionRun.Dauer = logRunStart.ToString("hh\\:mm\\:ss\\:fff");
                        UiHelper.Aktualisieren();

                        logActionRunList.Add(logActionRun);
                        // Restores the flags the year loop changed, together with the payroll
                        // values. Chk_Auto_Mandant is not among them; it is set back only at each
                        // client's jj 0.
                        faktoren.Chk_Auto_SslZkd = (chk_auto_sslzkd);
                        faktoren.Chk_Auto_Kost1 = (chk_auto_kost1);
                        faktoren.Chk_Auto_Kost2 = (chk_auto_kost2);

                        faktoren.Chk_Kost1_Bewegungen = (chk_kost1bewegungen);
                        faktoren.Chk_Kost2_Bewegungen = (chk_kost2bewegungen);

                        faktoren.Chk_Auto_Personal = (chk_auto_personal);
                        faktoren.Chk_Lohn_Lohnbewegung = (chk_lohn_lohnbewegung);
                        faktoren.Chk_Lohn_Lohnkonten = (chk_lohn_lohnkonten);
                        faktoren.Chk_Lohn_LohnStatus = (chk_lohn_lohnstatus);

                        faktoren.Chk_Auto_Op_Debitoren = (chk_auto_op_deb);
                        faktoren.Chk_Auto_Op_Kreditoren = (chk_auto_op_kre);
                        faktoren.Chk_Auto_Ausgez_Debitoren = (chk_auto_ausgez_deb);
                        faktoren.Chk_Auto_Ausgez_Kreditoren = (chk_auto_ausgez_kre);
                        faktoren.Lohn_AnzahlVorjahre = (vorjahre_lohndaten);
                        faktoren.Lohn_JuengstesJahr = (juengstes_jahr);

                        #endregion

                        #region Controlling-Export
                        // These two flags and the summary text feed the final status text and the
                        // closing message.
                        var controllingHasError = false;
                        var controllingCanceled = false;
                        string _controllingInitiatorSummary_header = "";

                        if (controllingAktiv)
                        {
                            Ts_Status_Lbl_1.Text = "Controlling";
                            Ts_Status_Lbl_2.Text = string.Empty;

                            // The stopwatch, memory label and timer show how long the controlling
                            // export has been running. They are stopped and updated in the finally
                            // block.
                            _ctrlStopwatch.Restart();
                            _ctrlStopwatchLabel.Visible = true;
                            _ctrlStopwatchLabel.Text = FormatElapsed(TimeSpan.Zero);
                            _ctrlMemLabel.Visible = true;
                            _ctrlMemLabel.Text = FormatMemory(GetControllingMemoryBytes());
                            _ctrlMemNachlaufTicks = 0;
                            _ctrlStopwatchTimer.Start();

                            Ts_Status_Lbl_3.Visible = false;
                            Ts_Status_Lbl_2.AutoSize = true;

                            // One scale covers all three phases. 0–100 tracks per-client
                            // preparation, 100–950 the worker pool and 950–1000 the final flush.
                            _ctrlProgressBar.Maximum = 1000;
                            _ctrlProgressBar.Value = 0;
                            _ctrlProgressBar.Text = "Wird vorbereitet...";
                            _ctrlProgressBar.Visible = true;

                            // Both values come from DorrinexDebug.ini with 0 as the default. Any
                            // nonzero SerialPerClient counts as true.
                            var itemingMaxWorker =
                                Parameter.DorrinexIniAccess.GetKonfigurationsWert("DataCube", "MaxWorker",
                                    0, "DorrinexDebug.ini");
                            var itemingSerial =
                                Parameter.DorrinexIniAccess.GetKonfigurationsWert("DataCube", "SerialPerClient",
                                    0, "DorrinexDebug.ini") != 0;

                            // A new cancellation source is made for each export, and the running
                            // flag is set. The finally block resets both.
                            _ctrlCts = new CancellationTokenSource();
                            _ctrlExportRunning = true;

                            WkSoftware.Controlling.ControllingWerte.ControllingExportRun ctrlRun = null;
                            Exception controllingGrundschutzFehler = null;
                            // The count is used as the divisor for the preparation progress. The
                            // fallback 1 prevents a division by zero.
                            var gezaehlteMandantenGruppe = listMandantExport.Count > 0 ? listMandantExport.Count : 1;

                            try
                            {
                                // If this call throws, ctrlRun stays null. The finally block
                                // checks for that before reading any state from it.
                                ctrlRun = factory_WK.Controlling_BeginRun();

                                var runContexts =
                                    new List<WkSoftware.Controlling.ControllingWerte.MandantRunContext>();

                                var mandantenIdx = 0;
                                foreach (var item in listMandantExport)
                                {
                                    // Preparation stops at the first cancel request or run error.
                                    // The clients that remain are not prepared.
                                    if (_ctrlCts.IsCancellationRequested || ctrlRun.HasError)
                                    {
                                        break;
                                    }

                                    faktoren.MandantNummer = item;
                                    factory_WK.Liste_Wirtschaftsjahre_String.Clear();
                                    // Erstes WJ des Mandanten setzen
                                    factory_WK.WirtschaftsJahreMandant(faktoren);
                                    // Only the first entry of the year list is used here. A client
                                    // without entries keeps the JahrVon and JahrBis left over from
                                    // the previous client.
                                    if (factory_WK.Liste_Wirtschaftsjahre_String.Count > 0)
                                    {
                                        var datesplit = factory_WK.Liste_Wirtschaftsjahre_String[0].Trim().Split('-');
                                        faktoren.JahrVon = DateTime.Parse(datesplit[0].TrimEnd());
                                        faktoren.JahrBis = DateTime.Parse(datesplit[1].TrimStart());
                                    }

                                    Ts_Status_Lbl_2.Text = "Mandant " + item;
                                    UiHelper.Aktualisieren();

                                    // A null context means this client is not passed to the worker
                                    // pool, but it still moves the progress bar forward.
                                    var runCtx = Action_Controlling_Prepare(faktoren, ctrlRun);
                                    if (runCtx != null)
                                    {
                                        runContexts.Add(runCtx);
                                    }

                                    mandantenIdx++;
                                    // Example with three clients: 1/3·100 = 33.3 gives 33, then
                                    // 67, then 100. The clamps keep the value between 0 and 100.
                                    var stufe = (int) Math.Round(
                                        (double) mandantenIdx / gezaehlteMandantenGruppe * 100.0,
                                        MidpointRounding.AwayFromZero);
                                    if (stufe < 0)
                                    {
                                        stufe = 0;
                                    }

                                    if (stufe > 100)
                                    {
                                        stufe = 100;
                                    }

                                    _ctrlProgressBar.Value = stufe;
                                    UiHelper.Aktualisieren();
                                }

                                // Zero contexts clear the label, more than one shows the count,
                                // and exactly one keeps the last "Mandant" text.
                                if (runContexts.Count != 1)
                                {
                                    Ts_Status_Lbl_2.Text = runContexts.Count > 1 ? runContexts.Count + " Mandanten" : string.Empty;
                                    UiHelper.Aktualisieren();
                                }

                                // The worker pool runs only while no cancel, error or cancel state
                                // is set. The two callbacks update the status text and map the
                                // pool's 0–1 fraction onto 100–950. For example, 0.5 gives 100 +
                                // 425 = 525.
                                if (!_ctrlCts.IsCancellationRequested && !ctrlRun.HasError && !ctrlRun.Canceled)
                                {
                                    SetControllingStatus("Lese Controlling-Werte...");
                                    Cursor = Cursors.WaitCursor;
                                    UiHelper.Aktualisieren();
                                    factory_WK.Controlling_RunWorkerPool(ctrlRun, runContexts, _ctrlCts.Token, itemingMaxWorker,
                                        (msg) =>
                                        {
                                            SetControllingStatus(StripWorkerMemory(msg));
                                            UiHelper.Aktualisieren();
                                        },
                                        frac =>
                                        {
                                            var stufe = 100 + (int) Math.Round(frac * 850.0,
                                                MidpointRounding.AwayFromZero);
                                            if (stufe < 100)
                                            {
                                                stufe = 100;
                                            }

                                            if (stufe > 950)
                                            {
                                                stufe = 950;
                                            }

                                            _ctrlProgressBar.Value = stufe;
                                            UiHelper.Aktualisieren();
                                        },
                                        itemingSerial);
                                }

                                // The flush runs only if the pool finished without cancel or
                                // error. Its fraction maps onto 950–1000, so 0.4 gives 970. The
                                // saving callback sets _ctrlSavePhase during the save.
                                if (!_ctrlCts.IsCancellationRequested && !ctrlRun.HasError && !ctrlRun.Canceled)
                                {
                                    _ctrlProgressBar.Value = 950;
                                    UiHelper.Aktualisieren();
                                    factory_WK.Controlling_FlushRun(ctrlRun,
                                        msg =>
                                        {
                                            SetControllingStatus(StripWorkerMemory(msg));
                                            UiHelper.Aktualisieren();
                                        },
                                        saving => { _ctrlSavePhase = saving; },
                                        wf =>
                                        {
                                            var stufe = 950 + (int) Math.Round(wf * 50.0,
                                                MidpointRounding.AwayFromZero);
                                            if (stufe > 1000)
                                            {
                                                stufe = 1000;
                                            }

                                            _ctrlProgressBar.Value = stufe;
                                            UiHelper.Aktualisieren();
                                        });

                                    _ctrlProgressBar.Value = 1000;
                                }
                            }
                            catch (Exception internerController)
                            {
                                // Any exception from the controlling phase is logged and kept here
                                // instead of being rethrown. The protocol and UI re-enable below
                                // therefore still run.
                                Parameter.ErrorLogger.Log("Fehler in der Controlling-Phase: ", internerController);
                                controllingGrundschutzFehler = internerController;
                            }
                            finally
                            {
                                if (ctrlRun != null)
                                {
                                    // The error state and the summary text are read before the run
                                    // is disposed further down.
                                    controllingHasError = ctrlRun.HasError;
                                    _controllingInitiatorSummary_header = ctrlRun.BuildFehlerText(5);
                                    ctrlRun.LogFehler();
                                }

                                if (controllingGrundschutzFehler != null)
                                {
                                    controllingHasError = true;
                                    // An exception message is appended to the run's own error text
                                    // on a new line, or used alone if that text is empty.
                                    _controllingInitiatorSummary_header =
                                        string.IsNullOrEmpty(_controllingInitiatorSummary_header)
                                            ? controllingGrundschutzFehler.Message
                                            : _controllingInitiatorSummary_header + Environment.NewLine +
                                              controllingGrundschutzFehler.Message;
                                }

                                WkSoftware.Controlling.ControllingWerte.FlushTrace();
                                // The export counts as canceled if either the run reports it or
                                // the token was triggered.
                                controllingCanceled = (ctrlRun != null && ctrlRun.Canceled) ||
                                                      (_ctrlCts != null && _ctrlCts.IsCancellationRequested);
                                ctrlRun?.Dispose();

                                // Resets the shared controlling state so a later run starts clean.
                                // The stopwatch and memory labels remain visible and show the
                                // final values.
                                _ctrlExportRunning = false;
                                _ctrlSavePhase = false;
                                _ctrlCts?.Dispose();
                                _ctrlCts = null;
                                _ctrlProgressBar.Visible = false;
                                Ts_Status_Lbl_3.Text = string.Empty;
                                Ts_Status_Lbl_3.Spring = true;
                                Ts_Status_Lbl_3.Visible = true;
                                _ctrlStopwatch.Stop();
                                _ctrlStopwatchLabel.Text = FormatElapsed(_ctrlStopwatch.Elapsed);
                                _ctrlMemLabel.Text = FormatMemory(GetControllingMemoryBytes());
                            }
                        }
                        #endregion

                        #region Protocol
                        Parameter.Sql_Helper.Protocol_TabelleBefuellt_Flush(connection);
                        var status = "erfolgreich";
                        // An error takes precedence over a cancel. The status is "erfolgreich"
                        // only when neither occurred.
                        if (controllingHasError)
                        {
                            status = "Controlling fehlgeschlagen";
                        }
                        else if (controllingCanceled)
                        {
                            status = "Controlling abgebrochen";
                        }
                        Parameter.Sql_Helper.Protocol_ActionRun(logActionRunList, connection, orgId, orgIdName, profil,
                            status, faktoren);
                        logActionRunList.Clear();

                        Statistik_Datenbank(new Parameter.WkMsSQL());

                        TStrip_SQL_Main.Enabled = true;
                        Grp_WK.Enabled = true;
                        Ts_Main_Help.Enabled = true;
                        Ts_Btn_Main_Run_Action.Enabled = true;
                        Ts_Btn_Main_Run_Action.BackColor = Color.LightGreen;
                        Ts_Cbx_Sql_Aktualisieren.Enabled = true;
                        Ts_Status_Lbl_1.Text = "Stand: " + File.GetLastWriteTime(Path.Combine(Application.StartupPath, "datacube.exe".ToLower())).ToShortDateString();
                        Ts_Status_Lbl_2.Text = string.Empty;

                        this.Cursor = Cursors.Default;
                        UiHelper.Aktualisieren();
                        // In automatic test mode no closing message box is shown.
                        if (!IsDataCubeAutoTest())
                        {
                            if (controllingHasError)
                            {
                                MessageBox.Show(
                                    "Aktualisierung der Daten abgeschlossen.\r\n\r\n"
                                    + "ACHTUNG: Der Controlling-Export ist fehlgeschlagen und wurde vollständig zurückgerollt "
                                    + "- die Controlling-Tabellen enthalten weiterhin den Stand des vorherigen Laufs.\r\n\r\n"
                                    + (string.IsNullOrEmpty(_controllingInitiatorSummary_header) 
                                    ? "Einzelheiten stehen in der Protokolldatei:\r\n" + Parameter.ErrorLogger.LogFile
                                    : _controllingInitiatorSummary_header),
                                    @"Warnung",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            }
                            else if (controllingCanceled)
                            {
                                MessageBox.Show(
                                    "Aktualisierung der Daten abgeschlossen.\r\n\r\n"
                                    + @"Hinweis: Der Controlling-Export wurde abgebrochen - "
                                    + @"es wurden keine Controlling-Daten gespeichert.",
                                    @"Information",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show(@"Aktualisierung der Daten abgeschlossen", @"Information",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        #endregion

                        // Called only on this full path. The two early returns do not reach it.
                        ControllingStatusleisteZuruecksetzen();
                    }
                }
            }
            else
            {
                // Shown when no cube database is selected. No connection is opened in this case.
                MessageBox.Show(@"Keine DORRINEX-DataCube Datenbank ausgewählt.");
            }
        }

    }
}
