/*
 * Builds the list of saved DataCube profiles for the AKTE variant. It makes sure that the Datacube
 * folder under Documents and the DORRINEX\DorrinexDataCube folder under the roaming application
 * data both exist. When the master file DorrinexDataCube.json is missing, it writes a default
 * standard.json profile and a master file that names it. Every top-level .json file in that folder
 * except the master then becomes a ProfileAKTE entry in ListProfilDateien, sorted by name. Errors
 * are shown in message boxes and not thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube.AKTE
{
    internal class ProfileAKTE : Profile
    {
        /// <summary>
        /// The passed profile serves only as a loop variable and is reassigned for each file, so
        /// the caller's argument is not changed.
        /// </summary>
        public override void Get_Profile_Dateien(Profile profile)
        {
            try
            {
                // Profile folder; the seed files are written here and the profile list is built
                // from here.
                string pathDataCubeChatGps = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube");
                string pathNg = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Datacube");

                List<string> liste = new List<string>();

                // Each call replaces these shared lists with empty ones before any folder check
                // runs.
                Statics.List_ToMain = new List<ToMain>();
                Statics.List_MultiDb = new List<DbCfg>();

                if (!Directory.Exists(pathNg))
                {
                    // A failure here is shown and logged, and the method continues because this
                    // folder is not read further on.
                    try { Directory.CreateDirectory(pathNg); }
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

                // Emptied here, so an exception later leaves the list partly filled and unsorted.
                ListProfilDateien = new List<Profile>();

                if (!Directory.Exists(pathDataCubeChatGps))
                {
                    try
                    {
                        // A failure is only shown; a later write or enumeration in the missing
                        // folder then throws and reaches the outer catch.
                        Directory.CreateDirectory(pathDataCubeChatGps);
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

                //  wenn profile file nicht vorhanden, dann Profilfile mit Daten anlegen
                if (!File.Exists(Path.Combine(pathDataCubeChatGps, @"DorrinexDataCube.json")))
                {
                    string defaultProfileFile = "standard.json";
                    // Default settings for a first run: login and SQL fields empty, every
                    // automatic option on, one prior year, and the current year as both the newest
                    // wage year and AlterWjMax.
                    Faktoren faktoren = new Faktoren
                    {
                        ProfileFile = defaultProfileFile,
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
                        BuKrSaldenliste = 99, //Information::MCL_DEFAULT_BUKR
                        AlterWjMax = DateTime.Now.Year,
                        Lohn_AnzahlVorjahre = 1,
                        Lohn_JuengstesJahr = Convert.ToInt32(DateTime.Now.Year)
                    };

                    string json = JsonSerializer.Serialize(faktoren);
                    // WriteAllText replaces an existing standard.json, because only the master
                    // file's absence triggers this block.
                    File.WriteAllText(Path.Combine(pathDataCubeChatGps, defaultProfileFile), json);

                    string defaultJsonMaster = "DorrinexDataCube.json";

                    MasterJson masterJson = new MasterJson();


                    // FileInfo.Name reduces the relative name to standard.json, which becomes the
                    // master entry.
                    FileInfo fi3 = new FileInfo(defaultProfileFile);
                    masterJson.Master = fi3.Name;

                    string json4 = JsonSerializer.Serialize(masterJson);

                    File.WriteAllText(Path.Combine(pathDataCubeChatGps, defaultJsonMaster), json4);
                }

                // Only the top folder is searched, so profiles in subfolders are not listed.
                string[] fileArray = Directory.EnumerateFiles(pathDataCubeChatGps, "*.json", SearchOption.TopDirectoryOnly).ToList().ToArray();
                foreach (string dateiName in fileArray)
                {
                    profile = new ProfileAKTE();

                    FileInfo fi = new FileInfo(dateiName);
                    profile.Profilname = fi.Name;
                    profile.Aenderung = fi.LastWriteTime;
                    profile.Path_Profil = fi.FullName;

                    // The master file is skipped, so only profile files reach the list.
                    if (!profile.Profilname.Equals("DorrinexDataCube.json"))
                    { ListProfilDateien.Add(profile); }
                }

                // Sorting by file name gives the list a fixed order, for example a.json before
                // standard.json.
                ListProfilDateien = ListProfilDateien.OrderBy(n => n.Profilname).ToList();

            }
            catch (Exception ex)
            {
                // Any exception, including a failed file write, ends here and is shown with the
                // method name as the caption.
                MessageBox.Show("Fehler: " + ex.Message, "Parameter-Get_Profile_Dateien");
            }
        }

    }


}
