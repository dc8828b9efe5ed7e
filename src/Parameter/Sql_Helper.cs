using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TelroVo.DataCube.WkSoftware;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// SQL Server plumbing of the DataCube database: connections, the list of databases on the
    /// server, creating and maintaining a DataCube database, deleting its data and writing the run
    /// protocol (table Protocol). The schema of a new database is the embedded resource
    /// Parameter/DataCubeSchema.sql. Table and column names that SQL Server cannot take as
    /// parameters are quoted on the server with QUOTENAME and run through sp_executesql; values
    /// always travel as parameters.
    /// </summary>
    public static class Sql_Helper
    {
        #region Tabellen

        /// <summary>
        /// Name of the embedded schema script.
        /// </summary>
        private const string SchemaRessource = "TelroVo.DataCube.Parameter.DataCubeSchema.sql";

        /// <summary>
        /// Section markers of the schema script. The part before the first marker is the standard
        /// schema.
        /// </summary>
        private const string AbschnittIndizierung = "-- #Indizierung";
        private const string AbschnittAkte = "-- #AKTE";

        /// <summary>
        /// Status text of the protocol rows that record how many rows a run wrote into a table.
        /// FormProtokoll reads exactly this text.
        /// </summary>
        private const string StatusTabelleBefuellt = "Tabelle befüllt";

        /// <summary>
        /// Status text of the protocol rows that record how many rows were deleted from a table.
        /// </summary>
        private const string StatusTabelleGeleert = "Tabelle geleert";

        /// <summary>
        /// How the rows of a table are selected when the tables are cleared before an update.
        /// </summary>
        private enum Loeschart
        {
            /// <summary>Rows of the fiscal years in the year-ID list (column WjId).</summary>
            Wirtschaftsjahr,

            /// <summary>Rows of the fiscal years in the list of cleared-item years (column WjId).</summary>
            Ausgeziffert,

            /// <summary>All rows of the selected clients (column MandantId).</summary>
            Mandant,

            /// <summary>All rows of the location (column OrgIdName).</summary>
            Standort,

            /// <summary>Loaded once per location and kept by an update (column OrgIdName).</summary>
            Einmalig
        }

        /// <summary>
        /// One data table of the DataCube database with the rule for clearing it and the export
        /// switch that fills it.
        /// </summary>
        private sealed class Datentabelle
        {
            public Datentabelle(string name, Loeschart loeschart, Func<Faktoren, bool> bereich)
            {
                Name = name;
                Loeschart = loeschart;
                Bereich = bereich;
            }

            public string Name { get; private set; }

            public Loeschart Loeschart { get; private set; }

            public Func<Faktoren, bool> Bereich { get; private set; }

            /// <summary>
            /// True when the table has the column MandantId.
            /// </summary>
            public bool HatMandantId => !OhneMandantId.Contains(Name);
        }

        /// <summary>
        /// Data tables that belong to the location as a whole and have no column MandantId.
        /// </summary>
        private static readonly string[] OhneMandantId =
        {
            "LohnKrankenkassen", "LohnLohnarten", "KanzMitarbeiter", "FreieFelderStamm"
        };

        /// <summary>
        /// The data tables of the standard schema, in the order of DataCubeSchema.sql. Every one
        /// has the columns OrgIdName and Exportdatum.
        /// </summary>
        private static readonly List<Datentabelle> Datentabellen = new List<Datentabelle>
        {
            new Datentabelle("StammMandant", Loeschart.Mandant, f => f.Chk_Auto_Mandant),
            new Datentabelle("Wirtschaftsjahre", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_Mandant),
            new Datentabelle("StammSachkonten", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_Sachkonten),
            new Datentabelle("StammUnterkonten", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_Unterkonten),
            new Datentabelle("StammDebitoren", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_Debitoren),
            new Datentabelle("StammKreditoren", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_Kreditoren),
            new Datentabelle("SaldenSachkonten", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_Salden_Sachkonten),
            new Datentabelle("SaldenDebitoren", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_Salden_Debitoren),
            new Datentabelle("SaldenKreditoren", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_Salden_Kreditoren),
            new Datentabelle("KontenblattSachkonten", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_Kblatt_Sachkonten),
            new Datentabelle("KontenblattDebitoren", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_Kblatt_Debitoren),
            new Datentabelle("KontenblattKreditoren", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_Kblatt_Kreditoren),
            // Open items are a snapshot of the current year, so a client's old ones are replaced
            // as a whole.
            new Datentabelle("OffenePostenDebitoren", Loeschart.Mandant, f => f.Chk_Auto_Op_Debitoren),
            new Datentabelle("OffenePostenKreditoren", Loeschart.Mandant, f => f.Chk_Auto_Op_Kreditoren),
            new Datentabelle("AusgeziffertePostenDebitoren", Loeschart.Ausgeziffert, f => f.Chk_Auto_Ausgez_Debitoren),
            new Datentabelle("AusgeziffertePostenKreditoren", Loeschart.Ausgeziffert, f => f.Chk_Auto_Ausgez_Kreditoren),
            new Datentabelle("StammKost1", Loeschart.Mandant, f => f.Chk_Auto_Kost1),
            new Datentabelle("StammKost2", Loeschart.Mandant, f => f.Chk_Auto_Kost2),
            new Datentabelle("Kost1Bewegung", Loeschart.Wirtschaftsjahr, f => f.Chk_Kost1_Bewegungen),
            new Datentabelle("Kost1Plan", Loeschart.Wirtschaftsjahr, f => f.Chk_Kost1_Bewegungen),
            new Datentabelle("Kost2Bewegung", Loeschart.Wirtschaftsjahr, f => f.Chk_Kost2_Bewegungen),
            new Datentabelle("Kost2Plan", Loeschart.Wirtschaftsjahr, f => f.Chk_Kost2_Bewegungen),
            new Datentabelle("SteuerSL", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_SslZkd),
            new Datentabelle("Zahlungskonditionen", Loeschart.Wirtschaftsjahr, f => f.Chk_Auto_SslZkd),
            new Datentabelle("BilanzGuv", Loeschart.Wirtschaftsjahr, f => f.Chk_BilanzGuv),
            new Datentabelle("StammPersonal", Loeschart.Mandant, f => f.Chk_Auto_Personal),
            // Health insurers and wage types are fetched only while the location has none, so an
            // update keeps them.
            new Datentabelle("LohnKrankenkassen", Loeschart.Einmalig, f => f.Chk_Lohn_Krankenkassen),
            new Datentabelle("LohnLohnarten", Loeschart.Einmalig, f => f.Chk_Lohn_Lohnarten),
            new Datentabelle("LohnBewegungen", Loeschart.Mandant, f => f.Chk_Lohn_Lohnbewegung),
            new Datentabelle("LohnKonten", Loeschart.Mandant, f => f.Chk_Lohn_Lohnkonten),
            new Datentabelle("LohnStatus", Loeschart.Mandant, f => f.Chk_Lohn_LohnStatus),
            new Datentabelle("KanzMitarbeiter", Loeschart.Standort, f => f.Chk_Auto_Kanzlei),
            new Datentabelle("KanzRechnungsausgangsbuch", Loeschart.Standort, f => f.Chk_Auto_Kanzlei),
            new Datentabelle("KanzLeistungen", Loeschart.Standort, f => f.Chk_Auto_Kanzlei),
            new Datentabelle("KanzRechnungspositionen", Loeschart.Standort, f => f.Chk_Auto_Kanzlei),
            new Datentabelle("KanzVorgaenge", Loeschart.Standort, f => f.Chk_Auto_Kanzlei),
            new Datentabelle("FreieFelderStamm", Loeschart.Standort, f => f.Chk_Auto_Kanzlei),
            new Datentabelle("FreieFelderMandant", Loeschart.Standort, f => f.Chk_Auto_Kanzlei),
            new Datentabelle("TaxElster", Loeschart.Standort, f => f.Chk_Tax_Elster),
        };

        /// <summary>
        /// Tables of the AKTE edition (created by AlterTablesForAKTE). Their INSERTs load the whole
        /// source without a location column, so they are only ever emptied as a whole.
        /// </summary>
        private static readonly string[] AkteTabellen =
        {
            "KOrgMandant", "KOrgMandantZustaendigkeit", "KOrgRechnung", "KOrgLeistung", "KOrgAuftrag"
        };

        #endregion

        #region Verbindung

        /// <summary>
        /// True when the last load of the database list could not reach the server. The main window
        /// then suppresses the "database not present" message.
        /// </summary>
        public static bool ServerVerbindungFehlgeschlagen { get; private set; }

        /// <summary>
        /// Databases of the server from the last LadeDatenbanken_* call. Null until the first load;
        /// every load replaces it, so it is empty (not null) after a failed load.
        /// </summary>
        public static List<SqlDatabases> ListDatabases { get; private set; }

        /// <summary>
        /// True when user and password are both empty, which means Windows authentication.
        /// </summary>
        public static bool VerwendeWindowsAuth(string user, string password)
        {
            return string.IsNullOrEmpty(user) && string.IsNullOrEmpty(password);
        }

        /// <summary>
        /// Connection string for server and database. An empty user with an empty password gives
        /// Windows authentication, otherwise the SQL login is used. The connect timeout is
        /// Statics.TimeoutConnect when it is set.
        /// </summary>
        public static string BuildConnectionString(string server, string database, string user, string password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
            {
                DataSource = server,
                InitialCatalog = database
            };

            if (VerwendeWindowsAuth(user, password))
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = user;
                builder.Password = password;
            }

            if (Statics.TimeoutConnect > 0)
            {
                builder.ConnectTimeout = Statics.TimeoutConnect;
            }

            return builder.ConnectionString;
        }

        /// <summary>
        /// Opens a connection to the database. verbindungOk tells whether it is open. The
        /// connection is returned in both cases, so callers can always dispose it; a failure is
        /// only logged, never shown. One exception: when the server refuses the login itself
        /// (wrong login or password), the closed connection comes back with verbindungOk true, so
        /// a caller that opens it, as the login dialogs do, gets the server's refusal and shows it.
        /// </summary>
        public static SqlConnection ErstelleVerbindung_Datenbank(string server, string database, string user, string password, out bool verbindungOk)
        {
            return Verbinden(server, database, user, password, out verbindungOk, true);
        }

        /// <summary>
        /// Opens a connection for work on server level, usually to master. Same behaviour as
        /// ErstelleVerbindung_Datenbank.
        /// </summary>
        public static SqlConnection ErstelleVerbindung_Server(string server, string database, string user, string password, out bool verbindungOk)
        {
            return Verbinden(server, database, user, password, out verbindungOk, true);
        }

        /// <summary>
        /// SQL Server's error number for "Login failed for user".
        /// </summary>
        private const int AnmeldungFehlgeschlagen = 18456;

        /// <summary>
        /// Opens the connection; verbindungOk is true only when it is open, unless
        /// abweisungWeitergeben lets a refused login through as described at
        /// ErstelleVerbindung_Datenbank. Sql_Helper's own work uses it without.
        /// </summary>
        private static SqlConnection Verbinden(string server, string database, string user, string password, out bool verbindungOk, bool abweisungWeitergeben = false)
        {
            verbindungOk = false;
            SqlConnection connection = new SqlConnection();

            try
            {
                connection = new SqlConnection(BuildConnectionString(server, database, user, password));
                connection.Open();
                verbindungOk = true;
            }
            catch (SqlException ex) when (abweisungWeitergeben && ex.Number == AnmeldungFehlgeschlagen)
            {
                ErrorLogger.Log("Anmeldung an Server " + server + ", Datenbank " + database + ", Benutzer " + user + " abgelehnt: ", ex);
                verbindungOk = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.Log("Keine Verbindung zu Server " + server + ", Datenbank " + database + ", Benutzer " + user + ": ", ex);
            }

            return connection;
        }

        /// <summary>
        /// Opens the connection when it arrives closed.
        /// </summary>
        private static void Oeffnen(SqlConnection conn)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
        }

        /// <summary>
        /// True when the login is a member of the server role sysadmin. False also when no
        /// connection can be made.
        /// </summary>
        public static bool IsSysAdmin(string server, string database, string user, string password)
        {
            using (SqlConnection conn = Verbinden(server, database, user, password, out bool verbindungOk))
            {
                if (!verbindungOk)
                {
                    return false;
                }

                try
                {
                    using (SqlCommand cmd = new SqlCommand("SELECT IS_SRVROLEMEMBER(N'sysadmin')", conn))
                    {
                        object ergebnis = cmd.ExecuteScalar();
                        return ergebnis != null && ergebnis != DBNull.Value && Convert.ToInt32(ergebnis, CultureInfo.InvariantCulture) == 1;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Fehler bei der Prüfung auf sysadmin: ", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Shows version, edition, instance and collation of the server in a message box.
        /// </summary>
        public static void SQL_Server_Information(string server, string user, string password)
        {
            using (SqlConnection conn = Verbinden(server, "master", user, password, out bool verbindungOk))
            {
                if (!verbindungOk)
                {
                    MessageBox.Show("Keine Verbindung zum SQL-Server " + server + ".", "SQL-Server Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                try
                {
                    using (SqlCommand cmd = new SqlCommand(@"
                            SELECT CONVERT(nvarchar(128), SERVERPROPERTY('MachineName')) AS Rechner,
                                   CONVERT(nvarchar(128), SERVERPROPERTY('InstanceName')) AS Instanz,
                                   CONVERT(nvarchar(128), SERVERPROPERTY('Edition')) AS Edition,
                                   CONVERT(nvarchar(128), SERVERPROPERTY('ProductVersion')) AS Version,
                                   CONVERT(nvarchar(128), SERVERPROPERTY('ProductLevel')) AS Stand,
                                   CONVERT(nvarchar(128), SERVERPROPERTY('Collation')) AS Sortierung,
                                   @@VERSION AS Beschreibung", conn))
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        StringBuilder text = new StringBuilder();
                        text.AppendLine("Server: " + server);
                        if (reader.Read())
                        {
                            text.AppendLine("Rechner: " + reader["Rechner"]);
                            text.AppendLine("Instanz: " + (reader["Instanz"] == DBNull.Value ? "(Standardinstanz)" : reader["Instanz"]));
                            text.AppendLine("Edition: " + reader["Edition"]);
                            text.AppendLine("Version: " + reader["Version"] + " " + reader["Stand"]);
                            text.AppendLine("Sortierung: " + reader["Sortierung"]);
                            text.AppendLine();
                            text.AppendLine(Convert.ToString(reader["Beschreibung"], CultureInfo.CurrentCulture));
                        }

                        MessageBox.Show(text.ToString(), "SQL-Server Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Fehler beim Lesen der SQL-Server Information: ", ex);
                    MessageBox.Show(ex.Message, "SQL-Server Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Datenbanken

        /// <summary>
        /// Loads every online user database the login can open into ListDatabases, DataCube
        /// databases and others, each with its IsDatabaseDataCube flag, so the selected database
        /// can be validated.
        /// </summary>
        public static void LadeDatenbanken_Validierung(string server, string user, string password)
        {
            LadeDatenbanken(server, user, password, false);
        }

        /// <summary>
        /// Loads the DataCube databases of the server into ListDatabases, the ones a user can
        /// choose while working. An empty list means the server has no DataCube database yet.
        /// </summary>
        public static void LadeDatenbanken_Runtime(string server, string user, string password)
        {
            LadeDatenbanken(server, user, password, true);
        }

        /// <summary>
        /// A database is a DataCube database when it holds the table WkDatenbank. The update flags
        /// tell whether the objects of the 2025 schema updates are present; Speicher is the size
        /// of the database files.
        /// </summary>
        private static void LadeDatenbanken(string server, string user, string password, bool nurDataCube)
        {
            List<SqlDatabases> liste = new List<SqlDatabases>();

            using (SqlConnection conn = Verbinden(server, "master", user, password, out bool verbindungOk))
            {
                ServerVerbindungFehlgeschlagen = !verbindungOk;

                if (verbindungOk)
                {
                    try
                    {
                        using (SqlCommand cmd = new SqlCommand(@"
                                SELECT name, database_id, create_date, recovery_model, recovery_model_desc,
                                       is_fulltext_enabled, is_auto_shrink_on, state_desc
                                FROM sys.databases
                                WHERE database_id > 4 AND state_desc = N'ONLINE' AND HAS_DBACCESS(name) = 1
                                ORDER BY name", conn))
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                liste.Add(new SqlDatabases
                                {
                                    Name = Convert.ToString(reader["name"], CultureInfo.InvariantCulture),
                                    Id = Convert.ToInt32(reader["database_id"], CultureInfo.InvariantCulture),
                                    Created = Convert.ToDateTime(reader["create_date"], CultureInfo.InvariantCulture),
                                    Recovery_model = Convert.ToInt32(reader["recovery_model"], CultureInfo.InvariantCulture),
                                    Fulltext_Enabled = Convert.ToString(reader["is_fulltext_enabled"], CultureInfo.InvariantCulture),
                                    Autoshrink_on = Convert.ToString(reader["is_auto_shrink_on"], CultureInfo.InvariantCulture),
                                    Recovery_model_desc = Convert.ToString(reader["recovery_model_desc"], CultureInfo.InvariantCulture),
                                    State_desc = Convert.ToString(reader["state_desc"], CultureInfo.InvariantCulture)
                                });
                            }
                        }

                        foreach (SqlDatabases datenbank in liste)
                        {
                            using (SqlCommand cmd = new SqlCommand(@"
                                    SELECT CASE WHEN OBJECT_ID(QUOTENAME(@db) + N'.dbo.WkDatenbank', N'U') IS NULL THEN 0 ELSE 1 END,
                                           CASE WHEN OBJECT_ID(QUOTENAME(@db) + N'.dbo.Protocol', N'U') IS NULL THEN 0 ELSE 1 END,
                                           CASE WHEN OBJECT_ID(QUOTENAME(@db) + N'.dbo.Check_Differences_Mandant_Jahr', N'P') IS NULL THEN 0 ELSE 1 END,
                                           CASE WHEN OBJECT_ID(QUOTENAME(@db) + N'.dbo.LohnKrankenkassen', N'U') IS NULL THEN 0 ELSE 1 END,
                                           CASE WHEN OBJECT_ID(QUOTENAME(@db) + N'.dbo.LohnStatus', N'U') IS NULL THEN 0 ELSE 1 END;
                                    DECLARE @stmt nvarchar(max) = N'SELECT SUM(CONVERT(bigint, size)) * 8 / 1024 FROM '
                                        + QUOTENAME(@db) + N'.sys.database_files';
                                    EXEC sp_executesql @stmt;", conn))
                            {
                                cmd.Parameters.Add("@db", SqlDbType.NVarChar, 128).Value = datenbank.Name;
                                using (SqlDataReader reader = cmd.ExecuteReader())
                                {
                                    if (reader.Read())
                                    {
                                        datenbank.IsDatabaseDataCube = Convert.ToInt32(reader[0], CultureInfo.InvariantCulture) == 1;
                                        datenbank.Dbo_Update_2025_1 = Convert.ToInt32(reader[1], CultureInfo.InvariantCulture) == 1;
                                        datenbank.Dbo_Update_2025_HV2 = Convert.ToInt32(reader[2], CultureInfo.InvariantCulture) == 1;
                                        datenbank.Dbo_Update_2025_1_LohnKrankenkassen = Convert.ToInt32(reader[3], CultureInfo.InvariantCulture) == 1;
                                        datenbank.Dbo_Update_2025_1_Lohnstatus = Convert.ToInt32(reader[4], CultureInfo.InvariantCulture) == 1;
                                    }

                                    if (reader.NextResult() && reader.Read() && reader[0] != DBNull.Value)
                                    {
                                        datenbank.Speicher = Convert.ToInt64(reader[0], CultureInfo.InvariantCulture).ToString("#,##0", CultureInfo.CurrentCulture) + " MB";
                                    }
                                }
                            }
                        }

                        if (nurDataCube)
                        {
                            liste = liste.Where(d => d.IsDatabaseDataCube).ToList();
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.Log("Fehler beim Lesen der Datenbanken von " + server + ": ", ex);
                        liste = new List<SqlDatabases>();
                    }
                }
            }

            ListDatabases = liste;
        }

        #endregion

        #region Anlegen und Pflege

        /// <summary>
        /// Creates the database and its DataCube schema: all tables, the stored procedures and the
        /// controlling tables. The arguments are the selected indices of FormDboNew: recovery 0 =
        /// FULL, 1 = BULK_LOGGED, 2 = SIMPLE; autoshrink 0 = True, 1 = False; indizierung 0 = Ja
        /// (indexes on the client and year keys), 1 = Nein. fulltext changes nothing: since SQL
        /// Server 2008 every user database is enabled for full-text indexing and it cannot be
        /// switched off. The name goes through QUOTENAME. A failure is logged and shown, and false
        /// is returned.
        /// </summary>
        public static bool CreateDatabase(string server, string database, string user, string password, int recovery, int fulltext, int autoshrink, int indizierung)
        {
            try
            {
                using (SqlConnection conn = Verbinden(server, "master", user, password, out bool verbindungOk))
                {
                    if (!verbindungOk)
                    {
                        MessageBox.Show("Keine Verbindung zum SQL-Server " + server + ".", "Datenbank anlegen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    string recoveryModel = recovery == 0 ? "FULL" : recovery == 1 ? "BULK_LOGGED" : "SIMPLE";
                    string autoShrink = autoshrink == 0 ? "ON" : "OFF";

                    using (SqlCommand cmd = new SqlCommand(@"
                            DECLARE @stmt nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@db);
                            EXEC sp_executesql @stmt;
                            SET @stmt = N'ALTER DATABASE ' + QUOTENAME(@db) + N' SET RECOVERY ' + @Recovery
                                + N'; ALTER DATABASE ' + QUOTENAME(@db) + N' SET AUTO_SHRINK ' + @AutoShrink + N';';
                            EXEC sp_executesql @stmt;", conn))
                    {
                        cmd.Parameters.Add("@db", SqlDbType.NVarChar, 128).Value = database;
                        cmd.Parameters.Add("@Recovery", SqlDbType.NVarChar, 20).Value = recoveryModel;
                        cmd.Parameters.Add("@AutoShrink", SqlDbType.NVarChar, 3).Value = autoShrink;
                        cmd.ExecuteNonQuery();
                    }
                }

                using (SqlConnection conn = Verbinden(server, database, user, password, out bool verbindungOk))
                {
                    if (!verbindungOk)
                    {
                        MessageBox.Show("Keine Verbindung zur neuen Datenbank " + database + ".", "Datenbank anlegen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    string schema = LeseSchema();
                    List<string> batches = Batches(Abschnitt(schema, null, AbschnittIndizierung));
                    batches.AddRange(ControllingSchemaDefinition.CreateTableStatements);
                    if (indizierung == 0)
                    {
                        batches.AddRange(Batches(Abschnitt(schema, AbschnittIndizierung, AbschnittAkte)));
                    }

                    foreach (string batch in batches)
                    {
                        using (SqlCommand cmd = new SqlCommand(batch, conn) { CommandTimeout = 0 })
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ErrorLogger.Log("Fehler beim Anlegen der Datenbank " + database + ": ", ex);
                MessageBox.Show(ex.Message, "Datenbank anlegen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Adds the tables of the AKTE edition (KOrgMandant, KOrgMandantZustaendigkeit,
        /// KOrgRechnung, KOrgLeistung, KOrgAuftrag) to a DataCube database. The AKTE export and the
        /// AKTE user rights need them.
        /// </summary>
        public static void AlterTablesForAKTE(string server, string database, string user, string password)
        {
            using (SqlConnection conn = Verbinden(server, database, user, password, out bool verbindungOk))
            {
                if (!verbindungOk)
                {
                    return;
                }

                try
                {
                    foreach (string batch in Batches(Abschnitt(LeseSchema(), AbschnittAkte, null)))
                    {
                        using (SqlCommand cmd = new SqlCommand(batch, conn) { CommandTimeout = 0 })
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Fehler beim Anlegen der AKTE-Tabellen in " + database + ": ", ex);
                    MessageBox.Show(ex.Message, "AKTE-Tabellen anlegen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Reads the embedded schema script.
        /// </summary>
        private static string LeseSchema()
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(SchemaRessource))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd().Replace("\r\n", "\n");
            }
        }

        /// <summary>
        /// The text between the marker line von (null = start) and the marker line bis (null =
        /// end). A marker only counts as a line of its own.
        /// </summary>
        private static string Abschnitt(string skript, string von, string bis)
        {
            int anfang = von == null ? 0 : skript.IndexOf("\n" + von + "\n", StringComparison.Ordinal) + 1;
            int ende = bis == null ? skript.Length : skript.IndexOf("\n" + bis + "\n", StringComparison.Ordinal) + 1;
            return skript.Substring(anfang, ende - anfang);
        }

        /// <summary>
        /// Splits a script at the lines that hold only GO. Batches without a statement (only
        /// comments) are dropped.
        /// </summary>
        private static List<string> Batches(string skript)
        {
            List<string> batches = new List<string>();
            StringBuilder batch = new StringBuilder();

            foreach (string zeile in skript.Replace("\r\n", "\n").Split('\n'))
            {
                if (zeile.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
                {
                    AddBatch(batches, batch.ToString());
                    batch.Clear();
                }
                else
                {
                    batch.AppendLine(zeile);
                }
            }

            AddBatch(batches, batch.ToString());
            return batches;
        }

        private static void AddBatch(List<string> batches, string batch)
        {
            bool hatAnweisung = batch.Split('\n').Any(z => z.Trim().Length > 0 && !z.Trim().StartsWith("--", StringComparison.Ordinal));
            if (hatAnweisung)
            {
                batches.Add(batch);
            }
        }

        /// <summary>
        /// Shrinks the database, leaving prozentFrei percent free space (DBCC SHRINKDATABASE). The
        /// name goes through QUOTENAME. Runs with Statics.TimeoutShrink.
        /// </summary>
        public static void Datenbank_Shrink(string database, SqlConnection conn, int prozentFrei)
        {
            try
            {
                Oeffnen(conn);
                using (SqlCommand cmd = new SqlCommand(@"
                        DECLARE @stmt nvarchar(max) = N'DBCC SHRINKDATABASE (' + QUOTENAME(@db) + N', '
                            + CONVERT(nvarchar(3), @Prozent) + N')';
                        EXEC sp_executesql @stmt;", conn) { CommandTimeout = Statics.TimeoutShrink })
                {
                    cmd.Parameters.Add("@db", SqlDbType.NVarChar, 128).Value = database;
                    cmd.Parameters.Add("@Prozent", SqlDbType.Int).Value = prozentFrei;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log("Fehler beim Verkleinern der Datenbank " + database + ": ", ex);
                MessageBox.Show(ex.Message, "Datenbank verkleinern", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empties every data table, WkDatenbank and the AKTE and controlling tables (including the
        /// load tables). The user rights in WkBBS and the protocol stay; the emptying itself is
        /// written to the protocol with the profile's location.
        /// </summary>
        public static void ClearDatabase(string server, string database, string user, string password, Faktoren faktoren)
        {
            using (SqlConnection conn = Verbinden(server, database, user, password, out bool verbindungOk))
            {
                if (!verbindungOk)
                {
                    return;
                }

                try
                {
                    Logs log = new Logs { Start = DateTime.Now, ApplicationRun = ApplicationRun() };

                    List<string> tabellen = new List<string> { "WkDatenbank" };
                    tabellen.AddRange(Datentabellen.Select(t => t.Name));
                    tabellen.AddRange(AkteTabellen);
                    foreach (ControllingSchemaDefinition.Tabelle tabelle in ControllingSchemaDefinition.Tabellen)
                    {
                        tabellen.Add(tabelle.Name);
                        tabellen.Add(tabelle.LadeTabelle);
                    }

                    foreach (string tabelle in tabellen)
                    {
                        using (SqlCommand cmd = new SqlCommand(@"
                                DECLARE @stmt nvarchar(max) = N'TRUNCATE TABLE dbo.' + QUOTENAME(@Tabelle);
                                IF OBJECT_ID(N'dbo.' + QUOTENAME(@Tabelle), N'U') IS NOT NULL
                                    EXEC sp_executesql @stmt;", conn) { CommandTimeout = Statics.TimeoutDelete })
                        {
                            cmd.Parameters.Add("@Tabelle", SqlDbType.NVarChar, 128).Value = tabelle;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    log.End = DateTime.Now;
                    log.Dauer = (log.End - log.Start).ToString(@"hh\:mm\:ss\:fff");
                    Protocol_schreiben(new List<Logs> { log }, conn, faktoren.OrgId, faktoren.OrgIdName, faktoren.ProfileFile, "Datenbank geleert");
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Fehler beim Leeren der Datenbank " + database + ": ", ex);
                    MessageBox.Show(ex.Message, "Datenbank leeren", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Daten löschen

        /// <summary>
        /// Clears the location's data before an export (the location is faktoren.OrgIdName).
        /// Initialübergabe (Cbx_Sql_Aktualisieren 0) deletes all rows of the location in every data
        /// table. Update deletes, for the selected export areas only, the rows of the fiscal years
        /// in jahreIds (cleared items: jahreAusgezifferte), the client-wide tables of the selected
        /// clients and the location-wide tables; health insurers and wage types stay. The
        /// location's WkDatenbank row is always deleted, because Insert_WkDatenbank writes it anew.
        /// The controlling tables are left to the controlling export.
        /// </summary>
        public static void Clear_Tables_Before_Export(List<int> mandanten, List<string> jahreIds, List<string> jahreAusgezifferte, Faktoren faktoren,
            string server, string user, string password, string database)
        {
            using (SqlConnection conn = Verbinden(server, database, user, password, out bool verbindungOk))
            {
                if (!verbindungOk)
                {
                    return;
                }

                try
                {
                    Loesche(conn, "WkDatenbank", "OrgIdName", faktoren.OrgIdName);
                    Leeren(conn, faktoren.OrgIdName, mandanten, jahreIds, jahreAusgezifferte, faktoren);
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Fehler beim Löschen der Daten von " + faktoren.OrgIdName + ": ", ex);
                    MessageBox.Show(ex.Message, "Datenbank vorbereiten", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// AKTE: clears one Kanzlei's data before an export, called once per Kanzlei. The rules are
        /// those of Clear_Tables_Before_Export for the location kanzleiName and the selected clients
        /// of that Kanzlei (kanzleiMandanten within mandanten). With the Kanzlei export switched
        /// on, the AKTE tables (KOrg*) are emptied as a whole, because their INSERTs load the whole
        /// source again.
        /// </summary>
        public static void ClearTablesForAkte(List<int> mandanten, int[] kanzleiMandanten, string kanzleiName, List<string> jahreIds, List<string> jahreAusgezifferte,
            Faktoren faktoren, string server, string user, string password, string database)
        {
            using (SqlConnection conn = Verbinden(server, database, user, password, out bool verbindungOk))
            {
                if (!verbindungOk)
                {
                    return;
                }

                try
                {
                    List<int> mandantenDerKanzlei = kanzleiMandanten.Where(m => mandanten.Contains(m)).ToList();
                    Leeren(conn, kanzleiName, mandantenDerKanzlei, jahreIds, jahreAusgezifferte, faktoren);

                    if (faktoren.Chk_Auto_Kanzlei)
                    {
                        foreach (string tabelle in AkteTabellen)
                        {
                            long geloescht = Loesche(conn, tabelle, null, null);
                            ProtokolliereLoeschung(conn, faktoren, kanzleiName, tabelle, geloescht);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Fehler beim Löschen der Daten von " + kanzleiName + ": ", ex);
                    MessageBox.Show(ex.Message, "Datenbank vorbereiten", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Deletes the rows of one location as described at Clear_Tables_Before_Export and writes
        /// a protocol row per table that lost rows.
        /// </summary>
        private static void Leeren(SqlConnection conn, string orgIdName, List<int> mandanten, List<string> jahreIds, List<string> jahreAusgezifferte, Faktoren faktoren)
        {
            bool initial = faktoren.Cbx_Sql_Aktualisieren == 0;
            // Year IDs start with the location, e.g. "ABC_1042_01.01.2023-31.12.2023".
            string praefix = orgIdName + "_";

            foreach (Datentabelle tabelle in Datentabellen)
            {
                long geloescht = 0;

                if (initial)
                {
                    geloescht = Loesche(conn, tabelle.Name, "OrgIdName", orgIdName);
                }
                else if (tabelle.Bereich(faktoren))
                {
                    switch (tabelle.Loeschart)
                    {
                        case Loeschart.Wirtschaftsjahr:
                        case Loeschart.Ausgeziffert:
                            List<string> ids = tabelle.Loeschart == Loeschart.Wirtschaftsjahr ? jahreIds : jahreAusgezifferte;
                            foreach (string wjId in ids.Where(i => i.StartsWith(praefix, StringComparison.Ordinal)))
                            {
                                geloescht += Loesche(conn, tabelle.Name, "WjId", wjId);
                            }
                            break;

                        case Loeschart.Mandant:
                            foreach (int mandant in mandanten)
                            {
                                geloescht += Loesche(conn, tabelle.Name, "MandantId", orgIdName + "_" + mandant.ToString(CultureInfo.InvariantCulture));
                            }
                            break;

                        case Loeschart.Standort:
                            geloescht = Loesche(conn, tabelle.Name, "OrgIdName", orgIdName);
                            break;
                    }
                }

                ProtokolliereLoeschung(conn, faktoren, orgIdName, tabelle.Name, geloescht);
            }
        }

        /// <summary>
        /// Deletes a location with all its clients: every row with this OrgIdName in the data,
        /// controlling and WkDatenbank tables. Deletes in batches of Statics.BatchSizeValueDelete
        /// rows when batching is switched on.
        /// </summary>
        public static void ClearTableValues_ByOrgId_Batched(string server, string database, string user, string password, string orgIdName)
        {
            using (SqlConnection conn = Verbinden(server, database, user, password, out bool verbindungOk))
            {
                if (!verbindungOk)
                {
                    return;
                }

                try
                {
                    List<string> tabellen = Datentabellen.Select(t => t.Name).ToList();
                    tabellen.AddRange(ControllingSchemaDefinition.Tabellennamen);
                    tabellen.Add("WkDatenbank");

                    foreach (string tabelle in tabellen)
                    {
                        Loesche(conn, tabelle, "OrgIdName", orgIdName);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Fehler beim Löschen des Standorts " + orgIdName + ": ", ex);
                    MessageBox.Show(ex.Message, "Standort löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Deletes one client: the rows whose column spalte equals id, first in tabelle (e.g.
        /// StammMandant) and then in every data and controlling table that has the column. A
        /// MandantId holds the OrgIdName ("ABC_1042"), so the client of exactly one location goes.
        /// </summary>
        public static void ClearTableValues_ById_And_OrgIdName(string server, string database, string user, string password, string tabelle, string spalte, string id)
        {
            using (SqlConnection conn = Verbinden(server, database, user, password, out bool verbindungOk))
            {
                if (!verbindungOk)
                {
                    return;
                }

                try
                {
                    List<string> tabellen = new List<string> { tabelle };
                    if (spalte == "MandantId")
                    {
                        tabellen.AddRange(Datentabellen.Where(t => t.HatMandantId).Select(t => t.Name));
                        tabellen.AddRange(ControllingSchemaDefinition.Tabellennamen);
                    }

                    foreach (string name in tabellen.Distinct())
                    {
                        Loesche(conn, name, spalte, id);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Fehler beim Löschen von " + id + ": ", ex);
                    MessageBox.Show(ex.Message, "Mandant löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Deletes the rows of the location from one table (for example the WkDatenbank row
        /// before it is written again) on the caller's connection, opening it when it is closed.
        /// verbindungOffenLassen false closes the connection afterwards; true leaves it open for
        /// the caller's next steps.
        /// </summary>
        public static void ClearTable_Initial_Values_OrgIdName(SqlConnection conn, string tabelle, string orgIdName, bool verbindungOffenLassen)
        {
            try
            {
                Oeffnen(conn);
                Loesche(conn, tabelle, "OrgIdName", orgIdName);
            }
            catch (Exception ex)
            {
                ErrorLogger.Log("Fehler beim Löschen von " + orgIdName + " in " + tabelle + ": ", ex);
            }
            finally
            {
                if (!verbindungOffenLassen)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Deletes the rows of a table whose column equals wert (spalte null: all rows) and returns
        /// how many went. A table that does not exist is skipped. With Statics.BatchSizeAktiviert
        /// the rows go in batches of Statics.BatchSizeValueDelete. Runs with Statics.TimeoutDelete.
        /// </summary>
        private static long Loesche(SqlConnection conn, string tabelle, string spalte, string wert)
        {
            long anzahl = Statics.BatchSizeAktiviert && Statics.BatchSizeValueDelete > 0 ? Statics.BatchSizeValueDelete : 0;
            long summe = 0;

            while (true)
            {
                long geloescht;
                using (SqlCommand cmd = new SqlCommand(@"
                        DECLARE @stmt nvarchar(max) = N'DELETE '
                            + CASE WHEN @Anzahl > 0 THEN N'TOP (@Anzahl) ' ELSE N'' END
                            + N'FROM dbo.' + QUOTENAME(@Tabelle)
                            + CASE WHEN @Spalte IS NULL THEN N'' ELSE N' WHERE ' + QUOTENAME(@Spalte) + N' = @Wert' END
                            + N'; SELECT CONVERT(bigint, @@ROWCOUNT);';
                        IF OBJECT_ID(N'dbo.' + QUOTENAME(@Tabelle), N'U') IS NOT NULL
                            EXEC sp_executesql @stmt, N'@Anzahl bigint, @Wert nvarchar(150)', @Anzahl = @Anzahl, @Wert = @Wert;
                        ELSE
                            SELECT CONVERT(bigint, 0);", conn)
                { CommandTimeout = Statics.TimeoutDelete })
                {
                    cmd.Parameters.Add("@Tabelle", SqlDbType.NVarChar, 128).Value = tabelle;
                    cmd.Parameters.Add("@Spalte", SqlDbType.NVarChar, 128).Value = (object)spalte ?? DBNull.Value;
                    cmd.Parameters.Add("@Wert", SqlDbType.NVarChar, 150).Value = (object)wert ?? DBNull.Value;
                    cmd.Parameters.Add("@Anzahl", SqlDbType.BigInt).Value = anzahl;
                    geloescht = Convert.ToInt64(cmd.ExecuteScalar(), CultureInfo.InvariantCulture);
                }

                summe += geloescht;

                // A batch smaller than the batch size was the last one.
                if (anzahl == 0 || geloescht < anzahl)
                {
                    return summe;
                }
            }
        }

        #endregion

        #region Protokoll

        /// <summary>
        /// Location and start of the run whose table fills Protocol_TabelleBefuellt_Flush records.
        /// </summary>
        private static string _tabelleBefuelltOrgIdName;
        private static DateTime _tabelleBefuelltStart;
        private static bool _tabelleBefuelltOffen;

        /// <summary>
        /// Writes one protocol row per log entry: orgId, orgIdName, profil and status (for example
        /// "start", "Beendet", "deleteArray") with start, end, duration and ApplicationRun of the
        /// entry. Opens the connection when it arrives closed.
        /// </summary>
        public static void Protocol_schreiben(List<Logs> logs, SqlConnection conn, string orgId, string orgIdName, string profil, string status)
        {
            Protokollieren(logs, conn, orgId, orgIdName, profil, status, null);
        }

        /// <summary>
        /// Writes the protocol rows of an export run like Protocol_schreiben and records the
        /// transfer mode of the run (Initialübergabe or Update) from faktoren.
        /// </summary>
        public static void Protocol_ActionRun(List<Logs> logs, SqlConnection conn, string orgId, string orgIdName, string profil, string status, Faktoren faktoren)
        {
            Protokollieren(logs, conn, orgId, orgIdName, profil, status, faktoren.Cbx_Sql_Aktualisieren == 1 ? "Update" : "Initialübergabe");
        }

        private static void Protokollieren(List<Logs> logs, SqlConnection conn, string orgId, string orgIdName, string profil, string status, string modus)
        {
            try
            {
                Oeffnen(conn);
                foreach (Logs log in logs)
                {
                    using (SqlCommand cmd = new SqlCommand(@"
                            INSERT INTO dbo.Protocol (Exportdatum, OrgIdName, Profil, OrgId, ApplicationRun, Status, ADD_Beschreibung, Dauer, SqlTableClear, Modus, Start, Ende)
                            VALUES (GETDATE(), @OrgIdName, @Profil, @OrgId, @ApplicationRun, @Status, N'-', @Dauer, NULL, @Modus, @Start, @Ende)", conn))
                    {
                        cmd.Parameters.Add("@OrgIdName", SqlDbType.NVarChar, 100).Value = (object)orgIdName ?? DBNull.Value;
                        cmd.Parameters.Add("@Profil", SqlDbType.NVarChar, 255).Value = (object)profil ?? DBNull.Value;
                        cmd.Parameters.Add("@OrgId", SqlDbType.NVarChar, 100).Value = (object)orgId ?? DBNull.Value;
                        cmd.Parameters.Add("@ApplicationRun", SqlDbType.NVarChar, 20).Value = (object)log.ApplicationRun ?? DBNull.Value;
                        cmd.Parameters.Add("@Status", SqlDbType.NVarChar, 100).Value = (object)status ?? DBNull.Value;
                        cmd.Parameters.Add("@Dauer", SqlDbType.NVarChar, 20).Value = (object)log.Dauer ?? DBNull.Value;
                        cmd.Parameters.Add("@Modus", SqlDbType.NVarChar, 30).Value = (object)modus ?? DBNull.Value;
                        cmd.Parameters.Add("@Start", SqlDbType.DateTime).Value = Zeitpunkt(log.Start);
                        cmd.Parameters.Add("@Ende", SqlDbType.DateTime).Value = Zeitpunkt(log.End);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log("Fehler beim Schreiben des Protokolls (" + status + "): ", ex);
            }
        }

        /// <summary>
        /// A DateTime that was never set cannot be stored in a datetime column and goes as NULL.
        /// </summary>
        private static object Zeitpunkt(DateTime wert)
        {
            return wert == DateTime.MinValue ? (object)DBNull.Value : wert;
        }

        /// <summary>
        /// "onpremise" for a run from the window, "automatic" for an automatic run.
        /// </summary>
        private static string ApplicationRun()
        {
            return Statics.ApplicationRunOnpremise ? "onpremise" : "automatic";
        }

        /// <summary>
        /// Notes the location and the start of a run. The next Protocol_TabelleBefuellt_Flush
        /// records how many rows the run wrote into each target table.
        /// </summary>
        public static void Protocol_TabelleBefuellt_Start(string orgIdName)
        {
            _tabelleBefuelltOrgIdName = orgIdName;
            _tabelleBefuelltStart = DateTime.Now;
            _tabelleBefuelltOffen = true;
        }

        /// <summary>
        /// Writes one protocol row with status "Tabelle befüllt" for every target table that got
        /// rows since Protocol_TabelleBefuellt_Start: ADD_Beschreibung is the table,
        /// SqlTableClear the number of rows with an Exportdatum since the start. The start is
        /// converted to the server's clock, so client and server clocks need not agree. Without a
        /// pending start nothing is written; a failure is logged like the other protocol writes.
        /// </summary>
        public static void Protocol_TabelleBefuellt_Flush(SqlConnection conn)
        {
            if (!_tabelleBefuelltOffen)
            {
                return;
            }

            _tabelleBefuelltOffen = false;

            try
            {
                Oeffnen(conn);

                // The start on the server's clock: the server's time now minus the time the run has
                // taken so far, with one second to spare.
                DateTime seit;
                using (SqlCommand cmd = new SqlCommand("SELECT GETDATE()", conn))
                {
                    seit = Convert.ToDateTime(cmd.ExecuteScalar(), CultureInfo.InvariantCulture)
                        - (DateTime.Now - _tabelleBefuelltStart) - TimeSpan.FromSeconds(1);
                }

                foreach (string tabelle in GetDataCubeZieltabellen())
                {
                    long anzahl;
                    using (SqlCommand cmd = new SqlCommand(@"
                            DECLARE @stmt nvarchar(max) = N'SELECT COUNT_BIG(*) FROM dbo.' + QUOTENAME(@Tabelle)
                                + N' WHERE Exportdatum >= @Seit';
                            IF OBJECT_ID(N'dbo.' + QUOTENAME(@Tabelle), N'U') IS NOT NULL
                                EXEC sp_executesql @stmt, N'@Seit datetime', @Seit = @Seit;
                            ELSE
                                SELECT CONVERT(bigint, 0);", conn))
                    {
                        cmd.Parameters.Add("@Tabelle", SqlDbType.NVarChar, 128).Value = tabelle;
                        cmd.Parameters.Add("@Seit", SqlDbType.DateTime).Value = seit;
                        anzahl = Convert.ToInt64(cmd.ExecuteScalar(), CultureInfo.InvariantCulture);
                    }

                    if (anzahl > 0)
                    {
                        SchreibeTabellenzeile(conn, "-", _tabelleBefuelltOrgIdName, "-", StatusTabelleBefuellt, tabelle, anzahl, _tabelleBefuelltStart);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log("Fehler beim Protokollieren der befüllten Tabellen: ", ex);
            }
        }

        /// <summary>
        /// Writes a "Tabelle geleert" row when rows were deleted from the table.
        /// </summary>
        private static void ProtokolliereLoeschung(SqlConnection conn, Faktoren faktoren, string orgIdName, string tabelle, long geloescht)
        {
            if (geloescht > 0)
            {
                SchreibeTabellenzeile(conn, faktoren.OrgId, orgIdName, faktoren.ProfileFile, StatusTabelleGeleert, tabelle, geloescht, DateTime.Now);
            }
        }

        private static void SchreibeTabellenzeile(SqlConnection conn, string orgId, string orgIdName, string profil, string status, string tabelle, long zeilen, DateTime start)
        {
            using (SqlCommand cmd = new SqlCommand(@"
                    INSERT INTO dbo.Protocol (Exportdatum, OrgIdName, Profil, OrgId, ApplicationRun, Status, ADD_Beschreibung, Dauer, SqlTableClear, Modus, Start, Ende)
                    VALUES (GETDATE(), @OrgIdName, @Profil, @OrgId, @ApplicationRun, @Status, @Tabelle, @Dauer, @Zeilen, NULL, @Start, @Ende)", conn))
            {
                DateTime ende = DateTime.Now;
                cmd.Parameters.Add("@OrgIdName", SqlDbType.NVarChar, 100).Value = (object)orgIdName ?? DBNull.Value;
                cmd.Parameters.Add("@Profil", SqlDbType.NVarChar, 255).Value = (object)profil ?? DBNull.Value;
                cmd.Parameters.Add("@OrgId", SqlDbType.NVarChar, 100).Value = (object)orgId ?? DBNull.Value;
                cmd.Parameters.Add("@ApplicationRun", SqlDbType.NVarChar, 20).Value = ApplicationRun();
                cmd.Parameters.Add("@Status", SqlDbType.NVarChar, 100).Value = status;
                cmd.Parameters.Add("@Tabelle", SqlDbType.NVarChar, 255).Value = tabelle;
                cmd.Parameters.Add("@Dauer", SqlDbType.NVarChar, 20).Value = (ende - start).ToString(@"hh\:mm\:ss\:fff");
                cmd.Parameters.Add("@Zeilen", SqlDbType.BigInt).Value = zeilen;
                cmd.Parameters.Add("@Start", SqlDbType.DateTime).Value = start;
                cmd.Parameters.Add("@Ende", SqlDbType.DateTime).Value = ende;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the location's row into WkDatenbank: OrgId, OrgIdName, the DORRINEX database of
        /// the profile (number, description, folder, data, server and access paths) and the export
        /// time.
        /// </summary>
        public static void Insert_WkDatenbank(Faktoren faktoren, string server, string database, string user, string password)
        {
            using (SqlConnection conn = Verbinden(server, database, user, password, out bool verbindungOk))
            {
                if (!verbindungOk)
                {
                    return;
                }

                try
                {
                    using (SqlCommand cmd = new SqlCommand(@"
                            INSERT INTO dbo.WkDatenbank (OrgId, OrgIdName, ADD_LfdNummer, ADD_Beschreibung, ADD_Ordner, Path_Dorrinex_Daten, DataPath, Server, ServerPath, AccessPath, Exportdatum)
                            VALUES (@OrgId, @OrgIdName, @LfdNummer, @Beschreibung, @Ordner, @PathDorrinexDaten, @DataPath, @Server, @ServerPath, @AccessPath, GETDATE())", conn))
                    {
                        cmd.Parameters.Add("@OrgId", SqlDbType.NVarChar, 100).Value = (object)faktoren.OrgId ?? DBNull.Value;
                        cmd.Parameters.Add("@OrgIdName", SqlDbType.NVarChar, 100).Value = (object)faktoren.OrgIdName ?? DBNull.Value;
                        cmd.Parameters.Add("@LfdNummer", SqlDbType.NVarChar, 50).Value = (object)faktoren.DorrinexDB_LfdNummer ?? DBNull.Value;
                        cmd.Parameters.Add("@Beschreibung", SqlDbType.NVarChar, 255).Value = (object)faktoren.DorrinexDB_Beschreibung ?? DBNull.Value;
                        cmd.Parameters.Add("@Ordner", SqlDbType.NVarChar, 255).Value = (object)faktoren.DorrinexDB_Ordner ?? DBNull.Value;
                        cmd.Parameters.Add("@PathDorrinexDaten", SqlDbType.NVarChar, 500).Value = (object)faktoren.Path_DorrinexData ?? DBNull.Value;
                        cmd.Parameters.Add("@DataPath", SqlDbType.NVarChar, 500).Value = (object)faktoren.DorrinexDB_DataPath ?? DBNull.Value;
                        cmd.Parameters.Add("@Server", SqlDbType.NVarChar, 255).Value = (object)faktoren.DorrinexDB_Server ?? DBNull.Value;
                        cmd.Parameters.Add("@ServerPath", SqlDbType.NVarChar, 500).Value = (object)faktoren.DorrinexDB_ServerPath ?? DBNull.Value;
                        cmd.Parameters.Add("@AccessPath", SqlDbType.NVarChar, 500).Value = (object)faktoren.DorrinexDB_AccessPath ?? DBNull.Value;
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Fehler beim Schreiben von WkDatenbank für " + faktoren.OrgIdName + ": ", ex);
                }
            }
        }

        /// <summary>
        /// All tables an export writes: the data tables, the controlling tables and, in the AKTE
        /// edition, the KOrg tables. FormProtokoll lists each of them in its overview.
        /// </summary>
        public static IEnumerable<string> GetDataCubeZieltabellen()
        {
            List<string> tabellen = Datentabellen.Select(t => t.Name).ToList();
            tabellen.AddRange(ControllingSchemaDefinition.Tabellennamen);
            if (Statics.DataCubeEnvironment == DataCubeEnvironment.AKTE)
            {
                tabellen.AddRange(AkteTabellen);
            }

            return tabellen;
        }

        #endregion
    }
}
