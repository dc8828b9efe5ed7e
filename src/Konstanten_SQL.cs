/*
 * Supplies T-SQL batches that copy firm, client, staff, fiscal-year, invoice, account, booking and
 * cost-centre data from the current database into tables of [DB_DataCube]. Nothing here opens a
 * connection or runs a command. Most batches read dbo.tTempMandantenBrowser, so that table must be
 * filled first. Most also filter by @MandantNrVon/@MandantNrBis and @WJJahrVon/@WJJahrBis, which
 * whoever runs them has to bind. Client keys are built the same way throughout, firm short name
 * plus '_' plus client number, so MandantId and WjId line up across the target tables. Several
 * batches carry bracketed tokens in table or column names, and this class leaves them as written.
 */
namespace TelroVo.DataCube
{
    /// <summary>
    /// Static holder of the SQL strings, with no methods; every member is an internal static string
    /// field read elsewhere in the assembly. The text itself sets an order between batches.
    /// Kost_SQL ends by updating StammMandant, so it only marks clients that StammMandanten_SQL has
    /// already inserted. The follow-up UPDATE statements in KanzleiAusgangsrechnungen_SQL and
    /// KontoBlatt_SQL have no filter on export date, so they recompute every row already in their
    /// target table, not just the rows added by the same batch.
    /// </summary>
    class Konstanten_SQL
    {
        #region "Variablen"

        /// <summary>
        /// Adds one WkDatenbank row for each firm short name on browser rows with diPapierkorb = 0,
        /// dlNr &gt; 0 and dbKanzlei = 0, where the name is neither NULL nor empty. DISTINCT folds
        /// repeated names, and the NOT EXISTS check skips names already stored, so a second run
        /// only adds firms that are new since the last one; an empty browser table inserts nothing.
        /// OrgId is the result of dbo.SYS_ConvertIntToUniqueidentifier(0), the same for every row.
        /// The path and server columns stay NULL, and Exportdatum is the server time at insert.
        /// </summary>
        internal static string WKDatenbank_SQL = @"INSERT INTO [DB_DataCube].dbo.WkDatenbank (OrgId, OrgIdName,ADD_LfdNummer, ADD_Beschreibung, ADD_Ordner, Path_Dorrinex_Daten, DataPath, Server, ServerPath, AccessPath, Exportdatum)
            	SELECT DISTINCT dbo.SYS_ConvertIntToUniqueidentifier(0), dsZustKanzleiKurzname, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL , GETDATE() AS ExportDatum 
				FROM dbo.tTempMandantenBrowser 
				WHERE not exists( select 1 from [DB_DataCube].dbo.WkDatenbank wk where wk.OrgIdName = dbo.tTempMandantenBrowser.dsZustKanzleiKurzname)
				and diPapierkorb = 0 
				AND dlNr > 0 AND dbKanzlei = 0 
				AND ISNULL(dsZustKanzleiKurzname, '') <> ''";


