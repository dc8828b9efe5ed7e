using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;
using TelroVo.DataCube.AKTE;
using TelroVo.DataCube.Parameter;
using Xunit;
using static TelroVo.DataCube.Tests.TestServer;

namespace TelroVo.DataCube.Tests
{
    /// <summary>
    /// The AKTE edition: the transfer run of FormMainAKTE and the automatic run, both through
    /// DataCubeRunService and AKTE.AktedatenInDataCube, and the AKTE new-database dialog. The
    /// edition is chosen by Statics.DataCubeEnvironment and the source database "Quelle"
    /// (stubs/SourceDb/Quelle.sql) is reached through Statics.OverrideConnectionStringAkte, as on
    /// a machine without the AKTE installation. The source holds the firm "Kanzlei Nord" (short
    /// name "dbkanz") with the clients 10001, 10002 (active) and 10003 (mandate ended), each with
    /// the fiscal years 2023 and 2024, and no licence rows.
    /// </summary>
    [StaticsZuruecksetzen]
    public class AkteRunTests
    {
        private const string Kanzlei = "dbkanz";

        private static string Server => TestServer.Server;
        private static string User => TestServer.User;
        private static string Password => TestServer.Password;

        private static string Quelle => Verbindung("Quelle");

        #region Hilfen

        /// <summary>
        /// The AKTE main window with the settings a user would make before pressing the run
        /// button.
        /// </summary>
        private sealed class AkteFenster : FormMainAKTE
        {
            /// <summary>
            /// Server, login, DataCube database, Kanzlei, the Fibu areas the AKTE export has and
            /// the firm data; fiscal year 2024 with one prior year; Initial transfer; clients
            /// 10001 to 10002 of all clients.
            /// </summary>
            internal void Einstellen(string datenbank)
            {
                Ts_Sql_Server.Text = Server;
                Ts_Sql_User.Text = User;
                SqlUserPassword = Password;
                SetzeDatenbankAuswahlOhneEvent(datenbank);
                IsDatabaseCube = true;
                cbx_AddDatenbank.SelectedItem = Kanzlei;

                string ordner = Path.Combine(Path.GetTempPath(), "datacube-akte");
                Directory.CreateDirectory(ordner);
                Txt_Profil_DataPath.Text = ordner;
                Txt_Profil_PowerBI_Ablage.Text = ordner;
                Txt_Profil_Logfile.Text = ordner;

                // In this edition the year box holds the newest fiscal year.
                Txt_AeltestesJahr_Fibu.Text = "2024";
                Txt_VorJahre_Fibu.Text = "1";
                Txt_VorJahre_Ausgezifferte.Text = "1";
                Txt_VorJahre_Lohn.Text = "0";
                Txt_Timeout_Batchsize.Text = "600";
                Txt_Timeout_Connect.Text = "30";
                Txt_Timeout_Delete.Text = "600";
                Txt_Timeout_Insert.Text = "600";
                Txt_Timeout_Shrink.Text = "600";
                chk_Batchsize.Checked = false;
                Txt_Batchsize_Value_Delete.Text = "500";
                Txt_Batchsize_Value_Insert.Text = "500";

                foreach (var chk in new[]
                {
                    Chk_Auto_Mandant, Chk_Auto_Sachkonten, Chk_Auto_Unterkonten, Chk_Auto_Debitoren, Chk_Auto_Kreditoren,
                    Chk_Auto_Salden_Sachkonten, Chk_Auto_Salden_Debitoren, Chk_Auto_Salden_Kreditoren,
                    Chk_Auto_Op_Debitoren, Chk_Auto_Op_Kreditoren, Chk_Auto_Ausgez_Debitoren, Chk_Auto_Ausgez_Kreditoren,
                    Chk_Auto_Kblatt_Sachkonten, Chk_Auto_Kblatt_Debitoren, Chk_Auto_Kblatt_Kreditoren,
                    Chk_Auto_Kost1, Chk_Auto_Kost2, Chk_Auto_Kanzlei
                })
                {
                    chk.Checked = true;
                }

                Ts_Cbx_Sql_Aktualisieren.SelectedIndex = 0;
                Cbx_AktiveMandanten.SelectedIndex = 0;
                Opt_Automatik_Mandanten_Auswahl.Checked = true;
                dgv_WK_Mandanten_VonBis.Rows.Clear();
                dgv_WK_Mandanten_VonBis.Rows.Add("10001", "10002");
            }

            internal void Starten()
            {
                Action_Run();
            }
        }

