/*
 * Holds fixed SQL Server statements that copy office, client, responsibility, invoice, work-entry
 * and order data from the current database's dbo tables and views into tables under
 * [DB_DataCube].dbo, each as a single INSERT ... SELECT. The statements take no parameters, so the
 * caller only has to run each string on a connection to the source database that can also reach
 * DB_DataCube. The office list statement reads dbo.tTempMandantenBrowser, so that table must
 * already hold rows when it runs. The service and order statements share one order-display view
 * and one billing-type mapping. Those two mappings should stay identical.
 */
using System.Linq;

namespace TelroVo.DataCube.AKTE
{
    /// <summary>
    /// Acts only as a container for the static SQL strings. No member depends on instance state, so
    /// callers read the fields through the type name.
    /// </summary>
    class Konstanten_SQL
    {
        /// <summary>
        /// Empty; nothing needs to be set up because every statement is a static field initialised
        /// when the type is first used.
        /// </summary>
        public Konstanten_SQL()
        {
        }

        /// <summary>
        /// Adds one row per distinct responsible-office short name from tTempMandantenBrowser. The
        /// NOT EXISTS check skips names already stored in WkDatenbank, so a repeated run adds only
        /// new names. DISTINCT removes duplicates within one run. Rows must have diPapierkorb 0,
        /// dlNr above 0, dbKanzlei 0, and a name that is neither NULL nor empty; ISNULL turns NULL
        /// into '' so one comparison excludes both. Every row gets the same OrgId from
        /// dbo.SYS_ConvertIntToUniqueidentifier(0), and all descriptive path columns are NULL.
        /// </summary>
        internal static string WKDatenbank_SQL = 
            "INSERT INTO [DB_DataCube].dbo.WkDatenbank (OrgId, OrgIdName,ADD_LfdNummer, ADD_Beschreibung, ADD_Ordner, Path_Dorrinex_Daten, DataPath, Server, ServerPath, AccessPath, Exportdatum)" +
            "\n            \tSELECT DISTINCT dbo.SYS_ConvertIntToUniqueidentifier(0), dsZustKanzleiKurzname, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL , GETDATE() AS ExportDatum " +
			"\n\t\t\t\tFROM dbo.tTempMandantenBrowser " +
			"\n\t\t\t\tWHERE not exists( select 1 from [DB_DataCube].dbo.WkDatenbank wk where wk.OrgIdName = dbo.tTempMandantenBrowser.dsZustKanzleiKurzname)" +
			"\n\t\t\t\tand diPapierkorb = 0 " +
			"\n\t\t\t\tAND dlNr > 0 AND dbKanzlei = 0 " +
			"\n\t\t\t\tAND ISNULL(dsZustKanzleiKurzname, '') <> ''";