        internal static string StammMandanten_SQL = @"INSERT INTO [DB_DataCube].dbo.StammMandant
	                (OrgId, OrgIdName, MandantGuid, MandantId, Mandant, Exportdatum, TypMandant, IsAktiv, Name1, Nr_Name1, Name2, KURZBEZ, Nr_KurzBez
	                ,Strasse, Plz, Ort, Land, PlzPostfach, Postfach, PlzGross, Tel1Nr, Tel2Nr, Fax, Mobil, Email, [Url], UnternehmensGegenstand, Rechtsform, BranchenID,
                    Branche, FinanzamtNr, FinanzamtName, Steuernummer, Kontenrahmen, Hauswaehrung, Versteuerung,
                    Has_Finanzbuchhaltung, Has_Anlagenbuchhaltung, Has_Lohn, Has_Kanzlei, Has_OnlineId, Has_Banking, Has_Import, Has_Automatik, Has_SBA, Has_Rechnungseingangsbuch,
                    Has_SMART_Connect, Has_Dauerbuchen, Has_Zahlungsverkehr, Has_BuchungsbelegLohn, Has_Kost1, Has_Kost2
	                ,Ap_Haupt_Name, Ap_Fibu_Name, Ap_Lohn_Name, Ap_Bilanz_Name, Ap_SteuernBetrieb_Name, Ap_SteuernPrivat_Name, Ap_BeratungSteuern_Name, Ap_BeratungSonstige_Name,
                    PName1, PName2, PDoB, PDoB_Jahr, PDoB_Monat, PDoB_Tag, PDoB_Alter, PStrasse, PPlz, [POrt], PLand, PPlzPostfach, PPostfach, PPlzGross, PTel1Nr, PTel2Nr, PFax, PMobil, PEmail, PUrl,
                    MandatBeginnAm, MandatBeginnAm_Jahr, MandatBeginnAm_Monat, MandatBeginnAm_Tag, MandatBeginnAm_Alter, MandatEndetAm, MandatEndetAm_Jahr, MandatEndetAm_Monat, MandatEndetAm_Tag, MandatEndetAm_Alter)
				SELECT m.OrigId
				      , m.dsZustKanzleiKurzname
				      , m.MandantGuid
				      , m.MandantId
				      , m.dlNr
				      , m.ExportDatum
				      , m.dsMandantentyp
				      , m.IsAktiv
				      , m.Name1
				      , m.Nr_Name1
				      , NULL
				      , m.KurzBez
				      , m.Nr_KurzBez
					  ,m.dsHAStrasse
					  ,m.dsHAPlz
					  , m.dsHAOrt
					  , m.dsHALand
					  , NULL
					  , NULL
					  , NULL
					  , m.dsTelefon
					  , NULL
					  , m.dsFax
					  , NULL
					  , m.dsEMail
					  , NULL
					  , NULL
					  , CASE WHEN m.dlMandantentyp = 0 THEN m.dsMandantentyp ELSE m.dsRechtsform END AS Rechtsform
					  , branche
					  , branchenId
					  , NULL
					  , NULL
					  ,m.dsSteuernummer
					  , Kontenrahmen
					  , NULL
					  , NULL
					  , m.Has_Fibu
					  , m.Has_Anbu
					  , m.Has_Lohn
					  , m.Has_Kanzlei
					  , m.Has_OnlineId
					  , m.Has_Banking
					  , m.Has_Import
					  , m.Has_Automatik
					  , m.Has_SBA
					  , m.Has_Rechnungseingangsbuch
					  , m.Has_SMART_Connect
					  , m.Has_Dauerbuchen
					  , m.Has_Zahlungsverkehr
					  , m.Has_BuchungsbelegLohn
					  , m.Has_Kost1
					  , m.Has_Kost2
					  , m.ZustHaupt
					  , m.ZustFiu
					  , m.ZustLohn
					  , m.ZustBilanz
					  , m.ZustSteuern
					  , m.ZustSteuern
					  , m.ZustBeratung
					  , m.ZustSonstige
					  , NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL
					  , m.ddManSeit
					  , m.JahrManSeit
					  , m.MonatManSeit
					  , m.TagManSeit
					  , isnull(m.JahrManBis,year(getdate())) - m.JahrManSeit
					  , m.ddManBis
					  , m.JahrManBis
					  , m.MonatManBis
					  ,m.TagManbis
					  , NULL 
				FROM (SELECT 
					dbo.SYS_ConvertIntToUniqueidentifier(0) AS OrigId
					, m.dsZustKanzleiKurzname
					, m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantGuid
					, m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
				    ,m.dlNr, GETDATE() AS ExportDatum
					, m.dsMandantentyp
					, 1 AS IsAktiv
					, m.dsKurzname AS Name1
					, CAST(m.dlNr AS NVARCHAR(9)) + ' - ' + m.dsKurzname AS Nr_Name1
					, m.dsKurzname AS KurzBez
					, CAST(m.dlNr AS NVARCHAR(9)) + ' - ' + m.dsKurzname AS Nr_KurzBez
				    ,m.dsHAStrasse
					, m.dsHAPlz
					, m.dsHAOrt
					, m.dsHALand
					, m.dsTelefon
					, m.dsSteuernummer
					, m.dsFax, m.dsEMail
					, m.dsRechtsform
					, m.dlMandantentyp
				    ,ISNULL(m.ZustMitarbKurzname, '') AS ZustHaupt
					, ISNULL(mz.AA_ID_1, ISNULL(m.ZustMitarbKurzname, '')) AS ZustFiu
					, ISNULL(mz.AA_ID_2, ISNULL(m.ZustMitarbKurzname, '')) AS ZustLohn
				    ,ISNULL(mz.AA_ID_3, ISNULL(m.ZustMitarbKurzname, '')) AS ZustBilanz
					, ISNULL(mz.AA_ID_4, ISNULL(m.ZustMitarbKurzname, '')) AS ZustSteuern
					, ISNULL(mz.AA_ID_5, ISNULL(m.ZustMitarbKurzname, '')) AS ZustBeratung
				    ,ISNULL(mz.AA_ID_6, ISNULL(m.ZustMitarbKurzname, '')) AS ZustSonstige
				    ,(SELECT DISTINCT MAX(kr.Kr_Bezeichnung) 
						FROM dbo.Person_Wirtschaftsjahr wj 
							INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
							INNER JOIN dbo.Kontenrahmen kr ON kr.Kr_Id = wj.Kr_Id
						WHERE wj.PS_Id = m.idPerson 
						 AND wj.dlWJTyp = 1 
						 AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
						 OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))
					) AS Kontenrahmen
				   ,CASE WHEN (SELECT COUNT_BIG(*) FROM dbo.Person_Wirtschaftsjahr wj 
								INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
								WHERE wj.PS_Id = m.idPerson 
								AND wj.dlWJTyp = 1 
								AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
								OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))
					) > 0 THEN 'Ja' ELSE 'Nein' END AS Has_Fibu 
				   ,CASE WHEN (SELECT COUNT_BIG(*) FROM dbo.Wirtschaftsgut wg 
								   INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = wg.WJ_Id 
								   INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
									WHERE wj.PS_Id = m.idPerson 
									AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
									OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))
					) > 0 THEN 'Ja' ELSE 'Nein' END AS Has_Anbu
					, CASE WHEN (SELECT COUNT_BIG(*) 
								from Person_v4 pv
								where pv.ps_id=m.idperson
								and dlNrFremdsystem is not null
					) > 0 THEN 'Ja' ELSE 'Nein' END as Has_Lohn
					, CASE WHEN (SELECT top 1 mz.MaZt_Kanzlei 
								FROM dbo.Person_Wirtschaftsjahr wj 
									INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
									INNER JOIN dbo.Personalie pl on pl.Ps_Id = m.idPerson
									inner join  dbo.Mandant_Zeit mz ON mz.Pl_Id = pl.Pl_Id
								where
									((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
									OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
								order by wj.WJ_Id desc
						) = -1 THEN 'Ja' ELSE 'Nein' END   as Has_Kanzlei
					, case when isnull(m.dcPortalLogin,'nicht erstellt')<>'nicht erstellt'then'Ja'else 'Nein'end as Has_OnlineId
					,  CASE WHEN (SELECT  COUNT_BIG(*) FROM Buchungssatz bus
							INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
							INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
						WHERE wj.PS_Id=m.idPerson
						and bus.flIdKA IS NOT NULL
							--AND wj.dlWJTyp = 1 
							--AND bus.Bus_Storno=4
							AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
							OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
						) > 0 THEN 'Ja' ELSE 'Nein' END  as Has_Banking
					, CASE WHEN (SELECT  COUNT_BIG(*) FROM Buchungssatz bus
							INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
							INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
							LEFT JOIN (SELECT DISTINCT bd.Bus_Id, LEFT(ISNULL(bd.archivNumber, ''),3) AS archivNumber, bd.dokVerweisArt 
								FROM dbo.tBuchBelegDokument bd 
								WHERE bd.dokVerweisArt = 6 AND LEFT(ISNULL(bd.archivNumber,''),3) = 'UA:') 
								AS SBA ON SBA.Bus_Id = bus.Bus_Id
						WHERE wj.PS_Id=m.idPerson
						and (bus.Bus_Herkunft = 3 AND ISNULL(bus.flIdKA, 0) = 0 	AND NOT (ISNULL(sba.dokVerweisArt, 0) = 6 AND sba.archivnumber = 'UA:')
							--AND wj.dlWJTyp = 1 
							--AND bus.Bus_Storno=4
							AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
							OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
						)) > 0 THEN 'Ja' ELSE 'Nein' END  as Has_Import
					, CASE WHEN (SELECT  COUNT_BIG(*) FROM Buchungssatz bus
									INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
									INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
								WHERE wj.PS_Id=m.idPerson
									AND wj.dlWJTyp = 1 
									AND bus.Bus_Storno=4
									AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
									OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
						) > 0 THEN 'Ja' ELSE 'Nein' END  as Has_Automatik
					, CASE WHEN (SELECT  COUNT_BIG(*) FROM Buchungssatz bus
								INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
								INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
								LEFT JOIN (SELECT DISTINCT bd.Bus_Id, LEFT(ISNULL(bd.archivNumber, ''),3) AS archivNumber, bd.dokVerweisArt 
											FROM dbo.tBuchBelegDokument bd 
											WHERE bd.dokVerweisArt = 6 AND LEFT(ISNULL(bd.archivNumber,''),3) = 'UA:') 
											AS SBA ON SBA.Bus_Id = bus.Bus_Id
								WHERE wj.PS_Id=m.idPerson
									and (bus.DokVerweis IS NOT NULL AND ISNULL(sba.dokVerweisArt, 0) = 6 AND ISNULL(sba.archivNumber, '') = 'UA:' AND (bus.Bus_Herkunft = 0 OR bus.Bus_Herkunft = 3) AND ISNULL(bus.IstZbrBuchung, 0) = 0)
									--AND wj.dlWJTyp = 1 
									--AND bus.Bus_Storno=4
									AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
									OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
						) > 0 THEN 'Ja' ELSE 'Nein' END  as Has_SBA
					,  CASE WHEN (SELECT  COUNT_BIG(*) 
								FROM dbo.DokumentInfo di
								INNER JOIN dbo.Zeitraum zt ON di.Zt_Id=zt.Zt_Id
								WHERE di.PS_Id=m.idPerson
									and di.DokV_ID=1341
									AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
									OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
						) > 0 THEN 'Ja' ELSE 'Nein' END as Has_Rechnungseingangsbuch
					,  CASE WHEN (SELECT  COUNT_BIG(*) FROM Buchungssatz bus
							INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
							INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
							LEFT OUTER JOIN dbo.tZBRBuchungssatz zbr ON zbr.flBusId = bus.Bus_Id
						WHERE wj.PS_Id=m.idPerson
							and (bus.IstZbrBuchung IS NOT NULL AND ISNULL(zbr.ZbrHerkunftDetail1, 0) <> 13 AND ISNULL(bus.IstZbrBuchung, 0) = -1 AND bus.Bus_Herkunft = 120)
							--AND wj.dlWJTyp = 1 
							--AND bus.Bus_Storno=4
							AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
							OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
						) > 0 THEN 'Ja' ELSE 'Nein' END  as Has_SMART_Connect
					,  CASE WHEN (SELECT  COUNT_BIG(*) FROM Buchungssatz bus
							INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
							INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
						WHERE wj.PS_Id=m.idPerson
							and (bus.Bus_Herkunft = 121)
							--AND wj.dlWJTyp = 1 
							--AND bus.Bus_Storno=4
							AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
							OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
						) > 0 THEN 'Ja' ELSE 'Nein' END  as Has_Dauerbuchen
					,  CASE WHEN (SELECT  COUNT_BIG(*) FROM Buchungssatz bus
							INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
							INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
							inner join buchung b on b.Bus_Id=bus.bus_id
							inner join dbo.Offener_Posten op on op.Bu_Id=b.bu_id
							inner join zavezlz zave on zave.OP_Id=op.OP_Id
						WHERE wj.PS_Id=m.idPerson
							--and (bus.Bus_Herkunft = 121)
							--AND wj.dlWJTyp = 1 
							--AND bus.Bus_Storno=4
							AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
							OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
						) > 0 THEN 'Ja' ELSE 'Nein' END  as Has_Zahlungsverkehr
					,  CASE WHEN (SELECT  COUNT_BIG(*) FROM Buchungssatz bus
							INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
							INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
						WHERE wj.PS_Id=m.idPerson
						and bus.Bus_Herkunft = 2
							--AND wj.dlWJTyp = 1 
							--AND bus.Bus_Storno=4
							AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
							OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
						) > 0 THEN 'Ja' ELSE 'Nein' END  as Has_BuchungsbelegLohn
					,  CASE WHEN (SELECT  COUNT_BIG(*) FROM Buchungssatz bus
							INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
							INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
							inner join buchung b on b.Bus_Id=bus.bus_id
							inner join kostkbu kb on kb.Bu_Id=b.Bu_Id
							INNER JOIN kostkks kks ON kb.KKs_IdSoll=kks.KKs_Id
							INNER JOIN kostkkk kkk ON kkk.KKk_Id=kks.KKk_Id
						WHERE wj.PS_Id=m.idPerson
							and kkk.KKk_Sort = 1
							AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
							OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
						) > 0 THEN 'Ja' ELSE 'Nein' END  as  Has_Kost1
					, CASE WHEN (SELECT  COUNT_BIG(*) FROM Buchungssatz bus
							INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
							INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
							inner join buchung b on b.Bus_Id=bus.bus_id
							inner join kostkbu kb on kb.Bu_Id=b.Bu_Id
							INNER JOIN kostkks kks ON kb.KKs_IdSoll=kks.KKs_Id
							INNER JOIN kostkkk kkk ON kkk.KKk_Id=kks.KKk_Id
						WHERE wj.PS_Id=m.idPerson
							and kkk.KKk_Sort = 2
							AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) 
							OR (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))	
						) > 0 THEN 'Ja' ELSE 'Nein' END  as Has_Kost2
				   ,m.ddManSeit
				   , YEAR(m.ddManSeit) AS JahrManSeit
				   , MONTH(m.ddManSeit) AS MonatManSeit
				   , DAY(m.ddManSeit) AS TagManSeit
				   , m.ddManBis
				   , YEAR(m.ddManBis) AS JahrManBis
				   , MONTH(m.ddManBis) AS MonatManBis
				   , DAY(m.ddManBis) AS TagManBis
				   , z.dcBranche as branche
				   , z.MaZu_Branchenschluessel as branchenId
				FROM dbo.tTempMandantenBrowser m 
				left join dbo.MandantZusatz z on m.idPerson =z.Ps_Id
				LEFT OUTER JOIN dbo.tTempMandantenZustaend mz ON m.idPerson = mz.flIDPs
				WHERE 1=1
				AND m.dbKanzlei = 0 AND m.diPapierkorb = 0 AND m.dlNr > 0
				AND (m.dlNr BETWEEN @MandantNrVon AND @MandantNrBis)	
				AND (m.dsZustKanzleiKurzname IS NOT NULL)) as m";


        /// <summary>
        /// Exports outgoing firm invoices from V_WAC_KOrg_OIRechnung for every client row in the
        /// browser table, with no number-range filter, leaving out invoices whose pbStorno is -1.
        /// Postpauschale sums dwAuslagePauschal over the invoice's tAuftrag rows and is 0 when
        /// there are none. Missing status and dispatch values become -1, and name1 becomes '' when
        /// the first or last name is NULL. OrgId and OrgIdName both hold the firm short name. The
        /// closing UPDATE sets Brutto = steuer + Postpauschale + Netto on every row of the table:
        /// Netto 100, steuer 19 and Postpauschale 5 give 124, and a NULL part leaves Brutto NULL.
        /// </summary>
        internal static string KanzleiAusgangsrechnungen_SQL = @"
