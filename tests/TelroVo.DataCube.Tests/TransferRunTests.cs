using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;
using Xunit;
using static TelroVo.DataCube.Tests.TestServer;

namespace TelroVo.DataCube.Tests
{
    /// <summary>
    /// The transfer run of the standard edition: the main window's own run (Action_Run_Intern)
    /// reads the source database "Quelle" (stubs/SourceDb/Quelle.sql, loaded into the SQL Server
    /// stand-in) through Factory_WK and writes a DataCube database created by
    /// Sql_Helper.CreateDatabase. The source holds the clients 10001, 10002 (active) and 10003
    /// (mandate ended) of the firm "dbkanz", each with the fiscal years 2023 and 2024. No location
    /// is typed in: the run is on the window's own one, "dbkanz" of single-database mode.
    /// </summary>
    [StaticsZuruecksetzen]
    public class TransferRunTests
    {
        private const string Standort = "dbkanz";

        private static string Server => TestServer.Server;
        private static string User => TestServer.User;
        private static string Password => TestServer.Password;

        private static string Quelle => Verbindung("Quelle");

        #region Hilfen

        /// <summary>
        /// The main window with the settings a user would make before pressing the run button.
        /// </summary>
        private sealed class LaufFenster : FormMain
        {
            /// <summary>
            /// Server, login, DataCube database, location and every area of the Fibu, cost
            /// accounting and payroll tabs; firm data and Elster stay off. aktualisieren: 0 =
            /// Initial, 1 = Update. stapel switches the batch sizes on (inserts in batches of 7 rows,
            /// deletes in batches of 500). vonBis: client ranges of the selection grid ("von;bis");
            /// none means "Alle".
            /// </summary>
            internal void Einstellen(string datenbank, int aktualisieren, int vorjahre, int aeltestesJahr, bool nurAktive, bool stapel, params string[] vonBis)
            {
                Ts_Sql_Server.Text = Server;
                Ts_Sql_User.Text = User;
                SqlUserPassword = Password;
                SetzeDatenbankAuswahlOhneEvent(datenbank);
                IsDatabaseCube = true;
                Assert.Equal(Standort, txt_standort.Text);

                string ordner = Path.Combine(Path.GetTempPath(), "datacube-lauf");
                Directory.CreateDirectory(ordner);
                Txt_Profil_DataPath.Text = ordner;
                Txt_Profil_PowerBI_Ablage.Text = ordner;
                Txt_Profil_Logfile.Text = ordner;

                Txt_VorJahre_Fibu.Text = vorjahre.ToString(CultureInfo.InvariantCulture);
                Txt_VorJahre_Ausgezifferte.Text = vorjahre.ToString(CultureInfo.InvariantCulture);
                Txt_AeltestesJahr_Fibu.Text = aeltestesJahr.ToString(CultureInfo.InvariantCulture);
                Txt_BuKrSaldenliste.Text = "2";
                // The newest payroll year is the current year; the payroll of the source is in
                // 2023 and 2024.
                Txt_VorJahre_Lohn.Text = (DateTime.Now.Year - 2023).ToString(CultureInfo.InvariantCulture);
                Txt_Timeout_Batchsize.Text = "600";
                Txt_Timeout_Connect.Text = "30";
                Txt_Timeout_Delete.Text = "600";
                Txt_Timeout_Insert.Text = "600";
                Txt_Timeout_Shrink.Text = "600";
                // Below 1000, so no thousands separator of the current culture gets in the way.
                chk_Batchsize.Checked = stapel;
                Txt_Batchsize_Value_Delete.Text = "500";
                Txt_Batchsize_Value_Insert.Text = "7";

                foreach (var chk in Bereiche.Alle(this))
                {
                    chk.Checked = true;
                }
                Chk_Auto_Kanzlei.Checked = false;
                Chk_Tax_Elster.Checked = false;

                Ts_Cbx_Sql_Aktualisieren.SelectedIndex = aktualisieren;
                Cbx_AktiveMandanten.SelectedIndex = nurAktive ? 1 : 0;

                dgv_WK_Mandanten_VonBis.Rows.Clear();
                if (vonBis.Length == 0)
                {
                    Opt_Automatik_Mandanten_Alle.Checked = true;
                }
                else
                {
                    Opt_Automatik_Mandanten_Auswahl.Checked = true;
                    foreach (string bereich in vonBis)
                    {
                        string[] teile = bereich.Split(';');
                        dgv_WK_Mandanten_VonBis.Rows.Add(teile[0], teile[1]);
                    }
                }
            }

