-- Stand-in for the accounting system's source database (DORRINEX/AKTE) used only to try/test TelroVo DataCube.
-- It holds the tables, views, functions and procedures the program reads, with only the columns it reads,
-- and a small set of data: one firm, three clients (10001 and 10002 active, 10003 with a mandate end),
-- fiscal years 2023 and 2024 with postings, balances, open items, cost centres, payroll and firm data.
-- There are no licence rows in Einstellungen and tInstArt.
-- Load: SqlServerStandIn --load Quelle=stubs/SourceDb/Quelle.sql (batches separated by GO).

-------------------------------------------------------------------------------------------------------
-- Persons, clients, periods
-------------------------------------------------------------------------------------------------------
CREATE TABLE dbo.Zeitraum (
    Zt_Id INT NOT NULL PRIMARY KEY,
    Zt_Von DATETIME NOT NULL,
    Zt_Bis DATETIME NOT NULL
);
GO
CREATE TABLE dbo.Person_v4 (
    Ps_Id INT NOT NULL PRIMARY KEY,
    Ps_Nr INT NOT NULL,
    Ps_KurzName NVARCHAR(50) NOT NULL,
    Ps_GebDat DATETIME NULL,
    Ps_Seit DATETIME NULL,
    Ps_Bis DATETIME NULL,
    Mit_Id INT NULL,
    dcGuidSDN UNIQUEIDENTIFIER NULL,
    dlNrFremdsystem INT NULL,
    Zt_Id INT NULL,
    ManTyp_Id INT NULL,
    Kanzlei SMALLINT NOT NULL DEFAULT 0,
    Papierkorb INT NOT NULL DEFAULT 0,
    ManAufnahme DATETIME NULL,
    ManKuendigung DATETIME NULL,
    ZustKanzlei_Id INT NULL,
    ZustPartner_Id INT NULL,
    DebitorenNummer INT NULL
);
GO
CREATE TABLE dbo.Personalie (
    Pl_Id INT NOT NULL PRIMARY KEY,
    Ps_Id INT NOT NULL,
    Pl_Bezeichnung NVARCHAR(100) NULL,
    Pl_Name NVARCHAR(50) NULL,
    Pl_Vorname NVARCHAR(50) NULL,
    pl_Titel NVARCHAR(20) NULL,
    Pl_Berufsbezeichnung NVARCHAR(50) NULL,
    Pl_DebitorenNr INT NULL
);
GO
CREATE TABLE dbo.Mandant_Zeit (
    Pl_Id INT NOT NULL,
    Zt_Id INT NOT NULL,
    dbCurrentYear SMALLINT NOT NULL,
    MaZt_Kanzlei SMALLINT NOT NULL
);
GO
CREATE TABLE dbo.Mitarbeiter_Zeit_v4 (
    Pl_Id INT NOT NULL,
    Zt_Id INT NOT NULL,
    diDeleteFlag INT NOT NULL,
    dlType INT NOT NULL
);
GO
CREATE TABLE dbo.tTempMandantenBrowser (
    idPerson INT NOT NULL PRIMARY KEY,
    dlNr INT NOT NULL,
    dsKurzname NVARCHAR(50) NULL,
    dsRechtsform NVARCHAR(50) NULL,
    dsMandantentyp NVARCHAR(50) NULL,
    dlMandantentyp INT NULL,
    ddManSeit DATETIME NULL,
    ddManBis DATETIME NULL,
    diPapierkorb INT NOT NULL,
    dbKanzlei SMALLINT NOT NULL,
    dsZustKanzleiKurzname NVARCHAR(50) NULL,
    flZustKanzlei INT NULL,
    ZustMitarbKurzname NVARCHAR(50) NULL,
    dsHAStrasse NVARCHAR(100) NULL,
    dsHAPlz NVARCHAR(10) NULL,
    dsHAOrt NVARCHAR(50) NULL,
    dsHALand NVARCHAR(5) NULL,
    dsTelefon NVARCHAR(30) NULL,
    dsFax NVARCHAR(30) NULL,
    dsEMail NVARCHAR(100) NULL,
    dsSteuernummer NVARCHAR(30) NULL,
    dcPortalLogin NVARCHAR(50) NULL
);
GO
CREATE TABLE dbo.tTempMandantenZustaend (
    flIDPs INT NOT NULL,
    AA_ID_1 NVARCHAR(50) NULL,
    AA_ID_2 NVARCHAR(50) NULL,
    AA_ID_3 NVARCHAR(50) NULL,
    AA_ID_4 NVARCHAR(50) NULL,
    AA_ID_5 NVARCHAR(50) NULL,
    AA_ID_6 NVARCHAR(50) NULL
);
GO
CREATE TABLE dbo.tRechtsForm (
    idRechtsform INT NOT NULL PRIMARY KEY,
    dcName NVARCHAR(50) NOT NULL
);
GO
CREATE TABLE dbo.MandantZusatz (
    Ps_Id INT NOT NULL,
    dcBranche NVARCHAR(50) NULL,
    MaZu_Branchenschluessel NVARCHAR(10) NULL,
    MaZu_RechtsformId INT NULL
);
GO
CREATE TABLE dbo.Person_Portal (
    Ps_Id INT NOT NULL,
    Ps_GUID UNIQUEIDENTIFIER NULL,
    I_Organization NVARCHAR(50) NULL
);
GO
CREATE TABLE dbo.Adresse (
    Adr_Id INT NOT NULL PRIMARY KEY,
    Adr_StrNr NVARCHAR(100) NULL,
    Adr_PLZ NVARCHAR(10) NULL,
    Adr_Ort NVARCHAR(50) NULL
);
GO
CREATE TABLE dbo.Person_Adresse (
    Ps_Id INT NOT NULL,
    Zt_Id INT NOT NULL,
    Adr_Id INT NOT NULL,
    Adr_Typ INT NOT NULL
);
GO
CREATE TABLE dbo.Kommunikation (
    Km_Id INT NOT NULL PRIMARY KEY,
    KommMittArtId INT NOT NULL,
    Hauptkenner SMALLINT NOT NULL,
    Nummer NVARCHAR(100) NULL
);
GO
CREATE TABLE dbo.Person_Kommunikation (
    Ps_Id INT NOT NULL,
    Zt_Id INT NOT NULL,
    Km_Id INT NOT NULL
);
GO
CREATE TABLE dbo.Finanzamt_Steuernummer (
    FaStNr_Id INT NOT NULL PRIMARY KEY,
    FaStNr_Bereich INT NOT NULL,
    FaStNr_SteuerNummer NVARCHAR(30) NULL
);
GO
CREATE TABLE dbo.Person_Finanzamt (
    Ps_Id INT NOT NULL,
    Zt_Id INT NOT NULL,
    FaStNr_Id INT NOT NULL
);
GO
-------------------------------------------------------------------------------------------------------
-- Fiscal years, accounts, postings
-------------------------------------------------------------------------------------------------------
CREATE TABLE dbo.Kontenrahmen (
    Kr_Id INT NOT NULL PRIMARY KEY,
    Kr_Bezeichnung NVARCHAR(50) NOT NULL
);
GO
CREATE TABLE dbo.Person_Wirtschaftsjahr (
    WJ_Id INT NOT NULL PRIMARY KEY,
    PS_Id INT NOT NULL,
    Zt_Id INT NOT NULL,
    dlWJTyp INT NOT NULL,
    Kr_Id INT NULL,
    Wj_Istversteuerung SMALLINT NULL
);
GO
CREATE TABLE dbo.Rahmenkonto (
    Rk_Id INT NOT NULL PRIMARY KEY,
    Rk_Art INT NOT NULL,
    Rk_Bezeichnung NVARCHAR(100) NULL,
    Rk_Kurzbezeichnung NVARCHAR(50) NULL,
    Rk_Sammel INT NULL,
    RK_Verarbeitung INT NULL,
    Rk_Aufwand_Ertrag SMALLINT NULL,
    Rk_Verdichtung_Buchung SMALLINT NULL
);
GO
CREATE TABLE dbo.Stammkonto (
    Sk_Id INT NOT NULL PRIMARY KEY,
    WJ_Id INT NOT NULL,
    Rk_Id INT NOT NULL,
    Sk_Nr INT NOT NULL,
    Sk_Art INT NULL,
    Sk_Bezeichnung NVARCHAR(100) NULL,
    Sk_Kurzbezeichnung NVARCHAR(50) NULL,
    Sk_Sammel INT NULL,
    Sk_UStIdent NVARCHAR(20) NULL,
    SK_Verarbeitung INT NULL,
    Sk_Aufwand_Ertrag SMALLINT NULL,
    Sk_Verdichtung_Buchung SMALLINT NULL
);
GO
CREATE TABLE dbo.tBuchungskreis (
    idBukreis INT NOT NULL PRIMARY KEY,
    dlLfdNr INT NOT NULL
);
GO
CREATE TABLE dbo.tSteuerSchluessel (
    StSchl_Id INT NOT NULL PRIMARY KEY,
    StSchl_Nr INT NOT NULL,
    StSchl_Bezeichnung NVARCHAR(100) NOT NULL
);
GO
CREATE TABLE dbo.Steuersatz (
    StSatz_ID INT NOT NULL PRIMARY KEY,
    StSchl_ID INT NOT NULL,
    StSatz_Prozent DECIMAL(5, 2) NOT NULL
);
GO
CREATE TABLE dbo.Buchungssatz (
    Bus_Id INT NOT NULL PRIMARY KEY,
    WJ_Id INT NOT NULL,
    Bus_Nr INT NOT NULL,
    Bus_Monat INT NOT NULL,
    Bus_Datum_Beleg DATETIME NULL,
    Bus_Beleg1 NVARCHAR(20) NULL,
    Bus_Beleg2 NVARCHAR(20) NULL,
    Bus_Text NVARCHAR(100) NULL,
    Bus_Haben SMALLINT NOT NULL,
    Bus_Herkunft INT NOT NULL,
    Bus_Storno INT NOT NULL,
    Bus_Opos INT NOT NULL,
    Bus_Zustand INT NOT NULL,
    Bus_Datum_E DATETIME NULL,
    Bus_Datum_V DATETIME NULL,
    Bus_Mitarbeiter_E INT NULL,
    Bus_Mitarbeiter_V INT NULL,
    StSatz_Id_Soll INT NULL,
    StSatz_Id_Haben INT NULL,
    flBukreisId INT NULL,
    flIdKA INT NULL,
    IstZbrBuchung SMALLINT NULL,
    DokVerweis INT NULL,
    ddtLDatum DATETIME NULL
);
GO
CREATE TABLE dbo.Buchung (
    Bu_Id INT NOT NULL PRIMARY KEY,
    Bus_Id INT NOT NULL,
    Sk_Id_Konto INT NOT NULL,
    Sk_Id_GegenKonto INT NOT NULL,
    Bu_Haben SMALLINT NOT NULL,
    Bu_EuroBetrag DECIMAL(18, 2) NOT NULL,
    dcGesEndNr NVARCHAR(10) NULL
);
GO
CREATE TABLE dbo.tUnterkonto (
    flSkId INT NOT NULL,
    flWjId INT NOT NULL,
    dlSkNr INT NOT NULL,
    dlUkNr INT NOT NULL,
    dlArt INT NOT NULL,
    dsBezeichnung NVARCHAR(100) NULL
);
GO
CREATE TABLE dbo.tBuchBelegDokument (
    Bus_Id INT NOT NULL,
    archivNumber NVARCHAR(50) NULL,
    dokVerweisArt INT NULL
);
GO
CREATE TABLE dbo.tZBRBuchungssatz (
    flBusId INT NOT NULL,
    ZbrHerkunftDetail1 INT NULL
);
GO
CREATE TABLE dbo.RE_Protokoll_Buchungssatz (
    New_Bus_Nr NVARCHAR(20) NOT NULL,
    New_Bus_Beleg2 NVARCHAR(20) NULL,
    WJId NVARCHAR(20) NOT NULL,
    mitarbeiter NVARCHAR(50) NULL,
    New_Bus_Datum_V DATETIME NULL,
    DatumUhrzeit DATETIME NOT NULL
);
GO
CREATE TABLE dbo.Offener_Posten (
    OP_Id INT NOT NULL PRIMARY KEY,
    Bu_Id INT NOT NULL,
    OP_Art INT NOT NULL,
    OP_Valuta DATETIME NULL,
    OP_Beleg2 NVARCHAR(20) NULL,
    OP_Text NVARCHAR(100) NULL,
    OP_Ausgleich_Nr INT NULL,
    OP_Ausgleichsjahr DATETIME NULL
);
GO
CREATE TABLE dbo.OP_Mahndaten (
    OP_Id INT NOT NULL,
    OPMA_Stufe INT NOT NULL,
    OPMA_Datum DATETIME NULL
);
GO
CREATE TABLE dbo.zavezlz (
    OP_Id INT NOT NULL
);
GO
CREATE TABLE dbo.Wirtschaftsgut (
    WG_Id INT NOT NULL PRIMARY KEY,
    WJ_Id INT NOT NULL
);
GO
CREATE TABLE dbo.tBearbStatus (
    flIdWj INT NOT NULL,
    dlAktion INT NOT NULL
);
GO
CREATE TABLE dbo.Dokumentvorlagen (
    DokV_Id INT NOT NULL PRIMARY KEY,
    App_Id INT NOT NULL,
    DokV_Key INT NOT NULL
);
GO
CREATE TABLE dbo.DokumentInfo (
    DI_Id INT NOT NULL PRIMARY KEY,
    PS_Id INT NOT NULL,
    Zt_Id INT NOT NULL,
    DokV_ID INT NOT NULL,
    dlParentDocID INT NULL,
    DI_DocInfo NVARCHAR(200) NULL
);
GO
CREATE TABLE dbo.AuswertungsRahmen (
    ARa_Id INT NOT NULL PRIMARY KEY,
    ARa_Bezeichnung NVARCHAR(50) NOT NULL,
    ARa_Art INT NOT NULL,
    ARa_Typ INT NOT NULL
);
GO
-- Business partners behind V_SBS_Kundenliste (dlArt 1) and V_SBS_Lieferantenliste (dlArt 2)
CREATE TABLE dbo.tGeschaeftspartner (
    flIdPs INT NOT NULL,
    dlArt INT NOT NULL,
    dlNummer INT NOT NULL,
    dsBezeichnung NVARCHAR(100) NULL,
    dsKurzname NVARCHAR(50) NULL,
    dsStrasse NVARCHAR(100) NULL,
    dsPlz NVARCHAR(10) NULL,
    dsOrt NVARCHAR(50) NULL,
    dsLand NVARCHAR(5) NULL,
    dsAnsprechpartner NVARCHAR(50) NULL,
    dsUStIdNr NVARCHAR(20) NULL,
    dsBank NVARCHAR(50) NULL,
    dsIBAN NVARCHAR(34) NULL,
    dsSWIFT NVARCHAR(11) NULL
);
GO
-- Payment terms of a client
CREATE TABLE dbo.tZahlungsbedingung (
    flIdPs INT NOT NULL,
    dlZahlSL INT NOT NULL,
    dsBezeichnung NVARCHAR(100) NOT NULL,
    dlSkontoTage1 INT NULL,
    dcSkontoProzent1 DECIMAL(5, 2) NULL,
    dlSkontoTage2 INT NULL,
    dcSkontoProzent2 DECIMAL(5, 2) NULL,
    dlNettoTage INT NOT NULL
);
GO
-- Tax return figures transmitted through ELSTER
CREATE TABLE dbo.tElsterKennzahl (
    flIdPs INT NOT NULL,
    dsSteuerart NVARCHAR(50) NOT NULL,
    dsZeitraum NVARCHAR(20) NOT NULL,
    dlJahr INT NOT NULL,
    dsKennzahl NVARCHAR(10) NOT NULL,
    dsBezeichnung NVARCHAR(100) NULL,
    dcBetrag DECIMAL(18, 2) NOT NULL,
    dsStatus NVARCHAR(30) NULL,
    ddUebermittelt DATETIME NULL
);
GO
-------------------------------------------------------------------------------------------------------
-- Cost accounting (Kost1 = cost centres, Kost2 = cost objects)
-------------------------------------------------------------------------------------------------------
CREATE TABLE dbo.kostkkk (
    KKk_Id INT NOT NULL PRIMARY KEY,
    Ps_Id INT NOT NULL,
    KKk_Sort INT NOT NULL
);
GO
CREATE TABLE dbo.kostkks (
    KKs_Id INT NOT NULL PRIMARY KEY,
    KKk_Id INT NOT NULL,
    KKs_Nr INT NOT NULL,
    KKs_Bez NVARCHAR(50) NOT NULL,
    KKs_Kurz NVARCHAR(20) NOT NULL
);
GO
CREATE TABLE dbo.kostkbu (
    KBu_Id INT NOT NULL PRIMARY KEY,
    Bu_Id INT NOT NULL,
    KKs_IdSoll INT NOT NULL,
    KBu_Haben SMALLINT NOT NULL,
    KBu_Euro DECIMAL(18, 2) NOT NULL
);
GO
CREATE TABLE dbo.kostkpl (
    KKs_Id INT NOT NULL,
    WJ_Id INT NOT NULL,
    Sk_Id INT NOT NULL,
    KPl_Monat INT NOT NULL,
    KPl_Euro DECIMAL(18, 2) NOT NULL
);
GO
-------------------------------------------------------------------------------------------------------
-- Payroll
-------------------------------------------------------------------------------------------------------
CREATE TABLE dbo.tLohnKrankenkasse (
    dlKKNr INT NOT NULL PRIMARY KEY,
    dsBezeichnung NVARCHAR(100) NOT NULL
);
GO
CREATE TABLE dbo.tLohnart (
    dlLANr INT NOT NULL PRIMARY KEY,
    dsBezeichnung NVARCHAR(100) NOT NULL,
    dlArt INT NOT NULL
);
GO
CREATE TABLE dbo.tLohnPersonal (
    idLP INT NOT NULL PRIMARY KEY,
    flIdPs INT NOT NULL,
    dlPersNr INT NOT NULL,
    dsName NVARCHAR(50) NOT NULL,
    dsVorname NVARCHAR(50) NOT NULL,
    ddGeburt DATETIME NULL,
    ddEintritt DATETIME NULL,
    ddAustritt DATETIME NULL,
    dsTaetigkeit NVARCHAR(50) NULL,
    flKKNr INT NULL
);
GO
CREATE TABLE dbo.tLohnKonto (
    flIdLP INT NOT NULL,
    dlJahr INT NOT NULL,
    dlMonat INT NOT NULL,
    dcBrutto DECIMAL(18, 2) NOT NULL,
    dcSteuerBrutto DECIMAL(18, 2) NOT NULL,
    dcSVBrutto DECIMAL(18, 2) NOT NULL,
    dcNetto DECIMAL(18, 2) NOT NULL,
    dcAuszahlung DECIMAL(18, 2) NOT NULL
);
GO
CREATE TABLE dbo.tLohnBewegung (
    flIdLP INT NOT NULL,
    dlJahr INT NOT NULL,
    dlMonat INT NOT NULL,
    flLANr INT NOT NULL,
    dcBetrag DECIMAL(18, 2) NOT NULL,
    dcMenge DECIMAL(18, 2) NULL
);
GO
CREATE TABLE dbo.tLohnStatus (
    flIdPs INT NOT NULL,
    dlJahr INT NOT NULL,
    dlMonat INT NOT NULL,
    dlStatus INT NOT NULL
);
GO
-------------------------------------------------------------------------------------------------------
-- Free client fields
-------------------------------------------------------------------------------------------------------
CREATE TABLE dbo.tFreiesFeld (
    idFF INT NOT NULL PRIMARY KEY,
    dlFeldNr INT NOT NULL,
    dsBezeichnung NVARCHAR(50) NOT NULL,
    dsTyp NVARCHAR(20) NOT NULL
);
GO
CREATE TABLE dbo.tFreiesFeldWert (
    flIdFF INT NOT NULL,
    flIdPs INT NOT NULL,
    dsWert NVARCHAR(100) NULL
);
GO
-------------------------------------------------------------------------------------------------------
-- Firm organisation (orders, work records, invoices)
-------------------------------------------------------------------------------------------------------
CREATE TABLE dbo.AuftragsArt_v4 (
    AufArt_Id INT NOT NULL PRIMARY KEY,
    AufArt_Nr INT NOT NULL,
    AufArt_KurzBez NVARCHAR(50) NOT NULL
);
GO
CREATE TABLE dbo.tManAufartKanzMit (
    flMan INT NOT NULL,
    flAufArt INT NOT NULL,
    flMit INT NOT NULL
);
GO
CREATE TABLE dbo.Rechnung_v4 (
    Rg_Id INT NOT NULL PRIMARY KEY,
    Man_Id INT NOT NULL,
    Kanz_Id INT NOT NULL,
    Mit_Id INT NULL,
    Rg_Jahr INT NOT NULL,
    Rg_Nr INT NOT NULL,
    Rg_Datum DATETIME NOT NULL,
    Rg_Storno SMALLINT NOT NULL,
    Rg_GebuehrSum DECIMAL(18, 2) NOT NULL,
    Rg_UStSum DECIMAL(18, 2) NOT NULL,
    Rg_AuslgSum DECIMAL(18, 2) NOT NULL,
    Rg_ERechnungStatus INT NULL,
    VersandwegLetzteRg INT NULL
);
GO
CREATE TABLE dbo.Rechnung_X (
    flRg_ID INT NOT NULL
);
GO
CREATE TABLE dbo.tAuftrag (
    idAuftrag INT NOT NULL PRIMARY KEY,
    flMandant INT NOT NULL,
    flKanzlei INT NOT NULL,
    flRechnung INT NULL,
    dlAufArtNr INT NOT NULL,
    dsAufArt NVARCHAR(50) NOT NULL,
    dlAngNr INT NOT NULL,
    dsAngelegenheit NVARCHAR(50) NOT NULL,
    dlLfdNr INT NOT NULL,
    dlObjektNr INT NULL,
    dlBerechnungsArt INT NOT NULL,
    dsArbeitszustand NVARCHAR(30) NULL,
    dlAbrechnungszustand INT NOT NULL,
    dsAbrechnungszustand NVARCHAR(30) NULL,
    dlJahr INT NOT NULL,
    dlMonat INT NOT NULL,
    dwGebuehr DECIMAL(18, 2) NOT NULL,
    dwStunden DECIMAL(18, 2) NOT NULL,
    dwAuslagePauschal DECIMAL(18, 2) NOT NULL,
    dwAuslageEinzel DECIMAL(18, 2) NOT NULL,
    dwIstKosten DECIMAL(18, 2) NOT NULL,
    dwSollUmsatz DECIMAL(18, 2) NOT NULL,
    dsVerrechnet NVARCHAR(10) NULL
);
GO
CREATE TABLE dbo.tLeistung (
    idLeistung INT NOT NULL PRIMARY KEY,
    flAuftrag INT NOT NULL,
    flMitarbeiter INT NOT NULL,
    ddDatum DATETIME NOT NULL,
    dwStunden DECIMAL(18, 2) NOT NULL,
    dwIntSatz DECIMAL(18, 2) NOT NULL,
    dwExtSatz DECIMAL(18, 2) NOT NULL
);
GO
-------------------------------------------------------------------------------------------------------
-- Settings and installed modules (AKTE reads these for its licences; deliberately no licence rows)
-------------------------------------------------------------------------------------------------------
CREATE TABLE dbo.Einstellungen (
    Ein_Schluessel NVARCHAR(100) NOT NULL,
    Ein_Long INT NULL
);
GO
CREATE TABLE dbo.tInstArt (
    idIA INT NOT NULL,
    dbIALizenz SMALLINT NOT NULL
);
GO
-------------------------------------------------------------------------------------------------------
-- Views
-------------------------------------------------------------------------------------------------------
CREATE VIEW dbo.vzPerson
WITH SCHEMABINDING
AS
SELECT p.Ps_Id
    , p.Ps_Nr AS ManNr
    , p.Ps_KurzName AS Mandant
    , p.ManTyp_Id
    , p.Papierkorb
    , p.ManAufnahme
    , p.ManKuendigung
    , p.Ps_GebDat AS Geburtsdatum
    , p.ZustKanzlei_Id
    , p.ZustPartner_Id
    , p.Mit_Id
    , p.Zt_Id
    , p.Kanzlei
    , p.DebitorenNummer