insert into [DB_DataCube].dbo.KanzRechnungsausgangsbuch(
						OrgId
						, OrgIdName
						, MandantId
						, KanzleiId
						, mandant
						, Exportdatum
						, RgDatum_Jahr
						, RgDatum_Monat
						, RgDatum_Tag 
						, DebitorFibu
						, RgNr
						, RgDatum
						, Netto
						, steuer
						, Postpauschale
						, Status
						, Versandweg
						, name1
						, Nr_Name1
						, kanzlei)
SELECT 
	m.dsZustKanzleiKurzname as OrgId
		, m.dsZustKanzleiKurzname as OrgName
		, m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
		, cast(m.dlnr as varchar(9))+' - '+ m.dsZustKanzleiKurzname as KanzleiId
		, m.dlnr as mandant
		, GETDATE() AS Exportdatum
		, year(vr.pdtDatum)
		, month(vr.pdtDatum)
		, day(vr.pdtDatum)
		, pl.DebitorenNummer
		, vr.plrechnungnr
		, vr.pdtDatum
		, vr.pcGebuehrSum
		, vr.pcUStSum
		, isnull((SELECT SUM(ta.dwAuslagePauschal) FROM dbo.tAuftrag AS ta
			WHERE ta.flRechnung = vr.plRechnungID
			GROUP BY ta.flRechnung), 0) AS SumPostPauschale
		, isnull(vr.plERechnungStatus,-1)
		, isnull(vr.plVersandwegLetztRg,-1)
		, isnull(vr.psMit_Vorname + ' ' + vr.psMit_Nachname, '') as name1
		, isnull(cast(vr.plKanzleiIdFibu as varchar(9)) + ' - ' + vr.psMit_Vorname + ' ' + vr.psMit_Nachname, '') as nr_name1
		, vr.plKanzleiIdFibu
	FROM dbo.V_WAC_KOrg_OIRechnung AS vr
	inner join dbo.tTempMandantenBrowser m on m.idPerson = vr.plMandantID
	left JOIN dbo.vzPerson pl ON pl.Ps_Id = vr.plMandantID
	where vr.pbStorno<>-1
	;
	
	update [DB_DataCube].dbo.KanzRechnungsausgangsbuch set Brutto =steuer+Postpauschale+Netto
	;
";

        /// <summary>
        /// Inserts each staff member from Person_v4 joined to Personalie and Mitarbeiter_Zeit_v4
        /// whose time row has diDeleteFlag = 0 and a dlType other than 8. A person with several
        /// such time rows is inserted once per row. The firm columns come from the browser row with
        /// dbKanzlei = -1 and the lowest dlNr. For example, number 1 named 'Nord' gives KanzleiId
        /// '1 - Nord' and, for Ps_Nr 42, MitarbeiterId '1 - Nord - 42'; without such a row these
        /// columns are NULL. OrgIdName is the alphabetically first client firm name. BBSUser, Team,
        /// Kostenstelle and both hourly rates get fixed empty or zero values.
        /// </summary>
        internal static string KanzleiMitarbeiter_SQL = @"INSERT INTO [DB_DataCube].dbo.KanzMitarbeiter
		            (OrgId, OrgIdName, MitarbeiterId, KanzleiId, Exportdatum
		            ,Kanzlei, MitarbeiterNr, BBSUser, Eintritt, Austritt, Nachname, Vorname, KurzBezeichnung, Standort, Team, Kostenstelle,StundensatzIntern, StundensatzExtern)
				SELECT dbo.SYS_ConvertIntToUniqueidentifier(0) AS OrgId, (SELECT TOP (1) dsZustKanzleiKurzname FROM dbo.tTempMandantenBrowser WHERE diPapierkorb = 0 AND dlNr > 0 AND dbKanzlei = 0  AND ISNULL(dsZustKanzleiKurzname, '') <> '' ORDER BY dsZustKanzleiKurzname) AS OrgIdName 
					  ,(SELECT TOP (1) CAST(m.dlNr AS NVARCHAR(9)) + ' - ' + m.dsKurzname FROM dbo.tTempMandantenBrowser m WHERE m.dbKanzlei = -1 AND m.diPapierkorb = 0 ORDER BY m.dlNr) + ' - ' + CAST(mit.Ps_Nr AS NVARCHAR(9)) AS MitarbieterId
					  ,(SELECT TOP (1) CAST(m.dlNr AS NVARCHAR(9)) + ' - ' + m.dsKurzname FROM dbo.tTempMandantenBrowser m WHERE m.dbKanzlei = -1 AND m.diPapierkorb = 0 ORDER BY m.dlNr) AS KanzleiId
					  , GETDATE() AS ExportDatum
					  ,(SELECT TOP (1) m.dlNr FROM dbo.tTempMandantenBrowser m WHERE m.dbKanzlei = -1 AND m.diPapierkorb = 0 ORDER BY m.dlNr) AS Kanzlei
					  ,mit.Ps_Nr, '' AS BBSUser, mit.Ps_Seit, mit.Ps_Bis, mit.Pl_Name AS Nachname, mit.Pl_Vorname, mit.Ps_KurzName
					  ,(SELECT TOP (1) m.dsKurzname FROM dbo.tTempMandantenBrowser m WHERE m.dbKanzlei = -1 AND m.diPapierkorb = 0 ORDER BY m.dlNr) AS Standort
					  ,'' AS Team, 0 AS Kostenstelle, 0 AS StdIntern, 0 AS StdExtern
				FROM (SELECT p.Ps_Id, p.Ps_Nr, p.Ps_KurzName, pl.Pl_Name, pl.Pl_Vorname, pl.pl_Titel, pl.Pl_Berufsbezeichnung,
							p.Ps_GebDat, p.Ps_Seit, p.Ps_Bis, ISNULL(adr.Strasse, '') AS Strasse, ISNULL(adr.PLZ, '') AS PLZ, ISNULL(adr.Ort,'') AS Ort
							FROM dbo.Person_v4 p INNER JOIN dbo.Personalie pl ON pl.Ps_Id = p.Ps_Id
							INNER JOIN dbo.Mitarbeiter_Zeit_v4 mzt ON mzt.Pl_Id = pl.Pl_Id INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = mzt.Zt_Id
							LEFT OUTER JOIN (SELECT padr.Ps_Id, padr.Zt_Id, ISNULL(adr.Adr_StrNr, '') AS Strasse, ISNULL(adr.Adr_PLZ, '') AS PLZ, ISNULL(adr.Adr_Ort,'') AS Ort
											 FROM dbo.Person_Adresse padr INNER JOIN dbo.Mitarbeiter_Zeit_v4 mzt ON mzt.Zt_Id = padr.Zt_Id INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = mzt.Zt_Id
											 INNER JOIN dbo.Adresse adr ON adr.Adr_Id = padr.Adr_Id WHERE padr.Adr_Typ = 1) adr ON adr.Ps_Id = p.Ps_Id AND adr.Zt_Id = mzt.Zt_Id
							WHERE mzt.diDeleteFlag = 0 AND mzt.dlType <> 8) AS mit";

        /// <summary>
        /// Inserts one row per fiscal year of type 1 for clients in range. Wirtschaftsjahr is the
        /// start and end date in style 104, joined as 'dd.mm.yyyy-dd.mm.yyyy', and WjId is
        /// MandantId + '_' + that text. Status maps the highest dlAktion in tBearbStatus for the
        /// year: 4, 6 and 7 get their own labels, any other value gives 'in Bearbeitung', and no
        /// rows give NULL. BuStapelOffen counts the months that hold Bus_Zustand = 1 bookings, so
        /// open bookings in months 3 and 5 give 2, and none give NULL. StandardBilanzSchema takes
        /// the frame name found in a top-level document whose period contains the year's start or
        /// end.
        /// </summary>
        internal static string Wirtschaftsjahre_SQL = @"INSERT INTO [DB_DataCube].dbo.Wirtschaftsjahre
	                (OrgId, OrgIdName, MandantGuid, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, WirtschaftsjahrEnde, JahrAnfang, JahrEnde, Exportdatum, Kontenrahmen,
                     Versteuerung, [Status], StandardBilanzSchema, BuStapelOffen)
				SELECT 
	WJ.OrgIdName
	, WJ.OrgIdName
	, WJ.MandantId AS MandantGuid
	, WJ.MandantId
	, WJ.MandantId + '_' + WJ.Wirtschaftsjahr AS WjId
	, WJ.dlNr AS Mandant
	, WJ.Wirtschaftsjahr
	, wj.WJVon AS WirtschaftssjahrAnfang
	, WJ.WJBis AS WirtschaftsjahrEnde
	, YEAR(WJ.WJVon) AS JahrAnfang
	, YEAR(WJ.WJBis) AS JahrEnde
	, GETDATE() AS ExportDatum
	, WJ.Kontenrahmen
	, wj.Wj_Istversteuerung
	, (SELECT CASE St.Stat WHEN 4 THEN 'E-Bilanz gesendet' WHEN 6 THEN 'Abschluss fertig' WHEN 7 THEN 'Abschluss geprüft' ELSE 'in Bearbeitung' END AS St 
		FROM  (SELECT MAX(dlAktion) AS Stat, flIdWj AS WJ_Id 
		FROM dbo.tBearbStatus 
		GROUP BY flIdWj) St
		WHERE St.WJ_Id = wj.WJ_Id)
	, wj.rahmen
	, (SELECT COUNT_BIG(*) AS BuStplOffen 
		FROM ( SELECT COUNT_BIG(*) AS anz
					, bus.WJ_Id
					, bus.Bus_Monat 
				FROM dbo.Buchungssatz bus 
				WHERE bus.Bus_Zustand = 1 
				GROUP BY bus.WJ_Id, bus.Bus_Monat) b 
		WHERE b.WJ_Id = wj.WJ_Id
		GROUP BY b.WJ_Id) AS BuStplOffen
