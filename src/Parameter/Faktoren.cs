using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// The run parameters of one profile. A profile file is this object serialised with
    /// System.Text.Json, so every public property with a setter is a key of the profile JSON.
    /// A key missing from the file keeps the default given here.
    /// </summary>
    public class Faktoren
    {
        public Faktoren()
        {
        }

        /// <summary>
        /// Copies every property of other. The lists are copied too, so changing a list of the
        /// copy leaves other unchanged.
        /// </summary>
        public Faktoren(Faktoren other)
        {
            ProfileFile = other.ProfileFile;
            DorrinexUser = other.DorrinexUser;
            DorrinexPassword = other.DorrinexPassword;
            OrgId = other.OrgId;
            OrgIdName = other.OrgIdName;
            SqlServer = other.SqlServer;
            SqlDbo = other.SqlDbo;
            SqlUser = other.SqlUser;
            SqlPassword = other.SqlPassword;
            Chk_dbo_ACube_2024 = other.Chk_dbo_ACube_2024;
            DorrinexDB_MultiDB = other.DorrinexDB_MultiDB;
            DorrinexDB_Beschreibung = other.DorrinexDB_Beschreibung;
            DorrinexDB_LfdNummer = other.DorrinexDB_LfdNummer;
            DorrinexDB_Ordner = other.DorrinexDB_Ordner;
            DorrinexDB_ToMainSection = other.DorrinexDB_ToMainSection;
            DorrinexDB_Server = other.DorrinexDB_Server;
            DorrinexDB_ServerPath = other.DorrinexDB_ServerPath;
            DorrinexDB_DataPath = other.DorrinexDB_DataPath;
            DorrinexDB_AccessPath = other.DorrinexDB_AccessPath;
            Path_DorrinexData = other.Path_DorrinexData;
            Path_PowerBI_Data = other.Path_PowerBI_Data;
            Path_Logfile = other.Path_Logfile;
            AlterWjMax = other.AlterWjMax;
            AnzahlVorjahre = other.AnzahlVorjahre;
            AnzahlVorjahre_Ausgezifferte = other.AnzahlVorjahre_Ausgezifferte;
            BuKrSaldenliste = other.BuKrSaldenliste;
            Lohn_AnzahlVorjahre = other.Lohn_AnzahlVorjahre;
            Lohn_JuengstesJahr = other.Lohn_JuengstesJahr;
            JahrVon = other.JahrVon;
            JahrBis = other.JahrBis;
            MandantNummer = other.MandantNummer;
            ListMandant_VonBis = other.ListMandant_VonBis == null ? null : new List<string>(other.ListMandant_VonBis);
            Opt_Automatik_Mandanten_Alle = other.Opt_Automatik_Mandanten_Alle;
            Opt_Automatik_Mandanten_Auswahl = other.Opt_Automatik_Mandanten_Auswahl;
            Cbx_AktiveMandanten = other.Cbx_AktiveMandanten;
            Cbx_Sql_Aktualisieren = other.Cbx_Sql_Aktualisieren;
            Cbx_Expandieren = other.Cbx_Expandieren;
            Cbx_Kostaufteilung = other.Cbx_Kostaufteilung;
            Projekt_ZMIS = other.Projekt_ZMIS;
            Projekt_Fibu = other.Projekt_Fibu;
            Projekt_Controlling = other.Projekt_Controlling;
            Chk_Auto_Mandant = other.Chk_Auto_Mandant;
            Chk_Auto_Debitoren = other.Chk_Auto_Debitoren;
            Chk_Auto_Kreditoren = other.Chk_Auto_Kreditoren;
            Chk_Auto_Sachkonten = other.Chk_Auto_Sachkonten;
            Chk_Auto_Unterkonten = other.Chk_Auto_Unterkonten;
            Chk_Auto_SslZkd = other.Chk_Auto_SslZkd;
            Chk_Auto_Kblatt_Debitoren = other.Chk_Auto_Kblatt_Debitoren;
            Chk_Auto_Kblatt_Kreditoren = other.Chk_Auto_Kblatt_Kreditoren;
            Chk_Auto_Kblatt_Sachkonten = other.Chk_Auto_Kblatt_Sachkonten;
            Chk_Auto_Salden_Debitoren = other.Chk_Auto_Salden_Debitoren;
            Chk_Auto_Salden_Kreditoren = other.Chk_Auto_Salden_Kreditoren;
            Chk_Auto_Salden_Sachkonten = other.Chk_Auto_Salden_Sachkonten;
            Chk_Auto_Op_Debitoren = other.Chk_Auto_Op_Debitoren;
            Chk_Auto_Op_Kreditoren = other.Chk_Auto_Op_Kreditoren;
            Chk_Auto_Ausgez_Debitoren = other.Chk_Auto_Ausgez_Debitoren;
            Chk_Auto_Ausgez_Kreditoren = other.Chk_Auto_Ausgez_Kreditoren;
            Chk_BilanzGuv = other.Chk_BilanzGuv;
            Chk_Auto_Kost1 = other.Chk_Auto_Kost1;
            Chk_Auto_Kost2 = other.Chk_Auto_Kost2;
            Chk_Kost1_Bewegungen = other.Chk_Kost1_Bewegungen;
            Chk_Kost2_Bewegungen = other.Chk_Kost2_Bewegungen;
            Chk_Auto_Kanzlei = other.Chk_Auto_Kanzlei;
            Chk_Tax_Elster = other.Chk_Tax_Elster;
            Chk_Auto_Personal = other.Chk_Auto_Personal;
            Chk_Lohn_Krankenkassen = other.Chk_Lohn_Krankenkassen;
            Chk_Lohn_Lohnarten = other.Chk_Lohn_Lohnarten;
            Chk_Lohn_Lohnbewegung = other.Chk_Lohn_Lohnbewegung;
            Chk_Lohn_Lohnkonten = other.Chk_Lohn_Lohnkonten;
            Chk_Lohn_LohnStatus = other.Chk_Lohn_LohnStatus;
            Chk_Lohn_Dls = other.Chk_Lohn_Dls;
            Controlling_Variante = other.Controlling_Variante;
            Controlling_Kost1 = other.Controlling_Kost1;
            Controlling_Kost2 = other.Controlling_Kost2;
            Controlling_AlleIps = other.Controlling_AlleIps;
            Controlling_IpsAuswahl = other.Controlling_IpsAuswahl == null ? null : new List<int>(other.Controlling_IpsAuswahl);
            Controlling_AlleJahre = other.Controlling_AlleJahre;
            Controlling_Planjahre = other.Controlling_Planjahre == null ? null : new List<int>(other.Controlling_Planjahre);
            Controlling_LetzteWjsAnzahl = other.Controlling_LetzteWjsAnzahl;
            Controlling_LetztePlanjahreAnzahl = other.Controlling_LetztePlanjahreAnzahl;
            Controlling_AlleAlternativplaene = other.Controlling_AlleAlternativplaene;
            Controlling_Alternativplaene = other.Controlling_Alternativplaene == null ? null : new List<int>(other.Controlling_Alternativplaene);
            Controlling_AndereProjekteIgnorieren = other.Controlling_AndereProjekteIgnorieren;
            TimeoutConnect = other.TimeoutConnect;
            TimeoutDelete = other.TimeoutDelete;
            TimeoutInsert = other.TimeoutInsert;
            TimeoutShrink = other.TimeoutShrink;
            TimeoutBatchSize = other.TimeoutBatchSize;
            BatchSizeAktiviert = other.BatchSizeAktiviert;
            BatchSizeValueDelete = other.BatchSizeValueDelete;
            BatchSizeValueInsert = other.BatchSizeValueInsert;
        }

        #region Profil und Zugang

        /// <summary>
        /// File name of the profile, e.g. "standard.json".
        /// </summary>
        public string ProfileFile { get; set; } = string.Empty;

        /// <summary>
        /// DORRINEX user, Base64-encoded (Profile.Base64Encode).
        /// </summary>
        public string DorrinexUser { get; set; } = string.Empty;

        /// <summary>
        /// DORRINEX password, Base64-encoded (Profile.Base64Encode).
        /// </summary>
        public string DorrinexPassword { get; set; } = string.Empty;

        /// <summary>
        /// OrgId of the location read from the source; "1234-5678-9012-3456" counts as unset.
        /// </summary>
        public string OrgId { get; set; } = string.Empty;

        /// <summary>
        /// Name of the location (office) the run is limited to.
        /// </summary>
        public string OrgIdName { get; set; } = string.Empty;

        #endregion

        #region SQL-Server (DataCube-Datenbank)

        /// <summary>
        /// SQL Server, encoded (Profile.EncodePortable); read with Profile.Base64Decode.
        /// </summary>
        public string SqlServer { get; set; } = string.Empty;

        /// <summary>
        /// DataCube database, encoded (Profile.EncodePortable); read with Profile.Base64Decode.
        /// </summary>
        public string SqlDbo { get; set; } = string.Empty;

        /// <summary>
        /// SQL login, Base64-encoded.
        /// </summary>
        public string SqlUser { get; set; } = string.Empty;

        /// <summary>
        /// SQL password, Base64-encoded.
        /// </summary>
        public string SqlPassword { get; set; } = string.Empty;

        /// <summary>
        /// The chosen database is a DataCube database.
        /// </summary>
        public bool Chk_dbo_ACube_2024 { get; set; }

        #endregion

        #region DORRINEX-Datenbank (aus Statics.List_MultiDb)

        /// <summary>
        /// More than one DORRINEX database was configured when the profile was saved.
        /// </summary>
        public bool DorrinexDB_MultiDB { get; set; }

        /// <summary>
        /// Description of the chosen DORRINEX database; "Beschreibung" means none is chosen.
        /// </summary>
        public string DorrinexDB_Beschreibung { get; set; } = "Beschreibung";

        public string DorrinexDB_LfdNummer { get; set; } = string.Empty;
        public string DorrinexDB_Ordner { get; set; } = string.Empty;
        public string DorrinexDB_ToMainSection { get; set; } = string.Empty;
        public string DorrinexDB_Server { get; set; } = string.Empty;
        public string DorrinexDB_ServerPath { get; set; } = string.Empty;
        public string DorrinexDB_DataPath { get; set; } = string.Empty;
        public string DorrinexDB_AccessPath { get; set; } = string.Empty;

        #endregion

        #region Pfade

        /// <summary>
        /// DORRINEX data folder. The firm-data and cost-centre movement steps run only when it exists.
        /// </summary>
        public string Path_DorrinexData { get; set; } = string.Empty;

        /// <summary>
        /// Power BI folder; empty means Documents\Datacube.
        /// </summary>
        public string Path_PowerBI_Data { get; set; } = string.Empty;

        /// <summary>
        /// Log folder; empty means Documents\Datacube.
        /// </summary>
        public string Path_Logfile { get; set; } = string.Empty;

        #endregion

        #region Jahre und Mandanten

        /// <summary>
        /// Latest fiscal year to export; 0 counts as unset.
        /// </summary>
        public int AlterWjMax { get; set; }

        /// <summary>
        /// Number of earlier years exported before AlterWjMax.
        /// </summary>
        public int AnzahlVorjahre { get; set; }

        /// <summary>
        /// Number of years for which settled items are exported.
        /// </summary>
        public int AnzahlVorjahre_Ausgezifferte { get; set; }

        /// <summary>
        /// Posting-key setting of the balance list (1 to 31, 99 = default).
        /// </summary>
        public int BuKrSaldenliste { get; set; }

        /// <summary>
        /// Number of earlier payroll years.
        /// </summary>
        public int Lohn_AnzahlVorjahre { get; set; }

        /// <summary>
        /// Newest payroll year.
        /// </summary>
        public int Lohn_JuengstesJahr { get; set; }

        /// <summary>
        /// Start of the fiscal year being exported. Set during the run.
        /// </summary>
        public DateTime JahrVon { get; set; }

        /// <summary>
        /// End of the fiscal year being exported. Set during the run.
        /// </summary>
        public DateTime JahrBis { get; set; }

        /// <summary>
        /// Client being exported. Set during the run.
        /// </summary>
        public int MandantNummer { get; set; }

        /// <summary>
        /// Client ranges, each "from;to" inclusive, e.g. "10000;19999".
        /// </summary>
        public List<string> ListMandant_VonBis { get; set; } = new List<string>();

        /// <summary>
        /// All clients are exported.
        /// </summary>
        public bool Opt_Automatik_Mandanten_Alle { get; set; }

        /// <summary>
        /// Only the clients of ListMandant_VonBis are exported.
        /// </summary>
        public bool Opt_Automatik_Mandanten_Auswahl { get; set; }

        /// <summary>
        /// 0 = all clients, 1 = only active clients.
        /// </summary>
        public int Cbx_AktiveMandanten { get; set; }

        /// <summary>
        /// 0 = initial transfer, 1 = update.
        /// </summary>
        public int Cbx_Sql_Aktualisieren { get; set; }

        /// <summary>
        /// Index of the "Expandieren" list: 0 = "Nein", 1 = "Ja".
        /// </summary>
        public int Cbx_Expandieren { get; set; }

        /// <summary>
        /// Cost split: 0 = none, 1 = Kost1, 2 = Kost2.
        /// </summary>
        public int Cbx_Kostaufteilung { get; set; }

        #endregion

        #region Bereiche

        public bool Projekt_ZMIS { get; set; }
        public bool Projekt_Fibu { get; set; }
        public bool Projekt_Controlling { get; set; }

        #endregion

        #region Fibu

        public bool Chk_Auto_Mandant { get; set; }
        public bool Chk_Auto_Debitoren { get; set; }
        public bool Chk_Auto_Kreditoren { get; set; }
        public bool Chk_Auto_Sachkonten { get; set; }
        public bool Chk_Auto_Unterkonten { get; set; }
        public bool Chk_Auto_SslZkd { get; set; }
        public bool Chk_Auto_Kblatt_Debitoren { get; set; }
        public bool Chk_Auto_Kblatt_Kreditoren { get; set; }
        public bool Chk_Auto_Kblatt_Sachkonten { get; set; }
        public bool Chk_Auto_Salden_Debitoren { get; set; }
        public bool Chk_Auto_Salden_Kreditoren { get; set; }
        public bool Chk_Auto_Salden_Sachkonten { get; set; }
        public bool Chk_Auto_Op_Debitoren { get; set; }
        public bool Chk_Auto_Op_Kreditoren { get; set; }
        public bool Chk_Auto_Ausgez_Debitoren { get; set; }
        public bool Chk_Auto_Ausgez_Kreditoren { get; set; }
        public bool Chk_BilanzGuv { get; set; }
        public bool Chk_Auto_Kost1 { get; set; }
        public bool Chk_Auto_Kost2 { get; set; }
        public bool Chk_Kost1_Bewegungen { get; set; }
        public bool Chk_Kost2_Bewegungen { get; set; }
        public bool Chk_Auto_Kanzlei { get; set; }
        public bool Chk_Tax_Elster { get; set; }

        #endregion

        #region Lohn

        public bool Chk_Auto_Personal { get; set; }
        public bool Chk_Lohn_Krankenkassen { get; set; }
        public bool Chk_Lohn_Lohnarten { get; set; }
        public bool Chk_Lohn_Lohnbewegung { get; set; }
        public bool Chk_Lohn_Lohnkonten { get; set; }
        public bool Chk_Lohn_LohnStatus { get; set; }
        public bool Chk_Lohn_Dls { get; set; }

        #endregion

        #region Controlling

        /// <summary>
        /// 0 = TAX, 1 = SME; a negative value means none is stored and Statics.SME decides.
        /// </summary>
        public int Controlling_Variante { get; set; } = -1;

        public bool Controlling_Kost1 { get; set; }
        public bool Controlling_Kost2 { get; set; }
        public bool Controlling_AlleIps { get; set; }

        /// <summary>
        /// Sort numbers of the chosen scenarios (IPS).
        /// </summary>
        public List<int> Controlling_IpsAuswahl { get; set; } = new List<int>();

        public bool Controlling_AlleJahre { get; set; }

        /// <summary>
        /// End years of the chosen fiscal years.
        /// </summary>
        public List<int> Controlling_Planjahre { get; set; } = new List<int>();

        /// <summary>
        /// Number of last fiscal years when several clients are selected; 0 or less means 3.
        /// </summary>
        public int Controlling_LetzteWjsAnzahl { get; set; }

        /// <summary>
        /// Number of last plan years when several clients are selected; 0 or less means 3.
        /// </summary>
        public int Controlling_LetztePlanjahreAnzahl { get; set; }

        public bool Controlling_AlleAlternativplaene { get; set; }

        /// <summary>
        /// Sort numbers of the chosen alternative plans.
        /// </summary>
        public List<int> Controlling_Alternativplaene { get; set; } = new List<int>();

        public bool Controlling_AndereProjekteIgnorieren { get; set; }

        #endregion

        #region Timeouts und Batchgrößen (Sekunden; ohne Wert gelten die Statics-Werte)

        public int TimeoutConnect { get; set; } = Statics.TimeoutConnect;
        public int TimeoutDelete { get; set; } = Statics.TimeoutDelete;
        public int TimeoutInsert { get; set; } = Statics.TimeoutInsert;
        public int TimeoutShrink { get; set; } = Statics.TimeoutShrink;
        public int TimeoutBatchSize { get; set; } = Statics.TimeoutBatchSize;
        public bool BatchSizeAktiviert { get; set; } = Statics.BatchSizeAktiviert;
        public long BatchSizeValueDelete { get; set; } = Statics.BatchSizeValueDelete;
        public long BatchSizeValueInsert { get; set; } = Statics.BatchSizeValueInsert;

        #endregion

        /// <summary>
        /// The controlling values are exported in this run: the Controlling switch is on and Kost1
        /// or Kost2 is chosen in the Controlling area. Not stored in the profile.
        /// </summary>
        [JsonIgnore]
        public bool ControllingWerteExportAktiv => Statics.ShowControllingRC && (Controlling_Kost1 || Controlling_Kost2);
    }
}