		/// <summary>
		/// Builds one client row per vzPerson row with Kanzlei 0 and ManNr above 0, including
		/// deleted clients. IstAktiv checks Papierkorb first, so a deleted client is 'InAktiv' even
		/// without a termination date. Geb_Alter subtracts one when this year's birthday is still
		/// ahead: a DATEDIFF of 40 whose DATEADD lands after today gives 39. The address subquery
		/// sorts type 1 by key 1, type 3 by 2, type 2 by 3, and other types by their own number.
		/// The tax-number subquery sorts area 0, then 12, then 11, then others by area+2, so area 5
		/// sorts as 7. MandatsdauerJahre subtracts only year numbers.
		/// </summary>
		internal static string KOrgMandant_SQL =
            "INSERT INTO [DB_DataCube].dbo.KOrgMandant\n" +
            "\t\t\t\t(\n" +
            "\t\t\t\t\tManId,\n" +
            "    Exportdatum,\n" +
            "    ManNr,\n" +
            "    ManName,\n" +
            "    ManNrName,\n" +
            "    Mandantentyp,\n" +
            "    IstAktiv,\n" +
            "    LoeschStatus,\n" +
            "    Rechtsform,\n" +
            "    Branche,\n" +
            "    Strasse,\n" +
            "    Plz,\n" +
            "    Ort,\n" +
            "    Telefon,\n" +
            "    EMail,\n" +
            "    Steuernummer,\n" +
            "    Kontenrahmen,\n" +
            "    Geburtstag,\n" +
            "    Geb_Jahr,\n" +
            "    Geb_Monat,\n" +
            "    Geb_Tag,\n" +
            "    Geb_Alter,\n" +
            "    KanzleiNr,\n" +
            "    KanzleiName,\n" +
            "    KanzleiNrName,\n" +
            "    PartnerNr,\n" +
            "    PartnerName,\n" +
            "    PartnerNrName,\n" +
            "    MitNr,\n" +
            "    MitName,\n" +
            "    MitNrName,\n" +
            "    MandatBeginnAm,\n" +
            "    MandatBeginnJahr,\n" +
            "    MandatsdauerJahre,\n" +
            "    MandatEndetAm,\n" +
            "    MandatEndeJahr\n" +
            ")\n" +
            "SELECT\n" +
            "    -----------------------------------------------------------------------\n" +
            "    -- Identifikation\n" +
            "    -----------------------------------------------------------------------\n" +
            "    ps.Ps_Id                                                         AS ManId,\n" +
            "    GETDATE()                                                        AS Exportdatum,\n" +
            "\n" +
            "    -----------------------------------------------------------------------\n" +
            "    -- Mandant (Nr/Name/NrName)\n" +
            "    -----------------------------------------------------------------------\n" +
            "    ps.ManNr                                                         AS ManNr,\n" +
            "    ps.Mandant                                                       AS ManName,\n" +
            "    CAST(ps.ManNr AS NVARCHAR(10)) + ' - ' + ps.Mandant              AS ManNrName,\n" +
            "\n" +
            "    -----------------------------------------------------------------------\n" +
            "    -- Klassifikation\n" +
            "    -----------------------------------------------------------------------\n" +
            "    CASE ps.ManTyp_Id\n" +
            "        WHEN 0 THEN 'Natürliche Person'\n" +
            "        WHEN 1 THEN 'Natürliche Person mit Unternehmen'\n" +
            "        WHEN 2 THEN 'Unternehmen'\n" +
            "        WHEN 3 THEN 'Mandantengruppe'\n" +
            "        WHEN 4 THEN 'Partner'\n" +
            "        ELSE        CONVERT(VARCHAR(50), ps.ManTyp_Id)\n" +
            "    END                                                              AS Mandantentyp,\n" +
            "\n" +
            "    CASE\n" +
            "        WHEN ps.Papierkorb > 0 THEN 'InAktiv'\n" +
            "        WHEN ps.ManKuendigung IS NULL THEN 'Aktiv'\n" +
            "        ELSE 'InAktiv'\n" +
            "    END                                                              AS IstAktiv,\n" +
            "\n" +
            "    CASE ps.Papierkorb\n" +
            "        WHEN 0 THEN 'Aktiv'\n" +
            "        WHEN 1 THEN 'Gelöscht'\n" +
            "        WHEN 2 THEN 'Endgueltig gelöscht'\n" +
            "        ELSE        'Unbekannt'\n" +
            "    END                                                              AS LoeschStatus,\n" +
            "\n" +
            "    CASE\n" +
            "        WHEN ps.ManTyp_Id = 0 THEN 'Natürliche Person'\n" +
            "        ELSE rf.dcName\n" +
            "    END                                                              AS Rechtsform,\n" +
            "\n" +
            "    mz.dcBranche                                                     AS Branche,\n" +
            "\n" +
            "    -----------------------------------------------------------------------\n" +
            "    -- Adresse & Kontakt\n" +
            "    -----------------------------------------------------------------------\n" +
            "    had.Adr_StrNr                                                    AS Strasse,\n" +
            "    had.Adr_Plz                                                      AS Plz,\n" +
            "    had.Adr_Ort                                                      AS Ort,\n" +
            "    Telefon.Nummer                                                   AS Telefon,\n" +
            "    EMail.Nummer                                                     AS EMail,\n" +
            "\n" +
            "    -----------------------------------------------------------------------\n" +
            "    -- Steuer & Buchhaltung\n" +
            "    -----------------------------------------------------------------------\n" +
            "    CONVERT(VARCHAR(30), fs.FaStNr_SteuerNummer)                     AS Steuernummer,\n" +
            "\n" +
            "    -- Kontenrahmen: letztes Wirtschaftsjahr (Typ=1 = Hauptwirtschaftsjahr)\n" +
            "    (SELECT TOP 1 kr.Kr_Bezeichnung\n" +
            "     FROM   dbo.Person_Wirtschaftsjahr wj\n" +
            "     INNER JOIN dbo.Zeitraum       zt ON zt.Zt_Id = wj.Zt_Id\n" +
            "     INNER JOIN dbo.Kontenrahmen   kr ON kr.Kr_Id = wj.Kr_Id\n" +
            "     WHERE  wj.PS_Id = ps.Ps_Id AND wj.dlWJTyp = 1\n" +
            "     ORDER BY zt.Zt_Von DESC)                                        AS Kontenrahmen,\n" +
            "\n" +
            "    -- Geburtstag / Alter: nur natürliche Personen (ManTyp 0, 1)\n" +
            "    IIF(ps.ManTyp_Id IN (0, 1), CONVERT(DATE, ps.Geburtsdatum), NULL)\n" +
            "                                                                     AS Geburtstag,\n" +
            "    IIF(ps.ManTyp_Id IN (0, 1), YEAR(ps.Geburtsdatum),  NULL)        AS Geb_Jahr,\n" +
            "    IIF(ps.ManTyp_Id IN (0, 1), MONTH(ps.Geburtsdatum), NULL)        AS Geb_Monat,\n" +
            "    IIF(ps.ManTyp_Id IN (0, 1), DAY(ps.Geburtsdatum),   NULL)        AS Geb_Tag,\n" +
            "\n" +
            "    CASE\n" +
            "        WHEN ps.ManTyp_Id IN (0, 1) AND ps.Geburtsdatum IS NOT NULL\n" +
            "        THEN DATEDIFF(YEAR, ps.Geburtsdatum, GETDATE())\n" +
            "             - IIF(DATEADD(YEAR,\n" +
            "                           DATEDIFF(YEAR, ps.Geburtsdatum, GETDATE()),\n" +
            "                           ps.Geburtsdatum) > GETDATE(), 1, 0)\n" +
            "        ELSE NULL\n" +
            "    END                                                              AS Geb_Alter,\n" +
            "\n" +
            "    -----------------------------------------------------------------------\n" +
            "    -- Zustaendige Kanzlei (Nr/Name/NrName)\n" +
            "    -----------------------------------------------------------------------\n" +
            "    ZustKanzlei.Ps_Nr                                                AS KanzleiNr,\n" +
            "    ZustKanzlei.Ps_KurzName                                         AS KanzleiName,\n" +
            "    CAST(ZustKanzlei.Ps_Nr AS NVARCHAR(10)) + ' - '\n" +
            "        + ZustKanzlei.Ps_KurzName                                   AS KanzleiNrName,\n" +
            "\n" +
            "    -----------------------------------------------------------------------\n" +
            "    -- Zustaendiger Partner (Nr/Name/NrName)\n" +
            "    -----------------------------------------------------------------------\n" +
            "    ZustPartner.Ps_Nr                                                AS PartnerNr,\n" +
            "    ZustPartner.Ps_KurzName                                         AS PartnerName,\n" +
            "    CAST(ZustPartner.Ps_Nr AS NVARCHAR(10)) + ' - '\n" +
            "        + ZustPartner.Ps_KurzName                                   AS PartnerNrName,\n" +
            "\n" +
            "    -----------------------------------------------------------------------\n" +
            "    -- Zustaendiger Mitarbeiter / Hauptzustaendiger (Nr/Name/NrName)\n" +
            "    -----------------------------------------------------------------------\n" +
            "    ZustMitarb.Ps_Nr                                                 AS MitNr,\n" +
            "    ZustMitarb.Ps_KurzName                                          AS MitName,\n" +
            "    CAST(ZustMitarb.Ps_Nr AS NVARCHAR(10)) + ' - '\n" +
            "        + ZustMitarb.Ps_KurzName                                    AS MitNrName,\n" +
            "\n" +
            "    -----------------------------------------------------------------------\n" +
            "    -- Mandatszeitraum\n" +
            "    -----------------------------------------------------------------------\n" +
            "    ps.ManAufnahme                                                   AS MandatBeginnAm,\n" +
            "    YEAR(ps.ManAufnahme)                                             AS MandatBeginnJahr,\n" +
            "    CASE\n" +
            "        WHEN ps.ManAufnahme IS NOT NULL\n" +
            "        THEN ISNULL(YEAR(ps.ManKuendigung), YEAR(GETDATE()))\n" +
            "             - YEAR(ps.ManAufnahme)\n" +
            "        ELSE NULL\n" +
            "    END                                                              AS MandatsdauerJahre,\n" +
            "    ps.ManKuendigung                                                 AS MandatEndetAm,\n" +
            "    YEAR(ps.ManKuendigung)                                           AS MandatEndeJahr\n" +
            "\n" +
            "-------------------------------------------------------------------------------------------------------\n" +
            "-- JOINs: direkt auf Basistabellen\n" +
            "-------------------------------------------------------------------------------------------------------\n" +
            "FROM       dbo.vzPerson                    ps  WITH (NOEXPAND)\n" +
            "LEFT JOIN  dbo.MandantZusatz               mz          ON mz.Ps_Id          = ps.Ps_Id\n" +
            "LEFT JOIN  dbo.tRechtsForm                 rf          ON rf.idRechtsform   = mz.MaZu_RechtsformId\n" +
            "-- Zustaendigkeiten (Kanzlei, Partner, Mitarbeiter)\n" +
            "LEFT JOIN  dbo.Person_v4                   ZustKanzlei ON ZustKanzlei.Ps_Id = ps.ZustKanzlei_Id\n" +
            "LEFT JOIN  dbo.Person_v4                   ZustPartner ON ZustPartner.Ps_Id = ps.ZustPartner_Id\n" +
            "LEFT JOIN  dbo.Person_v4                   ZustMitarb  ON ZustMitarb.Ps_Id  = ps.Mit_Id\n" +
            "-- Hausanschrift: Prioritaet Adr_Typ 1, dann 3, dann 2 (analog pMandantenBrowser)\n" +
            "LEFT JOIN  dbo.Person_Adresse              hpa\n" +
            "    ON  hpa.Ps_Id   = ps.Ps_Id\n" +
            "    AND hpa.Zt_Id   = ps.Zt_Id\n" +
            "    AND hpa.Adr_Typ = (SELECT TOP 1 pa.Adr_Typ\n" +
            "                        FROM dbo.Person_Adresse pa\n" +
            "                        WHERE pa.Ps_Id = ps.Ps_Id AND pa.Zt_Id = ps.Zt_Id\n" +
            "                        ORDER BY CASE pa.Adr_Typ\n" +
            "                                     WHEN 3 THEN 2\n" +
            "                                     WHEN 2 THEN 3\n" +
            "                                     ELSE pa.Adr_Typ\n" +
            "                                 END)\n" +
            "LEFT JOIN  dbo.Adresse                     had         ON had.Adr_Id = hpa.Adr_Id\n" +
            "-- Telefon (KommMittArtId=1, Hauptkenner=-1)\n" +
            "LEFT JOIN  (\n" +
            "    SELECT psk.Ps_Id, psk.Zt_Id, SUBSTRING(kom.Nummer, 1, 50) AS Nummer\n" +
            "    FROM   dbo.Person_Kommunikation psk\n" +
            "    INNER JOIN dbo.vzKommunikation  kom ON kom.Km_Id = psk.Km_Id\n" +
            "                                       AND kom.KommMittArtId = 1\n" +
            "                                       AND kom.Hauptkenner   = -1\n" +
            ") Telefon ON Telefon.Ps_Id = ps.Ps_Id AND Telefon.Zt_Id = ps.Zt_Id\n" +
            "-- E-Mail (KommMittArtId=3, Hauptkenner=-1)\n" +
            "LEFT JOIN  (\n" +
            "    SELECT psk.Ps_Id, psk.Zt_Id, SUBSTRING(kom.Nummer, 1, 50) AS Nummer\n" +
            "    FROM   dbo.Person_Kommunikation psk\n" +
            "    INNER JOIN dbo.vzKommunikation  kom ON kom.Km_Id = psk.Km_Id\n" +
            "                                       AND kom.KommMittArtId = 3\n" +
            "                                       AND kom.Hauptkenner   = -1\n" +
            ") EMail   ON EMail.Ps_Id   = ps.Ps_Id AND EMail.Zt_Id   = ps.Zt_Id\n" +
            "-- Steuernummer: Bereichsprioritaet 0 -> 12 -> 11 -> Rest (analog pMandantenBrowser)\n" +
            "LEFT JOIN  dbo.Person_Finanzamt            pf\n" +
            "    ON  pf.Ps_Id     = ps.Ps_Id\n" +
            "    AND pf.Zt_Id     = ps.Zt_Id\n" +
            "    AND pf.FaStNr_Id = (SELECT TOP 1 efp.FaStNr_Id\n" +
            "                         FROM dbo.Person_Finanzamt        efp\n" +
            "                         INNER JOIN dbo.Finanzamt_Steuernummer emf\n" +
            "                             ON emf.FaStNr_Id = efp.FaStNr_Id\n" +
            "                         WHERE efp.Ps_Id = ps.Ps_Id AND efp.Zt_Id = ps.Zt_Id\n" +
            "                         ORDER BY CASE emf.FaStNr_Bereich\n" +
            "                                      WHEN  0 THEN 0\n" +
            "                                      WHEN 12 THEN 1\n" +
            "                                      WHEN 11 THEN 2\n" +
            "                                      ELSE emf.FaStNr_Bereich + 2\n" +
            "                                  END ASC)\n" +
            "LEFT JOIN  dbo.Finanzamt_Steuernummer      fs          ON fs.FaStNr_Id = pf.FaStNr_Id\n" +
            "-------------------------------------------------------------------------------------------------------\n" +
            "-- Filter: alle Mandanten (inkl. geloeschte), aber keine Kanzleien und keine ManNr <= 0\n" +
            "-------------------------------------------------------------------------------------------------------\n" +
            "WHERE ps.Kanzlei = 0\n" +
            "  AND ps.ManNr   > 0;\n" +
			"\t\t\t\t";

