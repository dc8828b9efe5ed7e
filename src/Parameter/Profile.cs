using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// One profile file, and the helpers that list, load and encode profiles. Profiles are
    /// serialised Faktoren in %APPDATA%\DORRINEX\DorrinexDataCube\*.json. The master file
    /// DorrinexDataCube.json in the same folder names the profile opened at start, and
    /// standard.json is the default profile.
    /// </summary>
    public class Profile
    {
        protected const string MasterDateiName = "DorrinexDataCube.json";
        protected const string StandardProfilName = "standard.json";

        /// <summary>
        /// File name of the profile, e.g. "standard.json".
        /// </summary>
        public string Profilname { get; set; }

        /// <summary>
        /// Last write time of the file.
        /// </summary>
        public DateTime Aenderung { get; set; }

        /// <summary>
        /// Full path of the file.
        /// </summary>
        public string Path_Profil { get; set; }

        /// <summary>
        /// The profiles found by Get_Profile_Dateien, sorted by name.
        /// </summary>
        public List<Profile> ListProfilDateien { get; set; }

        /// <summary>
        /// Folder of the profile files and of the master file.
        /// </summary>
        protected static string ProfilOrdner
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube"); }
        }

        /// <summary>
        /// Fills ListProfilDateien with one entry per *.json file of the profile folder, the
        /// master file excepted. On first run, when the master file is missing, it writes
        /// standard.json with default settings and a master file naming it. The Statics lists
        /// are replaced on every call: List_MultiDb then holds the single database "dbkanz" with
        /// the DORRINEX default paths. The profile argument is only reused as a loop variable.
        /// Errors are shown, and the list keeps what was read until then.
        /// </summary>
        public virtual void Get_Profile_Dateien(Profile profile)
        {
            try
            {
                string profilOrdner = ProfilOrdner;
                string powerBiOrdner = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");

                Statics.List_ToMain = new List<ToMain>();
                Statics.List_MultiDb = new List<DbCfg>
                {
                    new DbCfg
                    {
                        LfdNummer = "1",
                        Beschreibung = "dbkanz",
                        ServerPath = Statics._Dorrinex_serverpath ?? string.Empty,
                        DataPath = Statics._Dorrinex_datapath ?? string.Empty,
                        Zmisdata = Statics._Dorrinex_zmisdata ?? string.Empty,
                        Path_Dorrinex_Daten = Statics.Path_Dorrinex_Data ?? string.Empty
                    }
                };

                // A failure is shown and logged only. Profile loading does not depend on this
                // folder.
                if (!Directory.Exists(powerBiOrdner))
                {
                    try { Directory.CreateDirectory(powerBiOrdner); }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + "\r\n\r\n"
                                        + "Der Ordner kann nicht angelegt werden. Bitte prüfen Sie die Zugriffsrechte."
                                        , "Hinweis Path_PowerBi_Data"
                                        , MessageBoxButtons.OK
                                        , MessageBoxIcon.Hand
                                        );
                        ErrorLogger.Log("Fehler Path_PowerBi_Data: ", ex);
                    }
                }

                ListProfilDateien = new List<Profile>();

                if (!Directory.Exists(profilOrdner))
                {
                    try
                    {
                        Directory.CreateDirectory(profilOrdner);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + "\r\n\r\n"
                                        + "Fehler beim Zugriff auf die Ordnerstruktrur. Bitte prüfen Sie die Zugriffsrechte."
                                        , "Hinweis Path_Datacube_Data"
                                        , MessageBoxButtons.OK
                                        , MessageBoxIcon.Hand
                                        );
                    }
                }

                // Runs only while the master file is absent. An existing standard.json is
                // overwritten then.
                if (!File.Exists(Path.Combine(profilOrdner, MasterDateiName)))
                {
                    Faktoren faktoren = new Faktoren
                    {
                        ProfileFile = StandardProfilName,
                        DorrinexUser = string.Empty,
                        DorrinexPassword = string.Empty,
                        OrgIdName = string.Empty,
                        SqlUser = string.Empty,
                        SqlPassword = string.Empty,
                        SqlServer = string.Empty,
                        SqlDbo = string.Empty,
                        Chk_Auto_Mandant = true,
                        Chk_Auto_Debitoren = true,
                        Chk_Auto_Kreditoren = true,
                        Chk_Auto_Sachkonten = true,
                        Chk_Auto_Kblatt_Sachkonten = true,
                        Chk_Auto_Salden_Sachkonten = true,
                        Chk_Auto_Op_Debitoren = true,
                        Chk_Auto_Op_Kreditoren = true,
                        Chk_Auto_Personal = true,
                        Cbx_Expandieren = 0,
                        Cbx_Kostaufteilung = 0,
                        Cbx_Sql_Aktualisieren = 0,
                        Cbx_AktiveMandanten = 1,
                        Opt_Automatik_Mandanten_Alle = true,
                        AnzahlVorjahre = 1,
                        AnzahlVorjahre_Ausgezifferte = 0,
                        BuKrSaldenliste = 99,
                        AlterWjMax = DateTime.Now.Year,
                        Lohn_AnzahlVorjahre = 1,
                        Lohn_JuengstesJahr = DateTime.Now.Year
                    };

                    File.WriteAllText(Path.Combine(profilOrdner, StandardProfilName), JsonSerializer.Serialize(faktoren));

                    MasterJson masterJson = new MasterJson { Master = StandardProfilName };
                    File.WriteAllText(Path.Combine(profilOrdner, MasterDateiName), JsonSerializer.Serialize(masterJson));
                }

                // Only top-level JSON files are read. The master file is among them and is
                // filtered out below.
                foreach (string dateiName in Directory.EnumerateFiles(profilOrdner, "*.json", SearchOption.TopDirectoryOnly).ToArray())
                {
                    // A new instance per file, so each list entry is a separate object.
                    profile = new Profile();

                    FileInfo fi = new FileInfo(dateiName);
                    profile.Profilname = fi.Name;
                    profile.Aenderung = fi.LastWriteTime;
                    profile.Path_Profil = fi.FullName;

                    if (!profile.Profilname.Equals(MasterDateiName))
                    {
                        ListProfilDateien.Add(profile);
                    }
                }

                ListProfilDateien = ListProfilDateien.OrderBy(n => n.Profilname).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler: " + ex.Message, "Parameter-Get_Profile_Dateien");
            }
        }

        /// <summary>
        /// Loads the profile named in the master file, or standard.json when the master file is
        /// missing or names a file that no longer exists. When no profile can be read, the error
        /// is shown and logged and faktoren is returned, or new default Faktoren when it is null.
        /// </summary>
        public Faktoren Profil_Load(Faktoren faktoren)
        {
            try
            {
                string profilOrdner = ProfilOrdner;
                string masterDatei = Path.Combine(profilOrdner, MasterDateiName);
                string profilName = StandardProfilName;

                if (File.Exists(masterDatei))
                {
                    MasterJson master = JsonSerializer.Deserialize<MasterJson>(File.ReadAllText(masterDatei));
                    if (!string.IsNullOrEmpty(master?.Master))
                    {
                        profilName = master.Master;
                    }
                }

                string profilPfad = Path.Combine(profilOrdner, profilName);
                if (!File.Exists(profilPfad))
                {
                    profilPfad = Path.Combine(profilOrdner, StandardProfilName);
                }

                if (File.Exists(profilPfad))
                {
                    return Profil_Change(faktoren, profilPfad);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler: " + ex.Message, "Parameter-Profil_Load");
                ErrorLogger.Log("Fehler Profil_Load: ", ex);
            }

            return faktoren ?? new Faktoren { ProfileFile = StandardProfilName };
        }

        /// <summary>
        /// Reads the profile file and returns its Faktoren. A file name without a folder is taken
        /// from the profile folder. ProfileFile is set to the name of the file actually read. A
        /// file holding only the JSON literal null gives faktoren back unchanged. Read and JSON
        /// errors are thrown to the caller.
        /// </summary>
        public static Faktoren Profil_Change(Faktoren faktoren, string profileFile)
        {
            string profilPfad = Path.Combine(ProfilOrdner, profileFile);

            Faktoren geladen = JsonSerializer.Deserialize<Faktoren>(File.ReadAllText(profilPfad));
            if (geladen == null)
            {
                return faktoren;
            }

            geladen.ProfileFile = Path.GetFileName(profilPfad);
            return geladen;
        }

        /// <summary>
        /// UTF-8 text as Base64, e.g. "sa" gives "c2E=". Null counts as empty.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText ?? string.Empty));
        }

        /// <summary>
        /// Reverse of Base64Encode and EncodePortable. Null or empty gives an empty string.
        /// </summary>
        public static string Base64Decode(string base64EncodedData)
        {
            if (string.IsNullOrEmpty(base64EncodedData))
            {
                return string.Empty;
            }

            return Encoding.UTF8.GetString(Convert.FromBase64String(base64EncodedData));
        }

        /// <summary>
        /// Encodes a server or database name for the profile: surrounding blanks are removed, so
        /// the stored name matches the name SQL Server knows, and the rest is encoded as in
        /// Base64Encode. Read back with Base64Decode.
        /// </summary>
        public static string EncodePortable(string name)
        {
            return Base64Encode(name?.Trim());
        }
    }
}
