-- Schema of a DataCube database. Sql_Helper.CreateDatabase runs the part before the first
-- section marker in the new database, batch by batch (batches end with a line holding only GO).
-- The part after "-- #Indizierung" runs when the option Indizierung is "Ja", the part after
-- "-- #AKTE" through Sql_Helper.AlterTablesForAKTE. The controlling tables come from
-- WkSoftware.ControllingSchemaDefinition.CreateTableStatements.
-- Key columns shared by the data tables: OrgIdName (location), MandantId (OrgIdName + '_' +
-- client number), Mandant (client number), WjId (MandantId + '_' + fiscal-year label
-- "dd.MM.yyyy-dd.MM.yyyy"), WirtschaftsjahrAnfang and Exportdatum.
GO

-- One row per location (OrgIdName) that has been exported into this database.
CREATE TABLE dbo.[WkDatenbank] (
    [OrgId] nvarchar(100),
    [OrgIdName] nvarchar(100),
    [ADD_LfdNummer] nvarchar(50),
    [ADD_Beschreibung] nvarchar(255),
    [ADD_Ordner] nvarchar(255),
    [Path_Dorrinex_Daten] nvarchar(500),
    [DataPath] nvarchar(500),
    [Server] nvarchar(255),
    [ServerPath] nvarchar(500),
    [AccessPath] nvarchar(500),
    [Exportdatum] datetime
);
GO
-- Area rights per SQL login. Read by position: 5 = Sql_Login, 7 = srvrolemember, 8 to 49 the area flags in this order.
CREATE TABLE dbo.[WkBBS] (
    [Id] nvarchar(36) NOT NULL,
    [ErstelltAm] datetime,
    [GeaendertAm] datetime,
    [Sql_Server] nvarchar(100),
    [Sql_Database] nvarchar(128),
    [Sql_Login] nvarchar(128),
    [Sql_User] nvarchar(128),
    [srvrolemember] nvarchar(50),
    [AusgeziffertePostenDebitoren] bit NOT NULL DEFAULT 0,
    [AusgeziffertePostenKreditoren] bit NOT NULL DEFAULT 0,
    [BilanzGuv] bit NOT NULL DEFAULT 0,
    [FreieFelderMandant] bit NOT NULL DEFAULT 0,
    [FreieFelderStamm] bit NOT NULL DEFAULT 0,
    [KanzLeistungen] bit NOT NULL DEFAULT 0,
    [KanzMitarbeiter] bit NOT NULL DEFAULT 0,
    [KanzRechnungsausgangsbuch] bit NOT NULL DEFAULT 0,
    [KanzRechnungspositionen] bit NOT NULL DEFAULT 0,
    [KanzVorgaenge] bit NOT NULL DEFAULT 0,
    [KontenblattDebitoren] bit NOT NULL DEFAULT 0,
    [KontenblattKreditoren] bit NOT NULL DEFAULT 0,
    [KontenblattSachkonten] bit NOT NULL DEFAULT 0,
    [Kost1Bewegung] bit NOT NULL DEFAULT 0,
    [Kost1Plan] bit NOT NULL DEFAULT 0,
    [Kost2Bewegung] bit NOT NULL DEFAULT 0,
    [Kost2Plan] bit NOT NULL DEFAULT 0,
    [LohnBewegungen] bit NOT NULL DEFAULT 0,
    [LohnKonten] bit NOT NULL DEFAULT 0,
    [LohnKrankenkassen] bit NOT NULL DEFAULT 0,
    [LohnLohnarten] bit NOT NULL DEFAULT 0,
    [LohnStatus] bit NOT NULL DEFAULT 0,
    [OffenePostenDebitoren] bit NOT NULL DEFAULT 0,
    [OffenePostenKreditoren] bit NOT NULL DEFAULT 0,
    [Protocol] bit NOT NULL DEFAULT 0,
    [SaldenDebitoren] bit NOT NULL DEFAULT 0,
    [SaldenKreditoren] bit NOT NULL DEFAULT 0,
    [SaldenSachkonten] bit NOT NULL DEFAULT 0,
    [StammDebitoren] bit NOT NULL DEFAULT 0,
    [StammKost1] bit NOT NULL DEFAULT 0,
    [StammKost2] bit NOT NULL DEFAULT 0,
    [StammKreditoren] bit NOT NULL DEFAULT 0,
    [StammMandant] bit NOT NULL DEFAULT 0,
    [StammPersonal] bit NOT NULL DEFAULT 0,
    [StammSachkonten] bit NOT NULL DEFAULT 0,
    [StammUnterkonten] bit NOT NULL DEFAULT 0,
    [SteuerSL] bit NOT NULL DEFAULT 0,
    [WkBBS] bit NOT NULL DEFAULT 0,
    [Wirtschaftsjahre] bit NOT NULL DEFAULT 0,
    [WkDatenbank] bit NOT NULL DEFAULT 0,
    [Zahlungskonditionen] bit NOT NULL DEFAULT 0,
    [TaxElster] bit NOT NULL DEFAULT 0
);
GO
-- Run protocol. FormProtokoll reads "SELECT * FROM Protocol" by position (0 Exportdatum, 1 OrgIdName, 3 hidden, 7 Dauer) and by name.
CREATE TABLE dbo.[Protocol] (
    [Exportdatum] datetime NOT NULL,
    [OrgIdName] nvarchar(100),
    [Profil] nvarchar(255),
    [OrgId] nvarchar(100),
    [ApplicationRun] nvarchar(20),
    [Status] nvarchar(100),
    [ADD_Beschreibung] nvarchar(255),
    [Dauer] nvarchar(20),
    [SqlTableClear] bigint,
    [Modus] nvarchar(30),
    [Start] datetime,
    [Ende] datetime
);
GO
-- Client master. Column order matters: Mandanten_HasFibu_OrgIdName and FormDboTools read 1 OrgIdName, 3 MandantId, 4 Mandant, 6 and 9 by position.
CREATE TABLE dbo.[StammMandant] (
    [OrgId] nvarchar(100),
    [OrgIdName] nvarchar(100),
    [MandantGuid] nvarchar(100),
    [MandantId] nvarchar(100),
    [Mandant] int,
    [Exportdatum] datetime,
    [TypMandant] nvarchar(100),
    [IsAktiv] int,
    [Name1] nvarchar(255),
    [Nr_Name1] nvarchar(255),
    [Name2] nvarchar(255),
    [KURZBEZ] nvarchar(255),
    [Nr_KurzBez] nvarchar(255),
    [Strasse] nvarchar(255),
    [Plz] nvarchar(20),
    [Ort] nvarchar(255),
    [Land] nvarchar(255),
    [PlzPostfach] nvarchar(255),
    [Postfach] nvarchar(255),
    [PlzGross] nvarchar(255),
    [Tel1Nr] nvarchar(255),
    [Tel2Nr] nvarchar(255),
    [Fax] nvarchar(255),
    [Mobil] nvarchar(255),
    [Email] nvarchar(255),
    [Url] nvarchar(255),
    [UnternehmensGegenstand] nvarchar(255),
    [Rechtsform] nvarchar(255),
    [BranchenID] nvarchar(255),
    [Branche] nvarchar(255),
    [FinanzamtNr] nvarchar(255),
    [FinanzamtName] nvarchar(255),
    [Steuernummer] nvarchar(255),
    [Kontenrahmen] nvarchar(255),
    [Hauswaehrung] nvarchar(255),
    [Versteuerung] nvarchar(255),
    [Has_Finanzbuchhaltung] nvarchar(255),
    [Has_Anlagenbuchhaltung] nvarchar(255),
    [Has_Lohn] nvarchar(255),
    [Has_Kanzlei] nvarchar(255),
    [Has_OnlineId] nvarchar(255),
    [Has_Banking] nvarchar(255),
    [Has_Import] nvarchar(255),
    [Has_Automatik] nvarchar(255),
    [Has_SBA] nvarchar(255),
    [Has_Rechnungseingangsbuch] nvarchar(255),
    [Has_SMART_Connect] nvarchar(255),
    [Has_Dauerbuchen] nvarchar(255),
    [Has_Zahlungsverkehr] nvarchar(255),
    [Has_BuchungsbelegLohn] nvarchar(255),
    [Has_Kost1] nvarchar(255),
    [Has_Kost2] nvarchar(255),
    [Ap_Haupt_Name] nvarchar(255),
    [Ap_Fibu_Name] nvarchar(255),
    [Ap_Lohn_Name] nvarchar(255),
    [Ap_Bilanz_Name] nvarchar(255),
    [Ap_SteuernBetrieb_Name] nvarchar(255),
    [Ap_SteuernPrivat_Name] nvarchar(255),
    [Ap_BeratungSteuern_Name] nvarchar(255),
    [Ap_BeratungSonstige_Name] nvarchar(255),
    [PName1] nvarchar(255),
    [PName2] nvarchar(255),
    [PDoB] datetime,
    [PDoB_Jahr] int,
    [PDoB_Monat] int,
    [PDoB_Tag] int,
    [PDoB_Alter] int,
    [PStrasse] nvarchar(255),
    [PPlz] nvarchar(20),
    [POrt] nvarchar(255),
    [PLand] nvarchar(255),
    [PPlzPostfach] nvarchar(255),
    [PPostfach] nvarchar(255),
    [PPlzGross] nvarchar(255),
    [PTel1Nr] nvarchar(255),
    [PTel2Nr] nvarchar(255),
    [PFax] nvarchar(255),
    [PMobil] nvarchar(255),
    [PEmail] nvarchar(255),
    [PUrl] nvarchar(255),
    [MandatBeginnAm] datetime,
    [MandatBeginnAm_Jahr] int,
    [MandatBeginnAm_Monat] int,
    [MandatBeginnAm_Tag] int,
    [MandatBeginnAm_Alter] int,
    [MandatEndetAm] datetime,
    [MandatEndetAm_Jahr] int,
    [MandatEndetAm_Monat] int,
    [MandatEndetAm_Tag] int,
    [MandatEndetAm_Alter] int
);
GO
CREATE TABLE dbo.[Wirtschaftsjahre] (
    [OrgId] nvarchar(100),
    [OrgIdName] nvarchar(100),
    [MandantGuid] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [WirtschaftsjahrEnde] datetime,
    [JahrAnfang] int,
    [JahrEnde] int,
    [Exportdatum] datetime,
    [Kontenrahmen] nvarchar(255),
    [Versteuerung] nvarchar(255),
    [Status] nvarchar(100),
    [StandardBilanzSchema] nvarchar(255),
    [BuStapelOffen] bigint
);
GO
CREATE TABLE dbo.[StammSachkonten] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KONTO] int,
    [KURZBEZ] nvarchar(255),
    [Konto_KurzBez] nvarchar(255),
    [BEZEICHNUNG] nvarchar(255),
    [KONTENART] nvarchar(100),
    [STEUERSLBeginnWJ] nvarchar(255),
    [STEUERSLEndeWJ] nvarchar(255),
    [KOST1EiNGABE] nvarchar(255),
    [KOST2EiNGABE] nvarchar(255),
    [GESPERRT] nvarchar(255),
    [HINWEIS] nvarchar(255),
    [UNTERKONTENJA] nvarchar(255),
    [PlanzahlGesamt] decimal(18,2),
    [Planzahl1] decimal(18,2),
    [Planzahl2] decimal(18,2),
    [Planzahl3] decimal(18,2),
    [Planzahl4] decimal(18,2),
    [Planzahl5] decimal(18,2),
    [Planzahl6] decimal(18,2),
    [Planzahl7] decimal(18,2),
    [Planzahl8] decimal(18,2),
    [Planzahl9] decimal(18,2),
    [Planzahl10] decimal(18,2),
    [Planzahl11] decimal(18,2),
    [Planzahl12] decimal(18,2)
);
GO
CREATE TABLE dbo.[StammUnterkonten] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KONTO] int,
    [UKTO_KONTONR] int,
    [UKTO_KONTOBEZEICHNUNG] nvarchar(255),
    [KURZBEZ] nvarchar(255),
    [Konto_Ukto_KurzBez] nvarchar(255),
    [KONTENART] nvarchar(100),
    [UKTO_Saldo1] decimal(18,2),
    [UKTO_Saldo2] decimal(18,2),
    [UKTO_Saldo3] decimal(18,2),
    [UKTO_Saldo4] decimal(18,2),
    [UKTO_Saldo5] decimal(18,2),
    [UKTO_Saldo6] decimal(18,2),
    [UKTO_Saldo7] decimal(18,2),
    [UKTO_Saldo8] decimal(18,2),
    [UKTO_Saldo9] decimal(18,2),
    [UKTO_Saldo10] decimal(18,2),
    [UKTO_Saldo11] decimal(18,2),
    [UKTO_Saldo12] decimal(18,2)
);
GO
CREATE TABLE dbo.[StammDebitoren] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KONTO] int,
    [KURZBEZ] nvarchar(255),
    [Konto_KurzBez] nvarchar(255),
    [BEZEICHNUNG] nvarchar(255),
    [BEZEICHNUNG2] nvarchar(255),
    [BEZEICHNUNG3] nvarchar(255),
    [STRASSE] nvarchar(255),
    [PLZ] nvarchar(20),
    [ORT] nvarchar(255),
    [LAND] nvarchar(255),
    [ANSPRECHPARTNER] nvarchar(255),
    [ANREDE] nvarchar(255),
    [BRIEFANREDE] nvarchar(255),
    [GRUSSFORMEL] nvarchar(255),
    [PLZPOSTFACH] nvarchar(255),
    [POSTFACH] nvarchar(255),
    [PLZ_GROSS] nvarchar(255),
    [BRANCHE] nvarchar(255),
    [TELEFON1] nvarchar(255),
    [TELEFON2] nvarchar(255),
    [MOBIL] nvarchar(255),
    [TELEFAX] nvarchar(255),
    [DFUE] nvarchar(255),
    [EMAIL] nvarchar(255),
    [WEBADRESSE] nvarchar(255),
    [USTID] nvarchar(255),
    [BANKNAME1] nvarchar(255),
    [IBAN1] nvarchar(255),
    [SWIFT1] nvarchar(255),
    [BANKNAME2] nvarchar(255),
    [IBAN2] nvarchar(255),
    [SWIFT2] nvarchar(255),
    [BANKNAME3] nvarchar(255),
    [IBAN3] nvarchar(255),
    [SWIFT3] nvarchar(255),
    [VERDICHTKONTO] nvarchar(255),
    [KONTIERHILFE] nvarchar(255),
    [STEUERSL] nvarchar(255),
    [BUCHUNGSTEXT] nvarchar(255),
    [STEUERNUMMER] nvarchar(255),
    [ZAHLUNGSART] nvarchar(255),
    [ZAHLSL] nvarchar(255),
    [MAHNKONTO] nvarchar(255),
    [MISCHKONTO] nvarchar(255),
    [DIVERSES] nvarchar(255),
    [SPRACHSCHLUESSEL] nvarchar(255),
    [KUNDENNUMMER] nvarchar(255),
    [KREDITLIMIT] decimal(18,2),
    [VERSICHERUNGSNR] nvarchar(255),
    [VERSICHERUNG] nvarchar(255),
    [KREDITLIMITVERSICHERT] nvarchar(255),
    [SORTSL1] nvarchar(255),
    [SORTSL2] nvarchar(255),
    [SORTSL3] nvarchar(255),
    [KOST1EiNGABE] nvarchar(255),
    [KOST2EINGABE] nvarchar(255),
    [VERBANDSNR] nvarchar(255),
    [VERBAND] nvarchar(255),
    [MITGLIEDSNR] nvarchar(255),
    [GESPERRT] nvarchar(255),
    [HINWEIS] nvarchar(255),
    [FREIESFELD1] nvarchar(255),
    [FREIESFELD2] nvarchar(255),
    [FREIESFELD3] nvarchar(255),
    [FREIESFELD4] nvarchar(255),
    [FREIESFELD5] nvarchar(255)
);
GO
CREATE TABLE dbo.[StammKreditoren] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KONTO] int,
    [KURZBEZ] nvarchar(255),
    [Konto_KurzBez] nvarchar(255),
    [BEZEICHNUNG] nvarchar(255),
    [BEZEICHNUNG2] nvarchar(255),
    [BEZEICHNUNG3] nvarchar(255),
    [STRASSE] nvarchar(255),
    [PLZ] nvarchar(20),
    [ORT] nvarchar(255),
    [LAND] nvarchar(255),
    [ANSPRECHPARTNER] nvarchar(255),
    [ANREDE] nvarchar(255),
    [BRIEFANREDE] nvarchar(255),
    [GRUSSFORMEL] nvarchar(255),
    [PLZPOSTFACH] nvarchar(255),
    [POSTFACH] nvarchar(255),
    [PLZ_GROSS] nvarchar(255),
    [BRANCHE] nvarchar(255),
    [TELEFON1] nvarchar(255),
    [TELEFON2] nvarchar(255),
    [MOBIL] nvarchar(255),
    [TELEFAX] nvarchar(255),
    [DFUE] nvarchar(255),
    [EMAIL] nvarchar(255),
    [WEBADRESSE] nvarchar(255),
    [USTID] nvarchar(255),
    [BANKNAME1] nvarchar(255),
    [IBAN1] nvarchar(255),
    [SWIFT1] nvarchar(255),
    [BANKNAME2] nvarchar(255),
    [IBAN2] nvarchar(255),
    [SWIFT2] nvarchar(255),
    [BANKNAME3] nvarchar(255),
    [IBAN3] nvarchar(255),
    [SWIFT3] nvarchar(255),
    [VERDICHTKONTO] nvarchar(255),
    [KONTIERHILFE] nvarchar(255),
    [STEUERSL] nvarchar(255),
    [BUCHUNGSTEXT] nvarchar(255),
    [STEUERNUMMER] nvarchar(255),
    [ZAHLUNGSART] nvarchar(255),
    [ZAHLSL] nvarchar(255),
    [MAHNKONTO] nvarchar(255),
    [MISCHKONTO] nvarchar(255),
    [DIVERSES] nvarchar(255),
    [SPRACHSCHLUESSEL] nvarchar(255),
    [KUNDENNUMMER] nvarchar(255),
    [KREDITLIMIT] decimal(18,2),
    [VERSICHERUNGSNR] nvarchar(255),
    [VERSICHERUNG] nvarchar(255),
    [KREDITLIMITVERSICHERT] nvarchar(255),
    [SORTSL1] nvarchar(255),
    [SORTSL2] nvarchar(255),
    [SORTSL3] nvarchar(255),
    [KOST1EiNGABE] nvarchar(255),
    [KOST2EINGABE] nvarchar(255),
    [VERBANDSNR] nvarchar(255),
    [VERBAND] nvarchar(255),
    [MITGLIEDSNR] nvarchar(255),
    [GESPERRT] nvarchar(255),
    [HINWEIS] nvarchar(255),
    [FREIESFELD1] nvarchar(255),
    [FREIESFELD2] nvarchar(255),
    [FREIESFELD3] nvarchar(255),
    [FREIESFELD4] nvarchar(255),
    [FREIESFELD5] nvarchar(255)
);
GO
CREATE TABLE dbo.[SaldenSachkonten] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [BUCHUNGSKREIS] int,
    [KONTO] int,
    [BEZEICHNUNG] nvarchar(255),
    [Konto_Bezeichnung] nvarchar(255),
    [EbSaldo] decimal(18,2),
    [JvkzSoll] decimal(18,2),
    [JvkZHaben] decimal(18,2),
    [EndSaldo] decimal(18,2),
    [KontenArt] nvarchar(100),
    [Soll01] decimal(18,2),
    [Haben01] decimal(18,2),
    [Soll02] decimal(18,2),
    [Haben02] decimal(18,2),
    [Soll03] decimal(18,2),
    [Haben03] decimal(18,2),
    [Soll04] decimal(18,2),
    [Haben04] decimal(18,2),
    [Soll05] decimal(18,2),
    [Haben05] decimal(18,2),
    [Soll06] decimal(18,2),
    [Haben06] decimal(18,2),
    [Soll07] decimal(18,2),
    [Haben07] decimal(18,2),
    [Soll08] decimal(18,2),
    [Haben08] decimal(18,2),
    [Soll09] decimal(18,2),
    [Haben09] decimal(18,2),
    [Soll10] decimal(18,2),
    [Haben10] decimal(18,2),
    [Soll11] decimal(18,2),
    [Haben11] decimal(18,2),
    [Soll12] decimal(18,2),
    [Haben12] decimal(18,2),
    [Soll13] decimal(18,2),
    [Haben13] decimal(18,2),
    [Soll14] decimal(18,2),
    [Haben14] decimal(18,2)
);
GO
CREATE TABLE dbo.[SaldenDebitoren] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [BUCHUNGSKREIS] int,
    [KONTO] int,
    [BEZEICHNUNG] nvarchar(255),
    [Konto_Bezeichnung] nvarchar(255),
    [EbSaldo] decimal(18,2),
    [JvkzSoll] decimal(18,2),
    [JvkZHaben] decimal(18,2),
    [EndSaldo] decimal(18,2),
    [KontenArt] nvarchar(100),
    [Soll01] decimal(18,2),
    [Haben01] decimal(18,2),
    [Soll02] decimal(18,2),
    [Haben02] decimal(18,2),
    [Soll03] decimal(18,2),
    [Haben03] decimal(18,2),
    [Soll04] decimal(18,2),
    [Haben04] decimal(18,2),
    [Soll05] decimal(18,2),
    [Haben05] decimal(18,2),
    [Soll06] decimal(18,2),
    [Haben06] decimal(18,2),
    [Soll07] decimal(18,2),
    [Haben07] decimal(18,2),
    [Soll08] decimal(18,2),
    [Haben08] decimal(18,2),
    [Soll09] decimal(18,2),
    [Haben09] decimal(18,2),
    [Soll10] decimal(18,2),
    [Haben10] decimal(18,2),
    [Soll11] decimal(18,2),
    [Haben11] decimal(18,2),
    [Soll12] decimal(18,2),
    [Haben12] decimal(18,2),
    [Soll13] decimal(18,2),
    [Haben13] decimal(18,2),
    [Soll14] decimal(18,2),
    [Haben14] decimal(18,2)
);
GO
CREATE TABLE dbo.[SaldenKreditoren] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [BUCHUNGSKREIS] int,
    [KONTO] int,
    [BEZEICHNUNG] nvarchar(255),
    [Konto_Bezeichnung] nvarchar(255),
    [EbSaldo] decimal(18,2),
    [JvkzSoll] decimal(18,2),
    [JvkZHaben] decimal(18,2),
    [EndSaldo] decimal(18,2),
    [KontenArt] nvarchar(100),
    [Soll01] decimal(18,2),
    [Haben01] decimal(18,2),
    [Soll02] decimal(18,2),
    [Haben02] decimal(18,2),
    [Soll03] decimal(18,2),
    [Haben03] decimal(18,2),
    [Soll04] decimal(18,2),
    [Haben04] decimal(18,2),
    [Soll05] decimal(18,2),
    [Haben05] decimal(18,2),
    [Soll06] decimal(18,2),
    [Haben06] decimal(18,2),
    [Soll07] decimal(18,2),
    [Haben07] decimal(18,2),
    [Soll08] decimal(18,2),
    [Haben08] decimal(18,2),
    [Soll09] decimal(18,2),
    [Haben09] decimal(18,2),
    [Soll10] decimal(18,2),
    [Haben10] decimal(18,2),
    [Soll11] decimal(18,2),
    [Haben11] decimal(18,2),
    [Soll12] decimal(18,2),
    [Haben12] decimal(18,2),
    [Soll13] decimal(18,2),
    [Haben13] decimal(18,2),
    [Soll14] decimal(18,2),
    [Haben14] decimal(18,2)
);
GO
CREATE TABLE dbo.[KontenblattSachkonten] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KONTO] int,
    [UktoKONTO] nvarchar(255),
    [BUCHUNGSKREIS] int,
    [BUCHUNGSSL] nvarchar(255),
    [BELEGDATUM] datetime,
    [FkBELEGDATUM] datetime,
    [BELEGDATUM_Jahr] int,
    [BELEGDATUM_Monat] int,
    [BELEGDATUM_Tag] int,
    [BELEGNR] nvarchar(255),
    [BUCHSTEUERSL] nvarchar(255),
    [GEGENKONTO] int,
    [BETRAG] decimal(18,2),
    [BETRAG_ABS] decimal(18,2),
    [BETRAG_SOLL] decimal(18,2),
    [BETRAG_HABEN] decimal(18,2),
    [BUCHUNGSTEXT] nvarchar(255),
    [HERKUNFT] int,
    [HerkunftText] nvarchar(255),
    [KOST1] nvarchar(255),
    [KOST2] nvarchar(255),
    [KOSTMENGE] decimal(18,2),
    [BELEGNR2] nvarchar(255),
    [Periode] nvarchar(10),
    [ErfassungsDatum] datetime,
    [ErfasstVon] nvarchar(255),
    [AenderungsDatum] datetime,
    [GeaendertVon] nvarchar(255),
    [FALLART_13b] nvarchar(255),
    [BuchungsJahr] int,
    [BuchungsMonat] int,
    [JournalSeite] int,
    [KOSTLEISTUNGSDATUM] datetime,
    [WAEHRUNGSID] nvarchar(255),
    [WaehrungKuerzel] nvarchar(255),
    [WKURS] decimal(18,6),
    [TransaktionsBetrag] decimal(18,2),
    [VORANMELDUNGSZEITRAUM] nvarchar(255),
    [LEISTUNGSDATUM] datetime,
    [BELEGLINK] nvarchar(255),
    [m_BuchungsId] nvarchar(255),
    [ABGESTIMMT] nvarchar(255),
    [BU_FREIESFELD1] nvarchar(255),
    [BU_FREIESFELD2] nvarchar(255),
    [BU_FREIESFELD3] nvarchar(255),
    [BU_FREIESFELD4] nvarchar(255),
    [BU_FREIESFELD5] nvarchar(255),
    [BU_FREIESFELD6] nvarchar(255),
    [BU_FREIESFELD7] nvarchar(255),
    [BU_FREIESFELD8] nvarchar(255),
    [BU_FREIESFELD9] nvarchar(255),
    [BU_FREIESFELD10] nvarchar(255),
    [BU_FREIESFELD11] nvarchar(255),
    [BU_FREIESFELD12] nvarchar(255),
    [BU_FREIESFELD13] nvarchar(255),
    [BU_FREIESFELD14] nvarchar(255),
    [BU_FREIESFELD15] nvarchar(255),
    [BU_FREIESFELD16] nvarchar(255),
    [BU_FREIESFELD17] nvarchar(255),
    [BU_FREIESFELD18] int,
    [BU_FREIESFELD19] int,
    [BU_FREIESFELD20] int,
    [Vorzeichen] nvarchar(1),
    [ErsteZiffer_1] nvarchar(1),
    [ErsteZiffer_2] nvarchar(2)
);
GO
CREATE TABLE dbo.[KontenblattDebitoren] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KONTO] int,
    [UktoKONTO] nvarchar(255),
    [BUCHUNGSKREIS] int,
    [BUCHUNGSSL] nvarchar(255),
    [BELEGDATUM] datetime,
    [FkBELEGDATUM] datetime,
    [BELEGDATUM_Jahr] int,
    [BELEGDATUM_Monat] int,
    [BELEGDATUM_Tag] int,
    [BELEGNR] nvarchar(255),
    [BUCHSTEUERSL] nvarchar(255),
    [GEGENKONTO] int,
    [BETRAG] decimal(18,2),
    [BETRAG_ABS] decimal(18,2),
    [BETRAG_SOLL] decimal(18,2),
    [BETRAG_HABEN] decimal(18,2),
    [BUCHUNGSTEXT] nvarchar(255),
    [HERKUNFT] int,
    [HerkunftText] nvarchar(255),
    [KOST1] nvarchar(255),
    [KOST2] nvarchar(255),
    [KOSTMENGE] decimal(18,2),
    [BELEGNR2] nvarchar(255),
    [Periode] nvarchar(10),
    [ErfassungsDatum] datetime,
    [ErfasstVon] nvarchar(255),
    [AenderungsDatum] datetime,
    [GeaendertVon] nvarchar(255),
    [FALLART_13b] nvarchar(255),
    [BuchungsJahr] int,
    [BuchungsMonat] int,
    [JournalSeite] int,
    [KOSTLEISTUNGSDATUM] datetime,
    [WAEHRUNGSID] nvarchar(255),
    [WaehrungKuerzel] nvarchar(255),
    [WKURS] decimal(18,6),
    [TransaktionsBetrag] decimal(18,2),
    [VORANMELDUNGSZEITRAUM] nvarchar(255),
    [LEISTUNGSDATUM] datetime,
    [BELEGLINK] nvarchar(255),
    [m_BuchungsId] nvarchar(255),
    [ABGESTIMMT] nvarchar(255),
    [BU_FREIESFELD1] nvarchar(255),
    [BU_FREIESFELD2] nvarchar(255),
    [BU_FREIESFELD3] nvarchar(255),
    [BU_FREIESFELD4] nvarchar(255),
    [BU_FREIESFELD5] nvarchar(255),
    [BU_FREIESFELD6] nvarchar(255),
    [BU_FREIESFELD7] nvarchar(255),
    [BU_FREIESFELD8] nvarchar(255),
    [BU_FREIESFELD9] nvarchar(255),
    [BU_FREIESFELD10] nvarchar(255),
    [BU_FREIESFELD11] nvarchar(255),
    [BU_FREIESFELD12] nvarchar(255),
    [BU_FREIESFELD13] nvarchar(255),
    [BU_FREIESFELD14] nvarchar(255),
    [BU_FREIESFELD15] nvarchar(255),
    [BU_FREIESFELD16] nvarchar(255),
    [BU_FREIESFELD17] nvarchar(255),
    [BU_FREIESFELD18] int,
    [BU_FREIESFELD19] int,
    [BU_FREIESFELD20] int,
    [Vorzeichen] nvarchar(1),
    [ErsteZiffer_1] nvarchar(1),
    [ErsteZiffer_2] nvarchar(2)
);
GO
CREATE TABLE dbo.[KontenblattKreditoren] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KONTO] int,
    [UktoKONTO] nvarchar(255),
    [BUCHUNGSKREIS] int,
    [BUCHUNGSSL] nvarchar(255),
    [BELEGDATUM] datetime,
    [FkBELEGDATUM] datetime,
    [BELEGDATUM_Jahr] int,
    [BELEGDATUM_Monat] int,
    [BELEGDATUM_Tag] int,
    [BELEGNR] nvarchar(255),
    [BUCHSTEUERSL] nvarchar(255),
    [GEGENKONTO] int,
    [BETRAG] decimal(18,2),
    [BETRAG_ABS] decimal(18,2),
    [BETRAG_SOLL] decimal(18,2),
    [BETRAG_HABEN] decimal(18,2),
    [BUCHUNGSTEXT] nvarchar(255),
    [HERKUNFT] int,
    [HerkunftText] nvarchar(255),
    [KOST1] nvarchar(255),
    [KOST2] nvarchar(255),
    [KOSTMENGE] decimal(18,2),
    [BELEGNR2] nvarchar(255),
    [Periode] nvarchar(10),
    [ErfassungsDatum] datetime,
    [ErfasstVon] nvarchar(255),
    [AenderungsDatum] datetime,
    [GeaendertVon] nvarchar(255),
    [FALLART_13b] nvarchar(255),
    [BuchungsJahr] int,
    [BuchungsMonat] int,
    [JournalSeite] int,
    [KOSTLEISTUNGSDATUM] datetime,
    [WAEHRUNGSID] nvarchar(255),
    [WaehrungKuerzel] nvarchar(255),
    [WKURS] decimal(18,6),
    [TransaktionsBetrag] decimal(18,2),
    [VORANMELDUNGSZEITRAUM] nvarchar(255),
    [LEISTUNGSDATUM] datetime,
    [BELEGLINK] nvarchar(255),
    [m_BuchungsId] nvarchar(255),
    [ABGESTIMMT] nvarchar(255),
    [BU_FREIESFELD1] nvarchar(255),
    [BU_FREIESFELD2] nvarchar(255),
    [BU_FREIESFELD3] nvarchar(255),
    [BU_FREIESFELD4] nvarchar(255),
    [BU_FREIESFELD5] nvarchar(255),
    [BU_FREIESFELD6] nvarchar(255),
    [BU_FREIESFELD7] nvarchar(255),
    [BU_FREIESFELD8] nvarchar(255),
    [BU_FREIESFELD9] nvarchar(255),
    [BU_FREIESFELD10] nvarchar(255),
    [BU_FREIESFELD11] nvarchar(255),
    [BU_FREIESFELD12] nvarchar(255),
    [BU_FREIESFELD13] nvarchar(255),
    [BU_FREIESFELD14] nvarchar(255),
    [BU_FREIESFELD15] nvarchar(255),
    [BU_FREIESFELD16] nvarchar(255),
    [BU_FREIESFELD17] nvarchar(255),
    [BU_FREIESFELD18] int,
    [BU_FREIESFELD19] int,
    [BU_FREIESFELD20] int,
    [Vorzeichen] nvarchar(1),
    [ErsteZiffer_1] nvarchar(1),
    [ErsteZiffer_2] nvarchar(2)
);
GO
CREATE TABLE dbo.[OffenePostenDebitoren] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KONTO] int,
    [KURZBEZ] nvarchar(255),
    [Konto_KurzBez] nvarchar(255),
    [BELEGDATUM] datetime,
    [BELEGDATUM_Jahr] int,
    [BELEGDATUM_Monat] int,
    [BELEGDATUM_Tag] int,
    [BELEGNUMMER1] nvarchar(255),
    [BELEGNUMMER2] nvarchar(255),
    [NETTODATUM] datetime,
    [GEGENKONTO] int,
    [BETRAG] decimal(18,2),
    [BUCHUNGSTEXT] nvarchar(255),
    [MAHNSTUFE] int,
    [MAHNDATUM0] datetime,
    [MAHNDATUM1] datetime,
    [MAHNDATUM2] datetime,
    [MAHNSTATUS] nvarchar(255),
    [MAHNSPERRE] nvarchar(255),
    [STEUERART] nvarchar(255),
    [STEUERPROZENT] decimal(18,2),
    [WHRGID] nvarchar(255),
    [WKURS] decimal(18,6),
    [ZAHLSTATUS] nvarchar(255),
    [ZAHLUNGSART] nvarchar(255),
    [VERMERK] nvarchar(255),
    [Auszifferungsdatum] datetime
);
GO
CREATE TABLE dbo.[OffenePostenKreditoren] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KONTO] int,
    [KURZBEZ] nvarchar(255),
    [Konto_KurzBez] nvarchar(255),
    [BELEGDATUM] datetime,
    [BELEGDATUM_Jahr] int,
    [BELEGDATUM_Monat] int,
    [BELEGDATUM_Tag] int,
    [BELEGNUMMER1] nvarchar(255),
    [BELEGNUMMER2] nvarchar(255),
    [NETTODATUM] datetime,
    [GEGENKONTO] int,
    [BETRAG] decimal(18,2),
    [BUCHUNGSTEXT] nvarchar(255),
    [MAHNSTUFE] int,
    [MAHNDATUM0] datetime,
    [MAHNDATUM1] datetime,
    [MAHNDATUM2] datetime,
    [MAHNSTATUS] nvarchar(255),
    [MAHNSPERRE] nvarchar(255),
    [STEUERART] nvarchar(255),
    [STEUERPROZENT] decimal(18,2),
    [WHRGID] nvarchar(255),
    [WKURS] decimal(18,6),
    [ZAHLSTATUS] nvarchar(255),
    [ZAHLUNGSART] nvarchar(255),
    [VERMERK] nvarchar(255),
    [Auszifferungsdatum] datetime
);
GO
CREATE TABLE dbo.[AusgeziffertePostenDebitoren] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KONTO] int,
    [KURZBEZ] nvarchar(255),
    [Konto_KurzBez] nvarchar(255),
    [BELEGDATUM] datetime,
    [BELEGDATUM_Jahr] int,
    [BELEGDATUM_Monat] int,
    [BELEGDATUM_Tag] int,
    [BELEGNUMMER1] nvarchar(255),
    [BELEGNUMMER2] nvarchar(255),
    [NETTODATUM] datetime,
    [GEGENKONTO] int,
    [BETRAG] decimal(18,2),
    [BUCHUNGSTEXT] nvarchar(255),
    [MAHNSTUFE] int,
    [MAHNDATUM0] datetime,
    [MAHNDATUM1] datetime,
    [MAHNDATUM2] datetime,
    [MAHNSTATUS] nvarchar(255),
    [MAHNSPERRE] nvarchar(255),
    [STEUERART] nvarchar(255),
    [STEUERPROZENT] decimal(18,2),
    [WHRGID] nvarchar(255),
    [WKURS] decimal(18,6),
    [ZAHLSTATUS] nvarchar(255),
    [ZAHLUNGSART] nvarchar(255),
    [VERMERK] nvarchar(255),
    [Auszifferungsdatum] datetime
);
GO
CREATE TABLE dbo.[AusgeziffertePostenKreditoren] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KONTO] int,
    [KURZBEZ] nvarchar(255),
    [Konto_KurzBez] nvarchar(255),
    [BELEGDATUM] datetime,
    [BELEGDATUM_Jahr] int,
    [BELEGDATUM_Monat] int,
    [BELEGDATUM_Tag] int,
    [BELEGNUMMER1] nvarchar(255),
    [BELEGNUMMER2] nvarchar(255),
    [NETTODATUM] datetime,
    [GEGENKONTO] int,
    [BETRAG] decimal(18,2),
    [BUCHUNGSTEXT] nvarchar(255),
    [MAHNSTUFE] int,
    [MAHNDATUM0] datetime,
    [MAHNDATUM1] datetime,
    [MAHNDATUM2] datetime,
    [MAHNSTATUS] nvarchar(255),
    [MAHNSPERRE] nvarchar(255),
    [STEUERART] nvarchar(255),
    [STEUERPROZENT] decimal(18,2),
    [WHRGID] nvarchar(255),
    [WKURS] decimal(18,6),
    [ZAHLSTATUS] nvarchar(255),
    [ZAHLUNGSART] nvarchar(255),
    [VERMERK] nvarchar(255),
    [Auszifferungsdatum] datetime
);
GO
CREATE TABLE dbo.[StammKost1] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [KostId] nvarchar(150),
    [Mandant] int,
    [Exportdatum] datetime,
    [Nummer] nvarchar(20),
    [Bezeichnung] nvarchar(255),
    [Kurzbezeichnung] nvarchar(255),
    [Nr_Bezeichnung] nvarchar(255),
    [Nr_Kurzbezeichnung] nvarchar(255),
    [Verantwortlich] nvarchar(255),
    [Typ] nvarchar(10),
    [Vortrag] int,
    [Leitkostenstelle] nvarchar(255),
    [Startdatum] datetime,
    [Abgerechnet] int,
    [AbgerechnetDatum] nvarchar(255),
    [Notiz] nvarchar(255)
);
GO
CREATE TABLE dbo.[StammKost2] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [KostId] nvarchar(150),
    [Mandant] int,
    [Exportdatum] datetime,
    [Nummer] nvarchar(20),
    [Bezeichnung] nvarchar(255),
    [Kurzbezeichnung] nvarchar(255),
    [Nr_Bezeichnung] nvarchar(255),
    [Nr_Kurzbezeichnung] nvarchar(255),
    [Verantwortlich] nvarchar(255),
    [Typ] nvarchar(10),
    [Vortrag] int,
    [Leitkostenstelle] nvarchar(255),
    [Startdatum] datetime,
    [Abgerechnet] int,
    [AbgerechnetDatum] nvarchar(255),
    [Notiz] nvarchar(255)
);
GO
CREATE TABLE dbo.[Kost1Bewegung] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KostId] nvarchar(150),
    [Nummer] nvarchar(20),
    [KONTO] int,
    [GEGENKONTO] int,
    [BELEGDATUM] datetime,
    [BELEGDATUM_Jahr] int,
    [BELEGDATUM_Monat] int,
    [BELEGDATUM_Tag] int,
    [BELEGNR] nvarchar(255),
    [BUCHUNGSTEXT] nvarchar(255),
    [BETRAG] decimal(18,2),
    [MENGE] decimal(18,2),
    [Periode] nvarchar(10)
);
GO
CREATE TABLE dbo.[Kost1Plan] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KostId] nvarchar(150),
    [Nummer] nvarchar(20),
    [KONTO] int,
    [Jahr] int,
    [Monat] int,
    [PLANWERT] decimal(18,2)
);
GO
CREATE TABLE dbo.[Kost2Bewegung] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KostId] nvarchar(150),
    [Nummer] nvarchar(20),
    [KONTO] int,
    [GEGENKONTO] int,
    [BELEGDATUM] datetime,
    [BELEGDATUM_Jahr] int,
    [BELEGDATUM_Monat] int,
    [BELEGDATUM_Tag] int,
    [BELEGNR] nvarchar(255),
    [BUCHUNGSTEXT] nvarchar(255),
    [BETRAG] decimal(18,2),
    [MENGE] decimal(18,2),
    [Periode] nvarchar(10)
);
GO
CREATE TABLE dbo.[Kost2Plan] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [KostId] nvarchar(150),
    [Nummer] nvarchar(20),
    [KONTO] int,
    [Jahr] int,
    [Monat] int,
    [PLANWERT] decimal(18,2)
);
GO
CREATE TABLE dbo.[SteuerSL] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [STEUERSL] nvarchar(20),
    [BEZEICHNUNG] nvarchar(255),
    [STEUERSATZ] decimal(18,2),
    [KONTO] int
);
GO
CREATE TABLE dbo.[Zahlungskonditionen] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [ZAHLSL] nvarchar(20),
    [BEZEICHNUNG] nvarchar(255),
    [SKONTOTAGE1] int,
    [SKONTOPROZENT1] decimal(18,2),
    [SKONTOTAGE2] int,
    [SKONTOPROZENT2] decimal(18,2),
    [NETTOTAGE] int
);
GO
CREATE TABLE dbo.[BilanzGuv] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [WjId] nvarchar(150),
    [Mandant] int,
    [Wirtschaftsjahr] nvarchar(50),
    [WirtschaftsjahrAnfang] datetime,
    [Exportdatum] datetime,
    [Position] nvarchar(255),
    [Bezeichnung] nvarchar(255),
    [Ebene] int,
    [Betrag] decimal(18,2),
    [BetragVorjahr] decimal(18,2)
);
GO
CREATE TABLE dbo.[StammPersonal] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [Mandant] int,
    [Exportdatum] datetime,
    [PersonalId] nvarchar(150),
    [Personalnummer] int,
    [Nachname] nvarchar(255),
    [Vorname] nvarchar(255),
    [Geburtsdatum] datetime,
    [Eintritt] datetime,
    [Austritt] datetime,
    [Taetigkeit] nvarchar(255),
    [Kostenstelle] nvarchar(255),
    [Krankenkasse] nvarchar(255)
);
GO
CREATE TABLE dbo.[LohnKrankenkassen] (
    [OrgIdName] nvarchar(100),
    [Exportdatum] datetime,
    [Nummer] nvarchar(20),
    [Bezeichnung] nvarchar(255)
);
GO
CREATE TABLE dbo.[LohnLohnarten] (
    [OrgIdName] nvarchar(100),
    [Exportdatum] datetime,
    [Nummer] nvarchar(20),
    [Bezeichnung] nvarchar(255),
    [Art] nvarchar(255)
);
GO
CREATE TABLE dbo.[LohnBewegungen] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [Mandant] int,
    [Exportdatum] datetime,
    [PersonalId] nvarchar(150),
    [Personalnummer] int,
    [Jahr] int,
    [Monat] int,
    [Lohnart] nvarchar(20),
    [Bezeichnung] nvarchar(255),
    [Betrag] decimal(18,2),
    [Menge] decimal(18,2)
);
GO
CREATE TABLE dbo.[LohnKonten] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [Mandant] int,
    [Exportdatum] datetime,
    [PersonalId] nvarchar(150),
    [Personalnummer] int,
    [Jahr] int,
    [Monat] int,
    [Brutto] decimal(18,2),
    [SteuerBrutto] decimal(18,2),
    [SvBrutto] decimal(18,2),
    [Netto] decimal(18,2),
    [Auszahlung] decimal(18,2)
);
GO
CREATE TABLE dbo.[LohnStatus] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [Mandant] int,
    [Exportdatum] datetime,
    [Jahr] int,
    [Monat] int,
    [Status] nvarchar(100)
);
GO
CREATE TABLE dbo.[KanzMitarbeiter] (
    [OrgId] nvarchar(100),
    [OrgIdName] nvarchar(100),
    [MitarbeiterId] nvarchar(255),
    [KanzleiId] nvarchar(255),
    [Exportdatum] datetime,
    [Kanzlei] int,
    [MitarbeiterNr] int,
    [BBSUser] nvarchar(255),
    [Eintritt] datetime,
    [Austritt] datetime,
    [Nachname] nvarchar(255),
    [Vorname] nvarchar(255),
    [KurzBezeichnung] nvarchar(255),
    [Standort] nvarchar(255),
    [Team] nvarchar(255),
    [Kostenstelle] int,
    [StundensatzIntern] decimal(18,2),
    [StundensatzExtern] decimal(18,2)
);
GO
CREATE TABLE dbo.[KanzRechnungsausgangsbuch] (
    [OrgId] nvarchar(100),
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [KanzleiId] nvarchar(255),
    [mandant] int,
    [Exportdatum] datetime,
    [RgDatum_Jahr] int,
    [RgDatum_Monat] int,
    [RgDatum_Tag] int,
    [DebitorFibu] nvarchar(50),
    [RgNr] nvarchar(50),
    [RgDatum] datetime,
    [Netto] decimal(18,2),
    [steuer] decimal(18,2),
    [Postpauschale] decimal(18,2),
    [Status] int,
    [Versandweg] int,
    [name1] nvarchar(255),
    [Nr_Name1] nvarchar(255),
    [kanzlei] int,
    [Brutto] decimal(18,2)
);
GO
CREATE TABLE dbo.[KanzLeistungen] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [Mandant] int,
    [Exportdatum] datetime,
    [LeistungId] nvarchar(150),
    [MitarbeiterNr] int,
    [LeDatum] datetime,
    [LeDatum_Jahr] int,
    [LeDatum_Monat] int,
    [LeDatum_Tag] int,
    [Auftrag] nvarchar(255),
    [Taetigkeit] nvarchar(255),
    [Stunden] decimal(18,2),
    [Betrag] decimal(18,2),
    [Abgerechnet] nvarchar(10)
);
GO
CREATE TABLE dbo.[KanzRechnungspositionen] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [Mandant] int,
    [Exportdatum] datetime,
    [RgNr] nvarchar(50),
    [RgDatum] datetime,
    [RgDatum_Jahr] int,
    [RgDatum_Monat] int,
    [RgDatum_Tag] int,
    [Position] int,
    [Bezeichnung] nvarchar(255),
    [Menge] decimal(18,2),
    [Netto] decimal(18,2),
    [Steuer] decimal(18,2),
    [Brutto] decimal(18,2)
);
GO
CREATE TABLE dbo.[KanzVorgaenge] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [Mandant] int,
    [Exportdatum] datetime,
    [VorgangId] nvarchar(150),
    [MitarbeiterNr] int,
    [Bezeichnung] nvarchar(255),
    [Status] nvarchar(100),
    [Beginn] datetime,
    [Ende] datetime
);
GO
CREATE TABLE dbo.[FreieFelderStamm] (
    [OrgIdName] nvarchar(100),
    [Exportdatum] datetime,
    [FeldNr] int,
    [Bezeichnung] nvarchar(255),
    [Typ] nvarchar(50)
);
GO
CREATE TABLE dbo.[FreieFelderMandant] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [Mandant] int,
    [Exportdatum] datetime,
    [FeldNr] int,
    [Bezeichnung] nvarchar(255),
    [Wert] nvarchar(255)
);
GO
CREATE TABLE dbo.[TaxElster] (
    [OrgIdName] nvarchar(100),
    [MandantId] nvarchar(100),
    [Mandant] int,
    [Exportdatum] datetime,
    [Steuerart] nvarchar(255),
    [Zeitraum] nvarchar(255),
    [Jahr] int,
    [Kennzahl] nvarchar(20),
    [Bezeichnung] nvarchar(255),
    [Betrag] decimal(18,2),
    [Status] nvarchar(100),
    [Uebermittelt] datetime
);
GO
-- Locations of this database, for the location grids of FormCheckViewer (column 1 = OrgIdName).
CREATE PROCEDURE dbo.GetWkDatenbank
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM dbo.WkDatenbank ORDER BY Exportdatum DESC;
END
GO
-- Clients of one location that have financial accounting, with the columns of StammMandant
-- (FormCheckViewer reads 1 OrgIdName, 3 MandantId, 4 Mandant, 6 and 9 by position).
CREATE PROCEDURE dbo.Mandanten_HasFibu_OrgIdName
    @OrgIdName nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM dbo.StammMandant
    WHERE OrgIdName = @OrgIdName AND Has_Finanzbuchhaltung = N'Ja'
    ORDER BY MandantId;