		/// <summary>
		/// Writes one row per entry in tManAufartKanzMit, linking a client to an order type and a
		/// staff member. Because all three joins are INNER, an entry whose order type, staff person
		/// or client row is missing produces no row. The client filter (Kanzlei 0, ManNr above 0)
		/// matches the one in KOrgMandant_SQL, so every ManId written here should also appear
		/// there. MitNrName joins number and short name with ' - '. With default SQL Server
		/// settings, that value becomes NULL when either part is NULL.
		/// </summary>
		internal static string KOrgMandantZustaendigkeit_SQL =
			"INSERT INTO [DB_DataCube].dbo.KOrgMandantZustaendigkeit\n" +
			"\t\t\t(\n" +
			"\t\t\t\tManId,\n" +
			"\t\t\t\tAuftragsartNr,\n" +
			"\t\t\t\tAuftragsart,\n" +
			"\t\t\t\tMitNr,\n" +
			"\t\t\t\tMitName,\n" +
			"\t\t\t\tMitNrName\n" +
			"\t\t\t)\n" +
			"\t\t\tSELECT\n" +
			"\t\t\t\t-- ManId: eindeutige Mandanten-ID (Ps_Id)\n" +
			"\t\t\t\tps.Ps_Id                                                         AS ManId,\n" +
			"\t\t\t\taa.AufArt_Nr                                                     AS AuftragsartNr,\n" +
			"\t\t\t\taa.AufArt_KurzBez                                                AS Auftragsart,\n" +
			"\t\t\t\tmit.Ps_Nr                                                        AS MitNr,\n" +
			"\t\t\t\tmit.Ps_KurzName                                                  AS MitName,\n" +
			"\t\t\t\tCAST(mit.Ps_Nr AS NVARCHAR(10)) + ' - ' + mit.Ps_KurzName       AS MitNrName\n" +
			"\t\t\tFROM       dbo.tManAufartKanzMit        aap\n" +
			"\t\t\tINNER JOIN dbo.AuftragsArt_v4           aa          ON aa.AufArt_Id       = aap.flAufArt\n" +
			"\t\t\tINNER JOIN dbo.Person_v4                mit         ON mit.Ps_Id          = aap.flMit\n" +
			"\t\t\tINNER JOIN dbo.vzPerson                 ps  WITH (NOEXPAND)\n" +
			"\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t ON ps.Ps_Id           = aap.flMan\n" +
			"\t\t\tWHERE ps.Kanzlei    = 0\n" +
			"\t\t\t  AND ps.ManNr      > 0\n" +
			"\t\t\t;\n" +
			"\t\t\t";