        /// <summary>
        /// Runs aktion in the AKTE edition with the source "Quelle" as the AKTE connection. The
        /// licence flags that Factory_WKAKTE.DatenbankVerbinden sets, and any a test sets for its
        /// own call, are restored afterwards.
        /// </summary>
        private static void InAkteUmgebung(Action aktion)
        {
            DataCubeEnvironment umgebung = Statics.DataCubeEnvironment;
            string verbindung = Statics.OverrideConnectionStringAkte;
            bool bbs = Statics.Datacube_Lizenz_BBS_Entry;
            bool standardvorlage = Statics.Datacube_Lizenz_Standardvorlage;
            bool statistik = Statics.Datacube_Lizenz_Datenbankstatistik;
            bool jet = Statics.Datacube_Lizenz_JournalEntryTest;
            bool taa = Statics.TAA;
            bool onpremise = Statics.ApplicationRunOnpremise;

            Statics.DataCubeEnvironment = DataCubeEnvironment.AKTE;
            Statics.OverrideConnectionStringAkte = Quelle;
            try
            {
                aktion();
            }
            finally
            {
                Statics.DataCubeEnvironment = umgebung;
                Statics.OverrideConnectionStringAkte = verbindung;
                Statics.Datacube_Lizenz_BBS_Entry = bbs;
                Statics.Datacube_Lizenz_Standardvorlage = standardvorlage;
                Statics.Datacube_Lizenz_Datenbankstatistik = statistik;
                Statics.Datacube_Lizenz_JournalEntryTest = jet;
                Statics.TAA = taa;
                Statics.ApplicationRunOnpremise = onpremise;
            }
        }

        /// <summary>
        /// A DataCube database with the AKTE tables, as FormDboNewAKTE creates it.
        /// </summary>
        private static string NeueAkteDataCube()
        {
            string name = NeueDataCube("Akte");
            using (Dialoge dialoge = new Dialoge())
            {
                Sql_Helper.AlterTablesForAKTE(Server, name, User, Password);
                Assert.Empty(dialoge.Meldungen);
            }

            return name;
        }

        private static long QuellAnzahl(string sql)
        {
            return Anzahl("Quelle", sql);
        }

        private static List<string> Protokoll(string datenbank)
        {
            List<string> liste = new List<string>();
            using (SqlConnection conn = new SqlConnection(Verbindung(datenbank)))
            using (SqlCommand cmd = new SqlCommand("SELECT ISNULL(ApplicationRun, N'') + N'/' + Status FROM dbo.Protocol WHERE Status <> N'Tabelle befüllt' ORDER BY Exportdatum", conn))
            {
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        liste.Add(reader.GetString(0));
                    }
                }
            }

