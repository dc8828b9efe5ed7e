/*
 * Exercises profile persistence and the ini reader against a temporary folder held by the
 * Profilordner field, which is created per test instance and released in Dispose. The first test
 * replays two program starts: a fresh Profile lists the folder, the test writes a Faktoren profile
 * and a master file naming it, and a second Profile must list both files, load the named one field
 * for field and then switch back to the default. The second test reads keys from one section of a
 * small ini file, with defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using TelroVo.DataCube.Parameter;
using Xunit;

namespace TelroVo.DataCube.Tests
{
    /// <summary>
    /// Profile files and the DORRINEX ini reader, in a temporary profile folder (Profilordner).
    /// </summary>
    [StaticsZuruecksetzen]
    public class ProfileTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder.
        /// </summary>
        private readonly Profilordner profilordner = new Profilordner();

        public void Dispose()
        {
            profilordner.Dispose();
        }

        [Fact]
        public void GespeichertesProfilWirdBeimStartGleichGeladen()
        {
            string ordner = profilordner.Profile;

            // First start: the profile list creates standard.json and the master file.
            Profile profil = Factory.CreateProfile();
            profil.Get_Profile_Dateien(profil);
            // Only the default profile exists so far, so a list of exactly one name shows that
            // nothing else was picked up.
            Assert.Equal(new[] { "standard.json" }, profil.ListProfilDateien.Select(p => p.Profilname));

            Faktoren faktoren = new Faktoren
            {
                ProfileFile = "kanzlei.json",
                SqlServer = Profile.EncodePortable(" srv01\\SQLEXPRESS "),
                SqlDbo = Profile.EncodePortable("DataCube"),
                SqlUser = Profile.Base64Encode("sa"),
                SqlPassword = Profile.Base64Encode("Pässwort#1"),
                DorrinexUser = Profile.Base64Encode("admin"),
                OrgIdName = "Zentrale",
                AlterWjMax = 2023,
                AnzahlVorjahre = 2,
                Cbx_AktiveMandanten = 1,
                Chk_Auto_Debitoren = true,
                Chk_Lohn_LohnStatus = true,
                BatchSizeValueInsert = 25000,
                JahrVon = new DateTime(2023, 1, 1),
                ListMandant_VonBis = new List<string> { "10000;19999", "30000;30010" },
                Controlling_Planjahre = new List<int> { 2022, 2023 },
                Controlling_Variante = 1,
            };

            // As FormMain.Profil_Speichern writes the profile and FormMain_FormClosing the master file.
            File.WriteAllText(Path.Combine(ordner, "kanzlei.json"), JsonSerializer.Serialize(faktoren));
            // The Master entry names the profile that the next start should load.
            File.WriteAllText(Path.Combine(ordner, "DorrinexDataCube.json"), JsonSerializer.Serialize(new MasterJson { Master = "kanzlei.json" }));

            // Next start, as FormMainLoad: list the profiles, then load the one the master file names.
            Profile start = Factory.CreateProfile();
            start.Get_Profile_Dateien(start);
            // Passing null leaves the choice to the master file written above, and the result is
            // copied through the Faktoren constructor.
            Faktoren geladen = new Faktoren(start.Profil_Load(null));

            // The expected order is by name, with kanzlei.json before standard.json.
            Assert.Equal(new[] { "kanzlei.json", "standard.json" }, start.ListProfilDateien.Select(p => p.Profilname));
            // Comparing the serialized forms checks every property at once, so a field lost in
            // loading or in the copy constructor fails here.
            Assert.Equal(JsonSerializer.Serialize(faktoren), JsonSerializer.Serialize(geladen));
            // EncodePortable output decodes with Base64Decode, and the spaces around the server
            // name are gone after the round trip.
            Assert.Equal("srv01\\SQLEXPRESS", Profile.Base64Decode(geladen.SqlServer));
            Assert.Equal("Pässwort#1", Profile.Base64Decode(geladen.SqlPassword));

            // Switching profiles by the listed path gives the default profile back.
            string standardPfad = start.ListProfilDateien.Single(p => p.Profilname == "standard.json").Path_Profil;
            Faktoren standard = Profile.Profil_Change(geladen, standardPfad);
            Assert.Equal("standard.json", standard.ProfileFile);
            Assert.Equal(99, standard.BuKrSaldenliste);
        }

        [Fact]
        public void IniLiefertWertOderBeiFehlendemSchluesselDenStandard()
        {
            string ini = Path.Combine(profilordner.Wurzel, "DorrinexDebug.ini");
            // Both sections have MaxWorker, and the file holds a comment line, an inline comment
            // and spaces around one equals sign.
            File.WriteAllLines(ini, new[] { "; Schalter", "[Andere]", "MaxWorker=9", "[DataCube]", "Controlling = 1", "MaxWorker=4 ; Kerne" });

            Assert.Equal(1, DorrinexIniAccess.GetKonfigurationsWert("DataCube", "Controlling", 0, ini));
            // The lower-case section and key still find 4: the match ignores case, stays inside
            // [DataCube] instead of taking 9 from [Andere], and drops the trailing "; Kerne".
            Assert.Equal(4, DorrinexIniAccess.GetKonfigurationsWert("datacube", "maxworker", 0, ini));
            // A key that is missing from the section yields the given default, 7.
            Assert.Equal(7, DorrinexIniAccess.GetKonfigurationsWert("DataCube", "SerialPerClient", 7, ini));
            // A file that does not exist yields the default instead of throwing.
            Assert.Equal(0, DorrinexIniAccess.GetKonfigurationsWert("DataCube", "Controlling", 0, Path.Combine(profilordner.Wurzel, "fehlt.ini")));
        }
    }
}
