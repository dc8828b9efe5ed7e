/*
 * Exercises the program's database administration against a real SQL Server. It covers creating a
 * DataCube database and checking its tables, WkBBS column positions and procedures, and listing
 * databases with and without the DataCube flag. It also writes protocol rows and reads them with
 * the queries FormProtokoll uses, and deletes data by run scope, client, location or whole
 * database. Testdaten gives each test a known grid of rows, so every expected count follows from
 * two locations, two clients and two fiscal years. Dialoge records any message box, and an empty
 * list shows an operation finished without reporting a problem.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using TelroVo.DataCube.Parameter;
using Xunit;
using static TelroVo.DataCube.Tests.TestServer;

namespace TelroVo.DataCube.Tests
{
    /// <summary>
    /// The program's own database through Sql_Helper and WkMsSQL: create a DataCube database, list
    /// the databases, write and read the protocol, clear before an export, delete and empty data.
    /// Each test creates its own database on the SQL Server stand-in.
    /// </summary>
    [StaticsZuruecksetzen]
    public class DatabaseAdminTests
    {
        /// <summary>
        /// Login values from TestServer, passed to the Sql_Helper calls that build their own
        /// connections.
        /// </summary>
        private static string Server => TestServer.Server;
        private static string User => TestServer.User;
        private static string Password => TestServer.Password;

        /// <summary>An open connection to the database as sa.</summary>
        private static SqlConnection Geoeffnet(string datenbank)
        {
            // The caller owns the opened connection and disposes it.
            SqlConnection conn = new SqlConnection(Verbindung(datenbank));
            conn.Open();
            return conn;
        }

        /// <summary>
        /// One row per table and fiscal year for two locations, two clients and two years.
        /// </summary>
        private static void Testdaten(string datenbank)
        {
            // Two locations times two clients give four StammMandant rows. Each client gets two
            // fiscal years, so Wirtschaftsjahre, KontenblattSachkonten and SaldenSachkonten hold
            // eight rows each: four per location and two per client.
            foreach (string ort in new[] { "ABC", "XYZ" })
            {
                foreach (int mandant in new[] { 1, 2 })
                {
                    string mandantId = ort + "_" + mandant;
                    Ausfuehren(datenbank, "INSERT INTO StammMandant (OrgIdName, MandantId, Mandant, Exportdatum, Has_Finanzbuchhaltung) VALUES ('" + ort + "', '" + mandantId + "', " + mandant + ", GETDATE(), 'Ja')");
                    foreach (int jahr in new[] { 2023, 2024 })
                    {
                        // WjId joins the client id with the year's start and end, the same form
                        // the clearing test passes in its year list.
                        string wjId = mandantId + "_01.01." + jahr + "-31.12." + jahr;
                        // Every ledger and balance row uses account 1200, Buchungskreis 0 and
                        // amount 100.50, so one client's account sum for one year is 100.5.
                        string werte = "'" + ort + "', '" + mandantId + "', '" + wjId + "', " + mandant + ", '" + jahr + "-01-01T00:00:00', GETDATE()";
                        Ausfuehren(datenbank, "INSERT INTO Wirtschaftsjahre (OrgIdName, MandantId, WjId, Mandant, WirtschaftsjahrAnfang, Exportdatum) VALUES (" + werte + ")");
                        Ausfuehren(datenbank, "INSERT INTO KontenblattSachkonten (OrgIdName, MandantId, WjId, Mandant, WirtschaftsjahrAnfang, Exportdatum, KONTO, BUCHUNGSKREIS, BETRAG) VALUES (" + werte + ", 1200, 0, 100.50)");
                        Ausfuehren(datenbank, "INSERT INTO SaldenSachkonten (OrgIdName, MandantId, WjId, Mandant, WirtschaftsjahrAnfang, Exportdatum, KONTO, BUCHUNGSKREIS, EndSaldo, KontenArt) VALUES (" + werte + ", 1200, 0, 100.50, 'Finanzkonto')");
                    }
                }
            }
        }

        [Fact]
        public void DatenbankAnlegenErzeugtDasDataCubeSchema()
        {
            // The created schema must hold every DataCube target table listed below and the
            // controlling plan table, but not KOrgMandant.
            string db = NeueDataCube("DcNeu");

            using (SqlConnection conn = Geoeffnet(db))
            {
                List<string> tabellen = new List<string>();
                using (SqlCommand cmd = new SqlCommand("SELECT name FROM sys.tables", conn))
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tabellen.Add(reader.GetString(0));
                    }
                }

                foreach (string tabelle in new[] { "WkDatenbank", "WkBBS", "Protocol", "StammMandant", "Wirtschaftsjahre", "SaldenSachkonten",
                    "KontenblattSachkonten", "OffenePostenDebitoren", "AusgeziffertePostenKreditoren", "StammKost1", "Kost2Plan", "LohnStatus",
                    "StammPersonal", "KanzRechnungsausgangsbuch", "FreieFelderMandant", "SteuerSL", "Zahlungskonditionen", "TaxElster", "BilanzGuv" })
                {
                    Assert.Contains(tabelle, tabellen);
                }

                Assert.Contains(WkSoftware.ControllingSchemaDefinition.TabellePlan, tabellen);
                Assert.DoesNotContain("KOrgMandant", tabellen);

                // WkBBS is read by position: 5 Sql_Login, 7 srvrolemember, 8 to 49 the area flags.
                using (SqlCommand cmd = new SqlCommand("SELECT * FROM WkBBS", conn))
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    Assert.Equal(50, reader.FieldCount);
                    Assert.Equal("Sql_Login", reader.GetName(5));
                    Assert.Equal("srvrolemember", reader.GetName(7));
                    Assert.Equal("AusgeziffertePostenDebitoren", reader.GetName(8));
                    Assert.Equal("Protocol", reader.GetName(32));
                    Assert.Equal("TaxElster", reader.GetName(49));
                }

                // The data check calls the procedures of the schema.
                using (SqlCommand cmd = new SqlCommand("Mandanten_HasFibu_OrgIdName", conn) { CommandType = CommandType.StoredProcedure })
                {
                    // The database has no rows for ABC, so only the shape of the result is
                    // checked: its fourth column must be MandantId.
                    cmd.Parameters.AddWithValue("@OrgIdName", "ABC");
                    DataTable ergebnis = new DataTable();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        ergebnis.Load(reader);
                    }

                    Assert.Equal("MandantId", ergebnis.Columns[3].ColumnName);
                }
            }

            // The AKTE edition adds its tables afterwards, as FormDboNewAKTE does.
            using (Dialoge dialoge = new Dialoge())
            {
                // A message box during the AKTE step would show up in dialoge, so an empty list
                // means it ran without a reported error. KOrgRechnung must exist afterwards.
                Sql_Helper.AlterTablesForAKTE(Server, db, User, Password);
                Assert.Empty(dialoge.Meldungen);
            }

            Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM sys.tables WHERE name = 'KOrgRechnung'"));
        }

        [Fact]
        public void DatenbanklisteKennzeichnetDataCubeDatenbanken()
        {
            string cube = NeueDataCube("DcListe");
            // A database made without the DataCube schema, so it should be flagged as not
            // DataCube.
            string andere = "DcAndere_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Ausfuehren("master", "CREATE DATABASE [" + andere + "]");

            // The validation list holds every database with its flag, while the runtime list keeps
            // only the DataCube ones.
            Sql_Helper.LadeDatenbanken_Validierung(Server, User, Password);
            Assert.False(Sql_Helper.ServerVerbindungFehlgeschlagen);
            Assert.True(Sql_Helper.ListDatabases.Single(d => d.Name == cube).IsDatabaseDataCube);
            Assert.False(Sql_Helper.ListDatabases.Single(d => d.Name == andere).IsDatabaseDataCube);

            Sql_Helper.LadeDatenbanken_Runtime(Server, User, Password);
            Assert.Contains(Sql_Helper.ListDatabases, d => d.Name == cube);
            Assert.DoesNotContain(Sql_Helper.ListDatabases, d => d.Name == andere);

            // An unreachable server makes the load fail. It sets the failure flag and leaves the
            // list empty rather than keeping the previous result.
            Sql_Helper.LadeDatenbanken_Runtime("127.0.0.1,1", User, Password);
            Assert.True(Sql_Helper.ServerVerbindungFehlgeschlagen);
            Assert.Empty(Sql_Helper.ListDatabases);
        }

        [Fact]
        public void ProtokollWirdGeschriebenUndWieVonFormProtokollGelesen()
        {
            string db = NeueDataCube("DcProt");
            Logs log = new Logs { Start = DateTime.Now, End = DateTime.Now, Dauer = "00:00:01:250", ApplicationRun = "onpremise" };
            Faktoren faktoren = new Faktoren { Cbx_Sql_Aktualisieren = 1 };

            using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, db, User, Password, out bool ok))
            {
                Assert.True(ok);
                // Three protocol rows result: the start row, one 'Tabelle befüllt' row for
                // StammMandant and the final 'erfolgreich' row. Start notes the location and the
                // insert adds one ABC client. The flush then writes the row later found with
                // SqlTableClear 1.
                Sql_Helper.Protocol_ActionRun(new List<Logs> { log }, conn, "Org-1", "ABC", "standard.json", "start", faktoren);
                Sql_Helper.Protocol_TabelleBefuellt_Start("ABC");
                Ausfuehren(db, "INSERT INTO StammMandant (OrgIdName, MandantId, Mandant, Exportdatum) VALUES ('ABC', 'ABC_1', 1, GETDATE())");
                Sql_Helper.Protocol_TabelleBefuellt_Flush(conn);
                Sql_Helper.Protocol_schreiben(new List<Logs> { log }, conn, "Org-1", "ABC", "standard.json", "erfolgreich");
            }

            // The page query and the overview query of FormProtokoll.
            using (SqlConnection conn = Geoeffnet(db))
            using (SqlCommand cmd = new SqlCommand("SELECT * FROM Protocol WHERE OrgIdName = @OrgIdName ORDER BY Exportdatum DESC OFFSET @Offset ROWS FETCH NEXT @Anzahl ROWS ONLY", conn))
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
            {
                // Offset 0 with 100 rows fetches the first page, newest first, and all three rows
                // fit.
                cmd.Parameters.AddWithValue("@OrgIdName", "ABC");
                cmd.Parameters.AddWithValue("@Offset", 0);
                cmd.Parameters.AddWithValue("@Anzahl", 100);
                DataTable protokoll = new DataTable();
                adapter.Fill(protokoll);

                Assert.True(protokoll.Columns.Count >= 8);
                Assert.Equal("Exportdatum", protokoll.Columns[0].ColumnName);
                Assert.Equal(3, protokoll.Rows.Count);

                DataRow start = protokoll.Select("Status = 'start'").Single();
                Assert.Equal("ABC", start["OrgIdName"]);
                Assert.Equal("standard.json", start["Profil"]);
                Assert.Equal("onpremise", start["ApplicationRun"]);
                // Rows not tied to a table carry '-' as description, which the overview query
                // below filters out.
                Assert.Equal("-", start["ADD_Beschreibung"]);

                DataRow befuellt = protokoll.Select("Status = 'Tabelle befüllt'").Single();
                Assert.Equal("StammMandant", befuellt["ADD_Beschreibung"]);
                Assert.Equal(1L, Convert.ToInt64(befuellt["SqlTableClear"]));
            }

            // ROW_NUMBER per table, ordered by newest Exportdatum, keeps only each table's latest
            // fill. With one fill of StammMandant the overview has exactly that row.
            using (SqlConnection conn = Geoeffnet(db))
            using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT t.ADD_Beschreibung AS Tabelle, t.Exportdatum AS LetzteAktualisierung, t.SqlTableClear AS Zeilen"
                + " FROM (SELECT ADD_Beschreibung, Exportdatum, SqlTableClear, ROW_NUMBER() OVER (PARTITION BY ADD_Beschreibung ORDER BY Exportdatum DESC) AS rn"
                + " FROM Protocol WHERE Status = N'Tabelle befüllt' AND ADD_Beschreibung <> '-') t WHERE t.rn = 1 ORDER BY t.ADD_Beschreibung", conn))
            {
                DataTable uebersicht = new DataTable();
                adapter.Fill(uebersicht);
                Assert.Equal("StammMandant", uebersicht.Rows.Cast<DataRow>().Single()["Tabelle"]);
            }

            // The overview of FormProtokoll lists every target table.
            Assert.Contains("KontenblattSachkonten", Sql_Helper.GetDataCubeZieltabellen());
        }

        [Fact]
        public void LoeschenVorDemExportTrifftNurDenBereichDesLaufs()
        {
            // Client 1 of ABC is updated for its second fiscal year only, with client master and
            // ledger switched on. Only those areas and that year are cleared.
            string db = NeueDataCube("DcClear");
            Testdaten(db);
            Ausfuehren(db, "INSERT INTO WkDatenbank (OrgIdName, Exportdatum) VALUES ('ABC', GETDATE())");

            // Update of client 1 for fiscal year 2024 with client master and ledger switched on.
            Faktoren faktoren = new Faktoren
            {
                OrgIdName = "ABC",
                Cbx_Sql_Aktualisieren = 1,
                Chk_Auto_Mandant = true,
                Chk_Auto_Kblatt_Sachkonten = true
            };
            List<string> jahre = new List<string> { "ABC_1_01.01.2024-31.12.2024" };

            using (Dialoge dialoge = new Dialoge())
            {
                Sql_Helper.Clear_Tables_Before_Export(new List<int> { 1 }, jahre, new List<string>(), faktoren, Server, User, Password, db);
                Assert.Empty(dialoge.Meldungen);
            }

            // Ledger rows of the chosen year go and the other year stays. Wirtschaftsjahre for ABC
            // drops from 4 to 3, and ABC_1 leaves StammMandant while ABC_2 stays.
            Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM KontenblattSachkonten WHERE WjId = 'ABC_1_01.01.2024-31.12.2024'"));
            Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM KontenblattSachkonten WHERE WjId = 'ABC_1_01.01.2023-31.12.2023'"));
            Assert.Equal(3, Anzahl(db, "SELECT COUNT(*) FROM Wirtschaftsjahre WHERE OrgIdName = 'ABC'"));
            Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM StammMandant WHERE MandantId = 'ABC_1'"));
            Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM StammMandant WHERE MandantId = 'ABC_2'"));
            // The trial balance was not part of the run.
            Assert.Equal(4, Anzahl(db, "SELECT COUNT(*) FROM SaldenSachkonten WHERE OrgIdName = 'ABC'"));
            // The ABC row of WkDatenbank is cleared as well, though it is tied to no client or
            // year.
            Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM WkDatenbank WHERE OrgIdName = 'ABC'"));
            // XYZ keeps its 4 fiscal years, 4 ledger rows and 2 clients, 10 rows in all.
            Assert.Equal(10, Anzahl(db, "SELECT COUNT(*) FROM Wirtschaftsjahre WHERE OrgIdName = 'XYZ'") + Anzahl(db, "SELECT COUNT(*) FROM KontenblattSachkonten WHERE OrgIdName = 'XYZ'") + Anzahl(db, "SELECT COUNT(*) FROM StammMandant WHERE OrgIdName = 'XYZ'"));
            Assert.True(Anzahl(db, "SELECT COUNT(*) FROM Protocol WHERE Status = 'Tabelle geleert'") > 0);

            // An Initialübergabe deletes every row of the location, and only of that location.
            faktoren.Cbx_Sql_Aktualisieren = 0;
            // With empty year lists, mode 0 still removes all 4 ABC balance rows while the 4 XYZ
            // rows remain.
            Sql_Helper.Clear_Tables_Before_Export(new List<int> { 1 }, new List<string>(), new List<string>(), faktoren, Server, User, Password, db);
            Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM SaldenSachkonten WHERE OrgIdName = 'ABC'"));
            Assert.Equal(4, Anzahl(db, "SELECT COUNT(*) FROM SaldenSachkonten WHERE OrgIdName = 'XYZ'"));
        }

        [Fact]
        public void MandantStandortUndDatenbankLoeschen()
        {
            string db = NeueDataCube("DcDel");
            Testdaten(db);

            // Counts and sums over Testdaten's grid: ABC has 4 ledger rows, ABC_1 has two, and
            // account 1200 sums to 100.5 for one year.
            WkMsSQL statistik = new WkMsSQL();
            using (SqlConnection conn = new SqlConnection(Sql_Helper.BuildConnectionString(Server, db, User, Password)))
            {
                // The counts open the connection themselves, as the drill-down forms expect.
                Assert.Equal(4, statistik.Count_TableRows_OrgIdName(conn, "KontenblattSachkonten", "ABC"));
                Assert.Equal(2, statistik.Count_Mandant_ValuesPerRows_Orgid(conn, "ABC_1", "KontenblattSachkonten"));
                // The year start is passed as a current-culture date string, the form these
                // methods take it in.
                Assert.Equal(100.5, statistik.Summe_Konto_Kontenblatt(conn, "KontenblattSachkonten", "ABC_1", new DateTime(2024, 1, 1).ToShortDateString(), "1200", "ABC"));
                Assert.Equal(100.5, statistik.Summe_Kontenarten_OrgId(conn, "1", "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", new DateTime(2024, 1, 1).ToString(), "Finanzkonto", "ABC"));
            }

            using (Dialoge dialoge = new Dialoge())
            {
                // Deleting ABC_1 by MandantId from StammMandant also removes that client's ledger
                // rows, leaving the two of ABC_2.
                Sql_Helper.ClearTableValues_ById_And_OrgIdName(Server, db, User, Password, "StammMandant", "MandantId", "ABC_1");
                Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM StammMandant WHERE MandantId = 'ABC_1'"));
                Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM KontenblattSachkonten WHERE MandantId = 'ABC_1'"));
                Assert.Equal(2, Anzahl(db, "SELECT COUNT(*) FROM KontenblattSachkonten WHERE MandantId = 'ABC_2'"));

                // The batched delete by location removes every ABC fiscal year and leaves the four
                // of XYZ.
                Sql_Helper.ClearTableValues_ByOrgId_Batched(Server, db, User, Password, "ABC");
                Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM Wirtschaftsjahre WHERE OrgIdName = 'ABC'"));
                Assert.Equal(4, Anzahl(db, "SELECT COUNT(*) FROM Wirtschaftsjahre WHERE OrgIdName = 'XYZ'"));

                // ClearDatabase leaves Wirtschaftsjahre and StammMandant empty, ABC's rows having
                // already gone, and writes exactly one 'Datenbank geleert' protocol row.
                Sql_Helper.ClearDatabase(Server, db, User, Password, new Faktoren { OrgIdName = "XYZ" });
                Assert.Equal(0, Anzahl(db, "SELECT COUNT(*) FROM Wirtschaftsjahre") + Anzahl(db, "SELECT COUNT(*) FROM StammMandant"));
                Assert.Equal(1, Anzahl(db, "SELECT COUNT(*) FROM Protocol WHERE Status = 'Datenbank geleert'"));

                // None of the three deletions raised a message box.
                Assert.Empty(dialoge.Meldungen);
            }
        }
    }
}