            internal void Starten()
            {
                Action_Run_Intern();
            }
        }

        /// <summary>
        /// Opens the main window connected to the source database "Quelle" (the connection string
        /// the window passes to Factory_WK.DatenbankVerbinden), runs one transfer and closes it.
        /// </summary>
        private static List<string> Lauf(string datenbank, int aktualisieren, int vorjahre, int aeltestesJahr, bool nurAktive, params string[] vonBis)
        {
            return Lauf(datenbank, aktualisieren, vorjahre, aeltestesJahr, nurAktive, false, vonBis);
        }

        private static List<string> Lauf(string datenbank, int aktualisieren, int vorjahre, int aeltestesJahr, bool nurAktive, bool stapel, params string[] vonBis)
        {
            string vorher = Statics.OverrideConnectionStringAkte;
            Statics.OverrideConnectionStringAkte = Quelle;
            try
            {
                using (Dialoge dialoge = new Dialoge())
                using (LaufFenster fenster = new LaufFenster())
                {
                    fenster.Show();
                    fenster.Einstellen(datenbank, aktualisieren, vorjahre, aeltestesJahr, nurAktive, stapel, vonBis);
                    fenster.Starten();
                    fenster.Close();
                    return dialoge.Meldungen;
                }
            }
            finally
            {
                Statics.OverrideConnectionStringAkte = vorher;
            }
        }