END
GO
-- Fiscal-year starts of one client that have postings on general ledger accounts.
CREATE PROCEDURE dbo.WjAnfang_KontenblattSachkonten_MandantId
    @MandantId nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT DISTINCT WirtschaftsjahrAnfang FROM dbo.KontenblattSachkonten
    WHERE MandantId = @MandantId;
END
GO
-- Accounts of one client and fiscal year that have postings or a balance; FormCheckViewer then
-- compares postings and balance per account.
CREATE PROCEDURE dbo.Check_Differences_Mandant_Jahr
    @MandantId nvarchar(100),
    @WirtschaftsjahrAnfang datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT KONTO FROM dbo.KontenblattSachkonten
    WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @WirtschaftsjahrAnfang
    UNION
    SELECT KONTO FROM dbo.SaldenSachkonten
    WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @WirtschaftsjahrAnfang;
END
GO
-- #Indizierung
-- Indexes on the client and fiscal-year keys. They speed up the clearing and the checks and need
-- additional storage.
GO
CREATE INDEX [IX_StammMandant_MandantId] ON dbo.[StammMandant] ([MandantId]);
GO
CREATE INDEX [IX_Wirtschaftsjahre_MandantId] ON dbo.[Wirtschaftsjahre] ([MandantId]);
GO
CREATE INDEX [IX_Wirtschaftsjahre_WjId] ON dbo.[Wirtschaftsjahre] ([WjId]);
GO
CREATE INDEX [IX_StammSachkonten_MandantId] ON dbo.[StammSachkonten] ([MandantId]);
GO
CREATE INDEX [IX_StammSachkonten_WjId] ON dbo.[StammSachkonten] ([WjId]);
GO
CREATE INDEX [IX_StammUnterkonten_MandantId] ON dbo.[StammUnterkonten] ([MandantId]);
GO
CREATE INDEX [IX_StammUnterkonten_WjId] ON dbo.[StammUnterkonten] ([WjId]);
GO
CREATE INDEX [IX_StammDebitoren_MandantId] ON dbo.[StammDebitoren] ([MandantId]);
GO
CREATE INDEX [IX_StammDebitoren_WjId] ON dbo.[StammDebitoren] ([WjId]);
GO
CREATE INDEX [IX_StammKreditoren_MandantId] ON dbo.[StammKreditoren] ([MandantId]);
GO
CREATE INDEX [IX_StammKreditoren_WjId] ON dbo.[StammKreditoren] ([WjId]);
GO
CREATE INDEX [IX_SaldenSachkonten_MandantId] ON dbo.[SaldenSachkonten] ([MandantId]);
GO
CREATE INDEX [IX_SaldenSachkonten_WjId] ON dbo.[SaldenSachkonten] ([WjId]);
GO
CREATE INDEX [IX_SaldenDebitoren_MandantId] ON dbo.[SaldenDebitoren] ([MandantId]);
GO
CREATE INDEX [IX_SaldenDebitoren_WjId] ON dbo.[SaldenDebitoren] ([WjId]);
GO
CREATE INDEX [IX_SaldenKreditoren_MandantId] ON dbo.[SaldenKreditoren] ([MandantId]);
GO
CREATE INDEX [IX_SaldenKreditoren_WjId] ON dbo.[SaldenKreditoren] ([WjId]);
GO
CREATE INDEX [IX_KontenblattSachkonten_MandantId] ON dbo.[KontenblattSachkonten] ([MandantId]);
GO
CREATE INDEX [IX_KontenblattSachkonten_WjId] ON dbo.[KontenblattSachkonten] ([WjId]);
GO
CREATE INDEX [IX_KontenblattDebitoren_MandantId] ON dbo.[KontenblattDebitoren] ([MandantId]);
GO
CREATE INDEX [IX_KontenblattDebitoren_WjId] ON dbo.[KontenblattDebitoren] ([WjId]);
GO
CREATE INDEX [IX_KontenblattKreditoren_MandantId] ON dbo.[KontenblattKreditoren] ([MandantId]);
GO
CREATE INDEX [IX_KontenblattKreditoren_WjId] ON dbo.[KontenblattKreditoren] ([WjId]);
GO
CREATE INDEX [IX_OffenePostenDebitoren_MandantId] ON dbo.[OffenePostenDebitoren] ([MandantId]);
GO
CREATE INDEX [IX_OffenePostenDebitoren_WjId] ON dbo.[OffenePostenDebitoren] ([WjId]);
GO
CREATE INDEX [IX_OffenePostenKreditoren_MandantId] ON dbo.[OffenePostenKreditoren] ([MandantId]);
GO
CREATE INDEX [IX_OffenePostenKreditoren_WjId] ON dbo.[OffenePostenKreditoren] ([WjId]);
GO
CREATE INDEX [IX_AusgeziffertePostenDebitoren_MandantId] ON dbo.[AusgeziffertePostenDebitoren] ([MandantId]);
GO
CREATE INDEX [IX_AusgeziffertePostenDebitoren_WjId] ON dbo.[AusgeziffertePostenDebitoren] ([WjId]);
GO
CREATE INDEX [IX_AusgeziffertePostenKreditoren_MandantId] ON dbo.[AusgeziffertePostenKreditoren] ([MandantId]);
GO
CREATE INDEX [IX_AusgeziffertePostenKreditoren_WjId] ON dbo.[AusgeziffertePostenKreditoren] ([WjId]);
GO
CREATE INDEX [IX_StammKost1_MandantId] ON dbo.[StammKost1] ([MandantId]);
GO
CREATE INDEX [IX_StammKost2_MandantId] ON dbo.[StammKost2] ([MandantId]);
GO
CREATE INDEX [IX_Kost1Bewegung_MandantId] ON dbo.[Kost1Bewegung] ([MandantId]);
GO
CREATE INDEX [IX_Kost1Bewegung_WjId] ON dbo.[Kost1Bewegung] ([WjId]);
GO
CREATE INDEX [IX_Kost1Plan_MandantId] ON dbo.[Kost1Plan] ([MandantId]);
GO
CREATE INDEX [IX_Kost1Plan_WjId] ON dbo.[Kost1Plan] ([WjId]);
GO
CREATE INDEX [IX_Kost2Bewegung_MandantId] ON dbo.[Kost2Bewegung] ([MandantId]);
GO
CREATE INDEX [IX_Kost2Bewegung_WjId] ON dbo.[Kost2Bewegung] ([WjId]);
GO
CREATE INDEX [IX_Kost2Plan_MandantId] ON dbo.[Kost2Plan] ([MandantId]);
GO
CREATE INDEX [IX_Kost2Plan_WjId] ON dbo.[Kost2Plan] ([WjId]);
GO
CREATE INDEX [IX_SteuerSL_MandantId] ON dbo.[SteuerSL] ([MandantId]);
GO
CREATE INDEX [IX_SteuerSL_WjId] ON dbo.[SteuerSL] ([WjId]);
GO
CREATE INDEX [IX_Zahlungskonditionen_MandantId] ON dbo.[Zahlungskonditionen] ([MandantId]);
GO
CREATE INDEX [IX_Zahlungskonditionen_WjId] ON dbo.[Zahlungskonditionen] ([WjId]);
GO
CREATE INDEX [IX_BilanzGuv_MandantId] ON dbo.[BilanzGuv] ([MandantId]);
GO
CREATE INDEX [IX_BilanzGuv_WjId] ON dbo.[BilanzGuv] ([WjId]);
GO
CREATE INDEX [IX_StammPersonal_MandantId] ON dbo.[StammPersonal] ([MandantId]);
GO
CREATE INDEX [IX_LohnKrankenkassen_OrgIdName] ON dbo.[LohnKrankenkassen] ([OrgIdName]);
GO
CREATE INDEX [IX_LohnLohnarten_OrgIdName] ON dbo.[LohnLohnarten] ([OrgIdName]);
GO
CREATE INDEX [IX_LohnBewegungen_MandantId] ON dbo.[LohnBewegungen] ([MandantId]);
GO
CREATE INDEX [IX_LohnKonten_MandantId] ON dbo.[LohnKonten] ([MandantId]);
GO
CREATE INDEX [IX_LohnStatus_MandantId] ON dbo.[LohnStatus] ([MandantId]);
GO
CREATE INDEX [IX_KanzMitarbeiter_OrgIdName] ON dbo.[KanzMitarbeiter] ([OrgIdName]);
GO
CREATE INDEX [IX_KanzRechnungsausgangsbuch_MandantId] ON dbo.[KanzRechnungsausgangsbuch] ([MandantId]);
GO
CREATE INDEX [IX_KanzLeistungen_MandantId] ON dbo.[KanzLeistungen] ([MandantId]);
GO
CREATE INDEX [IX_KanzRechnungspositionen_MandantId] ON dbo.[KanzRechnungspositionen] ([MandantId]);
GO
CREATE INDEX [IX_KanzVorgaenge_MandantId] ON dbo.[KanzVorgaenge] ([MandantId]);
GO
CREATE INDEX [IX_FreieFelderStamm_OrgIdName] ON dbo.[FreieFelderStamm] ([OrgIdName]);
GO
CREATE INDEX [IX_FreieFelderMandant_MandantId] ON dbo.[FreieFelderMandant] ([MandantId]);
GO
CREATE INDEX [IX_TaxElster_MandantId] ON dbo.[TaxElster] ([MandantId]);
GO
-- #AKTE
-- Tables of the AKTE edition, filled by AKTE.Konstanten_SQL. The date parts of invoices and
-- services are computed columns.
GO
CREATE TABLE dbo.[KOrgMandant] (
    [ManId] int,
    [Exportdatum] datetime,
    [ManNr] int,
    [ManName] nvarchar(255),
    [ManNrName] nvarchar(255),
    [Mandantentyp] nvarchar(255),
    [IstAktiv] nvarchar(255),
    [LoeschStatus] nvarchar(255),
    [Rechtsform] nvarchar(255),
    [Branche] nvarchar(255),
    [Strasse] nvarchar(255),
    [Plz] nvarchar(20),
    [Ort] nvarchar(255),
    [Telefon] nvarchar(255),
    [EMail] nvarchar(255),
    [Steuernummer] nvarchar(255),
    [Kontenrahmen] nvarchar(255),
    [Geburtstag] datetime,
    [Geb_Jahr] int,
    [Geb_Monat] int,
    [Geb_Tag] int,
    [Geb_Alter] int,
    [KanzleiNr] int,
    [KanzleiName] nvarchar(255),
    [KanzleiNrName] nvarchar(255),
    [PartnerNr] int,
    [PartnerName] nvarchar(255),
    [PartnerNrName] nvarchar(255),
    [MitNr] int,
    [MitName] nvarchar(255),
    [MitNrName] nvarchar(255),
    [MandatBeginnAm] datetime,
    [MandatBeginnJahr] int,
    [MandatsdauerJahre] int,
    [MandatEndetAm] datetime,
    [MandatEndeJahr] int
);
GO
CREATE TABLE dbo.[KOrgMandantZustaendigkeit] (
    [ManId] int,
    [AuftragsartNr] int,
    [Auftragsart] nvarchar(255),
    [MitNr] int,
    [MitName] nvarchar(255),
    [MitNrName] nvarchar(255),
    [Exportdatum] datetime NOT NULL DEFAULT GETDATE()
);
GO
CREATE TABLE dbo.[KOrgRechnung] (
    [KanzId] int,
    [ManId] int,
    [ManNr] int,
    [ManName] nvarchar(255),
    [ManNr_Name] nvarchar(255),
    [Debitor] nvarchar(50),
    [RgNr] nvarchar(50),
    [RgDatum] datetime,
    [RgDatum_Jahr] AS YEAR(RgDatum) PERSISTED,
    [RgDatum_Monat] AS MONTH(RgDatum) PERSISTED,
    [RgDatum_Tag] AS DAY(RgDatum) PERSISTED,
    [Netto] decimal(18,2),
    [Steuer] decimal(18,2),
    [Brutto] decimal(18,2),
    [Postpauschale] decimal(18,2),
    [AuslagenSumme] decimal(18,2),
    [Status] nvarchar(50),
    [Versandweg] nvarchar(100),
    [Exportdatum] datetime NOT NULL DEFAULT GETDATE()
);
GO
CREATE TABLE dbo.[KOrgLeistung] (
    [LeistungId] int,
    [KanzId] int,
    [ManId] int,
    [ManNr] int,
    [ManName] nvarchar(255),
    [ManNr_Name] nvarchar(255),
    [MitId] int,
    [MitNr] int,
    [MitName] nvarchar(255),
    [MitNr_MitName] nvarchar(255),
    [AuftragId] int,
    [AufArtNr] int,
    [Auftragsart] nvarchar(255),
    [AufArtNr_Auftragsart] nvarchar(255),
    [AngNr] int,
    [Angelegenheit] nvarchar(255),
    [AngNr_Angelegenheit] nvarchar(255),
    [LfdNr] int,
    [ObjektNr] int,
    [Berechnungsart] nvarchar(255),
    [Arbeitszustand] nvarchar(255),
    [Abrechnungszustand] nvarchar(255),
    [AbrechnungszustandNr] int,
    [LeDatum] datetime,
    [LeDatum_Jahr] AS YEAR(LeDatum) PERSISTED,
    [LeDatum_Monat] AS MONTH(LeDatum) PERSISTED,
    [LeDatum_Tag] AS DAY(LeDatum) PERSISTED,
    [AufJahr] int,
    [AufMonat] int,
    [Stunden] decimal(18,2),
    [KostenIntern] decimal(18,2),
    [KostenExtern] decimal(18,2),
    [IntStundensatz] decimal(18,2),
    [ExtStundensatz] decimal(18,2),
    [HauptansprechpartnerNummer] int,
    [Hauptansprechpartner] nvarchar(255),
    [RgNr] nvarchar(50),
    [RgDatum] datetime,
    [RgDatum_Jahr] AS YEAR(RgDatum) PERSISTED,
    [RgDatum_Monat] AS MONTH(RgDatum) PERSISTED,
    [Exportdatum] datetime NOT NULL DEFAULT GETDATE()
);
GO
CREATE TABLE dbo.[KOrgAuftrag] (
    [AuftragId] int,
    [KanzId] int,
    [ManId] int,
    [ManNr] int,
    [ManName] nvarchar(255),
    [ManNr_Name] nvarchar(255),
    [AufArtNr] int,
    [Auftragsart] nvarchar(255),
    [AufArtNr_Auftragsart] nvarchar(255),
    [AngNr] int,
    [Angelegenheit] nvarchar(255),
    [AngNr_Angelegenheit] nvarchar(255),
    [LfdNr] int,
    [ObjektNr] int,
    [Berechnungsart] nvarchar(255),
    [Arbeitszustand] nvarchar(255),
    [Abrechnungszustand] nvarchar(255),
    [AbrechnungszustandNr] int,
    [RgNr] nvarchar(50),
    [RgDatum] datetime,
    [RgDatum_Jahr] AS YEAR(RgDatum) PERSISTED,
    [RgDatum_Monat] AS MONTH(RgDatum) PERSISTED,
    [RgDatum_Tag] AS DAY(RgDatum) PERSISTED,
    [AufMonat] int,
    [AufJahr] int,
    [Gebuehr] decimal(18,2),
    [Stunden] decimal(18,2),
    [Postpauschale] decimal(18,2),
    [Auslagen] decimal(18,2),
    [Vorauszahlung] decimal(18,2),
    [KostenIntern] decimal(18,2),
    [KostenExtern] decimal(18,2),
    [DB1] decimal(18,2),
    [DB2] decimal(18,2),
    [HauptansprechpartnerNummer] int,
    [Hauptansprechpartner] nvarchar(255),
    [Verrechnet] nvarchar(255),
    [Exportdatum] datetime NOT NULL DEFAULT GETDATE()
);
GO
