/*
 * Copies accounting data from a source SQL Server database into a target database whose name comes
 * from the decoded SqlDbo factor. CheckSQLConnection must succeed first, because it is the only
 * place that stores the connection string every other method opens. DatenInDataCube runs inline
 * SQL scripts for the business-year and firm tables through SQLAusfuehren. It then hands the
 * mandant list to DatenMandantInDataCube, which calls stored procedures in a fixed order through
 * SpAusfuehren, each gated by a Chk_Auto flag from Faktoren. Failures are logged per script or
 * procedure and do not stop the later steps, and MandantenMitWJ separately lists the mandants that
 * have business years in the configured year window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube.AKTE
{
    /// <summary>
    /// Serverseitiger Export der Buchungsdaten aus der Anwendung Akte in eine SQL-Datenbank
    /// </summary>

    class AktedatenInDataCube
    {
        /// <summary>
        /// Mandant numbers to export; they are passed unchanged to every stored procedure, in
        /// batches of 50.
        /// </summary>
        public List<int> _ListMandantExport { get; }
        /// <summary>
        /// Stays null until CheckSQLConnection opens a test connection successfully; every
        /// SqlConnection in this class is built from it.
        /// </summary>
        private string _Connectionstring = null;

        /// <summary>
        /// Export settings: target database, credentials, year window and one Chk_Auto flag per
        /// output.
        /// </summary>
        public Faktoren _Faktoren { get; }

        public AktedatenInDataCube(List<int> listMandantExport, Faktoren faktoren)
        {
            _ListMandantExport = listMandantExport;
            _Faktoren = faktoren;
        }

        /// <summary>
        /// Datenexport in die SQL-Datebank an Hand der Parameter aus der Serversteuerung
        /// </summary>
        /// <param name="form">FormMain</param>
        internal void DatenInDataCube(FormMain form)
        {
            // The script text carries a [DB_DataCube] placeholder, which is replaced as plain text
            // by the decoded target database name; every script below repeats this substitution.
            // This step comes before any flag check, so it runs on every export.
            string sql = Konstanten_SQL.WKDatenbank_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
            // The six zeros fill the range and type arguments, which SQLAusfuehren binds only if
            // the script names the matching parameter; the last argument is only the label used in
            // the error log.
            SQLAusfuehren(sql, 0, 0, 0, 0, 0, 0, "wkdatenbank");

            if (_Faktoren.Chk_Auto_Kanzlei)
            {
                // DoEvents lets the form repaint the status text while the export runs
                // synchronously on the calling thread; with a null form the export runs without
                // touching any UI.
                if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Kanzlei"; Application.DoEvents(); }

                sql = Konstanten_SQL.KOrgMandant_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                SQLAusfuehren(sql, 0, 0, 0, 0, 0, 0, "korgmandant");

                sql = Konstanten_SQL.KOrgMandantZustaendigkeit_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                SQLAusfuehren(sql, 0, 0, 0, 0, 0, 0, "korgmandantzustaendigkeit");

                sql = Konstanten_SQL.KorgRechnung_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                SQLAusfuehren(sql, 0, 0, 0, 0, 0, 0, "korgrechnung");

                sql = Konstanten_SQL.KorgLeistung_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                SQLAusfuehren(sql, 0, 0, 0, 0, 0, 0, "korgleistung");

                sql = Konstanten_SQL.KorgAuftrag_SQL.Replace("[DB_DataCube]", Profile.Base64Decode(_Faktoren.SqlDbo));
                SQLAusfuehren(sql, 0, 0, 0, 0, 0, 0, "korgauftrag");
            }

            // The mandant-level data is attempted after the firm tables whether or not the firm
            // flag is set; each step inside has its own flag.
            DatenMandantInDataCube(_ListMandantExport, form);
        }

        /// <summary>
        /// Mandanten mit WJ
        /// </summary>
        /// <param name="mdtNummern"></param>
        /// <returns></returns>
        public IEnumerable<MandantWJ> MandantenMitWJ(IEnumerable<int> mdtNummern)
        {
            // Returns one row per mandant, holding the earliest start and the earliest end of its
            // business years of type 1 whose start year lies in the window. Style 104 formats the
            // dates as dd.mm.yyyy. The mandant numbers are concatenated into the IN list as text,
            // so an empty sequence produces IN (), which SQL Server rejects; that exception is
            // caught and null is returned.
            string sql = @"SELECT m.dlNr, m.dsZustKanzleiKurzname, SUBSTRING(CONVERT(VARCHAR(10), MIN(zt.Zt_Von), 104), 1, 10) AS WJVon, SUBSTRING(CONVERT(VARCHAR(10), MIN(zt.Zt_Bis), 104), 1, 10) AS WJBis
                            FROM dbo.Person_Wirtschaftsjahr wj INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
                            INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = wj.PS_Id 
                            WHERE m.diPapierkorb = 0 AND m.dlNr > 0 AND m.dbKanzlei = 0 AND m.dsZustKanzleiKurzname IS NOT NULL
		                            AND  wj.dlWJTyp = 1
		                            AND m.dlNr in (" + String.Join(",", mdtNummern) + @")
		                            AND (YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0))
							GROUP BY m.dlNr, m.dsZustKanzleiKurzname
							ORDER BY m.dlNr";
            var resObject = new List<MandantWJ>();
            try
            {
                using (var conn = new SqlConnection(_Connectionstring))
                {
                    conn.Open();

                    // A CommandTimeout of 0 lets the query run without a time limit.
                    using (var cmd = new SqlCommand(sql, conn) { CommandType = CommandType.Text, CommandTimeout = 0 })
                    {
                        // Year window: with AlterWjMax N and AnzahlVorjahre 3, start years N-3
                        // through N inclusive are matched, which is four years.
                        cmd.Parameters.Add("@WJJahrVon", SqlDbType.Int).Value = _Faktoren.AlterWjMax - _Faktoren.AnzahlVorjahre;
                        cmd.Parameters.Add("@WJJahrBis", SqlDbType.Int).Value = _Faktoren.AlterWjMax;
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Columns are read by position in SELECT order: number, firm short
                                // name, then start and end as formatted strings.
                                var mandWj = new MandantWJ
                                {
                                    MandNr = dr.GetInt32(0),
                                    MandBez = dr.GetString(1),
                                    WJVon = dr.GetString(2),
                                    WJBis = dr.GetString(3),
                                };
                                resObject.Add(mandWj);
                            }
                            // The list is returned from inside the using blocks, so the reader,
                            // command and connection are disposed before the caller gets it; an
                            // empty list means no mandant matched.
                            return resObject;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the caller gets null instead of an empty list, so
                // callers must check for null.
                ErrorLogger.Log($"Fehler beim Prüfen der Wirtschaftsjahre, Exception: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Datenexport in die SQL-Datenbank an Hand der Parameter aus der Serversteuerung  - Teil 2 Stammdaten/Daten Mandanten
        /// </summary>
        /// <param name="listMandantExport"></param>
        /// <param name="form"></param>
        private void DatenMandantInDataCube(
                IEnumerable<int> listMandantExport,
                FormMain form = null)
        {
            // The same year window as in MandantenMitWJ, from AlterWjMax minus AnzahlVorjahre up
            // to AlterWjMax; both bounds go to every procedure below.
            int WJVon = _Faktoren.AlterWjMax - _Faktoren.AnzahlVorjahre;
            int WJBis = _Faktoren.AlterWjMax;
            int AnzahlVorjahreAusgezifferte = _Faktoren.AnzahlVorjahre_Ausgezifferte;
            int AlterWjMax = _Faktoren.AlterWjMax;

            // nArt and Offen are shared by all blocks, and each call sets them again right before
            // use, so a value never carries from one block into the next.
            int nArt = 0;
            int Offen = 0;

            #region Mandantendaten
            if (_Faktoren.Chk_Auto_Mandant)
            {
                if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Wirtschaftsjahre"; Application.DoEvents(); }

                // Mandant master data and business years are written only when the mandant flag is
                // set and at least one later output is selected too; StammMandant runs before
                // WirtschaftsJahre.
                if (BrauchtWirtschaftsJahr(_Faktoren))
                {
                    SpAusfuehren(@"dbo.S_DC_StammMandant", listMandantExport, WJVon, WJBis);
                    SpAusfuehren(@"dbo.S_DC_WirtschaftsJahre", listMandantExport, WJVon, WJBis);
                }
            }

            if (_Faktoren.Chk_Auto_Sachkonten)
            {
                if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Sachkonten"; Application.DoEvents(); }

                SpAusfuehren(@"dbo.S_DC_StammSachkonten", listMandantExport, WJVon, WJBis);
            }

            if (_Faktoren.Chk_Auto_Unterkonten)
            {
                if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Unterkonten"; Application.DoEvents(); }

                SpAusfuehren(@"dbo.S_DC_StammUnterkonten", listMandantExport, WJVon, WJBis);
            }

            // Debtors and creditors share one procedure, and the DK_Type value sent as @Art
            // decides which side it exports.
            if (_Faktoren.Chk_Auto_Debitoren || _Faktoren.Chk_Auto_Kreditoren)
            {
                if (_Faktoren.Chk_Auto_Debitoren)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Debitoren"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.DEBITOREN;
                    SpAusfuehren(@"dbo.S_DC_StammDebKred", listMandantExport, WJVon, WJBis, nArt);
                }
                if (_Faktoren.Chk_Auto_Kreditoren)
                {
                    nArt = (int)Akte_Drittelung.DK_Type.KREDITOREN;
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Kreditoren"; Application.DoEvents(); }

                    SpAusfuehren(@"dbo.S_DC_StammDebKred", listMandantExport, WJVon, WJBis, nArt);
                }
            }

            // Balances use DK_Type.NONE for general ledger accounts and DEBITOREN or KREDITOREN
            // for personal accounts, all through S_DC_Salden.
            if (_Faktoren.Chk_Auto_Salden_Sachkonten || _Faktoren.Chk_Auto_Salden_Debitoren || _Faktoren.Chk_Auto_Salden_Kreditoren)
            {
                if (_Faktoren.Chk_Auto_Salden_Sachkonten)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Salden Sachkonten"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.NONE;
                    SpAusfuehren(@"dbo.S_DC_Salden", listMandantExport, WJVon, WJBis, nArt);
                }
                if (_Faktoren.Chk_Auto_Salden_Debitoren)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Salden Debitoren"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.DEBITOREN;
                    SpAusfuehren(@"dbo.S_DC_Salden", listMandantExport, WJVon, WJBis, nArt);
                }
                if (_Faktoren.Chk_Auto_Salden_Kreditoren)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Salden Kreditoren"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.KREDITOREN;
                    SpAusfuehren(@"dbo.S_DC_Salden", listMandantExport, WJVon, WJBis, nArt);
                }
            }

            // Open and cleared items share S_DC_OffenePosten: Offen 1 selects open items and Offen
            // 0 cleared ones, while nArt picks debtors or creditors, giving up to four calls.
            if (_Faktoren.Chk_Auto_Op_Debitoren || _Faktoren.Chk_Auto_Op_Kreditoren || _Faktoren.Chk_Auto_Ausgez_Debitoren || _Faktoren.Chk_Auto_Ausgez_Kreditoren)
            {
                if (_Faktoren.Chk_Auto_Op_Debitoren)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe OP Debitoren"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.DEBITOREN;
                    Offen = 1;
                    SpAusfuehren(@"dbo.S_DC_OffenePosten", listMandantExport, WJVon, WJBis, nArt, Offen);
                }
                if (_Faktoren.Chk_Auto_Op_Kreditoren)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe OP Kreditoren"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.KREDITOREN;
                    Offen = 1;
                    SpAusfuehren(@"dbo.S_DC_OffenePosten", listMandantExport, WJVon, WJBis, nArt, Offen);
                }
                if (_Faktoren.Chk_Auto_Ausgez_Debitoren)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe ausgezifferte Debitoren"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.DEBITOREN;
                    Offen = 0;
                    SpAusfuehren(@"dbo.S_DC_OffenePosten", listMandantExport, WJVon, WJBis, nArt, Offen);
                }

                if (_Faktoren.Chk_Auto_Ausgez_Kreditoren)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe ausgezifferte Kreditoren"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.KREDITOREN;
                    Offen = 0;
                    SpAusfuehren(@"dbo.S_DC_OffenePosten", listMandantExport, WJVon, WJBis, nArt, Offen);
                }
            }

            // Account sheets follow the same NONE, DEBITOREN and KREDITOREN pattern as the
            // balances, through S_DC_Kontenblatt.
            if (_Faktoren.Chk_Auto_Kblatt_Sachkonten || _Faktoren.Chk_Auto_Kblatt_Debitoren || _Faktoren.Chk_Auto_Kblatt_Kreditoren)
            {
                if (_Faktoren.Chk_Auto_Kblatt_Sachkonten)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Kontoblatt Sachkonten"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.NONE;
                    SpAusfuehren(@"dbo.S_DC_Kontenblatt", listMandantExport, WJVon, WJBis, nArt);
                }

                if (_Faktoren.Chk_Auto_Kblatt_Debitoren)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Kontoblatt Debitoren"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.DEBITOREN;
                    SpAusfuehren(@"dbo.S_DC_Kontenblatt", listMandantExport, WJVon, WJBis, nArt);
                }

                if (_Faktoren.Chk_Auto_Kblatt_Kreditoren)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Kontoblatt Kreditoren"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.KREDITOREN;
                    SpAusfuehren(@"dbo.S_DC_Kontenblatt", listMandantExport, WJVon, WJBis, nArt);
                }
            }

            // Cost centres and cost units both go through S_DC_StammKost; only the KOSTENSTELLEN
            // or KOSTENTRAEGER value in @Art tells them apart.
            if (_Faktoren.Chk_Auto_Kost1 || _Faktoren.Chk_Auto_Kost2)
            {
                if (_Faktoren.Chk_Auto_Kost1)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Kostenstellen"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.KOSTENSTELLEN;
                    SpAusfuehren(@"dbo.S_DC_StammKost", listMandantExport, WJVon, WJBis, nArt);
                }

                if (_Faktoren.Chk_Auto_Kost2)
                {
                    if (form != null) { form.Ts_Status_Lbl_3.Text = "Ausgabe Kostenträger"; Application.DoEvents(); }

                    nArt = (int)Akte_Drittelung.DK_Type.KOSTENTRAEGER;
                    SpAusfuehren(@"dbo.S_DC_StammKost", listMandantExport, WJVon, WJBis, nArt);
                }
            }
            #endregion
        }

        // alle SPse AkteToDCProd
        private void SpAusfuehren(
            string sql,
            IEnumerable<int> listMandantExport,
            int WJVon,
            int WJBis,
            int Art = -1,
            int Offen = -1)
        {
            try
            {
                // Mandants are sent in batches of 50. With 120 numbers the loop runs at i = 0, 50
                // and 100 and sends 50, 50 and 20 ids. Count() enumerates the sequence again on
                // each pass, and each batch opens its own connection.
                for (var i = 0; i < listMandantExport.Count(); i += 50)
                {
                    // The single int column must match the dbo.IntList table type that the
                    // procedure expects for @MandantNr.
                    var mandCommand = new DataTable();
                    mandCommand.Columns.Add("Id", typeof(int));
                    foreach (var value in listMandantExport.Skip(i).Take(50))
                    {
                        mandCommand.Rows.Add(value);
                    }

                    using (var conn = new SqlConnection(_Connectionstring))
                    {
                        conn.Open();

                        using (var cmd = new SqlCommand(sql, conn) { CommandType = CommandType.StoredProcedure, CommandTimeout = 0 })
                        {
                            // The batch is passed as a table-valued parameter;
                            // SqlDbType.Structured needs TypeName to name the server-side table
                            // type.
                            var tvpParam = cmd.Parameters.AddWithValue("@MandantNr", mandCommand);
                            tvpParam.SqlDbType = SqlDbType.Structured;
                            tvpParam.TypeName = "dbo.IntList";

                            // Procedures get the target database name as a parameter value, while
                            // the inline scripts get it by text substitution.
                            cmd.Parameters.Add("@TargetDb", SqlDbType.VarChar).Value = Profile.Base64Decode(_Faktoren.SqlDbo);
                            cmd.Parameters.Add("@WJJahrVon", SqlDbType.Int).Value = WJVon;
                            cmd.Parameters.Add("@WJJahrBis", SqlDbType.Int).Value = WJBis;
                            // A value of -1 means the argument was not given, so @Art and @Offen
                            // are sent only to procedures that take them; 0 is a real value for
                            // Offen and is sent.
                            if (Art != -1)
                                cmd.Parameters.Add("@Art", SqlDbType.Int).Value = Art;
                            if (Offen != -1)
                                cmd.Parameters.Add("@Offen", SqlDbType.Int).Value = Offen;

                            // The procedure reports problems as result rows. Column 0 holds a
                            // status word; when it reads error (in any letter case), columns 1 to
                            // 7 describe the step, number, severity, state, procedure and line.
                            using (var dr = cmd.ExecuteReader())
                            {
                                // Reading stops at the first row whose status is not error, so
                                // only a leading run of error rows gets logged.
                                while (dr.Read() && dr.GetString(0).ToLower() == "error")
                                {
                                    ErrorLogger.Log($"Fehler in {sql} für Mandanten '{string.Join(",", listMandantExport)}' aufgetreten: \n" +
                                        $"    Schritt: '{dr.GetString(1)}', \n" +
                                        $"    ErrNumber: '{dr.GetInt32(2)}', \n" +
                                        $"    ErrSeverity: '{dr.GetInt32(3)}', \n" +
                                        $"    ErrState: '{dr.GetInt32(4)}',\n" +
                                        $"    ErrProc: '{dr.GetString(5)}',\n" +
                                        $"    ErrLine: '{dr.GetInt32(6)}', \n" +
                                        $"    ErrProc: '{dr.GetString(7)}'");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the remaining batches of this procedure only; the caller goes
                // on with its next procedure.
                ErrorLogger.Log($"Fehler bei ausführen der SP: {sql}, Exception: {ex.Message}");
            }
        }

        /// <summary>
        /// True when any output other than the mandant master data is selected; Chk_Auto_Mandant
        /// itself is not part of the test.
        /// </summary>
        private bool BrauchtWirtschaftsJahr(Faktoren faktoren)
        {
            return faktoren.Chk_Auto_Sachkonten
                || faktoren.Chk_Auto_Unterkonten
                || faktoren.Chk_Auto_Debitoren
                || faktoren.Chk_Auto_Kreditoren
                || faktoren.Chk_Auto_Salden_Sachkonten
                || faktoren.Chk_Auto_Salden_Debitoren
                || faktoren.Chk_Auto_Salden_Kreditoren
                || faktoren.Chk_Auto_Op_Debitoren
                || faktoren.Chk_Auto_Op_Kreditoren
                || faktoren.Chk_Auto_Ausgez_Debitoren
                || faktoren.Chk_Auto_Ausgez_Kreditoren
                || faktoren.Chk_Auto_Kblatt_Sachkonten
                || faktoren.Chk_Auto_Kblatt_Debitoren
                || faktoren.Chk_Auto_Kblatt_Kreditoren
                || faktoren.Chk_Auto_Kost1
                || faktoren.Chk_Auto_Kost2;
        }

        /// <summary>
        /// Replace für StammKost
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="art"></param>
        /// <returns></returns>
        private string StammKost(string sql, int art)
        {
            // Fills the [KostArt] and [KostTyp] placeholders: KOSTENTRAEGER gives 2 and Ktr, and
            // any other art gives 1 and Kst.
            if (art == (int)Akte_Drittelung.DK_Type.KOSTENTRAEGER) //Kostenträger
                return sql.Replace("[KostArt]", "2").Replace("[KostTyp]", "Ktr");
            else
                return sql.Replace("[KostArt]", "1").Replace("[KostTyp]", "Kst");
        }

        /// <summary>
        /// Sql-Befehle für SQLServer und ID-SUW ausführen
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="tableName"></param>
        private void SQLAusfuehren(
            string sql,
            int mdtnrvon,
            int mdtnrbis,
            int wjvon,
            int wjbis,
            int art,
            int offen,
            string tableName)
        {
            try
            {
                using (var conn = new SqlConnection(_Connectionstring))
                {
                    conn.Open();

                    using (var cmd = new SqlCommand(sql, conn) { CommandType = CommandType.Text, CommandTimeout = 0 })
                    {
                        // Parameters are added only when their name appears in the script text, so
                        // one helper serves scripts with different parameter sets; the test is a
                        // plain substring match. @Standort takes OrgIdName from the factors.
                        if (sql.Contains("@Standort"))
                            cmd.Parameters.Add("@Standort", SqlDbType.VarChar).Value = _Faktoren.OrgIdName;
                        if (sql.Contains("@MandantNrVon"))
                            cmd.Parameters.Add("@MandantNrVon", SqlDbType.Int).Value = mdtnrvon;
                        if (sql.Contains("@MandantNrBis"))
                            cmd.Parameters.Add("@MandantNrBis", SqlDbType.Int).Value = mdtnrbis;
                        if (sql.Contains("@WJJahrVon"))
                            cmd.Parameters.Add("@WJJahrVon", SqlDbType.Int).Value = wjvon;
                        if (sql.Contains("@WJJahrVon"))
                            cmd.Parameters.Add("@WJJahrBis", SqlDbType.Int).Value = wjbis;
                        if (sql.Contains("@Art"))
                            cmd.Parameters.Add("@Art", SqlDbType.Int).Value = art;
                        if (sql.Contains("@Offen"))
                            cmd.Parameters.Add("@Offen", SqlDbType.Int).Value = offen;

                        // ExecuteNonQuery runs the whole script, and the affected-row count it
                        // returns is not used.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged under the table label and swallowed, so DatenInDataCube goes
                // on with the next script.
                ErrorLogger.Log($"Fehler bei ausführen des SQL für: {tableName}, Exception: {ex.Message}");
            }
        }

        internal bool CheckSQLConnection()
        {
            // The test connection uses the decoded server, user and password from Faktoren and the
            // fixed source database, with a five-second connect timeout so an unreachable server
            // fails quickly.
            var csb = new SqlConnectionStringBuilder
            {
                DataSource = Profile.Base64Decode(_Faktoren.SqlServer),
                InitialCatalog = Factory_WKAKTE.QuellDB,
                UserID = Profile.Base64Decode(_Faktoren.SqlUser),
                Password = Profile.Base64Decode(_Faktoren.SqlPassword),
                ConnectTimeout = 5
            };

            try
            {
                // Opening the connection and disposing it at once is the whole test.
                using (var conn = new SqlConnection(csb.ConnectionString)) { conn.Open(); }
                // The string is stored only after a successful open, so a failed check keeps the
                // earlier value.
                _Connectionstring = csb.ConnectionString;
                return true;
            }
            catch
            {
                // Every exception, whatever its cause, becomes false without being logged.
                return false;
            }
        }
    }
}