FROM (SELECT DISTINCT dbo.SYS_ConvertIntToUniqueidentifier(0) AS OrigId
			, m.dsZustKanzleiKurzname AS OrgIdName
			, m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
			, m.idPerson
			, m.dlNr
			, m.dsKurzname
			, CASE WHEN m.dbKanzlei = 0 THEN 'Mandant' ELSE 'Kanzlei' END AS MandKanz
			, m.diPapierkorb
			, wj.WJ_Id
			, wj.dlWJTyp
			, zt.Zt_Von AS WJVon
			, zt.Zt_Bis AS WJBis
			, wj.Kr_Id
			, pp.I_Organization
			, (SUBSTRING(CONVERT(VARCHAR(10), zt.Zt_Von, 104), 1, 10) + '-' + SUBSTRING(CONVERT(VARCHAR(10), zt.Zt_Bis, 104), 1, 10)) AS Wirtschaftsjahr,
			CASE WHEN ISNULL(kr.Kr_Id, 0) = 0 THEN 'ohne' ELSE kr.Kr_Bezeichnung END AS Kontenrahmen
			, wj.Wj_Istversteuerung
			, (SELECT top 1
		(select top 1 ara.ARa_Bezeichnung 
			from AuswertungsRahmen ara 
			where
				ara.ARa_Art = 0 -- Bilanzrahmen
				AND ara.ARa_Typ = 1 -- Kanzleirahmen 
				and di.DI_DocInfo like '%'+ara.ARa_Bezeichnung+'%'
			) as rahmen
	FROM dbo.DokumentInfo di 
		INNER JOIN dbo.Dokumentvorlagen dokv ON dokv.DokV_Id = di.DokV_ID and dokv.App_Id IN (4830) AND dokv.DokV_Key IN (1001,1005) -- Einschraenken auf Bilanz und Jahresabschluss-Erlaeuterung
		INNER JOIN dbo.Zeitraum zt_akte 
			ON zt_akte.Zt_Id = di.Zt_Id 
				and di.dlParentDocID IS NULL -- Dokumente aus Bilanzberichten nicht mitzaehlen
				AND 
				(
					((zt.Zt_Von>=zt_akte.Zt_Von) AND (zt.Zt_Von<=zt_akte.Zt_Bis)) -- Beginn des WJ liegt im Aktenjahr
					OR				
					((zt.Zt_Bis>=zt_akte.Zt_Von) AND (zt.Zt_Bis<=zt_akte.Zt_Bis)) -- Ende des WJ liegt im Aktenjahr
				)
			) as rahmen
		FROM dbo.Person_Wirtschaftsjahr wj 
			INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id 
			INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = wj.PS_Id 
			INNER JOIN dbo.Person_v4 p ON p.Ps_Id = m.idPerson
			LEFT OUTER JOIN dbo.Kontenrahmen kr ON kr.Kr_Id = wj.Kr_Id
			LEFT OUTER JOIN dbo.Person_Portal pp ON pp.Ps_Id = wj.PS_Id AND p.dcGuidSDN = pp.Ps_GUID
		WHERE m.diPapierkorb = 0 
			AND m.dbKanzlei = 0 
			AND m.dsZustKanzleiKurzname IS NOT NULL 
			AND wj.dlWJTyp = 1
			AND (m.dlNr BETWEEN @MandantNrVon AND @MandantNrBis)
			AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR
					(ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) OR 
					(ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR
					(ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0)  AND ISNULL(@WJJahrBis, 0)))

	) AS WJ";

        internal static string Salden_SQL = @"INSERT INTO [DB_DataCube].dbo.Salden[Kontoart]
	                (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum,
                    BUCHUNGSKREIS, KONTO, BEZEICHNUNG, Konto_Bezeichnung, EbSaldo, JvkzSoll, JvkZHaben, EndSaldo, KontenArt,
                    Soll01, Haben01, Soll02, Haben02, Soll03, Haben03, Soll04, Haben04, Soll05, Haben05, Soll06, Haben06, Soll07, Haben07,
                    Soll08, Haben08, Soll09, Haben09, Soll10, Haben10, Soll11, Haben11, Soll12, Haben12, Soll13, Haben13, Soll14, Haben14)
				SELECT 
					adc.OrgIdName
					, adc.MandantId
					, adc.WjId
					, adc.Mandant
					, adc.Wirtschaftsjahr
					, adc.WirtschaftsjahrAnfang
					, GETDATE() AS Exportdatum
					, adc.BUCHUNGSKREIS
					, adc.KONTO
					, adc.BEZEICHNUNG
					, adc.Konto_Bezeichnung
					, SUM(CASE WHEN adc.VZ_Typ = 0 THEN adc.EBSaldo ELSE 0 END) AS EBSaldo
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.JvkzSoll ELSE 0 END) AS JvkzSoll
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.JvkzHaben ELSE 0 END) AS JvkzHaben
					, SUM(adc.EndSaldo) AS EndSaldo
					, adc.Art AS KontenArt
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll01 ELSE 0 END) AS Soll01
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben01 ELSE 0 END) AS Haben01
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll02 ELSE 0 END) AS Soll02
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben02 ELSE 0 END) AS Haben02
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll03 ELSE 0 END) AS Soll03
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben03 ELSE 0 END) AS Haben03
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll04 ELSE 0 END) AS Soll04
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben04 ELSE 0 END) AS Haben04
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll05 ELSE 0 END) AS Soll05
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben05 ELSE 0 END) AS Haben05
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll06 ELSE 0 END) AS Soll06
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben06 ELSE 0 END) AS Haben06
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll07 ELSE 0 END) AS Soll07
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben07 ELSE 0 END) AS Haben07
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll08 ELSE 0 END) AS Soll08
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben08 ELSE 0 END) AS Haben08
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll09 ELSE 0 END) AS Soll09
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben09 ELSE 0 END) AS Haben09
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll10 ELSE 0 END) AS Soll10
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben10 ELSE 0 END) AS Haben10
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll11 ELSE 0 END) AS Soll11
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben11 ELSE 0 END) AS Haben11
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll12 ELSE 0 END) AS Soll12
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben12 ELSE 0 END) AS Haben12
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Soll13 ELSE 0 END) AS Soll13
					, SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.Haben13 ELSE 0 END) AS Haben13
					, 0 AS Soll14
					, 0 AS Haben14 	
				FROM dbo.FU_ADD_DC_SuSa(@MandantNrVon,@MandantNrBis,@WJJahrVon,@WJJahrBis,@Standort) adc 
				WHERE 1=1
				AND (ISNULL(@Art,-1) = -1 OR ISNULL(@Art, -1) = adc.Art)
				GROUP BY adc.MandKanz, adc.OrgIdName, adc.MandantId, adc.dlNr, adc.WjId, adc.Mandant, adc.Wirtschaftsjahr, adc.WirtschaftsjahrAnfang, adc.Art, adc.ExportDatum, adc.BUCHUNGSKREIS, adc.KONTO, adc.BEZEICHNUNG, adc.Konto_Bezeichnung