		/// <summary>
		/// Writes one row per invoice joined to its client, the client's Personalie, current
		/// Mandant_Zeit rows (dbCurrentYear = -1) and issuing office. RgNr is office number, '-',
		/// the third and fourth digits of Rg_Jahr, then Rg_Nr padded to six digits by adding
		/// 1000000 and dropping the leading 1. For example, office 7, a year ending in 24 and Rg_Nr
		/// 42 give '7-24000042'. Rg_Storno = -1 zeroes all amounts and sets status 'Storniert'.
		/// Brutto adds fees, VAT and expenses. Postpauschale comes from tAuftrag, summed per
		/// invoice first, so the join adds at most one row per invoice. An unlisted Versandweg code
		/// yields ''.
		/// </summary>
		internal static string KorgRechnung_SQL =
			"INSERT INTO [DB_DataCube].dbo.KOrgRechnung\t\t\t\t\n" +
			"\t\t\t(\n" +
			"\t\t\t\tKanzId,\n" +
			"\t\t\t\tManId,\n" +
			"\t\t\t\tManNr,\n" +
			"\t\t\t\tManName,\n" +
			"\t\t\t\tManNr_Name,\n" +
			"\t\t\t\tDebitor,\n" +
			"\t\t\t\tRgNr,\n" +
			"\t\t\t\tRgDatum,\n" +
			"\t\t\t\t-- RgDatum_Jahr, RgDatum_Monat, RgDatum_Tag: PERSISTED computed -> kein INSERT nötig\n" +
			"\t\t\t\tNetto,\n" +
			"\t\t\t\tSteuer,\n" +
			"\t\t\t\tBrutto,\n" +
			"\t\t\t\tPostpauschale,\n" +
			"\t\t\t\tAuslagenSumme,\n" +
			"\t\t\t\tStatus,\n" +
			"\t\t\t\tVersandweg\n" +
			"\t\t\t)\n" +
			"\t\t\tSELECT\n" +
			"\t\t\t\tKanz.Ps_Id,                                                      -- KanzId\n" +
			"\t\t\t\tMan.Ps_Id,                                                       -- ManId\n" +
			"\t\t\t\tMan.Ps_Nr,                                                       -- ManNr\n" +
			"\t\t\t\tMan.Ps_KurzName,                                                 -- ManName\n" +
			"\t\t\t\tCAST(Man.Ps_Nr AS VARCHAR(10)) + ' - ' + Man.Ps_KurzName,        -- ManNr_Name\n" +
			"\t\t\t\tpl.Pl_DebitorenNr,                                               -- Debitor\n" +
			"\t\t\t\tCAST(Kanz.Ps_Nr AS VARCHAR(10)) + '-'\n" +
			"\t\t\t\t\t+ SUBSTRING(CAST(r.Rg_Jahr AS VARCHAR(4)), 3, 2)\n" +
			"\t\t\t\t\t+ SUBSTRING(CAST((r.Rg_Nr + 1000000) AS VARCHAR(7)), 2, 6), -- RgNr\n" +
			"\t\t\t\tr.Rg_Datum,                                                      -- RgDatum\n" +
			"\t\t\t\tCASE WHEN r.Rg_Storno = -1 THEN 0\n" +
			"\t\t\t\t\t ELSE r.Rg_GebuehrSum\n" +
			"\t\t\t\tEND,                                                             -- Netto\n" +
			"\t\t\t\tCASE WHEN r.Rg_Storno = -1 THEN 0\n" +
			"\t\t\t\t\t ELSE r.Rg_UStSum\n" +
			"\t\t\t\tEND,                                                             -- Steuer\n" +
			"\t\t\t\tCASE WHEN r.Rg_Storno = -1 THEN 0\n" +
			"\t\t\t\t\t ELSE r.Rg_GebuehrSum + r.Rg_UStSum + r.Rg_AuslgSum\n" +
			"\t\t\t\tEND,                                                             -- Brutto\n" +
			"\t\t\t\tCASE WHEN r.Rg_Storno = -1 THEN 0\n" +
			"\t\t\t\t\t ELSE ISNULL(ta_sum.Postpauschale, 0)\n" +
			"\t\t\t\tEND,                                                             -- Postpauschale\n" +
			"\t\t\t\tCASE WHEN r.Rg_Storno = -1 THEN 0\n" +
			"\t\t\t\t\t ELSE ISNULL(r.Rg_AuslgSum, 0)\n" +
			"\t\t\t\tEND,                                                             -- Auslagensumme\n" +
			"\t\t\t\tCASE WHEN r.Rg_Storno = -1 THEN 'Storniert'\n" +
			"\t\t\t\t\t ELSE 'Fakturiert'\n" +
			"\t\t\t\tEND,                                                             -- Status\n" +
			"\t\t\t\tCASE r.VersandwegLetzteRg\n" +
			"\t\t\t\t\tWHEN 1  THEN 'Druck'\n" +
			"\t\t\t\t\tWHEN 2  THEN 'E-Mail (Outlook)'\n" +
			"\t\t\t\t\tWHEN 3  THEN 'DORRINEX OneClick: PDF-Dokument'\n" +
			"\t\t\t\t\tWHEN 8  THEN 'DORRINEX OneClick: PDF-Dokument'\n" +
			"\t\t\t\t\tWHEN 9  THEN 'E-Mail (DORRINEX OneClick): PDF-Dokument'\n" +
			"\t\t\t\t\tWHEN 31 THEN 'E-Mail (Outlook): XRechnung'\n" +
			"\t\t\t\t\tWHEN 32 THEN 'Upload: XRechnung'\n" +
			"\t\t\t\t\tWHEN 33 THEN 'DORRINEX OneClick: XRechnung'\n" +
			"\t\t\t\t\tWHEN 34 THEN 'E-Mail (DORRINEX OneClick): XRechnung'\n" +
			"\t\t\t\t\tWHEN 41 THEN 'Factoring (Druck)'\n" +
			"\t\t\t\t\tWHEN 42 THEN 'Factoring (E-Mail)'\n" +
			"\t\t\t\t\tWHEN 43 THEN 'Factoring (DORRINEX OneClick: PDF-Dokument)'\n" +
			"\t\t\t\t\tWHEN 61 THEN 'E-Mail (DORRINEX OneClick): ZUGFeRD'\n" +
			"\t\t\t\t\tWHEN 62 THEN 'DORRINEX OneClick: ZUGFeRD'\n" +
			"\t\t\t\t\tWHEN 6  THEN 'Druckservice'\n" +
			"\t\t\t\t\tELSE ''\n" +
			"\t\t\t\tEND                                                              -- Versandweg\n" +
			"\t\t\tFROM dbo.Person_v4 AS Man\n" +
			"\t\t\t\tINNER JOIN dbo.Rechnung_v4 r       ON r.Man_Id         = Man.Ps_Id\n" +
			"\t\t\t\tINNER JOIN dbo.Personalie pl       ON pl.Ps_Id         = Man.Ps_Id\n" +
			"\t\t\t\tINNER JOIN dbo.Mandant_Zeit mz     ON mz.Pl_Id         = pl.Pl_Id\n" +
			"\t\t\t\tINNER JOIN dbo.Person_v4 Kanz      ON Kanz.Ps_Id       = r.Kanz_Id\n" +
			"\t\t\t\tLEFT OUTER JOIN dbo.Rechnung_X rx  ON rx.flRg_ID       = r.Rg_Id\n" +
			"\t\t\t\tLEFT OUTER JOIN (\n" +
			"\t\t\t\t\tSELECT flRechnung, SUM(dwAuslagePauschal) AS Postpauschale\n" +
			"\t\t\t\t\tFROM dbo.tAuftrag\n" +
			"\t\t\t\t\tGROUP BY flRechnung\n" +
			"\t\t\t\t) AS ta_sum                        ON ta_sum.flRechnung = r.Rg_Id\n" +
			"\t\t\tWHERE mz.dbCurrentYear = -1\n" +
			"\t\t\t;\n" +
			"\t\t\t";

