/*
 * Gathers the query form's inputs into a Faktoren object and then runs the export steps those
 * inputs switch on. Action_FaktorenErmitteln fills the passed Faktoren from text boxes, check
 * boxes, combo boxes and the client grid. It encodes the credentials, creates the data folders
 * where it can, and copies the timeout and batch settings into Statics. Action_Kanzlei,
 * Action_Einmalig and Action_Einzelabrufe then read those fields. Each of their steps is guarded
 * by a flag, reports through StatusLaufSchritt, shows a wait cursor and calls factory_WK. The
 * flags they test are set by Action_FaktorenErmitteln.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;


namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        #region Abfrageformular

        /// <summary>
        /// Fills the given faktoren in place and returns that same instance, so fields not assigned
        /// here keep whatever the caller already had. Convert.ToInt32 and Convert.ToInt64 throw
        /// FormatException on an empty or non-numeric text box. Such an exception leaves faktoren
        /// partly filled and Statics not yet updated.
        /// </summary>
        protected virtual Faktoren Action_FaktorenErmitteln(Faktoren faktoren)
        {
            // User name and password go through Profile.Base64Encode. Server and database names
            // further down go through Profile.EncodePortable instead.
            faktoren.DorrinexPassword = Profile.Base64Encode(txt_wk_password.Text);
            faktoren.DorrinexUser = Profile.Base64Encode(txt_wk_user.Text);

            // The flag is only ever set to true here, never back to false. A reused faktoren that
            // was once multi-database keeps true even when the list shrinks to one entry.
            if (Statics.List_MultiDb.Count > 1)
            {
                faktoren.DorrinexDB_MultiDB = true;
            }
            
            foreach (DbCfg channel in Statics.List_MultiDb)
            {
                // Equals compares the description string against the selected object, so a null
                // selection or a non-string item matches nothing. The first match wins. With no
                // match, the DorrinexDB fields keep whatever faktoren already held.
                if (channel.Beschreibung.Equals(cbx_AddDatenbank.SelectedItem))
                {
                    faktoren.DorrinexDB_Beschreibung = channel.Beschreibung;
                    faktoren.DorrinexDB_LfdNummer = channel.LfdNummer;
                    faktoren.DorrinexDB_Ordner = channel.Ordner;
                    faktoren.DorrinexDB_ToMainSection = channel.ToMainSection;
                    faktoren.DorrinexDB_Server = channel.Server;
                    faktoren.DorrinexDB_ServerPath = channel.ServerPath;
                    faktoren.DorrinexDB_DataPath = channel.DataPath;
                    faktoren.DorrinexDB_AccessPath = channel.AccessPath;
                    break;
                }
            }

            // Path.Combine with a single argument returns that argument unchanged, so this copies
            // the text box. An empty box falls back to the shared default in
            // Statics.Path_Dorrinex_Data.
            faktoren.Path_DorrinexData = Path.Combine(Txt_Profil_DataPath.Text);
            if (string.IsNullOrEmpty(faktoren.Path_DorrinexData))
            {
                faktoren.Path_DorrinexData = Statics.Path_Dorrinex_Data.ToString();
            }
            // A failure to create the folder is swallowed. The action methods test
            // Directory.Exists on this path: Action_Kanzlei and Action_Einmalig then skip all
            // their work, and Action_Einzelabrufe skips only the Kost1/Kost2 movement and plan
            // steps.
            try
            {
                if (!Directory.Exists(faktoren.Path_DorrinexData))
                    Directory.CreateDirectory(faktoren.Path_DorrinexData);
            }
            catch (Exception ex)
            {

            }

            // A non-empty box also overwrites the shared Statics.Path_PowerBI_Data. The value
            // therefore outlives this call: if the box is cleared later, the else branch reuses
            // the last value that was typed.
            if (!string.IsNullOrEmpty(Txt_Profil_PowerBI_Ablage.Text))
            {
                Statics.Path_PowerBI_Data = Txt_Profil_PowerBI_Ablage.Text.ToString();
                faktoren.Path_PowerBI_Data = Statics.Path_PowerBI_Data.ToString();
            }
            else
            {
                faktoren.Path_PowerBI_Data = Statics.Path_PowerBI_Data.ToString();
            }
            // Same swallowed-failure pattern as the data folder; nothing here checks afterwards
            // whether the Power BI folder exists.
            try
            {
                if (!Directory.Exists(faktoren.Path_PowerBI_Data))
                    Directory.CreateDirectory(faktoren.Path_PowerBI_Data);
            }
            catch (Exception ex)
            {

            }

            // A non-empty box updates Statics.Path_Logfile as well. An empty box falls back to the
            // Power BI path, which the block above has already refreshed. For example, Power BI
            // box "X" with an empty log box gives Path_Logfile "X".
            if (!string.IsNullOrEmpty(Txt_Profil_Logfile.Text))
            {
                Statics.Path_Logfile = Txt_Profil_Logfile.Text.ToString();
                faktoren.Path_Logfile = Statics.Path_Logfile.ToString();
            }
            else
            {
                faktoren.Path_Logfile = Statics.Path_PowerBI_Data.ToString();
            }

            // OrgId is copied only when factory_WK exists and holds a non-empty OrgId; otherwise
            // the previous value stays. OrgIdName is always overwritten from the location text
            // box.
            if (!string.IsNullOrEmpty(factory_WK?.OrgId))
            {
                faktoren.OrgId = factory_WK.OrgId;
            }
            faktoren.OrgIdName = txt_standort.Text;
            
            faktoren.SqlDbo = Profile.EncodePortable(Ts_Txt_SqlDB.Text);
            // SqlUserPassword is a member value, not a text box. It is encoded the same way as the
            // user name.
            faktoren.SqlPassword = Profile.Base64Encode(SqlUserPassword);
            faktoren.SqlServer = Profile.EncodePortable(Ts_Sql_Server.Text);
            faktoren.SqlUser = Profile.Base64Encode(Ts_Sql_User.Text);

            // These counts are parsed without removing separators, unlike the timeout fields
            // below. A value such as "1.000" here throws.
            faktoren.AnzahlVorjahre = Convert.ToInt32(Txt_VorJahre_Fibu.Text);
            faktoren.AnzahlVorjahre_Ausgezifferte = Convert.ToInt32(Txt_VorJahre_Ausgezifferte.Text);
            faktoren.ProfileFile = Ts_Main_Txt_Profil.Text;
            faktoren.Chk_dbo_ACube_2024 = IsDatabaseCube;

            faktoren.AlterWjMax = Convert.ToInt32(Txt_AeltestesJahr_Fibu.Text);
            faktoren.BuKrSaldenliste = Convert.ToInt32(Txt_BuKrSaldenliste.Text);

            faktoren.Lohn_AnzahlVorjahre = Convert.ToInt32(Txt_VorJahre_Lohn.Text);
            // Always the current calendar year from the local clock, not a form value.
            faktoren.Lohn_JuengstesJahr = DateTime.Now.Year;

            // The grid is normalized first, so the loop reads the normalized rows. A new list
            // replaces any earlier one, so entries from a previous call are dropped.
            NormalizeMandantenVonBisGrid();
            faktoren.ListMandant_VonBis = new List<string>();

            // The loop stops one short of RowCount, so the last row is not read. That row is the
            // DataGridView's new-row placeholder when adding rows is enabled.
            for (int i = 0; i < dgv_WK_Mandanten_VonBis.RowCount - 1; i++)
            {
                // Only rows with both cells filled are taken; a row with one empty cell is dropped
                // silently. For example, cells 10000 and 10999 become the entry "10000;10999". The
                // non-short-circuit & is harmless here because both sides are null checks.
                if (dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value != null & dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value != null)
                {
                    faktoren.ListMandant_VonBis.Add(
                        dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value.ToString() + ";" +
                        dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value.ToString());
                }
            }

            faktoren.Chk_Auto_Mandant = Chk_Auto_Mandant.Checked;

            // Set unconditionally, so the Projekt_ZMIS test further down always passes.
            faktoren.Projekt_ZMIS = true;

            faktoren.Chk_Auto_Debitoren = Chk_Auto_Debitoren.Checked;
            faktoren.Chk_Auto_Kreditoren = Chk_Auto_Kreditoren.Checked;
            faktoren.Chk_Auto_Sachkonten = Chk_Auto_Sachkonten.Checked;
            faktoren.Chk_Auto_Unterkonten = Chk_Auto_Unterkonten.Checked;
            faktoren.Chk_Auto_Kost1 = Chk_Auto_Kost1.Checked;
            // Projekt_Controlling is switched on by either Kost1 or Kost2 but never switched off
            // here.
            if (faktoren.Chk_Auto_Kost1) { faktoren.Projekt_Controlling = true; }
            faktoren.Chk_Kost1_Bewegungen = Chk_Kost1_Bewegungen.Checked;
            faktoren.Chk_Auto_Kost2 = Chk_Auto_Kost2.Checked;
            if (faktoren.Chk_Auto_Kost2) { faktoren.Projekt_Controlling = true; }
            faktoren.Chk_Kost2_Bewegungen = Chk_Kost2_Bewegungen.Checked;
            faktoren.Chk_BilanzGuv = Chk_BilanzGuv.Checked;
            faktoren.Chk_Auto_Personal = Chk_Lohn_Personalstamm.Checked;
            faktoren.Chk_Lohn_Krankenkassen = Chk_Lohn_Krankenkassen.Checked;
            faktoren.Chk_Lohn_Lohnarten = Chk_Lohn_Lohnarten.Checked;
            faktoren.Chk_Lohn_Lohnbewegung = Chk_Lohn_Lohnbewegungen.Checked;
            faktoren.Chk_Lohn_Lohnkonten = Chk_Lohn_Lohnkonten.Checked;
            faktoren.Chk_Lohn_LohnStatus = Chk_Lohn_Lohnstatus.Checked;
            faktoren.Chk_Lohn_Dls = Chk_Lohn_Dls.Checked;

            faktoren.Chk_Auto_SslZkd = Chk_Auto_SslZkd.Checked;
            faktoren.Chk_Auto_Kblatt_Debitoren = Chk_Auto_Kblatt_Debitoren.Checked;
            faktoren.Chk_Auto_Kblatt_Kreditoren = Chk_Auto_Kblatt_Kreditoren.Checked;
            
            faktoren.Chk_Auto_Kblatt_Sachkonten = Chk_Auto_Kblatt_Sachkonten.Checked;

            faktoren.Chk_Auto_Salden_Debitoren = Chk_Auto_Salden_Debitoren.Checked;
            faktoren.Chk_Auto_Salden_Kreditoren = Chk_Auto_Salden_Kreditoren.Checked;
            faktoren.Chk_Auto_Salden_Sachkonten = Chk_Auto_Salden_Sachkonten.Checked;
            faktoren.Chk_Auto_Op_Debitoren = Chk_Auto_Op_Debitoren.Checked;
            faktoren.Chk_Auto_Op_Kreditoren = Chk_Auto_Op_Kreditoren.Checked;
            faktoren.Chk_Auto_Ausgez_Debitoren = Chk_Auto_Ausgez_Debitoren.Checked;
            faktoren.Chk_Auto_Ausgez_Kreditoren = Chk_Auto_Ausgez_Kreditoren.Checked;

            faktoren.Chk_Auto_Kanzlei = Chk_Auto_Kanzlei.Checked;
            faktoren.Chk_Tax_Elster = Chk_Tax_Elster.Checked;

            // Projekt_Fibu becomes true when any listed flag is set, and is never reset to false
            // here. Kost1/Kost2 movements, payroll, Kanzlei and SslZkd are not in the list. If
            // only Kost1_Bewegungen is ticked and faktoren did not already carry true,
            // Projekt_Fibu stays false. Action_Einzelabrufe then skips the Kost1 movement and plan
            // steps and the Wirtschaftsjahre step.
            if (faktoren.Projekt_ZMIS)
            {
                if (faktoren.Chk_Auto_Debitoren
                    || faktoren.Chk_Auto_Kreditoren
                    || faktoren.Chk_Auto_Sachkonten
                    || faktoren.Chk_Auto_Unterkonten
                    || faktoren.Chk_Auto_Kblatt_Debitoren
                    || faktoren.Chk_Auto_Kblatt_Kreditoren
                    || faktoren.Chk_Auto_Kblatt_Sachkonten
                    || faktoren.Chk_Auto_Salden_Debitoren
                    || faktoren.Chk_Auto_Salden_Kreditoren
                    || faktoren.Chk_Auto_Salden_Sachkonten
                    || faktoren.Chk_Auto_Op_Debitoren
                    || faktoren.Chk_Auto_Op_Kreditoren
                    || faktoren.Chk_Auto_Ausgez_Debitoren
                    || faktoren.Chk_Auto_Ausgez_Kreditoren
                    || faktoren.Chk_BilanzGuv
                    || faktoren.Chk_Auto_Kost1
                    || faktoren.Chk_Auto_Kost2
                    )
                {
                    faktoren.Projekt_Fibu = true;
                }
            }

            // SelectedIndex is -1 when nothing is selected; that value is passed on as it is.
            faktoren.Cbx_Expandieren = Cbx_Expandieren.SelectedIndex;
            faktoren.Cbx_Kostaufteilung = Cbx_Kostaufteilung.SelectedIndex;
            faktoren.Cbx_Sql_Aktualisieren = Ts_Cbx_Sql_Aktualisieren.SelectedIndex;
            faktoren.Cbx_AktiveMandanten = Cbx_AktiveMandanten.SelectedIndex;

            faktoren.Opt_Automatik_Mandanten_Alle = Opt_Automatik_Mandanten_Alle.Checked;
            faktoren.Opt_Automatik_Mandanten_Auswahl = Opt_Automatik_Mandanten_Auswahl.Checked;

            // Dots are stripped before parsing, so thousands-formatted input such as "1.000.000"
            // becomes 1000000. Any other separator still makes the conversion throw.
            faktoren.TimeoutBatchSize = Convert.ToInt32(Txt_Timeout_Batchsize.Text.Replace(".", string.Empty));
            faktoren.TimeoutConnect = Convert.ToInt32(Txt_Timeout_Connect.Text.Replace(".", string.Empty));
            faktoren.TimeoutDelete = Convert.ToInt32(Txt_Timeout_Delete.Text.Replace(".", string.Empty));
            faktoren.TimeoutInsert = Convert.ToInt32(Txt_Timeout_Insert.Text.Replace(".", string.Empty));
            faktoren.TimeoutShrink = Convert.ToInt32(Txt_Timeout_Shrink.Text.Replace(".", string.Empty));
            faktoren.BatchSizeAktiviert = chk_Batchsize.Checked;
            faktoren.BatchSizeValueDelete = Convert.ToInt64(Txt_Batchsize_Value_Delete.Text.Replace(".", string.Empty));
            faktoren.BatchSizeValueInsert = Convert.ToInt64(Txt_Batchsize_Value_Insert.Text.Replace(".", string.Empty));

            // The same values are mirrored into the shared Statics fields, so code that reads
            // Statics sees what this faktoren holds. The most recent call wins.
            Statics.TimeoutBatchSize = faktoren.TimeoutBatchSize;
            Statics.TimeoutConnect = faktoren.TimeoutConnect;
            Statics.TimeoutDelete = faktoren.TimeoutDelete;
            Statics.TimeoutInsert = faktoren.TimeoutInsert;
            Statics.TimeoutShrink = faktoren.TimeoutShrink;
            Statics.BatchSizeAktiviert = faktoren.BatchSizeAktiviert;
            Statics.BatchSizeValueDelete = faktoren.BatchSizeValueDelete;
            Statics.BatchSizeValueInsert = faktoren.BatchSizeValueInsert;

            // Only when Statics.ShowControllingRC is set is faktoren handed to SaveToFaktoren
            // before it is returned.
            if (Statics.ShowControllingRC)
            {
                SaveToFaktoren(faktoren);
            }

            return faktoren;
        }
        #endregion

        #region Actions and Methods
        /// <summary>
        /// Writes the section and detail into the two status labels and refreshes the UI so they
        /// show during long calls. It also logs the step, with "-" standing in for an empty
        /// section. For example, ("Kanzlei", "RAB") logs "Statuslauf: [Kanzlei] RAB".
        /// </summary>
        protected void StatusLaufSchritt(string bereich, string detail)
        {
            Ts_Status_Lbl_2.Text = bereich;
            Ts_Status_Lbl_3.Text = detail;
            UiHelper.Aktualisieren();
            string vAbschnittDetail = string.IsNullOrEmpty(bereich) ? "-" : bereich;
            ErrorLogger.Log("Statuslauf: [" + vAbschnittDetail + "] " + detail);
        }

        /// <summary>
        /// Keeps whatever section label 2 currently shows. The section therefore carries over from
        /// the last two-argument call or direct label write. For example, after the
        /// Wirtschaftsjahre step sets a date range, "Debitoren" is logged under that date range.
        /// </summary>
        protected void StatusLaufSchritt(string detail)
        {
            StatusLaufSchritt(Ts_Status_Lbl_2.Text, detail);
        }

        /// <summary>
        /// Runs the Kanzlei exports in a fixed order, and only when the data folder exists. The
        /// five Kanzlei steps test the same flag one after another, so they all run or none do.
        /// Each returned object, when not null, is cleared straight away, so no result is kept
        /// here.
        /// </summary>
        protected void Action_Kanzlei(Faktoren faktoren)
        {
            // Clears the detail label left over from an earlier run before anything else is shown.
            Ts_Status_Lbl_3.Text = string.Empty;
            UiHelper.Aktualisieren();

            if (Directory.Exists(faktoren.Path_DorrinexData))
            {
                if (faktoren.Chk_Auto_Kanzlei)
                {
                    StatusLaufSchritt("Kanzlei", "Mitarbeiter");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Kanzlei_Mitarbeiter(faktoren);
                    function?.Clear();
                }
                if (faktoren.Chk_Auto_Kanzlei)
                {
                    StatusLaufSchritt("Kanzlei", "Leistungen");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Kanzlei_Leistungen(faktoren);
                    function?.Clear();
                }
                if (faktoren.Chk_Auto_Kanzlei)
                {
                    StatusLaufSchritt("Kanzlei", "RAB");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Kanzlei_Rab(faktoren);
                    function?.Clear();
                }
                if (faktoren.Chk_Auto_Kanzlei)
                {
                    StatusLaufSchritt("Kanzlei", "Rechnungspositionen");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Kanzlei_Rechnungspositionen(faktoren);
                    function?.Clear();
                }
                if (faktoren.Chk_Auto_Kanzlei)
                {
                    StatusLaufSchritt("Kanzlei", "Vorgänge");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Kanzlei_Vorgaenge(faktoren);
                    function?.Clear();
                }
                // Elster also requires Statics.IsDeveloperEdition, so ticking Chk_Tax_Elster alone
                // has no effect here.
                if (Statics.IsDeveloperEdition && faktoren.Chk_Tax_Elster)
                {
                    StatusLaufSchritt("Kanzlei", "Elster");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Tax_Elster(faktoren);
                    function?.Clear();
                }
            }

            // The cursor is reset even when the folder check skipped everything. A factory call
            // that throws leaves the wait cursor in place, since no finally block surrounds the
            // steps.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads the free-field master data and then the per-client free fields, both gated on the
        /// same Kanzlei flag and on the data folder existing. The location name in OrgIdName is
        /// used as the status section.
        /// </summary>
        protected void Action_Einmalig(Faktoren faktoren)
        {
            Ts_Status_Lbl_3.Text = string.Empty;
            UiHelper.Aktualisieren();

            if (Directory.Exists(faktoren.Path_DorrinexData))
            {
                if (faktoren.Chk_Auto_Kanzlei)
                {
                    StatusLaufSchritt(faktoren.OrgIdName, "Freie Felder");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_FreieFelderStamm(faktoren);
                    function?.Clear();
                }
                if (faktoren.Chk_Auto_Kanzlei)
                {
                    StatusLaufSchritt(faktoren.OrgIdName, "Freie Felder Mandant");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_FreieFelderMandant(faktoren);
                    function?.Clear();
                }
            }
        }

        /// <summary>
        /// Runs the per-area exports in a fixed order, each behind its own flag. Most accounting
        /// steps also require JahrVon.Year &gt;= AlterWjMax. With AlterWjMax 2018, a JahrVon in
        /// 2017 skips them, while one in 2018 runs them. The client master, cost master and payroll
        /// steps carry no year check. JahrVon and JahrBis are read from faktoren as given.
        /// </summary>
        protected void Action_Einzelabrufe(Faktoren faktoren)
        {
            if (faktoren.Chk_Auto_Mandant)
            {
                StatusLaufSchritt("Stammdaten", "Mandant");
                Cursor = Cursors.WaitCursor;
                UiHelper.Aktualisieren();
                // The client master result is not cleared like the others. The runtime statistic
                // for client fiscal years is recorded right after it, inside the same flag.
                factory_WK.Get_Mandantenstamm(faktoren);

                Statistik_Laufzeit_Mandant_Wirtschaftsjahre();
            }

            // Both operands are bool, so & gives the same result as && here, only without
            // short-circuiting.
            if (faktoren.Projekt_Fibu & faktoren.Projekt_ZMIS)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    // The section label becomes the date range in the current culture's short date
                    // form. The single-argument steps that follow keep that range as their
                    // section.
                    StatusLaufSchritt(faktoren.JahrVon.ToShortDateString() + "-" + faktoren.JahrBis.ToShortDateString(), "Wirtschaftsjahre");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    factory_WK.Get_Wirtschaftsjahre(faktoren);
                }
            }

            // Tax keys and payment terms are two separate blocks on the same flag and year check;
            // the tax keys are always fetched first.
            if (faktoren.Chk_Auto_SslZkd)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Steuerschlüssel");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    factory_WK.Get_Steuerschluessel(faktoren);
                }
            }

            if (faktoren.Chk_Auto_SslZkd)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("ZKD");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    factory_WK.Get_Zahlungskonditionen(faktoren);
                }
            }

            if (faktoren.Chk_Auto_Debitoren)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Debitoren");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Debitoren(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Kreditoren)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Kreditoren");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Kreditoren(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Sachkonten)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Sachkonten");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Sachkonten(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Unterkonten)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Unterkonten");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Unterkonten(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Kblatt_Debitoren)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Konten Debitoren");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Konten_Debitoren(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Kblatt_Kreditoren)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Konten Kreditoren");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Konten_Kreditoren(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Kblatt_Sachkonten)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Konten Sachkonten");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Konten_Sachkonten(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Salden_Debitoren)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Salden Debitoren");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_SaldenlisteDebitoren(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Salden_Kreditoren)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Salden Kreditoren");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_SaldenlisteKreditoren(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Salden_Sachkonten)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Salden Sachkonten");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_SaldenlisteSachkonten(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Op_Debitoren)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Op-Debitoren");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Op_Debitoren(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Op_Kreditoren)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Op-Kreditoren");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Op_Kreditoren(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Ausgez_Debitoren)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Ausgezifferte-Debitoren");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Ausgezifferte_Debitoren(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Auto_Ausgez_Kreditoren)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Ausgezifferte-Kreditoren");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Ausgezifferte_Kreditoren(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_BilanzGuv)
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Bilanz");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Report_Bilanz(faktoren);
                    function?.Clear();
                }
            }

            // The Kost1 master data has neither a year check nor a folder check, unlike the Kost1
            // movement and plan steps below.
            if (faktoren.Chk_Auto_Kost1)
            {
                StatusLaufSchritt("Controlling", "Kost1");
                Cursor = Cursors.WaitCursor;
                UiHelper.Aktualisieren();
                var function = factory_WK.Get_Kost1_Stamm(faktoren);
                function?.Clear();
            }

            // & binds tighter than &&, so this reads (Chk_Kost1_Bewegungen & Projekt_Fibu) &&
            // Directory.Exists(...). The folder is only checked when both flags are true. The
            // movement and plan steps test the identical condition, so they run together.
            if (faktoren.Chk_Kost1_Bewegungen & faktoren.Projekt_Fibu &&
                Directory.Exists(faktoren.Path_DorrinexData))
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Controlling", "Kost1 Bewegung");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Kost1_Bewegung(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Kost1_Bewegungen & faktoren.Projekt_Fibu &&
                Directory.Exists(faktoren.Path_DorrinexData))
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Controlling", "Kost1 Plan");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Kost1_Plan(faktoren);
                    function?.Clear();
                }
            }

            // Kost2 follows the same layout as Kost1: an unconditional master step, then movement
            // and plan steps gated on flags, folder and year.
            if (faktoren.Chk_Auto_Kost2)
            {
                StatusLaufSchritt("Controlling", "Kost2");
                Cursor = Cursors.WaitCursor;
                UiHelper.Aktualisieren();
                var function = factory_WK.Get_Kost2_Stamm(faktoren);
                function?.Clear();
            }

            if (faktoren.Chk_Kost2_Bewegungen & faktoren.Projekt_Fibu &&
                Directory.Exists(faktoren.Path_DorrinexData))
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Controlling", "Kost2 Bewegung");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Kost2_Bewegung(faktoren);
                    function?.Clear();
                }
            }

            if (faktoren.Chk_Kost2_Bewegungen & faktoren.Projekt_Fibu &&
                Directory.Exists(faktoren.Path_DorrinexData))
            {
                if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                {
                    StatusLaufSchritt("Controlling", "Kost2 Plan");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    var function = factory_WK.Get_Kost2_Plan(faktoren);
                    function?.Clear();
                }
            }

            // The payroll steps have no year or folder check; each runs whenever its flag is set.
            if (faktoren.Chk_Auto_Personal)
            {
                StatusLaufSchritt("Lohn und Gehalt", "Personal");
                Cursor = Cursors.WaitCursor;
                UiHelper.Aktualisieren();
                var function = factory_WK.Get_Lohn_Personalstamm(faktoren);
                function?.Clear();
            }

            if (faktoren.Chk_Lohn_Lohnkonten)
            {
                StatusLaufSchritt("Lohn und Gehalt", "Lohnkonten");
                Cursor = Cursors.WaitCursor;
                UiHelper.Aktualisieren();
                var function = factory_WK.Get_Lohn_Lohnkonten(faktoren);
                function?.Clear();
            }

            // Fetches health insurance funds only if the LohnKrankenkassen table has no rows yet
            // for this location. Any existing row makes the step skip, so existing data is not
            // reloaded. The connection is built from the plain form values, not the encoded ones
            // stored in faktoren. The SqlConnection is created here and passed on; nothing here
            // opens or disposes it.
            if (faktoren.Chk_Lohn_Krankenkassen)
            {
                // The section label is set directly so the single-argument step below logs under
                // "Lohn und Gehalt".
                Ts_Status_Lbl_2.Text = "Lohn und Gehalt";
                Ts_Status_Lbl_3.Text = string.Empty;
                UiHelper.Aktualisieren();
                string vDbServer = Ts_Sql_Server.Text;
                string vDatabase = Ts_Txt_SqlDB.Text;
                string vUser = Ts_Sql_User.Text;
                string vPassword = SqlUserPassword;
                string vOrgIdName = txt_standort.Text;
                WkMsSQL cls = new WkMsSQL();
                SqlConnectionStringBuilder sqlConnectionString = new SqlConnectionStringBuilder()
                {
                    DataSource = vDbServer,
                    InitialCatalog = vDatabase,
                    UserID = vUser,
                    Password = vPassword
                };
                string connectionString = sqlConnectionString.ConnectionString;
                SqlConnection cnn = new SqlConnection(connectionString);
                long rc = cls.Count_TableRows_OrgIdName(cnn, "LohnKrankenkassen", vOrgIdName);
                if (rc == 0)
                {
                    StatusLaufSchritt("Krankenkassen");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    factory_WK.Get_Lohn_KrankenKassen(faktoren)?.Clear();
                }
            }

            // Same count-then-fetch rule as the insurance funds, applied to the LohnLohnarten
            // table. Wage types are only loaded when none exist yet for the location.
            if (faktoren.Chk_Lohn_Lohnarten)
            {
                Ts_Status_Lbl_2.Text = "Lohn und Gehalt";
                Ts_Status_Lbl_3.Text = string.Empty;
                UiHelper.Aktualisieren();
                string vDbServer = Ts_Sql_Server.Text;
                string vDatabase = Ts_Txt_SqlDB.Text;
                string vUser = Ts_Sql_User.Text;
                string vPassword = SqlUserPassword;
                string vOrgIdName = txt_standort.Text;
                WkMsSQL cls = new WkMsSQL();
                SqlConnectionStringBuilder sqlConnectionString = new SqlConnectionStringBuilder()
                {
                    DataSource = vDbServer,
                    InitialCatalog = vDatabase,
                    UserID = vUser,
                    Password = vPassword
                };
                string connectionString = sqlConnectionString.ConnectionString;
                SqlConnection cnn = new SqlConnection(connectionString);
                long rc = cls.Count_TableRows_OrgIdName(cnn, "LohnLohnarten", vOrgIdName);
                if (rc == 0)
                {
                    StatusLaufSchritt("Lohnarten");
                    Cursor = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    factory_WK.Get_Lohn_LohnArten(faktoren)?.Clear();
                }
            }

            // Payroll movements and status have no existing-row check, so they are fetched on
            // every run while their flags are set.
            if (faktoren.Chk_Lohn_Lohnbewegung)
            {
                StatusLaufSchritt("Lohn und Gehalt", "Lohnbewegung");
                Cursor = Cursors.WaitCursor;
                UiHelper.Aktualisieren();
                var function = factory_WK.Get_Lohn_Bewegungen(faktoren);
                function?.Clear();
            }

            if (faktoren.Chk_Lohn_LohnStatus)
            {
                StatusLaufSchritt("Lohn und Gehalt", "LohnStatus");
                Cursor = Cursors.WaitCursor;
                UiHelper.Aktualisieren();
                var function = factory_WK.Get_Lohn_LohnStatus(faktoren);
                function?.Clear();
            }

            // The cursor goes back to the default only after the last step; the steps above set
            // the wait cursor again one by one.
            Cursor = Cursors.Default;
        }
        #endregion
    }
}