";

        internal static string OffenePosten_SQL = @"INSERT INTO [DB_DataCube].dbo.[OPAusgl]Posten[Kontoart]
	                (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum, KONTO, KURZBEZ, Konto_KurzBez, BELEGDATUM, BELEGDATUM_Jahr, BELEGDATUM_Monat, BELEGDATUM_Tag, BELEGNUMMER1, BELEGNUMMER2
	                ,NETTODATUM, GEGENKONTO, BETRAG, BUCHUNGSTEXT, MAHNSTUFE, MAHNDATUM0, MAHNDATUM1, MAHNDATUM2, MAHNSTATUS, MAHNSPERRE, STEUERART, STEUERPROZENT, WHRGID, WKURS, ZAHLSTATUS, ZAHLUNGSART, VERMERK, Auszifferungsdatum)
				SELECT distinct
					 mwj.OrgIdName
					, mwj.MandantId
					, mwj.MandantId + '_' + mwj.Wirtschaftsjahr AS WJId
					, mwj.dlNr AS Mandant
					, mwj.Wirtschaftsjahr
					, mwj.WJVon AS WirtschaftsjahrAnfang
					, GETDATE() AS ExportDatum
					, opsknr.Sk_Nr AS KONTO
					, ISNULL(opsknr.Sk_Kurzbezeichnung
					, oprknr.Rk_Kurzbezeichnung) AS KurzBez
					, CAST(op.OP_SkNr AS NVARCHAR(9)) + ' - ' + ISNULL(opsknr.Sk_Kurzbezeichnung, oprknr.Rk_Kurzbezeichnung) AS Konto_KurzBez
					, op.OP_Datum_Beleg AS BelegDatum
					, YEAR(op.OP_Datum_Beleg) AS BelegdatumJahr
					, MONTH(op.OP_Datum_Beleg) AS BelegdatumMonat
					, DAY(op.OP_Datum_Beleg) AS BelegdatumTag
					, op.Bus_Beleg1 AS Belegnummer1
					, op.OP_Beleg2 AS Belegnummer2
					, op.OP_Valuta AS NETTODatum
					, sknr.Sk_Nr AS GegenKonto
					, case when @art=1 
						then CASE WHEN op.OP_Art = 2 or bus.Bus_Haben=0  THEN op.Bu_EuroBetrag * -1 ELSE op.Bu_EuroBetrag END 
						else CASE WHEN op.OP_Art = 2 or bus.Bus_Haben=-1  THEN op.Bu_EuroBetrag * -1 ELSE op.Bu_EuroBetrag END
					END AS BETRAG
					, CASE WHEN LEN(ISNULL(op.OP_Text, '')) > 0 THEN op.OP_Text ELSE ISNULL(op.Bus_Text, '') END AS Buchungstext
					, (SELECT MAX(opm.OPMA_Stufe) FROM dbo.OP_Mahndaten opm WHERE opm.OP_Id = op.OP_Id) AS Mahnstufe
					, (SELECT opm.OPMA_Datum FROM dbo.OP_Mahndaten opm WHERE opm.OP_Id = op.OP_Id AND opm.OPMA_Stufe = 0) AS Mahndatum0
					, (SELECT opm.OPMA_Datum FROM dbo.OP_Mahndaten opm WHERE opm.OP_Id = op.OP_Id AND opm.OPMA_Stufe = 1) AS Mahndatum1
					, (SELECT opm.OPMA_Datum FROM dbo.OP_Mahndaten opm WHERE opm.OP_Id = op.OP_Id AND opm.OPMA_Stufe = 2) AS Mahndatum2
					, NULL AS Mahnstatus
					, NULL AS Mahnsperre
					, NULL Steuerart
					, NULL AS Steuerprozent
					, NULL AS WHRGID
					, NULL AS WKURS
					, NULL AS Zahlstatus
					, NULL AS Zahlungsart
					, '' AS Vermerk
					, op.OP_Ausgleichsjahr AS Auszifferungsdatum
				FROM 
					dbo.V_SBS_Applications_REWE_OPLISTE op
					INNER JOIN dbo.Buchung bu ON bu.Bus_Id = op.Bus_Id
					INNER JOIN dbo.Stammkonto sknr ON op.Sk_Id_GegenKonto = sknr.Sk_Id
					INNER JOIN dbo.Stammkonto opsknr ON op.Sk_Id_Konto = opsknr.Sk_Id
					INNER JOIN dbo.Rahmenkonto oprknr ON oprknr.Rk_Id = opsknr.Rk_Id
					INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon ,@MandantNrBis ,@WJJahrVon ,@WJJahrBis ,@Standort)  mwj ON mwj.WJ_Id = op.WJ_Id
					left join buchungssatz bus on bus.Bus_Id = bu.Bus_Id
					left join tBuchungskreis bukr on bukr.idBukreis= bus.flBukreisId
					left join (select bp.OP_Ausgleich_Nr
								from dbo.V_SBS_Applications_REWE_OPLISTE bp
								INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon ,@MandantNrBis ,@WJJahrVon ,@WJJahrBis ,@Standort)  mwj ON mwj.WJ_Id = bp.WJ_Id
								group by bp.OP_Ausgleich_Nr
								having sum(CASE WHEN bp.OP_Art = 2 THEN bp.Bu_EuroBetrag * -1 ELSE bp.Bu_EuroBetrag END) = 0) bp ON bp.OP_Ausgleich_Nr = op.OP_Ausgleich_Nr
				WHERE ((ISNULL(YEAR(op.OP_Ausgleichsjahr), 0) > 0 AND @Offen = 0) OR (ISNULL(YEAR(op.OP_Ausgleichsjahr), 0) = 0 AND @Offen = 1))
					AND ISNULL(opsknr.Sk_Art, oprknr.Rk_Art) = @Art
					and ((bp.OP_Ausgleich_Nr is null and @Offen=1) or(bp.OP_Ausgleich_Nr is not null and @Offen=0))";

        internal static string KontoBlatt_SQL = @"INSERT INTO [DB_DataCube].dbo.Kontenblatt[Kontoart]
	                (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum
		,KONTO, UktoKONTO, BUCHUNGSKREIS, BUCHUNGSSL, BELEGDATUM, FkBELEGDATUM, BELEGDATUM_Jahr, BELEGDATUM_Monat, BELEGDATUM_Tag, BELEGNR, BUCHSTEUERSL, GEGENKONTO, BETRAG,BETRAG_ABS, BETRAG_SOLL, BETRAG_HABEN, BUCHUNGSTEXT, HERKUNFT, HerkunftText
		,KOST1, KOST2, KOSTMENGE, BELEGNR2, Periode, ErfassungsDatum, ErfasstVon, AenderungsDatum, GeaendertVon, FALLART_13b, BuchungsJahr, BuchungsMonat, JournalSeite, KOSTLEISTUNGSDATUM
		,WAEHRUNGSID, WaehrungKuerzel, WKURS, TransaktionsBetrag, VORANMELDUNGSZEITRAUM, LEISTUNGSDATUM, BELEGLINK, m_BuchungsId
		,ABGESTIMMT, BU_FREIESFELD1, BU_FREIESFELD2, BU_FREIESFELD3, BU_FREIESFELD4, BU_FREIESFELD5, BU_FREIESFELD6, BU_FREIESFELD7, BU_FREIESFELD8, BU_FREIESFELD9, BU_FREIESFELD10
		,BU_FREIESFELD11, BU_FREIESFELD12, BU_FREIESFELD13, BU_FREIESFELD14, BU_FREIESFELD15, BU_FREIESFELD16, BU_FREIESFELD17, BU_FREIESFELD18, BU_FREIESFELD19, BU_FREIESFELD20)
				SELECT
				mwj.OrgIdName
				, mwj.MandantId
				, mwj.MandantId + '_' + mwj.Wirtschaftsjahr AS WJId
				, mwj.dlNr AS Mandant, mwj.Wirtschaftsjahr
				, mwj.WJVon AS WirtschaftsjahrAnfang
				, GETDATE() AS ExportDatum
				, skkonto.Sk_Nr AS KONTO
				, CASE WHEN ISNULL(bu.dcGesEndNr, '') <> '' THEN CAST(skkonto.Sk_Nr AS NVARCHAR(9)) + '.' + rtrim(lTRIM(ISNULL(bu.dcGesEndNr, ''))) ELSE '' END  AS UktoKonto
				, isnull(bukr.dlLfdNr, 0) as Buchungskreis
				, (select cast( ssl_soll.StSchl_Nr as varchar(9)) + ' - ' + ssl_soll.StSchl_Bezeichnung 
					from Steuersatz ss_soll 
					inner join tSteuerSchluessel ssl_soll on ssl_soll.StSchl_Id=ss_soll.StSchl_ID
					where ss_soll.StSatz_ID=bus.StSatz_Id_Soll)AS BuchungSSL
				, bus.Bus_Datum_Beleg AS BelegDatum
				, bus.Bus_Datum_Beleg AS FKBelegDatum
				, YEAR(bus.Bus_Datum_Beleg) AS Belegdatum_Jahr
				, MONTH(bus.Bus_Datum_Beleg) AS Belegdatum_Monat
				, DAY(bus.Bus_Datum_Beleg) AS Belegdatum_Tag
				, bus.Bus_Beleg1 AS Belegnummer
				, (select cast(ssl_haben.StSchl_Nr as varchar(9)) + ' - ' + ssl_haben.StSchl_Bezeichnung 
					from Steuersatz ss_haben 
					inner join tSteuerSchluessel ssl_haben on ssl_haben.StSchl_Id=ss_haben.StSchl_ID
					where ss_haben.StSatz_ID=bus.StSatz_Id_Haben)AS BuchSteuerSl
				, skgegen.Sk_Nr AS GegenKonto
				, null as Betrag
				, null as Betrag_abs
				, case when k.KBu_Haben is null 
					then 
						case when bu.Bu_Haben = 0
						then  bu.Bu_EuroBetrag
						else 0 
						end 
					else 
						case when k.KBu_Haben = 0 
						then  k.KBu_Euro 
						else 0 
						end 
					end as Betrag_soll
				, case when k.KBu_Haben is null 
					then 
						case when bu.Bu_Haben = -1
						then  bu.Bu_EuroBetrag
						else 0 
						end 
					else 
						case when k.KBu_Haben = -1 
						then  k.KBu_Euro 
						else 0 
						end 
					end as Betrag_haben
				, bus.Bus_Text AS Buchungstext
				, dbo.FU_ADD_DC_Herkunft(bus.Bus_Id, 1) AS Herkunft
				, dbo.FU_ADD_DC_Herkunft(bus.Bus_Id, 0) AS Herkunft_Text
				, dbo.FU_ADD_DC_GetKostenStelle(bus.Bus_Id,1,0) AS Kost1 -- Kostenstelle 1
				, dbo.FU_ADD_DC_GetKostenStelle(bus.Bus_Id,2,0) AS Kost2 -- Kostenstelle 2
				, 0 AS KostMenge
				, bus.Bus_Beleg2 AS BelegNr2
				, CAST(bus.Bus_Monat AS NVARCHAR(2)) + '.' + CAST(YEAR(mwj.WJBis) AS NVARCHAR(4)) AS Periode
				, ISNULL(bus.Bus_Datum_V, bus.Bus_Datum_E) AS Erfassungsdatum
				, CASE 
					WHEN bus.Bus_Mitarbeiter_V IS NOT NULL 
					THEN (SELECT m.Kurzname FROM dbo.V_WAC_Korg_Stammdaten_Mitarbeiter m WHERE m.ID = bus.Bus_Mitarbeiter_V) 
					ELSE (SELECT m.Kurzname FROM dbo.V_WAC_Korg_Stammdaten_Mitarbeiter m WHERE m.ID = bus.Bus_Mitarbeiter_E) 
				END AS ErfasstVon
				, null AS Aenderungsdatum
				, null AS GeaendertVon
				, NULL AS Fallart13b
				, YEAR(mwj.WJBis) AS BuchungsJahr
				, bus.Bus_Monat AS BuchungsMonat
				, NULL AS JournalSeite
				, bus.ddtLDatum AS LeistungsDatum
				, NULL as beleglink
				, null
				, NULL
				, NULL, NULL, NULL, NULL
				, cast(bus.bus_id as varchar(255)) as m_BuchungsId
				, NULL
				, cast(bus.bus_nr as varchar(255))
				, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL
				, ISNULL(skkonto.Sk_Verdichtung_Buchung, rkkonto.Rk_Verdichtung_Buchung)
				, ISNULL(skkonto.Sk_Aufwand_Ertrag, rkkonto.Rk_Aufwand_Ertrag)
				, mwj.wj_id									
