using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// Read-only counts and sums on the DataCube database for the statistics of the main window,
    /// the data check (FormCheckViewer) and the per-client drill-down forms. Every method opens the
    /// connection when it arrives closed and leaves it open for the caller. Table and column names
    /// come from the callers and are quoted on the server with QUOTENAME; values travel as
    /// parameters. Amounts are the column BETRAG of the ledgers (Kontenblatt*) and EndSaldo of the
    /// trial balances (Salden*).
    /// </summary>
    public class WkMsSQL
    {
        #region Statistik

        /// <summary>
        /// Row count of the whole table from the metadata in sys.sysindexes (indid 0 heap, 1
        /// clustered index), so it is fast and may be approximate. A missing table gives 0.
        /// </summary>
        public long Count_Table_Sysindex(SqlConnection conn, string tabelle)
        {
            try
            {
                object anzahl = Skalar(conn, @"
                        SELECT COALESCE((SELECT CONVERT(BIGINT, rows)
                                         FROM sys.sysindexes
                                         WHERE id = OBJECT_ID(@TableName, 'U') AND indid < 2), 0)",
                    Parameter("@TableName", SqlDbType.NVarChar, 128, tabelle));
                return Zahl(anzahl);
            }
            catch (Exception ex)
            {
                ErrorLogger.Log("Fehler beim Zählen von " + tabelle + ": ", ex);
                return 0;
            }
        }

        /// <summary>
        /// Number of rows of one location (column OrgIdName) in the table. A table that cannot be
        /// counted gives 0 and is logged.
        /// </summary>
        public long Count_TableRows_OrgIdName(SqlConnection conn, string tabelle, string orgIdName)
        {
            try
            {
                object anzahl = Skalar(conn, @"
                        DECLARE @stmt nvarchar(max) = N'SELECT COUNT_BIG(*) FROM dbo.' + QUOTENAME(@Tabelle)
                            + N' WHERE OrgIdName = @OrgIdName';
                        EXEC sp_executesql @stmt, N'@OrgIdName nvarchar(100)', @OrgIdName = @OrgIdName;",
                    Parameter("@Tabelle", SqlDbType.NVarChar, 128, tabelle),
                    Parameter("@OrgIdName", SqlDbType.NVarChar, 100, orgIdName));
                return Zahl(anzahl);
            }
            catch (Exception ex)
            {
                ErrorLogger.Log("Fehler beim Zählen von " + tabelle + " für " + orgIdName + ": ", ex);
                return 0;
            }
        }

        #endregion

        #region Mandanten

        /// <summary>
        /// Number of rows of one client (column MandantId) in the table, over all fiscal years.
        /// </summary>
        public long Count_Mandant_ValuesPerRows_Orgid(SqlConnection conn, string mandantId, string tabelle)
        {
            return ZaehleMandant(conn, mandantId, tabelle);
        }

        /// <summary>
        /// Number of rows of one client in the table for the fiscal year starting at jahr (the
        /// start date as text in the current culture, as a DataRow of WirtschaftsjahrAnfang gives
        /// it).
        /// </summary>
        public long Count_Mandant_Einzeln_ValuesPerRows(SqlConnection conn, string mandantId, string tabelle, string jahr)
        {
            return Zahl(Skalar(conn, @"
                    DECLARE @stmt nvarchar(max) = N'SELECT COUNT_BIG(*) FROM dbo.' + QUOTENAME(@Tabelle)
                        + N' WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @Jahr';
                    EXEC sp_executesql @stmt, N'@MandantId nvarchar(100), @Jahr datetime', @MandantId = @MandantId, @Jahr = @Jahr;",
                Parameter("@Tabelle", SqlDbType.NVarChar, 128, tabelle),
                Parameter("@MandantId", SqlDbType.NVarChar, 100, mandantId),
                Parameter("@Jahr", SqlDbType.DateTime, 0, Datum(jahr))));
        }

        /// <summary>
        /// Number of rows of one client in a table without fiscal years (cost centres, staff).
        /// </summary>
        public long Count_Mandant_Einzeln_ValuesPerRows_OhneJahr(SqlConnection conn, string mandantId, string tabelle)
        {
            return ZaehleMandant(conn, mandantId, tabelle);
        }

        private static long ZaehleMandant(SqlConnection conn, string mandantId, string tabelle)
        {
            return Zahl(Skalar(conn, @"
                    DECLARE @stmt nvarchar(max) = N'SELECT COUNT_BIG(*) FROM dbo.' + QUOTENAME(@Tabelle)
                        + N' WHERE MandantId = @MandantId';
                    EXEC sp_executesql @stmt, N'@MandantId nvarchar(100)', @MandantId = @MandantId;",
                Parameter("@Tabelle", SqlDbType.NVarChar, 128, tabelle),
                Parameter("@MandantId", SqlDbType.NVarChar, 100, mandantId)));
        }

        #endregion

        #region Konten

        /// <summary>
        /// Number of postings of one account of a client in the fiscal year starting at jahr.
        /// </summary>
        public long Count_KONTO_ValuesPerRows(SqlConnection conn, string mandantId, string tabelle, long konto, string jahr)
        {
            return Zahl(Skalar(conn, @"
                    DECLARE @stmt nvarchar(max) = N'SELECT COUNT_BIG(*) FROM dbo.' + QUOTENAME(@Tabelle)
                        + N' WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @Jahr AND KONTO = @Konto';
                    EXEC sp_executesql @stmt, N'@MandantId nvarchar(100), @Jahr datetime, @Konto bigint',
                        @MandantId = @MandantId, @Jahr = @Jahr, @Konto = @Konto;",
                KontoParameter(tabelle, mandantId, jahr, konto)));
        }

        /// <summary>
        /// Sum of the postings (BETRAG) of one account over all posting circles.
        /// </summary>
        public double Count_KONTO_Kontenblatt_Kreise_Alle(SqlConnection conn, string mandantId, string tabelle, long konto, string jahr)
        {
            return Betrag(Skalar(conn, @"
                    DECLARE @stmt nvarchar(max) = N'SELECT SUM(BETRAG) FROM dbo.' + QUOTENAME(@Tabelle)
                        + N' WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @Jahr AND KONTO = @Konto';
                    EXEC sp_executesql @stmt, N'@MandantId nvarchar(100), @Jahr datetime, @Konto bigint',
                        @MandantId = @MandantId, @Jahr = @Jahr, @Konto = @Konto;",
                KontoParameter(tabelle, mandantId, jahr, konto)));
        }

        /// <summary>
        /// Sum of the postings (BETRAG) of one account in the posting circle (BUCHUNGSKREIS) kreis.
        /// </summary>
        public double Count_KONTO_Kontenblatt_Kreise_X(SqlConnection conn, string mandantId, string tabelle, long konto, string jahr, int kreis)
        {
            return Betrag(Skalar(conn, @"
                    DECLARE @stmt nvarchar(max) = N'SELECT SUM(BETRAG) FROM dbo.' + QUOTENAME(@Tabelle)
                        + N' WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @Jahr AND KONTO = @Konto AND BUCHUNGSKREIS = @Kreis';
                    EXEC sp_executesql @stmt, N'@MandantId nvarchar(100), @Jahr datetime, @Konto bigint, @Kreis int',
                        @MandantId = @MandantId, @Jahr = @Jahr, @Konto = @Konto, @Kreis = @Kreis;",
                KontoParameter(tabelle, mandantId, jahr, konto, kreis)));
        }

        /// <summary>
        /// Sum of the postings (BETRAG) of one account in the posting circle kreis and all higher
        /// ones.
        /// </summary>
        public double Count_KONTO_Kontenblatt_Kreise_XplusY(SqlConnection conn, string mandantId, string tabelle, long konto, string jahr, int kreis)
        {
            return Betrag(Skalar(conn, @"
                    DECLARE @stmt nvarchar(max) = N'SELECT SUM(BETRAG) FROM dbo.' + QUOTENAME(@Tabelle)
                        + N' WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @Jahr AND KONTO = @Konto AND BUCHUNGSKREIS >= @Kreis';
                    EXEC sp_executesql @stmt, N'@MandantId nvarchar(100), @Jahr datetime, @Konto bigint, @Kreis int',
                        @MandantId = @MandantId, @Jahr = @Jahr, @Konto = @Konto, @Kreis = @Kreis;",
                KontoParameter(tabelle, mandantId, jahr, konto, kreis)));
        }

        /// <summary>
        /// Closing balance (EndSaldo) of one account in posting circle 0 of the trial balance.
        /// </summary>
        public double Count_KONTO_Saldenliste_Endsaldo(SqlConnection conn, string mandantId, string tabelle, long konto, string jahr)
        {
            return Betrag(Skalar(conn, @"
                    DECLARE @stmt nvarchar(max) = N'SELECT SUM(EndSaldo) FROM dbo.' + QUOTENAME(@Tabelle)
                        + N' WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @Jahr AND KONTO = @Konto AND BUCHUNGSKREIS = 0';
                    EXEC sp_executesql @stmt, N'@MandantId nvarchar(100), @Jahr datetime, @Konto bigint',
                        @MandantId = @MandantId, @Jahr = @Jahr, @Konto = @Konto;",
                KontoParameter(tabelle, mandantId, jahr, konto)));
        }

        /// <summary>
        /// Name (BEZEICHNUNG) of one account from the account master, or an empty string.
        /// </summary>
        public string Count_KONTO_Bezeichnung(SqlConnection conn, string mandantId, string tabelle, long konto, string jahr)
        {
            object bezeichnung = Skalar(conn, @"
                    DECLARE @stmt nvarchar(max) = N'SELECT TOP (1) BEZEICHNUNG FROM dbo.' + QUOTENAME(@Tabelle)
                        + N' WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @Jahr AND KONTO = @Konto';
                    EXEC sp_executesql @stmt, N'@MandantId nvarchar(100), @Jahr datetime, @Konto bigint',
                        @MandantId = @MandantId, @Jahr = @Jahr, @Konto = @Konto;",
                KontoParameter(tabelle, mandantId, jahr, konto));
            return bezeichnung == null || bezeichnung == DBNull.Value ? string.Empty : Convert.ToString(bezeichnung, CultureInfo.CurrentCulture);
        }

        private static SqlParameter[] KontoParameter(string tabelle, string mandantId, string jahr, long konto, int kreis = 0)
        {
            return new[]
            {
                Parameter("@Tabelle", SqlDbType.NVarChar, 128, tabelle),
                Parameter("@MandantId", SqlDbType.NVarChar, 100, mandantId),
                Parameter("@Jahr", SqlDbType.DateTime, 0, Datum(jahr)),
                Parameter("@Konto", SqlDbType.BigInt, 0, konto),
                Parameter("@Kreis", SqlDbType.Int, 0, kreis)
            };
        }

        #endregion

        #region Datencheck

        /// <summary>
        /// Sum of all postings (BETRAG) of a client and fiscal year at one location. The client is
        /// selected by spalteMandant = wert and the year by spalteJahr = jahr (start date as text).
        /// Balanced postings sum to 0.
        /// </summary>
        public double Summe_Kontenblatt_OrgId(SqlConnection conn, string wert, string tabelle, string spalteMandant, string spalteJahr, string jahr, string orgIdName)
        {
            return SummeMandantJahr(conn, "BETRAG", wert, tabelle, spalteMandant, spalteJahr, jahr, orgIdName, null);
        }

        /// <summary>
        /// Sum of all closing balances (EndSaldo) of a client and fiscal year at one location, with
        /// the same selection as Summe_Kontenblatt_OrgId.
        /// </summary>
        public double Summe_Saldenliste_OrgId(SqlConnection conn, string wert, string tabelle, string spalteMandant, string spalteJahr, string jahr, string orgIdName)
        {
            return SummeMandantJahr(conn, "EndSaldo", wert, tabelle, spalteMandant, spalteJahr, jahr, orgIdName, null);
        }

        /// <summary>
        /// Sum of the closing balances (EndSaldo) of the accounts of one account type (column
        /// KontenArt, e.g. "Anlagenkonto") of a client and fiscal year at one location.
        /// </summary>
        public double Summe_Kontenarten_OrgId(SqlConnection conn, string wert, string tabelle, string spalteMandant, string spalteJahr, string jahr, string kontenart, string orgIdName)
        {
            return SummeMandantJahr(conn, "EndSaldo", wert, tabelle, spalteMandant, spalteJahr, jahr, orgIdName, kontenart);
        }

        private static double SummeMandantJahr(SqlConnection conn, string betragSpalte, string wert, string tabelle, string spalteMandant, string spalteJahr, string jahr, string orgIdName, string kontenart)
        {
            return Betrag(Skalar(conn, @"
                    DECLARE @stmt nvarchar(max) = N'SELECT SUM(' + QUOTENAME(@Betrag) + N') FROM dbo.' + QUOTENAME(@Tabelle)
                        + N' WHERE ' + QUOTENAME(@SpalteMandant) + N' = @Wert AND ' + QUOTENAME(@SpalteJahr) + N' = @Jahr'
                        + N' AND OrgIdName = @OrgIdName'
                        + CASE WHEN @Kontenart IS NULL THEN N'' ELSE N' AND KontenArt = @Kontenart' END;
                    EXEC sp_executesql @stmt, N'@Wert nvarchar(100), @Jahr datetime, @OrgIdName nvarchar(100), @Kontenart nvarchar(100)',
                        @Wert = @Wert, @Jahr = @Jahr, @OrgIdName = @OrgIdName, @Kontenart = @Kontenart;",
                Parameter("@Betrag", SqlDbType.NVarChar, 128, betragSpalte),
                Parameter("@Tabelle", SqlDbType.NVarChar, 128, tabelle),
                Parameter("@SpalteMandant", SqlDbType.NVarChar, 128, spalteMandant),
                Parameter("@SpalteJahr", SqlDbType.NVarChar, 128, spalteJahr),
                Parameter("@Wert", SqlDbType.NVarChar, 100, wert),
                Parameter("@Jahr", SqlDbType.DateTime, 0, Datum(jahr)),
                Parameter("@OrgIdName", SqlDbType.NVarChar, 100, orgIdName),
                Parameter("@Kontenart", SqlDbType.NVarChar, 100, kontenart)));
        }

        /// <summary>
        /// Sum of the postings (BETRAG) of one account of a client and fiscal year at one location.
        /// </summary>
        public double Summe_Konto_Kontenblatt(SqlConnection conn, string tabelle, string mandantId, string jahr, string konto, string orgIdName)
        {
            return SummeKonto(conn, "BETRAG", tabelle, mandantId, jahr, konto, orgIdName);
        }

        /// <summary>
        /// Closing balance (EndSaldo) of one account of a client and fiscal year at one location,
        /// over all posting circles.
        /// </summary>
        public double Summe_Konto_Saldenliste(SqlConnection conn, string tabelle, string mandantId, string jahr, string konto, string orgIdName)
        {
            return SummeKonto(conn, "EndSaldo", tabelle, mandantId, jahr, konto, orgIdName);
        }

        private static double SummeKonto(SqlConnection conn, string betragSpalte, string tabelle, string mandantId, string jahr, string konto, string orgIdName)
        {
            return Betrag(Skalar(conn, @"
                    DECLARE @stmt nvarchar(max) = N'SELECT SUM(' + QUOTENAME(@Betrag) + N') FROM dbo.' + QUOTENAME(@Tabelle)
                        + N' WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @Jahr AND KONTO = @Konto AND OrgIdName = @OrgIdName';
                    EXEC sp_executesql @stmt, N'@MandantId nvarchar(100), @Jahr datetime, @Konto nvarchar(20), @OrgIdName nvarchar(100)',
                        @MandantId = @MandantId, @Jahr = @Jahr, @Konto = @Konto, @OrgIdName = @OrgIdName;",
                Parameter("@Betrag", SqlDbType.NVarChar, 128, betragSpalte),
                Parameter("@Tabelle", SqlDbType.NVarChar, 128, tabelle),
                Parameter("@MandantId", SqlDbType.NVarChar, 100, mandantId),
                Parameter("@Jahr", SqlDbType.DateTime, 0, Datum(jahr)),
                Parameter("@Konto", SqlDbType.NVarChar, 20, konto),
                Parameter("@OrgIdName", SqlDbType.NVarChar, 100, orgIdName)));
        }

        #endregion

        #region Hilfen

        private static object Skalar(SqlConnection conn, string sql, params SqlParameter[] parameter)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameter);
                return cmd.ExecuteScalar();
            }
        }

        private static SqlParameter Parameter(string name, SqlDbType typ, int groesse, object wert)
        {
            SqlParameter parameter = groesse > 0 ? new SqlParameter(name, typ, groesse) : new SqlParameter(name, typ);
            parameter.Value = wert ?? DBNull.Value;
            return parameter;
        }

        /// <summary>
        /// The fiscal-year start the callers pass as text, read back in the current culture that
        /// wrote it (e.g. "01.01.2024 00:00:00" or "01.01.2024").
        /// </summary>
        private static DateTime Datum(string jahr)
        {
            return DateTime.Parse(jahr, CultureInfo.CurrentCulture);
        }

        private static long Zahl(object wert)
        {
            return wert == null || wert == DBNull.Value ? 0 : Convert.ToInt64(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A sum over no rows is NULL and counts as 0.
        /// </summary>
        private static double Betrag(object wert)
        {
            return wert == null || wert == DBNull.Value ? 0 : Convert.ToDouble(wert, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