		/// <summary>
		/// Writes one row per service entry from vKORGLeistung. It takes billing type, work and
		/// billing states and invoice data from V_WAC_KOrg_OIAuftragAnzeige, matched on the entry's
		/// order id. The INNER joins drop entries whose client, office or order row is missing. The
		/// main contact is LEFT joined, so a client without one keeps its entries with NULL contact
		/// columns. Billing codes fall into groups starting at 0, 20, 40, 60 and 80; any unlisted
		/// code becomes 'unbekannte Berechnungsart'. This CASE must match KorgAuftrag_SQL. Date
		/// casts drop the time part, and the per-date year and month columns are computed by the
		/// target table.
		/// </summary>
		internal static string KorgLeistung_SQL =
            "INSERT INTO [DB_DataCube].dbo.KOrgLeistung\n" +
            "                (\n" +
            "                    LeistungId,\n" +
            "                    KanzId,\n" +
            "                    ManId,\n" +
            "                    ManNr,\n" +
            "                    ManName,\n" +
            "                    ManNr_Name,\n" +
            "                    MitId,\n" +
            "                    MitNr,\n" +
            "                    MitName,\n" +
            "                    MitNr_MitName,\n" +
            "                    AuftragId,\n" +
            "                    AufArtNr,\n" +
            "                    Auftragsart,\n" +
            "                    AufArtNr_Auftragsart,\n" +
            "                    AngNr,\n" +
            "                    Angelegenheit,\n" +
            "                    AngNr_Angelegenheit,\n" +
            "                    LfdNr,\n" +
            "                    ObjektNr,\n" +
            "                    Berechnungsart,\n" +
            "                    Arbeitszustand,\n" +
            "                    Abrechnungszustand,\n" +
            "                    AbrechnungszustandNr,\n" +
            "                    LeDatum,\n" +
            "                    -- LeDatum_Jahr, LeDatum_Monat, LeDatum_Tag: PERSISTED computed -> kein INSERT nötig\n" +
            "                    AufJahr,\n" +
            "                    AufMonat,\n" +
            "                    Stunden,\n" +
            "                    KostenIntern,\n" +
            "                    KostenExtern,\n" +
            "                    IntStundensatz,\n" +
            "                    ExtStundensatz,\n" +
            "                    HauptansprechpartnerNummer,\n" +
            "                    Hauptansprechpartner,\n" +
            "                    RgNr,\n" +
            "                    RgDatum\n" +
            "                    -- RgDatum_Jahr, RgDatum_Monat: PERSISTED computed -> kein INSERT nötig\n" +
            "                )\n" +
            "                SELECT\n" +
			"\t                vl.LgID,\n" +
            "                    vl.KanzID,                                                      -- KanzId\n" +
            "                    vl.ManID,                                                       -- ManId\n" +
            "                    vl.ManNr,                                                       -- ManNr\n" +
            "                    vl.Mandant,                                                     -- ManName\n" +
            "                    CAST(vl.ManNr AS VARCHAR(10)) + ' - ' + vl.Mandant,              -- ManNr_Name\n" +
            "                    vl.MitID,                                                       -- MitId\n" +
            "                    vl.MitNr,                                                       -- MitNr\n" +
            "                    vl.Mitarbeiter,                                                 -- MitName\n" +
            "                    CAST(vl.MitNr AS VARCHAR(10)) + ' - ' + vl.Mitarbeiter,          -- MitNr_MitName\n" +
            "                    vl.AufId,                                                       -- AuftragId\n" +
            "                    vl.AufNr,                                                       -- AufArtNr\n" +
            "                    vl.Auftrag,                                                     -- Auftragsart\n" +
            "                    CAST(vl.AufNr AS VARCHAR(3)) + ' - ' + vl.Auftrag,              -- AufArtNr_Auftragsart\n" +
            "                    vl.AngNr,                                                       -- AngNr\n" +
            "                    vl.Angelegenheit,                                               -- Angelegenheit\n" +
            "                    CAST(vl.AngNr AS VARCHAR(4)) + ' - ' + vl.Angelegenheit,       -- AngNr_Angelegenheit\n" +
            "                    vl.LfdNr,                                                       -- LfdNr\n" +
            "                    vl.ObjektNr,                                                    -- ObjektNr\n" +
            "                    CASE va.plBerechnungsArt\n" +
            "                        WHEN 0  THEN 'ohne Berechnung'\n" +
            "                        WHEN 1  THEN 'Wertgebühr gem. $ 10'\n" +
            "                        WHEN 2  THEN 'Betragsrahmengebühr gem. $ 11'\n" +
            "                        WHEN 3  THEN 'Zeitgebühr gem. $ 13'\n" +
            "                        WHEN 6  THEN 'Lieferung'\n" +
            "                        WHEN 7  THEN 'Vorschuss-Pauschale'\n" +
            "                        WHEN 20 THEN 'ohne Berechnung'\n" +
            "                        WHEN 21 THEN 'Wertgebühr gem. $ 11 BRAGO'\n" +
            "                        WHEN 22 THEN 'Rahmengebühr gem. $ 12 BRAGO'\n" +
            "                        WHEN 23 THEN 'Zeitgebühr gem. $ 3 (5) BRAGO'\n" +
            "                        WHEN 24 THEN 'Vereinbartes Honorar gem. $ 3 BRAGO'\n" +
            "                        WHEN 25 THEN 'Festgebühr'\n" +
            "                        WHEN 26 THEN 'Angemessene Gebühr'\n" +
            "                        WHEN 27 THEN 'Vorschuss-Pauschale'\n" +
            "                        WHEN 40 THEN 'ohne Berechnung'\n" +
            "                        WHEN 41 THEN 'Wertgebühr gem. $ 13 RVG'\n" +
            "                        WHEN 42 THEN 'Rahmengebühr gem. $ 14 RVG'\n" +
            "                        WHEN 43 THEN 'Zeitgebühr gem. $ 4 (2) RVG'\n" +
            "                        WHEN 44 THEN 'Vereinbartes Honorar gem. $ 4 RVG'\n" +
            "                        WHEN 45 THEN 'Festgebühr'\n" +
            "                        WHEN 46 THEN 'Angemessene Gebühr'\n" +
            "                        WHEN 47 THEN 'Vorschuss-Pauschale'\n" +
            "                        WHEN 60 THEN 'ohne Berechnung'\n" +
            "                        WHEN 63 THEN 'Zeitgebühr gem. Vereinbarung'\n" +
            "                        WHEN 67 THEN 'Vorschuss-Pauschale'\n" +
            "                        WHEN 68 THEN 'Tagessatz gem. Vereinbarung'\n" +
            "                        WHEN 80 THEN 'ohne Berechnung'\n" +
            "                        WHEN 82 THEN 'Betragsrahmengebühr gem. Vereinbarung'\n" +
            "                        WHEN 83 THEN 'Zeitgebühr gem. Vereinbarung'\n" +
            "                        WHEN 87 THEN 'Vorschuss-Pauschale'\n" +
            "                        ELSE        'unbekannte Berechnungsart'\n" +
            "                    END,                                                            -- Berechnungsart\n" +
            "                    va.psArbeitszustand,                                            -- Arbeitszustand  (kein Quellfeld in vKORGLeistung)\n" +
            "                    va.psAbrechnungszustand,                                        -- Abrechnungszustand\n" +
            "                    CAST(va.plAbrechnungszustand AS SMALLINT),                      -- AbrechnungszustandNr\n" +
            "                    CAST(vl.LgDatum AS DATE),                                       -- LeDatum\n" +
            "                    CAST(vl.AufJahr AS SMALLINT),                                   -- AufJahr\n" +
            "                    CAST(vl.AufMonat AS TINYINT),                                   -- AufMonat\n" +
            "                    vl.IstStunden,                                                  -- Stunden\n" +
            "                    vl.IstKosten,                                                   -- KostenIntern\n" +
            "                    vl.SollUmsatz,                                                  -- KostenExtern\n" +
            "                    vl.IntStundensatz,                                              -- IntStundensatz\n" +
            "                    vl.ExtStundensatz,                                              -- ExtStundensatz\n" +
            "                    MitHauptzust.Ps_Nr,                                             -- HauptansprechpartnerNummer\n" +
            "                    MitHauptzust.Ps_KurzName,                                       -- Hauptansprechpartner\n" +
            "                    va.psRechnungNrKanzlei,                                         -- RgNr\n" +
            "                    CAST(va.pdtRechnungDatum AS DATE)                               -- RgDatum\n" +
            "                FROM dbo.vKORGLeistung vl\n" +
            "                    INNER JOIN dbo.Person_v4 Man        ON Man.Ps_Id          = vl.ManID\n" +
            "                    LEFT JOIN  dbo.Person_v4 MitHauptzust ON MitHauptzust.Ps_Id = Man.Mit_Id -- Mandant kann ohne Hauptansprechpartner erfasst sein\n" +
            "                    INNER JOIN dbo.Person_v4 Kanz       ON Kanz.Ps_Id         = vl.KanzID\n" +
            "                    INNER JOIN dbo.V_WAC_KOrg_OIAuftragAnzeige va ON va.plAuftragID = vl.AufId\n" +
            "                ;\n" +
			"\t\t\t";