FROM dbo.Buchungssatz bus 
left join tBuchungskreis bukr on bukr.idBukreis= bus.flBukreisId
INNER JOIN dbo.Buchung bu ON bu.Bus_Id = bus.Bus_Id
INNER JOIN dbo.Stammkonto skkonto ON skkonto.Sk_Id = bu.Sk_Id_Konto
left JOIN dbo.Rahmenkonto rkkonto ON rkkonto.Rk_Id = skkonto.Rk_Id
INNER JOIN dbo.Stammkonto skgegen ON skgegen.Sk_Id = bu.Sk_Id_GegenKonto
INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon ,@MandantNrBis ,@WJJahrVon ,@WJJahrBis ,@Standort)  mwj ON mwj.WJ_Id = bus.WJ_Id
left join ( select top 2 bu.Bus_Id 
							, kb.KBu_Haben
							, kb.KBu_Euro
							, kkk.KKk_Sort
							, kks.KKs_Nr
							, kks.KKs_Bez
						FROM dbo.Buchung bu 
						inner join kostkbu kb on kb.Bu_Id=bu.Bu_Id
						inner join kostkks kks on kb.KKs_IdSoll=kks.KKs_Id
						inner join kostkkk kkk on kkk.KKk_Id=kks.KKk_Id
						) as k on k.Bus_Id = bu.Bus_Id and k.Bus_Id is not null
WHERE ISNULL(skkonto.Sk_Art, rkkonto.rk_art) =@Art
;

[Expand]

update [DB_DataCube].dbo.Kontenblatt[Kontoart] set 
BETRAG_ABS=BETRAG_HABEN+BETRAG_SOLL
, betrag=(case when betrag_soll > 0 then betrag_soll else -1*betrag_haben end)
, Vorzeichen=(case when betrag_soll>0 then 'S' else 'H' end)
;

update [DB_DataCube].dbo.Kontenblatt[Kontoart] set 
ErsteZiffer_2 = substring(cast(cast(betrag_abs as int) as varchar),1,2)
, ErsteZiffer_1 = substring(cast(cast(betrag_abs as int) as varchar),1,1)
;

update [DB_DataCube].dbo.Kontenblatt[Kontoart] set 
GeaendertVon = (select top 1 repbus.mitarbeiter from dbo.RE_Protokoll_Buchungssatz repbus where repbus.New_Bus_Nr=BU_FREIESFELD1 and repbus.New_Bus_Beleg2=BELEGNR2 and repbus.WJId =BU_FREIESFELD20 order by repbus.DatumUhrzeit desc)
, AenderungsDatum = (select top 1 repbus.New_Bus_Datum_V from dbo.RE_Protokoll_Buchungssatz repbus where repbus.New_Bus_Nr=BU_FREIESFELD1 and repbus.New_Bus_Beleg2=BELEGNR2 and repbus.WJId =BU_FREIESFELD20 order by repbus.DatumUhrzeit desc)
, BUCHSTEUERSL = case when BU_FREIESFELD19 > 0 then BUCHSTEUERSL else '' end
, BUCHUNGSSL = case when BU_FREIESFELD19 > 0 then BUCHUNGSSL else '' end
, KOST1 = case when BU_FREIESFELD19 > 0 then KOST1 else '' end
, KOST2 = case when BU_FREIESFELD19 > 0 then KOST2 else '' end
;

update [DB_DataCube].dbo.Kontenblatt[Kontoart] set BELEGDATUM='31.12.1899' where belegdatum is null;
update [DB_DataCube].dbo.Kontenblatt[Kontoart] set ErfassungsDatum='31.12.1899' where ErfassungsDatum is null;

