namespace Common.Business.Controlling.Export.Worker
{
    /// <summary>
    /// The worker's queries against the source database (the tables Factory_WK reads). @WjId is
    /// the source id of a fiscal year, @KostArt 1 = Kost1 (cost centres), 2 = Kost2 (cost objects),
    /// @Plan an alternative plan number. Each value query returns KostNr, Konto, Periode (month of
    /// the fiscal year, 1 = its first month) and Betrag, summed per cost centre, account and period.
    /// </summary>
    internal static class QuellAbfragen
    {
        /// <summary>
        /// Actual values: the cost-centre rows of the postings, debit positive and credit negative.
        /// </summary>
        internal const string IstWerte = @"SELECT CAST(CONVERT(INT, kks.KKs_Nr) AS NVARCHAR(9)) AS KostNr
                    , CAST(sk.Sk_Nr AS NVARCHAR(20)) AS Konto
                    , bus.Bus_Monat AS Periode
                    , SUM(CASE WHEN kb.KBu_Haben = 0 THEN kb.KBu_Euro ELSE -1 * kb.KBu_Euro END) AS Betrag
                FROM dbo.kostkbu kb
                    INNER JOIN dbo.Buchung bu ON bu.Bu_Id = kb.Bu_Id
                    INNER JOIN dbo.Buchungssatz bus ON bus.Bus_Id = bu.Bus_Id
                    INNER JOIN dbo.kostkks kks ON kks.KKs_Id = kb.KKs_IdSoll
                    INNER JOIN dbo.kostkkk kkk ON kkk.KKk_Id = kks.KKk_Id
                    INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = bu.Sk_Id_Konto
                WHERE bus.WJ_Id = @WjId AND kkk.KKk_Sort = @KostArt
                GROUP BY kks.KKs_Nr, sk.Sk_Nr, bus.Bus_Monat";

        /// <summary>
        /// Values of the original plan.
        /// </summary>
        internal const string Originalplan = @"SELECT CAST(CONVERT(INT, kks.KKs_Nr) AS NVARCHAR(9)) AS KostNr
                    , CAST(sk.Sk_Nr AS NVARCHAR(20)) AS Konto
                    , kp.KPl_Monat AS Periode
                    , SUM(kp.KPl_Euro) AS Betrag
                FROM dbo.kostkpl kp
                    INNER JOIN dbo.kostkks kks ON kks.KKs_Id = kp.KKs_Id
                    INNER JOIN dbo.kostkkk kkk ON kkk.KKk_Id = kks.KKk_Id
                    INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = kp.Sk_Id
                WHERE kp.WJ_Id = @WjId AND kkk.KKk_Sort = @KostArt
                GROUP BY kks.KKs_Nr, sk.Sk_Nr, kp.KPl_Monat";

        /// <summary>
        /// Values of one alternative plan of the client.
        /// </summary>
        internal const string Alternativplan = @"SELECT CAST(CONVERT(INT, kks.KKs_Nr) AS NVARCHAR(9)) AS KostNr
                    , CAST(sk.Sk_Nr AS NVARCHAR(20)) AS Konto
                    , apl.KApl_Monat AS Periode
                    , SUM(apl.KApl_Euro) AS Betrag
                FROM dbo.kostkapl apl
                    INNER JOIN dbo.kostkap ap ON ap.KAp_Id = apl.KAp_Id
                    INNER JOIN dbo.kostkks kks ON kks.KKs_Id = apl.KKs_Id
                    INNER JOIN dbo.kostkkk kkk ON kkk.KKk_Id = kks.KKk_Id
                    INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = apl.Sk_Id
                WHERE apl.WJ_Id = @WjId AND kkk.KKk_Sort = @KostArt AND ap.KAp_Nr = @Plan
                GROUP BY kks.KKs_Nr, sk.Sk_Nr, apl.KApl_Monat";

        /// <summary>
        /// Alternative plans of the client: plan number and name.
        /// </summary>
        internal const string Alternativplaene = @"SELECT ap.KAp_Nr, ap.KAp_Bez
                FROM dbo.kostkap ap
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = ap.PS_Id
                WHERE m.dlNr = @Mandant
                ORDER BY ap.KAp_Nr";
    }
}
