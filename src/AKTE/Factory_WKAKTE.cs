/*
 * Connects the DataCube factory to an AKTE source database and loads clients and licence flags
 * from it. DatenbankVerbinden is the entry point: it sets ConnectionString and QuellDB, then
 * GetMandanten fills _Mandanten and List_AkteOrgIdName. Mandantenauswahl, MandantenAutoAktivAlle
 * and DictKanzMand all read _Mandanten, so they must run after it. Licence keys from the settings
 * table and the count from HasKanzlei then switch global flags on Statics. Every query opens its
 * own SqlConnection from ConnectionString and closes it before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;
using System.Data.SqlClient;


namespace TelroVo.DataCube.AKTE
{
    public class Factory_WKAKTE : Factory_WK
    {
        /// <summary>
        /// Set only in DatenbankVerbinden; every query here uses it, so that method must run before
        /// any of them.
        /// </summary>
        public string ConnectionString { get; private set; }

        /// <summary>
        /// Static and therefore shared by all instances, so the most recent DatenbankVerbinden call
        /// decides which database GetLizenzen queries.
        /// </summary>
        public static string QuellDB;

        public Factory_WKAKTE() : base()
        { }

        /// <summary>
        /// Filled by GetMandanten; if loading fails it is empty, and the lists and dictionary
        /// derived from it are empty too.
        /// </summary>
        public List<Mandant> _Mandanten;

        public override void DatenbankVerbinden(Faktoren faktoren, string overrideConnectionString = null)
        {
            Statics.Datacube_Lizenz_BBS_Entry = true;

            // An override connection string takes precedence, and the source database name is then
            // read from its Initial Catalog.
            if (!string.IsNullOrEmpty(overrideConnectionString))
            {
                ConnectionString = overrideConnectionString;

                System.Data.SqlClient.SqlConnectionStringBuilder connectionStringBuilder =
                    new System.Data.SqlClient.SqlConnectionStringBuilder(ConnectionString);
                QuellDB = connectionStringBuilder.InitialCatalog;
            }
            else
            {
                // Without an override, both the connection string and the database name come from
                // CConnectionStringBS.
                CConnectionStringBS me = new CConnectionStringBS();
                ConnectionString = me._ConnectionString;
                QuellDB = me._Database;
            }

            // The order matters here: GetMandanten has to fill _Mandanten before the three
            // builders below read it.
            GetMandanten(faktoren);
            List_Mandanten_Auswahl = Mandantenauswahl();
            List_Mandanten_Alle = MandantenAutoAktivAlle(true);
            List_Mandanten_Aktive = MandantenAutoAktivAlle(false);

            Dict_Kanzlei_Mandanten = DictKanzMand();

            // Both the stored keys and the looked-up names are lower-cased, so matching ignores
            // case. Select is lazy but runs over the list GetLizenzen has already filled, so each
            // Contains scans memory and does not query again.
            IEnumerable<string> lizenzen = GetLizenzen(QuellDB).Select(l => l.ToLower());

            Statics.Datacube_Lizenz_Standardvorlage = lizenzen.Contains("DataCubeBasis".ToLower());

            // The database-statistics licence has no key of its own and follows the basic licence.
            Statics.Datacube_Lizenz_Datenbankstatistik = Statics.Datacube_Lizenz_Standardvorlage;
            Statics.Datacube_Lizenz_JournalEntryTest = lizenzen.Contains("DataCubeJET".ToLower());

            // The Kanzlei flags are only ever switched on here; when HasKanzlei is false, the
            // existing Statics values stay as they are.
            if (HasKanzlei()) 
            {
                Statics.Datacube_Lizenz_Kanzlei = true;
                Statics.Has_Kanzlei = true;
                Statics.TAA = true;
                Statics.SME = false;

            }
        }

        public static string GetInstallationDirectory()
        {
            CConnectionStringBS me = new CConnectionStringBS();
            return me.GetInstallationDirectory();
        }

        private string Decode(string value)
        {
            // Null passes through as null; input that is not valid Base64 makes
            // Convert.FromBase64String throw FormatException.
            if (value == null)
            {
                return null;
            }
            var data = Convert.FromBase64String(value);
            return Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// Returns the sorted Ein_Schluessel values of the rows with Ein_Long = -1 in the
        /// Einstellungen table of database db. Any error is swallowed and gives an empty or partial
        /// list, which leaves the licence flags false.
        /// </summary>
        public IEnumerable<string> GetLizenzen(string db)
        {
            List<string> return_value = new List<string>();

            // Closing brackets are doubled and the name is wrapped in brackets, so a name
            // containing "]" still forms a single identifier.
            string db_name = string.IsNullOrEmpty(db) ? string.Empty : "[" + db.Replace("]", "]]") + "]";

            string sql = @"SELECT [Ein_Schluessel]
  FROM " + db_name + @".[dbo].[Einstellungen]
  where Ein_Long=-1
  order by 1
";
            try
            {
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    cnn.Open();
                    // CommandTimeout 0 makes the command wait without limit.
                    using (var cmd = new SqlCommand(sql, cnn) { CommandType = System.Data.CommandType.Text, CommandTimeout = 0 })
                    {
                        using (var sqlDataReader = cmd.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                return_value.Add(sqlDataReader.GetString(0));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {

            }

            return return_value;
        }

        /// <summary>
        /// Counts the rows in tInstArt whose id is in the fixed list and whose dbIALizenz is -1;
        /// any count above zero gives true. Errors are swallowed and give false.
        /// </summary>
        public bool HasKanzlei() 
        {
            int has_lizenzen = 0;

            string sql = @"
select count(*) as anzahl
from tInstArt 
where dbIALizenz=-1
and idIA in (1, 2, 16, 512, 16777216, 33554432, 67108864)
;
";
            try
            {
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    cnn.Open();
                    using (var cmd = new SqlCommand(sql, cnn) { CommandType = System.Data.CommandType.Text, CommandTimeout = 0 })
                    {
                        using (var sqlDataReader = cmd.ExecuteReader())
                        {
                            // count(*) returns exactly one row, so the loop just keeps that value.
                            while (sqlDataReader.Read())
                            {
                                has_lizenzen = sqlDataReader.GetInt32(0);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {

            }

            return has_lizenzen>0;
        }


        #region Mandanten

        /// <summary>
        /// Loads clients that are not in the recycle bin, are not Kanzlei records and have a
        /// positive number, ordered by number. Name1 comes from the OUTER APPLY: one Personalie
        /// name linked to a Mandant_Zeit row marked as the current year, or an empty string when
        /// there is none. IstAktiv is 1 when ddManBis is null.
        /// </summary>
        internal void GetMandanten(Faktoren faktoren)
        {
           
            string sql = @"SELECT m.idPerson
                    , m.dlNr
                    , isnull(m.dsKurzname,'')
                    , isnull(plz.Pl_Bezeichnung,'') AS Name1
                    , isnull(m.dsRechtsform,'') AS Name2
                    , case when m.ddManBis is null then 1 else 0 end AS IstAktiv
                    , isnull(m.dsZustKanzleiKurzname,'') AS KanzleiKurzName
                    , m.flZustKanzlei AS KanzleiId
                FROM dbo.tTempMandantenBrowser m 
                OUTER APPLY (
                    SELECT TOP 1 pl.Pl_Bezeichnung
                    FROM dbo.Personalie pl
                    INNER JOIN dbo.Mandant_Zeit mz ON mz.Pl_Id = pl.Pl_Id
                    WHERE pl.Ps_Id = m.idPerson AND mz.dbCurrentYear = -1
                ) plz
                WHERE m.diPapierkorb = 0 
                    AND m.dbKanzlei = 0 
                    AND m.dlNr > 0 
                ORDER BY m.dlNr";

            

            _Mandanten = new List<Mandant>();

            try
            {
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    cnn.Open();
                    using (var cmd = new SqlCommand(sql, cnn) { CommandType = System.Data.CommandType.Text, CommandTimeout = 90 })
                    {
                        using (var sqlDataReader = cmd.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                // The reader ordinals must match the column order of the SELECT
                                // above.
                                Mandant mandant = new Mandant
                                {
                                    Id = sqlDataReader.GetInt32(0),
                                    Nummer = sqlDataReader.GetInt32(1),
                                    KurzName = sqlDataReader.GetString(2),
                                    Name1 = sqlDataReader.GetString(3),
                                    Name2 = sqlDataReader.GetString(4),
                                    IstAktiv = sqlDataReader.GetInt32(5),
                                    KanzleiKurzName = sqlDataReader.GetString(6),
                                    KanzleiId = sqlDataReader.GetInt32(7)
                                };
                                _Mandanten.Add(mandant);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // On any failure the partly filled list is cleared, so callers see either every
                // client or none.
                ErrorLogger.Log("Fehler:" + exc.Message);
                _Mandanten.Clear();
            }

            // The second query collects the distinct responsible-Kanzlei short names of clients
            // with a non-empty short name; only the name column at ordinal 1 is read.
            sql = @"SELECT DISTINCT dbo.SYS_ConvertIntToUniqueidentifier(0) AS OrgId, dsZustKanzleiKurzname AS OrgIdName FROM dbo.tTempMandantenBrowser WHERE diPapierkorb = 0 AND dlNr > 0 AND dbKanzlei = 0 AND ISNULL(dsKurzname, '') <> ''";

            // Recreated before the query runs; on failure it stays empty or partial, and the error
            // is only logged.
            List_AkteOrgIdName = new List<string>();

            try
            {
                using (SqlConnection cnn = new SqlConnection(ConnectionString))
                {
                    cnn.Open();
                    using (var cmd = new SqlCommand(sql, cnn) { CommandType = System.Data.CommandType.Text, CommandTimeout = 90 })
                    {
                        using (var sqlDataReader = cmd.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                List_AkteOrgIdName.Add(sqlDataReader.GetString(1));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.Log("Fehler:" + exc.Message);
            }


        }

        /// <summary>
        /// Builds one display line per client with fields joined by " ; ", e.g. number 12, short
        /// name "ABC " and name "Muster " give "12 ; ABC ; Muster ; ...". The texts are
        /// right-trimmed and the field order is fixed.
        /// </summary>
        internal List<string> Mandantenauswahl()
        {
            List<string> return_value = new List<string>();

            foreach (var mandant in _Mandanten)
            {
                return_value.Add(string.Format("{0} ; {1} ; {2} ; {3} ; {4} ; {5} ; {6}",
                    mandant.Nummer, mandant.KurzName.TrimEnd(), mandant.Name1.TrimEnd(), mandant.Name2.TrimEnd(),
                    mandant.IstAktiv, mandant.KanzleiKurzName.TrimEnd(), mandant.KanzleiId
                    ));
            }
            return return_value;
        }

        /// <summary>
        /// When alle is true it returns every client number, otherwise only clients with IstAktiv
        /// 1; order follows _Mandanten, i.e. ascending by number.
        /// </summary>
        internal List<int> MandantenAutoAktivAlle(bool alle)
        {
            List<int> return_value = new List<int>();

            foreach (var mandant in _Mandanten)
            {
                if (!alle && mandant.IstAktiv == 1)
                {
                    return_value.Add(mandant.Nummer);
                }
                if (alle)
                {
                    return_value.Add(mandant.Nummer);
                }
            }
            return return_value;
        }

        /// <summary>
        /// Maps each short name to its client number; if a short name occurs twice, the first
        /// entry, which has the lower number, wins. Short names are used here without trimming,
        /// unlike in Mandantenauswahl.
        /// </summary>
        internal Dictionary<string, long> DictKanzMand()
        {
            Dictionary<string, long> return_value = new Dictionary<string, long>();

            foreach (var mandant in _Mandanten)
            {
                if (!return_value.ContainsKey(mandant.KurzName))
                {
                    return_value.Add(mandant.KurzName, (long)mandant.Nummer);
                }
            }
            return return_value;
        }
        #endregion
    }

    /// <summary>
    /// Holds one row from GetMandanten; IstAktiv is 1 for an active client and 0 otherwise.
    /// </summary>
    public class Mandant
    {
        public int Id { get; set; }
        public int Nummer { get; set; }
        public string KurzName { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public int IstAktiv { get; set; }
        public string KanzleiKurzName { get; set; }
        public int KanzleiId { get; set; }
    }
}