";

        /// <summary>
        /// Lists the ledger accounts of kind 0, read from the account or else its frame account,
        /// for each selected client fiscal year. Names and the processing code prefer the account's
        /// own value and fall back to the frame account, so a NULL Sk_Kurzbezeichnung shows
        /// Rk_Kurzbezeichnung, and Konto_KurzBez reads like '1000 - Kasse'. Kontenart maps codes 1
        /// to 15 to labels and any other code, or NULL, to 'Unbestimmt'. The twenty trailing NULLs
        /// fill, by position, the tax key, cost entry, lock, note, sub-account and Planzahl
        /// columns.
        /// </summary>
        internal static string Sachkonten_SQL = @"INSERT INTO [DB_DataCube].dbo.StammSachkonten
	                (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum
	                ,KONTO,KURZBEZ, Konto_KurzBez, BEZEICHNUNG, KONTENART
	                ,STEUERSLBeginnWJ, STEUERSLEndeWJ, KOST1EiNGABE, KOST2EiNGABE, GESPERRT, HINWEIS, UNTERKONTENJA
	                ,PlanzahlGesamt, Planzahl1, Planzahl2, Planzahl3, Planzahl4, Planzahl5, Planzahl6, Planzahl7, Planzahl8, Planzahl9, Planzahl10, Planzahl11, Planzahl12
					)
                SELECT 
					mwj.OrgIdName
					, mwj.MandantId
					, mwj.MandantId + '_' + mwj.Wirtschaftsjahr AS WJId
					, mwj.dlNr AS Mandant
					, mwj.Wirtschaftsjahr
					, mwj.WJVon AS WirtschaftsjahrAnfang
					, GETDATE() AS ExportDatum
					, sk.Sk_Nr AS KONTO
					, ISNULL(sk.Sk_Kurzbezeichnung, rk.Rk_Kurzbezeichnung) AS Kurzbez
					, CAST(sk.Sk_Nr AS NVARCHAR(9)) + ' - ' + ISNULL(sk.Sk_Kurzbezeichnung, rk.Rk_Kurzbezeichnung) AS Konto_Kurzbez
					, ISNULL(sk.Sk_Bezeichnung,rk.Rk_Bezeichnung) AS Bezeichnung
					, CASE ISNULL(sk.SK_Verarbeitung,rk.RK_Verarbeitung)
						WHEN 1 THEN 'AfA-Konto'
						WHEN 2 THEN 'Kassenkonto'
						WHEN 3 THEN 'Bankkonto'
						WHEN 4 THEN 'Kunden-Sammelkonto bzw. Forderungskonto'
						WHEN 5 THEN 'Lieferanten-Sammelkonto bzw. Verbindlichkeitenkonto'
						WHEN 6 THEN 'EB/Saldenvortragskonto'
						WHEN 7 THEN 'Hilfs- und Statistikkonto - keine Berücksichtigung bei JVZ'
						WHEN 8 THEN 'Reisekostenkonto'
						WHEN 9 THEN 'Sonder-AfA-Konto'
						WHEN 10 THEN 'Währungsdifferenzkonto (EUR/DEM)'
						WHEN 11 THEN 'Summenvortragskonto'
						WHEN 12 THEN 'Bewertungsbuchungen'
						WHEN 13 THEN 'Sonderposten Einstellung'
						WHEN 14 THEN 'Sonderposten Auflösung'
						WHEN 15 THEN 'Investitionsabzugsbetrag AfA-Konto'
						ELSE 'Unbestimmt' 
					END AS Kontenart
					,NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL 
			FROM dbo.Stammkonto sk 
				INNER JOIN dbo.Rahmenkonto rk ON rk.Rk_Id = sk.Rk_Id
					INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon ,@MandantNrBis ,@WJJahrVon ,@WJJahrBis ,@Standort)  mwj ON mwj.WJ_Id = sk.WJ_Id
			WHERE 1=1
				AND ISNULL(sk.Sk_Art, rk.Rk_Art) = 0";

        /// <summary>
        /// Builds monthly balances for sub-accounts. The inner query sums booking amounts per
        /// fiscal year, account and sub-number, but only for bookings with Bus_Opos other than 2
        /// whose dcGesEndNr equals a tUnterkonto dlUkNr of dlArt 1. The sub-number is left-padded
        /// to four characters, so '5' becomes '0005', then cast to SMALLINT 5, and
        /// Konto_Ukto_KurzBez reads like '1200.5 - Kasse'. Each SaldoN is the Soll of month N minus
        /// its Haben, e.g. 300 - 120 = 180. The sub-account's own name is used unless it is empty,
        /// in which case the account or frame account name is used.
        /// </summary>
        internal static string StammUK_SQL = @"INSERT INTO [DB_DataCube].dbo.StammUnterkonten
	                (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum
	                ,KONTO, UKTO_KONTONR, UKTO_KONTOBEZEICHNUNG, KURZBEZ, Konto_Ukto_KurzBez, KONTENART
	                ,UKTO_Saldo1, UKTO_Saldo2, UKTO_Saldo3, UKTO_Saldo4, UKTO_Saldo5, UKTO_Saldo6, UKTO_Saldo7
	                ,UKTO_Saldo8, UKTO_Saldo9, UKTO_Saldo10, UKTO_Saldo11, UKTO_Saldo12)
				SELECT 
					mwj.OrgIdName
					, mwj.MandantId
					, mwj.MandantId + '_' + mwj.Wirtschaftsjahr AS WJId, mwj.dlNr AS Mandant
					, mwj.Wirtschaftsjahr, mwj.WJVon AS WirtschaftsjahrAnfang, GETDATE() AS ExportDatum
					, UkSuSa.plSkNr AS KONTO
					, CAST(UkSuSa.psKtoNrnErw AS SMALLINT) AS UKTO_KONTONR
					, UkSuSa.Bezeichnung AS UKTO_KONTOBEZEICHNUNG
					, UkSuSa.KurzBez AS KURZBEZ
					, CAST(UkSuSa.plSkNr AS NVARCHAR(9)) + '.' + CAST(CAST(UkSuSa.psKtoNrnErw AS SMALLINT) AS VARCHAR(4)) + ' - ' + UkSuSa.KurzBez AS Konto_Ukto_KurzBez
					, CASE ISNULL(sk.SK_Verarbeitung,rk.RK_Verarbeitung)
						WHEN 1 THEN 'AfA-Konto'	WHEN 2 THEN 'Kassenkonto' WHEN 3 THEN 'Bankkonto'	WHEN 4 THEN 'Kunden-Sammelkonto bzw. Forderungskonto'
						WHEN 5 THEN 'Lieferanten-Sammelkonto bzw. Verbindlichkeitenkonto'			WHEN 6 THEN 'EB/Saldenvortragskonto'
						WHEN 7 THEN 'Hilfs- und Statistikkonto - keine Berücksichtigung bei JVZ'	WHEN 8 THEN 'Reisekostenkonto'
						WHEN 9 THEN 'Sonder-AfA-Konto'			WHEN 10 THEN 'Währungsdifferenzkonto (EUR/DEM)'	WHEN 11 THEN 'Summenvortragskonto'
						WHEN 12 THEN 'Bewertungsbuchungen'		WHEN 13 THEN 'Sonderposten Einstellung'			WHEN 14 THEN 'Sonderposten Auflösung'
						WHEN 15 THEN 'Investitionsabzugsbetrag AfA-Konto' ELSE 'Unbestimmt' END 
					AS Kontenart
					, (UkSuSa.pcSollMonat1 - UkSuSa.pcHabenMonat1) AS Saldo1
					, (UkSuSa.pcSollMonat2 - UkSuSa.pcHabenMonat2) AS Saldo2
					, (UkSuSa.pcSollMonat3 - UkSuSa.pcHabenMonat3) AS Saldo3
					, (UkSuSa.pcSollMonat4 - UkSuSa.pcHabenMonat4) AS Saldo4
					, (UkSuSa.pcSollMonat5 - UkSuSa.pcHabenMonat5) AS Saldo5
					, (UkSuSa.pcSollMonat6 - UkSuSa.pcHabenMonat6) AS Saldo6
					, (UkSuSa.pcSollMonat7 - UkSuSa.pcHabenMonat7) AS Saldo7
					, (UkSuSa.pcSollMonat8 - UkSuSa.pcHabenMonat8) AS Saldo8
					, (UkSuSa.pcSollMonat9 - UkSuSa.pcHabenMonat9) AS Saldo9
					, (UkSuSa.pcSollMonat10 - UkSuSa.pcHabenMonat10) AS Saldo10
					, (UkSuSa.pcSollMonat11 - UkSuSa.pcHabenMonat11) AS Saldo11
					, (UkSuSa.pcSollMonat12 - UkSuSa.pcHabenMonat12) AS Saldo12
				FROM 
					(SELECT	bus.WJ_Id AS WJ_Id, bu.Sk_Id_Konto AS Sk_Id, CASE WHEN ISNULL(UK.dsBezeichnung, '') = '' THEN ISNULL(Sk.Sk_Bezeichnung, Rk.Rk_Bezeichnung) ELSE uk.dsBezeichnung END  AS Bezeichnung,
						CASE WHEN ISNULL(UK.dsBezeichnung, '') = '' THEN ISNULL(Sk.Sk_KurzBezeichnung, Rk.Rk_Kurzbezeichnung) ELSE uk.dsBezeichnung END  AS KurzBez,
						CASE LEN(LTRIM(RTRIM(Bu.dcGesEndNr))) WHEN 0 THEN 0 ELSE uk.dlArt END  AS Art, UK.dlSkNr AS plSkNr, 
						CASE LEN(LTRIM(RTRIM(Bu.dcGesEndNr))) WHEN 0 THEN '0000' ELSE RIGHT('0000' + LTRIM(RTRIM(Bu.dcGesEndNr)), 4) END AS psKtoNrnErw, 
						SUM(CASE WHEN bus.Bus_Monat = 1 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat1, 
						SUM(CASE WHEN bus.Bus_Monat = 1 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat1, 
						SUM(CASE WHEN bus.Bus_Monat = 2 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat2,
						SUM(CASE WHEN bus.Bus_Monat = 2 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat2, 
						SUM(CASE WHEN bus.Bus_Monat = 3 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat3,
						SUM(CASE WHEN bus.Bus_Monat = 3 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat3,
						SUM(CASE WHEN bus.Bus_Monat = 4 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat4,
						SUM(CASE WHEN bus.Bus_Monat = 4 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat4, 
						SUM(CASE WHEN bus.Bus_Monat = 5 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat5,
						SUM(CASE WHEN bus.Bus_Monat = 5 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat5, 
						SUM(CASE WHEN bus.Bus_Monat = 6 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat6,
						SUM(CASE WHEN bus.Bus_Monat = 6 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat6, 
						SUM(CASE WHEN bus.Bus_Monat = 7 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat7,
						SUM(CASE WHEN bus.Bus_Monat = 7 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat7, 
						SUM(CASE WHEN bus.Bus_Monat = 8 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat8,
						SUM(CASE WHEN bus.Bus_Monat = 8 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat8, 
						SUM(CASE WHEN bus.Bus_Monat = 9 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat9, 
						SUM(CASE WHEN bus.Bus_Monat = 9 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat9, 
						SUM(CASE WHEN bus.Bus_Monat = 10 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat10,
						SUM(CASE WHEN bus.Bus_Monat = 10 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat10, 
						SUM(CASE WHEN bus.Bus_Monat = 11 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat11, 
						SUM(CASE WHEN bus.Bus_Monat = 11 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat11,
						SUM(CASE WHEN bus.Bus_Monat = 12 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollMonat12,
						SUM(CASE WHEN bus.Bus_Monat = 12 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenMonat12, 
						SUM(CASE WHEN bus.Bus_Monat = 13 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcSollAbschluss, 
						SUM(CASE WHEN bus.Bus_Monat = 13 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) as pcHabenAbschluss
					FROM dbo.Stammkonto AS Sk 
						INNER JOIN dbo.Rahmenkonto AS RK ON Sk.Rk_Id = RK.Rk_Id
						INNER JOIN dbo.Buchung AS Bu ON Sk.Sk_Id = Bu.Sk_Id_Konto 
						INNER JOIN dbo.Buchungssatz AS Bus ON Bu.Bus_Id = Bus.Bus_Id
						INNER JOIN dbo.tUnterkonto AS UK ON Sk.Sk_Id = UK.flSkId 
						INNER JOIN dbo.V_WAC_Applications_ReWe_Fibu_Unterkonten_MINdlUkNr AS vuk  ON UK.flSkId = vuk.flSkId AND UK.flWjId = vuk.flWjId
					WHERE Bus.Bus_Opos <> 2 AND (UK.dlArt = 1 AND Bu.dcGesEndNr = UK.dlUkNr)
					GROUP BY bus.WJ_ID, bu.Sk_Id_Konto, UK.dlSkNr, bu.dcGesEndNr, UK.dsBezeichnung, ISNULL(Sk.Sk_Bezeichnung, RK.Rk_Bezeichnung), UK.dlArt, ISNULL(Sk.Sk_Kurzbezeichnung,RK.Rk_Kurzbezeichnung)
				) AS UkSuSa
					INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = UkSuSa.Sk_Id INNER JOIN dbo.Rahmenkonto rk ON rk.Rk_Id = sk.Rk_Id
					INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon ,@MandantNrBis ,@WJJahrVon ,@WJJahrBis ,@Standort)  mwj ON mwj.WJ_Id = sk.Wj_Id
				WHERE 1=1";

        internal static string StammDebKred_SQL = @"INSERT INTO [DB_DataCube].dbo.Stamm[Kontoart]
	                (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum
	                ,KONTO,KURZBEZ, Konto_KurzBez, BEZEICHNUNG, BEZEICHNUNG2, BEZEICHNUNG3, STRASSE, PLZ, ORT, LAND, ANSPRECHPARTNER, ANREDE, BRIEFANREDE, GRUSSFORMEL
	                ,PLZPOSTFACH, POSTFACH, PLZ_GROSS, BRANCHE, TELEFON1, TELEFON2, MOBIL, TELEFAX, DFUE, EMAIL, WEBADRESSE, USTID
	                ,BANKNAME1, IBAN1, SWIFT1, BANKNAME2, IBAN2, SWIFT2, BANKNAME3, IBAN3, SWIFT3 
	                ,VERDICHTKONTO, KONTIERHILFE, STEUERSL, BUCHUNGSTEXT, STEUERNUMMER, ZAHLUNGSART, ZAHLSL, MAHNKONTO, MISCHKONTO
	                ,DIVERSES, SPRACHSCHLUESSEL, KUNDENNUMMER, KREDITLIMIT, VERSICHERUNGSNR, VERSICHERUNG, KREDITLIMITVERSICHERT, SORTSL1, SORTSL2, SORTSL3
	                ,KOST1EiNGABE, KOST2EINGABE, VERBANDSNR, VERBAND, MITGLIEDSNR, GESPERRT, HINWEIS, FREIESFELD1, FREIESFELD2, FREIESFELD3, FREIESFELD4, FREIESFELD5)
				SELECT DISTINCT
					DeKr.OrgIdName, DeKr.MandantId, DeKr.WJId, DeKr.Mandant, DeKr.Wirtschaftsjahr, DeKr.WirtschaftsjahrAnfang, DeKr.ExportDatum, DeKr.KONTO, DeKr.Kurzbez, DeKr.Konto_Kurzbez, DeKr.Bezeichnung
				   ,ku.Bezeichnung AS Bezeichnung2, ku.Kurzname AS Bezeichnung3, ku.[Straße (HA)] AS Strasse, ku.[PLZ (HA)] AS Postleitzahl, ku.[Ort (HA)] AS Ort,ku.[Land-Kz (HA)] AS Land
				   ,ku.[Asp. Name] AS AnsprechpartnerANSPRECHPARTNER, NULL AS ANREDE, NULL AS BRIEFANREDE, NULL AS GRUSSFORMEL, NULL AS PLZPOSTFACH, NULL AS POSTFACH, NULL AS PLZ_GROSS
				   ,NULL AS BRANCHE, NULL AS TELEFON1, NULL AS TELEFON2, NULL AS MOBIL, NULL AS TELEFAX, NULL AS DFUE, NULL AS EMAIL, NULL AS WEBADRESSE, CASE WHEN ISNULL(ku.[USt-IdNr], '') <> '' THEN ISNULL(ku.[USt-IdNr], '') ELSE dekr.UStId END AS USTID
				   ,ku.Bank AS BANKNAME1, ku.IBAN AS IBAN1, ku.SWIFT AS SWIFT1, NULL AS BANKNAME2, NULL AS IBAN2, NULL AS SWIFT2, NULL AS BANKNAME3, NULL AS IBAN3, NULL AS SWIFT3
				   ,DeKr.Sammelkonto AS VERDICHTKONTO, NULL AS KONTIERHILFE, NULL AS STEUERSL, NULL AS BUCHUNGSTEXT, NULL AS STEUERNUMMER, NULL AS ZAHLUNGSART, NULL AS ZAHLSL, NULL AS MAHNKONTO, NULL AS MISCHKONTO
				   ,NULL AS DIVERSES, NULL AS SPRACHSCHLUESSEL, NULL AS KUNDENNUMMER, NULL AS KREDITLIMIT, NULL AS VERSICHERUNGSNR, NULL AS VERSICHERUNG, NULL AS KREDITLIMITVERSICHERT, NULL AS SORTSL1, NULL AS SORTSL2, NULL AS SORTSL3
				   ,NULL AS KOST1EiNGABE, NULL AS KOST2EINGABE, NULL AS VERBANDSNR, NULL AS VERBAND, NULL AS MITGLIEDSNR, NULL AS GESPERRT, NULL AS HINWEIS
				   ,NULL AS FREIESFELD1, NULL AS FREIESFELD2, NULL AS FREIESFELD3, NULL AS FREIESFELD4, NULL AS FREIESFELD5
				FROM 
					(SELECT 
						  mwj.OrgIdName
						, mwj.MandantId
						, mwj.MandantId + '_' + mwj.Wirtschaftsjahr AS WJId
						, mwj.dlNr AS Mandant
						, mwj.Wirtschaftsjahr
						, mwj.WJVon AS WirtschaftsjahrAnfang
						, GETDATE() AS ExportDatum
						,sk.Sk_Nr AS KONTO
						, ISNULL(sk.Sk_Kurzbezeichnung, rk.Rk_Kurzbezeichnung) AS Kurzbez
						, CAST(sk.Sk_Nr AS NVARCHAR(9)) + ' - ' + ISNULL(sk.Sk_Kurzbezeichnung
						, rk.Rk_Kurzbezeichnung) AS Konto_Kurzbez
						, ISNULL(sk.Sk_Bezeichnung,rk.Rk_Bezeichnung) AS Bezeichnung
						, ISNULL(sk.Sk_Sammel
						, rk.Rk_Sammel) AS Sammelkonto
						, ISNULL(sk.Sk_UStIdent, '') AS UstId
						, mwj.idPerson
						, mwj.dlNr
						, mwj.WJVon
					FROM dbo.Stammkonto sk 
						INNER JOIN dbo.Rahmenkonto rk ON rk.Rk_Id = sk.Rk_Id
						INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon ,@MandantNrBis ,@WJJahrVon ,@WJJahrBis ,@Standort)  mwj ON mwj.WJ_Id = sk.WJ_Id
					WHERE 1=1
					AND (ISNULL(@Art,-1) = -1 OR ISNULL(@Art, -1) = ISNULL(sk.Sk_Art, rk.Rk_Art))) AS DeKr
				LEFT OUTER JOIN dbo.V_SBS_[KundeLieferantart]liste ku ON ku.IdMandant = dekr.idPerson AND ku.Nummer = dekr.KONTO";

        /// <summary>
        /// Inserts the cost centres of the KOSTKKK set that each selected fiscal year references
        /// through the column kkk_id_[KostArt]. DISTINCT leaves one row per client and centre even
        /// when several years link to the same set. KostId is MandantId + '_' + KKs_Id, e.g.
        /// 'ABC_17_305', and Nummer converts KKs_Nr to int before turning it into text. Typ holds
        /// the literal '[KostTyp]', and several other columns hold fixed values. The closing UPDATE
        /// sets Has_Kost[KostArt] to 'Ja' on every StammMandant row in the number range, whether or
        /// not any centre was found, so StammMandant must be filled first.
        /// </summary>
        internal static string Kost_SQL = @"insert into [DB_DataCube].dbo.StammKost[KostArt]
		(OrgIdName ,MandantId ,KostId ,Mandant ,Exportdatum ,Nummer ,Bezeichnung ,Kurzbezeichnung ,Nr_Bezeichnung ,Nr_Kurzbezeichnung ,Verantwortlich ,Typ ,Vortrag ,Leitkostenstelle ,Startdatum ,Abgerechnet ,AbgerechnetDatum ,Notiz)
		(SELECT DISTINCT mwj.OrgIdName
			, mwj.MandantId
			, mwj.MandantId + '_' + CAST(kks.KKs_Id AS NVARCHAR(9)) AS KostId
			, mwj.dlNr as Mandant
			, SYSDATETIME() as Exportdatum
			, CAST(convert(int,kks.KKs_Nr) AS NVARCHAR(9)) as Nummer
			, kks.KKs_Bez as Bezeichnung
			, kks.KKs_Kurz as Kurzbezeichnung
			, CAST(convert(int,kks.KKs_Nr) AS NVARCHAR(9)) + '_' + kks.KKs_Bez as Nr_Bezeichnung
			, CAST(convert(int,kks.KKs_Nr) AS NVARCHAR(9)) + '_' + kks.KKs_Kurz as Nr_Kurzbezeichnung
			, 'todo' as Verantwortlich
			, '[KostTyp]' as Typ
			, -1 as Vortrag
			, 'todo' as Leitkostenstelle
			, datetimefromparts(1899,12,30,0,0,0,0) as Startdatum
			, -1 as Abgerechnet
			, 'todo' as AbgerechnetDatum
			, 'todo' as Notiz
		FROM dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon ,@MandantNrBis ,@WJJahrVon ,@WJJahrBis ,@Standort)  mwj
			INNER JOIN dbo.KOSTKKK kkk ON kkk.KKk_Id = mwj.kkk_id_[KostArt]
			INNER JOIN dbo.KOSTKKS kks ON kks.KKk_Id = kkk.KKk_Id)
		;

		Update [DB_DataCube].dbo.StammMandant 
		SET Has_Kost[KostArt] = 'Ja' 
		WHERE Mandant BETWEEN @MandantNrVon AND @MandantNrBis;
";
        #endregion
    }
}
