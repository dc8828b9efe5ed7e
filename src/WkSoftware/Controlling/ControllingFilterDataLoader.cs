using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube.WkSoftware.Controlling
{
    /// <summary>
    /// Reads from the source database what the controlling tab and the export need for one client:
    /// its fiscal years (plan years marked), its alternative plans and the number of cost postings
    /// and plan values.
    /// </summary>
    public static class ControllingFilterDataLoader
    {
        // Source queries (tables of the source database, as Factory_WK reads them). @Mandant is the
        // client number, @WjId the source id of a fiscal year, @KostArt 1 = Kost1 (cost centres),
        // 2 = Kost2 (cost objects).

        /// <summary>
        /// Fiscal years (type 1) of the client, newest first: id, start, end, and 1 for a plan year
        /// (plan values but no postings yet).
        /// </summary>
        internal const string QuellSqlWirtschaftsjahre = @"SELECT wj.WJ_Id, zt.Zt_Von, zt.Zt_Bis
                    , CASE WHEN EXISTS (SELECT 1 FROM dbo.Buchungssatz bus WHERE bus.WJ_Id = wj.WJ_Id) THEN 0
                           WHEN EXISTS (SELECT 1 FROM dbo.kostkpl kp WHERE kp.WJ_Id = wj.WJ_Id) THEN 1
                           ELSE 0 END AS Planjahr
                FROM dbo.Person_Wirtschaftsjahr wj
                    INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = wj.PS_Id
                WHERE m.dlNr = @Mandant
                    AND m.diPapierkorb = 0
                    AND m.dbKanzlei = 0
                    AND wj.dlWJTyp = 1
                ORDER BY zt.Zt_Von DESC";

        /// <summary>
        /// Alternative plans of the client: plan number (1..30) and name.
        /// </summary>
        internal const string QuellSqlAlternativplaene = @"SELECT ap.KAp_Nr, ap.KAp_Bez
                FROM dbo.kostkap ap
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = ap.PS_Id
                WHERE m.dlNr = @Mandant
                ORDER BY ap.KAp_Nr";

        /// <summary>
        /// Cost postings plus original-plan values of one fiscal year for one cost type.
        /// </summary>
        internal const string QuellSqlZeilenzahl = @"SELECT
                    (SELECT COUNT(*)
                        FROM dbo.kostkbu kb
                            INNER JOIN dbo.Buchung bu ON bu.Bu_Id = kb.Bu_Id
                            INNER JOIN dbo.Buchungssatz bus ON bus.Bus_Id = bu.Bus_Id
                            INNER JOIN dbo.kostkks kks ON kks.KKs_Id = kb.KKs_IdSoll
                            INNER JOIN dbo.kostkkk kkk ON kkk.KKk_Id = kks.KKk_Id
                        WHERE bus.WJ_Id = @WjId AND kkk.KKk_Sort = @KostArt)
                    + (SELECT COUNT(*)
                        FROM dbo.kostkpl kp
                            INNER JOIN dbo.kostkks kks ON kks.KKs_Id = kp.KKs_Id
                            INNER JOIN dbo.kostkkk kkk ON kkk.KKk_Id = kks.KKk_Id
                        WHERE kp.WJ_Id = @WjId AND kkk.KKk_Sort = @KostArt)";

        /// <summary>
        /// Loads the client's fiscal years (display "dd.MM.yyyy - dd.MM.yyyy" and whether it is a
        /// plan year, newest first) and its alternative plans (plan number and name) for the
        /// controlling tab. A list that cannot be loaded stays as it came (null), so the tab falls
        /// back to computed years or the fixed AP1..AP30; the error is logged.
        /// </summary>
        public static void TryLoadFilterData(Faktoren f, ref IList<Tuple<string, bool>> wjDisplays,
            ref IList<Tuple<int, string>> apData, int mandantNr)
        {
            if (f == null || mandantNr <= 0)
            {
                return;
            }

            try
            {
                string quelle = Factory_WK.Controlling_QuellVerbindung(f);
                wjDisplays = LadeWirtschaftsjahre(quelle, mandantNr, f.TimeoutInsert)
                    .Select(j => Tuple.Create(j.Anzeige, j.Planjahr))
                    .ToList();
                apData = LadeAlternativplaene(quelle, mandantNr, f.TimeoutInsert);
            }
            catch (Exception ex)
            {
                ErrorLogger.Log("Controlling-Filterdaten für Mandant " + mandantNr.ToString(CultureInfo.InvariantCulture)
                                + " konnten nicht geladen werden", ex);
            }
        }

        /// <summary>
        /// The client's fiscal years, newest first, each with its plan-year flag.
        /// </summary>
        internal static List<ControllingWerte.Wirtschaftsjahr> LadeWirtschaftsjahre(string quelle, int mandantNr, int timeout)
        {
            var jahre = new List<ControllingWerte.Wirtschaftsjahr>();
            using (var cnn = new SqlConnection(quelle))
            using (var cmd = new SqlCommand(QuellSqlWirtschaftsjahre, cnn))
            {
                cnn.Open();
                cmd.CommandTimeout = timeout;
                cmd.Parameters.Add("@Mandant", SqlDbType.Int).Value = mandantNr;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        jahre.Add(new ControllingWerte.Wirtschaftsjahr(
                            Convert.ToInt32(reader.GetValue(0), CultureInfo.InvariantCulture),
                            reader.GetDateTime(1),
                            reader.GetDateTime(2),
                            Convert.ToInt32(reader.GetValue(3), CultureInfo.InvariantCulture) == 1));
                    }
                }
            }

            return jahre;
        }

        /// <summary>
        /// The client's alternative plans: plan number (1..30) and name.
        /// </summary>
        internal static List<Tuple<int, string>> LadeAlternativplaene(string quelle, int mandantNr, int timeout)
        {
            var plaene = new List<Tuple<int, string>>();
            using (var cnn = new SqlConnection(quelle))
            using (var cmd = new SqlCommand(QuellSqlAlternativplaene, cnn))
            {
                cnn.Open();
                cmd.CommandTimeout = timeout;
                cmd.Parameters.Add("@Mandant", SqlDbType.Int).Value = mandantNr;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        plaene.Add(Tuple.Create(Convert.ToInt32(reader.GetValue(0), CultureInfo.InvariantCulture),
                            reader.IsDBNull(1) ? string.Empty : Convert.ToString(reader.GetValue(1), CultureInfo.InvariantCulture)));
                    }
                }
            }

            return plaene;
        }

        /// <summary>
        /// Number of cost postings and original-plan values for the given cost types in the given
        /// fiscal years of one client.
        /// </summary>
        internal static long ZaehleQuellzeilen(string quelle, IEnumerable<int> kostArten,
            IEnumerable<ControllingWerte.Wirtschaftsjahr> jahre, int timeout)
        {
            long summe = 0;
            using (var cnn = new SqlConnection(quelle))
            {
                cnn.Open();
                foreach (ControllingWerte.Wirtschaftsjahr wj in jahre)
                {
                    foreach (int kostArt in kostArten)
                    {
                        using (var cmd = new SqlCommand(QuellSqlZeilenzahl, cnn))
                        {
                            cmd.CommandTimeout = timeout;
                            cmd.Parameters.Add("@WjId", SqlDbType.Int).Value = wj.Id;
                            cmd.Parameters.Add("@KostArt", SqlDbType.Int).Value = kostArt;
                            summe += Convert.ToInt64(cmd.ExecuteScalar(), CultureInfo.InvariantCulture);
                        }
                    }
                }
            }

            return summe;
        }
    }
}
