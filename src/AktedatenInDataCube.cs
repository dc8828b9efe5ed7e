/*
 * Exports accounting data from a source database into a DataCube database by running templated SQL
 * statements once per client (Mandant). CheckSQLConnection must succeed first, because it is the
 * only place that sets the connection string every later query uses. DatenInDataCube then
 * refreshes master data, optionally exports firm-wide data, and loops over the client list. For
 * each client with a matching business year it calls DatenMandantInDataCube, which picks
 * statements by the Faktoren check flags. Each SQL template has its placeholders filled by string
 * replacement and is run through SQLAusfuehren, which opens a fresh connection per statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;
using static TelroVo.DataCube.Konstanten_SQL;

namespace TelroVo.DataCube
{
    /// <summary>
    /// Carries the client list and export settings for one export run, plus the connection string
    /// found by CheckSQLConnection.
    /// </summary>
    internal class AktedatenInDataCube
    {
        #region Properties

        /// <summary>
        /// Client numbers to export, in the order DatenInDataCube processes them; an empty list
        /// skips all per-client work.
        /// </summary>
        public List<int> _ListMandantExport { get; }

        /// <summary>
        /// Export settings: check flags per data area, year range inputs, the Base64-encoded
        /// connection parts and the target database name.
        /// </summary>
        public Faktoren _Faktoren { get; }
        #endregion Properties

        #region Constructor

        /// <summary>
        /// Keeps both arguments as given; the connection string stays unset until
        /// CheckSQLConnection succeeds.
        /// </summary>
        public AktedatenInDataCube(List<int> listMandantExport, Faktoren faktoren)
        {
            _ListMandantExport = listMandantExport;
            _Faktoren = faktoren;
        }

        #endregion Constructor

        #region Daten In DataCube

        /// <summary>
        /// Runs the whole export; form may be null, in which case no status text is written.
        /// </summary>
        internal void DatenInDataCube(FormMain form)
        {
            // Aktualisieren der Stammdatenbank
            string sql = WKDatenbank_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
            // Every [DB_DataCube] placeholder is swapped for the decoded target database name
            // before execution. The zero arguments only matter if the statement text names a
            // parameter, because SQLAusfuehren binds only the parameters the text contains.
            SQLAusfuehren(sql, 0, 0, 0, 0, 0, 0);

            #region Stammkanzleien / Mitarbeiter

            // Firm-wide data is exported once per run, before the client loop, not once per
            // client.
            if (_Faktoren.Chk_Auto_Kanzlei)
            {
                // Stammkanzleien hinzufügen
                if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Mitarbeiter"; Application.DoEvents(); }
                // Setting the label and calling Application.DoEvents lets the window repaint
                // during this long synchronous run.
                sql = KanzleiMitarbeiter_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                SQLAusfuehren(sql, 0, 0, 0, 0, 0, 0);

                // Ausgangsrechnungen
                sql = KanzleiAusgangsrechnungen_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                SQLAusfuehren(sql, 0, 0, 0, 0, 0, 0);
            }

            #endregion Stammkanzleien / Mitarbeiter

            #region MandatenDaten

            // Schleife Mandanten
            foreach (int mdtnummer in _ListMandantExport)
            {
                // Von und Bis Datum ermitteln
                MandantWJ mwj = MandantMitWJ(mdtnummer);
                // A null result means the client has no business year in the configured range, or
                // the lookup failed; either way that client is skipped.
                if (mwj != null)
                {
                    DatenMandantInDataCube(mdtnummer, mwj, form);
                }
            }

            #endregion MandatenDaten
        }

        /// <summary>
        /// Looks up one client's number, firm short name and business-year bounds within the
        /// configured year window, returning null if none qualifies.
        /// </summary>
        public MandantWJ MandantMitWJ(int mdtNummer)
        {
            // The year filter has four cases. Both bounds zero lets every year through. Only the
            // from-year set keeps years whose end year is at most that value. Only the to-year set
            // keeps years starting at or before it. With both set, the start year must lie between
            // them. Style 104 formats the earliest start and earliest end as dd.mm.yyyy text.
            string sql = @"SELECT m.dlNr, m.dsZustKanzleiKurzname, SUBSTRING(CONVERT(VARCHAR(10), MIN(zt.Zt_Von), 104), 1, 10) AS WJVon, SUBSTRING(CONVERT(VARCHAR(10), MIN(zt.Zt_Bis), 104), 1, 10) AS WJBis
                            FROM dbo.Person_Wirtschaftsjahr wj INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
                            INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = wj.PS_Id 
                            WHERE m.diPapierkorb = 0 AND m.dlNr > 0 AND m.dbKanzlei = 0 AND m.dsZustKanzleiKurzname IS NOT NULL
		                            AND  wj.dlWJTyp = 1
		                            AND (m.dlNr BETWEEN @MandantNrVon AND @MandantNrBis)
		                            AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR
			                             (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Bis)) OR 
			                             (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR
			                             (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))
							GROUP BY m.dlNr, m.dsZustKanzleiKurzname
							ORDER BY m.dlNr";
            // Failures are shown to the user together with the SQL text, and null is returned, so
            // the caller just skips the client.
            try
            {
                // Uses the connection string stored by CheckSQLConnection, so that check must have
                // succeeded earlier.
                using (SqlConnection dbconn = new SqlConnection(_Connectionstring))
                {
                    dbconn.Open();

                    // CommandTimeout 0 lets the query run without a time limit.
                    using (SqlCommand sqlcmd = new SqlCommand(sql, dbconn)
                    {
                        CommandType = CommandType.Text,
                        CommandTimeout = 0
                    })
                    {
                        // The window is AlterWjMax minus AnzahlVorjahre up to AlterWjMax. For
                        // example, a maximum year Y with 2 prior years gives Y-2 to Y.
                        sqlcmd.Parameters.Add("@WJJahrVon", SqlDbType.Int).Value = _Faktoren.AlterWjMax - _Faktoren.AnzahlVorjahre;
                        sqlcmd.Parameters.Add("@WJJahrBis", SqlDbType.Int).Value = _Faktoren.AlterWjMax;
                        // From and to are the same number, so the BETWEEN clause matches exactly
                        // one client.
                        sqlcmd.Parameters.Add("@MandantNrVon", SqlDbType.Int).Value = mdtNummer;
                        sqlcmd.Parameters.Add("@MandantNrBis", SqlDbType.Int).Value = mdtNummer;
                        using (SqlDataReader dbread = sqlcmd.ExecuteReader())
                        {
                            // Only the first row is read. The query groups by client, so for one
                            // client number there is at most one row per firm short name.
                            while (dbread.Read())
                            {
                                // Column order matches the SELECT: number, firm short name, then
                                // the two formatted date strings.
                                return new MandantWJ()
                                {
                                    MandNr = dbread.GetInt32(0),
                                    MandBez = dbread.GetString(1),
                                    WJVon = dbread.GetString(2),
                                    WJBis = dbread.GetString(3)
                                };
                            }
                            // Reached when the reader has no rows.
                            return null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _ = MessageBox.Show($"Fehler beim prüfen der Wiertschaftsjahr." +
                   Environment.NewLine + "SQL = " + sql + Environment.NewLine + Environment.NewLine +
                   e.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Runs each enabled export block for one client in a fixed order: master data, accounts,
        /// sub-accounts, debtors and creditors, balances, open items, account sheets, cost
        /// structure.
        /// </summary>
        private void DatenMandantInDataCube(int mdtNummer, MandantWJ mwj, FormMain form)
        {
            // Daten Mandanten
            string sql;

            // Wirtschaftsjahre ermitteln
            int wjvon = _Faktoren.AlterWjMax - _Faktoren.AnzahlVorjahre;
            // Same year window as MandantMitWJ, passed on as @WJJahrVon and @WJJahrBis.
            int wjbis = _Faktoren.AlterWjMax;

            // art selects the account kind: 0 general ledger, 1 debtors, 2 creditors. For cost
            // structure, 1 means cost centres and 2 cost objects. It is passed both into the SQL
            // text and as @Art.
            int art = 0;
            // offen is reassigned only in the open-items block, so later blocks pass whatever
            // value it last held as @Offen.
            int offen = 0;

            #region Stammdaten Mandanten

            // The status line shows the client number and name plus the business-year range from
            // MandantMitWJ.
            if (_Faktoren.Chk_Auto_Mandant)
            {
                // Daten Mandantennummer usw.
                if (form != null) { form.Ts_Status_Lbl_2.Text = "Mandant " + mwj.MandNr.ToString() + mwj.MandBez; form.Ts_Status_Lbl_3.Text = mwj.WJVon + " - " + mwj.WJBis; form.Ts_Status_Lbl_4.Text = "Ausgabe Wirtschaftsjahre"; Application.DoEvents(); }
                sql = StammMandanten_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                SQLAusfuehren(sql, mdtNummer, mdtNummer, wjvon, wjbis, art, offen);

                // Daten Wirtschaftsjahre
                sql = Wirtschaftsjahre_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                SQLAusfuehren(sql, mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
            }

            #endregion Stammdaten Mandanten

            #region Stammsachkonten

            // According to the existing comment, this statement also covers personal accounts.
            if (_Faktoren.Chk_Auto_Sachkonten)
            {
                // Stammsachkonten hinzufügen (beinhaltet auch die Personenkonten)
                if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Sachkonten"; Application.DoEvents(); }
                sql = Sachkonten_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                SQLAusfuehren(sql, mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
            }

            #endregion Stammsachkonten

            #region Unterkonten

            // Sub-accounts are exported with the same client and year parameters as the other
            // master data.
            if (_Faktoren.Chk_Auto_Unterkonten)
            {
                // Unterkonten hinzufügen
                if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Unterkonten"; Application.DoEvents(); }
                sql = StammUK_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                SQLAusfuehren(sql, mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
            }

            #endregion Unterkonten

            #region Debitoren und Kreditoren

            // The template is prepared once and then specialised per account kind, so one flag can
            // run without the other.
            if (_Faktoren.Chk_Auto_Debitoren || _Faktoren.Chk_Auto_Kreditoren)
            {
                // Only [DB_DataCube] is filled here; [Kontoart] and [KundeLieferantart] stay open
                // for the per-kind calls.
                sql = StammDebKred_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));

                // Debitoren ausgeben
                if (_Faktoren.Chk_Auto_Debitoren)
                {
                    // Each kind sets art and its status text before running its own statement.
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Debitoren"; Application.DoEvents(); }
                    // With art 1, Kontoart inserts "Debitoren" and KundeLieferant inserts
                    // "Kunden".
                    art = 1;
                    // Kontoart and KundeLieferant fill different placeholders, so the order of the
                    // two calls does not change the result.
                    SQLAusfuehren(KundeLieferant(Kontoart(sql, art), art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
                // Runs independently of the debtor export above.
                if (_Faktoren.Chk_Auto_Kreditoren)
                {
                    // Kreditoren ausgeben
                    art = 2;
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Kreditoren"; Application.DoEvents(); }
                    // With art 2, the placeholders become "Kreditoren" and "Lieferanten".
                    SQLAusfuehren(KundeLieferant(Kontoart(sql, art), art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
            }

            #endregion Debitoren und Kreditoren

            #region Salden

            // Balances use one template whose [Kontoart] placeholder decides the target per
            // account kind.
            if (_Faktoren.Chk_Auto_Salden_Sachkonten || _Faktoren.Chk_Auto_Salden_Debitoren || _Faktoren.Chk_Auto_Salden_Kreditoren)
            {
                // The template is filled with the database name once and reused for all three
                // kinds.
                sql = Salden_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));

                // Salden Sachkonten (WJ, Kontotyp)
                if (_Faktoren.Chk_Auto_Salden_Sachkonten)
                {
                    // Only the enabled kinds produce a statement.
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Salden Sachkonten"; Application.DoEvents(); }
                    // art is reset to 0 because the debtor or creditor blocks above may have left
                    // it at 1 or 2.
                    art = 0;
                    // Kontoart maps 0, and any value other than 1 or 2, to "Sachkonten".
                    SQLAusfuehren(Kontoart(sql, art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
                // Salden Debitoren
                if (_Faktoren.Chk_Auto_Salden_Debitoren)
                {
                    // The debtor balance statement runs only when its flag is set.
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Salden Debitoren"; Application.DoEvents(); }
                    // art 1 fills the debtor table name into the template.
                    art = 1;
                    SQLAusfuehren(Kontoart(sql, art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
                // Creditor balances follow the same pattern as the debtor balances above.
                if (_Faktoren.Chk_Auto_Salden_Kreditoren)
                {
                    // Salden Kreditoren
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Salden Kreditoren"; Application.DoEvents(); }
                    art = 2;
                    // art 2 routes the balances into the creditor variant.
                    SQLAusfuehren(Kontoart(sql, art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
            }

            #endregion Salden

            #region Offene Posten / ausgezifferte Salden

            // Open and cleared items share one template. OPAusgl picks open or cleared, and
            // Kontoart picks debtor or creditor.
            if (_Faktoren.Chk_Auto_Op_Debitoren || _Faktoren.Chk_Auto_Op_Kreditoren || _Faktoren.Chk_Auto_Ausgez_Debitoren || _Faktoren.Chk_Auto_Ausgez_Kreditoren)
            {
                // The template is filled with the database name once and then specialised for each
                // of the four combinations below.
                sql = OffenePosten_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                // OP Debitoren (WJ, Kontart Debitor, offen)
                if (_Faktoren.Chk_Auto_Op_Debitoren)
                {
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe OP Debitoren"; Application.DoEvents(); }
                    art = 1;
                    offen = 1;
                    // Open debtor items: [OPAusgl] becomes "Offene", and @Offen is bound as 1.
                    SQLAusfuehren(Kontoart(OPAusgl(sql, offen), art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
                // OP Kreditoren (WJ, Kontart Kreditor, offen)
                if (_Faktoren.Chk_Auto_Op_Kreditoren)
                {
                    // Open creditor items run with their own status text.
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe OP Kreditoren"; Application.DoEvents(); }
                    // Both art and offen are set explicitly, so this block does not depend on the
                    // order of the blocks before it.
                    art = 2;
                    offen = 1;
                    // Open creditor items: the same template with "Offene" and "Kreditoren".
                    SQLAusfuehren(Kontoart(OPAusgl(sql, offen), art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
                // OP ausgezifferte Debitoren (WJ, Kontart Debitor, ausgeziffert)
                if (_Faktoren.Chk_Auto_Ausgez_Debitoren)
                {
                    // Cleared debtor items run with their own status text.
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe ausgezifferte Debitoren"; Application.DoEvents(); }
                    art = 1;
                    // offen 0 makes OPAusgl insert "Ausgezifferte" and binds @Offen as 0.
                    offen = 0;
                    SQLAusfuehren(Kontoart(OPAusgl(sql, offen), art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
                // OP ausgezifferte Kreditoren (WJ, Kontart Kreditor, ausgeziffert)
                if (_Faktoren.Chk_Auto_Ausgez_Kreditoren)
                {
                    // Cleared creditor items run with their own status text.
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe ausgezifferte Kreditoren"; Application.DoEvents(); }
                    art = 2;
                    offen = 0;
                    // Cleared creditor items: the template with "Ausgezifferte" and "Kreditoren".
                    SQLAusfuehren(Kontoart(OPAusgl(sql, offen), art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
            }

            #endregion Offene Posten / ausgezifferte Salden

            #region Kontenblätter

            // Account sheets may be followed by a compaction step taken from Verdichtung_SQL.
            if (_Faktoren.Chk_Auto_Kblatt_Sachkonten || _Faktoren.Chk_Auto_Kblatt_Debitoren || _Faktoren.Chk_Auto_Kblatt_Kreditoren)
            {
                // The compaction text contains its own [DB_DataCube] and [Kontoart] placeholders.
                string expand = Verdichtung_SQL;
                // Daten auch an das StammDatum hängen falls noch Vorabgaben
                sql = KontoBlatt_SQL.Replace("[Expand]", _Faktoren.Cbx_Expandieren == 0 ? expand : "").Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));

                // Sachkonten
                if (_Faktoren.Chk_Auto_Kblatt_Sachkonten)
                {
                    // General-ledger sheets come first in this block.
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Kontoblatt Sachkonten"; Application.DoEvents(); }
                    // art is set explicitly because the earlier blocks may have left it at 1 or 2.
                    art = 0;
                    // Binds @Offen with whatever the open-items block last assigned, if the
                    // statement text uses it.
                    SQLAusfuehren(Kontoart(sql, art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
                // Debitoren
                if (_Faktoren.Chk_Auto_Kblatt_Debitoren)
                {
                    // Debtor account sheets run only when their flag is set.
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Kontoblatt Debitoren"; Application.DoEvents(); }
                    art = 1;
                    // art 1 selects the debtor sheet table through Kontoart.
                    SQLAusfuehren(Kontoart(sql, art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
                // Kreditoren
                if (_Faktoren.Chk_Auto_Kblatt_Kreditoren)
                {
                    // Creditor account sheets run only when their flag is set.
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Kontoblatt Kreditoren"; Application.DoEvents(); }
                    art = 2;
                    // art 2 selects the creditor sheet table through Kontoart.
                    SQLAusfuehren(Kontoart(sql, art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
            }
            #endregion Kontenblätter

            #region Kostenstruktur

            // Cost centres and cost objects share the Kost_SQL template and are told apart by
            // StammKost.
            if (_Faktoren.Chk_Auto_Kost1 || _Faktoren.Chk_Auto_Kost2)
            {
                // Stammkost (Kost1/Kost2) hinzufügen
                sql = Kost_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));

                // Kostenstellen
                if (_Faktoren.Chk_Auto_Kost1)
                {
                    // Cost centres run with their own status text.
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Kostenstellen"; Application.DoEvents(); }
                    art = 1;
                    // art 1 gives [KostArt] "1" and [KostTyp] "Kst".
                    SQLAusfuehren(StammKost(sql, art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
                // Kostenträger
                if (_Faktoren.Chk_Auto_Kost2)
                {
                    // Cost objects run with their own status text.
                    if (form != null) { form.Ts_Status_Lbl_4.Text = "Ausgabe Kostenträger"; Application.DoEvents(); }
                    art = 2;
                    // art 2 gives [KostArt] "2" and [KostTyp] "Ktr".
                    SQLAusfuehren(StammKost(sql, art), mdtNummer, mdtNummer, wjvon, wjbis, art, offen);
                }
            }

            #endregion Kostenstruktur
        }

        /// <summary>
        /// Fills [KostArt] and [KostTyp]; any art other than 2 is treated as cost centres.
        /// </summary>
        internal static string StammKost(string sql, int art)
        {
            if (art == 2)
            {
                return sql.Replace("[KostArt]", "2").Replace("[KostTyp]", "Ktr");
            }
            else
            {
                return sql.Replace("[KostArt]", "1").Replace("[KostTyp]", "Kst");
            }
        }

        /// <summary>
        /// Fills every [Kontoart] occurrence: 1 gives "Debitoren", 2 gives "Kreditoren", and any
        /// other value gives "Sachkonten".
        /// </summary>
        internal static string Kontoart(string sql, int art)
        {
            if (art == 1)
            {
                return sql.Replace("[Kontoart]", "Debitoren");
            }
            else if (art == 2)
            {
                return sql.Replace("[Kontoart]", "Kreditoren");
            }
            else
            {
                return sql.Replace("[Kontoart]", "Sachkonten");
            }
        }

        /// <summary>
        /// Fills [KundeLieferantart]: 2 gives "Lieferanten", and any other value gives "Kunden".
        /// </summary>
        internal static string KundeLieferant(string sql, int art)
        {
            if (art == 2)
            {
                return sql.Replace("[KundeLieferantart]", "Lieferanten");
            }
            else
            {
                return sql.Replace("[KundeLieferantart]", "Kunden");
            }
        }

        /// <summary>
        /// Fills [OPAusgl]: 0 gives "Ausgezifferte", and any non-zero value gives "Offene".
        /// </summary>
        internal static string OPAusgl(string sql, int offen)
        {
            if (offen == 0)
            {
                return sql.Replace("[OPAusgl]", "Ausgezifferte");
            }
            else
            {
                return sql.Replace("[OPAusgl]", "Offene");
            }
        }

        /// <summary>
        /// Compacts account-sheet rows whose BU_FREIESFELD18 is greater than 0. It inserts one
        /// summed row per account, sub-account, period, booking year and month, with day 1, contra
        /// account 0 and the text "verdichtung", then deletes the detail rows. The insert must come
        /// before the delete, or the sums would be lost.
        /// </summary>
        internal const string Verdichtung_SQL = @"
insert into 
  [DB_DataCube].[dbo].[Kontenblatt[Kontoart]] (
[OrgIdName]
      ,[MandantId]
      ,[WjId]
      ,[Mandant]
      ,[Wirtschaftsjahr]
      ,[WirtschaftsjahrAnfang]
      ,[Exportdatum]
      ,[KONTO]
      ,[UktoKONTO]
      ,[BUCHUNGSKREIS]
      ,[BELEGDATUM_Jahr]
      ,[BELEGDATUM_Monat]
      ,[BELEGDATUM_Tag]
      ,[GEGENKONTO]
	  ,betrag
	  ,betrag_haben
	  ,betrag_soll
      ,[BUCHUNGSTEXT]
      ,[HERKUNFT]
      ,[HerkunftText]
      ,[Periode]
      ,[BuchungsJahr]
      ,[BuchungsMonat]
      ,[JournalSeite])
  SELECT 
[OrgIdName]
      ,[MandantId]
      ,[WjId]
      ,[Mandant]
      ,[Wirtschaftsjahr]
      ,[WirtschaftsjahrAnfang]
      , getdate() as [Exportdatum]
      ,[KONTO]
      ,[UktoKONTO]
      ,[BUCHUNGSKREIS]
      ,[BELEGDATUM_Jahr]
      ,[BELEGDATUM_Monat]
      , 1 as [BELEGDATUM_Tag]
      ,0 as [GEGENKONTO]
	  ,sum(betrag) as betrag
	  ,sum(BETRAG_HABEN) as betrag_haben
	  ,sum(BETRAG_soll) as betrag_soll
      ,'verdichtung' as [BUCHUNGSTEXT]
      ,0 as [HERKUNFT]
      ,'unbekannt' as [HerkunftText]
      ,[Periode]
      ,[BuchungsJahr]
      ,[BuchungsMonat]
      ,0 as [JournalSeite]
  FROM [DB_DataCube].dbo.Kontenblatt[Kontoart]
  where BU_FREIESFELD18>0
  group by konto, WjId, Periode, orgidname,mandantid, mandant, wirtschaftsjahr, WirtschaftsjahrAnfang, UktoKONTO,BUCHUNGSKREIS, BELEGDATUM_Jahr, BELEGDATUM_Monat,BuchungsJahr, BuchungsMonat
  ;

  delete
  FROM [DB_DataCube].dbo.Kontenblatt[Kontoart]
  where BU_FREIESFELD18>0
  ;";

        /// <summary>
        /// Runs one statement that returns no rows on its own connection; a failure is shown with
        /// the SQL text and then swallowed, so the export carries on with the next statement.
        /// </summary>
        private void SQLAusfuehren(string sql, int mdtnrvon, int mdtnrbis, int wjvon, int wjbis, int art, int offen)
        {
            // Errors do not stop the caller, so one failing block leaves the blocks after it to
            // run.
            try
            {
                // A new connection per statement means no transaction spans several blocks.
                using (SqlConnection dbconn = new SqlConnection(_Connectionstring))
                {
                    dbconn.Open();

                    // No time limit, since exports over many years can run long.
                    using (SqlCommand sqlcmd = new SqlCommand(sql, dbconn)
                    {
                        CommandType = CommandType.Text,
                        CommandTimeout = 0
                    })
                    {
                        // Parameter
                        if (sql.Contains("@Standort")) { sqlcmd.Parameters.Add("@Standort", SqlDbType.VarChar).Value = _Faktoren.OrgIdName; }
                        // Parameters are added only if their name appears in the text; statements
                        // without a parameter get none.
                        if (sql.Contains("@MandantNrVon")) { sqlcmd.Parameters.Add("@MandantNrVon", SqlDbType.Int).Value = mdtnrvon; }
                        if (sql.Contains("@MandantNrBis")) { sqlcmd.Parameters.Add("@MandantNrBis", SqlDbType.Int).Value = mdtnrbis; }
                        if (sql.Contains("@WJJahrVon")) { sqlcmd.Parameters.Add("@WJJahrVon", SqlDbType.Int).Value = wjvon; }
                        if (sql.Contains("@WJJahrVon")) { sqlcmd.Parameters.Add("@WJJahrBis", SqlDbType.Int).Value = wjbis; }
                        // @Art and @Offen carry the same values that were already written into the
                        // SQL text by the placeholder helpers.
                        if (sql.Contains("@Art")) { sqlcmd.Parameters.Add("@Art", SqlDbType.Int).Value = art; }
                        if (sql.Contains("@Offen")) { sqlcmd.Parameters.Add("@Offen", SqlDbType.Int).Value = offen; }

                        // The result is ignored; the affected row count is not checked.
                        sqlcmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                _ = MessageBox.Show($"Fehler beim Übernehmen der Daten." +
                    Environment.NewLine + "SQL = " + sql + Environment.NewLine + Environment.NewLine +
                    e.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true only if a connection to the source database opens; only then is the
        /// connection string stored for all later queries.
        /// </summary>
        internal bool CheckSQLConnection()
        {
            // Server, user and password are stored Base64 encoded and decoded here; the database
            // is always Factory_WKAKTE.QuellDB.
            string sqlconnection = @"Server = " + Profile.Base64Decode(_Faktoren.SqlServer) + @"; Database = " + AKTE.Factory_WKAKTE.QuellDB + "; User Id = " + Profile.Base64Decode(_Faktoren.SqlUser) + "; Password = " + Profile.Base64Decode(_Faktoren.SqlPassword);
            try
            {
                // The test connection is closed again right away; only the string is kept.
                using (SqlConnection dbconn = new SqlConnection(sqlconnection))
                {
                    dbconn.Open();
                    // Stored only after a successful Open, so a failed check leaves any earlier
                    // value unchanged.
                    _Connectionstring = sqlconnection;
                    return true;
                }
            }
            catch
            {
                // Any failure, including a decoding error, yields false without a message.
                return false;
            }
        }

        /// <summary>
        /// Set only by CheckSQLConnection and read by every query method in this class.
        /// </summary>
        private string _Connectionstring;

        #endregion Daten In DataCube
    }
}
