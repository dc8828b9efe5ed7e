using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube.WkSoftware
{
    /// <summary>
    /// Reads the accounting system's source database and writes the DataCube tables of the
    /// standard edition. DatenbankVerbinden connects and loads the client lists; the Get_* steps
    /// each fill one DataCube table for the client (faktoren.MandantNummer) and fiscal year
    /// (faktoren.JahrVon/JahrBis) the run is at. Steps whose statement exists in Konstanten_SQL run
    /// it unchanged on the source connection, so the source and the DataCube database must be on
    /// the same server; the other steps read the source into a DataTable and bulk copy it into
    /// the DataCube. AKTE.Factory_WKAKTE overrides DatenbankVerbinden and fills the lists itself.
    /// </summary>
    public partial class Factory_WK
    {
        #region Properties

        /// <summary>
        /// True for the DORRINEX installation. Only then the list of firm short names
        /// (List_AkteOrgIdName) stays empty, because the old main window reads it only for AKTE/SBS.
        /// </summary>
        public bool IsDorrinex { get; private set; }

        /// <summary>
        /// Connection string of the source database, set by DatenbankVerbinden. Every step opens its
        /// own connection with it.
        /// </summary>
        protected string QuellConnectionString { get; set; }

        /// <summary>
        /// OrgId of the source installation as the export statements write it
        /// (dbo.SYS_ConvertIntToUniqueidentifier(0)); empty until DatenbankVerbinden has read it.
        /// </summary>
        public string OrgId { get; protected set; } = string.Empty;

        /// <summary>
        /// One record per client: "nr ; short name ; name ; name 2 ; active" (active is 1 or 0).
        /// FormWkMandanten splits the records on ';'.
        /// </summary>
        public List<string> List_Mandanten_Auswahl { get; set; } = new List<string>();

        /// <summary>
        /// Numbers of all clients, ascending.
        /// </summary>
        public List<int> List_Mandanten_Alle { get; set; } = new List<int>();

        /// <summary>
        /// Numbers of the active clients (no mandate end date), ascending.
        /// </summary>
        public List<int> List_Mandanten_Aktive { get; set; } = new List<int>();

        /// <summary>
        /// Client short name to client number; the first client wins for a repeated short name.
        /// </summary>
        public Dictionary<string, long> Dict_Kanzlei_Mandanten { get; set; } = new Dictionary<string, long>();

        /// <summary>
        /// Short names of the responsible firms (AKTE/SBS); stays empty for DORRINEX.
        /// </summary>
        public List<string> List_AkteOrgIdName { get; set; } = new List<string>();

        /// <summary>
        /// Fiscal years of the client last passed to WirtschaftsJahreMandant, newest first, each as
        /// "start - end" in the current culture's short date format. The callers split an entry on
        /// '-' and parse both halves with DateTime.Parse in the same culture.
        /// </summary>
        public List<string> Liste_Wirtschaftsjahre_String { get; } = new List<string>();

        /// <summary>
        /// Fiscal-year ids (WjId as the DataCube tables hold it, e.g.
        /// "Kanzlei_10001_01.01.2024-31.12.2024") whose rows the update run clears before it writes
        /// them again. Filled by Clear_ID_WirtschaftsJahreMandant.
        /// </summary>
        public List<string> Liste_Jahre_ID { get; } = new List<string>();

        /// <summary>
        /// Fiscal-year ids as in Liste_Jahre_ID, for the settled items, which are exported only for
        /// AnzahlVorjahre_Ausgezifferte prior years.
        /// </summary>
        public List<string> Liste_Jahre_Ausgezifferte { get; } = new List<string>();

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Standard edition (DORRINEX).
        /// </summary>
        public Factory_WK() : this(true)
        {
        }

        public Factory_WK(bool isDorrinex)
        {
            IsDorrinex = isDorrinex;
        }

        #endregion Constructor

        #region Verbindung und Mandanten

        /// <summary>
        /// Connects to the source database and loads the client lists. The connection string is
        /// overrideConnectionString when given, otherwise the profile's SQL server and login with
        /// the DORRINEX database chosen in the profile (faktoren.DorrinexDB_Beschreibung, one of
        /// Statics.List_MultiDb), or "dbkanz" in a single-database installation. A failure is
        /// logged and leaves the lists empty, which the main window reports.
        /// </summary>
        public virtual void DatenbankVerbinden(Faktoren faktoren, string overrideConnectionString = null)
        {
            if (!string.IsNullOrEmpty(overrideConnectionString))
            {
                QuellConnectionString = overrideConnectionString;
            }
            else
            {
                QuellConnectionString = Sql_Helper.BuildConnectionString(
                    Profile.Base64Decode(faktoren.SqlServer),
                    QuellDatenbank(faktoren),
                    Profile.Base64Decode(faktoren.SqlUser),
                    Profile.Base64Decode(faktoren.SqlPassword));
            }

            if (Statics.TimeoutConnect > 0)
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(QuellConnectionString)
                {
                    ConnectTimeout = Statics.TimeoutConnect
                };
                QuellConnectionString = builder.ConnectionString;
            }

            List<string> auswahl = new List<string>();
            List<int> alle = new List<int>();
            List<int> aktive = new List<int>();
            Dictionary<string, long> kanzleiMandanten = new Dictionary<string, long>();
            List<string> orgIdNamen = new List<string>();

            string sql = @"SELECT m.dlNr
                    , ISNULL(m.dsKurzname, '')
                    , ISNULL(plz.Pl_Bezeichnung, '') AS Name1
                    , ISNULL(m.dsRechtsform, '') AS Name2
                    , CASE WHEN m.ddManBis IS NULL THEN 1 ELSE 0 END AS IstAktiv
                    , ISNULL(m.dsZustKanzleiKurzname, '') AS KanzleiKurzName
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

            try
            {
                using (SqlConnection cnn = new SqlConnection(QuellConnectionString))
                {
                    cnn.Open();
                    using (SqlCommand cmd = new SqlCommand(sql, cnn) { CommandType = CommandType.Text, CommandTimeout = Statics.TimeoutInsert })
                    {
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int nummer = reader.GetInt32(0);
                                string kurzName = reader.GetString(1).TrimEnd();
                                int istAktiv = reader.GetInt32(4);
                                string kanzlei = reader.GetString(5).TrimEnd();

                                auswahl.Add(string.Format("{0} ; {1} ; {2} ; {3} ; {4}",
                                    nummer, kurzName, reader.GetString(2).TrimEnd(), reader.GetString(3).TrimEnd(), istAktiv));
                                alle.Add(nummer);
                                if (istAktiv == 1)
                                {
                                    aktive.Add(nummer);
                                }
                                if (!kanzleiMandanten.ContainsKey(kurzName))
                                {
                                    kanzleiMandanten.Add(kurzName, nummer);
                                }
                                if (!IsDorrinex && !string.IsNullOrEmpty(kanzlei) && !orgIdNamen.Contains(kanzlei))
                                {
                                    orgIdNamen.Add(kanzlei);
                                }
                            }
                        }
                    }

                    using (SqlCommand cmd = new SqlCommand("SELECT CAST(dbo.SYS_ConvertIntToUniqueidentifier(0) AS NVARCHAR(36))", cnn) { CommandTimeout = Statics.TimeoutInsert })
                    {
                        object orgId = cmd.ExecuteScalar();
                        OrgId = orgId == null || orgId == DBNull.Value ? string.Empty : orgId.ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.Log("Factory_WK.DatenbankVerbinden: Verbindung zur Quelldatenbank fehlgeschlagen: ", exc);
                auswahl.Clear();
                alle.Clear();
                aktive.Clear();
                kanzleiMandanten.Clear();
                orgIdNamen.Clear();
            }

            List_Mandanten_Auswahl = auswahl;
            List_Mandanten_Alle = alle;
            List_Mandanten_Aktive = aktive;
            Dict_Kanzlei_Mandanten = kanzleiMandanten;
            List_AkteOrgIdName = orgIdNamen;
        }

        /// <summary>
        /// Releases the pooled connections to the source database and forgets its connection
        /// string; the next run needs DatenbankVerbinden again.
        /// </summary>
        public void DatenbankTrennen()
        {
            if (!string.IsNullOrEmpty(QuellConnectionString))
            {
                using (SqlConnection cnn = new SqlConnection(QuellConnectionString))
                {
                    SqlConnection.ClearPool(cnn);
                }
            }
            QuellConnectionString = null;
        }

        /// <summary>
        /// The DORRINEX database of the profile: its description when it names an entry of
        /// Statics.List_MultiDb, otherwise the only entry, otherwise "dbkanz".
        /// </summary>
        private static string QuellDatenbank(Faktoren faktoren)
        {
            string einzige = null;
            int anzahl = 0;
            foreach (DbCfg dbCfg in Statics.List_MultiDb)
            {
                if (!string.IsNullOrEmpty(faktoren.DorrinexDB_Beschreibung) && dbCfg.Beschreibung == faktoren.DorrinexDB_Beschreibung)
                {
                    return dbCfg.Beschreibung;
                }
                einzige = dbCfg.Beschreibung;
                anzahl++;
            }
            return anzahl == 1 && !string.IsNullOrEmpty(einzige) ? einzige : "dbkanz";
        }

        #endregion Verbindung und Mandanten

        #region Wirtschaftsjahre

        /// <summary>
        /// Appends the fiscal years of client faktoren.MandantNummer to Liste_Wirtschaftsjahre_String,
        /// newest first. The callers clear the list before each client.
        /// </summary>
        public void WirtschaftsJahreMandant(Faktoren faktoren)
        {
            foreach (WirtschaftsjahrQuelle wj in LeseWirtschaftsjahre(faktoren.MandantNummer))
            {
                Liste_Wirtschaftsjahre_String.Add(wj.Von.ToShortDateString() + " - " + wj.Bis.ToShortDateString());
            }
        }

        /// <summary>
        /// Adds the ids of the fiscal years the run will write again for one client: the newest
        /// AnzahlVorjahre + 1 years to Liste_Jahre_ID and the newest AnzahlVorjahre_Ausgezifferte +
        /// 1 years to Liste_Jahre_Ausgezifferte, in both cases only years starting in AlterWjMax or
        /// later, as the ledger steps skip the older ones. The id is the WjId the export statements
        /// build: firm short name, client number and the fiscal year as dd.MM.yyyy-dd.MM.yyyy.
        /// </summary>
        public void Clear_ID_WirtschaftsJahreMandant(Faktoren faktoren, int mandantNummer)
        {
            List<WirtschaftsjahrQuelle> jahre = LeseWirtschaftsjahre(mandantNummer);
            for (int i = 0; i < jahre.Count; i++)
            {
                WirtschaftsjahrQuelle wj = jahre[i];
                if (wj.Von.Year < faktoren.AlterWjMax)
                {
                    continue;
                }

                string wjId = wj.Kanzlei + "_" + mandantNummer.ToString(CultureInfo.InvariantCulture) + "_"
                    + wj.Von.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture) + "-"
                    + wj.Bis.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);

                if (i <= faktoren.AnzahlVorjahre && !Liste_Jahre_ID.Contains(wjId))
                {
                    Liste_Jahre_ID.Add(wjId);
                }
                if (i <= faktoren.AnzahlVorjahre_Ausgezifferte && !Liste_Jahre_Ausgezifferte.Contains(wjId))
                {
                    Liste_Jahre_Ausgezifferte.Add(wjId);
                }
            }
        }

        private sealed class WirtschaftsjahrQuelle
        {
            public string Kanzlei;
            public DateTime Von;
            public DateTime Bis;
        }

        /// <summary>
        /// Fiscal years (type 1) of one client, newest first, read the way the export statements
        /// select them (not deleted, no firm record).
        /// </summary>
        private List<WirtschaftsjahrQuelle> LeseWirtschaftsjahre(int mandantNummer)
        {
            List<WirtschaftsjahrQuelle> jahre = new List<WirtschaftsjahrQuelle>();
            string sql = @"SELECT ISNULL(m.dsZustKanzleiKurzname, ''), zt.Zt_Von, zt.Zt_Bis
                FROM dbo.Person_Wirtschaftsjahr wj
                    INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = wj.PS_Id
                WHERE m.dlNr = @MandantNr
                    AND m.diPapierkorb = 0
                    AND m.dbKanzlei = 0
                    AND wj.dlWJTyp = 1
                ORDER BY zt.Zt_Von DESC";
            try
            {
                using (SqlConnection cnn = new SqlConnection(QuellConnectionString))
                {
                    cnn.Open();
                    using (SqlCommand cmd = new SqlCommand(sql, cnn) { CommandType = CommandType.Text, CommandTimeout = Statics.TimeoutInsert })
                    {
                        cmd.Parameters.Add("@MandantNr", SqlDbType.Int).Value = mandantNummer;
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                jahre.Add(new WirtschaftsjahrQuelle
                                {
                                    Kanzlei = reader.GetString(0).TrimEnd(),
                                    Von = reader.GetDateTime(1).Date,
                                    Bis = reader.GetDateTime(2).Date
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.Log("Factory_WK: Wirtschaftsjahre von Mandant " + mandantNummer + " konnten nicht gelesen werden: ", exc);
            }
            return jahre;
        }

        #endregion Wirtschaftsjahre

        #region Stammdaten

        /// <summary>
        /// Client master row (StammMandant). Its Has_* flags look at the fiscal years from
        /// AlterWjMax to the year the run is at.
        /// </summary>
        public void Get_Mandantenstamm(Faktoren faktoren)
        {
            SQLAusfuehren(Konstanten_SQL.StammMandanten_SQL, faktoren, faktoren.AlterWjMax, faktoren.JahrVon.Year, 0, 0, "StammMandant");
        }

        public void Get_Wirtschaftsjahre(Faktoren faktoren)
        {
            SQLAusfuehren(Konstanten_SQL.Wirtschaftsjahre_SQL, faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 0, 0, "Wirtschaftsjahre");
        }

        /// <summary>
        /// Tax keys used by the client's bookings in the fiscal year, with their rate (SteuerSL).
        /// </summary>
        public void Get_Steuerschluessel(Faktoren faktoren)
        {
            string sql = @"SELECT DISTINCT
                    mwj.OrgIdName
                    , mwj.MandantId
                    , mwj.MandantId + '_' + mwj.Wirtschaftsjahr AS WjId
                    , mwj.dlNr AS Mandant
                    , mwj.Wirtschaftsjahr
                    , mwj.WJVon AS WirtschaftsjahrAnfang
                    , GETDATE() AS Exportdatum
                    , CAST(ssl.StSchl_Nr AS NVARCHAR(20)) AS STEUERSL
                    , ssl.StSchl_Bezeichnung AS BEZEICHNUNG
                    , ss.StSatz_Prozent AS STEUERSATZ
                FROM dbo.Buchungssatz bus
                    INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon, @MandantNrBis, @WJJahrVon, @WJJahrBis, @Standort) mwj ON mwj.WJ_Id = bus.WJ_Id
                    INNER JOIN dbo.Steuersatz ss ON ss.StSatz_ID = bus.StSatz_Id_Soll OR ss.StSatz_ID = bus.StSatz_Id_Haben
                    INNER JOIN dbo.tSteuerSchluessel ssl ON ssl.StSchl_Id = ss.StSchl_ID";
            LesenUndSchreiben(sql, faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 0, "SteuerSL");
        }

        /// <summary>
        /// The client's payment terms (key, cash discounts, net days), one set per fiscal year
        /// (Zahlungskonditionen).
        /// </summary>
        public void Get_Zahlungskonditionen(Faktoren faktoren)
        {
            string sql = @"SELECT
                    mwj.OrgIdName
                    , mwj.MandantId
                    , mwj.MandantId + '_' + mwj.Wirtschaftsjahr AS WjId
                    , mwj.dlNr AS Mandant
                    , mwj.Wirtschaftsjahr
                    , mwj.WJVon AS WirtschaftsjahrAnfang
                    , GETDATE() AS Exportdatum
                    , CAST(zb.dlZahlSL AS NVARCHAR(20)) AS ZAHLSL
                    , zb.dsBezeichnung AS BEZEICHNUNG
                    , zb.dlSkontoTage1 AS SKONTOTAGE1
                    , zb.dcSkontoProzent1 AS SKONTOPROZENT1
                    , zb.dlSkontoTage2 AS SKONTOTAGE2
                    , zb.dcSkontoProzent2 AS SKONTOPROZENT2
                    , zb.dlNettoTage AS NETTOTAGE
                FROM dbo.tZahlungsbedingung zb
                    INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon, @MandantNrBis, @WJJahrVon, @WJJahrBis, @Standort) mwj ON mwj.idPerson = zb.flIdPs";
            LesenUndSchreiben(sql, faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 0, "Zahlungskonditionen");
        }

        /// <summary>
        /// Debtor master data (StammDebitoren), with the customer list of the source. Returns
        /// null: the rows go straight from the source into the DataCube.
        /// </summary>
        public DataTable Get_Debitoren(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.KundeLieferant(AktedatenInDataCube.Kontoart(Konstanten_SQL.StammDebKred_SQL, 1), 1), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 1, 0, "StammDebitoren");
            return null;
        }

        /// <summary>
        /// Creditor master data (StammKreditoren), with the supplier list of the source. Returns
        /// null like Get_Debitoren.
        /// </summary>
        public DataTable Get_Kreditoren(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.KundeLieferant(AktedatenInDataCube.Kontoart(Konstanten_SQL.StammDebKred_SQL, 2), 2), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 2, 0, "StammKreditoren");
            return null;
        }

        /// <summary>
        /// General ledger accounts (StammSachkonten). Returns null like Get_Debitoren.
        /// </summary>
        public DataTable Get_Sachkonten(Faktoren faktoren)
        {
            SQLAusfuehren(Konstanten_SQL.Sachkonten_SQL, faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 0, 0, "StammSachkonten");
            return null;
        }

        /// <summary>
        /// Sub-accounts with their monthly balances (StammUnterkonten). Returns null like
        /// Get_Debitoren.
        /// </summary>
        public DataTable Get_Unterkonten(Faktoren faktoren)
        {
            SQLAusfuehren(Konstanten_SQL.StammUK_SQL, faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 0, 0, "StammUnterkonten");
            return null;
        }

        #endregion Stammdaten

        #region Kontenblätter, Salden, Posten

        // Ledgers, balances and open or settled items of the fiscal year the run is at, each with
        // its Konstanten_SQL statement; they return null like Get_Debitoren.

        public DataTable Get_Konten_Debitoren(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.Kontoart(KontoBlattSql(faktoren), 1), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 1, 0, "KontenblattDebitoren");
            return null;
        }

        public DataTable Get_Konten_Kreditoren(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.Kontoart(KontoBlattSql(faktoren), 2), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 2, 0, "KontenblattKreditoren");
            return null;
        }

        public DataTable Get_Konten_Sachkonten(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.Kontoart(KontoBlattSql(faktoren), 0), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 0, 0, "KontenblattSachkonten");
            return null;
        }

        public DataTable Get_SaldenlisteDebitoren(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.Kontoart(Konstanten_SQL.Salden_SQL, 1), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 1, 0, "SaldenDebitoren");
            return null;
        }

        public DataTable Get_SaldenlisteKreditoren(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.Kontoart(Konstanten_SQL.Salden_SQL, 2), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 2, 0, "SaldenKreditoren");
            return null;
        }

        public DataTable Get_SaldenlisteSachkonten(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.Kontoart(Konstanten_SQL.Salden_SQL, 0), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 0, 0, "SaldenSachkonten");
            return null;
        }

        public DataTable Get_Op_Debitoren(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.Kontoart(AktedatenInDataCube.OPAusgl(Konstanten_SQL.OffenePosten_SQL, 1), 1), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 1, 1, "OffenePostenDebitoren");
            return null;
        }

        public DataTable Get_Op_Kreditoren(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.Kontoart(AktedatenInDataCube.OPAusgl(Konstanten_SQL.OffenePosten_SQL, 1), 2), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 2, 1, "OffenePostenKreditoren");
            return null;
        }

        public DataTable Get_Ausgezifferte_Debitoren(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.Kontoart(AktedatenInDataCube.OPAusgl(Konstanten_SQL.OffenePosten_SQL, 0), 1), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 1, 0, "AusgeziffertePostenDebitoren");
            return null;
        }

        public DataTable Get_Ausgezifferte_Kreditoren(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.Kontoart(AktedatenInDataCube.OPAusgl(Konstanten_SQL.OffenePosten_SQL, 0), 2), faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 2, 0, "AusgeziffertePostenKreditoren");
            return null;
        }

        /// <summary>
        /// Balance sheet and profit-and-loss figures of the fiscal year (BilanzGuv), one row per
        /// general ledger account: Position is the account number, Ebene 1 the balance sheet and
        /// 2 the profit and loss accounts (marked as expense or revenue), Betrag the balance (debit
        /// minus credit) and BetragVorjahr the balance of the same account number in the client's
        /// fiscal year that starts one year earlier.
        /// </summary>
        public DataTable Get_Report_Bilanz(Faktoren faktoren)
        {
            string sql = @"SELECT
                    mwj.OrgIdName
                    , mwj.MandantId
                    , mwj.MandantId + '_' + mwj.Wirtschaftsjahr AS WjId
                    , mwj.dlNr AS Mandant
                    , mwj.Wirtschaftsjahr
                    , mwj.WJVon AS WirtschaftsjahrAnfang
                    , GETDATE() AS Exportdatum
                    , CAST(sk.Sk_Nr AS NVARCHAR(9)) AS Position
                    , ISNULL(sk.Sk_Bezeichnung, rk.Rk_Bezeichnung) AS Bezeichnung
                    , CASE WHEN ISNULL(ISNULL(sk.Sk_Aufwand_Ertrag, rk.Rk_Aufwand_Ertrag), 0) <> 0 THEN 2 ELSE 1 END AS Ebene
                    , SUM(CASE WHEN bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE -1 * bu.Bu_EuroBetrag END) AS Betrag
                    , (SELECT SUM(CASE WHEN vbu.Bu_Haben = 0 THEN vbu.Bu_EuroBetrag ELSE -1 * vbu.Bu_EuroBetrag END)
                        FROM dbo.Buchung vbu
                            INNER JOIN dbo.Buchungssatz vbus ON vbus.Bus_Id = vbu.Bus_Id
                            INNER JOIN dbo.Stammkonto vsk ON vsk.Sk_Id = vbu.Sk_Id_Konto
                            INNER JOIN dbo.Person_Wirtschaftsjahr vwj ON vwj.WJ_Id = vbus.WJ_Id
                            INNER JOIN dbo.Zeitraum vzt ON vzt.Zt_Id = vwj.Zt_Id
                        WHERE vwj.PS_Id = mwj.idPerson
                            AND vwj.dlWJTyp = 1
                            AND YEAR(vzt.Zt_Von) = YEAR(mwj.WJVon) - 1
                            AND vsk.Sk_Nr = sk.Sk_Nr) AS BetragVorjahr
                FROM dbo.Buchung bu
                    INNER JOIN dbo.Buchungssatz bus ON bus.Bus_Id = bu.Bus_Id
                    INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = bu.Sk_Id_Konto
                    INNER JOIN dbo.Rahmenkonto rk ON rk.Rk_Id = sk.Rk_Id
                    INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon, @MandantNrBis, @WJJahrVon, @WJJahrBis, @Standort) mwj ON mwj.WJ_Id = bus.WJ_Id
                WHERE ISNULL(sk.Sk_Art, rk.Rk_Art) = 0
                GROUP BY mwj.OrgIdName, mwj.MandantId, mwj.Wirtschaftsjahr, mwj.dlNr, mwj.WJVon, mwj.idPerson, sk.Sk_Nr,
                    ISNULL(sk.Sk_Bezeichnung, rk.Rk_Bezeichnung), ISNULL(ISNULL(sk.Sk_Aufwand_Ertrag, rk.Rk_Aufwand_Ertrag), 0)";
            return LesenUndSchreiben(sql, faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 0, "BilanzGuv");
        }

        #endregion Kontenblätter, Salden, Posten

        #region Kostenrechnung

        /// <summary>
        /// Cost centres (StammKost1) of the client; also marks the client master with Has_Kost1.
        /// Returns null like Get_Debitoren.
        /// </summary>
        public DataTable Get_Kost1_Stamm(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.StammKost(Konstanten_SQL.Kost_SQL, 1), faktoren, faktoren.AlterWjMax, faktoren.JahrVon.Year, 1, 0, "StammKost1");
            return null;
        }

        /// <summary>
        /// Cost objects (StammKost2) of the client; also marks the client master with Has_Kost2.
        /// Returns null like Get_Debitoren.
        /// </summary>
        public DataTable Get_Kost2_Stamm(Faktoren faktoren)
        {
            SQLAusfuehren(AktedatenInDataCube.StammKost(Konstanten_SQL.Kost_SQL, 2), faktoren, faktoren.AlterWjMax, faktoren.JahrVon.Year, 2, 0, "StammKost2");
            return null;
        }

        // Cost-centre movements and plans of the fiscal year the run is at, read from the source
        // and bulk copied; they return the rows written.

        public DataTable Get_Kost1_Bewegung(Faktoren faktoren)
        {
            return LesenUndSchreiben(KostBewegung_SQL, faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 1, "Kost1Bewegung");
        }

        public DataTable Get_Kost2_Bewegung(Faktoren faktoren)
        {
            return LesenUndSchreiben(KostBewegung_SQL, faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 2, "Kost2Bewegung");
        }

        public DataTable Get_Kost1_Plan(Faktoren faktoren)
        {
            return LesenUndSchreiben(KostPlan_SQL, faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 1, "Kost1Plan");
        }

        public DataTable Get_Kost2_Plan(Faktoren faktoren)
        {
            return LesenUndSchreiben(KostPlan_SQL, faktoren, JahrDesLaufs(faktoren), JahrDesLaufs(faktoren), 2, "Kost2Plan");
        }

        /// <summary>
        /// Cost-centre rows of the bookings of one fiscal year, debit positive and credit
        /// negative; @Art is the cost kind (1 = Kost1 cost centre, 2 = Kost2 cost object). KostId
        /// matches StammKost[Art].KostId.
        /// </summary>
        private const string KostBewegung_SQL = @"SELECT
                    mwj.OrgIdName
                    , mwj.MandantId
                    , mwj.MandantId + '_' + mwj.Wirtschaftsjahr AS WjId
                    , mwj.dlNr AS Mandant
                    , mwj.Wirtschaftsjahr
                    , mwj.WJVon AS WirtschaftsjahrAnfang
                    , GETDATE() AS Exportdatum
                    , mwj.MandantId + '_' + CAST(kks.KKs_Id AS NVARCHAR(9)) AS KostId
                    , CAST(CONVERT(INT, kks.KKs_Nr) AS NVARCHAR(9)) AS Nummer
                    , sk.Sk_Nr AS KONTO
                    , skg.Sk_Nr AS GEGENKONTO
                    , bus.Bus_Datum_Beleg AS BELEGDATUM
                    , YEAR(bus.Bus_Datum_Beleg) AS BELEGDATUM_Jahr
                    , MONTH(bus.Bus_Datum_Beleg) AS BELEGDATUM_Monat
                    , DAY(bus.Bus_Datum_Beleg) AS BELEGDATUM_Tag
                    , bus.Bus_Beleg1 AS BELEGNR
                    , bus.Bus_Text AS BUCHUNGSTEXT
                    , CASE WHEN kb.KBu_Haben = 0 THEN kb.KBu_Euro ELSE -1 * kb.KBu_Euro END AS BETRAG
                    , CAST(bus.Bus_Monat AS NVARCHAR(2)) + '.' + CAST(YEAR(mwj.WJBis) AS NVARCHAR(4)) AS Periode
                FROM dbo.kostkbu kb
                    INNER JOIN dbo.Buchung bu ON bu.Bu_Id = kb.Bu_Id
                    INNER JOIN dbo.Buchungssatz bus ON bus.Bus_Id = bu.Bus_Id
                    INNER JOIN dbo.kostkks kks ON kks.KKs_Id = kb.KKs_IdSoll
                    INNER JOIN dbo.kostkkk kkk ON kkk.KKk_Id = kks.KKk_Id
                    INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = bu.Sk_Id_Konto
                    INNER JOIN dbo.Stammkonto skg ON skg.Sk_Id = bu.Sk_Id_GegenKonto
                    INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon, @MandantNrBis, @WJJahrVon, @WJJahrBis, @Standort) mwj ON mwj.WJ_Id = bus.WJ_Id
                WHERE kkk.KKk_Sort = @Art";

        /// <summary>
        /// Planned amounts per cost centre, account and month of one fiscal year; Jahr is the year
        /// the fiscal year ends in. @Art as in KostBewegung_SQL.
        /// </summary>
        private const string KostPlan_SQL = @"SELECT
                    mwj.OrgIdName
                    , mwj.MandantId
                    , mwj.MandantId + '_' + mwj.Wirtschaftsjahr AS WjId
                    , mwj.dlNr AS Mandant
                    , mwj.Wirtschaftsjahr
                    , mwj.WJVon AS WirtschaftsjahrAnfang
                    , GETDATE() AS Exportdatum
                    , mwj.MandantId + '_' + CAST(kks.KKs_Id AS NVARCHAR(9)) AS KostId
                    , CAST(CONVERT(INT, kks.KKs_Nr) AS NVARCHAR(9)) AS Nummer
                    , sk.Sk_Nr AS KONTO
                    , YEAR(mwj.WJBis) AS Jahr
                    , kp.KPl_Monat AS Monat
                    , kp.KPl_Euro AS PLANWERT
                FROM dbo.kostkpl kp
                    INNER JOIN dbo.kostkks kks ON kks.KKs_Id = kp.KKs_Id
                    INNER JOIN dbo.kostkkk kkk ON kkk.KKk_Id = kks.KKk_Id
                    INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = kp.Sk_Id
                    INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon, @MandantNrBis, @WJJahrVon, @WJJahrBis, @Standort) mwj ON mwj.WJ_Id = kp.WJ_Id
                WHERE kkk.KKk_Sort = @Art";

        #endregion Kostenrechnung

        #region Lohn

        /// <summary>
        /// Employees of the client with their health insurer (StammPersonal). PersonalId is
        /// MandantId + '_' + staff number.
        /// </summary>
        public DataTable Get_Lohn_Personalstamm(Faktoren faktoren)
        {
            string sql = @"SELECT
                    m.dsZustKanzleiKurzname AS OrgIdName
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
                    , m.dlNr AS Mandant
                    , GETDATE() AS Exportdatum
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) + '_' + CAST(lp.dlPersNr AS NVARCHAR(9)) AS PersonalId
                    , lp.dlPersNr AS Personalnummer
                    , lp.dsName AS Nachname
                    , lp.dsVorname AS Vorname
                    , lp.ddGeburt AS Geburtsdatum
                    , lp.ddEintritt AS Eintritt
                    , lp.ddAustritt AS Austritt
                    , lp.dsTaetigkeit AS Taetigkeit
                    , kk.dsBezeichnung AS Krankenkasse
                FROM dbo.tLohnPersonal lp
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = lp.flIdPs
                    LEFT OUTER JOIN dbo.tLohnKrankenkasse kk ON kk.dlKKNr = lp.flKKNr
                WHERE m.diPapierkorb = 0 AND m.dbKanzlei = 0 AND m.dsZustKanzleiKurzname IS NOT NULL
                    AND m.dlNr BETWEEN @MandantNrVon AND @MandantNrBis";
            return LesenUndSchreiben(sql, faktoren, LohnJahrVon(faktoren), faktoren.Lohn_JuengstesJahr, 0, "StammPersonal");
        }

        /// <summary>
        /// Monthly payroll accounts of the client's employees for the payroll years
        /// Lohn_JuengstesJahr - Lohn_AnzahlVorjahre to Lohn_JuengstesJahr (LohnKonten).
        /// </summary>
        public DataTable Get_Lohn_Lohnkonten(Faktoren faktoren)
        {
            string sql = @"SELECT
                    m.dsZustKanzleiKurzname AS OrgIdName
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
                    , m.dlNr AS Mandant
                    , GETDATE() AS Exportdatum
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) + '_' + CAST(lp.dlPersNr AS NVARCHAR(9)) AS PersonalId
                    , lp.dlPersNr AS Personalnummer
                    , lk.dlJahr AS Jahr
                    , lk.dlMonat AS Monat
                    , lk.dcBrutto AS Brutto
                    , lk.dcSteuerBrutto AS SteuerBrutto
                    , lk.dcSVBrutto AS SvBrutto
                    , lk.dcNetto AS Netto
                    , lk.dcAuszahlung AS Auszahlung
                FROM dbo.tLohnKonto lk
                    INNER JOIN dbo.tLohnPersonal lp ON lp.idLP = lk.flIdLP
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = lp.flIdPs
                WHERE m.diPapierkorb = 0 AND m.dbKanzlei = 0 AND m.dsZustKanzleiKurzname IS NOT NULL
                    AND m.dlNr BETWEEN @MandantNrVon AND @MandantNrBis
                    AND lk.dlJahr BETWEEN @WJJahrVon AND @WJJahrBis";
            return LesenUndSchreiben(sql, faktoren, LohnJahrVon(faktoren), faktoren.Lohn_JuengstesJahr, 0, "LohnKonten");
        }

        /// <summary>
        /// Health insurers of the location (LohnKrankenkassen). The run fetches them only while the
        /// table holds no row for the location, so they carry the location name.
        /// </summary>
        public DataTable Get_Lohn_KrankenKassen(Faktoren faktoren)
        {
            string sql = @"SELECT
                    @Standort AS OrgIdName
                    , GETDATE() AS Exportdatum
                    , CAST(kk.dlKKNr AS NVARCHAR(20)) AS Nummer
                    , kk.dsBezeichnung AS Bezeichnung
                FROM dbo.tLohnKrankenkasse kk";
            return LesenUndSchreiben(sql, faktoren, 0, 0, 0, "LohnKrankenkassen");
        }

        /// <summary>
        /// Wage types of the location (LohnLohnarten); fetched once per location like the insurers.
        /// </summary>
        public DataTable Get_Lohn_LohnArten(Faktoren faktoren)
        {
            string sql = @"SELECT
                    @Standort AS OrgIdName
                    , GETDATE() AS Exportdatum
                    , CAST(la.dlLANr AS NVARCHAR(20)) AS Nummer
                    , la.dsBezeichnung AS Bezeichnung
                    , CASE la.dlArt WHEN 1 THEN 'Bezug' WHEN 2 THEN 'Abzug' ELSE 'Sonstige' END AS Art
                FROM dbo.tLohnart la";
            return LesenUndSchreiben(sql, faktoren, 0, 0, 0, "LohnLohnarten");
        }

        /// <summary>
        /// Payroll items per employee, month and wage type for the payroll years (LohnBewegungen).
        /// </summary>
        public DataTable Get_Lohn_Bewegungen(Faktoren faktoren)
        {
            string sql = @"SELECT
                    m.dsZustKanzleiKurzname AS OrgIdName
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
                    , m.dlNr AS Mandant
                    , GETDATE() AS Exportdatum
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) + '_' + CAST(lp.dlPersNr AS NVARCHAR(9)) AS PersonalId
                    , lp.dlPersNr AS Personalnummer
                    , lb.dlJahr AS Jahr
                    , lb.dlMonat AS Monat
                    , CAST(la.dlLANr AS NVARCHAR(20)) AS Lohnart
                    , la.dsBezeichnung AS Bezeichnung
                    , lb.dcBetrag AS Betrag
                    , lb.dcMenge AS Menge
                FROM dbo.tLohnBewegung lb
                    INNER JOIN dbo.tLohnPersonal lp ON lp.idLP = lb.flIdLP
                    INNER JOIN dbo.tLohnart la ON la.dlLANr = lb.flLANr
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = lp.flIdPs
                WHERE m.diPapierkorb = 0 AND m.dbKanzlei = 0 AND m.dsZustKanzleiKurzname IS NOT NULL
                    AND m.dlNr BETWEEN @MandantNrVon AND @MandantNrBis
                    AND lb.dlJahr BETWEEN @WJJahrVon AND @WJJahrBis";
            return LesenUndSchreiben(sql, faktoren, LohnJahrVon(faktoren), faktoren.Lohn_JuengstesJahr, 0, "LohnBewegungen");
        }

        /// <summary>
        /// Payroll state per month of the client for the payroll years (LohnStatus).
        /// </summary>
        public DataTable Get_Lohn_LohnStatus(Faktoren faktoren)
        {
            string sql = @"SELECT
                    m.dsZustKanzleiKurzname AS OrgIdName
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
                    , m.dlNr AS Mandant
                    , GETDATE() AS Exportdatum
                    , ls.dlJahr AS Jahr
                    , ls.dlMonat AS Monat
                    , CASE WHEN ls.dlStatus = 1 THEN 'abgerechnet' ELSE 'offen' END AS Status
                FROM dbo.tLohnStatus ls
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = ls.flIdPs
                WHERE m.diPapierkorb = 0 AND m.dbKanzlei = 0 AND m.dsZustKanzleiKurzname IS NOT NULL
                    AND m.dlNr BETWEEN @MandantNrVon AND @MandantNrBis
                    AND ls.dlJahr BETWEEN @WJJahrVon AND @WJJahrBis";
            return LesenUndSchreiben(sql, faktoren, LohnJahrVon(faktoren), faktoren.Lohn_JuengstesJahr, 0, "LohnStatus");
        }

        private static int LohnJahrVon(Faktoren faktoren)
        {
            return faktoren.Lohn_JuengstesJahr - faktoren.Lohn_AnzahlVorjahre;
        }

        #endregion Lohn

        #region Kanzlei

        /// <summary>
        /// Firm staff (KanzMitarbeiter). Returns null like Get_Debitoren.
        /// </summary>
        public DataTable Get_Kanzlei_Mitarbeiter(Faktoren faktoren)
        {
            SQLAusfuehren(Konstanten_SQL.KanzleiMitarbeiter_SQL, faktoren, 0, 0, 0, 0, "KanzMitarbeiter");
            return null;
        }

        /// <summary>
        /// Outgoing invoice book (KanzRechnungsausgangsbuch). Returns null like Get_Debitoren.
        /// </summary>
        public DataTable Get_Kanzlei_Rab(Faktoren faktoren)
        {
            SQLAusfuehren(Konstanten_SQL.KanzleiAusgangsrechnungen_SQL, faktoren, 0, 0, 0, 0, "KanzRechnungsausgangsbuch");
            return null;
        }

        /// <summary>
        /// Recorded work of the firm's staff for all clients of the location (KanzLeistungen):
        /// order type, matter, hours, amount at the external rate and whether the order is billed.
        /// </summary>
        public DataTable Get_Kanzlei_Leistungen(Faktoren faktoren)
        {
            string sql = @"SELECT
                    @Standort AS OrgIdName
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
                    , m.dlNr AS Mandant
                    , GETDATE() AS Exportdatum
                    , CAST(vl.LgID AS NVARCHAR(150)) AS LeistungId
                    , vl.MitNr AS MitarbeiterNr
                    , vl.LgDatum AS LeDatum
                    , YEAR(vl.LgDatum) AS LeDatum_Jahr
                    , MONTH(vl.LgDatum) AS LeDatum_Monat
                    , DAY(vl.LgDatum) AS LeDatum_Tag
                    , vl.Auftrag AS Auftrag
                    , vl.Angelegenheit AS Taetigkeit
                    , vl.IstStunden AS Stunden
                    , vl.SollUmsatz AS Betrag
                    , va.psVerrechnet AS Abgerechnet
                FROM dbo.vKORGLeistung vl
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = vl.ManID
                    LEFT OUTER JOIN dbo.V_WAC_KOrg_OIAuftragAnzeige va ON va.plAuftragID = vl.AufId
                WHERE m.diPapierkorb = 0 AND m.dbKanzlei = 0 AND m.dsZustKanzleiKurzname IS NOT NULL";
            return LesenUndSchreiben(sql, faktoren, 0, 0, 0, "KanzLeistungen");
        }

        /// <summary>
        /// The orders billed on the firm's invoices, one position per invoice and order
        /// (KanzRechnungspositionen). The tax of a position is its fee times the invoice's tax
        /// rate (tax sum / fee sum).
        /// </summary>
        public DataTable Get_Kanzlei_Rechnungspositionen(Faktoren faktoren)
        {
            string sql = @"SELECT
                    @Standort AS OrgIdName
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
                    , m.dlNr AS Mandant
                    , GETDATE() AS Exportdatum
                    , va.psRechnungNrKanzlei AS RgNr
                    , va.pdtRechnungDatum AS RgDatum
                    , YEAR(va.pdtRechnungDatum) AS RgDatum_Jahr
                    , MONTH(va.pdtRechnungDatum) AS RgDatum_Monat
                    , DAY(va.pdtRechnungDatum) AS RgDatum_Tag
                    , va.plAuftragID AS Position
                    , va.psAuftragArt + ' - ' + va.psAngelegenheit AS Bezeichnung
                    , va.pcStundenAnzahl AS Menge
                    , va.pcIstGebuehr AS Netto
                    , CASE WHEN vr.pcGebuehrSum <> 0 THEN ROUND(va.pcIstGebuehr * vr.pcUStSum / vr.pcGebuehrSum, 2) ELSE 0 END AS Steuer
                    , va.pcIstGebuehr + CASE WHEN vr.pcGebuehrSum <> 0 THEN ROUND(va.pcIstGebuehr * vr.pcUStSum / vr.pcGebuehrSum, 2) ELSE 0 END AS Brutto
                FROM dbo.V_WAC_KOrg_OIAuftragAnzeige va
                    INNER JOIN dbo.V_WAC_KOrg_OIRechnung vr ON vr.plRechnungID = va.plRechnungID
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = va.plMandantID
                WHERE m.diPapierkorb = 0 AND m.dbKanzlei = 0 AND m.dsZustKanzleiKurzname IS NOT NULL
                    AND vr.pbStorno <> -1";
            return LesenUndSchreiben(sql, faktoren, 0, 0, 0, "KanzRechnungspositionen");
        }

        /// <summary>
        /// All orders (cases) of the firm for the clients of the location (KanzVorgaenge): the
        /// client's main contact as staff number, the work state as status, the order month as
        /// begin and the invoice date as end.
        /// </summary>
        public DataTable Get_Kanzlei_Vorgaenge(Faktoren faktoren)
        {
            string sql = @"SELECT
                    @Standort AS OrgIdName
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
                    , m.dlNr AS Mandant
                    , GETDATE() AS Exportdatum
                    , CAST(va.plAuftragID AS NVARCHAR(150)) AS VorgangId
                    , mit.Ps_Nr AS MitarbeiterNr
                    , va.psAuftragArt + ' - ' + va.psAngelegenheit AS Bezeichnung
                    , va.psArbeitszustand AS Status
                    , DATEFROMPARTS(va.plJahr, va.plMonat, 1) AS Beginn
                    , va.pdtRechnungDatum AS Ende
                FROM dbo.V_WAC_KOrg_OIAuftragAnzeige va
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = va.plMandantID
                    INNER JOIN dbo.Person_v4 man ON man.Ps_Id = va.plMandantID
                    LEFT OUTER JOIN dbo.Person_v4 mit ON mit.Ps_Id = man.Mit_Id
                WHERE m.diPapierkorb = 0 AND m.dbKanzlei = 0 AND m.dsZustKanzleiKurzname IS NOT NULL";
            return LesenUndSchreiben(sql, faktoren, 0, 0, 0, "KanzVorgaenge");
        }

        /// <summary>
        /// Tax return figures transmitted through ELSTER for the clients of the location, from
        /// AlterWjMax on (TaxElster).
        /// </summary>
        public DataTable Get_Tax_Elster(Faktoren faktoren)
        {
            string sql = @"SELECT
                    m.dsZustKanzleiKurzname AS OrgIdName
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
                    , m.dlNr AS Mandant
                    , GETDATE() AS Exportdatum
                    , el.dsSteuerart AS Steuerart
                    , el.dsZeitraum AS Zeitraum
                    , el.dlJahr AS Jahr
                    , el.dsKennzahl AS Kennzahl
                    , el.dsBezeichnung AS Bezeichnung
                    , el.dcBetrag AS Betrag
                    , el.dsStatus AS Status
                    , el.ddUebermittelt AS Uebermittelt
                FROM dbo.tElsterKennzahl el
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = el.flIdPs
                WHERE m.diPapierkorb = 0 AND m.dbKanzlei = 0 AND m.dsZustKanzleiKurzname IS NOT NULL
                    AND (ISNULL(@Standort, '') = '' OR @Standort = 'ALLE KANZLEIEN' OR m.dsZustKanzleiKurzname = @Standort)
                    AND el.dlJahr >= @WJJahrVon";
            return LesenUndSchreiben(sql, faktoren, faktoren.AlterWjMax, 0, 0, "TaxElster");
        }

        #endregion Kanzlei

        #region Freie Felder

        /// <summary>
        /// Definitions of the free client fields (FreieFelderStamm).
        /// </summary>
        public DataTable Get_FreieFelderStamm(Faktoren faktoren)
        {
            string sql = @"SELECT
                    @Standort AS OrgIdName
                    , GETDATE() AS Exportdatum
                    , ff.dlFeldNr AS FeldNr
                    , ff.dsBezeichnung AS Bezeichnung
                    , ff.dsTyp AS Typ
                FROM dbo.tFreiesFeld ff";
            return LesenUndSchreiben(sql, faktoren, 0, 0, 0, "FreieFelderStamm");
        }

        /// <summary>
        /// Values of the free fields per client of the location (FreieFelderMandant).
        /// </summary>
        public DataTable Get_FreieFelderMandant(Faktoren faktoren)
        {
            string sql = @"SELECT
                    @Standort AS OrgIdName
                    , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
                    , m.dlNr AS Mandant
                    , GETDATE() AS Exportdatum
                    , ff.dlFeldNr AS FeldNr
                    , ff.dsBezeichnung AS Bezeichnung
                    , fw.dsWert AS Wert
                FROM dbo.tFreiesFeldWert fw
                    INNER JOIN dbo.tFreiesFeld ff ON ff.idFF = fw.flIdFF
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = fw.flIdPs
                WHERE m.diPapierkorb = 0 AND m.dbKanzlei = 0 AND m.dsZustKanzleiKurzname IS NOT NULL";
            return LesenUndSchreiben(sql, faktoren, 0, 0, 0, "FreieFelderMandant");
        }

        #endregion Freie Felder

        #region Ausführung

        /// <summary>
        /// Calendar year of the fiscal year the run is at; the statements select fiscal years by
        /// the year they start in.
        /// </summary>
        private static int JahrDesLaufs(Faktoren faktoren)
        {
            return faktoren.JahrVon.Year;
        }

        /// <summary>
        /// The ledger statement with the compression block when Cbx_Expandieren is 0 ("Nein"):
        /// bookings of accounts marked for compressed posting (BU_FREIESFELD18 &gt; 0) become one row
        /// per account, period and month.
        /// </summary>
        private static string KontoBlattSql(Faktoren faktoren)
        {
            return Konstanten_SQL.KontoBlatt_SQL.Replace("[Expand]", faktoren.Cbx_Expandieren == 0 ? AktedatenInDataCube.Verdichtung_SQL : string.Empty);
        }

        /// <summary>
        /// Runs one export statement of Konstanten_SQL on the source connection, for the client the
        /// run is at and the fiscal-year window wjVon..wjBis. [DB_DataCube] becomes the DataCube
        /// database of the profile; @Standort, @MandantNrVon/Bis, @WJJahrVon/Bis, @Art and @Offen
        /// are added when their name appears in the text, as AktedatenInDataCube does. A failure is
        /// logged with the target table and the run goes on with the next step.
        /// </summary>
        private void SQLAusfuehren(string sql, Faktoren faktoren, int wjVon, int wjBis, int art, int offen, string zielTabelle)
        {
            sql = sql.Replace("[DB_DataCube]", Profile.Base64Decode(faktoren.SqlDbo));
            try
            {
                using (SqlConnection dbconn = new SqlConnection(QuellConnectionString))
                {
                    dbconn.Open();
                    using (SqlCommand sqlcmd = new SqlCommand(sql, dbconn) { CommandType = CommandType.Text, CommandTimeout = Statics.TimeoutInsert })
                    {
                        ParameterSetzen(sqlcmd, sql, faktoren, faktoren.MandantNummer, faktoren.MandantNummer, wjVon, wjBis, art, offen);
                        sqlcmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.Log("Factory_WK: Fehler beim Übernehmen der Daten in " + zielTabelle + " (Mandant " + faktoren.MandantNummer + "): ", exc);
            }
        }

        /// <summary>
        /// Reads the rows of one step from the source into a DataTable and bulk copies them into the
        /// DataCube table of the same name, column by column name, in batches of
        /// Statics.BatchSizeValueInsert when batch sizes are switched on. Returns the rows written
        /// (the caller clears them), or null when reading or writing failed; the failure is logged.
        /// </summary>
        private DataTable LesenUndSchreiben(string sql, Faktoren faktoren, int wjVon, int wjBis, int art, string zielTabelle)
        {
            DataTable tabelle = new DataTable(zielTabelle);
            try
            {
                using (SqlConnection quelle = new SqlConnection(QuellConnectionString))
                {
                    quelle.Open();
                    using (SqlCommand sqlcmd = new SqlCommand(sql, quelle) { CommandType = CommandType.Text, CommandTimeout = Statics.TimeoutInsert })
                    {
                        ParameterSetzen(sqlcmd, sql, faktoren, faktoren.MandantNummer, faktoren.MandantNummer, wjVon, wjBis, art, 0);
                        using (SqlDataAdapter adapter = new SqlDataAdapter(sqlcmd))
                        {
                            adapter.Fill(tabelle);
                        }
                    }
                }

                if (tabelle.Rows.Count == 0)
                {
                    return tabelle;
                }

                string dataCube = Sql_Helper.BuildConnectionString(
                    Profile.Base64Decode(faktoren.SqlServer),
                    Profile.Base64Decode(faktoren.SqlDbo),
                    Profile.Base64Decode(faktoren.SqlUser),
                    Profile.Base64Decode(faktoren.SqlPassword));

                using (SqlConnection ziel = new SqlConnection(dataCube))
                {
                    ziel.Open();
                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(ziel))
                    {
                        bulkCopy.DestinationTableName = "dbo." + zielTabelle;
                        bulkCopy.BulkCopyTimeout = Statics.TimeoutInsert;
                        if (Statics.BatchSizeAktiviert && Statics.BatchSizeValueInsert > 0)
                        {
                            bulkCopy.BatchSize = (int)Math.Min(Statics.BatchSizeValueInsert, int.MaxValue);
                        }
                        foreach (DataColumn spalte in tabelle.Columns)
                        {
                            bulkCopy.ColumnMappings.Add(spalte.ColumnName, spalte.ColumnName);
                        }
                        bulkCopy.WriteToServer(tabelle);
                    }
                }
                return tabelle;
            }
            catch (Exception exc)
            {
                ErrorLogger.Log("Factory_WK: Fehler beim Übernehmen der Daten in " + zielTabelle + " (Mandant " + faktoren.MandantNummer + "): ", exc);
                tabelle.Clear();
                return null;
            }
        }

        private static void ParameterSetzen(SqlCommand sqlcmd, string sql, Faktoren faktoren, int mdtnrvon, int mdtnrbis, int wjvon, int wjbis, int art, int offen)
        {
            if (sql.Contains("@Standort")) { sqlcmd.Parameters.Add("@Standort", SqlDbType.VarChar).Value = (object)faktoren.OrgIdName ?? DBNull.Value; }
            if (sql.Contains("@MandantNrVon")) { sqlcmd.Parameters.Add("@MandantNrVon", SqlDbType.Int).Value = mdtnrvon; }
            if (sql.Contains("@MandantNrBis")) { sqlcmd.Parameters.Add("@MandantNrBis", SqlDbType.Int).Value = mdtnrbis; }
            if (sql.Contains("@WJJahrVon")) { sqlcmd.Parameters.Add("@WJJahrVon", SqlDbType.Int).Value = wjvon; }
            if (sql.Contains("@WJJahrBis")) { sqlcmd.Parameters.Add("@WJJahrBis", SqlDbType.Int).Value = wjbis; }
            if (sql.Contains("@Art") || sql.Contains("@art")) { sqlcmd.Parameters.Add("@Art", SqlDbType.Int).Value = art; }
            if (sql.Contains("@Offen")) { sqlcmd.Parameters.Add("@Offen", SqlDbType.Int).Value = offen; }
        }

        #endregion Ausführung
    }
}
