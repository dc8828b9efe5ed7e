/*
 * Counts rows in SQL Server tables and writes the figures into the main form's labels, and loads
 * the list of databases on a server for the form's database combobox.
 * Statistik_Datenbank_OrgIdName opens one connection from the Ts_Sql_Server, Ts_Txt_SqlDB and
 * Ts_Sql_User texts plus SqlUserPassword. It counts each table for one orgidName, builds group
 * subtotals and a grand total, and then fills the labels.
 * Statistik_Laufzeit_Mandant_Wirtschaftsjahre refreshes only two unfiltered counts in a single
 * query. The two SQL_Auslesen methods reset DatenbankListe, refresh the dashboard, let Sql_Helper
 * load the databases, take over Sql_Helper.ListDatabases when it has entries, and then fill the
 * combobox.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {

        /// <summary>
        /// Replaced by a new empty list at the start of each database load. When
        /// Sql_Helper.ListDatabases has entries, this field is set to that same list object rather
        /// than a copy.
        /// </summary>
        protected List<SqlDatabases> DatenbankListe = new List<SqlDatabases>();

        #region Methodes

        /// <summary>
        /// Every per-table count goes through wkMsSQL.Count_TableRows_OrgIdName with orgidName on a
        /// single shared connection. The method clears the old figures first, then queries all
        /// tables, then computes the sums, and only then writes the labels, so a failure during
        /// counting leaves no new figures on screen.
        /// </summary>
        protected void Statistik_Datenbank_OrgIdName(string orgidName, WkMsSQL wkMsSQL)
        {
            // The connection values are read from the controls once per call, so edits made while
            // the counting runs do not affect this run.
            string SqlServer = this.Ts_Sql_Server.Text;
            string SqlDb = this.Ts_Txt_SqlDB.Text;
            string SqlUser = this.Ts_Sql_User.Text;
            string SqlUserPassword = this.SqlUserPassword;

            try
            {
                // Clearing happens before the connection attempt, so when the connection is
                // refused the statistics area stays cleared instead of showing figures from an
                // earlier database.
                Statistik_Clear();

                this.Cursor = Cursors.WaitCursor;
                // Called right after the wait cursor is set and before the long series of queries
                // begins.
                UiHelper.Aktualisieren();

                // Kanzlei_GesamtListe
                long CountKanzleiLeistungen = 0;
                // All counters start at 0, so a count that is skipped, such as TaxElster outside
                // the developer edition, adds nothing to the subtotals and shows as "0".
                long CountKanzleiMitarbeiter = 0;
                long CountKanzleiRechnungen = 0;
                long CountKanzleiVorgaenge = 0;
                long CountKanzleiRAB = 0;
                long CountKanzleiZeilen = 0;
                long CountTaxElster = 0;
                // Mandanten_GesamtListe
                long CountStammMandant = 0;
                long CountWirtschaftsjahre = 0;
                long CountStammDebitoren = 0;
                long CountStammKreditoren = 0;
                long CountStammSachkonten = 0;
                long CountStammUnterkonten = 0;
                long CountSteuerSSL = 0;
                long CountZahlungskonditionen = 0;
                // Buchhaltung2_GesamtListe
                long CountStammKost1 = 0;
                long CountKost1Bewegung = 0;
                long CountKost1Plan = 0;
                long CountStammKost2 = 0;
                long CountKost2Bewegung = 0;
                long CountKost2Plan = 0;
                long CountKost1Kost2Zeilen = 0;
                // Buchhaltung3_GesamtListe
                long CountKontenblattSachkonten = 0;
                long CountKontenblattDebitoren = 0;
                long CountKontenblattKreditoren = 0;
                long CountKontenblattZeilen = 0;
                long CountSaldenSachkonten = 0;
                long CountSaldenDebitoren = 0;
                long CountSaldenKreditoren = 0;
                long CountSaldenZeilen = 0;
                long CountOffenePostenDebitoren = 0;
                long CountOffenePostenKreditoren = 0;
                long CountAusgeziffertePostenDebitoren = 0;
                long CountAusgeziffertePostenKreditoren = 0;
                long CountOffenePostenZeilen = 0;
                // Lohn_GesamtListe
                long CountStammPersonal = 0;
                long CountLohnKrankenkassen = 0;
                long CountLohnLohnarten = 0;
                long CountLohnBewegungen = 0;
                long CountLohnKonten = 0;
                long CountLohnStatus = 0;
                long CountLohnZeilen = 0;
                // Bilanz & GuV
                long CountBilanzGuv = 0;
                // Controlling
                long CountSummeControlling = 0;
                // ZeilenGesamt
                long ZeilenGesamt = 0;

                // The connection stays open for every count below and is disposed when the using
                // block ends, including when an exception leaves it early.
                using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(SqlServer, SqlDb, SqlUser, SqlUserPassword, out bool repeat))
                {
                    // When repeat is false, nothing is counted or displayed, and the cursor is
                    // reset before the return.
                    if (!repeat) { this.Cursor = Cursors.Default; return; }

                    //-----------------------------------------------------Kanzlei_GesamtListe
                    CountKanzleiLeistungen = wkMsSQL.Count_TableRows_OrgIdName(conn, "KanzLeistungen", orgidName);
                    // Each Kanzlei table is counted only for rows belonging to orgidName. The five
                    // counts are added, together with TaxElster, into the Kanzlei subtotal later.
                    CountKanzleiMitarbeiter = wkMsSQL.Count_TableRows_OrgIdName(conn, "KanzMitarbeiter", orgidName);
                    CountKanzleiRechnungen = wkMsSQL.Count_TableRows_OrgIdName(conn, "KanzRechnungspositionen", orgidName);
                    CountKanzleiVorgaenge = wkMsSQL.Count_TableRows_OrgIdName(conn, "KanzVorgaenge", orgidName);
                    CountKanzleiRAB = wkMsSQL.Count_TableRows_OrgIdName(conn, "KanzRechnungsausgangsbuch", orgidName);
                    //-----------------------TaxElster
                    CountTaxElster = 0;
                    // Only the developer edition counts TaxElster. It uses Count_Table_Sysindex,
                    // which receives no orgidName, so this figure is not limited to the selected
                    // orgidName.
                    if (Statics.IsDeveloperEdition)
                    {
                        CountTaxElster = wkMsSQL.Count_Table_Sysindex(conn, "TaxElster");
                    }
                    //-----------------------------------------------------Mandanten_GesamtListe
                    CountStammMandant = wkMsSQL.Count_TableRows_OrgIdName(conn, "StammMandant", orgidName);
                    CountWirtschaftsjahre = wkMsSQL.Count_TableRows_OrgIdName(conn, "Wirtschaftsjahre", orgidName);
                    CountStammDebitoren = wkMsSQL.Count_TableRows_OrgIdName(conn, "StammDebitoren", orgidName);
                    CountStammKreditoren = wkMsSQL.Count_TableRows_OrgIdName(conn, "StammKreditoren", orgidName);
                    CountStammSachkonten = wkMsSQL.Count_TableRows_OrgIdName(conn, "StammSachkonten", orgidName);
                    CountStammUnterkonten = wkMsSQL.Count_TableRows_OrgIdName(conn, "StammUnterkonten", orgidName);
                    CountSteuerSSL = wkMsSQL.Count_TableRows_OrgIdName(conn, "SteuerSL", orgidName);
                    CountZahlungskonditionen = wkMsSQL.Count_TableRows_OrgIdName(conn, "Zahlungskonditionen", orgidName);
                    //-----------------------------------------------------Buchhaltung2_GesamtListe
                    CountStammKost1 = wkMsSQL.Count_TableRows_OrgIdName(conn, "StammKost1", orgidName);
                    CountKost1Bewegung = wkMsSQL.Count_TableRows_OrgIdName(conn, "Kost1Bewegung", orgidName);
                    CountKost1Plan = wkMsSQL.Count_TableRows_OrgIdName(conn, "Kost1Plan", orgidName);
                    CountStammKost2 = wkMsSQL.Count_TableRows_OrgIdName(conn, "StammKost2", orgidName);
                    CountKost2Bewegung = wkMsSQL.Count_TableRows_OrgIdName(conn, "Kost2Bewegung", orgidName);
                    CountKost2Plan = wkMsSQL.Count_TableRows_OrgIdName(conn, "Kost2Plan", orgidName);
                    //-----------------------------------------------------Buchhaltung3_GesamtListe
                    CountKontenblattSachkonten = wkMsSQL.Count_TableRows_OrgIdName(conn, "KontenblattSachkonten", orgidName);
                    CountKontenblattDebitoren = wkMsSQL.Count_TableRows_OrgIdName(conn, "KontenblattDebitoren", orgidName);
                    CountKontenblattKreditoren = wkMsSQL.Count_TableRows_OrgIdName(conn, "KontenblattKreditoren", orgidName);
                    // Buchungen/Kontenblatt Zeilen Summieren
                    CountKontenblattZeilen = CountKontenblattSachkonten + CountKontenblattDebitoren + CountKontenblattKreditoren;
                    // The three Salden counts are added into the Salden subtotal just below.
                    CountSaldenSachkonten = wkMsSQL.Count_TableRows_OrgIdName(conn, "SaldenSachkonten", orgidName);
                    CountSaldenDebitoren = wkMsSQL.Count_TableRows_OrgIdName(conn, "SaldenDebitoren", orgidName);
                    CountSaldenKreditoren = wkMsSQL.Count_TableRows_OrgIdName(conn, "SaldenKreditoren", orgidName);
                    // Salden Zeilen Summieren
                    CountSaldenZeilen = CountSaldenSachkonten + CountSaldenDebitoren + CountSaldenKreditoren;
                    // The two open-item counts and the two cleared-item counts are added together
                    // into one subtotal.
                    CountOffenePostenDebitoren = wkMsSQL.Count_TableRows_OrgIdName(conn, "OffenePostenDebitoren", orgidName);
                    CountOffenePostenKreditoren = wkMsSQL.Count_TableRows_OrgIdName(conn, "OffenePostenKreditoren", orgidName);
                    CountAusgeziffertePostenDebitoren = wkMsSQL.Count_TableRows_OrgIdName(conn, "AusgeziffertePostenDebitoren", orgidName);
                    CountAusgeziffertePostenKreditoren = wkMsSQL.Count_TableRows_OrgIdName(conn, "AusgeziffertePostenKreditoren", orgidName);
                    // OffePosten / Ausgeziffert Zeilen Summieren
                    CountOffenePostenZeilen = CountOffenePostenDebitoren + CountOffenePostenKreditoren + CountAusgeziffertePostenDebitoren + CountAusgeziffertePostenKreditoren;
                    //-----------------------------------------------------Lohn_GesamtListe
                    CountStammPersonal = wkMsSQL.Count_TableRows_OrgIdName(conn, "StammPersonal", orgidName);
                    CountLohnKrankenkassen = wkMsSQL.Count_TableRows_OrgIdName(conn, "LohnKrankenkassen", orgidName);
                    CountLohnLohnarten = wkMsSQL.Count_TableRows_OrgIdName(conn, "LohnLohnarten", orgidName);
                    CountLohnBewegungen = wkMsSQL.Count_TableRows_OrgIdName(conn, "LohnBewegungen", orgidName);
                    CountLohnKonten = wkMsSQL.Count_TableRows_OrgIdName(conn, "LohnKonten", orgidName);
                    CountLohnStatus = wkMsSQL.Count_TableRows_OrgIdName(conn, "LohnStatus", orgidName);
                    // Lohn Zeilen Summieren
                    CountLohnZeilen = CountStammPersonal + CountLohnKrankenkassen + CountLohnLohnarten + CountLohnBewegungen + CountLohnKonten + CountLohnStatus;
                    // Bilanz & GuV
                    CountBilanzGuv = wkMsSQL.Count_TableRows_OrgIdName(conn, "BilanzGuv", orgidName);

                    //-----------------------------------------------------Controlling2
                    List<TabellenZaehlung> controlling = Statistik_Controlling_Zaehlen(conn);
                    // Statistik_Controlling_Zaehlen gets only the connection, not orgidName. Its
                    // list is summed by Zeilen, and an empty list gives 0. The sum is added into
                    // the Kost1/Kost2 subtotal, and the list itself is kept for display when
                    // ShowControllingRC is set.
                    CountSummeControlling = controlling.Sum(x => x.Zeilen);

                    //Zeilen Mandant + Wj Summieren
                    ZeilenGesamt = CountStammMandant + CountWirtschaftsjahre + CountStammDebitoren + CountStammKreditoren + CountStammSachkonten + CountStammUnterkonten + CountSteuerSSL + CountZahlungskonditionen;
                    // Kanzlei Zeile Summieren
                    CountKanzleiZeilen = CountKanzleiLeistungen + CountKanzleiMitarbeiter + CountKanzleiRAB + CountKanzleiRechnungen + CountKanzleiVorgaenge + CountTaxElster;
                    // Kost1+2 Summieren
                    CountKost1Kost2Zeilen = CountStammKost1 + CountKost1Bewegung + CountKost1Plan + CountStammKost2 + CountKost2Bewegung + CountKost2Plan + CountSummeControlling;
                    //-----------------------------------------------------
                    // Anzeigen Kanzlei
                    Lbl_Kanzlei_Leistungen.Text = CountKanzleiLeistungen.ToString("#,##0");
                    // The "#,##0" format prints whole numbers with the current culture's group
                    // separator and no decimals. For example, 12345 becomes "12,345" under an
                    // English culture and "12.345" under a German one.
                    Lbl_Kanzlei_Mitarbeiter.Text = CountKanzleiMitarbeiter.ToString("#,##0");
                    Lbl_Kanzlei_Rechnungen.Text = CountKanzleiRechnungen.ToString("#,##0");
                    Lbl_Kanzlei_Vorgaenge.Text = CountKanzleiVorgaenge.ToString("#,##0");
                    Lbl_Kanzlei_RAB.Text = CountKanzleiRAB.ToString("#,##0");
                    Lbl_Sql_Elster.Text = CountTaxElster.ToString("#,##0");
                    // Anzeigen Mandanten
                    Lbl_Sql_Mandanten.Text = CountStammMandant.ToString("#,##0");
                    Lbl_Sql_Wirtschaftsjahre.Text = CountWirtschaftsjahre.ToString("#,##0");
                    Lbl_Sql_Debitoren.Text = CountStammDebitoren.ToString("#,##0");
                    Lbl_Sql_Kreditoren.Text = CountStammKreditoren.ToString("#,##0");
                    Lbl_Sql_Sachkonten.Text = CountStammSachkonten.ToString("#,##0");
                    Lbl_Sql_Unterkonten.Text = CountStammUnterkonten.ToString("#,##0");
                    Lbl_Sql_Ssl.Text = CountSteuerSSL.ToString("#,##0");
                    Lbl_Sql_Zkd.Text = CountZahlungskonditionen.ToString("#,##0");

                    //-----------------------------------------------------Anzeigen Kost1-Kost2 / Controlling
                    if (Statics.ShowControllingRC)
                    {
                        // With ShowControllingRC set, the controlling list is shown and the six
                        // Kost labels are not written in this run. Either way, the Kost counts and
                        // the controlling rows are already included in the grand total.
                        Statistik_Controlling_Anzeigen(controlling);
                    }
                    else
                    {
                        // The Kost1/Kost2 counts appear here only when controlling display is off.
                        Lbl_Sql_Kost1_Stamm.Text = CountStammKost1.ToString("#,##0");
                        Lbl_Sql_Kost1_Bewegung.Text = CountKost1Bewegung.ToString("#,##0");
                        Lbl_Sql_Kost1_Plan.Text = CountKost1Plan.ToString("#,##0");
                        Lbl_Sql_Kost2_Stamm.Text = CountStammKost2.ToString("#,##0");
                        Lbl_Sql_Kost2_Bewegung.Text = CountKost2Bewegung.ToString("#,##0");
                        Lbl_Sql_Kost2_Plan.Text = CountKost2Plan.ToString("#,##0");
                    }

                    // Anzeigen Buchhaltung3
                    Lbl_Sql_Buchungen_Debitoren.Text = CountKontenblattDebitoren.ToString("#,##0");
                    Lbl_Sql_Buchungen_Kreditoren.Text = CountKontenblattKreditoren.ToString("#,##0");
                    Lbl_Sql_Buchungen_Sachkonten.Text = CountKontenblattSachkonten.ToString("#,##0");
                    Lbl_Sql_Salden_Debitoren.Text = CountSaldenDebitoren.ToString("#,##0");
                    Lbl_Sql_Salden_Kreditoren.Text = CountSaldenKreditoren.ToString("#,##0");
                    Lbl_Sql_Salden_Sachkonten.Text = CountSaldenSachkonten.ToString("#,##0");
                    Lbl_Sql_OffenePosten_Debitoren.Text = CountOffenePostenDebitoren.ToString("#,##0");
                    Lbl_Sql_OffenePosten_Kreditoren.Text = CountOffenePostenKreditoren.ToString("#,##0");
                    Lbl_Sql_Ausgezifferte_Debitoren.Text = CountAusgeziffertePostenDebitoren.ToString("#,##0");
                    Lbl_Sql_Ausgezifferte_Kreditoren.Text = CountAusgeziffertePostenKreditoren.ToString("#,##0");
                    // BilanzGuv belongs to no subtotal and is added straight into ZeilenGesamt.
                    Lbl_Sql_BilanzGuv.Text = CountBilanzGuv.ToString("#,##0");

                    // Anzeigen Lohn
                    Lbl_Sql_Personal.Text = CountStammPersonal.ToString("#,##0");
                    Lbl_Sql_Lohn_Krankenkassen.Text = CountLohnKrankenkassen.ToString("#,##0");
                    Lbl_Sql_Lohn_Bewegungen.Text = CountLohnBewegungen.ToString("#,##0");
                    Lbl_Sql_Lohn_Lohnarten.Text = CountLohnLohnarten.ToString("#,##0");
                    Lbl_Sql_Lohn_Konten.Text = CountLohnKonten.ToString("#,##0");
                    Lbl_Sql_Lohn_Lohnstatus.Text = CountLohnStatus.ToString("#,##0");

                    //-----------------------------------------------------Anzeigen Summen
                    ZeilenGesamt
                        = ZeilenGesamt + CountKontenblattZeilen + CountSaldenZeilen + CountOffenePostenZeilen
                                + CountKanzleiZeilen + CountLohnZeilen + CountKost1Kost2Zeilen + CountBilanzGuv;

                    // ZeilenGesamt starts as the sum of the eight Mandanten-group counts. It then
                    // has the Kontenblatt, Salden, open-item, Kanzlei, Lohn, Kost/controlling
                    // subtotals and BilanzGuv added to it. For example, 100 + 5000 + 300 + 200 +
                    // 50 + 0 + 40 + 10 gives 5700, shown as "5,700" or "5.700" depending on
                    // culture.
                    Lbl_Sql_ZeilenGesamt.Text = ZeilenGesamt.ToString("#,##0");
                    // Each call builds new bold fonts from the form's Font. This marks the
                    // Mandanten header and value and the total header and value.
                    Lbl_Header_Mandanten.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
                    Lbl_Sql_Mandanten.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
                    Lbl_Header_Gesamt.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
                    Lbl_Sql_ZeilenGesamt.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while counting or displaying ends up here. The user sees
                // the message, the exception is logged, and the cursor is reset before the form is
                // reinitialised.
                _ = MessageBox.Show("Hinweis: " + ex.Message);
                ErrorLogger.Log("Hinweis: ", ex);

                this.Cursor = Cursors.Default;
                // Initialize_FormMain runs only on failure, after the cursor has already been
                // reset.
                Initialize_FormMain();

                UiHelper.Aktualisieren();            
                return;
            }

            // This is the normal path only. The early return when no connection is made resets the
            // cursor itself and skips this Aktualisieren call.
            this.Cursor = Cursors.Default;
            UiHelper.Aktualisieren();
        }

        /// <summary>
        /// Refreshes only the Mandanten and Wirtschaftsjahre labels, counting whole tables with no
        /// orgidName filter. The finally block restores the cursor on every exit path, including
        /// the early return and errors.
        /// </summary>
        protected void Statistik_Laufzeit_Mandant_Wirtschaftsjahre()
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                string SqlServer = this.Ts_Sql_Server.Text;
                string SqlDb = this.Ts_Txt_SqlDB.Text;
                string SqlUser = this.Ts_Sql_User.Text;
                string SqlUserPassword = this.SqlUserPassword;

                // Verbindung zur Datenbank
                using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(SqlServer, SqlDb, SqlUser, SqlUserPassword, out bool repeat))
                {
                    // Returning inside the try still runs the finally block, so the wait cursor
                    // does not stay on when no connection is made.
                    if (!repeat) return;

                    // The two scalar subqueries inside one SELECT return a single row with both
                    // counts, so only one round trip is needed.
                    string query = @"
                                                            SELECT 
                                                                (SELECT COUNT(*) FROM StammMandant) AS CountMandanten,
                                                                (SELECT COUNT(*) FROM Wirtschaftsjahre) AS CountWirtschaftsjahre";

                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            // If no row comes back, both labels keep their previous text.
                            if (reader.Read())
                            {
                                // COUNT(*) comes back from SQL Server as an int, and
                                // Convert.ToInt64 widens it to match the long figures used
                                // elsewhere.
                                long csMandant = Convert.ToInt64(reader["CountMandanten"]);
                                long csWirtschaftsjahre = Convert.ToInt64(reader["CountWirtschaftsjahre"]);

                                this.Lbl_Sql_Mandanten.Text = csMandant.ToString("#,##0");
                                this.Lbl_Sql_Wirtschaftsjahre.Text = csWirtschaftsjahre.ToString("#,##0");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown in a dialog but not logged, unlike in the counting method.
                // Both labels keep whatever they held before.
                MessageBox.Show("Fehler beim Abrufen der Statistik: " + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region SQL_Verbindung

        /// <summary>
        /// Loads databases through Sql_Helper.LadeDatenbanken_Validierung. It marks the server
        /// connection as established only when at least one database was found.
        /// </summary>
        protected void SQL_Auslesen_Datenbanken_Validierung()
        {
            this.Cursor = Cursors.WaitCursor;

            // Starting from a new empty list means nothing from a previous server remains in
            // DatenbankListe if this load finds no databases.
            DatenbankListe = new List<SqlDatabases>();

            string SqlServer = this.Ts_Sql_Server.Text;
            string SqlUser = this.Ts_Sql_User.Text;
            string SqlPassword = this.SqlUserPassword;

            SQL_NeuesDashboard();   // Dashboard bei Neuen Serverdaten aktualisieren
            // The result is read from Sql_Helper.ListDatabases, not from a return value, so the
            // load must finish before the count check below.
            Sql_Helper.LadeDatenbanken_Validierung(SqlServer, SqlUser, SqlPassword);

            if (Sql_Helper.ListDatabases.Count > 0)
            {
                DatenbankListe = Sql_Helper.ListDatabases;
                // This flag is only ever set to true here. An empty result leaves it at whatever
                // value it had before.
                Statics.SQL_Connection_Server = true;
            }

            // Runs even when the list is empty, so the combobox is refilled in every case.
            Fill_DatenbankCombobox();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Works like the validation variant but uses LadeDatenbanken_Runtime. With neuLaden false,
        /// no server call is made and whatever Sql_Helper.ListDatabases already holds is reused.
        /// </summary>
        protected void SQL_Auslesen_Datenbanken_Runtime(bool neuLaden = true)
        {
            this.Cursor = Cursors.WaitCursor;

            DatenbankListe = new List<SqlDatabases>();

            SQL_NeuesDashboard();   // Dashboard bei Neuen Serverdaten aktualisieren

            // Skipping this block leaves Sql_Helper.ListDatabases exactly as an earlier load left
            // it.
            if (neuLaden)
            { 
                string SqlServer = this.Ts_Sql_Server.Text;
                string SqlUser = this.Ts_Sql_User.Text;
                string SqlPassword = this.SqlUserPassword;

                Sql_Helper.LadeDatenbanken_Runtime(SqlServer, SqlUser, SqlPassword);
            }

            // A null list is handled the same as an empty one: DatenbankListe stays empty and the
            // flag is not touched.
            if (Sql_Helper.ListDatabases != null && Sql_Helper.ListDatabases.Count > 0)
            {
                DatenbankListe = Sql_Helper.ListDatabases;
                Statics.SQL_Connection_Server = true;
            }

            // As in the validation variant, the combobox is filled whether or not any databases
            // were found.
            Fill_DatenbankCombobox();

            this.Cursor = Cursors.Default;
        }
        #endregion
    }
}
