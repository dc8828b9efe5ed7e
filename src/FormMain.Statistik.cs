/*
 * Reads row counts for many tables of a SQL Server database and shows them, formatted and summed,
 * in the labels of the main form's database statistics panel. Statistiken_Aufbereiten disables the
 * panel group, runs Statistik_Datenbank and re-enables the group afterwards. Statistik_Datenbank
 * first resets every label through Statistik_Clear, connects with the toolbar inputs, counts
 * tables through WkMsSQL.Count_Table_Sysindex and Statistik_Controlling_Zaehlen, then writes the
 * counts, group sums and a bold grand total. When Statics.ShowControllingRC is set, the six
 * cost-centre slots show the controlling tables instead, through Statistik_Controlling_Anzeigen.
 * Action_Controlling_Prepare separately hands a controlling run to factory_WK, together with the
 * form's cancellation token and a progress callback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;

using System.IO.Compression;
using System.Threading;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;
using System.Drawing;

namespace TelroVo.DataCube
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        protected Faktoren faktoren;
        protected Factory_WK factory_WK;
        /// <summary>
        /// Its Token is read directly in Action_Controlling_Prepare with no null check, so the
        /// source must exist before that method is called.
        /// </summary>
        private CancellationTokenSource _ctrlCts;

        internal System.Windows.Forms.GroupBox Grp_MsSQL;
        internal System.Windows.Forms.Label Lbl_Sql_Wirtschaftsjahre;
        internal System.Windows.Forms.Label Lbl_Sql_Personal;
        /// <summary>
        /// label30, label29 and the other numbered labels here are the caption labels that
        /// Statistik_Controlling_Anzeigen overwrites with table names when controlling tables are
        /// shown.
        /// </summary>
        internal System.Windows.Forms.Label label30;
        internal System.Windows.Forms.Label label29;
        internal System.Windows.Forms.Label Lbl_Sql_Kost2_Stamm;
        internal System.Windows.Forms.Label Lbl_Sql_Kost1_Stamm;
        internal System.Windows.Forms.Label Lbl_Header_Mandanten;
        internal System.Windows.Forms.Label Lbl_Sql_Mandanten;
        internal System.Windows.Forms.Label Lbl_Sql_Sachkonten;
        internal System.Windows.Forms.Label Lbl_Sql_Unterkonten;
        internal System.Windows.Forms.Label Lbl_Sql_Debitoren;
        internal System.Windows.Forms.Label Lbl_Sql_Kreditoren;
        internal System.Windows.Forms.Label Lbl_Sql_Ssl;
        internal System.Windows.Forms.Label Lbl_Sql_Zkd;
        internal System.Windows.Forms.Label Lbl_Sql_Salden_Debitoren;
        internal System.Windows.Forms.Label Lbl_Sql_Buchungen_Debitoren;
        internal System.Windows.Forms.Label Lbl_Sql_Ausgezifferte_Debitoren;
        internal System.Windows.Forms.Label Lbl_Sql_OffenePosten_Debitoren;
        internal System.Windows.Forms.Label Lbl_Header_Gesamt;
        internal System.Windows.Forms.Label Lbl_Sql_ZeilenGesamt;
        /// <summary>
        /// Holds the server name, which Statistik_Datenbank copies into a local before it connects.
        /// </summary>
        internal ToolStripTextBox Ts_Sql_Server;

        internal ToolStripStatusLabel Ts_Status_Lbl_2;
        internal ToolStripStatusLabel Ts_Status_Lbl_3;

        internal System.Windows.Forms.Label Lbl_Sql_Salden_Sachkonten;
        internal System.Windows.Forms.Label Lbl_Sql_Buchungen_Sachkonten;
        internal Label Lbl_Sql_Salden_Kreditoren;
        internal Label Lbl_Sql_Buchungen_Kreditoren;
        internal Label Lbl_Sql_Ausgezifferte_Kreditoren;
        internal Label Lbl_Sql_OffenePosten_Kreditoren;

        internal System.Windows.Forms.Label Lbl_Kanzlei_Leistungen;
        internal System.Windows.Forms.Label Lbl_Kanzlei_Mitarbeiter;
        internal System.Windows.Forms.Label Lbl_Kanzlei_Vorgaenge;
        internal System.Windows.Forms.Label Lbl_Kanzlei_Rechnungen;
        internal System.Windows.Forms.Label Lbl_Sql_Elster;
        internal System.Windows.Forms.Label Lbl_Kanzlei_RAB;

        internal System.Windows.Forms.Label Lbl_Sql_Lohn_Bewegungen;
        internal System.Windows.Forms.Label Lbl_Sql_Lohn_Krankenkassen;
        internal System.Windows.Forms.Label Lbl_Sql_Lohn_Lohnarten;
        internal System.Windows.Forms.Label Lbl_Sql_Kost2_Plan;
        internal System.Windows.Forms.Label label95;
        internal System.Windows.Forms.Label Lbl_Sql_Kost2_Bewegung;
        internal System.Windows.Forms.Label label93;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.Label Lbl_Sql_Kost1_Plan;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label Lbl_Sql_Kost1_Bewegung;
        internal System.Windows.Forms.Label Lbl_Sql_BilanzGuv;
        internal System.Windows.Forms.Label Lbl_Sql_Lohn_Konten;
        internal System.Windows.Forms.Label Lbl_Sql_Lohn_Lohnstatus;
        /// <summary>
        /// Ts_Sql_User, Ts_Txt_SqlDB and SqlUserPassword are the other connection inputs read at
        /// the start of Statistik_Datenbank.
        /// </summary>
        protected ToolStripTextBox Ts_Sql_User;
        protected ToolStripComboBox Ts_Txt_SqlDB;
        protected string SqlUserPassword { get; set; }

        /// <summary>
        /// Sets the status text and the wait cursor, and refreshes the UI so they are visible
        /// before the blocking prepare call. It returns the context from factory_WK unchanged. The
        /// cursor is not reset here, so the caller has to restore it.
        /// </summary>
        private WkSoftware.Controlling.ControllingWerte.MandantRunContext Action_Controlling_Prepare(Faktoren faktoren, WkSoftware.Controlling.ControllingWerte.ControllingExportRun run)
        {
            SetControllingStatus("Bereite Controlling-Export vor...");
            Cursor = Cursors.WaitCursor;
            UiHelper.Aktualisieren();
            // Each progress message passes through StripWorkerMemory before it is shown, and the
            // UI is refreshed after every message so the status stays current during the long
            // call.
            return factory_WK.Controlling_PrepareMandant(faktoren, run, _ctrlCts.Token,
                msg => { SetControllingStatus(StripWorkerMemory(msg)); UiHelper.Aktualisieren(); });
        }

        /// <summary>
        /// Wraps the statistics run in UI state handling. Statistik_Datenbank catches exceptions
        /// inside its own try block, so this catch mainly sees failures outside it, for example in
        /// the WkMsSQL constructor or in an override.
        /// </summary>
        protected void Statistiken_Aufbereiten()
        {
            try
            {
                // The group stays disabled while counts are read. On the catch path it is not
                // re-enabled here, and the form state is left to Initialize_FormMain.
                Grp_MsSQL.Enabled = false;
                Ts_Status_Lbl_2.Text = "Analyse Datenbank";
                UiHelper.Aktualisieren();

                Cursor = Cursors.WaitCursor;

                // A fresh WkMsSQL is created for every run and passed to the virtual method, so an
                // override can use it.
                Statistik_Datenbank(new WkMsSQL());

                Grp_MsSQL.Enabled = true;
                Ts_Status_Lbl_2.Text = string.Empty;
                UiHelper.Aktualisieren();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Statistiken_Aufbereiten");
                Ts_Status_Lbl_2.Text = string.Empty;
                Initialize_FormMain();
                UiHelper.Aktualisieren();
            }
        }

        /// <summary>
        /// Resets the panel to its empty state before a new run. The four labels made bold by a
        /// successful run go back to regular, and every count label shows "0". The caption labels
        /// renamed by Statistik_Controlling_Anzeigen are not reset here.
        /// </summary>
        protected void Statistik_Clear()
        {
            Lbl_Header_Mandanten.Font = new Font(this.Font, FontStyle.Regular);
            Lbl_Sql_Mandanten.Font = new Font(this.Font, FontStyle.Regular);
            Lbl_Header_Gesamt.Font = new Font(this.Font, FontStyle.Regular);
            Lbl_Sql_ZeilenGesamt.Font = new Font(this.Font, FontStyle.Regular);

            Lbl_Sql_Ausgezifferte_Debitoren.Text = "0";
            Lbl_Sql_Ausgezifferte_Kreditoren.Text = "0";
            Lbl_Sql_Buchungen_Debitoren.Text = "0";
            Lbl_Sql_Buchungen_Kreditoren.Text = "0";
            Lbl_Sql_Buchungen_Sachkonten.Text = "0";
            Lbl_Sql_Debitoren.Text = "0";

            Lbl_Sql_Kost1_Stamm.Text = "0";
            Lbl_Sql_Kost2_Stamm.Text = "0";
            Lbl_Sql_Kost1_Bewegung.Text = "0";
            Lbl_Sql_Kost1_Plan.Text = "0";
            Lbl_Sql_Kost2_Bewegung.Text = "0";
            Lbl_Sql_Kost2_Plan.Text = "0";

            Lbl_Sql_Kreditoren.Text = "0";
            Lbl_Sql_Mandanten.Text = "0";
            Lbl_Sql_OffenePosten_Debitoren.Text = "0";
            Lbl_Sql_OffenePosten_Kreditoren.Text = "0";
            Lbl_Sql_Personal.Text = "0";

            Lbl_Sql_Lohn_Bewegungen.Text = "0";
            Lbl_Sql_Lohn_Krankenkassen.Text = "0";
            Lbl_Sql_Lohn_Lohnarten.Text = "0";
            Lbl_Sql_Lohn_Konten.Text = "0";
            Lbl_Sql_Lohn_Lohnstatus.Text = "0";

            Lbl_Sql_Sachkonten.Text = "0";
            Lbl_Sql_Salden_Debitoren.Text = "0";
            Lbl_Sql_Salden_Kreditoren.Text = "0";
            Lbl_Sql_Salden_Sachkonten.Text = "0";
            Lbl_Sql_Ssl.Text = "0";
            Lbl_Sql_Unterkonten.Text = "0";
            Lbl_Sql_Wirtschaftsjahre.Text = "0";
            Lbl_Sql_ZeilenGesamt.Text = "0";
            Lbl_Sql_Zkd.Text = "0";

            Lbl_Kanzlei_Leistungen.Text = "0";
            Lbl_Kanzlei_Mitarbeiter.Text = "0";
            Lbl_Kanzlei_Rechnungen.Text = "0";
            Lbl_Kanzlei_Vorgaenge.Text = "0";
            Lbl_Kanzlei_RAB.Text = "0";
            Lbl_Sql_Elster.Text = "0";
            Lbl_Sql_BilanzGuv.Text = "0";

            UiHelper.Aktualisieren();
        }

        /// <summary>
        /// Returns one entry per name in ControllingSchemaDefinition.Tabellennamen, in that order.
        /// The display relies on that order to assign the slots.
        /// </summary>
        internal static List<TabellenZaehlung> Statistik_Controlling_Zaehlen(SqlConnection conn)
        {
            List<TabellenZaehlung> ergebnisse = new List<TabellenZaehlung>();

            // The method opens the connection only when it is Closed and closes only what it
            // opened. A connection passed in already open stays open for the caller.
            bool wasClosed = conn.State == System.Data.ConnectionState.Closed;
            if (wasClosed) conn.Open();

            try
            {
                foreach (string tabelle in ControllingSchemaDefinition.Tabellennamen)
                {
                    bool vorhanden = false;
                    long zeilen = 0;

                    // OBJECT_ID with type 'U' matches only user tables. The rows value comes from
                    // the sys.sysindexes entry with indid 0 (heap) or 1 (clustered index), so this
                    // is a metadata count, not a COUNT(*) scan. A missing table yields (0, 0)
                    // through the CASE and the COALESCE.
                    using (SqlCommand cmd = new SqlCommand(@"
                            SELECT CASE WHEN OBJECT_ID(@TableName, 'U') IS NULL THEN 0 ELSE 1 END,
                                   COALESCE((SELECT CONVERT(BIGINT, rows)
                                             FROM sys.sysindexes
                                             WHERE id = OBJECT_ID(@TableName, 'U') AND indid < 2), 0)", conn))
                    {
                        // The table name is sent as a parameter rather than being concatenated
                        // into the SQL text.
                        cmd.Parameters.AddWithValue("@TableName", tabelle);
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            // If no row comes back, the defaults false and 0 stay, so the table is
                            // reported as absent with zero rows.
                            if (reader.Read())
                            {
                                // GetInt32 matches the int produced by the CASE, and GetInt64
                                // matches the CONVERT to BIGINT. Changing either SQL type would
                                // break these typed getters.
                                vorhanden = reader.GetInt32(0) != 0;
                                zeilen = reader.GetInt64(1);
                            }
                        }
                    }

                    ergebnisse.Add(new TabellenZaehlung(tabelle, vorhanden, zeilen));
                }
            }
            finally
            {
                if (wasClosed) conn.Close();
            }

            return ergebnisse;
        }

        /// <summary>
        /// Removes the leading "Controlling" from a table name for display, with a case-sensitive
        /// ordinal match. For example, "ControllingAlternativplaene" becomes "Alternativplaene" and
        /// is then mapped to "Alternativpläne". The name "Controlling" alone is returned unchanged
        /// because its length is not greater than the prefix, and null or empty input is returned
        /// as is.
        /// </summary>
        private static string Statistik_Controlling_Anzeigename(string tabellenName)
        {
            string anzeigename = !string.IsNullOrEmpty(tabellenName)
                && tabellenName.StartsWith("Controlling", StringComparison.Ordinal)
                && tabellenName.Length > "Controlling".Length
                    ? tabellenName.Substring("Controlling".Length)
                    : tabellenName;

            if (string.Equals(anzeigename, "Alternativplaene", StringComparison.Ordinal))
            {
                anzeigename = "Alternativpläne";
            }

            return anzeigename;
        }

        /// <summary>
        /// Fills six caption/value slots by index: three Kost1 slots, then three Kost2 slots.
        /// Entries beyond the sixth are each logged and skipped, and the loop goes on so every
        /// dropped table is logged. For example, with four tables, slots 0 to 3 are filled and
        /// slots 4 and 5 are blanked.
        /// </summary>
        private void Statistik_Controlling_Anzeigen(List<TabellenZaehlung> zaehlungen)
        {
            Label[] labels = { label30, label4, label9, label29, label93, label95 };
            Label[] werte = { Lbl_Sql_Kost1_Stamm, Lbl_Sql_Kost1_Bewegung, Lbl_Sql_Kost1_Plan,
                              Lbl_Sql_Kost2_Stamm, Lbl_Sql_Kost2_Bewegung, Lbl_Sql_Kost2_Plan };

            int index = 0;
            foreach (TabellenZaehlung zaehlung in zaehlungen)
            {
                if (index >= labels.Length)
                {
                    ErrorLogger.Log(
                        "Statistik Controlling: Die Anzeige hat nur " + labels.Length.ToString(System.Globalization.CultureInfo.InvariantCulture)
                        + " Plätze - die Tabelle " + zaehlung.Tabelle + " wird nicht angezeigt.");
                }
                else
                {
                    labels[index].Text = Statistik_Controlling_Anzeigename(zaehlung.Tabelle);
                    // An absent table shows "-" rather than "0", so "missing" can be told apart
                    // from "empty". The "#,##0" format groups digits in the current culture, for
                    // example 1234567 as "1.234.567" under de-DE.
                    werte[index].Text = zaehlung.Vorhanden
                        ? zaehlung.Zeilen.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture)
                        : "-";
                    index++;
                }
            }

            // Unused slots are blanked. Otherwise they would keep the "0" set by Statistik_Clear
            // and their previous captions.
            for (; index < labels.Length; index++)
            {
                labels[index].Text = string.Empty;
                werte[index].Text = string.Empty;
            }
        }

        /// <summary>
        /// Performs one full statistics run on the UI thread. On success it fills every count label
        /// and the bold total. If no connection is made, the labels keep the zeros from
        /// Statistik_Clear. Any exception inside the try block is shown, logged and followed by a
        /// form reset.
        /// </summary>
        protected virtual void Statistik_Datenbank(WkMsSQL wkMsSQL)
        {
            // The connection inputs are read into locals once, before any work starts.
            string sql_server = this.Ts_Sql_Server.Text;
            string sql_db = this.Ts_Txt_SqlDB.Text;
            string sql_user = this.Ts_Sql_User.Text;
            string sqlUserPassword = SqlUserPassword;

            Ts_Status_Lbl_2.Text = "Statistik Datenbank";
            Ts_Status_Lbl_3.Text = string.Empty;
            UiHelper.Aktualisieren();

            try
            {
                Statistik_Clear();
                Cursor = Cursors.WaitCursor;
                UiHelper.Aktualisieren();

                bool sqlConnect = false;
                // The out flag decides whether anything is counted. The using block disposes the
                // connection on every path, including exceptions.
                using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(sql_server, sql_db, sql_user, sqlUserPassword, out sqlConnect))
                {
                    if (sqlConnect == true)
                    {
                        Cursor = Cursors.WaitCursor;

                        // Each count is a separate call on the same connection, run one after
                        // another.
                        long zum_Leistungen = wkMsSQL.Count_Table_Sysindex(conn, "KanzLeistungen");
                        long zum_Mitarbeiter = wkMsSQL.Count_Table_Sysindex(conn, "KanzMitarbeiter");
                        long zum_Rechnungen = wkMsSQL.Count_Table_Sysindex(conn, "KanzRechnungspositionen");
                        long zum_Vorgaenge = wkMsSQL.Count_Table_Sysindex(conn, "KanzVorgaenge");
                        long zum_RAB = wkMsSQL.Count_Table_Sysindex(conn, "KanzRechnungsausgangsbuch");

                        long zum_Elster = 0;
                        // ELSTER is counted only in the developer edition. In other editions it
                        // stays 0, shows "0" and adds nothing to the totals.
                        if (Statics.IsDeveloperEdition) zum_Elster = wkMsSQL.Count_Table_Sysindex(conn, "TaxElster");

                        long zum_FreieFelder = wkMsSQL.Count_Table_Sysindex(conn, "FreieFelderStamm");
                        long zum_Mandanten = wkMsSQL.Count_Table_Sysindex(conn, "StammMandant");
                        long zum_Wirtschaftsjahre = wkMsSQL.Count_Table_Sysindex(conn, "Wirtschaftsjahre");
                        long zum_Debitoren = wkMsSQL.Count_Table_Sysindex(conn, "StammDebitoren");
                        long zum_Kreditoren = wkMsSQL.Count_Table_Sysindex(conn, "StammKreditoren");
                        long zum_Sachkonten = wkMsSQL.Count_Table_Sysindex(conn, "StammSachkonten");
                        long zum_Unterkonten = wkMsSQL.Count_Table_Sysindex(conn, "StammUnterkonten");
                        long zum_SteuerSL = wkMsSQL.Count_Table_Sysindex(conn, "SteuerSL");
                        long zum_Zahlungskonditionen = wkMsSQL.Count_Table_Sysindex(conn, "Zahlungskonditionen");
                        // The six Kost counts are always read and always added to zum_Kost, even
                        // when the slots show controlling tables instead.
                        long zum_Kost1_Stamm = wkMsSQL.Count_Table_Sysindex(conn, "StammKost1");
                        long zum_Kost1_Bewegung = wkMsSQL.Count_Table_Sysindex(conn, "Kost1Bewegung");
                        long zum_Kost1_Plan = wkMsSQL.Count_Table_Sysindex(conn, "Kost1Plan");
                        long zum_Kost2_Stamm = wkMsSQL.Count_Table_Sysindex(conn, "StammKost2");
                        long zum_Kost2_Bewegung = wkMsSQL.Count_Table_Sysindex(conn, "Kost2Bewegung");
                        long zum_Kost2_Plan = wkMsSQL.Count_Table_Sysindex(conn, "Kost2Plan");

                        long zum_BuchungenSachkonten = wkMsSQL.Count_Table_Sysindex(conn, "KontenblattSachkonten");
                        long zum_BuchungenDebitoren = wkMsSQL.Count_Table_Sysindex(conn, "KontenblattDebitoren");
                        long zum_BuchungenKreditoren = wkMsSQL.Count_Table_Sysindex(conn, "KontenblattKreditoren");
                        // Booking count is the sum of the three ledger tables. For example, 1,000
                        // + 200 + 300 = 1,500 is what enters the total as zum_Bewegungsdaten.
                        long zum_Buchungen = zum_BuchungenSachkonten + zum_BuchungenDebitoren + zum_BuchungenKreditoren;

                        long zum_SaldenSachkonten = wkMsSQL.Count_Table_Sysindex(conn, "SaldenSachkonten");
                        long zum_SaldenDebitoren = wkMsSQL.Count_Table_Sysindex(conn, "SaldenDebitoren");
                        long zum_SaldenKreditoren = wkMsSQL.Count_Table_Sysindex(conn, "SaldenKreditoren");
                        long zum_Saldo = zum_SaldenSachkonten + zum_SaldenDebitoren + zum_SaldenKreditoren;

                        long zum_OffenePostenDebitoren = wkMsSQL.Count_Table_Sysindex(conn, "OffenePostenDebitoren");
                        long zum_OffenePostenKreditoren = wkMsSQL.Count_Table_Sysindex(conn, "OffenePostenKreditoren");
                        long zum_AusgeziffertePostenDebitoren = wkMsSQL.Count_Table_Sysindex(conn, "AusgeziffertePostenDebitoren");
                        long zum_AusgeziffertePostenKreditoren = wkMsSQL.Count_Table_Sysindex(conn, "AusgeziffertePostenKreditoren");
                        // The open-items group adds both the open and the cleared items for
                        // debtors and creditors.
                        long zum_OffenePosten = zum_OffenePostenDebitoren + zum_OffenePostenKreditoren + zum_AusgeziffertePostenDebitoren + zum_AusgeziffertePostenKreditoren;

                        long zum_Stamm_Personal = wkMsSQL.Count_Table_Sysindex(conn, "StammPersonal");
                        long zum_Lohn_Krankenkassen = wkMsSQL.Count_Table_Sysindex(conn, "LohnKrankenkassen");
                        long zum_Lohn_Lohnarten = wkMsSQL.Count_Table_Sysindex(conn, "LohnLohnarten");
                        long zum_Lohn_Bewegungen = wkMsSQL.Count_Table_Sysindex(conn, "LohnBewegungen");
                        long zum_Lohn_Konten = wkMsSQL.Count_Table_Sysindex(conn, "LohnKonten");
                        long zum_Lohn_Lohnstatus = wkMsSQL.Count_Table_Sysindex(conn, "LohnStatus");
                        // The payroll group includes the StammPersonal count, which is displayed
                        // as Lbl_Sql_Personal.
                        long zum_Lohn = zum_Stamm_Personal + zum_Lohn_Krankenkassen + zum_Lohn_Lohnarten + zum_Lohn_Bewegungen + zum_Lohn_Konten + zum_Lohn_Lohnstatus;

                        long zum_BilanzGuv = wkMsSQL.Count_Table_Sysindex(conn, "BilanzGuv");

                        // The same connection is reused. Statistik_Controlling_Zaehlen opens and
                        // closes it only if it arrives closed.
                        List<TabellenZaehlung> controllingZaehlungen = Statistik_Controlling_Zaehlen(conn);
                        long zum_Controlling = 0;
                        foreach (TabellenZaehlung zaehlung in controllingZaehlungen)
                        {
                            // Tables that do not exist report 0 rows, so they add nothing to this
                            // sum.
                            zum_Controlling = zum_Controlling + zaehlung.Zeilen;
                        }

                        Lbl_Kanzlei_Leistungen.Text = zum_Leistungen.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Kanzlei_Mitarbeiter.Text = zum_Mitarbeiter.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Kanzlei_Rechnungen.Text = zum_Rechnungen.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Kanzlei_Vorgaenge.Text = zum_Vorgaenge.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Kanzlei_RAB.Text = zum_RAB.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Elster.Text = zum_Elster.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);

                        Lbl_Sql_Mandanten.Text = zum_Mandanten.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Wirtschaftsjahre.Text = zum_Wirtschaftsjahre.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Debitoren.Text = zum_Debitoren.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Kreditoren.Text = zum_Kreditoren.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Sachkonten.Text = zum_Sachkonten.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Unterkonten.Text = zum_Unterkonten.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Ssl.Text = zum_SteuerSL.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Zkd.Text = zum_Zahlungskonditionen.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        // This flag decides only what the six Kost slots display. The Kost counts
                        // and the controlling counts both go into the total either way.
                        if (Statics.ShowControllingRC)
                        {
                            Statistik_Controlling_Anzeigen(controllingZaehlungen);
                        }
                        else
                        {
                            Lbl_Sql_Kost1_Stamm.Text = zum_Kost1_Stamm.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                            Lbl_Sql_Kost1_Bewegung.Text = zum_Kost1_Bewegung.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                            Lbl_Sql_Kost1_Plan.Text = zum_Kost1_Plan.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                            Lbl_Sql_Kost2_Stamm.Text = zum_Kost2_Stamm.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                            Lbl_Sql_Kost2_Bewegung.Text = zum_Kost2_Bewegung.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                            Lbl_Sql_Kost2_Plan.Text = zum_Kost2_Plan.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        }

                        Lbl_Sql_Buchungen_Debitoren.Text = zum_BuchungenDebitoren.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Buchungen_Kreditoren.Text = zum_BuchungenKreditoren.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Buchungen_Sachkonten.Text = zum_BuchungenSachkonten.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);

                        Lbl_Sql_Salden_Debitoren.Text = zum_SaldenDebitoren.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Salden_Kreditoren.Text = zum_SaldenKreditoren.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Salden_Sachkonten.Text = zum_SaldenSachkonten.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);

                        Lbl_Sql_OffenePosten_Debitoren.Text = zum_OffenePostenDebitoren.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_OffenePosten_Kreditoren.Text = zum_OffenePostenKreditoren.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Ausgezifferte_Debitoren.Text = zum_AusgeziffertePostenDebitoren.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Ausgezifferte_Kreditoren.Text = zum_AusgeziffertePostenKreditoren.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);

                        Lbl_Sql_BilanzGuv.Text = zum_BilanzGuv.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);

                        Lbl_Sql_Personal.Text = zum_Stamm_Personal.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Lohn_Krankenkassen.Text = zum_Lohn_Krankenkassen.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Lohn_Bewegungen.Text = zum_Lohn_Bewegungen.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Lohn_Lohnarten.Text = zum_Lohn_Lohnarten.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Lohn_Konten.Text = zum_Lohn_Konten.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
                        Lbl_Sql_Lohn_Lohnstatus.Text = zum_Lohn_Lohnstatus.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);

                        // Eight groups add up to the grand total: master data, bookings, balances,
                        // open items, practice data, payroll, cost centres with controlling, and
                        // BilanzGuv. zum_Bewegungsdaten, zum_Saldendaten and zum_Restposten are
                        // only renamed sums from above.
                        long zum_Stammdaten = zum_Mandanten + zum_Wirtschaftsjahre + zum_Debitoren + zum_Kreditoren + zum_Sachkonten + zum_Unterkonten + zum_SteuerSL + zum_Zahlungskonditionen;
                        long zum_Bewegungsdaten = zum_Buchungen;
                        long zum_Saldendaten = zum_Saldo;
                        long zum_Restposten = zum_OffenePosten;
                        long zum_Kanzlei = zum_Leistungen + zum_Mitarbeiter + zum_RAB + zum_Rechnungen + zum_Vorgaenge + zum_Elster;
                        long zum_Kost = zum_Kost1_Stamm + zum_Kost1_Bewegung + zum_Kost1_Plan + zum_Kost2_Stamm + zum_Kost2_Bewegung + zum_Kost2_Plan + zum_Controlling;
                        long zum_Gesamt = zum_Stammdaten + zum_Bewegungsdaten + zum_Saldendaten + zum_Restposten + zum_Kanzlei + zum_Lohn + zum_Kost + zum_BilanzGuv;

                        Lbl_Sql_ZeilenGesamt.Text = zum_Gesamt.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);

                        // Bold marks a completed run. Statistik_Clear sets these four labels back
                        // to regular at the start of the next run.
                        Lbl_Header_Gesamt.Font = new Font(this.Font, FontStyle.Bold);
                        Lbl_Sql_ZeilenGesamt.Font = new Font(this.Font, FontStyle.Bold);
                        Lbl_Header_Mandanten.Font = new Font(this.Font, FontStyle.Bold);
                        Lbl_Sql_Mandanten.Font = new Font(this.Font, FontStyle.Bold);

                        Ts_Status_Lbl_2.Text = string.Empty;
                        Ts_Status_Lbl_3.Text = string.Empty;
                    }
                    else
                    {
                        // Without a connection only the cursor is reset. No message is shown here,
                        // and the labels keep the zeros written by Statistik_Clear.
                        Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception message is shown to the user and also logged with the full
                // exception.
                MessageBox.Show(@"Hinweis: " + e.Message);
                ErrorLogger.Log(@"Hinweis: ", e);

                Cursor = Cursors.Default;
                // The form is reset and the method returns early, so the final cursor reset below
                // runs only on the success path and the no-connection path.
                Initialize_FormMain();
                UiHelper.Aktualisieren();
                return;
            }

            // Both normal paths end here: a completed count and a failed connection.
            Cursor = Cursors.Default;
            UiHelper.Aktualisieren();
        }
    }
}
