/*
 * Exports client data into the SQL database chosen on the form and clears the target tables before
 * the data is written. Action_Run opens the connection, writes a start protocol entry and locks
 * the form controls. It then works out the client numbers to export, either from the full or
 * active list or from the von/bis grid, and takes one of two paths. With IsDorrinex set it calls
 * Action_Einzelabrufe per client and fiscal year; otherwise it hands the clients to
 * AktedatenInDataCube. Both paths run Prepare_Database_BeforeExport first and share the form-level
 * faktoren object and the factory_WK year lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.ServiceProcess;
using System.Text.Json;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;
using TelroVo.DataCube.SBS;
using System.Text.Json.Serialization;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {

        #region Aktivieren Deaktivieren

        /// <summary>
        /// Runs one complete export from the form. Nothing happens unless IsDatabaseCube is set.
        /// When the helper reports the database as unreachable, the body inside the using block is
        /// skipped and no message is shown. Exits early with a message when the client selection is
        /// empty or, on the IsDorrinex path, when the prior-years box is not a number.
        /// </summary>
        private void Action_Run()
        {

            var conn = new SqlConnection();
            if (IsDatabaseCube)
            {
                /*Vorbereitung/Anzeige*/
                this.Cursor = Cursors.WaitCursor;
                // The connection settings are read once from the controls and passed on to every
                // helper call below, so later edits on the form do not affect a run already in
                // progress.
                string serverName = Txt_Sql_Server.Text;
                string dbName = Ts_Main_Txt_SqlDB.Text;
                string userName = Ts_Sql_User.Text;
                string userPassword = SqlUserPassword;
                /*Datenverabeitung*/
                faktoren = new Faktoren();
                Action_FaktorenErmitteln(faktoren);
                // l_start is used for both protocol entries. It is added to list_Start once for
                // the "start" entry and again before the "Beendet" or "erfolgreich" entry.
                Logs l_start = new Logs();
                List<Logs> list_Start = new List<Logs>();
                l_start.Start = DateTime.Now;
                l_start.ApplicationRun = "onpremise";
                l_start.End = DateTime.Now;
                TimeSpan span = new TimeSpan();
                span = l_start.End - l_start.Start;
                // Start and End are taken back to back, so the first logged duration is close to
                // zero. It is recalculated later, and only on the IsDorrinex path.
                l_start.Dauer = span.ToString(@"hh\:mm\:ss\:fff");
                list_Start.Add(l_start);
                bool bolCheckDB;
                // The using block reassigns conn to the helper's connection and disposes it when
                // the block ends. bolCheckDB reports whether that connection could be made.
                using (conn = Sql_Helper.ErstelleVerbindung_Datenbank(serverName, dbName, userName, userPassword, out bolCheckDB))
                {
                    if (bolCheckDB)
                    {
                        string strOrgId = faktoren.OrgId;
                        string strOrgIdName = faktoren.OrgIdName;
                        string profilname = faktoren.ProfileFile;
                        string application_status = "start";
                        // The "start" entry is written before any control is locked. A run that
                        // returns early therefore still leaves a start record in the protocol
                        // table.
                        Sql_Helper.Protocol_ActionRun(list_Start, conn, strOrgId, strOrgIdName, profilname, application_status, faktoren);
                        application_status = string.Empty;
                        list_Start.Clear();
                        list_Start = new List<Logs>();
                        // From here until one of the exits below, the toolbar, run button and
                        // login groups stay disabled. Every return path re-enables the same set of
                        // controls.
                        Ts_Main_Help.Enabled = false;
                        toolStrip_Profile.Enabled = false;
                        Ts_Btn_Main_Run_Action.Enabled = false;
                        Ts_Btn_Main_Run_Action.BackColor = Color.Empty;
                        Cbx_Sql_Aktualisieren.Enabled = false;
                        SQL_NeuesDashboard();
                        // DoEvents lets the disabled state and status labels repaint, because the
                        // whole export runs on the UI thread.
                        Application.DoEvents();
                        /*merken Einstellungen*/
                        bool merk_Chk_Auto_Mandant = faktoren.Chk_Auto_Mandant;
                        bool merk_Chk_Auto_SslZkd = faktoren.Chk_Auto_SslZkd;
                        bool merk_Chk_Auto_Kost1 = faktoren.Chk_Auto_Kost1;
                        bool merk_Chk_Auto_Kost2 = faktoren.Chk_Auto_Kost2;
                        bool merk_Chk_Kost1_Bewegungen = faktoren.Chk_Kost1_Bewegungen;
                        bool merk_Chk_Kost2_Bewegungen = faktoren.Chk_Kost2_Bewegungen;
                        bool merk_Chk_Auto_Personal = faktoren.Chk_Auto_Personal;
                        bool merk_Chk_Lohn_Lohnbewegung = faktoren.Chk_Lohn_Lohnbewegung;
                        bool merk_Chk_Lohn_Lohnkonten = faktoren.Chk_Lohn_Lohnkonten;
                        bool merk_Chk_Lohn_LohnStatus = faktoren.Chk_Lohn_LohnStatus;
                        bool merk_Chk_Auto_Op_Debitoren = faktoren.Chk_Auto_Op_Debitoren;
                        bool merk_Chk_Auto_Op_Kreditoren = faktoren.Chk_Auto_Op_Kreditoren;
                        bool merk_Chk_Auto_Ausgez_Debitoren = faktoren.Chk_Auto_Ausgez_Debitoren;
                        bool merk_Chk_Auto_Ausgez_Kreditoren = faktoren.Chk_Auto_Ausgez_Kreditoren;
                        int merk_lohn_AnzahlVorjahre = faktoren.Lohn_AnzahlVorjahre;
                        int merk_lohn_JuengstesJahr = faktoren.Lohn_JuengstesJahr;

                        // listMandantExport is a form field, reset for each run. The later steps
                        // and Prepare_Database_BeforeExport read the client numbers from it.
                        listMandantExport = new List<int> { };
                        int ZaehlerVJ = 0;

                        TStrip_SQL_Main.Enabled = false;
                        Grp_WK.Enabled = false;
                        Grp_SQL_Login.Enabled = false;
                        Grp_SQL_Dbo.Enabled = false;
                        Grp_SQL_DorrinexOrgId.Enabled = false;

                        // "All clients" mode. A Cbx_AktiveMandanten value of 0 takes every client
                        // number, and any other value takes only the active ones.
                        if (Opt_Automatik_Mandanten_Alle.Checked)
                        {
                            if (faktoren.Cbx_AktiveMandanten == 0)
                            {
                                listMandantExport = factory_WK.List_Mandanten_Alle;
                            }
                            else
                            {
                                listMandantExport = factory_WK.List_Mandanten_Aktive;
                            }
                            if (!IsDorrinex)
                            {
                                // Off the IsDorrinex path, choosing any combo entry other than the
                                // first narrows the list. Only numbers whose client KurzName
                                // equals the selected text are kept.
                                if (Ts_Wk_Cbx_AddDatenbank.SelectedIndex != 0)
                                {
                                    var listMandant_Cbx = factory_WK._Mandanten
                                        .Where(m => m.KurzName == Ts_Wk_Cbx_AddDatenbank.SelectedItem.ToString())
                                        .Select(m => m.Nummer);

                                    listMandantExport = listMandantExport
                                        .Where(l => listMandant_Cbx.Contains(l))
                                        .ToList();
                                }
                            }
                        }
                        else
                        {
                            // Interval mode. The candidate numbers (all or active, chosen as
                            // above) go into dictIntervallMandantAlle. Each grid row gives an
                            // inclusive von..bis range, and the numbers in that range that are
                            // candidates are added to dictIntervallMandantExport.
                            Ts_Status_Lbl_2.Text = "Intervallprüfung";
                            Application.DoEvents();
                            dictIntervallMandantAlle = new Dictionary<long, int>();

                            // The two branches below differ only in whether they read
                            // List_Mandanten_Alle or List_Mandanten_Aktive.
                            if (faktoren.Cbx_AktiveMandanten == 0)
                            {
                                foreach (int MdtAlle in factory_WK.List_Mandanten_Alle)
                                {
                                    if (!dictIntervallMandantAlle.ContainsKey(MdtAlle))
                                    {
                                        dictIntervallMandantAlle.Add(MdtAlle, 0);
                                    }
                                }
                                dictIntervallMandantExport = new Dictionary<long, int>();
                                long von = 0;
                                long bis = 0;
                                // The last grid row is not read, and rows missing either cell are
                                // skipped. The stored value is the index of the first row that
                                // covered the number, because later rows do not overwrite it.
                                for (int i = 0; i < dgv_WK_Mandanten_VonBis.RowCount - 1; i++)
                                {
                                    if (dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value != null & dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value != null)
                                    {
                                        von = Convert.ToInt64(dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value);
                                        bis = Convert.ToInt64(dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value);

                                        // b1 walks from von up to bis inclusive. The break ends
                                        // the walk once b1 passes bis, and a row with von greater
                                        // than bis adds nothing. Example: rows 10–12 and 11–15
                                        // with candidates 10, 11, 14 and 20 yield 10→0, 11→0 and
                                        // 14→1.
                                        for (long b1 = von; von <= bis; b1++)
                                        {
                                            if (b1 > bis)
                                            {
                                                break;
                                            }
                                            if (dictIntervallMandantAlle.ContainsKey(b1))
                                            {
                                                if (!dictIntervallMandantExport.ContainsKey(b1))
                                                {
                                                    dictIntervallMandantExport.Add(b1, i);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The export list follows the order of the candidate list, not the
                                // grid order, and each number appears at most once.
                                foreach (int MdtAlle in factory_WK.List_Mandanten_Alle)
                                {
                                    if (dictIntervallMandantExport.ContainsKey(MdtAlle))
                                    {
                                        listMandantExport.Add(MdtAlle);
                                    }
                                }
                            }
                            else
                            {
                                foreach (int MdtAlle in factory_WK.List_Mandanten_Aktive)
                                {
                                    if (!dictIntervallMandantAlle.ContainsKey(MdtAlle))
                                    {
                                        dictIntervallMandantAlle.Add(MdtAlle, 0);
                                    }
                                }
                                dictIntervallMandantExport = new Dictionary<long, int>();
                                long von = 0;
                                long bis = 0;
                                // Same range walk as above, checked against the active clients
                                // only.
                                for (int i = 0; i < dgv_WK_Mandanten_VonBis.RowCount - 1; i++)
                                {
                                    if (dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value != null & dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value != null)
                                    {
                                        von = Convert.ToInt64(dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value);
                                        bis = Convert.ToInt64(dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value);

                                        for (long b1 = von; von <= bis; b1++)
                                        {
                                            if (b1 > bis)
                                            {
                                                break;
                                            }
                                            if (dictIntervallMandantAlle.ContainsKey(b1))
                                            {
                                                if (!dictIntervallMandantExport.ContainsKey(b1))
                                                {
                                                    dictIntervallMandantExport.Add(b1, i);
                                                }
                                            }
                                        }
                                    }
                                }
                                foreach (int MdtAlle in factory_WK.List_Mandanten_Aktive)
                                {
                                    if (dictIntervallMandantExport.ContainsKey(MdtAlle))
                                    {
                                        listMandantExport.Add(MdtAlle);
                                    }
                                }
                            }
                            Ts_Status_Lbl_2.Text = "";
                            Application.DoEvents();
                        }
                        // With no clients selected, a "Beendet" entry is written with strOrgId
                        // replaced by a notice text. Statistics are refreshed and the controls are
                        // unlocked before returning, so no table is touched.
                        if (listMandantExport != null && listMandantExport.Count == 0)
                        {
                            MessageBox.Show("Es wurden keine Mandanten ausgewählt.", "Hinweis");
                            strOrgId = "keine Mandanten ausgewählt";
                            application_status = "Beendet";
                            list_Start.Add(l_start);
                            Sql_Helper.Protocol_schreiben(list_Start, conn, strOrgId, strOrgIdName, profilname, application_status);
                            Statistik_Datenbank(new WkMsSQL());
                            TStrip_SQL_Main.Enabled = true;
                            Grp_WK.Enabled = true;
                            Grp_SQL_Login.Enabled = true;
                            Grp_SQL_Dbo.Enabled = true;
                            Ts_Main_Help.Enabled = true;
                            toolStrip_Profile.Enabled = true;
                            Ts_Btn_Main_Run_Action.Enabled = true;
                            Ts_Btn_Main_Run_Action.BackColor = Color.LightGreen;
                            Cbx_Sql_Aktualisieren.Enabled = true;
                            Ts_Status_Lbl_2.Text = "";
                            Ts_Status_Lbl_3.Text = "";
                            Ts_Status_Lbl_4.Text = "";
                            Application.DoEvents();
                            return;
                        }

                        // IsDorrinex path. This path validates the prior-years count, prepares the
                        // tables, and then either loops over clients and fiscal years or, with
                        // Chk_SBS_Lohn set, makes one Action_Einzelabrufe call.
                        if ((IsDorrinex))
                        {
                            // The count only matters when Chk_SBS_Lohn is off, because only then
                            // is the year loop run. This exit unlocks the controls and resets the
                            // cursor but writes no closing protocol entry.
                            if (!faktoren.Chk_SBS_Lohn && !int.TryParse(Txt_VorJahre_Fibu.Text, out ZaehlerVJ))
                            {
                                MessageBox.Show("Die Anzahl der Vorjahre ist keine gültige Zahl.", "Hinweis");
                                TStrip_SQL_Main.Enabled = true;
                                Grp_WK.Enabled = true;
                                Grp_SQL_Login.Enabled = true;
                                Grp_SQL_Dbo.Enabled = true;
                                Ts_Main_Help.Enabled = true;
                                toolStrip_Profile.Enabled = true;
                                Ts_Btn_Main_Run_Action.Enabled = true;
                                Ts_Btn_Main_Run_Action.BackColor = Color.LightGreen;
                                Cbx_Sql_Aktualisieren.Enabled = true;
                                this.Cursor = Cursors.Default;
                                Application.DoEvents();
                                return;
                            }
                            // Clears the target tables for the selected clients before any new
                            // data is written. The clearing must run before the year loop below
                            // starts to fill the tables.
                            Prepare_Database_BeforeExport(conn, listMandantExport, faktoren);

                            if (!bolCheckDB)
                            {
                                if (conn == null || conn.State.ToString() == "Closed") conn.Open();
                            }

                            /*Wk_Datenbank um neue Mandanten Solcard-Dashboard-Tabs - erweitert*/
                            Sql_Helper.Insert_WkDatenbank(faktoren, serverName, dbName, userName, userPassword);

                            /*Dorrinex*/
                            /*WklizenzenDB prüfen*/
                            Statistik_OrgIds_SP();
                            Application.DoEvents();
                            // Each client is handled in turn by writing its number into faktoren.
                            // The year list is refilled for that client, and each year up to the
                            // prior-years count is exported.
                            if (!faktoren.Chk_SBS_Lohn)
                            {
                                foreach (int MdtNr in listMandantExport)
                                {
                                    faktoren.MandantNummer = MdtNr;
                                    // The year list is cleared first so it holds only the current
                                    // client's fiscal years. A client without any years is skipped
                                    // entirely.
                                    factory_WK.Liste_Wirtschaftsjahre_String.Clear();
                                    factory_WK.WirtschaftsJahreMandant(faktoren);
                                    if (factory_WK.Liste_Wirtschaftsjahre_String.Count > 0)
                                    {
                                        // The number of prior years is parsed from the text box
                                        // for every client. It was checked as numeric before any
                                        // table was cleared.
                                        ZaehlerVJ = Convert.ToInt32(Txt_VorJahre_Fibu.Text);
                                        // h runs from 0 to ZaehlerVJ inclusive, but a year is
                                        // exported only when the list holds an entry at index h.
                                        // Example: with ZaehlerVJ 2 and five years listed, indexes
                                        // 0–2 are exported. With one year listed, only index 0 is
                                        // exported.
                                        for (int h = 0; h <= ZaehlerVJ; h++)
                                        {
                                            if (h <= factory_WK.Liste_Wirtschaftsjahre_String.Count - 1)
                                            {
                                                // Each entry is split at '-' into start and end, and
                                                // both parts are parsed with the current culture.
                                                // Spaces around the dash are trimmed before parsing.
                                                string[] zeilenumbruch = factory_WK.Liste_Wirtschaftsjahre_String[h].Trim().Split('-');
                                                faktoren.JahrVon = DateTime.Parse(zeilenumbruch[0].TrimEnd());
                                                faktoren.JahrBis = DateTime.Parse(zeilenumbruch[1].TrimStart());
                                                Application.DoEvents();
                                                // Index 0 of the year list gets all the saved
                                                // switches back. Every later index is treated as a
                                                // prior year with a reduced set of areas.
                                                if (h == 0)
                                                {
                                                    faktoren.Chk_Auto_Mandant = merk_Chk_Auto_Mandant;
                                                    faktoren.Chk_Auto_SslZkd = merk_Chk_Auto_SslZkd;
                                                    faktoren.Chk_Auto_Kost1 = merk_Chk_Auto_Kost1;
                                                    faktoren.Chk_Auto_Kost2 = merk_Chk_Auto_Kost2;
                                                    faktoren.Chk_Kost1_Bewegungen = merk_Chk_Kost1_Bewegungen;
                                                    faktoren.Chk_Kost2_Bewegungen = merk_Chk_Kost2_Bewegungen;
                                                    faktoren.Chk_Auto_Personal = merk_Chk_Auto_Personal;
                                                    faktoren.Chk_Lohn_Lohnbewegung = merk_Chk_Lohn_Lohnbewegung;
                                                    faktoren.Chk_Lohn_Lohnkonten = merk_Chk_Lohn_Lohnkonten;
                                                    faktoren.Chk_Lohn_LohnStatus = merk_Chk_Lohn_LohnStatus;
                                                    faktoren.Chk_Auto_Op_Debitoren = merk_Chk_Auto_Op_Debitoren;
                                                    faktoren.Chk_Auto_Op_Kreditoren = merk_Chk_Auto_Op_Kreditoren;
                                                    faktoren.Chk_Auto_Ausgez_Debitoren = merk_Chk_Auto_Ausgez_Debitoren;
                                                    faktoren.Chk_Auto_Ausgez_Kreditoren = merk_Chk_Auto_Ausgez_Kreditoren; ;
                                                }
                                                else
                                                {
                                                    // For prior years the master-data, personnel,
                                                    // payroll and open-item areas are switched off. The
                                                    // Kost1/Kost2 movement switches are left as they
                                                    // stand.
                                                    faktoren.Chk_Auto_Mandant = false;
                                                    faktoren.Chk_Auto_SslZkd = false;
                                                    faktoren.Chk_Auto_Kost1 = false;
                                                    faktoren.Chk_Auto_Kost2 = false;
                                                    faktoren.Chk_Auto_Personal = false;
                                                    faktoren.Chk_Lohn_Lohnbewegung = false;
                                                    faktoren.Chk_Lohn_Lohnkonten = false;
                                                    faktoren.Chk_Lohn_LohnStatus = false;
                                                    faktoren.Chk_Auto_Op_Debitoren = false;
                                                    faktoren.Chk_Auto_Op_Kreditoren = false;
                                                    // Settled items stay on only while h is within
                                                    // AnzahlVorjahre_Ausgezifferte. Once switched off
                                                    // they stay off until h is 0 for the next client.
                                                    // Example: with a limit of 2, indexes 1 and 2 keep
                                                    // it and indexes 3 and 4 do not.
                                                    if (faktoren.Chk_Auto_Ausgez_Debitoren)
                                                    {
                                                        if (h <= faktoren.AnzahlVorjahre_Ausgezifferte)
                                                        {
                                                            faktoren.Chk_Auto_Ausgez_Debitoren = true;
                                                        }
                                                        else
                                                        {
                                                            faktoren.Chk_Auto_Ausgez_Debitoren = false;
                                                        }
                                                    }
                                                    if (faktoren.Chk_Auto_Ausgez_Kreditoren)
                                                    {
                                                        if (h <= faktoren.AnzahlVorjahre_Ausgezifferte)
                                                        {
                                                            faktoren.Chk_Auto_Ausgez_Kreditoren = true;
                                                        }
                                                        else
                                                        {
                                                            faktoren.Chk_Auto_Ausgez_Kreditoren = false;
                                                        }
                                                    }
                                                }
                                                Ts_Status_Lbl_2.Text = "Mandant " + faktoren.MandantNummer.ToString();
                                                Application.DoEvents();
                                                // Exports the areas switched on in faktoren for the
                                                // current client, using the JahrVon/JahrBis just
                                                // set.
                                                Action_Einzelabrufe(faktoren);
                                            }
                                        }
                                    }
                                }
                                Ts_Status_Lbl_2.Text = "Freie Felder";
                                Ts_Status_Lbl_3.Text = "";
                                Ts_Status_Lbl_4.Text = "";
                                Application.DoEvents();
                                // Action_Einmalig runs once after all clients, not per client. The
                                // switches it sees are those left by the last year processed.
                                Action_Einmalig(faktoren);
                                Ts_Status_Lbl_2.Text = "";
                                Ts_Status_Lbl_3.Text = "";
                                Ts_Status_Lbl_4.Text = "";
                                Application.DoEvents();
                                Ts_Status_Lbl_2.Text = "";
                                Ts_Status_Lbl_3.Text = "";
                                Ts_Status_Lbl_4.Text = "";
                                Application.DoEvents();
                                // The office-level export runs only when the Kanzlei or Elster
                                // switch is set.
                                if (faktoren.Chk_Auto_Kanzlei || faktoren.Chk_Tax_Elster)
                                {
                                    Ts_Status_Lbl_2.Text = "Kanzlei";
                                    Ts_Status_Lbl_3.Text = "";
                                    Ts_Status_Lbl_4.Text = "";
                                    Application.DoEvents();
                                    Action_Kanzlei(faktoren);
                                }
                                Ts_Status_Lbl_2.Text = "";
                                Ts_Status_Lbl_3.Text = "";
                                Ts_Status_Lbl_4.Text = "";
                                Application.DoEvents();
                                /*Dorrinex*/
                                Sql_Helper.ClearTable_Initial_Values_OrgIdName(conn, "WkDatenbank", faktoren.OrgIdName);
                                Sql_Helper.Insert_WkDatenbank(faktoren, serverName, dbName, userName, userPassword);
                            }
                            else
                            {
                                Action_Einzelabrufe(faktoren);
                            }
                            Ts_Status_Lbl_2.Text = "Logs";
                            Application.DoEvents();
                            // On this path the logged duration spans the whole export, from the
                            // start of the run to here.
                            l_start.End = DateTime.Now;
                            span = new TimeSpan();
                            span = l_start.End - l_start.Start;
                            l_start.Dauer = span.ToString(@"hh\:mm\:ss\:fff");
                        }
                        else
                        {
                            //abgleich ob Mandanten der Kanzlei auch in Selektierung ausgewählt wurden
                            var listMandanten = factory_WK._Mandanten
                                .Select(m => m);

                            if (Ts_Wk_Cbx_AddDatenbank.SelectedIndex != 0)
                            {
                                listMandanten = listMandanten
                                    .Where(m => m.KurzName == faktoren.OrgIdName);
                            }
                            // In this branch, clients are narrowed by faktoren.OrgIdName, while
                            // the "all clients" filter above compares against the combo text.
                            List<int> MdtNummernAusgewaelteKanzlei = listMandanten.Select(m => m.Nummer).ToList();

                            // For Messsage anzahl mandanten vor verschneiden
                            int anzahlMandantenVor = listMandantExport.Count;

                            // Hier wird der innerjoin der zwei Listen ausgeführt, damit nur Mandanten verwendet werden, welche auch in der auswahl der Krnzlei vorhanden sind
                            listMandantExport = listMandantExport
                                .Join(
                                    MdtNummernAusgewaelteKanzlei,
                                    i => i,
                                    j => j,
                                    (i, j) => i == j ? i : -1
                                )
                                .Where(intList => intList > -1)
                                .ToList();

                            // For Messsage anzahl mandanten  verschneiden
                            int anzahlMandantenNach = listMandantExport.Count;
                            // The warning is shown only in explicit-selection mode, and only when
                            // the intersection removed at least one number.
                            if (Opt_Automatik_Mandanten_Auswahl.Checked & anzahlMandantenVor > anzahlMandantenNach)
                            {
                                MessageBox.Show(@"Die Mandantenauswahl enthält Mandantenummern, 
                                        welche für die ausgewählte Kanzlei nicht hinterlegt sind.
                                        Es werden nur Mandanten für die ausgewählte Kanzlei importiert.",
                                "MandantenAuswahl",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            }

                            /*Fibu*/
                            
                            if (factory_WK != null)
                            {
                                // The table preparation and the transfer both run only when
                                // CheckSQLConnection returns true. Otherwise the run goes straight
                                // on to the success protocol below.
                                AktedatenInDataCube AktedatenInCube = new AktedatenInDataCube(listMandantExport, faktoren);
                                if (AktedatenInCube.CheckSQLConnection())
                                {
                                    Prepare_Database_BeforeExport(conn, listMandantExport, faktoren);
                                    // DatenInDataCube receives the form itself, presumably so the
                                    // transfer can report through the form.
                                    AktedatenInCube.DatenInDataCube(this);
                                }
                            }
                        }
                        Application.DoEvents();
                        // l_start is added a second time, so the closing entry carries the start
                        // time and whatever duration was last calculated.
                        list_Start.Add(l_start);
                        // The saved switches and payroll year settings are put back on faktoren,
                        // undoing the per-year changes made in the loop. Chk_Auto_Mandant is not
                        // among those restored here.
                        faktoren.Chk_Auto_SslZkd = merk_Chk_Auto_SslZkd;
                        faktoren.Chk_Auto_Kost1 = merk_Chk_Auto_Kost1;
                        faktoren.Chk_Auto_Kost2 = merk_Chk_Auto_Kost2;
                        faktoren.Chk_Kost1_Bewegungen = merk_Chk_Kost1_Bewegungen;
                        faktoren.Chk_Kost2_Bewegungen = merk_Chk_Kost2_Bewegungen;
                        faktoren.Chk_Auto_Personal = merk_Chk_Auto_Personal;
                        faktoren.Chk_Lohn_Lohnbewegung = merk_Chk_Lohn_Lohnbewegung;
                        faktoren.Chk_Lohn_Lohnkonten = merk_Chk_Lohn_Lohnkonten;
                        faktoren.Chk_Lohn_LohnStatus = merk_Chk_Lohn_LohnStatus;
                        faktoren.Chk_Auto_Op_Debitoren = merk_Chk_Auto_Op_Debitoren;
                        faktoren.Chk_Auto_Op_Kreditoren = merk_Chk_Auto_Op_Kreditoren;
                        faktoren.Chk_Auto_Ausgez_Debitoren = merk_Chk_Auto_Ausgez_Debitoren;
                        faktoren.Chk_Auto_Ausgez_Kreditoren = merk_Chk_Auto_Ausgez_Kreditoren;
                        faktoren.Lohn_AnzahlVorjahre = merk_lohn_AnzahlVorjahre;
                        faktoren.Lohn_JuengstesJahr = merk_lohn_JuengstesJahr;
                        if (!bolCheckDB)
                        {
                            if (conn == null || conn.State.ToString() == "Closed") conn.Open();
                        }
                        // The "erfolgreich" entry is written on the same connection, still inside
                        // the using block, before it is disposed.
                        application_status = "erfolgreich";
                        Sql_Helper.Protocol_ActionRun(list_Start, conn, strOrgId, strOrgIdName, profilname, application_status, faktoren);
                        list_Start.Clear();
                        Statistik_Datenbank(new WkMsSQL());
                        TStrip_SQL_Main.Enabled = true;
                        Grp_WK.Enabled = true;
                        Grp_SQL_Login.Enabled = true;
                        Grp_SQL_Dbo.Enabled = true;
                        Ts_Main_Help.Enabled = true;
                        toolStrip_Profile.Enabled = true;
                        Ts_Btn_Main_Run_Action.Enabled = true;
                        Ts_Btn_Main_Run_Action.BackColor = Color.LightGreen;
                        Cbx_Sql_Aktualisieren.Enabled = true;
                        Ts_Status_Lbl_2.Text = "";
                        Ts_Status_Lbl_3.Text = "";
                        Ts_Status_Lbl_4.Text = "";
                        this.Cursor = Cursors.Default;
                        Application.DoEvents();
                        /*Messagebox*/
                        MessageBox.Show("Aktualisierung der Daten abgeschlossen", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
            else MessageBox.Show("Keine DORRINEX-DataCube Datenbank ausgewählt.");
        }

        /// <summary>
        /// Clears the target tables before an export. First it collects one name entry per client,
        /// or a single office entry on the IsDorrinex path. When Cbx_Sql_Aktualisieren is 1 it
        /// rebuilds the factory_WK year-ID lists, and then it calls the table-clearing helpers once
        /// per collected entry. Leaves faktoren.OrgIdName set to the name of the last entry
        /// processed.
        /// </summary>
        private void Prepare_Database_BeforeExport(SqlConnection conn, List<int> listMandantExport, Faktoren faktoren)
        {
            Ts_Status_Lbl_2.Text = "";
            Ts_Status_Lbl_3.Text = "";
            Ts_Status_Lbl_4.Text = "";
            Application.DoEvents();

            // The connection values are read from the form again, because the helpers below open
            // their own connections from them.
            string sq_qlServerName = Txt_Sql_Server.Text;
            string sq_qlDatenbankName = Ts_Main_Txt_SqlDB.Text;
            string sq_qlAnmeldung = Ts_Sql_User.Text;
            string sq_qlKennwort = SqlUserPassword;
            string status_0_1 = "";

            /*Load Table WirtschaftsJahre*/
            List<MandantWJ> listMandWJ_Akte = new List<MandantWJ> { };
            // Dorrinex gets one entry holding only the office name, so the clear loop below runs
            // exactly once.
            if (IsDorrinex)
            {
                listMandWJ_Akte.Add(new MandantWJ { MandBez = faktoren.OrgIdName });
            }
            else
            {
                // Off the IsDorrinex path, each export number is looked up as a client with fiscal
                // years. Numbers for which MandantMitWJ returns null are left out, so their tables
                // are not cleared by the loop at the end.
                AktedatenInDataCube AktedatenInCube = new AktedatenInDataCube(listMandantExport, faktoren);
                AktedatenInCube.CheckSQLConnection();
                foreach (int MdtNr in listMandantExport)
                {
                    MandantWJ MandWJ = AktedatenInCube.MandantMitWJ(MdtNr);
                    if (MandWJ != null)
                    {
                        listMandWJ_Akte.Add(MandWJ);
                    }
                }
            }

            // Year IDs are rebuilt only in update mode. Otherwise the two factory_WK lists keep
            // whatever they already hold, and the clear step below works from those.
            if (faktoren.Cbx_Sql_Aktualisieren == 1)
            {  /*Dorrinex*/
                /*Neue Jahrestabellen*/
                Logs l = new Logs();
                List<Logs> list_VorbereitungTabellen = new List<Logs>();
                l.ApplicationRun = "onpremise";

                l.Start = DateTime.Now;
                // Both lists are cleared here and refilled below. Liste_Jahre_Ausgezifferte stays
                // empty unless Clear_ID_WirtschaftsJahreMandant adds to it.
                factory_WK.Liste_Jahre_ID.Clear();
                factory_WK.Liste_Jahre_Ausgezifferte.Clear();
                Ts_Status_Lbl_2.Text = "Updatevorbereitung";
                Application.DoEvents();
                /*für welche TabellenjahrIDs soll updatet werden?*/
                foreach (int MdtNummer in listMandantExport)
                {
                    /* Mandant Bezeichnung (OrgIDName) muss gesetzt sein damit die Tabellen korrekt angelegt werden */
                    if (IsDorrinex)
                    {
                        // On the IsDorrinex path the per-client year IDs are built by factory_WK
                        // from faktoren and the client number.
                        factory_WK.Clear_ID_WirtschaftsJahreMandant(faktoren, MdtNummer);
                    }
                    else if (Ts_Wk_Cbx_AddDatenbank.SelectedIndex == 0)
                    {
                        // With the first combo entry chosen, the name part of each ID comes from
                        // the first collected entry with this client number. Clients without an
                        // entry get no IDs.
                        if (listMandWJ_Akte.Where(k => k.MandNr == MdtNummer).Any())
                        {
                            // One ID is added for each year from AlterWjMax − AnzahlVorjahre up to
                            // AlterWjMax. Example: with AlterWjMax Y and AnzahlVorjahre 2, three
                            // IDs are added, for Y−2, Y−1 and Y, each shaped as
                            // "Name_Nr_01.01.Y-31.12.Y".
                            for (int i = (faktoren.AlterWjMax - faktoren.AnzahlVorjahre); i <= faktoren.AlterWjMax; i++)
                            {
                                factory_WK.Liste_Jahre_ID
                                    .Add(listMandWJ_Akte
                                    .Where(k => k.MandNr == MdtNummer).First().MandBez + "_" + MdtNummer.ToString() + "_" +
                                    "01.01." + i.ToString() + "-31.12." + i.ToString());
                            }
                        }
                    }
                    else
                    {
                        // With a specific office chosen, OrgIdName is taken from the combo text.
                        // IDs are added only when a collected entry matches both the client number
                        // and that name.
                        faktoren.OrgIdName = Ts_Wk_Cbx_AddDatenbank.SelectedItem.ToString();
                        if (listMandWJ_Akte
                                    .Where(k => k.MandNr == MdtNummer & k.MandBez == faktoren.OrgIdName).Any())
                        {
                            for (int i = (faktoren.AlterWjMax - faktoren.AnzahlVorjahre); i <= faktoren.AlterWjMax; i++)
                            {
                                factory_WK.Liste_Jahre_ID
                                    .Add(faktoren.OrgIdName + "_" + MdtNummer.ToString() + "_" +
                                    "01.01." + i.ToString() + "-31.12." + i.ToString());
                            }
                        }
                    };

                }
                // The preparation time is logged as a "ClearTable"/"deleteArray" protocol entry
                // under the current OrgIdName.
                l.End = DateTime.Now;
                l.Dauer = (l.End - l.Start).ToString(@"hh\:mm\:ss\:fff");
                status_0_1 = "ClearTable";
                string MdtBez = faktoren.OrgIdName;
                string add_Datatable = "-";
                string ladevorgang = "deleteArray";
                list_VorbereitungTabellen.Add(l);
                Sql_Helper.Protocol_schreiben(list_VorbereitungTabellen,
                                   conn, status_0_1, MdtBez, add_Datatable, ladevorgang);
            }
            Ts_Status_Lbl_2.Text = "Datenbank vorbereiten";
            Application.DoEvents();
            // OrgIdName is set before each clear so the helper targets that name's tables. The
            // whole client list and both year lists are passed on every pass, so N collected
            // entries mean N clear calls.
            foreach (MandantWJ MdtTemp in listMandWJ_Akte)
            {
                /* Mandant Bezeichnung (OrgIDName) muss gesetzt sein damit die Tabellen korrekt gelöscht werden */
                faktoren.OrgIdName = MdtTemp.MandBez;
                Sql_Helper.Clear_Tables_Before_Export(listMandantExport, factory_WK.Liste_Jahre_ID, factory_WK.Liste_Jahre_Ausgezifferte, faktoren,
                    sq_qlServerName, sq_qlAnmeldung, sq_qlKennwort, sq_qlDatenbankName);

                // Off the IsDorrinex path, tables left from an earlier import are cleared by a
                // second helper that works from the same year IDs.
                if (!IsDorrinex)
                {
                    /* Falls beim Import in DataCube Akte eine Tabelle nicht gelöscht wurde.
                     ( leider für diese Tabelle kein drop_table Code ) */
                    Sql_Helper.ClearTablesForAkte(factory_WK.Liste_Jahre_ID, faktoren,
                        sq_qlServerName, sq_qlAnmeldung, sq_qlKennwort, sq_qlDatenbankName);
                }
            }

            Ts_Status_Lbl_2.Text = "";
        }
        #endregion
    }
}
