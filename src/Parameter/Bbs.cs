using System;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// One row of the rights table WkBBS: what one DataCube user may read. Each bool is named like
    /// the dbo table it grants or denies (GRANT/DENY SELECT ON dbo.&lt;property name&gt;), so the
    /// property names are also table and column names.
    /// <para>
    /// Form_BBS and Form_BBSAKTE turn a List&lt;Bbs&gt; into a DataTable with one column per public
    /// instance property and bulk-copy it into WkBBS with column mappings by name, so every
    /// mapped name (Sql_User included) must exist here and no other public property may be added.
    /// </para>
    /// <para>
    /// Readers of "SELECT * FROM WkBBS" index the columns by position, so the table must have
    /// exactly this column order (50 columns, index: name):
    /// 0 Id nvarchar (GUID text), 1 ErstelltAm datetime, 2 GeaendertAm datetime,
    /// 3 Sql_Server nvarchar, 4 Sql_Database nvarchar, 5 Sql_Login nvarchar, 6 Sql_User nvarchar
    /// (the database user, named like the login), 7 srvrolemember nvarchar, then 42 bit columns:
    /// 8 AusgeziffertePostenDebitoren, 9 AusgeziffertePostenKreditoren, 10 BilanzGuv,
    /// 11 FreieFelderMandant, 12 FreieFelderStamm, 13 KanzLeistungen, 14 KanzMitarbeiter,
    /// 15 KanzRechnungsausgangsbuch, 16 KanzRechnungspositionen, 17 KanzVorgaenge,
    /// 18 KontenblattDebitoren, 19 KontenblattKreditoren, 20 KontenblattSachkonten,
    /// 21 Kost1Bewegung, 22 Kost1Plan, 23 Kost2Bewegung, 24 Kost2Plan, 25 LohnBewegungen,
    /// 26 LohnKonten, 27 LohnKrankenkassen, 28 LohnLohnarten, 29 LohnStatus,
    /// 30 OffenePostenDebitoren, 31 OffenePostenKreditoren, 32 Protocol, 33 SaldenDebitoren,
    /// 34 SaldenKreditoren, 35 SaldenSachkonten, 36 StammDebitoren, 37 StammKost1, 38 StammKost2,
    /// 39 StammKreditoren, 40 StammMandant, 41 StammPersonal, 42 StammSachkonten,
    /// 43 StammUnterkonten, 44 SteuerSL, 45 WkBBS, 46 Wirtschaftsjahre, 47 WkDatenbank,
    /// 48 Zahlungskonditionen, 49 TaxElster.
    /// The bit columns must be NOT NULL (the readers call Convert.ToBoolean on their text) and
    /// TaxElster needs a default, because outside the developer edition the bulk copy does not
    /// map it.
    /// </para>
    /// </summary>
    public class Bbs
    {
        /// <summary>
        /// Row key, a GUID as text. Updates and deletes match on it.
        /// </summary>
        public string Id { get; set; }

        public DateTime ErstelltAm { get; set; }

        public DateTime GeaendertAm { get; set; }

        public string Sql_Server { get; set; }

        public string Sql_Database { get; set; }

        /// <summary>
        /// SQL login the rights belong to.
        /// </summary>
        public string Sql_Login { get; set; }

        /// <summary>
        /// The database user, named like the login; a grid click reads it back for DROP USER and
        /// the password dialog.
        /// </summary>
        public string Sql_User { get; set; }

        /// <summary>
        /// Server role chosen for the login, for example "public" or "sysadmin".
        /// </summary>
        public string srvrolemember { get; set; }

        public bool AusgeziffertePostenDebitoren { get; set; }
        public bool AusgeziffertePostenKreditoren { get; set; }
        public bool BilanzGuv { get; set; }
        public bool FreieFelderMandant { get; set; }
        public bool FreieFelderStamm { get; set; }
        public bool KanzLeistungen { get; set; }
        public bool KanzMitarbeiter { get; set; }
        public bool KanzRechnungsausgangsbuch { get; set; }
        public bool KanzRechnungspositionen { get; set; }
        public bool KanzVorgaenge { get; set; }
        public bool KontenblattDebitoren { get; set; }
        public bool KontenblattKreditoren { get; set; }
        public bool KontenblattSachkonten { get; set; }
        public bool Kost1Bewegung { get; set; }
        public bool Kost1Plan { get; set; }
        public bool Kost2Bewegung { get; set; }
        public bool Kost2Plan { get; set; }
        public bool LohnBewegungen { get; set; }
        public bool LohnKonten { get; set; }
        public bool LohnKrankenkassen { get; set; }
        public bool LohnLohnarten { get; set; }
        public bool LohnStatus { get; set; }
        public bool OffenePostenDebitoren { get; set; }
        public bool OffenePostenKreditoren { get; set; }
        public bool Protocol { get; set; }
        public bool SaldenDebitoren { get; set; }
        public bool SaldenKreditoren { get; set; }
        public bool SaldenSachkonten { get; set; }
        public bool StammDebitoren { get; set; }
        public bool StammKost1 { get; set; }
        public bool StammKost2 { get; set; }
        public bool StammKreditoren { get; set; }
        public bool StammMandant { get; set; }
        public bool StammPersonal { get; set; }
        public bool StammSachkonten { get; set; }
        public bool StammUnterkonten { get; set; }
        public bool SteuerSL { get; set; }
        public bool WkBBS { get; set; }
        public bool Wirtschaftsjahre { get; set; }
        public bool WkDatenbank { get; set; }
        public bool Zahlungskonditionen { get; set; }

        /// <summary>
        /// Written from the form only in the developer edition; otherwise it keeps this default
        /// of false.
        /// </summary>
        public bool TaxElster { get; set; }
    }
}