            return liste;
        }

        private static string WjId(int mandant, int jahr)
        {
            return Kanzlei + "_" + mandant + "_01.01." + jahr + "-31.12." + jahr;
        }

        /// <summary>
        /// The client and fiscal-year tables hold exactly the two clients with both years.
        /// </summary>
        private static void PruefeMandantenUndJahre(string db)
        {
            Assert.Equal(new List<long> { 10001, 10002 }, Mandanten(db, "StammMandant"));
            Assert.Equal(4, Anzahl(db, "SELECT COUNT(*) FROM dbo.Wirtschaftsjahre"));
            foreach (int mandant in new[] { 10001, 10002 })
            {
                foreach (int jahr in new[] { 2023, 2024 })
                {
                    Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM dbo.Wirtschaftsjahre WHERE WjId = N'" + WjId(mandant, jahr) + "'"));
                    Assert.True(Anzahl(db, "SELECT COUNT(*) FROM dbo.KontenblattSachkonten WHERE WjId = N'" + WjId(mandant, jahr) + "'") > 0);
                }
            }

            Assert.Equal(new List<long> { 10001, 10002 }, Mandanten(db, "SaldenSachkonten"));
            Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM dbo.KontenblattSachkonten WHERE Mandant = 10003"));
        }

        #endregion Hilfen

        [Fact]
        public void AkteLaufFuerZweiMandantenFuelltKOrgUndMandantentabellen()
        {
            string db = NeueAkteDataCube();
            List<string> meldungen = null;

            InAkteUmgebung(() =>
            {
                // The firm-data option is shown only with the Kanzlei licence of tInstArt, which
                // the source doesn't have; set for this run only.
                Statics.TAA = true;
                using (Dialoge dialoge = new Dialoge())
                using (AkteFenster fenster = new AkteFenster())
                {
                    fenster.Show();
                    fenster.Einstellen(db);
                    fenster.Starten();
                    fenster.Close();
                    meldungen = dialoge.Meldungen;
                }
            });

            Assert.Contains("Aktualisierung der Daten abgeschlossen", meldungen);
            PruefeMandantenUndJahre(db);
            // The firm's row in the firm-database table.
            Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM dbo.WkDatenbank WHERE OrgIdName = N'" + Kanzlei + "'"));

            // The firm data load the whole source: every client, assignment, invoice, work record
            // and order.
            foreach (var paar in new Dictionary<string, string>
            {
                ["KOrgMandant"] = "SELECT COUNT(*) FROM dbo.vzPerson WHERE Kanzlei = 0 AND ManNr > 0",
                ["KOrgMandantZustaendigkeit"] = "SELECT COUNT(*) FROM dbo.tManAufartKanzMit",
                ["KOrgRechnung"] = "SELECT COUNT(*) FROM dbo.Rechnung_v4",
                ["KOrgLeistung"] = "SELECT COUNT(*) FROM dbo.tLeistung",
                ["KOrgAuftrag"] = "SELECT COUNT(*) FROM dbo.tAuftrag"
            })
            {
                long quelle = QuellAnzahl(paar.Value);
                Assert.True(quelle > 0, paar.Key);
                Assert.Equal(quelle, Anzahl(db, "SELECT COUNT(*) FROM dbo." + paar.Key));
            }
            Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM dbo.KOrgMandant WHERE ManNr = 10001 AND ManName = N'Bäckerei Korn' AND KanzleiName = N'Kanzlei Nord'"));

            Assert.Equal(new List<string> { "onpremise/start", "onpremise/erfolgreich" }, Protokoll(db));
        }

        [Fact]
        public void AutomatiklaufUebertraegtDieAktivenMandantenMitDenProfilEinstellungen()
        {
            string db = NeueAkteDataCube();

            // A saved profile: login and database as the main window stores them, all clients
            // of all Kanzleien, only the active ones, fiscal year 2024 with one prior year,
            // Update mode.
            Faktoren gespeichert = new Faktoren
            {
                SqlServer = Profile.EncodePortable(Server),
                SqlDbo = Profile.EncodePortable(db),
                SqlUser = Profile.Base64Encode(User),
                SqlPassword = Profile.Base64Encode(Password),
                OrgIdName = FormMain.AlleKanzleien,
                Opt_Automatik_Mandanten_Alle = true,
                Cbx_AktiveMandanten = 1,
                Cbx_Sql_Aktualisieren = 1,
                AlterWjMax = 2024,
                AnzahlVorjahre = 1,
                AnzahlVorjahre_Ausgezifferte = 1,
                TimeoutConnect = 30,
                TimeoutDelete = 600,
                TimeoutInsert = 600,
                TimeoutShrink = 600,
                TimeoutBatchSize = 600,
                Chk_Auto_Mandant = true,
                Chk_Auto_Sachkonten = true,
                Chk_Auto_Debitoren = true,
                Chk_Auto_Kblatt_Sachkonten = true,
                Chk_Auto_Salden_Sachkonten = true,
                Chk_Auto_Op_Debitoren = true
            };
            string profil = Path.Combine(Path.GetTempPath(), "akte-automatik-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(profil, JsonSerializer.Serialize(gespeichert));

            List<string> meldungen = null;
            InAkteUmgebung(() =>
            {
                using (Dialoge dialoge = new Dialoge())
                {
                    DataCubeRunService.Execute(new DataCubeRunRequest
                    {
                        Mode = DataCubeRunMode.Automatik,
                        FactoryWk = (Factory_WKAKTE)Factory.CreateFactory_WK(),
                        CreateFaktoren = () => Profile.Profil_Change(null, profil),
                        ConnectionStringAkte = Statics.OverrideConnectionStringAkte
                    });
                    Application.DoEvents();
                    meldungen = dialoge.Meldungen;
                }
            });
            File.Delete(profil);

            // No dialog at all; the data of the two active clients.
            Assert.Empty(meldungen);
            PruefeMandantenUndJahre(db);
            Assert.True(Anzahl(db, "SELECT COUNT(*) FROM dbo.OffenePostenDebitoren") > 0);

            Assert.Equal(new List<string> { "automatic/start", "automatic/deleteArray", "automatic/erfolgreich" }, Protokoll(db));
        }

        [Fact]
        public void NeueDatenbankDerAkteEditionHatDieKOrgTabellen()
        {
            string name = "AkteNeu_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            FormDboNew formular = null;

            InAkteUmgebung(() =>
            {
                using (Dialoge dialoge = new Dialoge())
                {
                    formular = Factory.CreateFormDboNew();
                    formular.server = Server;
                    formular.user = User;
                    formular.password = Password;
                    formular.Sysadmin = true;
                    formular.Show();
                    formular.Controls.Find("Txt_NeueDatenbank", true).Single().Text = name;
                    ((Button)formular.Controls.Find("Btn_Anlegen", true).Single()).PerformClick();
                    Application.DoEvents();
                    Assert.Empty(dialoge.Meldungen);
                }
            });

            Assert.IsType<FormDboNewAKTE>(formular);
            Assert.True(formular.IsDisposed);
            Assert.Equal(name, formular.database);
            foreach (string tabelle in new[] { "StammMandant", "Wirtschaftsjahre", "Protocol", "KOrgMandant", "KOrgMandantZustaendigkeit", "KOrgRechnung", "KOrgLeistung", "KOrgAuftrag" })
            {
                Assert.Equal(1, Anzahl(name, "SELECT COUNT(*) FROM sys.tables WHERE name = N'" + tabelle + "'"));
            }
        }
    }
}