        private static decimal Summe(string datenbank, string sql)
        {
            object wert = Abfrage(datenbank, sql);
            return wert == null || wert == DBNull.Value ? 0m : Convert.ToDecimal(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Balance (debit minus credit) of the bookings of one client and fiscal year in the source
        /// on the accounts of one kind (0 general ledger, 1 debtors, 2 creditors).
        /// </summary>
        private static decimal QuellSaldo(int mandant, int jahr, int art)
        {
            return Summe("Quelle", @"SELECT SUM(CASE WHEN bu.Bu_Haben = 0 THEN bu.Bu_EuroBetrag ELSE -1 * bu.Bu_EuroBetrag END)
                FROM dbo.Buchung bu
                    INNER JOIN dbo.Buchungssatz bus ON bus.Bus_Id = bu.Bus_Id
                    INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = bu.Sk_Id_Konto
                    INNER JOIN dbo.Rahmenkonto rk ON rk.Rk_Id = sk.Rk_Id
                    INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
                    INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id
                    INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = wj.PS_Id
                WHERE m.dlNr = " + mandant + " AND YEAR(zt.Zt_Von) = " + jahr + " AND ISNULL(sk.Sk_Art, rk.Rk_Art) = " + art);
        }

        private static long QuellAnzahl(string sql)
        {
            return Anzahl("Quelle", sql);
        }

        private static string WjId(int mandant, int jahr)
        {
            return Standort + "_" + mandant + "_01.01." + jahr + "-31.12." + jahr;
        }

        #endregion Hilfen

        [Fact]
        public void LaufFuerZweiMandantenFuelltDieTabellenAusDenQuelldaten()
        {
            string db = NeueDataCube("Lauf");

            List<string> meldungen = Lauf(db, 0, 1, 2023, false, true, "10001;10002");

            Assert.Contains(meldungen, m => m.StartsWith("Aktualisierung der Daten abgeschlossen", StringComparison.Ordinal));

            // Client master: the two selected clients, with the names and location of the source.
            Assert.Equal(new List<long> { 10001, 10002 }, Mandanten(db, "StammMandant"));
            Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM dbo.StammMandant WHERE Mandant = 10001 AND Name1 = N'Bäckerei Korn' AND OrgIdName = N'" + Standort + "' AND MandantId = N'" + Standort + "_10001'"));
            Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM dbo.StammMandant WHERE Mandant = 10002 AND Has_Kost1 = 'Ja'"));
            // Each contact takes its own responsibility; the client has its own one for other consulting.
            Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM dbo.StammMandant WHERE Mandant = 10002 AND Ap_BeratungSteuern_Name = N'BSchmidt' AND Ap_BeratungSonstige_Name = N'CWeber'"));

            // Both fiscal years of both clients, keyed as the clear step expects.
            Assert.Equal(4, Anzahl(db, "SELECT COUNT(*) FROM dbo.Wirtschaftsjahre"));
            foreach (int mandant in new[] { 10001, 10002 })
            {
                foreach (int jahr in new[] { 2023, 2024 })
                {
                    Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM dbo.Wirtschaftsjahre WHERE WjId = N'" + WjId(mandant, jahr) + "'"));

                    // Ledger lines: one DataCube row per source booking line.
                    long zeilen = QuellAnzahl(@"SELECT COUNT(*) FROM dbo.Buchung bu
                            INNER JOIN dbo.Buchungssatz bus ON bus.Bus_Id = bu.Bus_Id
                            INNER JOIN dbo.Stammkonto sk ON sk.Sk_Id = bu.Sk_Id_Konto
                            INNER JOIN dbo.Rahmenkonto rk ON rk.Rk_Id = sk.Rk_Id
                            INNER JOIN dbo.Person_Wirtschaftsjahr wj ON wj.WJ_Id = bus.WJ_Id
                            INNER JOIN dbo.Zeitraum zt ON zt.Zt_Id = wj.Zt_Id
                            INNER JOIN dbo.tTempMandantenBrowser m ON m.idPerson = wj.PS_Id
                        WHERE m.dlNr = " + mandant + " AND YEAR(zt.Zt_Von) = " + jahr + " AND ISNULL(sk.Sk_Art, rk.Rk_Art) = 0");
                    Assert.True(zeilen > 0);
                    Assert.Equal(zeilen, Anzahl(db, "SELECT COUNT(*) FROM dbo.KontenblattSachkonten WHERE WjId = N'" + WjId(mandant, jahr) + "'"));
                    string wj = "WjId = N'" + WjId(mandant, jahr) + "'";
                    // The ledger statement takes the amounts of the bookings that carry one of two
                    // arbitrary cost rows (TOP 2 without ORDER BY) from those cost rows, so only the
                    // debtor ledger, whose bookings have no cost rows, is compared by amount.
                    Assert.Equal(QuellSaldo(mandant, jahr, 1), Summe(db, "SELECT SUM(BETRAG) FROM dbo.KontenblattDebitoren WHERE " + wj));

                    // Balances per account add up to the same figures.
                    Assert.Equal(QuellSaldo(mandant, jahr, 0), Summe(db, "SELECT SUM(EndSaldo) FROM dbo.SaldenSachkonten WHERE " + wj));
                    Assert.Equal(QuellSaldo(mandant, jahr, 2), Summe(db, "SELECT SUM(EndSaldo) FROM dbo.SaldenKreditoren WHERE " + wj));
                }
            }

            // Open items, cost centres and payroll are fetched with the newest fiscal year only.
            Assert.Equal(2, Anzahl(db, "SELECT COUNT(*) FROM dbo.OffenePostenDebitoren"));
            Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM dbo.OffenePostenDebitoren WHERE WjId LIKE N'%2023'"));
            Assert.Equal(4, Anzahl(db, "SELECT COUNT(*) FROM dbo.StammKost1"));
            Assert.True(Anzahl(db, "SELECT COUNT(*) FROM dbo.Kost1Bewegung") > 0);
            Assert.Equal(new List<long> { 10001, 10002 }, Mandanten(db, "StammPersonal"));
            Assert.Equal(3, Anzahl(db, "SELECT COUNT(*) FROM dbo.StammPersonal"));
            Assert.Equal(QuellAnzahl("SELECT COUNT(*) FROM dbo.tLohnKonto"), Anzahl(db, "SELECT COUNT(*) FROM dbo.LohnKonten"));
            Assert.Equal(2, Anzahl(db, "SELECT COUNT(*) FROM dbo.LohnKrankenkassen WHERE OrgIdName = N'" + Standort + "'"));

            // Nothing of the client that was not selected.
            Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM dbo.KontenblattSachkonten WHERE Mandant = 10003"));
        }

        [Fact]
        public void ZweiterLaufErsetztDieZeilenStattSieZuVerdoppeln()
        {
            string db = NeueDataCube("Lauf");
            string[] tabellen =
            {
                "StammMandant", "Wirtschaftsjahre", "StammSachkonten", "StammDebitoren", "KontenblattSachkonten",
                "KontenblattDebitoren", "SaldenSachkonten", "OffenePostenDebitoren", "AusgeziffertePostenDebitoren",
                "StammKost1", "Kost1Bewegung", "SteuerSL", "BilanzGuv", "StammPersonal", "LohnKonten"
            };

            Lauf(db, 0, 1, 2023, false, "10001;10002");
            Dictionary<string, long> erster = tabellen.ToDictionary(t => t, t => Anzahl(db, "SELECT COUNT(*) FROM dbo." + t));
            Assert.All(tabellen, t => Assert.True(erster[t] > 0, t + " ist nach dem ersten Lauf leer"));

            // Update run: the clear step removes the clients' fiscal years collected by
            // Factory_WK.Clear_ID_WirtschaftsJahreMandant before they are written again.
            Lauf(db, 1, 1, 2023, false, "10001;10002");
            foreach (string tabelle in tabellen)
            {
                Assert.Equal(erster[tabelle], Anzahl(db, "SELECT COUNT(*) FROM dbo." + tabelle));
            }

            // Initial run: the location's rows are deleted first.
            Lauf(db, 0, 1, 2023, false, "10001;10002");
            foreach (string tabelle in tabellen)
            {
                Assert.Equal(erster[tabelle], Anzahl(db, "SELECT COUNT(*) FROM dbo." + tabelle));
            }
        }

        [Fact]
        public void BereicheUndNurAktiveMandantenBestimmenDieAuswahl()
        {
            // 10002 to 10003 with only active clients: 10003 has a mandate end, 10001 is outside.
            string db = NeueDataCube("Lauf");
            Lauf(db, 0, 0, 2023, true, "10002;10003");
            Assert.Equal(new List<long> { 10002 }, Mandanten(db, "StammMandant"));
            Assert.Equal(new List<long> { 10002 }, Mandanten(db, "Wirtschaftsjahre"));

            // "Alle" with all clients takes the three clients of the source.
            string alle = NeueDataCube("Lauf");
            Lauf(alle, 0, 0, 2023, false);
            Assert.Equal(new List<long> { 10001, 10002, 10003 }, Mandanten(alle, "StammMandant"));

            // A range without any known client ends the run before anything is written.
            string leer = NeueDataCube("Lauf");
            List<string> meldungen = Lauf(leer, 0, 0, 2023, false, "20000;20010");
            Assert.Contains("Es wurden keine Mandanten ausgewählt.", meldungen);
            Assert.Equal(0, Anzahl(leer, "SELECT COUNT(*) FROM dbo.StammMandant"));
        }

        [Fact]
        public void JahresfensterBegrenztDieWirtschaftsjahre()
        {
            // No prior years: only the newest fiscal year (2024).
            string db = NeueDataCube("Lauf");
            Lauf(db, 0, 0, 2023, false, "10001;10001");
            Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM dbo.Wirtschaftsjahre"));
            Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM dbo.Wirtschaftsjahre WHERE WjId = N'" + WjId(10001, 2024) + "'"));
            Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM dbo.KontenblattSachkonten WHERE WjId = N'" + WjId(10001, 2023) + "'"));

            // One prior year, but the oldest year to export is 2024: 2023 is skipped.
            string ab2024 = NeueDataCube("Lauf");
            Lauf(ab2024, 0, 1, 2024, false, "10001;10001");
            Assert.Equal(0, Anzahl(ab2024, "SELECT COUNT(*) FROM dbo.KontenblattSachkonten WHERE WjId = N'" + WjId(10001, 2023) + "'"));
            Assert.True(Anzahl(ab2024, "SELECT COUNT(*) FROM dbo.KontenblattSachkonten WHERE WjId = N'" + WjId(10001, 2024) + "'") > 0);

            // One prior year from 2023 on: both years.
            string beide = NeueDataCube("Lauf");
            Lauf(beide, 0, 1, 2023, false, "10001;10001");
            Assert.Equal(2, Anzahl(beide, "SELECT COUNT(*) FROM dbo.Wirtschaftsjahre"));
        }

        [Fact]
        public void DatenbankVerbindenLiestMandantenUndWirtschaftsjahre()
        {
            Faktoren faktoren = new Faktoren
            {
                AlterWjMax = 2024,
                AnzahlVorjahre = 1,
                AnzahlVorjahre_Ausgezifferte = 0
            };
            Factory_WK factory = new Factory_WK();
            factory.DatenbankVerbinden(faktoren, Quelle);

            Assert.Equal(new List<int> { 10001, 10002, 10003 }, factory.List_Mandanten_Alle);
            Assert.Equal(new List<int> { 10001, 10002 }, factory.List_Mandanten_Aktive);
            Assert.Equal("10003 ; Weiss Beratung ; Weiss Beratung ; Einzelunternehmen ; 0", factory.List_Mandanten_Auswahl[2]);
            Assert.All(factory.List_Mandanten_Auswahl, z => Assert.True(z.Split(';').Length >= 5));
            Assert.Equal(10002L, factory.Dict_Kanzlei_Mandanten["Holzbau Stein"]);
            Assert.Equal("00000000-0000-0000-0000-000000000000", factory.OrgId);

            // Newest year first, "start - end" in the current culture.
            faktoren.MandantNummer = 10001;
            factory.WirtschaftsJahreMandant(faktoren);
            Assert.Equal(2, factory.Liste_Wirtschaftsjahre_String.Count);
            string[] teile = factory.Liste_Wirtschaftsjahre_String[0].Trim().Split('-');
            Assert.Equal(new DateTime(2024, 1, 1), DateTime.Parse(teile[0].TrimEnd()));
            Assert.Equal(new DateTime(2024, 12, 31), DateTime.Parse(teile[1].TrimStart()));

            // Ids of the years to clear: from AlterWjMax on, AnzahlVorjahre (settled items:
            // AnzahlVorjahre_Ausgezifferte) prior years.
            factory.Clear_ID_WirtschaftsJahreMandant(faktoren, 10001);
            Assert.Equal(new List<string> { WjId(10001, 2024) }, factory.Liste_Jahre_ID);
            Assert.Equal(new List<string> { WjId(10001, 2024) }, factory.Liste_Jahre_Ausgezifferte);

            // A source that cannot be reached leaves the lists empty.
            Factory_WK ohne = new Factory_WK();
            ohne.DatenbankVerbinden(faktoren, Verbindung("GibtEsNicht"));
            Assert.Empty(ohne.List_Mandanten_Alle);
        }
    }
}
