/*
 * Adapts the main DataCube window to an AKTE source: fixed credentials, its own template list, a
 * Kanzlei selector filled from the factory's Kanzlei names, and relabelled statistics. Action_Run
 * passes the whole run to DataCubeRunService along with delegates for building Faktoren, switching
 * the UI state and running the export. The export delegate calls Prepare_Database_BeforeExport,
 * which builds per-client year keys and clears the target tables Kanzlei by Kanzlei, and then
 * writes the data through AktedatenInDataCube. Statistik_Datenbank adds the Kanzlei table counts
 * to the base dashboard.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;

namespace TelroVo.DataCube.AKTE
{
    class FormMainAKTE : FormMain
    {
        /// <summary>
        /// factory_WK and faktoren come from the base class and are read here without null checks,
        /// so both must be set by the time this constructor body runs.
        /// </summary>
        public FormMainAKTE()
        {
            txt_wk_user.Text = "AKTE";
            txt_wk_user.Enabled = false;
            txt_wk_password.Text = "AKTE";
            txt_wk_password.Enabled = false;

            cbx_Vorlage.Items.Clear();
            cbx_Vorlage.Items.Add("");
            cbx_Vorlage.Items.Add("Mustervorlage");
            cbx_Vorlage.Items.Add("Mandantenstamm Update");
            cbx_Vorlage.Items.Add("Journal Entry Test");
            cbx_Vorlage.Items.Add("Controlling-Cockpit");
            cbx_Vorlage.Items.Add("Sql-Express");
            cbx_Vorlage.Items.Add("Keine");

            // Selects the empty first entry, so no template is preset.
            cbx_Vorlage.SelectedIndex = 0;

            cbx_AddDatenbank.Items.Clear();
            // Index 0 is always the all-Kanzleien entry. Action_Run and
            // Prepare_Database_BeforeExport read SelectedIndex 0 as all Kanzleien, so nothing may
            // be inserted before it.
            cbx_AddDatenbank.Items.Add(FormMain.AlleKanzleien);
            cbx_AddDatenbank.Text = FormMain.AlleKanzleien;
            cbx_AddDatenbank.SelectedItem = FormMain.AlleKanzleien;

            foreach (var OrgIdName in factory_WK.List_AkteOrgIdName)
            {
                cbx_AddDatenbank.Items.Add(OrgIdName);
            }

            // The saved Kanzlei name is trimmed and kept only if it is among the loaded names;
            // otherwise the selection falls back to all Kanzleien.
            var sel_org = faktoren.OrgIdName?.Trim();
            sel_org = cbx_AddDatenbank.Items.Contains(sel_org) ? sel_org : FormMain.AlleKanzleien;
            cbx_AddDatenbank.SelectedItem = sel_org;

            // The location is filled only when it is empty, so an existing value is kept.
            if (string.IsNullOrEmpty(txt_standort.Text))
            {
                txt_standort.Text = sel_org;
            }

            if (string.IsNullOrEmpty(Ts_Sql_Server.Text))
            {
                Ts_Sql_Server.Text = faktoren.SqlServer;
            }
            Text = "AKTE/SBS DataCube";

            Ts_Wk_Lbl_DorrinexDatenbank.Text = "Kanzlei";
            Ts_Wk_Lbl_OrgIdName.Enabled = false;
            txt_standort.Enabled = false;
            label44.Text = "KOrgMandant";
            label28.Text = "KOrgLeistung";
            label46.Text = "KOrgRech";
            label87.Text = "KOrgAuftrag";

            label85.Visible = false;
            Lbl_Kanzlei_Vorgaenge.Visible = false;

            groupBox6.Text = "ReWe-Mandanten";

            Check_Action();

        }


        protected override void Set_Controls()
        {
            base.Set_Controls();
            // When AlterWjMax is 0, the oldest accounting year defaults to the current year.
            if (faktoren.AlterWjMax == 0)
            {
                Txt_AeltestesJahr_Fibu.Text = DateTime.Now.Year.ToString();
            }

            // The company code is fixed at 99 and locked.
            Txt_BuKrSaldenliste.Text = "99";
            Txt_BuKrSaldenliste.Enabled = false;
            // Applies the same Kanzlei fallback as the constructor again after the base has set
            // its controls.
            var sel_org = faktoren.OrgIdName?.Trim();
            sel_org = cbx_AddDatenbank.Items.Contains(sel_org) ? sel_org : FormMain.AlleKanzleien;
            cbx_AddDatenbank.SelectedItem = sel_org;

            if (string.IsNullOrEmpty(txt_standort.Text))
            {
                txt_standort.Text = sel_org;
            }

            // The expand option is fixed at index 1 and locked.
            Cbx_Expandieren.SelectedIndex = 1;
            Cbx_Expandieren.Enabled = false;
        }


        protected override void Action_Run()
        {
            // The connection fields are read at the moment the run starts; the service controls
            // the flow and reaches the form only through the delegates below.
            string sql_server = Ts_Sql_Server.Text;
            string sql_database = Ts_Txt_SqlDB.Text;
            string sql_user = Ts_Sql_User.Text;
            string sql_password = SqlUserPassword;

            DataCubeRunService.Execute(new DataCubeRunRequest
            {
                Mode = DataCubeRunMode.OnPremise,
                IsDatabaseCube = IsDatabaseCube,
                IsMandantenAuswahlChecked = Opt_Automatik_Mandanten_Auswahl.Checked,
                IsAllKanzleienSelection = cbx_AddDatenbank.SelectedIndex == 0,
                SqlServer = sql_server,
                SqlDatabase = sql_database,
                SqlUser = sql_user,
                SqlPassword = sql_password,
                FactoryWk = factory_WK as Factory_WKAKTE,
                CreateFaktoren = () =>
                {
                    // Replaces the form's faktoren field, so code on the form that runs later sees
                    // the new values.
                    faktoren = new Faktoren();
                    Action_FaktorenErmitteln(faktoren);
                    return faktoren;
                },
                RunAkteExport = (connection, mandantenExport, akteFaktoren) =>
                {
                    // With no factory set, it returns false and exports nothing.
                    if (factory_WK == null)
                    {
                        return false;
                    }

                    AktedatenInDataCube akte_in_dc = new AktedatenInDataCube(mandantenExport, akteFaktoren);
                    // The target tables are prepared and filled only after the connection check
                    // succeeds; otherwise false is returned and no table is cleared.
                    if (akte_in_dc.CheckSQLConnection())
                    {
                        Prepare_Database_BeforeExport(connection, mandantenExport, akteFaktoren);
                        akte_in_dc.DatenInDataCube(this);
                        return true;
                    }

                    return false;
                },
                BeforeRunUiState = () =>
                {
                    Ts_Main_Help.Enabled = false;
                    Ts_Btn_Main_Run_Action.Enabled = false;
                    Ts_Btn_Main_Run_Action.BackColor = default(Color);
                    Ts_Cbx_Sql_Aktualisieren.Enabled = false;
                    TStrip_SQL_Main.Enabled = false;
                    Grp_WK.Enabled = false;
                    SQL_NeuesDashboard();
                    // DoEvents lets the disabled controls and the new dashboard paint before the
                    // long run blocks the UI thread.
                    Application.DoEvents();
                },
                AfterRunUiState = () =>
                {
                    TStrip_SQL_Main.Enabled = true;
                    Grp_WK.Enabled = true;
                    Ts_Main_Help.Enabled = true;
                    Ts_Btn_Main_Run_Action.Enabled = true;
                    Ts_Btn_Main_Run_Action.BackColor = Color.LightGreen;
                    Ts_Cbx_Sql_Aktualisieren.Enabled = true;
                    // The status shows the last write date of datacube.exe in the start folder.
                    Ts_Status_Lbl_1.Text = "Stand: " + System.IO.File.GetLastWriteTime(System.IO.Path.Combine(Application.StartupPath, "datacube.exe".ToLower())).ToShortDateString();
                    Ts_Status_Lbl_2.Text = string.Empty;
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                },
                RefreshStatistics = () => { Statistik_Datenbank(new WkMsSQL()); },
                SetStatus1 = text => { Ts_Status_Lbl_1.Text = text; },
                SetStatus2 = text => { Ts_Status_Lbl_2.Text = text; },
                ShowNoDatabaseSelected = () => { MessageBox.Show("Keine DORRINEX-DataCube Datenbank ausgewählt."); },
                ShowNoMandantenSelected = () => { MessageBox.Show("Es wurden keine Mandanten ausgewählt.", "Hinweis"); },
                ShowRunFinished = () => { MessageBox.Show("Aktualisierung der Daten abgeschlossen", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information); },
                ShowAkteSelectionWarning = () => {
                    MessageBox.Show(
                       "Die Mandantenauswahl enthält Mandantenummern,\nwelche für die ausgewählte Kanzlei nicht hinterlegt sind.\nEs werden nur Mandanten für die ausgewählte Kanzlei importiert."
                       , "MandantenAuswahl", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                },
                SetCursorWait = () => { Cursor = Cursors.WaitCursor; },
                SetCursorDefault = () => { Cursor = Cursors.Default; },
                DoEvents = () => { Application.DoEvents(); }
            });


        }


        protected override Faktoren Action_FaktorenErmitteln(Faktoren faktoren)
        {
            // Adds the selected Kanzlei name to the Faktoren from the base; with nothing selected,
            // the base's OrgIdName is kept.
            Faktoren return_value = base.Action_FaktorenErmitteln(faktoren);

            if (cbx_AddDatenbank.SelectedItem != null)
            {
                return_value.OrgIdName = cbx_AddDatenbank.SelectedItem.ToString();
            }

            return return_value;
        }

        /// <summary>
        /// Die entsprechenden Tabellen werden vor dem Export in die DataCube-Datenbank
        /// in Abhaengigkeit der Auswahl geloescht oder neu angelegt.
        /// </summary>
        protected override void Prepare_Database_BeforeExport(SqlConnection conn, List<int> listMandantExport, Faktoren faktoren)
        {
            Ts_Status_Lbl_1.Text = string.Empty;
            Ts_Status_Lbl_2.Text = string.Empty;
            UiHelper.Aktualisieren();

            string sql_server = Ts_Sql_Server.Text;
            string sql_database = Ts_Txt_SqlDB.Text;
            string sql_user = Ts_Sql_User.Text;
            string sql_password = SqlUserPassword;

            AktedatenInDataCube ajde = new AktedatenInDataCube(listMandantExport, faktoren);
            ajde.CheckSQLConnection();

            // Pairs each client number with its Kanzlei name (MandBez); it is turned into a list
            // once because it is filtered many times below.
            var lstMandNrUndWJ = ajde.MandantenMitWJ(listMandantExport).ToList();

            // Protokoll schreiben
            if (faktoren.Cbx_Sql_Aktualisieren == 1)
            {
                // Only when Cbx_Sql_Aktualisieren is 1 are the year lists rebuilt and a log row
                // written; otherwise the lists keep their earlier contents when ClearTablesForAkte
                // reads them.
                Logs proto_logs = new Logs();
                List<Logs> liste_proto_logs = new List<Logs>();

                proto_logs.ApplicationRun = "onpremise";
                proto_logs.Start = DateTime.Now;

                // Both lists are emptied first so that keys from an earlier run do not carry over.
                factory_WK.Liste_Jahre_ID.Clear();
                factory_WK.Liste_Jahre_Ausgezifferte.Clear();

                Ts_Status_Lbl_2.Text = "Updatevorbereitung";
                UiHelper.Aktualisieren();

                foreach (int MdtNummer in listMandantExport)
                {

                    // Index 0 means all Kanzleien: each key uses the client's own Kanzlei name,
                    // taken from its first matching entry.
                    if (cbx_AddDatenbank.SelectedIndex == 0)
                    {
                        // für alle Kanzleien

                        if (lstMandNrUndWJ.Where(k => k.MandNr == MdtNummer).Any())
                        {
                            // Adds one key per calendar year from AlterWjMax minus AnzahlVorjahre
                            // up to AlterWjMax, e.g. with AlterWjMax Y and AnzahlVorjahre 2,
                            // client 12 of Kanzlei K gets "K_12_01.01.Y-31.12.Y" for Y-2, Y-1 and
                            // Y.
                            for (int WjBJahr = (faktoren.AlterWjMax - faktoren.AnzahlVorjahre); WjBJahr <= faktoren.AlterWjMax; WjBJahr++)
                            {
                                factory_WK.Liste_Jahre_ID.Add(lstMandNrUndWJ.Where(k => k.MandNr == MdtNummer).First().MandBez + "_" + MdtNummer.ToString() + "_" + "01.01." + WjBJahr.ToString() + "-31.12." + WjBJahr.ToString());
                            }
                        }
                        if (lstMandNrUndWJ.Where(k => k.MandNr == MdtNummer).Any())
                        {
                            // Builds the same keys for the second list, but the span comes from
                            // AnzahlVorjahre_Ausgezifferte.
                            for (int WjBJahr = (faktoren.AlterWjMax - faktoren.AnzahlVorjahre_Ausgezifferte); WjBJahr <= faktoren.AlterWjMax; WjBJahr++)
                            {
                                factory_WK.Liste_Jahre_Ausgezifferte.Add(lstMandNrUndWJ.Where(k => k.MandNr == MdtNummer).First().MandBez + "_" + MdtNummer.ToString() + "_" + "01.01." + WjBJahr.ToString() + "-31.12." + WjBJahr.ToString());
                            }
                        }
                    }
                    else
                    {
                        // für ausgewählte Kanzlei
                        faktoren.OrgIdName = cbx_AddDatenbank.SelectedItem.ToString();

                        // Only clients of the chosen Kanzlei get keys; client numbers that belong
                        // to another Kanzlei are skipped.
                        if (lstMandNrUndWJ.Where(k => k.MandNr == MdtNummer && k.MandBez == faktoren.OrgIdName).Any())
                        {
                            for (int WjBJahr = (faktoren.AlterWjMax - faktoren.AnzahlVorjahre); WjBJahr <= faktoren.AlterWjMax; WjBJahr++)
                            {
                                factory_WK.Liste_Jahre_ID.Add(faktoren.OrgIdName + "_" + MdtNummer.ToString() + "_" + "01.01." + WjBJahr.ToString() + "-31.12." + WjBJahr.ToString());
                            }
                        }
                        if (lstMandNrUndWJ.Where(k => k.MandNr == MdtNummer && k.MandBez == faktoren.OrgIdName).Any())
                        {
                            for (int WjBJahr = (faktoren.AlterWjMax - faktoren.AnzahlVorjahre_Ausgezifferte); WjBJahr <= faktoren.AlterWjMax; WjBJahr++)
                            {
                                factory_WK.Liste_Jahre_Ausgezifferte.Add(faktoren.OrgIdName + "_" + MdtNummer.ToString() + "_" + "01.01." + WjBJahr.ToString() + "-31.12." + WjBJahr.ToString());
                            }
                        }

                    }
                }

                proto_logs.End = DateTime.Now;
                // The duration is formatted as hours:minutes:seconds:milliseconds, and the log
                // entry records a ClearTable step for the current OrgIdName.
                proto_logs.Dauer = (proto_logs.End - proto_logs.Start).ToString(@"hh\:mm\:ss\:fff");
                string sql_cmd_name = "ClearTable";
                string sql_cmd = faktoren.OrgIdName;
                string sql_statement = "-";
                string sql_cmd_args = "deleteArray";
                liste_proto_logs.Add(proto_logs);
                Sql_Helper.Protocol_schreiben(liste_proto_logs, conn, sql_cmd_name, sql_cmd, sql_statement, sql_cmd_args);
            }



            Ts_Status_Lbl_1.Text = "Datenbank vorbereiten";
            UiHelper.Aktualisieren();

            // Groups the client numbers by Kanzlei name, e.g. {A: [1, 4], B: [7]}, and clears the
            // tables once per Kanzlei. OrgIdName is overwritten with each group's key, so after
            // the loop it holds the last group's name.
            var grp_org = lstMandNrUndWJ.GroupBy(mwj => mwj.MandBez).ToDictionary(g => g.Key, g => g.Select(s => s.MandNr).ToArray());


            foreach (var grp in grp_org)
            {
                faktoren.OrgIdName = grp.Key;
                Sql_Helper.ClearTablesForAkte(listMandantExport, grp.Value, grp.Key,
                    factory_WK.Liste_Jahre_ID, factory_WK.Liste_Jahre_Ausgezifferte, faktoren,
                    sql_server, sql_user, sql_password, sql_database);
            }

            Ts_Status_Lbl_1.Text = "Stand: " + System.IO.File.GetLastWriteTime(System.IO.Path.Combine(Application.StartupPath, "datacube.exe".ToLower())).ToShortDateString();
        }


        /// <summary>
        /// Liefert die aktuellen DORRINEX-Anzahlen im Dashboard auf dem Haupt-Dialog
        /// </summary>
        /// <param name="wkMsSQL"></param>
        protected override void Statistik_Datenbank(WkMsSQL wkMsSQL)
        {
            base.Statistik_Datenbank(wkMsSQL);
            // Opens a separate connection to the DataCube database; the counts are shown only if
            // that succeeds, and otherwise the labels keep their earlier text.
            using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(Ts_Sql_Server.Text, Ts_Txt_SqlDB.Text, Ts_Sql_User.Text, SqlUserPassword, out bool is_sql_connection))
            {
                if (is_sql_connection)
                {
                    // Counts are formatted with thousands separators in the current culture, e.g.
                    // 12345 becomes "12,345" in English; note that the Mitarbeiter label receives
                    // the KOrgMandant count.
                    Lbl_Kanzlei_Leistungen.Text = wkMsSQL.Count_Table_Sysindex(conn, "KOrgLeistung").ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                    Lbl_Kanzlei_Mitarbeiter.Text = wkMsSQL.Count_Table_Sysindex(conn, "KOrgMandant").ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                    Lbl_Kanzlei_Rechnungen.Text = wkMsSQL.Count_Table_Sysindex(conn, "KOrgRechnung").ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                    Lbl_Kanzlei_RAB.Text = wkMsSQL.Count_Table_Sysindex(conn, "KOrgAuftrag").ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                }
            }
        }
    }
}