FROM dbo.Person_v4 p
WHERE p.ManTyp_Id IS NOT NULL;
GO
CREATE UNIQUE CLUSTERED INDEX IX_vzPerson ON dbo.vzPerson (Ps_Id);
GO
CREATE VIEW dbo.vzKommunikation
AS
SELECT k.Km_Id, k.KommMittArtId, k.Hauptkenner, k.Nummer
FROM dbo.Kommunikation k;
GO
CREATE VIEW dbo.V_WAC_Korg_Stammdaten_Mitarbeiter
AS
SELECT DISTINCT p.Ps_Id AS ID, p.Ps_KurzName AS Kurzname
FROM dbo.Person_v4 p
    INNER JOIN dbo.Personalie pl ON pl.Ps_Id = p.Ps_Id
    INNER JOIN dbo.Mitarbeiter_Zeit_v4 mzt ON mzt.Pl_Id = pl.Pl_Id
WHERE mzt.diDeleteFlag = 0;
GO
CREATE VIEW dbo.V_WAC_Applications_ReWe_Fibu_Unterkonten_MINdlUkNr
AS
SELECT uk.flSkId, uk.flWjId, MIN(uk.dlUkNr) AS dlUkNr
FROM dbo.tUnterkonto uk
GROUP BY uk.flSkId, uk.flWjId;
GO
CREATE VIEW dbo.V_SBS_Applications_REWE_OPLISTE
AS
SELECT op.OP_Id
    , bus.Bus_Id
    , bus.WJ_Id
    , bu.Sk_Id_Konto
    , bu.Sk_Id_GegenKonto
    , sk.Sk_Nr AS OP_SkNr
    , bus.Bus_Datum_Beleg AS OP_Datum_Beleg
    , op.OP_Valuta
    , bus.Bus_Beleg1
    , op.OP_Beleg2
    , bu.Bu_EuroBetrag
    , op.OP_Art
    , bus.Bus_Text
    , op.OP_Text
    , op.OP_Ausgleich_Nr
    , op.OP_Ausgleichsjahr
FROM dbo.Offener_Posten op
    INNER JOIN dbo.Buchung bu ON bu.Bu_Id = op.Bu_Id
    INNER JOIN dbo.Buchungssatz bus ON bus.Bus_Id = bu.Bus_Id
    INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = bu.Sk_Id_Konto;
GO
CREATE VIEW dbo.V_SBS_Kundenliste
AS
SELECT gp.flIdPs AS IdMandant
    , gp.dlNummer AS Nummer
    , gp.dsBezeichnung AS Bezeichnung
    , gp.dsKurzname AS Kurzname
    , gp.dsStrasse AS [Straße (HA)]
    , gp.dsPlz AS [PLZ (HA)]
    , gp.dsOrt AS [Ort (HA)]
    , gp.dsLand AS [Land-Kz (HA)]
    , gp.dsAnsprechpartner AS [Asp. Name]
    , gp.dsUStIdNr AS [USt-IdNr]
    , gp.dsBank AS Bank
    , gp.dsIBAN AS IBAN
    , gp.dsSWIFT AS SWIFT
FROM dbo.tGeschaeftspartner gp
WHERE gp.dlArt = 1;
GO
CREATE VIEW dbo.V_SBS_Lieferantenliste
AS
SELECT gp.flIdPs AS IdMandant
    , gp.dlNummer AS Nummer
    , gp.dsBezeichnung AS Bezeichnung
    , gp.dsKurzname AS Kurzname
    , gp.dsStrasse AS [Straße (HA)]
    , gp.dsPlz AS [PLZ (HA)]
    , gp.dsOrt AS [Ort (HA)]
    , gp.dsLand AS [Land-Kz (HA)]
    , gp.dsAnsprechpartner AS [Asp. Name]
    , gp.dsUStIdNr AS [USt-IdNr]
    , gp.dsBank AS Bank
    , gp.dsIBAN AS IBAN
    , gp.dsSWIFT AS SWIFT
FROM dbo.tGeschaeftspartner gp
WHERE gp.dlArt = 2;
GO
CREATE VIEW dbo.V_WAC_KOrg_OIRechnung
AS
SELECT r.Rg_Id AS plRechnungID
    , r.Man_Id AS plMandantID
    , r.Rg_Datum AS pdtDatum
    , r.Rg_Nr AS plRechnungNr
    , r.Rg_GebuehrSum AS pcGebuehrSum
    , r.Rg_UStSum AS pcUStSum
    , r.Rg_Storno AS pbStorno
    , r.Rg_ERechnungStatus AS plERechnungStatus
    , r.VersandwegLetzteRg AS plVersandwegLetztRg
    , pl.Pl_Vorname AS psMit_Vorname
    , pl.Pl_Name AS psMit_Nachname
    , r.Kanz_Id AS plKanzleiIdFibu
FROM dbo.Rechnung_v4 r
    LEFT OUTER JOIN dbo.Personalie pl ON pl.Ps_Id = r.Mit_Id;
GO
CREATE VIEW dbo.V_WAC_KOrg_OIAuftragAnzeige
AS
SELECT a.idAuftrag AS plAuftragID
    , a.flKanzlei AS plKanzleiID
    , a.flMandant AS plMandantID
    , man.Ps_Nr AS plMandantNr
    , man.Ps_KurzName AS psMandant
    , a.dlAufArtNr AS plAuftragArtNr
    , a.dsAufArt AS psAuftragArt
    , a.dlAngNr AS plAngelegenheitNr
    , a.dsAngelegenheit AS psAngelegenheit
    , a.dlLfdNr AS plLfdNr
    , a.dlObjektNr AS plObjektNr
    , a.dlBerechnungsArt AS plBerechnungsArt
    , a.dsArbeitszustand AS psArbeitszustand
    , a.dsAbrechnungszustand AS psAbrechnungszustand
    , a.dlAbrechnungszustand AS plAbrechnungszustand
    , CASE WHEN r.Rg_Id IS NULL THEN NULL ELSE CAST(r.Rg_Jahr AS VARCHAR(4)) + '-' + CAST(r.Rg_Nr AS VARCHAR(9)) END AS psRechnungNrKanzlei
    , r.Rg_Datum AS pdtRechnungDatum
    , a.flRechnung AS plRechnungID
    , a.dlMonat AS plMonat
    , a.dlJahr AS plJahr
    , a.dwGebuehr AS pcIstGebuehr
    , a.dwStunden AS pcStundenAnzahl
    , a.dwAuslagePauschal AS pcAuslagePauschal
    , a.dwAuslageEinzel AS pcAuslageEinzel
    , a.dwIstKosten AS pcIstKosten
    , a.dwSollUmsatz AS pcSollUmsatz
    , a.dwGebuehr - a.dwIstKosten AS pcIstDB
    , a.dwSollUmsatz - a.dwIstKosten AS pcSollDB
    , a.dsVerrechnet AS psVerrechnet
FROM dbo.tAuftrag a
    INNER JOIN dbo.Person_v4 man ON man.Ps_Id = a.flMandant
    LEFT OUTER JOIN dbo.Rechnung_v4 r ON r.Rg_Id = a.flRechnung;
GO
CREATE VIEW dbo.vKORGLeistung
AS
SELECT l.idLeistung AS LgID
    , a.flKanzlei AS KanzID
    , a.flMandant AS ManID
    , man.Ps_Nr AS ManNr
    , man.Ps_KurzName AS Mandant
    , l.flMitarbeiter AS MitID
    , mit.Ps_Nr AS MitNr
    , mit.Ps_KurzName AS Mitarbeiter
    , a.idAuftrag AS AufId
    , a.dlAufArtNr AS AufNr
    , a.dsAufArt AS Auftrag
    , a.dlAngNr AS AngNr
    , a.dsAngelegenheit AS Angelegenheit
    , a.dlLfdNr AS LfdNr
    , a.dlObjektNr AS ObjektNr
    , l.ddDatum AS LgDatum
    , a.dlJahr AS AufJahr
    , a.dlMonat AS AufMonat
    , l.dwStunden AS IstStunden
    , l.dwStunden * l.dwIntSatz AS IstKosten
    , l.dwStunden * l.dwExtSatz AS SollUmsatz
    , l.dwIntSatz AS IntStundensatz
    , l.dwExtSatz AS ExtStundensatz