		/// <summary>
		/// Writes one row per row of V_WAC_KOrg_OIAuftragAnzeige whose client and office exist in
		/// Person_v4. Because those two joins are INNER, orders pointing to a missing person are
		/// left out. The main contact is LEFT joined through the client's Mit_Id, so it can be
		/// NULL. Most columns are copied directly from the view. Vorauszahlung is always NULL
		/// because the statement has no source for it. The combined 'number - name' columns cast
		/// the numbers to fixed VARCHAR lengths (10, 3 and 4). The billing-type CASE is the same
		/// one used for service entries, so a code shows the same text in both tables.
		/// </summary>
		internal static string KorgAuftrag_SQL =
			"INSERT INTO [DB_DataCube].dbo.KOrgAuftrag\n" +
            "(\n" +
            "    AuftragId,\n" +
            "    KanzId,\n" +
			"\tManId,\n" +
			"\tManNr,\n" +
            "    ManName,\n" +
            "    ManNr_Name,\n" +
            "    AufArtNr,\n" +
            "    Auftragsart,\n" +
            "    AufArtNr_Auftragsart,\n" +
            "    AngNr,\n" +
            "    Angelegenheit,\n" +
            "    AngNr_Angelegenheit,\n" +
            "    LfdNr,\n" +
            "    ObjektNr,\n" +
            "    Berechnungsart,\n" +
            "    Arbeitszustand,\n" +
            "    Abrechnungszustand,\n" +
            "    AbrechnungszustandNr,\n" +
            "    RgNr,\n" +
            "    RgDatum,\n" +
            "    -- RgDatum_Jahr, RgDatum_Monat, RgDatum_Tag: PERSISTED computed -> kein INSERT nötig\n" +
            "    AufMonat,\n" +
            "    AufJahr,\n" +
            "    Gebuehr,\n" +
            "    Stunden,\n" +
            "    Postpauschale,\n" +
            "    Auslagen,\n" +
            "    Vorauszahlung,\n" +
            "    KostenIntern,\n" +
            "    KostenExtern,\n" +
            "    DB1,\n" +
            "    DB2,\n" +
            "    HauptansprechpartnerNummer,\n" +
            "    Hauptansprechpartner,\n" +
			"\tVerrechnet\n" +
            ")\n" +
            "SELECT\n" +
			"\tva.plAuftragID,\t\t\t\t\t\t\t\t\t\t\t\t\t -- AuftragId\t\n" +
			"\tva.plKanzleiID,\t\t\t\t\t\t\t\t\t\t\t\t\t -- KanzId\n" +
			"\tva.plMandantID,\t\t\t\t\t\t\t\t\t\t\t\t\t -- ManId\n" +
            "    va.plMandantNr,                                                  -- ManNr\n" +
            "    va.psMandant,                                                    -- ManName\n" +
            "    CAST(va.plMandantNr AS VARCHAR(10)) + ' - ' + va.psMandant,       -- ManNr_Name\n" +
            "    va.plAuftragArtNr,                                               -- AufArtNr\n" +
            "    va.psAuftragArt,                                                 -- Auftragsart\n" +
            "    CAST(va.plAuftragArtNr AS VARCHAR(3)) + ' - ' + va.psAuftragArt, -- AufArtNr_Auftragsart\n" +
            "    va.plAngelegenheitNr,                                            -- AngNr\n" +
            "    va.psAngelegenheit,                                              -- Angelegenheit\n" +
            "    CAST(va.plAngelegenheitNr AS VARCHAR(4)) + ' - ' + va.psAngelegenheit, -- AngNr_Angelegenheit\n" +
            "    va.plLfdNr,                                                      -- LfdNr\n" +
            "    va.plObjektNr,                                                   -- ObjektNr\n" +
            "    CASE va.plBerechnungsArt\n" +
            "        WHEN 0  THEN 'ohne Berechnung'\n" +
            "        WHEN 1  THEN 'Wertgebühr gem. $ 10'\n" +
            "        WHEN 2  THEN 'Betragsrahmengebühr gem. $ 11'\n" +
            "        WHEN 3  THEN 'Zeitgebühr gem. $ 13'\n" +
            "        WHEN 6  THEN 'Lieferung'\n" +
            "        WHEN 7  THEN 'Vorschuss-Pauschale'\n" +
            "        WHEN 20 THEN 'ohne Berechnung'\n" +
            "        WHEN 21 THEN 'Wertgebühr gem. $ 11 BRAGO'\n" +
            "        WHEN 22 THEN 'Rahmengebühr gem. $ 12 BRAGO'\n" +
            "        WHEN 23 THEN 'Zeitgebühr gem. $ 3 (5) BRAGO'\n" +
            "        WHEN 24 THEN 'Vereinbartes Honorar gem. $ 3 BRAGO'\n" +
            "        WHEN 25 THEN 'Festgebühr'\n" +
            "        WHEN 26 THEN 'Angemessene Gebühr'\n" +
            "        WHEN 27 THEN 'Vorschuss-Pauschale'\n" +
            "        WHEN 40 THEN 'ohne Berechnung'\n" +
            "        WHEN 41 THEN 'Wertgebühr gem. $ 13 RVG'\n" +
            "        WHEN 42 THEN 'Rahmengebühr gem. $ 14 RVG'\n" +
            "        WHEN 43 THEN 'Zeitgebühr gem. $ 4 (2) RVG'\n" +
            "        WHEN 44 THEN 'Vereinbartes Honorar gem. $ 4 RVG'\n" +
            "        WHEN 45 THEN 'Festgebühr'\n" +
            "        WHEN 46 THEN 'Angemessene Gebühr'\n" +
            "        WHEN 47 THEN 'Vorschuss-Pauschale'\n" +
            "        WHEN 60 THEN 'ohne Berechnung'\n" +
            "        WHEN 63 THEN 'Zeitgebühr gem. Vereinbarung'\n" +
            "        WHEN 67 THEN 'Vorschuss-Pauschale'\n" +
            "        WHEN 68 THEN 'Tagessatz gem. Vereinbarung'\n" +
            "        WHEN 80 THEN 'ohne Berechnung'\n" +
            "        WHEN 82 THEN 'Betragsrahmengebühr gem. Vereinbarung'\n" +
            "        WHEN 83 THEN 'Zeitgebühr gem. Vereinbarung'\n" +
            "        WHEN 87 THEN 'Vorschuss-Pauschale'\n" +
            "        ELSE        'unbekannte Berechnungsart'\n" +
            "    END,                                                             -- Berechnungsart\n" +
            "    va.psArbeitszustand,                                             -- Arbeitszustand\n" +
            "    va.psAbrechnungszustand,                                         -- Abrechnungszustand\n" +
            "    CAST(va.plAbrechnungszustand AS SMALLINT),                       -- AbrechnungszustandNr\n" +
            "    va.psRechnungNrKanzlei,                                          -- RgNr\n" +
            "    CAST(va.pdtRechnungDatum AS DATE),                               -- RgDatum\n" +
            "    va.plMonat,                                                      -- AufMonat\n" +
            "    va.plJahr,                                                       -- AufJahr\n" +
            "    va.pcIstGebuehr,                                                 -- Gebuehr\n" +
            "    va.pcStundenAnzahl,                                              -- Stunden\n" +
            "    va.pcAuslagePauschal,                                            -- Postpauschale\n" +
            "    va.pcAuslageEinzel,                                              -- Auslagen\n" +
            "    NULL,                                                            -- Vorauszahlung (kein Quellfeld)\n" +
            "    va.pcIstKosten,                                                  -- KostenIntern\n" +
            "    va.pcSollUmsatz,                                                 -- KostenExtern\n" +
            "    va.pcIstDB,                                                      -- DB1\n" +
            "    va.pcSollDB,                                                     -- DB2\n" +
            "    MitHauptzust.Ps_Nr,                                              -- HauptansprechpartnerNummer\n" +
            "    MitHauptzust.Ps_KurzName,                                        -- Hauptansprechpartner\n" +
			"\tva.psVerrechnet\t\t\t\t\t\t\t\t\t\t\t\t\t -- Verrechnet\n" +
            "FROM dbo.V_WAC_KOrg_OIAuftragAnzeige va\n" +
            "    INNER JOIN dbo.Person_v4 Man        ON Man.Ps_Id          = va.plMandantID\n" +
            "    LEFT JOIN  dbo.Person_v4 MitHauptzust ON MitHauptzust.Ps_Id = Man.Mit_Id -- Mandant kann ohne Hauptansprechpartner erfasst sein\n" +
            "    INNER JOIN dbo.Person_v4 Kanz       ON Kanz.Ps_Id         = va.plKanzleiID;\n" +
			"\n" +
			"\t\t\t";
	}
}