FROM dbo.tLeistung l
    INNER JOIN dbo.tAuftrag a ON a.idAuftrag = l.flAuftrag
    INNER JOIN dbo.Person_v4 man ON man.Ps_Id = a.flMandant
    INNER JOIN dbo.Person_v4 mit ON mit.Ps_Id = l.flMitarbeiter;
GO
-------------------------------------------------------------------------------------------------------
-- Functions
-------------------------------------------------------------------------------------------------------
-- The OrgId the export writes: the number as the last part of an otherwise zero GUID
-- (0 gives 00000000-0000-0000-0000-000000000000).
CREATE FUNCTION dbo.SYS_ConvertIntToUniqueidentifier (@Wert INT)
RETURNS UNIQUEIDENTIFIER
AS
BEGIN
    RETURN CAST('00000000-0000-0000-0000-' + RIGHT('000000000000' + CAST(@Wert AS VARCHAR(12)), 12) AS UNIQUEIDENTIFIER);
END;
GO
-- One row per fiscal year (type 1) of the clients in the number range whose start year lies in the
-- window, with the keys the DataCube tables use: OrgIdName (the responsible firm), MandantId
-- (firm + '_' + number), Wirtschaftsjahr ("dd.mm.yyyy-dd.mm.yyyy") and the client's cost
-- accounting circles kkk_id_1 (cost centres) and kkk_id_2 (cost objects). A @Standort other than
-- empty or 'ALLE KANZLEIEN' keeps only the clients of that firm.
CREATE FUNCTION dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre
(
    @MandantNrVon INT,
    @MandantNrBis INT,
    @WJJahrVon INT,
    @WJJahrBis INT,
    @Standort VARCHAR(100)
)
RETURNS TABLE
AS
RETURN
(
    SELECT m.dsZustKanzleiKurzname AS OrgIdName
        , m.dsZustKanzleiKurzname + '_' + CAST(m.dlNr AS NVARCHAR(9)) AS MandantId
        , m.idPerson
        , m.dlNr
        , wj.WJ_Id
        , SUBSTRING(CONVERT(VARCHAR(10), zt.Zt_Von, 104), 1, 10) + '-' + SUBSTRING(CONVERT(VARCHAR(10), zt.Zt_Bis, 104), 1, 10) AS Wirtschaftsjahr
        , zt.Zt_Von AS WJVon
        , zt.Zt_Bis AS WJBis
        , (SELECT MIN(k1.KKk_Id) FROM dbo.kostkkk k1 WHERE k1.Ps_Id = m.idPerson AND k1.KKk_Sort = 1) AS kkk_id_1
        , (SELECT MIN(k2.KKk_Id) FROM dbo.kostkkk k2 WHERE k2.Ps_Id = m.idPerson AND k2.KKk_Sort = 2) AS kkk_id_2
    FROM dbo.Person_Wirtschaftsjahr wj
        INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id
        INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = wj.PS_Id
    WHERE m.diPapierkorb = 0
        AND m.dbKanzlei = 0
        AND m.dsZustKanzleiKurzname IS NOT NULL
        AND wj.dlWJTyp = 1
        AND m.dlNr BETWEEN @MandantNrVon AND @MandantNrBis
        AND (ISNULL(@Standort, '') = '' OR @Standort = 'ALLE KANZLEIEN' OR m.dsZustKanzleiKurzname = @Standort)
        AND ((ISNULL(@WJJahrVon, 0) = 0 AND ISNULL(@WJJahrBis, 0) = 0) OR
             (ISNULL(@WJJahrBis, 0) = 0 AND ISNULL(@WJJahrVon, 0) >= YEAR(zt.Zt_Von)) OR
             (ISNULL(@WJJahrVon, 0) = 0 AND YEAR(zt.Zt_Von) <= ISNULL(@WJJahrBis, 0)) OR
             (ISNULL(@WJJahrVon, 0) > 0 AND ISNULL(@WJJahrBis, 0) > 0 AND YEAR(zt.Zt_Von) BETWEEN ISNULL(@WJJahrVon, 0) AND ISNULL(@WJJahrBis, 0)))
);
GO
-- Totals and balances per account, booking circle and fiscal year of the clients and years of
-- FU_ADD_DC_Mandanten_Wirtschaftsjahre. Bookings of month 0 are the opening balance (VZ_Typ 0);
-- months 1 to 13 are the movements (VZ_Typ 1). Amounts are debit minus credit.
CREATE FUNCTION dbo.FU_ADD_DC_SuSa
(
    @MandantNrVon INT,
    @MandantNrBis INT,
    @WJJahrVon INT,
    @WJJahrBis INT,
    @Standort VARCHAR(100)
)
RETURNS TABLE
AS
RETURN
(
    SELECT 'Mandant' AS MandKanz
        , mwj.OrgIdName
        , mwj.MandantId
        , mwj.dlNr
        , mwj.MandantId + '_' + mwj.Wirtschaftsjahr AS WjId
        , mwj.dlNr AS Mandant
        , mwj.Wirtschaftsjahr
        , mwj.WJVon AS WirtschaftsjahrAnfang
        , ISNULL(sk.Sk_Art, rk.Rk_Art) AS Art
        , GETDATE() AS ExportDatum
        , ISNULL(bukr.dlLfdNr, 0) AS BUCHUNGSKREIS
        , sk.Sk_Nr AS KONTO
        , ISNULL(sk.Sk_Bezeichnung, rk.Rk_Bezeichnung) AS BEZEICHNUNG
        , CAST(sk.Sk_Nr AS NVARCHAR(9)) + ' - ' + ISNULL(sk.Sk_Bezeichnung, rk.Rk_Bezeichnung) AS Konto_Bezeichnung
        , CASE WHEN bus.Bus_Monat = 0 THEN 0 ELSE 1 END AS VZ_Typ
        , SUM(CASE WHEN bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE -1 * bu.Bu_EuroBetrag END) AS EBSaldo
        , SUM(CASE WHEN bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS JvkzSoll
        , SUM(CASE WHEN bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS JvkzHaben
        , SUM(CASE WHEN bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE -1 * bu.Bu_EuroBetrag END) AS EndSaldo
        , SUM(CASE WHEN bus.Bus_Monat = 1 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll01
        , SUM(CASE WHEN bus.Bus_Monat = 1 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben01
        , SUM(CASE WHEN bus.Bus_Monat = 2 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll02
        , SUM(CASE WHEN bus.Bus_Monat = 2 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben02
        , SUM(CASE WHEN bus.Bus_Monat = 3 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll03
        , SUM(CASE WHEN bus.Bus_Monat = 3 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben03
        , SUM(CASE WHEN bus.Bus_Monat = 4 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll04
        , SUM(CASE WHEN bus.Bus_Monat = 4 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben04
        , SUM(CASE WHEN bus.Bus_Monat = 5 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll05
        , SUM(CASE WHEN bus.Bus_Monat = 5 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben05
        , SUM(CASE WHEN bus.Bus_Monat = 6 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll06
        , SUM(CASE WHEN bus.Bus_Monat = 6 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben06
        , SUM(CASE WHEN bus.Bus_Monat = 7 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll07
        , SUM(CASE WHEN bus.Bus_Monat = 7 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben07
        , SUM(CASE WHEN bus.Bus_Monat = 8 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll08
        , SUM(CASE WHEN bus.Bus_Monat = 8 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben08
        , SUM(CASE WHEN bus.Bus_Monat = 9 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll09
        , SUM(CASE WHEN bus.Bus_Monat = 9 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben09
        , SUM(CASE WHEN bus.Bus_Monat = 10 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll10
        , SUM(CASE WHEN bus.Bus_Monat = 10 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben10
        , SUM(CASE WHEN bus.Bus_Monat = 11 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll11
        , SUM(CASE WHEN bus.Bus_Monat = 11 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben11
        , SUM(CASE WHEN bus.Bus_Monat = 12 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll12
        , SUM(CASE WHEN bus.Bus_Monat = 12 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben12
        , SUM(CASE WHEN bus.Bus_Monat = 13 AND bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Soll13
        , SUM(CASE WHEN bus.Bus_Monat = 13 AND bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END) AS Haben13
    FROM dbo.Buchung bu
        INNER JOIN dbo.Buchungssatz bus ON bus.Bus_Id = bu.Bus_Id
        INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = bu.Sk_Id_Konto
        INNER JOIN dbo.Rahmenkonto rk ON rk.Rk_Id = sk.Rk_Id
        INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(@MandantNrVon, @MandantNrBis, @WJJahrVon, @WJJahrBis, @Standort) mwj ON mwj.WJ_Id = bus.WJ_Id
        LEFT OUTER JOIN dbo.tBuchungskreis bukr ON bukr.idBukreis = bus.flBukreisId
    GROUP BY mwj.OrgIdName, mwj.MandantId, mwj.dlNr, mwj.Wirtschaftsjahr, mwj.WJVon, ISNULL(sk.Sk_Art, rk.Rk_Art),
        ISNULL(bukr.dlLfdNr, 0), sk.Sk_Nr, ISNULL(sk.Sk_Bezeichnung, rk.Rk_Bezeichnung), CASE WHEN bus.Bus_Monat = 0 THEN 0 ELSE 1 END
);
GO
-- Origin of a booking: @Nummer 1 gives the origin code (Bus_Herkunft), 0 its text.
CREATE FUNCTION dbo.FU_ADD_DC_Herkunft (@Bus_Id INT, @Nummer INT)
RETURNS NVARCHAR(50)
AS
BEGIN
    RETURN (
        SELECT CASE WHEN @Nummer = 1 THEN CAST(hk_bus.Bus_Herkunft AS NVARCHAR(50))
                    ELSE CASE hk_bus.Bus_Herkunft
                             WHEN 0 THEN 'Erfassung'
                             WHEN 2 THEN 'Lohn'
                             WHEN 3 THEN 'Import'
                             WHEN 6 THEN 'Saldenvortrag'
                             WHEN 120 THEN 'SMART Connect'
                             WHEN 121 THEN 'Dauerbuchung'
                             ELSE 'unbekannt'
                         END
               END
        FROM dbo.Buchungssatz hk_bus
        WHERE hk_bus.Bus_Id = @Bus_Id);
END;
GO
-- First cost centre (@KostArt 1) or cost object (@KostArt 2) of a booking: its number, or with
-- @Bezeichnung 1 "number - name". NULL when the booking has none.
CREATE FUNCTION dbo.FU_ADD_DC_GetKostenStelle (@Bus_Id INT, @KostArt INT, @Bezeichnung INT)
RETURNS NVARCHAR(100)
AS
BEGIN
    RETURN (
        SELECT TOP 1 CASE WHEN @Bezeichnung = 1 THEN CAST(ks_kks.KKs_Nr AS NVARCHAR(9)) + ' - ' + ks_kks.KKs_Bez
                          ELSE CAST(ks_kks.KKs_Nr AS NVARCHAR(9)) END
        FROM dbo.Buchung ks_bu
            INNER JOIN dbo.kostkbu ks_kb ON ks_kb.Bu_Id = ks_bu.Bu_Id
            INNER JOIN dbo.kostkks ks_kks ON ks_kks.KKs_Id = ks_kb.KKs_IdSoll
            INNER JOIN dbo.kostkkk ks_kkk ON ks_kkk.KKk_Id = ks_kks.KKk_Id
        WHERE ks_bu.Bus_Id = @Bus_Id AND ks_kkk.KKk_Sort = @KostArt
        ORDER BY ks_kb.KBu_Id);
END;
GO
-------------------------------------------------------------------------------------------------------
-- Procedures of the AKTE edition: each writes one DataCube table (database @TargetDb) for the clients
-- in @MandantNr and the fiscal years whose start year lies in @WJJahrVon..@WJJahrBis.
-------------------------------------------------------------------------------------------------------
CREATE TYPE dbo.IntList AS TABLE (Id INT NOT NULL);
GO
CREATE PROCEDURE dbo.S_DC_StammMandant
    @MandantNr dbo.IntList READONLY,
    @TargetDb VARCHAR(128),
    @WJJahrVon INT,
    @WJJahrBis INT
AS
BEGIN
    DECLARE @sql NVARCHAR(MAX) = N'INSERT INTO ' + QUOTENAME(@TargetDb) + N'.dbo.StammMandant
        (OrgId, OrgIdName, MandantGuid, MandantId, Mandant, Exportdatum, TypMandant, IsAktiv, Name1, Nr_Name1, KURZBEZ, Nr_KurzBez,
         Strasse, Plz, Ort, Land, Tel1Nr, Fax, Email, Rechtsform, Steuernummer, MandatBeginnAm, MandatEndetAm)
        SELECT dbo.SYS_ConvertIntToUniqueidentifier(0)
            , m.dsZustKanzleiKurzname
            , m.dsZustKanzleiKurzname + ''_'' + CAST(m.dlNr AS NVARCHAR(9))
            , m.dsZustKanzleiKurzname + ''_'' + CAST(m.dlNr AS NVARCHAR(9))
            , m.dlNr
            , GETDATE()
            , m.dsMandantentyp
            , CASE WHEN m.ddManBis IS NULL THEN 1 ELSE 0 END
            , m.dsKurzname
            , CAST(m.dlNr AS NVARCHAR(9)) + '' - '' + m.dsKurzname
            , m.dsKurzname
            , CAST(m.dlNr AS NVARCHAR(9)) + '' - '' + m.dsKurzname
            , m.dsHAStrasse, m.dsHAPlz, m.dsHAOrt, m.dsHALand, m.dsTelefon, m.dsFax, m.dsEMail
            , m.dsRechtsform, m.dsSteuernummer, m.ddManSeit, m.ddManBis
        FROM dbo.tTempMandantenBrowser m
        WHERE m.dbKanzlei = 0 AND m.diPapierkorb = 0 AND m.dsZustKanzleiKurzname IS NOT NULL
            AND m.dlNr IN (SELECT Id FROM @MandantNr)';
    EXEC sp_executesql @sql, N'@MandantNr dbo.IntList READONLY', @MandantNr = @MandantNr;
END;
GO
CREATE PROCEDURE dbo.S_DC_WirtschaftsJahre
    @MandantNr dbo.IntList READONLY,
    @TargetDb VARCHAR(128),
    @WJJahrVon INT,
    @WJJahrBis INT
AS
BEGIN
    DECLARE @sql NVARCHAR(MAX) = N'INSERT INTO ' + QUOTENAME(@TargetDb) + N'.dbo.Wirtschaftsjahre
        (OrgId, OrgIdName, MandantGuid, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, WirtschaftsjahrEnde,
         JahrAnfang, JahrEnde, Exportdatum, Kontenrahmen, Versteuerung)
        SELECT mwj.OrgIdName, mwj.OrgIdName, mwj.MandantId, mwj.MandantId, mwj.MandantId + ''_'' + mwj.Wirtschaftsjahr, mwj.dlNr,
            mwj.Wirtschaftsjahr, mwj.WJVon, mwj.WJBis, YEAR(mwj.WJVon), YEAR(mwj.WJBis), GETDATE(),
            CASE WHEN kr.Kr_Id IS NULL THEN ''ohne'' ELSE kr.Kr_Bezeichnung END, wj.Wj_Istversteuerung
        FROM dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(0, 2147483647, @WJJahrVon, @WJJahrBis, NULL) mwj
            INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = mwj.WJ_Id
            LEFT OUTER JOIN dbo.Kontenrahmen kr ON kr.Kr_Id = wj.Kr_Id
        WHERE mwj.dlNr IN (SELECT Id FROM @MandantNr)';
    EXEC sp_executesql @sql, N'@MandantNr dbo.IntList READONLY, @WJJahrVon INT, @WJJahrBis INT', @MandantNr = @MandantNr, @WJJahrVon = @WJJahrVon, @WJJahrBis = @WJJahrBis;
END;
GO
CREATE PROCEDURE dbo.S_DC_StammSachkonten
    @MandantNr dbo.IntList READONLY,
    @TargetDb VARCHAR(128),
    @WJJahrVon INT,
    @WJJahrBis INT
AS
BEGIN
    DECLARE @sql NVARCHAR(MAX) = N'INSERT INTO ' + QUOTENAME(@TargetDb) + N'.dbo.StammSachkonten
        (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum, KONTO, KURZBEZ, Konto_KurzBez, BEZEICHNUNG)
        SELECT mwj.OrgIdName, mwj.MandantId, mwj.MandantId + ''_'' + mwj.Wirtschaftsjahr, mwj.dlNr, mwj.Wirtschaftsjahr, mwj.WJVon, GETDATE(),
            sk.Sk_Nr, ISNULL(sk.Sk_Kurzbezeichnung, rk.Rk_Kurzbezeichnung),
            CAST(sk.Sk_Nr AS NVARCHAR(9)) + '' - '' + ISNULL(sk.Sk_Kurzbezeichnung, rk.Rk_Kurzbezeichnung),
            ISNULL(sk.Sk_Bezeichnung, rk.Rk_Bezeichnung)
        FROM dbo.Stammkonto sk
            INNER JOIN dbo.Rahmenkonto rk ON rk.Rk_Id = sk.Rk_Id
            INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(0, 2147483647, @WJJahrVon, @WJJahrBis, NULL) mwj ON mwj.WJ_Id = sk.WJ_Id
        WHERE ISNULL(sk.Sk_Art, rk.Rk_Art) = 0
            AND mwj.dlNr IN (SELECT Id FROM @MandantNr)';
    EXEC sp_executesql @sql, N'@MandantNr dbo.IntList READONLY, @WJJahrVon INT, @WJJahrBis INT', @MandantNr = @MandantNr, @WJJahrVon = @WJJahrVon, @WJJahrBis = @WJJahrBis;
END;
GO
CREATE PROCEDURE dbo.S_DC_StammUnterkonten
    @MandantNr dbo.IntList READONLY,
    @TargetDb VARCHAR(128),
    @WJJahrVon INT,
    @WJJahrBis INT
AS
BEGIN
    DECLARE @sql NVARCHAR(MAX) = N'INSERT INTO ' + QUOTENAME(@TargetDb) + N'.dbo.StammUnterkonten
        (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum, KONTO, UKTO_KONTONR, UKTO_KONTOBEZEICHNUNG, KURZBEZ, Konto_Ukto_KurzBez)
        SELECT mwj.OrgIdName, mwj.MandantId, mwj.MandantId + ''_'' + mwj.Wirtschaftsjahr, mwj.dlNr, mwj.Wirtschaftsjahr, mwj.WJVon, GETDATE(),
            uk.dlSkNr, uk.dlUkNr, uk.dsBezeichnung, uk.dsBezeichnung,
            CAST(uk.dlSkNr AS NVARCHAR(9)) + ''.'' + CAST(uk.dlUkNr AS NVARCHAR(4)) + '' - '' + uk.dsBezeichnung
        FROM dbo.tUnterkonto uk
            INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(0, 2147483647, @WJJahrVon, @WJJahrBis, NULL) mwj ON mwj.WJ_Id = uk.flWjId
        WHERE uk.dlArt = 1
            AND mwj.dlNr IN (SELECT Id FROM @MandantNr)';
    EXEC sp_executesql @sql, N'@MandantNr dbo.IntList READONLY, @WJJahrVon INT, @WJJahrBis INT', @MandantNr = @MandantNr, @WJJahrVon = @WJJahrVon, @WJJahrBis = @WJJahrBis;
END;
GO
-- @Art 1 = debtors (StammDebitoren, customer list), 2 = creditors (StammKreditoren, supplier list).
CREATE PROCEDURE dbo.S_DC_StammDebKred
    @MandantNr dbo.IntList READONLY,
    @TargetDb VARCHAR(128),
    @WJJahrVon INT,
    @WJJahrBis INT,
    @Art INT = -1
AS
BEGIN
    DECLARE @sql NVARCHAR(MAX) = N'INSERT INTO ' + QUOTENAME(@TargetDb) + N'.dbo.'
        + CASE WHEN @Art = 2 THEN N'StammKreditoren' ELSE N'StammDebitoren' END + N'
        (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum, KONTO, KURZBEZ, Konto_KurzBez, BEZEICHNUNG,
         STRASSE, PLZ, ORT, LAND, USTID, BANKNAME1, IBAN1, SWIFT1, VERDICHTKONTO)
        SELECT mwj.OrgIdName, mwj.MandantId, mwj.MandantId + ''_'' + mwj.Wirtschaftsjahr, mwj.dlNr, mwj.Wirtschaftsjahr, mwj.WJVon, GETDATE(),
            sk.Sk_Nr, ISNULL(sk.Sk_Kurzbezeichnung, rk.Rk_Kurzbezeichnung),
            CAST(sk.Sk_Nr AS NVARCHAR(9)) + '' - '' + ISNULL(sk.Sk_Kurzbezeichnung, rk.Rk_Kurzbezeichnung),
            ISNULL(sk.Sk_Bezeichnung, rk.Rk_Bezeichnung),
            gp.dsStrasse, gp.dsPlz, gp.dsOrt, gp.dsLand, ISNULL(gp.dsUStIdNr, sk.Sk_UStIdent), gp.dsBank, gp.dsIBAN, gp.dsSWIFT,
            ISNULL(sk.Sk_Sammel, rk.Rk_Sammel)
        FROM dbo.Stammkonto sk
            INNER JOIN dbo.Rahmenkonto rk ON rk.Rk_Id = sk.Rk_Id
            INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(0, 2147483647, @WJJahrVon, @WJJahrBis, NULL) mwj ON mwj.WJ_Id = sk.WJ_Id
            LEFT OUTER JOIN dbo.tGeschaeftspartner gp ON gp.flIdPs = mwj.idPerson AND gp.dlArt = @Art AND gp.dlNummer = sk.Sk_Nr
        WHERE ISNULL(sk.Sk_Art, rk.Rk_Art) = @Art
            AND mwj.dlNr IN (SELECT Id FROM @MandantNr)';
    EXEC sp_executesql @sql, N'@MandantNr dbo.IntList READONLY, @WJJahrVon INT, @WJJahrBis INT, @Art INT', @MandantNr = @MandantNr, @WJJahrVon = @WJJahrVon, @WJJahrBis = @WJJahrBis, @Art = @Art;
END;
GO
-- @Art 0 = general ledger, 1 = debtors, 2 = creditors.
CREATE PROCEDURE dbo.S_DC_Salden
    @MandantNr dbo.IntList READONLY,
    @TargetDb VARCHAR(128),
    @WJJahrVon INT,
    @WJJahrBis INT,
    @Art INT = -1
AS
BEGIN
    DECLARE @sql NVARCHAR(MAX) = N'INSERT INTO ' + QUOTENAME(@TargetDb) + N'.dbo.'
        + CASE @Art WHEN 1 THEN N'SaldenDebitoren' WHEN 2 THEN N'SaldenKreditoren' ELSE N'SaldenSachkonten' END + N'
        (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum, BUCHUNGSKREIS, KONTO, BEZEICHNUNG, Konto_Bezeichnung,
         EbSaldo, JvkzSoll, JvkZHaben, EndSaldo, KontenArt)
        SELECT adc.OrgIdName, adc.MandantId, adc.WjId, adc.Mandant, adc.Wirtschaftsjahr, adc.WirtschaftsjahrAnfang, GETDATE(),
            adc.BUCHUNGSKREIS, adc.KONTO, adc.BEZEICHNUNG, adc.Konto_Bezeichnung,
            SUM(CASE WHEN adc.VZ_Typ = 0 THEN adc.EBSaldo ELSE 0 END),
            SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.JvkzSoll ELSE 0 END),
            SUM(CASE WHEN adc.VZ_Typ <> 0 THEN adc.JvkzHaben ELSE 0 END),
            SUM(adc.EndSaldo), adc.Art
        FROM dbo.FU_ADD_DC_SuSa(0, 2147483647, @WJJahrVon, @WJJahrBis, NULL) adc
        WHERE adc.Art = @Art
            AND adc.dlNr IN (SELECT Id FROM @MandantNr)
        GROUP BY adc.OrgIdName, adc.MandantId, adc.WjId, adc.Mandant, adc.Wirtschaftsjahr, adc.WirtschaftsjahrAnfang,
            adc.BUCHUNGSKREIS, adc.KONTO, adc.BEZEICHNUNG, adc.Konto_Bezeichnung, adc.Art';
    EXEC sp_executesql @sql, N'@MandantNr dbo.IntList READONLY, @WJJahrVon INT, @WJJahrBis INT, @Art INT', @MandantNr = @MandantNr, @WJJahrVon = @WJJahrVon, @WJJahrBis = @WJJahrBis, @Art = @Art;
END;
GO
-- @Art 1 = debtors, 2 = creditors; @Offen 1 = open items, 0 = settled items.
CREATE PROCEDURE dbo.S_DC_OffenePosten
    @MandantNr dbo.IntList READONLY,
    @TargetDb VARCHAR(128),
    @WJJahrVon INT,
    @WJJahrBis INT,
    @Art INT = -1,
    @Offen INT = -1
AS
BEGIN
    DECLARE @sql NVARCHAR(MAX) = N'INSERT INTO ' + QUOTENAME(@TargetDb) + N'.dbo.'
        + CASE WHEN @Offen = 0 THEN N'Ausgezifferte' ELSE N'Offene' END + N'Posten'
        + CASE WHEN @Art = 2 THEN N'Kreditoren' ELSE N'Debitoren' END + N'
        (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum, KONTO, KURZBEZ, Konto_KurzBez,
         BELEGDATUM, BELEGDATUM_Jahr, BELEGDATUM_Monat, BELEGDATUM_Tag, BELEGNUMMER1, BELEGNUMMER2, NETTODATUM, GEGENKONTO, BETRAG, BUCHUNGSTEXT, Auszifferungsdatum)
        SELECT mwj.OrgIdName, mwj.MandantId, mwj.MandantId + ''_'' + mwj.Wirtschaftsjahr, mwj.dlNr, mwj.Wirtschaftsjahr, mwj.WJVon, GETDATE(),
            sk.Sk_Nr, ISNULL(sk.Sk_Kurzbezeichnung, rk.Rk_Kurzbezeichnung),
            CAST(sk.Sk_Nr AS NVARCHAR(9)) + '' - '' + ISNULL(sk.Sk_Kurzbezeichnung, rk.Rk_Kurzbezeichnung),
            op.OP_Datum_Beleg, YEAR(op.OP_Datum_Beleg), MONTH(op.OP_Datum_Beleg), DAY(op.OP_Datum_Beleg), op.Bus_Beleg1, op.OP_Beleg2, op.OP_Valuta,
            skg.Sk_Nr, CASE WHEN op.OP_Art = 2 THEN -1 * op.Bu_EuroBetrag ELSE op.Bu_EuroBetrag END,
            ISNULL(op.OP_Text, op.Bus_Text), op.OP_Ausgleichsjahr
        FROM dbo.V_SBS_Applications_REWE_OPLISTE op
            INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = op.Sk_Id_Konto
            INNER JOIN dbo.Rahmenkonto rk ON rk.Rk_Id = sk.Rk_Id
            INNER JOIN dbo.Stammkonto skg ON skg.Sk_Id = op.Sk_Id_GegenKonto
            INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(0, 2147483647, @WJJahrVon, @WJJahrBis, NULL) mwj ON mwj.WJ_Id = op.WJ_Id
        WHERE ISNULL(sk.Sk_Art, rk.Rk_Art) = @Art
            AND ((@Offen = 1 AND op.OP_Ausgleichsjahr IS NULL) OR (@Offen = 0 AND op.OP_Ausgleichsjahr IS NOT NULL))
            AND mwj.dlNr IN (SELECT Id FROM @MandantNr)';
    EXEC sp_executesql @sql, N'@MandantNr dbo.IntList READONLY, @WJJahrVon INT, @WJJahrBis INT, @Art INT, @Offen INT',
        @MandantNr = @MandantNr, @WJJahrVon = @WJJahrVon, @WJJahrBis = @WJJahrBis, @Art = @Art, @Offen = @Offen;
END;
GO
-- @Art 0 = general ledger, 1 = debtors, 2 = creditors.
CREATE PROCEDURE dbo.S_DC_Kontenblatt
    @MandantNr dbo.IntList READONLY,
    @TargetDb VARCHAR(128),
    @WJJahrVon INT,
    @WJJahrBis INT,
    @Art INT = -1
AS
BEGIN
    DECLARE @sql NVARCHAR(MAX) = N'INSERT INTO ' + QUOTENAME(@TargetDb) + N'.dbo.'
        + CASE @Art WHEN 1 THEN N'KontenblattDebitoren' WHEN 2 THEN N'KontenblattKreditoren' ELSE N'KontenblattSachkonten' END + N'
        (OrgIdName, MandantId, WjId, Mandant, Wirtschaftsjahr, WirtschaftsjahrAnfang, Exportdatum, KONTO, BUCHUNGSKREIS,
         BELEGDATUM, BELEGDATUM_Jahr, BELEGDATUM_Monat, BELEGDATUM_Tag, BELEGNR, GEGENKONTO, BETRAG, BETRAG_ABS, BETRAG_SOLL, BETRAG_HABEN,
         BUCHUNGSTEXT, KOST1, KOST2, BELEGNR2, Periode, BuchungsJahr, BuchungsMonat)
        SELECT mwj.OrgIdName, mwj.MandantId, mwj.MandantId + ''_'' + mwj.Wirtschaftsjahr, mwj.dlNr, mwj.Wirtschaftsjahr, mwj.WJVon, GETDATE(),
            sk.Sk_Nr, ISNULL(bukr.dlLfdNr, 0),
            bus.Bus_Datum_Beleg, YEAR(bus.Bus_Datum_Beleg), MONTH(bus.Bus_Datum_Beleg), DAY(bus.Bus_Datum_Beleg), bus.Bus_Beleg1, skg.Sk_Nr,
            CASE WHEN bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE -1 * bu.Bu_EuroBetrag END, bu.Bu_EuroBetrag,
            CASE WHEN bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE 0 END,
            CASE WHEN bu.Bu_Haben = -1 THEN bu.Bu_EuroBetrag ELSE 0 END,
            bus.Bus_Text, dbo.FU_ADD_DC_GetKostenStelle(bus.Bus_Id, 1, 0), dbo.FU_ADD_DC_GetKostenStelle(bus.Bus_Id, 2, 0), bus.Bus_Beleg2,
            CAST(bus.Bus_Monat AS NVARCHAR(2)) + ''.'' + CAST(YEAR(mwj.WJBis) AS NVARCHAR(4)), YEAR(mwj.WJBis), bus.Bus_Monat
        FROM dbo.Buchungssatz bus
            INNER JOIN dbo.Buchung bu ON bu.Bus_Id = bus.Bus_Id
            INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = bu.Sk_Id_Konto
            INNER JOIN dbo.Rahmenkonto rk ON rk.Rk_Id = sk.Rk_Id
            INNER JOIN dbo.Stammkonto skg ON skg.Sk_Id = bu.Sk_Id_GegenKonto
            INNER JOIN dbo.FU_ADD_DC_Mandanten_Wirtschaftsjahre(0, 2147483647, @WJJahrVon, @WJJahrBis, NULL) mwj ON mwj.WJ_Id = bus.WJ_Id
            LEFT OUTER JOIN dbo.tBuchungskreis bukr ON bukr.idBukreis = bus.flBukreisId
        WHERE ISNULL(sk.Sk_Art, rk.Rk_Art) = @Art
            AND mwj.dlNr IN (SELECT Id FROM @MandantNr)';
    EXEC sp_executesql @sql, N'@MandantNr dbo.IntList READONLY, @WJJahrVon INT, @WJJahrBis INT, @Art INT', @MandantNr = @MandantNr, @WJJahrVon = @WJJahrVon, @WJJahrBis = @WJJahrBis, @Art = @Art;
END;
GO
-- @Art 1 = cost centres (StammKost1), 2 = cost objects (StammKost2).
CREATE PROCEDURE dbo.S_DC_StammKost
    @MandantNr dbo.IntList READONLY,
    @TargetDb VARCHAR(128),
    @WJJahrVon INT,
    @WJJahrBis INT,
    @Art INT = -1
AS
BEGIN
    DECLARE @sql NVARCHAR(MAX) = N'INSERT INTO ' + QUOTENAME(@TargetDb) + N'.dbo.'
        + CASE WHEN @Art = 2 THEN N'StammKost2' ELSE N'StammKost1' END + N'
        (OrgIdName, MandantId, KostId, Mandant, Exportdatum, Nummer, Bezeichnung, Kurzbezeichnung, Nr_Bezeichnung, Nr_Kurzbezeichnung, Typ)
        SELECT DISTINCT m.dsZustKanzleiKurzname, m.dsZustKanzleiKurzname + ''_'' + CAST(m.dlNr AS NVARCHAR(9)),
            m.dsZustKanzleiKurzname + ''_'' + CAST(m.dlNr AS NVARCHAR(9)) + ''_'' + CAST(kks.KKs_Id AS NVARCHAR(9)),
            m.dlNr, GETDATE(), CAST(kks.KKs_Nr AS NVARCHAR(9)), kks.KKs_Bez, kks.KKs_Kurz,
            CAST(kks.KKs_Nr AS NVARCHAR(9)) + ''_'' + kks.KKs_Bez, CAST(kks.KKs_Nr AS NVARCHAR(9)) + ''_'' + kks.KKs_Kurz,
            CASE WHEN @Art = 2 THEN ''Ktr'' ELSE ''Kst'' END
        FROM dbo.tTempMandantenBrowser m
            INNER JOIN dbo.kostkkk kkk ON kkk.Ps_Id = m.idPerson AND kkk.KKk_Sort = @Art
            INNER JOIN dbo.kostkks kks ON kks.KKk_Id = kkk.KKk_Id
        WHERE m.dbKanzlei = 0 AND m.diPapierkorb = 0 AND m.dsZustKanzleiKurzname IS NOT NULL
            AND m.dlNr IN (SELECT Id FROM @MandantNr)';
    EXEC sp_executesql @sql, N'@MandantNr dbo.IntList READONLY, @Art INT', @MandantNr = @MandantNr, @Art = @Art;
END;
GO
-------------------------------------------------------------------------------------------------------
-- Data
-------------------------------------------------------------------------------------------------------
-- Periods: fiscal years 2023 and 2024, and open-ended periods for persons and staff
INSERT INTO dbo.Zeitraum (Zt_Id, Zt_Von, Zt_Bis) VALUES
    (1, '2023-01-01', '2023-12-31'),
    (2, '2024-01-01', '2024-12-31'),
    (8, '2008-06-01', '2099-12-31'),
    (9, '2000-01-01', '2099-12-31');
GO
-- The firm (1), two staff members (2, 3) and three clients (101-103)
INSERT INTO dbo.Person_v4 (Ps_Id, Ps_Nr, Ps_KurzName, Ps_GebDat, Ps_Seit, Ps_Bis, Mit_Id, dcGuidSDN, dlNrFremdsystem, Zt_Id, ManTyp_Id, Kanzlei, Papierkorb, ManAufnahme, ManKuendigung, ZustKanzlei_Id, ZustPartner_Id, DebitorenNummer) VALUES
    (1, 1, N'Kanzlei Nord', NULL, '2005-01-01', NULL, NULL, NULL, NULL, 9, NULL, -1, 0, NULL, NULL, NULL, NULL, NULL),
    (2, 27, N'AMüller', '1980-04-12', '2010-02-01', NULL, NULL, NULL, NULL, 9, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL),
    (3, 28, N'BSchmidt', '1975-09-03', '2008-06-01', NULL, NULL, NULL, NULL, 9, NULL, 0, 0, NULL, NULL, NULL, NULL, NULL),
    (101, 10001, N'Bäckerei Korn', NULL, NULL, NULL, 2, N'5A0C7B1E-3F42-4D6B-9C11-0F1E2D3C4B5A', 501, 9, 2, 0, 0, '2015-03-01', NULL, 1, 3, 10001),
    (102, 10002, N'Holzbau Stein', NULL, NULL, NULL, 3, NULL, NULL, 9, 3, 0, 0, '2018-07-01', NULL, 1, 3, 10002),
    (103, 10003, N'Weiss Beratung', '1968-11-20', NULL, NULL, 2, NULL, NULL, 9, 0, 0, 0, '2012-01-01', '2024-12-31', 1, 3, 10003);
GO
INSERT INTO dbo.Personalie (Pl_Id, Ps_Id, Pl_Bezeichnung, Pl_Name, Pl_Vorname, pl_Titel, Pl_Berufsbezeichnung, Pl_DebitorenNr) VALUES
    (1, 1, N'Kanzlei Nord Steuerberatung', N'Nord', NULL, NULL, NULL, NULL),
    (2, 2, N'Anna Müller', N'Müller', N'Anna', NULL, N'Steuerfachangestellte', NULL),
    (3, 3, N'Bernd Schmidt', N'Schmidt', N'Bernd', N'Dr.', N'Steuerberater', NULL),
    (101, 101, N'Bäckerei Korn GmbH', N'Korn', NULL, NULL, NULL, 10001),
    (102, 102, N'Holzbau Stein KG', N'Stein', NULL, NULL, NULL, 10002),
    (103, 103, N'Weiss Beratung', N'Weiss', N'Helga', NULL, NULL, 10003);
GO
INSERT INTO dbo.Mandant_Zeit (Pl_Id, Zt_Id, dbCurrentYear, MaZt_Kanzlei) VALUES
    (101, 9, -1, -1),
    (102, 9, -1, 0),
    (103, 9, -1, 0);
GO
INSERT INTO dbo.Mitarbeiter_Zeit_v4 (Pl_Id, Zt_Id, diDeleteFlag, dlType) VALUES
    (2, 9, 0, 1),
    (3, 8, 0, 1);
GO
-- Client browser: the firm record (dbKanzlei -1) and the clients; 10003 has a mandate end and counts as inactive
-- The responsible firm's short name (dsZustKanzleiKurzname) is "dbkanz": the location the program gives the
-- single DORRINEX database of a standard installation, and the @Standort the functions above filter on.
INSERT INTO dbo.tTempMandantenBrowser (idPerson, dlNr, dsKurzname, dsRechtsform, dsMandantentyp, dlMandantentyp, ddManSeit, ddManBis, diPapierkorb, dbKanzlei, dsZustKanzleiKurzname, flZustKanzlei, ZustMitarbKurzname, dsHAStrasse, dsHAPlz, dsHAOrt, dsHALand, dsTelefon, dsFax, dsEMail, dsSteuernummer, dcPortalLogin) VALUES
    (1, 1, N'Kanzlei Nord', N'GmbH', N'Kanzlei', 9, '2005-01-01', NULL, 0, -1, N'dbkanz', 1, N'BSchmidt', N'Hafenstraße 1', N'20457', N'Hamburg', N'DE', N'040 123450', NULL, N'info@kanzlei-nord.example', NULL, NULL),
    (101, 10001, N'Bäckerei Korn', N'GmbH', N'Kapitalgesellschaft', 2, '2015-03-01', NULL, 0, 0, N'dbkanz', 1, N'AMüller', N'Mühlenweg 3', N'21073', N'Hamburg', N'DE', N'040 555101', N'040 555109', N'info@baeckerei-korn.example', N'22/123/45678', N'korn01'),
    (102, 10002, N'Holzbau Stein', N'KG', N'Personengesellschaft', 3, '2018-07-01', NULL, 0, 0, N'dbkanz', 1, N'BSchmidt', N'Waldring 12', N'25421', N'Pinneberg', N'DE', N'04101 7788', NULL, N'post@holzbau-stein.example', N'18/222/33333', NULL),
    (103, 10003, N'Weiss Beratung', N'Einzelunternehmen', N'Natürliche Person', 0, '2012-01-01', '2024-12-31', 0, 0, N'dbkanz', 1, N'AMüller', N'Lindenallee 7', N'22085', N'Hamburg', N'DE', N'040 998877', NULL, N'h.weiss@example.org', N'43/111/22222', NULL);
GO
INSERT INTO dbo.tTempMandantenZustaend (flIDPs, AA_ID_1, AA_ID_2, AA_ID_3, AA_ID_4, AA_ID_5, AA_ID_6) VALUES
    (101, N'AMüller', N'AMüller', N'BSchmidt', N'BSchmidt', N'BSchmidt', NULL),
    (102, N'BSchmidt', NULL, N'BSchmidt', N'BSchmidt', NULL, N'CWeber');
GO
INSERT INTO dbo.tRechtsForm (idRechtsform, dcName) VALUES
    (1, N'GmbH'),
    (2, N'KG'),
    (3, N'Einzelunternehmen');
GO
INSERT INTO dbo.MandantZusatz (Ps_Id, dcBranche, MaZu_Branchenschluessel, MaZu_RechtsformId) VALUES
    (101, N'Bäckerei', N'10.71', 1),
    (102, N'Zimmerei', N'43.91', 2),
    (103, N'Unternehmensberatung', N'70.22', 3);
GO
INSERT INTO dbo.Person_Portal (Ps_Id, Ps_GUID, I_Organization) VALUES
    (101, N'5A0C7B1E-3F42-4D6B-9C11-0F1E2D3C4B5A', N'ORG-10001');
GO
INSERT INTO dbo.Adresse (Adr_Id, Adr_StrNr, Adr_PLZ, Adr_Ort) VALUES
    (1, N'Hafenstraße 1', N'20457', N'Hamburg'),
    (2, N'Elbchaussee 20', N'22763', N'Hamburg'),
    (101, N'Mühlenweg 3', N'21073', N'Hamburg'),
    (102, N'Waldring 12', N'25421', N'Pinneberg'),
    (103, N'Lindenallee 7', N'22085', N'Hamburg');
GO
INSERT INTO dbo.Person_Adresse (Ps_Id, Zt_Id, Adr_Id, Adr_Typ) VALUES
    (2, 9, 2, 1),
    (101, 9, 101, 1),
    (102, 9, 102, 1),
    (103, 9, 103, 1);
GO
INSERT INTO dbo.Kommunikation (Km_Id, KommMittArtId, Hauptkenner, Nummer) VALUES
    (1, 1, -1, N'040 555101'),
    (2, 3, -1, N'info@baeckerei-korn.example'),
    (3, 1, -1, N'04101 7788'),
    (4, 3, -1, N'h.weiss@example.org');
GO
INSERT INTO dbo.Person_Kommunikation (Ps_Id, Zt_Id, Km_Id) VALUES
    (101, 9, 1),
    (101, 9, 2),
    (102, 9, 3),
    (103, 9, 4);
GO
INSERT INTO dbo.Finanzamt_Steuernummer (FaStNr_Id, FaStNr_Bereich, FaStNr_SteuerNummer) VALUES
    (1, 0, N'22/123/45678'),
    (2, 0, N'18/222/33333'),
    (3, 12, N'43/111/22222');
GO
INSERT INTO dbo.Person_Finanzamt (Ps_Id, Zt_Id, FaStNr_Id) VALUES
    (101, 9, 1),
    (102, 9, 2),
    (103, 9, 3);
GO
INSERT INTO dbo.Kontenrahmen (Kr_Id, Kr_Bezeichnung) VALUES
    (1, N'SKR03');
GO
-- Fiscal years: WJ_Id = client * 10 + 1 (2023) or + 2 (2024)
INSERT INTO dbo.Person_Wirtschaftsjahr (WJ_Id, PS_Id, Zt_Id, dlWJTyp, Kr_Id, Wj_Istversteuerung) VALUES
    (1011, 101, 1, 1, 1, 0),
    (1012, 101, 2, 1, 1, 0),
    (1021, 102, 1, 1, 1, -1),
    (1022, 102, 2, 1, 1, -1),
    (1031, 103, 1, 1, 1, 0),
    (1032, 103, 2, 1, 1, 0);
GO
-- Frame accounts (SKR03)
INSERT INTO dbo.Rahmenkonto (Rk_Id, Rk_Art, Rk_Bezeichnung, Rk_Kurzbezeichnung, Rk_Sammel, RK_Verarbeitung, Rk_Aufwand_Ertrag, Rk_Verdichtung_Buchung) VALUES
    (1, 0, N'Kasse', N'Kasse', NULL, 2, 0, 0),
    (2, 0, N'Bank', N'Bank', NULL, 3, 0, 0),
    (3, 0, N'Raumkosten', N'Raumkosten', NULL, 0, -1, 0),
    (4, 0, N'Erlöse 19 % USt', N'Erlöse 19%', NULL, 0, -1, 0),
    (5, 0, N'Saldenvorträge Sachkonten', N'Saldenvortrag', NULL, 6, 0, 0),
    (6, 1, N'Debitor', N'Debitor', 1400, 4, 0, 0),
    (7, 2, N'Kreditor', N'Kreditor', 1600, 5, 0, 0);
GO
-- Accounts per fiscal year: Sk_Id = WJ_Id * 10 + Rk_Id; name, type and processing come from the frame account unless set here
INSERT INTO dbo.Stammkonto (Sk_Id, WJ_Id, Rk_Id, Sk_Nr, Sk_Art, Sk_Bezeichnung, Sk_Kurzbezeichnung, Sk_Sammel, Sk_UStIdent, SK_Verarbeitung, Sk_Aufwand_Ertrag, Sk_Verdichtung_Buchung) VALUES
    (10111, 1011, 1, 1000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10112, 1011, 2, 1200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10113, 1011, 3, 4200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10114, 1011, 4, 8400, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10115, 1011, 5, 9000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10116, 1011, 6, 10000, NULL, N'Müller Lebensmittel', N'Müller Lebensmittel', NULL, N'DE811122233', NULL, NULL, NULL),
    (10117, 1011, 7, 70000, NULL, N'Stadtwerke Nord', N'Stadtwerke Nord', NULL, NULL, NULL, NULL, NULL),
    (10121, 1012, 1, 1000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10122, 1012, 2, 1200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10123, 1012, 3, 4200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10124, 1012, 4, 8400, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10125, 1012, 5, 9000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10126, 1012, 6, 10000, NULL, N'Müller Lebensmittel', N'Müller Lebensmittel', NULL, N'DE811122233', NULL, NULL, NULL),
    (10127, 1012, 7, 70000, NULL, N'Stadtwerke Nord', N'Stadtwerke Nord', NULL, NULL, NULL, NULL, NULL),
    (10211, 1021, 1, 1000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10212, 1021, 2, 1200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10213, 1021, 3, 4200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10214, 1021, 4, 8400, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10215, 1021, 5, 9000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10216, 1021, 6, 10000, NULL, N'Bauträger Elbe', N'Bauträger Elbe', NULL, N'DE811122233', NULL, NULL, NULL),
    (10217, 1021, 7, 70000, NULL, N'Sägewerk Holm', N'Sägewerk Holm', NULL, NULL, NULL, NULL, NULL),
    (10221, 1022, 1, 1000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10222, 1022, 2, 1200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10223, 1022, 3, 4200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10224, 1022, 4, 8400, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10225, 1022, 5, 9000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10226, 1022, 6, 10000, NULL, N'Bauträger Elbe', N'Bauträger Elbe', NULL, N'DE811122233', NULL, NULL, NULL),
    (10227, 1022, 7, 70000, NULL, N'Sägewerk Holm', N'Sägewerk Holm', NULL, NULL, NULL, NULL, NULL),
    (10311, 1031, 1, 1000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10312, 1031, 2, 1200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10313, 1031, 3, 4200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10314, 1031, 4, 8400, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10315, 1031, 5, 9000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10316, 1031, 6, 10000, NULL, N'Reederei Anker', N'Reederei Anker', NULL, N'DE811122233', NULL, NULL, NULL),
    (10317, 1031, 7, 70000, NULL, N'Büroservice Mitte', N'Büroservice Mitte', NULL, NULL, NULL, NULL, NULL),
    (10321, 1032, 1, 1000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10322, 1032, 2, 1200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10323, 1032, 3, 4200, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10324, 1032, 4, 8400, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10325, 1032, 5, 9000, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (10326, 1032, 6, 10000, NULL, N'Reederei Anker', N'Reederei Anker', NULL, N'DE811122233', NULL, NULL, NULL),
    (10327, 1032, 7, 70000, NULL, N'Büroservice Mitte', N'Büroservice Mitte', NULL, NULL, NULL, NULL, NULL);
GO
INSERT INTO dbo.tBuchungskreis (idBukreis, dlLfdNr) VALUES
    (1, 1);
GO
INSERT INTO dbo.tSteuerSchluessel (StSchl_Id, StSchl_Nr, StSchl_Bezeichnung) VALUES
    (1, 3, N'Umsatzsteuer 19 %'),
    (2, 9, N'Vorsteuer 19 %');
GO
INSERT INTO dbo.Steuersatz (StSatz_ID, StSchl_ID, StSatz_Prozent) VALUES
    (1, 1, 19.00),
    (2, 2, 19.00);
GO
INSERT INTO dbo.tUnterkonto (flSkId, flWjId, dlSkNr, dlUkNr, dlArt, dsBezeichnung) VALUES
    (10112, 1011, 1200, 1, 1, N'Sparkasse Giro'),
    (10122, 1012, 1200, 1, 1, N'Sparkasse Giro'),
    (10212, 1021, 1200, 1, 1, N'Sparkasse Giro'),
    (10222, 1022, 1200, 1, 1, N'Sparkasse Giro'),
    (10312, 1031, 1200, 1, 1, N'Sparkasse Giro'),
    (10322, 1032, 1200, 1, 1, N'Sparkasse Giro');
GO
-- Postings per fiscal year (Bus_Id = client order * 1000 + period * 100 + n; client order 10003 = 1, 10001 = 2, 10002 = 3): invoice, payment, rent, cash sale, second invoice; 2024 also an opening balance (month 0). Amounts scale with client and year.
INSERT INTO dbo.Buchungssatz (Bus_Id, WJ_Id, Bus_Nr, Bus_Monat, Bus_Datum_Beleg, Bus_Beleg1, Bus_Beleg2, Bus_Text, Bus_Haben, Bus_Herkunft, Bus_Storno, Bus_Opos, Bus_Zustand, Bus_Datum_E, Bus_Datum_V, Bus_Mitarbeiter_E, Bus_Mitarbeiter_V, StSatz_Id_Soll, StSatz_Id_Haben, flBukreisId, flIdKA, IstZbrBuchung, DokVerweis, ddtLDatum) VALUES
    (1101, 1031, 1, 3, '2023-03-15', N'AR-1', N'B1101', N'Ausgangsrechnung Warenlieferung', -1, 0, 0, 0, 0, '2023-03-15', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2023-03-15'),
    (1102, 1031, 2, 4, '2023-04-10', N'ZE-1', N'B1102', N'Zahlungseingang AR-1', 0, 3, 0, 0, 0, '2023-04-10', NULL, 2, NULL, NULL, NULL, NULL, 1, 0, NULL, '2023-04-10'),
    (1103, 1031, 3, 5, '2023-05-20', N'ER-1', N'B1103', N'Miete Mai', -1, 0, 0, 0, 0, '2023-05-20', NULL, 2, NULL, 2, NULL, NULL, NULL, 0, NULL, '2023-05-20'),
    (1104, 1031, 4, 6, '2023-06-30', N'KV-1', N'B1104', N'Barverkauf', -1, 0, 0, 0, 0, '2023-06-30', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2023-06-30'),
    (1105, 1031, 5, 11, '2023-11-05', N'AR-2', N'B1105', N'Ausgangsrechnung Montage', -1, 0, 0, 0, 0, '2023-11-05', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2023-11-05'),
    (1200, 1032, 0, 0, '2024-01-01', N'EB', N'B1200', N'Saldenvortrag Bank', 0, 6, 0, 0, 0, '2024-01-01', NULL, 2, NULL, NULL, NULL, NULL, NULL, 0, NULL, '2024-01-01'),
    (1201, 1032, 1, 3, '2024-03-15', N'AR-1', N'B1201', N'Ausgangsrechnung Warenlieferung', -1, 0, 0, 0, 0, '2024-03-15', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2024-03-15'),
    (1202, 1032, 2, 4, '2024-04-10', N'ZE-1', N'B1202', N'Zahlungseingang AR-1', 0, 3, 0, 0, 0, '2024-04-10', NULL, 2, NULL, NULL, NULL, NULL, 1, 0, NULL, '2024-04-10'),
    (1203, 1032, 3, 5, '2024-05-20', N'ER-1', N'B1203', N'Miete Mai', -1, 0, 0, 0, 0, '2024-05-20', NULL, 2, NULL, 2, NULL, NULL, NULL, 0, NULL, '2024-05-20'),
    (1204, 1032, 4, 6, '2024-06-30', N'KV-1', N'B1204', N'Barverkauf', -1, 0, 0, 0, 0, '2024-06-30', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2024-06-30'),
    (1205, 1032, 5, 11, '2024-11-05', N'AR-2', N'B1205', N'Ausgangsrechnung Montage', -1, 0, 0, 0, 0, '2024-11-05', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2024-11-05'),
    (2101, 1011, 1, 3, '2023-03-15', N'AR-1', N'B2101', N'Ausgangsrechnung Warenlieferung', -1, 0, 0, 0, 0, '2023-03-15', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2023-03-15'),
    (2102, 1011, 2, 4, '2023-04-10', N'ZE-1', N'B2102', N'Zahlungseingang AR-1', 0, 3, 0, 0, 0, '2023-04-10', NULL, 2, NULL, NULL, NULL, NULL, 1, 0, NULL, '2023-04-10'),
    (2103, 1011, 3, 5, '2023-05-20', N'ER-1', N'B2103', N'Miete Mai', -1, 0, 0, 0, 0, '2023-05-20', NULL, 2, NULL, 2, NULL, NULL, NULL, 0, NULL, '2023-05-20'),
    (2104, 1011, 4, 6, '2023-06-30', N'KV-1', N'B2104', N'Barverkauf', -1, 0, 0, 0, 0, '2023-06-30', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2023-06-30'),
    (2105, 1011, 5, 11, '2023-11-05', N'AR-2', N'B2105', N'Ausgangsrechnung Montage', -1, 0, 0, 0, 0, '2023-11-05', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2023-11-05'),
    (2200, 1012, 0, 0, '2024-01-01', N'EB', N'B2200', N'Saldenvortrag Bank', 0, 6, 0, 0, 0, '2024-01-01', NULL, 2, NULL, NULL, NULL, NULL, NULL, 0, NULL, '2024-01-01'),
    (2201, 1012, 1, 3, '2024-03-15', N'AR-1', N'B2201', N'Ausgangsrechnung Warenlieferung', -1, 0, 0, 0, 0, '2024-03-15', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2024-03-15'),
    (2202, 1012, 2, 4, '2024-04-10', N'ZE-1', N'B2202', N'Zahlungseingang AR-1', 0, 3, 0, 0, 0, '2024-04-10', NULL, 2, NULL, NULL, NULL, NULL, 1, 0, 1, '2024-04-10'),
    (2203, 1012, 3, 5, '2024-05-20', N'ER-1', N'B2203', N'Miete Mai', -1, 0, 0, 0, 0, '2024-05-20', NULL, 2, NULL, 2, NULL, NULL, NULL, 0, NULL, '2024-05-20'),
    (2204, 1012, 4, 6, '2024-06-30', N'KV-1', N'B2204', N'Barverkauf', -1, 0, 0, 0, 0, '2024-06-30', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2024-06-30'),
    (2205, 1012, 5, 11, '2024-11-05', N'AR-2', N'B2205', N'Ausgangsrechnung Montage', -1, 0, 0, 0, 0, '2024-11-05', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2024-11-05'),
    (3101, 1021, 1, 3, '2023-03-15', N'AR-1', N'B3101', N'Ausgangsrechnung Warenlieferung', -1, 0, 0, 0, 0, '2023-03-15', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2023-03-15'),
    (3102, 1021, 2, 4, '2023-04-10', N'ZE-1', N'B3102', N'Zahlungseingang AR-1', 0, 3, 0, 0, 0, '2023-04-10', NULL, 2, NULL, NULL, NULL, NULL, 1, 0, NULL, '2023-04-10'),
    (3103, 1021, 3, 5, '2023-05-20', N'ER-1', N'B3103', N'Miete Mai', -1, 0, 0, 0, 0, '2023-05-20', NULL, 2, NULL, 2, NULL, NULL, NULL, 0, NULL, '2023-05-20'),
    (3104, 1021, 4, 6, '2023-06-30', N'KV-1', N'B3104', N'Barverkauf', -1, 0, 0, 0, 0, '2023-06-30', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2023-06-30'),
    (3105, 1021, 5, 11, '2023-11-05', N'AR-2', N'B3105', N'Ausgangsrechnung Montage', -1, 0, 0, 0, 0, '2023-11-05', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2023-11-05'),
    (3200, 1022, 0, 0, '2024-01-01', N'EB', N'B3200', N'Saldenvortrag Bank', 0, 6, 0, 0, 0, '2024-01-01', NULL, 2, NULL, NULL, NULL, NULL, NULL, 0, NULL, '2024-01-01'),
    (3201, 1022, 1, 3, '2024-03-15', N'AR-1', N'B3201', N'Ausgangsrechnung Warenlieferung', -1, 0, 0, 0, 0, '2024-03-15', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2024-03-15'),
    (3202, 1022, 2, 4, '2024-04-10', N'ZE-1', N'B3202', N'Zahlungseingang AR-1', 0, 3, 0, 0, 0, '2024-04-10', NULL, 2, NULL, NULL, NULL, NULL, 1, 0, NULL, '2024-04-10'),
    (3203, 1022, 3, 5, '2024-05-20', N'ER-1', N'B3203', N'Miete Mai', -1, 0, 0, 0, 0, '2024-05-20', NULL, 2, NULL, 2, NULL, NULL, NULL, 0, NULL, '2024-05-20'),
    (3204, 1022, 4, 6, '2024-06-30', N'KV-1', N'B3204', N'Barverkauf', -1, 0, 0, 0, 0, '2024-06-30', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2024-06-30'),
    (3205, 1022, 5, 11, '2024-11-05', N'AR-2', N'B3205', N'Ausgangsrechnung Montage', -1, 0, 0, 0, 1, '2024-11-05', NULL, 2, NULL, NULL, 1, NULL, NULL, 0, NULL, '2024-11-05');
GO
-- Two lines per posting: the debit line (Bu_Haben 0) and the credit line (Bu_Haben -1), each with the other account as counter-account
INSERT INTO dbo.Buchung (Bu_Id, Bus_Id, Sk_Id_Konto, Sk_Id_GegenKonto, Bu_Haben, Bu_EuroBetrag, dcGesEndNr) VALUES
    (11011, 1101, 10316, 10314, 0, 3570.00, NULL),
    (11012, 1101, 10314, 10316, -1, 3570.00, NULL),
    (11021, 1102, 10312, 10316, 0, 3570.00, N'1'),
    (11022, 1102, 10316, 10312, -1, 3570.00, NULL),
    (11031, 1103, 10313, 10317, 0, 1500.00, NULL),
    (11032, 1103, 10317, 10313, -1, 1500.00, NULL),
    (11041, 1104, 10311, 10314, 0, 900.00, NULL),
    (11042, 1104, 10314, 10311, -1, 900.00, NULL),
    (11051, 1105, 10316, 10314, 0, 7140.00, NULL),
    (11052, 1105, 10314, 10316, -1, 7140.00, NULL),
    (12001, 1200, 10322, 10325, 0, 3500.00, NULL),
    (12002, 1200, 10325, 10322, -1, 3500.00, NULL),
    (12011, 1201, 10326, 10324, 0, 4165.00, NULL),
    (12012, 1201, 10324, 10326, -1, 4165.00, NULL),
    (12021, 1202, 10322, 10326, 0, 4165.00, N'1'),
    (12022, 1202, 10326, 10322, -1, 4165.00, NULL),
    (12031, 1203, 10323, 10327, 0, 1750.00, NULL),
    (12032, 1203, 10327, 10323, -1, 1750.00, NULL),
    (12041, 1204, 10321, 10324, 0, 1050.00, NULL),
    (12042, 1204, 10324, 10321, -1, 1050.00, NULL),
    (12051, 1205, 10326, 10324, 0, 8330.00, NULL),
    (12052, 1205, 10324, 10326, -1, 8330.00, NULL),
    (21011, 2101, 10116, 10114, 0, 1190.00, NULL),
    (21012, 2101, 10114, 10116, -1, 1190.00, NULL),
    (21021, 2102, 10112, 10116, 0, 1190.00, N'1'),
    (21022, 2102, 10116, 10112, -1, 1190.00, NULL),
    (21031, 2103, 10113, 10117, 0, 500.00, NULL),
    (21032, 2103, 10117, 10113, -1, 500.00, NULL),
    (21041, 2104, 10111, 10114, 0, 300.00, NULL),
    (21042, 2104, 10114, 10111, -1, 300.00, NULL),
    (21051, 2105, 10116, 10114, 0, 2380.00, NULL),
    (21052, 2105, 10114, 10116, -1, 2380.00, NULL),
    (22001, 2200, 10122, 10125, 0, 1500.00, NULL),
    (22002, 2200, 10125, 10122, -1, 1500.00, NULL),
    (22011, 2201, 10126, 10124, 0, 1785.00, NULL),
    (22012, 2201, 10124, 10126, -1, 1785.00, NULL),
    (22021, 2202, 10122, 10126, 0, 1785.00, N'1'),
    (22022, 2202, 10126, 10122, -1, 1785.00, NULL),
    (22031, 2203, 10123, 10127, 0, 750.00, NULL),
    (22032, 2203, 10127, 10123, -1, 750.00, NULL),
    (22041, 2204, 10121, 10124, 0, 450.00, NULL),
    (22042, 2204, 10124, 10121, -1, 450.00, NULL),
    (22051, 2205, 10126, 10124, 0, 3570.00, NULL),
    (22052, 2205, 10124, 10126, -1, 3570.00, NULL),
    (31011, 3101, 10216, 10214, 0, 2380.00, NULL),
    (31012, 3101, 10214, 10216, -1, 2380.00, NULL),
    (31021, 3102, 10212, 10216, 0, 2380.00, N'1'),
    (31022, 3102, 10216, 10212, -1, 2380.00, NULL),
    (31031, 3103, 10213, 10217, 0, 1000.00, NULL),
    (31032, 3103, 10217, 10213, -1, 1000.00, NULL),
    (31041, 3104, 10211, 10214, 0, 600.00, NULL),
    (31042, 3104, 10214, 10211, -1, 600.00, NULL),
    (31051, 3105, 10216, 10214, 0, 4760.00, NULL),
    (31052, 3105, 10214, 10216, -1, 4760.00, NULL),
    (32001, 3200, 10222, 10225, 0, 2500.00, NULL),
    (32002, 3200, 10225, 10222, -1, 2500.00, NULL),
    (32011, 3201, 10226, 10224, 0, 2975.00, NULL),
    (32012, 3201, 10224, 10226, -1, 2975.00, NULL),
    (32021, 3202, 10222, 10226, 0, 2975.00, N'1'),
    (32022, 3202, 10226, 10222, -1, 2975.00, NULL),
    (32031, 3203, 10223, 10227, 0, 1250.00, NULL),
    (32032, 3203, 10227, 10223, -1, 1250.00, NULL),
    (32041, 3204, 10221, 10224, 0, 750.00, NULL),
    (32042, 3204, 10224, 10221, -1, 750.00, NULL),
    (32051, 3205, 10226, 10224, 0, 5950.00, NULL),
    (32052, 3205, 10224, 10226, -1, 5950.00, NULL);
GO
-- Items: invoice 1 and its payment are settled (same OP_Ausgleich_Nr), invoice 2 and the rent invoice stay open
INSERT INTO dbo.Offener_Posten (OP_Id, Bu_Id, OP_Art, OP_Valuta, OP_Beleg2, OP_Text, OP_Ausgleich_Nr, OP_Ausgleichsjahr) VALUES
    (11011, 11011, 1, '2023-03-28', NULL, NULL, 10311, '2023-04-10'),
    (11022, 11022, 2, '2023-04-10', NULL, NULL, 10311, '2023-04-10'),
    (11032, 11032, 1, '2023-06-19', NULL, NULL, NULL, NULL),
    (11051, 11051, 1, '2023-11-19', NULL, NULL, NULL, NULL),
    (12011, 12011, 1, '2024-03-28', NULL, NULL, 10321, '2024-04-10'),
    (12022, 12022, 2, '2024-04-10', NULL, NULL, 10321, '2024-04-10'),
    (12032, 12032, 1, '2024-06-19', NULL, NULL, NULL, NULL),
    (12051, 12051, 1, '2024-11-19', NULL, NULL, NULL, NULL),
    (21011, 21011, 1, '2023-03-28', NULL, NULL, 10111, '2023-04-10'),
    (21022, 21022, 2, '2023-04-10', NULL, NULL, 10111, '2023-04-10'),
    (21032, 21032, 1, '2023-06-19', NULL, NULL, NULL, NULL),
    (21051, 21051, 1, '2023-11-19', NULL, NULL, NULL, NULL),
    (22011, 22011, 1, '2024-03-28', NULL, NULL, 10121, '2024-04-10'),
    (22022, 22022, 2, '2024-04-10', NULL, NULL, 10121, '2024-04-10'),
    (22032, 22032, 1, '2024-06-19', NULL, NULL, NULL, NULL),
    (22051, 22051, 1, '2024-11-19', NULL, NULL, NULL, NULL),
    (31011, 31011, 1, '2023-03-28', NULL, NULL, 10211, '2023-04-10'),
    (31022, 31022, 2, '2023-04-10', NULL, NULL, 10211, '2023-04-10'),
    (31032, 31032, 1, '2023-06-19', NULL, NULL, NULL, NULL),
    (31051, 31051, 1, '2023-11-19', NULL, NULL, NULL, NULL),
    (32011, 32011, 1, '2024-03-28', NULL, NULL, 10221, '2024-04-10'),
    (32022, 32022, 2, '2024-04-10', NULL, NULL, 10221, '2024-04-10'),
    (32032, 32032, 1, '2024-06-19', NULL, NULL, NULL, NULL),
    (32051, 32051, 1, '2024-11-19', NULL, NULL, NULL, NULL);
GO
INSERT INTO dbo.OP_Mahndaten (OP_Id, OPMA_Stufe, OPMA_Datum) VALUES
    (22051, 1, '2024-12-10'),
    (32051, 1, '2024-12-10'),
    (12051, 1, '2024-12-10');
GO
INSERT INTO dbo.zavezlz (OP_Id) VALUES
    (21022),
    (22022),
    (31022),
    (32022),
    (11022),
    (12022);
GO
INSERT INTO dbo.Wirtschaftsgut (WG_Id, WJ_Id) VALUES
    (1, 1012);
GO
INSERT INTO dbo.tBearbStatus (flIdWj, dlAktion) VALUES
    (1011, 4),
    (1011, 6),
    (1021, 4),
    (1021, 7);
GO
INSERT INTO dbo.Dokumentvorlagen (DokV_Id, App_Id, DokV_Key) VALUES
    (1, 4830, 1001);
GO
INSERT INTO dbo.DokumentInfo (DI_Id, PS_Id, Zt_Id, DokV_ID, dlParentDocID, DI_DocInfo) VALUES
    (1, 101, 2, 1, NULL, N'Bilanz 2024 nach KR-Standard');
GO
INSERT INTO dbo.AuswertungsRahmen (ARa_Id, ARa_Bezeichnung, ARa_Art, ARa_Typ) VALUES
    (1, N'KR-Standard', 0, 1);
GO
INSERT INTO dbo.tBuchBelegDokument (Bus_Id, archivNumber, dokVerweisArt) VALUES
    (2202, N'UA:4711', 6);
GO
INSERT INTO dbo.RE_Protokoll_Buchungssatz (New_Bus_Nr, New_Bus_Beleg2, WJId, mitarbeiter, New_Bus_Datum_V, DatumUhrzeit) VALUES
    (N'3', N'B2203', N'1012', N'BSchmidt', '2024-05-22', '2024-05-22');
GO
INSERT INTO dbo.tGeschaeftspartner (flIdPs, dlArt, dlNummer, dsBezeichnung, dsKurzname, dsStrasse, dsPlz, dsOrt, dsLand, dsAnsprechpartner, dsUStIdNr, dsBank, dsIBAN, dsSWIFT) VALUES
    (101, 1, 10000, N'Müller Lebensmittel', N'Müller Lebensmittel', N'Marktplatz 5', N'20095', N'Hamburg', N'DE', N'Herr Brandt', N'DE811122233', N'Hamburger Sparkasse', N'DE02200505501234567890', N'HASPDEHHXXX'),
    (101, 2, 70000, N'Stadtwerke Nord', N'Stadtwerke Nord', N'Industrieweg 9', N'22525', N'Hamburg', N'DE', NULL, NULL, N'Commerzbank', N'DE89370400440532013000', N'COBADEFFXXX'),
    (102, 1, 10000, N'Bauträger Elbe', N'Bauträger Elbe', N'Marktplatz 5', N'20095', N'Hamburg', N'DE', N'Herr Brandt', N'DE811122233', N'Hamburger Sparkasse', N'DE02200505501234567890', N'HASPDEHHXXX'),
    (102, 2, 70000, N'Sägewerk Holm', N'Sägewerk Holm', N'Industrieweg 9', N'22525', N'Hamburg', N'DE', NULL, NULL, N'Commerzbank', N'DE89370400440532013000', N'COBADEFFXXX'),
    (103, 1, 10000, N'Reederei Anker', N'Reederei Anker', N'Marktplatz 5', N'20095', N'Hamburg', N'DE', N'Herr Brandt', N'DE811122233', N'Hamburger Sparkasse', N'DE02200505501234567890', N'HASPDEHHXXX'),
    (103, 2, 70000, N'Büroservice Mitte', N'Büroservice Mitte', N'Industrieweg 9', N'22525', N'Hamburg', N'DE', NULL, NULL, N'Commerzbank', N'DE89370400440532013000', N'COBADEFFXXX');
GO
INSERT INTO dbo.tZahlungsbedingung (flIdPs, dlZahlSL, dsBezeichnung, dlSkontoTage1, dcSkontoProzent1, dlSkontoTage2, dcSkontoProzent2, dlNettoTage) VALUES
    (101, 1, N'14 Tage 2 %, 30 Tage netto', 14, 2.00, NULL, NULL, 30),
    (101, 2, N'sofort netto', NULL, NULL, NULL, NULL, 0),
    (102, 1, N'10 Tage 3 %, 20 Tage 2 %, 45 Tage netto', 10, 3.00, 20, 2.00, 45);
GO
INSERT INTO dbo.tElsterKennzahl (flIdPs, dsSteuerart, dsZeitraum, dlJahr, dsKennzahl, dsBezeichnung, dcBetrag, dsStatus, ddUebermittelt) VALUES
    (101, N'Umsatzsteuer-Voranmeldung', N'Q1', 2024, N'81', N'Umsätze 19 %', 3000.00, N'übermittelt', '2024-04-10'),
    (101, N'Umsatzsteuer-Voranmeldung', N'Q1', 2024, N'66', N'Vorsteuer', 190.00, N'übermittelt', '2024-04-10'),
    (102, N'Umsatzsteuer-Voranmeldung', N'Q2', 2024, N'81', N'Umsätze 19 %', 5200.00, N'übermittelt', '2024-07-10');
GO
-- Cost accounting circles per client: KKk_Sort 1 cost centres, 2 cost objects
INSERT INTO dbo.kostkkk (KKk_Id, Ps_Id, KKk_Sort) VALUES
    (1011, 101, 1),
    (1012, 101, 2),
    (1021, 102, 1),
    (1022, 102, 2),
    (1031, 103, 1),
    (1032, 103, 2);
GO
INSERT INTO dbo.kostkks (KKs_Id, KKk_Id, KKs_Nr, KKs_Bez, KKs_Kurz) VALUES
    (10111, 1011, 100, N'Verwaltung', N'Verw'),
    (10112, 1011, 200, N'Vertrieb', N'Vertr'),
    (10121, 1012, 1, N'Projekt Nord', N'PNord'),
    (10211, 1021, 100, N'Verwaltung', N'Verw'),
    (10212, 1021, 200, N'Vertrieb', N'Vertr'),
    (10221, 1022, 1, N'Projekt Nord', N'PNord'),
    (10311, 1031, 100, N'Verwaltung', N'Verw'),
    (10312, 1031, 200, N'Vertrieb', N'Vertr'),
    (10321, 1032, 1, N'Projekt Nord', N'PNord');
GO
-- Cost rows of the bookings. The ledger statement joins the first two cost rows of the whole table (TOP 2 without ORDER BY) by booking; the first two rows, and the first bookings, belong to client 10003.
INSERT INTO dbo.kostkbu (KBu_Id, Bu_Id, KKs_IdSoll, KBu_Haben, KBu_Euro) VALUES
    (1, 11031, 10311, 0, 1500.00),
    (2, 11031, 10321, 0, 1500.00),
    (3, 11042, 10312, -1, 900.00),
    (4, 12031, 10311, 0, 1750.00),
    (5, 12031, 10321, 0, 1750.00),
    (6, 12042, 10312, -1, 1050.00),
    (7, 21031, 10111, 0, 500.00),
    (8, 21031, 10121, 0, 500.00),
    (9, 21042, 10112, -1, 300.00),
    (10, 22031, 10111, 0, 750.00),
    (11, 22031, 10121, 0, 750.00),
    (12, 22042, 10112, -1, 450.00),
    (13, 31031, 10211, 0, 1000.00),
    (14, 31031, 10221, 0, 1000.00),
    (15, 31042, 10212, -1, 600.00),
    (16, 32031, 10211, 0, 1250.00),
    (17, 32031, 10221, 0, 1250.00),
    (18, 32042, 10212, -1, 750.00);
GO
INSERT INTO dbo.kostkpl (KKs_Id, WJ_Id, Sk_Id, KPl_Monat, KPl_Euro) VALUES
    (10111, 1011, 10113, 3, 450.00),
    (10121, 1011, 10113, 3, 150.00),
    (10111, 1011, 10113, 6, 450.00),
    (10121, 1011, 10113, 6, 150.00),
    (10111, 1011, 10113, 9, 450.00),
    (10121, 1011, 10113, 9, 150.00),
    (10111, 1011, 10113, 12, 450.00),
    (10121, 1011, 10113, 12, 150.00),
    (10111, 1012, 10123, 3, 450.00),
    (10121, 1012, 10123, 3, 150.00),
    (10111, 1012, 10123, 6, 450.00),
    (10121, 1012, 10123, 6, 150.00),
    (10111, 1012, 10123, 9, 450.00),
    (10121, 1012, 10123, 9, 150.00),
    (10111, 1012, 10123, 12, 450.00),
    (10121, 1012, 10123, 12, 150.00),
    (10211, 1021, 10213, 3, 450.00),
    (10221, 1021, 10213, 3, 150.00),
    (10211, 1021, 10213, 6, 450.00),
    (10221, 1021, 10213, 6, 150.00),
    (10211, 1021, 10213, 9, 450.00),
    (10221, 1021, 10213, 9, 150.00),
    (10211, 1021, 10213, 12, 450.00),
    (10221, 1021, 10213, 12, 150.00),
    (10211, 1022, 10223, 3, 450.00),
    (10221, 1022, 10223, 3, 150.00),
    (10211, 1022, 10223, 6, 450.00),
    (10221, 1022, 10223, 6, 150.00),
    (10211, 1022, 10223, 9, 450.00),
    (10221, 1022, 10223, 9, 150.00),
    (10211, 1022, 10223, 12, 450.00),
    (10221, 1022, 10223, 12, 150.00),
    (10311, 1031, 10313, 3, 450.00),
    (10321, 1031, 10313, 3, 150.00),
    (10311, 1031, 10313, 6, 450.00),
    (10321, 1031, 10313, 6, 150.00),
    (10311, 1031, 10313, 9, 450.00),
    (10321, 1031, 10313, 9, 150.00),
    (10311, 1031, 10313, 12, 450.00),
    (10321, 1031, 10313, 12, 150.00),
    (10311, 1032, 10323, 3, 450.00),
    (10321, 1032, 10323, 3, 150.00),
    (10311, 1032, 10323, 6, 450.00),
    (10321, 1032, 10323, 6, 150.00),
    (10311, 1032, 10323, 9, 450.00),
    (10321, 1032, 10323, 9, 150.00),
    (10311, 1032, 10323, 12, 450.00),
    (10321, 1032, 10323, 12, 150.00);
GO
-- Payroll
INSERT INTO dbo.tLohnKrankenkasse (dlKKNr, dsBezeichnung) VALUES
    (1, N'AOK Nordwest'),
    (2, N'Techniker Krankenkasse');
GO
INSERT INTO dbo.tLohnart (dlLANr, dsBezeichnung, dlArt) VALUES
    (1000, N'Gehalt', 1),
    (2000, N'Urlaubsgeld', 1),
    (5000, N'Vorschuss', 2);
GO
INSERT INTO dbo.tLohnPersonal (idLP, flIdPs, dlPersNr, dsName, dsVorname, ddGeburt, ddEintritt, ddAustritt, dsTaetigkeit, flKKNr) VALUES
    (1, 101, 1, N'Korn', N'Peter', '1979-02-02', '2015-03-01', NULL, N'Bäckermeister', 1),
    (2, 101, 2, N'Lang', N'Eva', '1995-08-08', '2019-09-01', NULL, N'Verkäuferin', 2),
    (3, 102, 1, N'Stein', N'Max', '1988-01-15', '2018-07-01', NULL, N'Zimmerer', 1);
GO
INSERT INTO dbo.tLohnKonto (flIdLP, dlJahr, dlMonat, dcBrutto, dcSteuerBrutto, dcSVBrutto, dcNetto, dcAuszahlung) VALUES
    (1, 2023, 1, 4200.00, 4200.00, 4200.00, 2673.30, 2673.30),
    (1, 2023, 2, 4200.00, 4200.00, 4200.00, 2673.30, 2673.30),
    (1, 2023, 3, 4200.00, 4200.00, 4200.00, 2673.30, 2673.30),
    (1, 2023, 4, 4200.00, 4200.00, 4200.00, 2673.30, 2673.30),
    (1, 2023, 5, 4200.00, 4200.00, 4200.00, 2673.30, 2673.30),
    (1, 2023, 6, 4700.00, 4700.00, 4700.00, 2991.55, 2991.55),
    (1, 2023, 7, 4200.00, 4200.00, 4200.00, 2673.30, 2673.30),
    (1, 2023, 8, 4200.00, 4200.00, 4200.00, 2673.30, 2673.30),
    (1, 2023, 9, 4200.00, 4200.00, 4200.00, 2673.30, 2673.30),
    (1, 2023, 10, 4200.00, 4200.00, 4200.00, 2673.30, 2673.30),
    (1, 2023, 11, 4200.00, 4200.00, 4200.00, 2673.30, 2673.30),
    (1, 2023, 12, 4200.00, 4200.00, 4200.00, 2673.30, 2673.30),
    (1, 2024, 1, 4326.00, 4326.00, 4326.00, 2753.50, 2753.50),
    (1, 2024, 2, 4326.00, 4326.00, 4326.00, 2753.50, 2753.50),
    (1, 2024, 3, 4326.00, 4326.00, 4326.00, 2753.50, 2753.50),
    (1, 2024, 4, 4326.00, 4326.00, 4326.00, 2753.50, 2753.50),
    (1, 2024, 5, 4326.00, 4326.00, 4326.00, 2753.50, 2753.50),
    (1, 2024, 6, 4826.00, 4826.00, 4826.00, 3071.75, 3071.75),
    (1, 2024, 7, 4326.00, 4326.00, 4326.00, 2753.50, 2753.50),
    (1, 2024, 8, 4326.00, 4326.00, 4326.00, 2753.50, 2753.50),
    (1, 2024, 9, 4326.00, 4326.00, 4326.00, 2753.50, 2753.50),
    (1, 2024, 10, 4326.00, 4326.00, 4326.00, 2753.50, 2753.50),
    (1, 2024, 11, 4326.00, 4326.00, 4326.00, 2753.50, 2753.50),
    (1, 2024, 12, 4326.00, 4326.00, 4326.00, 2753.50, 2753.50),
    (2, 2023, 1, 2600.00, 2600.00, 2600.00, 1654.90, 1654.90),
    (2, 2023, 2, 2600.00, 2600.00, 2600.00, 1654.90, 1654.90),
    (2, 2023, 3, 2600.00, 2600.00, 2600.00, 1654.90, 1654.90),
    (2, 2023, 4, 2600.00, 2600.00, 2600.00, 1654.90, 1654.90),
    (2, 2023, 5, 2600.00, 2600.00, 2600.00, 1654.90, 1654.90),
    (2, 2023, 6, 3100.00, 3100.00, 3100.00, 1973.15, 1973.15),
    (2, 2023, 7, 2600.00, 2600.00, 2600.00, 1654.90, 1654.90),
    (2, 2023, 8, 2600.00, 2600.00, 2600.00, 1654.90, 1654.90),
    (2, 2023, 9, 2600.00, 2600.00, 2600.00, 1654.90, 1654.90),
    (2, 2023, 10, 2600.00, 2600.00, 2600.00, 1654.90, 1654.90),
    (2, 2023, 11, 2600.00, 2600.00, 2600.00, 1654.90, 1654.90),
    (2, 2023, 12, 2600.00, 2600.00, 2600.00, 1654.90, 1654.90),
    (2, 2024, 1, 2678.00, 2678.00, 2678.00, 1704.55, 1704.55),
    (2, 2024, 2, 2678.00, 2678.00, 2678.00, 1704.55, 1704.55),
    (2, 2024, 3, 2678.00, 2678.00, 2678.00, 1704.55, 1704.55),
    (2, 2024, 4, 2678.00, 2678.00, 2678.00, 1704.55, 1704.55),
    (2, 2024, 5, 2678.00, 2678.00, 2678.00, 1704.55, 1704.55),
    (2, 2024, 6, 3178.00, 3178.00, 3178.00, 2022.80, 2022.80),
    (2, 2024, 7, 2678.00, 2678.00, 2678.00, 1704.55, 1704.55),
    (2, 2024, 8, 2678.00, 2678.00, 2678.00, 1704.55, 1704.55),
    (2, 2024, 9, 2678.00, 2678.00, 2678.00, 1704.55, 1704.55),
    (2, 2024, 10, 2678.00, 2678.00, 2678.00, 1704.55, 1704.55),
    (2, 2024, 11, 2678.00, 2678.00, 2678.00, 1704.55, 1704.55),
    (2, 2024, 12, 2678.00, 2678.00, 2678.00, 1704.55, 1704.55),
    (3, 2023, 1, 3400.00, 3400.00, 3400.00, 2164.10, 2164.10),
    (3, 2023, 2, 3400.00, 3400.00, 3400.00, 2164.10, 2164.10),
    (3, 2023, 3, 3400.00, 3400.00, 3400.00, 2164.10, 2164.10),
    (3, 2023, 4, 3400.00, 3400.00, 3400.00, 2164.10, 2164.10),
    (3, 2023, 5, 3400.00, 3400.00, 3400.00, 2164.10, 2164.10),
    (3, 2023, 6, 3900.00, 3900.00, 3900.00, 2482.35, 2482.35),
    (3, 2023, 7, 3400.00, 3400.00, 3400.00, 2164.10, 2164.10),
    (3, 2023, 8, 3400.00, 3400.00, 3400.00, 2164.10, 2164.10),
    (3, 2023, 9, 3400.00, 3400.00, 3400.00, 2164.10, 2164.10),
    (3, 2023, 10, 3400.00, 3400.00, 3400.00, 2164.10, 2164.10),
    (3, 2023, 11, 3400.00, 3400.00, 3400.00, 2164.10, 2164.10),
    (3, 2023, 12, 3400.00, 3400.00, 3400.00, 2164.10, 2164.10),
    (3, 2024, 1, 3502.00, 3502.00, 3502.00, 2229.02, 2229.02),
    (3, 2024, 2, 3502.00, 3502.00, 3502.00, 2229.02, 2229.02),
    (3, 2024, 3, 3502.00, 3502.00, 3502.00, 2229.02, 2229.02),
    (3, 2024, 4, 3502.00, 3502.00, 3502.00, 2229.02, 2229.02),
    (3, 2024, 5, 3502.00, 3502.00, 3502.00, 2229.02, 2229.02),
    (3, 2024, 6, 4002.00, 4002.00, 4002.00, 2547.27, 2547.27),
    (3, 2024, 7, 3502.00, 3502.00, 3502.00, 2229.02, 2229.02),
    (3, 2024, 8, 3502.00, 3502.00, 3502.00, 2229.02, 2229.02),
    (3, 2024, 9, 3502.00, 3502.00, 3502.00, 2229.02, 2229.02),
    (3, 2024, 10, 3502.00, 3502.00, 3502.00, 2229.02, 2229.02),
    (3, 2024, 11, 3502.00, 3502.00, 3502.00, 2229.02, 2229.02),
    (3, 2024, 12, 3502.00, 3502.00, 3502.00, 2229.02, 2229.02);
GO
INSERT INTO dbo.tLohnBewegung (flIdLP, dlJahr, dlMonat, flLANr, dcBetrag, dcMenge) VALUES
    (1, 2023, 1, 1000, 4200.00, 1.00),
    (1, 2023, 2, 1000, 4200.00, 1.00),
    (1, 2023, 3, 1000, 4200.00, 1.00),
    (1, 2023, 4, 1000, 4200.00, 1.00),
    (1, 2023, 5, 1000, 4200.00, 1.00),
    (1, 2023, 6, 1000, 4200.00, 1.00),
    (1, 2023, 6, 2000, 500.00, 1.00),
    (1, 2023, 7, 1000, 4200.00, 1.00),
    (1, 2023, 8, 1000, 4200.00, 1.00),
    (1, 2023, 9, 1000, 4200.00, 1.00),
    (1, 2023, 10, 1000, 4200.00, 1.00),
    (1, 2023, 11, 1000, 4200.00, 1.00),
    (1, 2023, 12, 1000, 4200.00, 1.00),
    (1, 2024, 1, 1000, 4326.00, 1.00),
    (1, 2024, 2, 1000, 4326.00, 1.00),
    (1, 2024, 3, 1000, 4326.00, 1.00),
    (1, 2024, 4, 1000, 4326.00, 1.00),
    (1, 2024, 5, 1000, 4326.00, 1.00),
    (1, 2024, 6, 1000, 4326.00, 1.00),
    (1, 2024, 6, 2000, 500.00, 1.00),
    (1, 2024, 7, 1000, 4326.00, 1.00),
    (1, 2024, 8, 1000, 4326.00, 1.00),
    (1, 2024, 9, 1000, 4326.00, 1.00),
    (1, 2024, 10, 1000, 4326.00, 1.00),
    (1, 2024, 11, 1000, 4326.00, 1.00),
    (1, 2024, 12, 1000, 4326.00, 1.00),
    (2, 2023, 1, 1000, 2600.00, 1.00),
    (2, 2023, 2, 1000, 2600.00, 1.00),
    (2, 2023, 3, 1000, 2600.00, 1.00),
    (2, 2023, 4, 1000, 2600.00, 1.00),
    (2, 2023, 5, 1000, 2600.00, 1.00),
    (2, 2023, 6, 1000, 2600.00, 1.00),
    (2, 2023, 6, 2000, 500.00, 1.00),
    (2, 2023, 7, 1000, 2600.00, 1.00),
    (2, 2023, 8, 1000, 2600.00, 1.00),
    (2, 2023, 9, 1000, 2600.00, 1.00),
    (2, 2023, 10, 1000, 2600.00, 1.00),
    (2, 2023, 11, 1000, 2600.00, 1.00),
    (2, 2023, 12, 1000, 2600.00, 1.00),
    (2, 2024, 1, 1000, 2678.00, 1.00),
    (2, 2024, 2, 1000, 2678.00, 1.00),
    (2, 2024, 3, 1000, 2678.00, 1.00),
    (2, 2024, 4, 1000, 2678.00, 1.00),
    (2, 2024, 5, 1000, 2678.00, 1.00),
    (2, 2024, 6, 1000, 2678.00, 1.00),
    (2, 2024, 6, 2000, 500.00, 1.00),
    (2, 2024, 7, 1000, 2678.00, 1.00),
    (2, 2024, 8, 1000, 2678.00, 1.00),
    (2, 2024, 9, 1000, 2678.00, 1.00),
    (2, 2024, 10, 1000, 2678.00, 1.00),
    (2, 2024, 11, 1000, 2678.00, 1.00),
    (2, 2024, 12, 1000, 2678.00, 1.00),
    (3, 2023, 1, 1000, 3400.00, 1.00),
    (3, 2023, 2, 1000, 3400.00, 1.00),
    (3, 2023, 3, 1000, 3400.00, 1.00),
    (3, 2023, 4, 1000, 3400.00, 1.00),
    (3, 2023, 5, 1000, 3400.00, 1.00),
    (3, 2023, 6, 1000, 3400.00, 1.00),
    (3, 2023, 6, 2000, 500.00, 1.00),
    (3, 2023, 7, 1000, 3400.00, 1.00),
    (3, 2023, 8, 1000, 3400.00, 1.00),
    (3, 2023, 9, 1000, 3400.00, 1.00),
    (3, 2023, 10, 1000, 3400.00, 1.00),
    (3, 2023, 11, 1000, 3400.00, 1.00),
    (3, 2023, 12, 1000, 3400.00, 1.00),
    (3, 2024, 1, 1000, 3502.00, 1.00),
    (3, 2024, 2, 1000, 3502.00, 1.00),
    (3, 2024, 3, 1000, 3502.00, 1.00),
    (3, 2024, 4, 1000, 3502.00, 1.00),
    (3, 2024, 5, 1000, 3502.00, 1.00),
    (3, 2024, 6, 1000, 3502.00, 1.00),
    (3, 2024, 6, 2000, 500.00, 1.00),
    (3, 2024, 7, 1000, 3502.00, 1.00),
    (3, 2024, 8, 1000, 3502.00, 1.00),
    (3, 2024, 9, 1000, 3502.00, 1.00),
    (3, 2024, 10, 1000, 3502.00, 1.00),
    (3, 2024, 11, 1000, 3502.00, 1.00),
    (3, 2024, 12, 1000, 3502.00, 1.00);
GO
INSERT INTO dbo.tLohnStatus (flIdPs, dlJahr, dlMonat, dlStatus) VALUES
    (101, 2023, 1, 1),
    (101, 2023, 2, 1),
    (101, 2023, 3, 1),
    (101, 2023, 4, 1),
    (101, 2023, 5, 1),
    (101, 2023, 6, 1),
    (101, 2023, 7, 1),
    (101, 2023, 8, 1),
    (101, 2023, 9, 1),
    (101, 2023, 10, 1),
    (101, 2023, 11, 1),
    (101, 2023, 12, 1),
    (101, 2024, 1, 1),
    (101, 2024, 2, 1),
    (101, 2024, 3, 1),
    (101, 2024, 4, 1),
    (101, 2024, 5, 1),
    (101, 2024, 6, 1),
    (101, 2024, 7, 1),
    (101, 2024, 8, 1),
    (101, 2024, 9, 1),
    (101, 2024, 10, 1),
    (101, 2024, 11, 1),
    (101, 2024, 12, 0),
    (102, 2023, 1, 1),
    (102, 2023, 2, 1),
    (102, 2023, 3, 1),
    (102, 2023, 4, 1),
    (102, 2023, 5, 1),
    (102, 2023, 6, 1),
    (102, 2023, 7, 1),
    (102, 2023, 8, 1),
    (102, 2023, 9, 1),
    (102, 2023, 10, 1),
    (102, 2023, 11, 1),
    (102, 2023, 12, 1),
    (102, 2024, 1, 1),
    (102, 2024, 2, 1),
    (102, 2024, 3, 1),
    (102, 2024, 4, 1),
    (102, 2024, 5, 1),
    (102, 2024, 6, 1),
    (102, 2024, 7, 1),
    (102, 2024, 8, 1),
    (102, 2024, 9, 1),
    (102, 2024, 10, 1),
    (102, 2024, 11, 1),
    (102, 2024, 12, 0);
GO
-- Free client fields
INSERT INTO dbo.tFreiesFeld (idFF, dlFeldNr, dsBezeichnung, dsTyp) VALUES
    (1, 1, N'Betriebsgröße', N'Text'),
    (2, 2, N'Ansprechpartner intern', N'Text');
GO
INSERT INTO dbo.tFreiesFeldWert (flIdFF, flIdPs, dsWert) VALUES
    (1, 101, N'klein'),
    (2, 101, N'Frau Korn'),
    (1, 102, N'mittel');
GO
-- Firm organisation: order types, responsibilities, invoices, orders, work records
INSERT INTO dbo.AuftragsArt_v4 (AufArt_Id, AufArt_Nr, AufArt_KurzBez) VALUES
    (1, 10, N'Finanzbuchhaltung'),
    (2, 20, N'Jahresabschluss');
GO
INSERT INTO dbo.tManAufartKanzMit (flMan, flAufArt, flMit) VALUES
    (101, 1, 2),
    (101, 2, 3),
    (102, 2, 3);
GO
INSERT INTO dbo.Rechnung_v4 (Rg_Id, Man_Id, Kanz_Id, Mit_Id, Rg_Jahr, Rg_Nr, Rg_Datum, Rg_Storno, Rg_GebuehrSum, Rg_UStSum, Rg_AuslgSum, Rg_ERechnungStatus, VersandwegLetzteRg) VALUES
    (1, 101, 1, 2, 2024, 15, '2024-02-15', 0, 500.00, 95.00, 10.00, NULL, 1),
    (2, 102, 1, 3, 2024, 16, '2024-03-10', 0, 1200.00, 228.00, 0.00, 1, 2),
    (3, 101, 1, 2, 2024, 17, '2024-04-01', -1, 100.00, 19.00, 0.00, NULL, 1);
GO
INSERT INTO dbo.Rechnung_X (flRg_ID) VALUES
    (1);
GO
INSERT INTO dbo.tAuftrag (idAuftrag, flMandant, flKanzlei, flRechnung, dlAufArtNr, dsAufArt, dlAngNr, dsAngelegenheit, dlLfdNr, dlObjektNr, dlBerechnungsArt, dsArbeitszustand, dlAbrechnungszustand, dsAbrechnungszustand, dlJahr, dlMonat, dwGebuehr, dwStunden, dwAuslagePauschal, dwAuslageEinzel, dwIstKosten, dwSollUmsatz, dsVerrechnet) VALUES
    (1, 101, 1, 1, 10, N'Finanzbuchhaltung', 1, N'Fibu 2023', 1, NULL, 3, N'erledigt', 2, N'abgerechnet', 2024, 1, 500.00, 10.00, 10.00, 0.00, 310.00, 550.00, N'Ja'),
    (2, 102, 1, 2, 20, N'Jahresabschluss', 1, N'Jahresabschluss 2023', 1, NULL, 3, N'erledigt', 2, N'abgerechnet', 2024, 2, 1200.00, 20.00, 0.00, 0.00, 700.00, 1300.00, N'Ja'),
    (3, 101, 1, NULL, 20, N'Jahresabschluss', 2, N'Jahresabschluss 2024', 1, NULL, 3, N'in Arbeit', 0, N'offen', 2025, 3, 0.00, 5.00, 0.00, 0.00, 150.00, 400.00, N'Nein');
GO
INSERT INTO dbo.tLeistung (idLeistung, flAuftrag, flMitarbeiter, ddDatum, dwStunden, dwIntSatz, dwExtSatz) VALUES
    (1, 1, 2, '2024-01-10', 6.00, 30.00, 55.00),
    (2, 1, 3, '2024-01-12', 4.00, 35.00, 60.00),
    (3, 2, 3, '2024-02-05', 20.00, 35.00, 65.00),
    (4, 3, 2, '2025-03-03', 5.00, 30.00, 80.00);
GO

-- Alternative cost plans (Controlling export, tab "Alternativpläne")
CREATE TABLE dbo.kostkap (KAp_Id INT NOT NULL PRIMARY KEY, PS_Id INT NOT NULL, KAp_Nr INT NOT NULL, KAp_Bez NVARCHAR(100) NULL);
GO
CREATE TABLE dbo.kostkapl (KAp_Id INT NOT NULL, KKs_Id INT NOT NULL, WJ_Id INT NOT NULL, Sk_Id INT NOT NULL, KApl_Monat INT NOT NULL, KApl_Euro DECIMAL(18, 2) NOT NULL);
GO
INSERT INTO dbo.kostkap (KAp_Id, PS_Id, KAp_Nr, KAp_Bez) VALUES (1, 101, 1, N'Budget optimistisch'), (2, 101, 2, N'Budget vorsichtig'), (3, 102, 1, N'Hochrechnung');
GO
INSERT INTO dbo.kostkapl (KAp_Id, KKs_Id, WJ_Id, Sk_Id, KApl_Monat, KApl_Euro) VALUES
    (1, 10111, 1012, 10123, 3, 500.00), (1, 10111, 1012, 10123, 9, 500.00), (2, 10111, 1012, 10123, 3, 400.00),
    (2, 10121, 1012, 10123, 9, 120.00), (3, 10211, 1022, 10223, 6, 900.00);
GO
