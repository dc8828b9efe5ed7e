/*
 * Creates or edits a SQL Server login for one database and stores it, with one access flag per
 * table, as a row in the table WkBBS. Saving a new user sends a fixed series of statements over an
 * administrator connection. It creates the login and the database user, then adds the optional
 * server role, the reader role and the database-wide grants, then write grants table by table. It
 * then bulk-inserts the WkBBS row and finally applies GRANT or DENY per table. Editing updates the
 * row found by Id and applies the table rights again. Both rights calls read the login name from
 * the form's text box, so the reset that clears it has to come last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube.AKTE
{
    /// <summary>
    /// Spezifische Ableitung für die AKTE
    /// </summary>
    internal class Form_BBSAKTE : Form_BBS
    {
        /// <summary>
        /// Passes all five arguments on unchanged to the Form_BBS constructor. This class only
        /// adjusts which check boxes appear and how they are labelled, and overrides the save
        /// logic.
        /// </summary>
        public Form_BBSAKTE(Faktoren faktoren, string _database, string _server, string _user, string _password) : base(faktoren: faktoren, _database, _server, _user, _password)
        {
            // The four Kanz check boxes keep their Bbs flags and their own tables in the grant
            // lists. Here they carry the names of the KOrg tables that RechteAKTE controls with
            // the same flags: KanzLeistungen with KOrgLeistung, KanzRechnungspositionen with
            // KOrgRechnung, KanzRechnungsausgangsbuch with KOrgAuftrag, and KanzMitarbeiter with
            // KOrgMandant and KOrgMandantZustaendigkeit.
            Chk_KanzLeistungen.Text = "KOrgLeistung";
            Chk_KanzRechnungspositionen.Text = "KOrgRechnung";
            Chk_KanzRechnungsausgangsbuch.Text = "KOrgAuftrag";
            Chk_KanzMitarbeiter.Text = "KOrgMandant";
            // Hiding a check box does not remove its flag. Its Checked state is still copied into
            // Bbs for a public-role user and on every edit. RechteEinrichten then turns it into a
            // GRANT or a DENY on KanzVorgaenge, FreieFelderStamm or FreieFelderMandant.
            Chk_KanzVorgaenge.Visible = false;
            Chk_FreieFelderStamm.Visible = false;
            Chk_FreieFelderMandant.Visible = false;

        }
        /// <summary>
        /// Saves the user shown in the form. When NeuAnlage is set, it creates the login (unless
        /// FromLogin is set), the database user, the optional server role, the database-wide grants
        /// and the per-table write grants. It then inserts the WkBBS row and finally sets the
        /// per-table rights. Otherwise it updates the existing WkBBS row by Id and reapplies the
        /// per-table rights. Both paths end by resetting the form.
        /// </summary>
        protected override void Speichern_DatacubeUser()
        {
            // Everything below runs inside this one try. An exception that no inner catch handles
            // ends in the catch at the bottom, which shows it, logs it and closes the form.
            // Examples are an error from RechteAKTE during creation or a null SelectedItem.
            try
            {
                // Holds exactly one Bbs, the user being saved. It is a list so the same value can
                // be looped over for the rights calls and handed to RechteInProfilenAendern on the
                // edit path.
                List<Bbs> bbsItem = new List<Bbs>();

                // NeuAnlage picks the path. True creates the login, user, grants and a new WkBBS
                // row. False treats the user as existing and only updates its row and its rights.
                if (NeuAnlage)
                {

                    // The login and password are checked before any statement is built. If
                    // CheckForInjection returns true for either one, nothing is sent to the
                    // server.
                    if (CheckForInjection(input: Txt_Sql_Login.Text) || CheckForInjection(input: Txt_Sql_Password.Text))
                    {
                        // Returning here skips the reset block at the end, so the form keeps the
                        // entered values and the state of its buttons.
                        return;
                    }

                    #region LINQ-Struktur fuer Uebernahme in Tabelle WkBBS
                    // *************************************
                    Bbs item = new Bbs
                    {
                        //Aktuelle Informationen der Parameter holen und zuweisen
                        //>>>       LinQ-Struktur zur Uebernahme in Tabelle WkBBS
                        Sql_Server = Lbl_SQL_Server2.Text,
                        Sql_Database = Lbl_SQL_Database2.Text,
                        Sql_Login = Txt_Sql_Login.Text,
                        // The database user, named like the login; a grid click reads it back
                        // for DROP USER and the password dialog.
                        Sql_User = Txt_Sql_User.Text,
                        // LinQ-Struktur fertig
                        Id = Guid.NewGuid().ToString(),
                        ErstelltAm = DateTime.Now,
                        srvrolemember = cbx_Server_Role.SelectedItem.ToString()
                    };
                    // Creation time and last change get the same DateTime.Now value, so a new row
                    // starts with ErstelltAm equal to GeaendertAm. srvrolemember comes from
                    // SelectedItem.ToString(). With no role selected, SelectedItem is null and
                    // that call throws; the outer catch then shows the message and closes the
                    // form.
                    item.GeaendertAm = item.ErstelltAm;

                    // Only a role whose text is public in any casing, such as Public or PUBLIC,
                    // takes its table flags from the check boxes. Every other role text gets all
                    // flags set to true below, so RechteEinrichten grants every table and issues
                    // no DENY.
                    if (item.srvrolemember.ToLower().Equals(value: "public"))
                    {
                        // From here the Bbs flags copy the check boxes one to one, including the
                        // hidden FreieFelder and KanzVorgaenge boxes. Whatever these hold at save
                        // time decides GRANT or DENY on the matching table later.
                        item.AusgeziffertePostenDebitoren = Chk_AusgeziffertePostenDebitoren.Checked;
                        item.AusgeziffertePostenKreditoren = Chk_AusgeziffertePostenKreditoren.Checked;
                        item.BilanzGuv = Chk_BilanzGuv.Checked;
                        item.FreieFelderMandant = Chk_FreieFelderMandant.Checked;
                        item.FreieFelderStamm = Chk_FreieFelderStamm.Checked;
                        item.KanzLeistungen = Chk_KanzLeistungen.Checked;
                        item.KanzMitarbeiter = Chk_KanzMitarbeiter.Checked;
                        item.KanzRechnungsausgangsbuch = Chk_KanzRechnungsausgangsbuch.Checked;
                        item.KanzRechnungspositionen = Chk_KanzRechnungspositionen.Checked;
                        item.KanzVorgaenge = Chk_KanzVorgaenge.Checked;
                        // TaxElster is read from its check box only in the developer edition.
                        // Otherwise the property keeps the value the Bbs type gives it, and the
                        // bulk copy leaves its column out anyway.
                        if (Statics.IsDeveloperEdition)
                        {
                            item.TaxElster = Chk_Tax_Elster.Checked;
                        }
                        item.KontenblattDebitoren = Chk_KontenblattDebitoren.Checked;
                        item.KontenblattKreditoren = Chk_KontenblattKreditoren.Checked;
                        item.KontenblattSachkonten = Chk_KontenblattSachkonten.Checked;
                        item.Kost1Bewegung = Chk_Kost1Bewegung.Checked;
                        item.Kost1Plan = Chk_Kost1Plan.Checked;
                        item.Kost2Bewegung = Chk_Kost2Bewegung.Checked;
                        item.Kost2Plan = Chk_Kost2Plan.Checked;
                        item.LohnBewegungen = Chk_LohnBewegungen.Checked;
                        item.LohnKonten = Chk_LohnKonten.Checked;
                        item.LohnKrankenkassen = Chk_LohnKrankenkassen.Checked;
                        item.LohnLohnarten = Chk_LohnLohnarten.Checked;
                        item.LohnStatus = Chk_LohnStatus.Checked;
                        item.OffenePostenDebitoren = Chk_OffenePostenDebitoren.Checked;
                        item.OffenePostenKreditoren = Chk_OffenePostenKreditoren.Checked;
                        item.Protocol = Chk_Protocol.Checked;
                        item.SaldenDebitoren = Chk_SaldenDebitoren.Checked;
                        item.SaldenKreditoren = Chk_SaldenKreditoren.Checked;
                        item.SaldenSachkonten = Chk_SaldenSachkonten.Checked;
                        item.StammDebitoren = Chk_StammDebitoren.Checked;
                        item.StammKost1 = Chk_StammKost1.Checked;
                        item.StammKost2 = Chk_StammKost2.Checked;
                        item.StammKreditoren = Chk_StammKreditoren.Checked;
                        item.StammMandant = Chk_StammMandant.Checked;
                        item.StammPersonal = Chk_StammPersonal.Checked;
                        item.StammSachkonten = Chk_StammSachkonten.Checked;
                        item.StammUnterkonten = Chk_StammUnterkonten.Checked;
                        item.SteuerSL = Chk_SteuerSL.Checked;
                        item.Wirtschaftsjahre = Chk_Wirtschaftsjahre.Checked;
                        item.WkBBS = chk_WkBBS.Checked;
                        item.WkDatenbank = Chk_WkDatenbank.Checked;
                        item.Zahlungskonditionen = Chk_Zahlungskonditionen.Checked;
                    }
                    else
                    {
                        // For a non-public server role every flag is set to true regardless of the
                        // check boxes. The WkBBS row then shows full access and RechteEinrichten
                        // emits GRANT for every table.
                        item.AusgeziffertePostenDebitoren = true;
                        item.AusgeziffertePostenKreditoren = true;
                        item.BilanzGuv = true;
                        item.FreieFelderMandant = true;
                        item.FreieFelderStamm = true;
                        item.KanzLeistungen = true;
                        item.KanzMitarbeiter = true;
                        // TaxElster is set to true here in every edition, but it reaches the WkBBS
                        // row only in the developer edition, where the bulk copy maps that column.
                        item.TaxElster = true;
                        item.KanzRechnungsausgangsbuch = true;
                        item.KanzRechnungspositionen = true;
                        item.KanzVorgaenge = true;
                        item.KontenblattDebitoren = true;
                        item.KontenblattKreditoren = true;
                        item.KontenblattSachkonten = true;
                        item.Kost1Bewegung = true;
                        item.Kost1Plan = true;
                        item.Kost2Bewegung = true;
                        item.Kost2Plan = true;
                        item.LohnBewegungen = true;
                        item.LohnKonten = true;
                        item.LohnKrankenkassen = true;
                        item.LohnLohnarten = true;
                        item.LohnStatus = true;
                        item.OffenePostenDebitoren = true;
                        item.OffenePostenKreditoren = true;
                        item.Protocol = true;
                        item.SaldenDebitoren = true;
                        item.SaldenKreditoren = true;
                        item.SaldenSachkonten = true;
                        item.StammDebitoren = true;
                        item.StammKost1 = true;
                        item.StammKost2 = true;
                        item.StammKreditoren = true;
                        item.StammMandant = true;
                        item.StammPersonal = true;
                        item.StammSachkonten = true;
                        item.StammUnterkonten = true;
                        item.SteuerSL = true;
                        item.WkBBS = true;
                        item.Wirtschaftsjahre = true;
                        item.WkDatenbank = true;
                        item.Zahlungskonditionen = true;
                    }
                        // The list now holds this single item, so the block guarded by the Count
                        // check below always runs.
                        bbsItem.Add(item: item);

                    #endregion

                    // *********************************

                    if (bbsItem.Count > 0)
                    {
                        // All server work from here uses the administrator credentials UserSA and
                        // PasswordSA against the fields server and database. The new login's own
                        // password never serves as a connection credential. The same builder is
                        // later passed to RechteAKTE and RechteEinrichten.
                        SqlConnectionStringBuilder builderSA = new SqlConnectionStringBuilder
                        {
                            DataSource = server,
                            InitialCatalog = database,
                            UserID = UserSA,
                            Password = PasswordSA
                        };

                        // With FromLogin set, the CREATE LOGIN step is skipped. The next step then
                        // creates the database user for a login of that name, which must already
                        // exist on the server or CREATE USER fails with the SQL-User message.
                        if (!FromLogin)
                        {
                            //SQL-User einrichten
                            using (SqlConnection connection = new SqlConnection(connectionString: builderSA.ConnectionString))
                            {
                                //CREATE LOGIN [user] WITH PASSWORD = 'password', CHECK_POLICY=OFF
                                string login = "CREATE LOGIN [" + EscapeIdentifier(Txt_Sql_Login.Text) + "] WITH PASSWORD = '" + EscapeLiteral(Txt_Sql_Password.Text) + "', CHECK_POLICY=OFF";
                                // The login name goes inside brackets with ] doubled, and the
                                // password inside quotes with ' doubled. Example: login a]b and
                                // password x'y give CREATE LOGIN [a]]b] WITH PASSWORD = 'x''y'.
                                // CHECK_POLICY=OFF makes the server skip its password policy for
                                // this login. Any error is swallowed, so a login that already
                                // exists does not stop the run.
                                try
                                {
                                    ConnectionState connectionState = connection.State;
                                    // A new SqlConnection starts Closed, so this opens it.
                                    // Comparing the enum's name text with Closed gives the same
                                    // result as comparing the state with ConnectionState.Closed.
                                    if (connectionState.ToString() == "Closed") { connection.Open(); }
                                    SqlCommand sqlCommand = new SqlCommand(cmdText: login, connection: connection);
                                    // The row count returned by ExecuteNonQuery means nothing for
                                    // CREATE LOGIN and is discarded.
                                    _ = sqlCommand.ExecuteNonQuery();
                                }
                                catch (Exception)
                                {
                                }

                            }
                        }
                        //USER in DB aufnehmen
                        using (SqlConnection connection = new SqlConnection(connectionString: builderSA.ConnectionString))
                        {
                            //CREATE USER [user] FOR LOGIN [user]
                            string tbl = "CREATE USER [" + EscapeIdentifier(Txt_Sql_Login.Text) + "] FOR LOGIN [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            // CREATE USER maps the login to a database user of the same name in
                            // the builder's initial catalog. If it fails, for example because the
                            // user already exists or no such login exists, the message appears
                            // under SQL-User. The save then stops before any role or grant, and a
                            // login created above stays in place.
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: tbl, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                // The caption SQL-User is used again below for the db_datareader
                                // step, so this caption can come from two different statements.
                                _ = MessageBox.Show(text: ex.Message, caption: "SQL-User");
                                return;
                            }
                        }

                        //serverroll?
                        using (SqlConnection connection = new SqlConnection(connectionString: builderSA.ConnectionString))
                        {
                            // Builds at most one sp_addsrvrolemember call from the combo box
                            // position. An empty string means no server role, and no statement is
                            // sent.
                            string server_Roll = string.Empty;
                            if (cbx_Server_Role.SelectedIndex == 0)                   // cbx_ServerRole.SelectedIndex == 0 => none
                            {
                                server_Roll = string.Empty;
                            }
                            else if (cbx_Server_Role.SelectedIndex == 1)                   // cbx_ServerRole.SelectedIndex == 1 => sysadmin
                            {
                                // Position 1 always adds the fixed role sysadmin, whatever the
                                // item's text says. A sysadmin login passes every permission
                                // check, so the DENY statements written later have no effect on
                                // it.
                                server_Roll = "EXEC sp_addsrvrolemember [" + EscapeIdentifier(Txt_Sql_Login.Text) + "],\'sysadmin\'";
                            }
                            else
                            {
                                // Any other position uses the item text as the role name, with
                                // quotes escaped. Example: role dbcreator and login u1 give EXEC
                                // sp_addsrvrolemember [u1],'dbcreator'. A role name the server
                                // does not know makes the procedure fail; the addsrvrolemember
                                // message appears and the save stops before any database grants.
                                server_Roll = "EXEC sp_addsrvrolemember [" + EscapeIdentifier(Txt_Sql_Login.Text) + "],'" + EscapeLiteral(cbx_Server_Role.SelectedItem.ToString()) + "'";
                            }

                            // For position 0 the connection is created and disposed without ever
                            // being opened.
                            if (!string.IsNullOrEmpty(server_Roll))
                            {
                                try
                                {
                                    ConnectionState connectionState = connection.State;
                                    if (connectionState.ToString() == "Closed") { connection.Open(); }
                                    SqlCommand sqlCommand = new SqlCommand(cmdText: server_Roll, connection: connection);
                                    _ = sqlCommand.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    // A failed role assignment returns after the database user
                                    // already exists. No database grants and no WkBBS row are
                                    // made.
                                    _ = MessageBox.Show(text: ex.Message, caption: "addsrvrolemember");
                                    return;
                                }
                            }
                        }
                        //                          <<<==========    Rechte einrichten  ==========>>>
                        using (SqlConnection connection = new SqlConnection(connectionString: builderSA.ConnectionString))
                        {
                            // One connection serves every statement in this block. The first check
                            // opens it and every later check finds it open.
                            string strSQL = string.Empty;
                            // db_datareader gives the user SELECT on every table in the database.
                            // Access is then narrowed per table: a DENY from RechteEinrichten or
                            // RechteAKTE overrides this role membership on each table whose flag
                            // is false.
                            string cmdForDatabaseRole = "USE " + database + " ALTER ROLE db_datareader ADD MEMBER [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                // If adding the user to db_datareader fails, the save stops with
                                // the login and database user created and no grants made.
                                _ = MessageBox.Show(text: ex.Message, caption: "SQL-User");
                                return;
                            }
                            // GRANT select on schema::sys to [user]
                            cmdForDatabaseRole = "GRANT select on schema:: sys to [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            // Grants SELECT on the objects of the sys schema, so the user can read
                            // the system views there while table access is set table by table.
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT select on schema");
                                return;
                            }
                            // GRANT EXECUTE TO [user]
                            cmdForDatabaseRole = "GRANT EXECUTE TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            // GRANT EXECUTE without an object applies to the whole database. The
                            // user may run every stored procedure and function in it, whatever the
                            // table flags say.
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                // The per-table DENY lines set later do not take back this
                                // database-wide EXECUTE permission.
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT EXECUTE TO");
                                return;
                            }

                            // From here on, each table gets INSERT, UPDATE and DELETE; the tables
                            // whose check box is cleared lose them again with SELECT in
                            // RechteEinrichten, except Protocol, which runs write into. Every
                            // block follows the same pattern. The first failure shows the table
                            // name in the caption and returns. Later tables, the WkBBS row and the
                            // SELECT rights are then never set, and the grants already made stay
                            // on the server.
                            strSQL = "AusgeziffertePostenDebitoren";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.AusgeziffertePostenDebitoren TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            // strSQL holds the bare table name, written after dbo. without
                            // brackets; each value assigned to it in this block is a fixed
                            // literal. For login u1 the statement reads GRANT INSERT, UPDATE,
                            // DELETE ON dbo.AusgeziffertePostenDebitoren TO [u1]. The same name is
                            // appended to the error caption.
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // Each block reuses cmdForDatabaseRole and the open connection. A
                            // failed block returns before the next table is tried, so the order of
                            // this list decides which tables hold write rights after a partial
                            // run.
                            strSQL = "AusgeziffertePostenKreditoren";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.AusgeziffertePostenKreditoren TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // BilanzGuv follows Chk_BilanzGuv for a public-role user. For every
                            // other role its flag is forced true, so this write grant stays in
                            // force.
                            strSQL = "BilanzGuv";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.BilanzGuv TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // FreieFelderMandant gets write rights although its check box is
                            // hidden in this form. The box's unseen Checked state still decides
                            // the later GRANT or DENY on this table.
                            strSQL = "FreieFelderMandant";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.FreieFelderMandant TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // FreieFelderStamm behaves the same way: hidden check box, write grant
                            // here, and a final state decided by the unseen Checked value.
                            strSQL = "FreieFelderStamm";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.FreieFelderStamm TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // The KanzLeistungen flag, shown as KOrgLeistung, also decides SELECT
                            // on dbo.KOrgLeistung in RechteAKTE. The KOrg tables get no write
                            // grant in this list, only the SELECT from db_datareader, which
                            // RechteAKTE may deny.
                            strSQL = "KanzLeistungen";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.KanzLeistungen TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // The KanzMitarbeiter flag, labelled KOrgMandant in this form,
                            // controls this table here and SELECT on both KOrgMandant and
                            // KOrgMandantZustaendigkeit in RechteAKTE.
                            strSQL = "KanzMitarbeiter";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.KanzMitarbeiter TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // The KanzRechnungsausgangsbuch flag, labelled KOrgAuftrag, controls
                            // this table here and SELECT on dbo.KOrgAuftrag in RechteAKTE.
                            strSQL = "KanzRechnungsausgangsbuch";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.KanzRechnungsausgangsbuch TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // The KanzRechnungspositionen flag, labelled KOrgRechnung, controls
                            // this table here and SELECT on dbo.KOrgRechnung in RechteAKTE.
                            strSQL = "KanzRechnungspositionen";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.KanzRechnungspositionen TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // KanzVorgaenge gets write rights even though its check box is hidden
                            // in this form; RechteEinrichten denies them again while it is clear.
                            strSQL = "KanzVorgaenge";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.KanzVorgaenge TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // The three Kontenblatt tables follow Chk_KontenblattDebitoren,
                            // Chk_KontenblattKreditoren and Chk_KontenblattSachkonten. Each one is
                            // granted or denied on its own later, so one cleared box does not
                            // affect the other two.
                            strSQL = "KontenblattDebitoren";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.KontenblattDebitoren TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "KontenblattKreditoren";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.KontenblattKreditoren TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "KontenblattSachkonten";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.KontenblattSachkonten TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // The four Kost tables each have their own flag and check box, for
                            // plan and movement data of Kost1 and Kost2 separately.
                            // RechteEinrichten treats them as four independent tables.
                            strSQL = "Kost1Bewegung";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.Kost1Bewegung TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "Kost1Plan";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.Kost1Plan TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "Kost2Bewegung";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.Kost2Bewegung TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "Kost2Plan";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.Kost2Plan TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // The five Lohn tables each get write rights here. Their flags come
                            // from Chk_LohnBewegungen, Chk_LohnKonten, Chk_LohnKrankenkassen,
                            // Chk_LohnLohnarten and Chk_LohnStatus.
                            strSQL = "LohnBewegungen";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.LohnBewegungen TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "LohnKonten";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.LohnKonten TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "LohnKrankenkassen";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.LohnKrankenkassen TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "LohnLohnarten";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.LohnLohnarten TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "LohnStatus";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.LohnStatus TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // The two OffenePosten tables follow Chk_OffenePostenDebitoren and
                            // Chk_OffenePostenKreditoren; clearing one denies only that table.
                            strSQL = "OffenePostenDebitoren";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.OffenePostenDebitoren TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "OffenePostenKreditoren";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.OffenePostenKreditoren TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "Protocol";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.Protocol TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // The three Salden tables follow their own check boxes, in the same
                            // Debitoren, Kreditoren, Sachkonten order as the Kontenblatt group.
                            strSQL = "SaldenDebitoren";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.SaldenDebitoren TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "SaldenKreditoren";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.SaldenKreditoren TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "SaldenSachkonten";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.SaldenSachkonten TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // StammMandant comes before StammDebitoren here, while
                            // RechteEinrichten lists it after StammKost2. Both lists work table by
                            // table, so the order matters only for where a failure stops this
                            // list.
                            strSQL = "StammMandant";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.StammMandant TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "StammDebitoren";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.StammDebitoren TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "StammKreditoren";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.StammKreditoren TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "StammSachkonten";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.StammSachkonten TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "StammUnterkonten";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.StammUnterkonten TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "StammKost1";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.StammKost1 TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "StammKost2";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.StammKost2 TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            strSQL = "StammPersonal";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.StammPersonal TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // SteuerSL follows Chk_SteuerSL. Like every table in this list, it
                            // keeps its write rights unless RechteEinrichten denies them.
                            strSQL = "SteuerSL";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.SteuerSL TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // Wirtschaftsjahre follows Chk_Wirtschaftsjahre and gets the same
                            // write grant as the tables before it.
                            strSQL = "Wirtschaftsjahre";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.Wirtschaftsjahre TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // WkBBS is the only table in this list that also gets SELECT
                            // explicitly. It is the table this method writes the user's row into,
                            // and RechteEinrichten denies all four rights again when its flag is
                            // false.
                            strSQL = "WkBBS";
                            // GRANT SELECT,DELETE,INSERT,UPDATE ON dbo.WkBBS TO [user]
                            cmdForDatabaseRole = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // WkDatenbank follows Chk_WkDatenbank and gets the usual INSERT,
                            // UPDATE and DELETE.
                            strSQL = "WkDatenbank";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.WkDatenbank TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                            // Zahlungskonditionen is the last write grant. After it the connection
                            // is disposed, and the WkBBS row is written over a fresh connection.
                            strSQL = "Zahlungskonditionen";
                            // GRANT DELETE,INSERT,UPDATE ON dbo.Zahlungskonditionen TO [user]
                            cmdForDatabaseRole = "GRANT INSERT, UPDATE, DELETE ON dbo." + strSQL + " TO [" + EscapeIdentifier(Txt_Sql_Login.Text) + "]";
                            try
                            {
                                ConnectionState connectionState = connection.State;
                                if (connectionState.ToString() == "Closed") { connection.Open(); }
                                SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection);
                                _ = sqlCommand.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                _ = MessageBox.Show(text: ex.Message, caption: "GRANT INSERT, UPDATE, DELETE dbo." + strSQL);
                                return;
                            }
                        }
                        //                          <<<==========    Table einrichten  ==========>>>
                        try
                        {
                            // The row is inserted only after all grants. If this fails, the login,
                            // user, role and write grants already made remain, and RechteAKTE and
                            // RechteEinrichten do not run.
                            using (SqlConnection destinationConnection = new SqlConnection(connectionString: builderSA.ConnectionString))
                            {
                                // Open the destination connection.
                                if (destinationConnection.State != ConnectionState.Open) { destinationConnection.Open(); }
                                // SqlBulkCopy created from only a connection uses default options
                                // and no outside transaction. With one row in the table the copy
                                // is a single insert.
                                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection: destinationConnection))
                                {
                                    #region LINQ-Struktur fuer Tabelle WkBBS
                                    // The destination is the table WkBBS in the builder's
                                    // database. BulkCopyTimeout 0 lets the copy run with no time
                                    // limit.
                                    bulkCopy.DestinationTableName = "WkBBS";
                                    bulkCopy.BulkCopyTimeout = 0;
                                    // Once any mapping exists, only mapped columns are copied.
                                    // Source names must match DataTable columns, which come from
                                    // Bbs property names, and destination names must exist in
                                    // WkBBS; otherwise WriteToServer throws and the Insert_BBS
                                    // message appears.
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Sql_Server", destinationColumn: "Sql_Server");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Sql_Database", destinationColumn: "Sql_Database");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Sql_Login", destinationColumn: "Sql_Login");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Id", destinationColumn: "Id");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "ErstelltAm", destinationColumn: "ErstelltAm");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "GeaendertAm", destinationColumn: "GeaendertAm");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Sql_User", destinationColumn: "Sql_User");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "srvrolemember", destinationColumn: "srvrolemember");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "AusgeziffertePostenDebitoren", destinationColumn: "AusgeziffertePostenDebitoren");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "AusgeziffertePostenKreditoren", destinationColumn: "AusgeziffertePostenKreditoren");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "BilanzGuv", destinationColumn: "BilanzGuv");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "FreieFelderMandant", destinationColumn: "FreieFelderMandant");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "FreieFelderStamm", destinationColumn: "FreieFelderStamm");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "KanzLeistungen", destinationColumn: "KanzLeistungen");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "KanzMitarbeiter", destinationColumn: "KanzMitarbeiter");
                                    // Outside the developer edition TaxElster is not mapped. The
                                    // column then gets whatever the table supplies for an omitted
                                    // value, and the true set for non-public roles is not written.
                                    if (Statics.IsDeveloperEdition)
                                    {
                                        bulkCopy.ColumnMappings.Add(sourceColumn: "TaxElster", destinationColumn: "TaxElster");
                                    }
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "KanzRechnungsausgangsbuch", destinationColumn: "KanzRechnungsausgangsbuch");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "KanzRechnungspositionen", destinationColumn: "KanzRechnungspositionen");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "KanzVorgaenge", destinationColumn: "KanzVorgaenge");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "KontenblattDebitoren", destinationColumn: "KontenblattDebitoren");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "KontenblattKreditoren", destinationColumn: "KontenblattKreditoren");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "KontenblattSachkonten", destinationColumn: "KontenblattSachkonten");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Kost1Bewegung", destinationColumn: "Kost1Bewegung");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Kost1Plan", destinationColumn: "Kost1Plan");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Kost2Bewegung", destinationColumn: "Kost2Bewegung");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Kost2Plan", destinationColumn: "Kost2Plan");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "LohnBewegungen", destinationColumn: "LohnBewegungen");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "LohnKonten", destinationColumn: "LohnKonten");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "LohnKrankenkassen", destinationColumn: "LohnKrankenkassen");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "LohnLohnarten", destinationColumn: "LohnLohnarten");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "LohnStatus", destinationColumn: "LohnStatus");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "OffenePostenDebitoren", destinationColumn: "OffenePostenDebitoren");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "OffenePostenKreditoren", destinationColumn: "OffenePostenKreditoren");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Protocol", destinationColumn: "Protocol");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "SaldenDebitoren", destinationColumn: "SaldenDebitoren");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "SaldenKreditoren", destinationColumn: "SaldenKreditoren");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "SaldenSachkonten", destinationColumn: "SaldenSachkonten");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "StammDebitoren", destinationColumn: "StammDebitoren");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "StammKost1", destinationColumn: "StammKost1");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "StammKost2", destinationColumn: "StammKost2");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "StammKreditoren", destinationColumn: "StammKreditoren");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "StammMandant", destinationColumn: "StammMandant");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "StammPersonal", destinationColumn: "StammPersonal");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "StammSachkonten", destinationColumn: "StammSachkonten");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "StammUnterkonten", destinationColumn: "StammUnterkonten");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "SteuerSL", destinationColumn: "SteuerSL");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Wirtschaftsjahre", destinationColumn: "Wirtschaftsjahre");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "WkBBS", destinationColumn: "WkBBS");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "WkDatenbank", destinationColumn: "WkDatenbank");
                                    bulkCopy.ColumnMappings.Add(sourceColumn: "Zahlungskonditionen", destinationColumn: "Zahlungskonditionen");
                                    // The DataTable is named after the Bbs type. The copy does not
                                    // use that name; it writes to DestinationTableName.
                                    DataTable dataTableBbs = new DataTable(tableName: typeof(Bbs).Name);
                                    // Every public instance property of Bbs becomes a column,
                                    // whether or not it is mapped above. Unmapped columns travel
                                    // in the table and are ignored by the copy.
                                    PropertyInfo[] bbsItems = typeof(Bbs).GetProperties(bindingAttr: BindingFlags.Instance | BindingFlags.Public);
                                    foreach (PropertyInfo propertyInfo in bbsItems)
                                    {
                                        // Columns are added by name only, so each has the type
                                        // string. The bool flags and dates are stored as text, for
                                        // example True.
                                        _ = dataTableBbs.Columns.Add(columnName: propertyInfo.Name);
                                    }
                                    foreach (Bbs bbs in bbsItem)
                                    {
                                        // One object array per Bbs, in the same order as bbsItems,
                                        // so values[i] lands in the column created for property i.
                                        object[] values = new object[bbsItems.Length];
                                        for (int i = 0; i < bbsItems.Length; i++)
                                        {
                                            // GetValue with a null index reads an ordinary
                                            // property that takes no index.
                                            values[i] = bbsItems[i].GetValue(obj: bbs, index: null);
                                        }
                                        _ = dataTableBbs.Rows.Add(values: values);
                                    }
                                    // Sends the single row. A constraint or conversion error comes
                                    // back as an exception, caught below.
                                    bulkCopy.WriteToServer(table: dataTableBbs);
                                    // The table is cleared and disposed inside the using block and
                                    // is not used after the copy.
                                    dataTableBbs.Clear();
                                    dataTableBbs.Dispose();
                                    #endregion

                                }
                            }
                        }
                        catch (Exception exInsert)
                        {
                            // Shows the error with a Hand icon and logs it with the prefix Fehler
                            // Insert_BBS. The return leaves the form unreset and the rights steps
                            // unrun.
                            _ = MessageBox.Show(text: exInsert.Message,
                               caption: "Insert_BBS",
                               buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Hand);
                            ErrorLogger.Log(message: "Fehler Insert_BBS: ", exInsert);
                            return;
                        }

                        // Rechte AKTE einrichten
                        foreach (Bbs bbs in bbsItem)
                        {
                            // RechteAKTE runs first and outside the try below. An error from it
                            // goes to the outer catch and closes the form; only RechteEinrichten
                            // errors are handled here.
                            RechteAKTE(builder: builderSA, item: bbs);

                            try
                            {
                                // Applies GRANT or DENY for this item's flags to the login still
                                // shown in Txt_Sql_Login. The reset that clears that box comes
                                // later.
                                RechteEinrichten(builder: builderSA, item: bbs);
                            }
                            catch (Exception ex)
                            {
                                // When this fails, the login, user, WkBBS row and KOrg rights stay
                                // as they are; only the per-table batch reported an error.
                                _ = MessageBox.Show(text: ex.Message,
                                    caption: "Rechte im SQL-Server setzen",
                                    buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Hand);
                                ErrorLogger.Log(message: "Fehler Rechte im SQL-Server setzen: ", ex);
                                // Clearing the list and breaking end the loop. The reset block
                                // still runs afterwards, because nothing returns here.
                                bbsItem.Clear();
                                break;
                            }
                        }
                        // Emptied after the loop in every case; this path does not use the list
                        // again.
                        bbsItem.Clear();
                    }

                }
                else if (!NeuAnlage)
                {
                    // On the edit path only the login text is checked, since the password boxes
                    // are not read here. The row to change is found by the Id in Lbl_Userid.
                    if (CheckForInjection(input: Txt_Sql_Login.Text))
                    {
                        // Returns with no message and without the reset block, so the entered
                        // values stay in the form.
                        return;
                    }

                    #region LINQ-Struktur fuer Aktualisierung von WkBBS
                    //<<<<<<<<<<<
                    bbsItem = new List<Bbs>();
                    // The edit item carries only what the UPDATE and the rights calls need.
                    // Sql_User and ErstelltAm stay unset and neither appears in the UPDATE, so
                    // those columns keep their stored values. Id comes from Lbl_Userid and is the
                    // key of the row to change.
                    Bbs item = new Bbs
                    {
                        //Aktuelle Informationen der Parameter holen und zuweisen
                        //>>>       LinQ-Struktur zur Aktualisierung von Tabelle: WkBBS
                        Sql_Server = Lbl_SQL_Server2.Text,
                        Sql_Database = Lbl_SQL_Database2.Text,
                        Sql_Login = Txt_Sql_Login.Text,
                        // LinQ-Struktur fertig
                        Id = Lbl_Userid.Text,
                        GeaendertAm = DateTime.Now,
                        srvrolemember = cbx_Server_Role.SelectedItem.ToString(),
                        AusgeziffertePostenDebitoren = Chk_AusgeziffertePostenDebitoren.Checked,
                        AusgeziffertePostenKreditoren = Chk_AusgeziffertePostenKreditoren.Checked,
                        BilanzGuv = Chk_BilanzGuv.Checked,
                        FreieFelderMandant = Chk_FreieFelderMandant.Checked,
                        FreieFelderStamm = Chk_FreieFelderStamm.Checked,
                        KanzLeistungen = Chk_KanzLeistungen.Checked,
                        KanzMitarbeiter = Chk_KanzMitarbeiter.Checked,
                        KanzRechnungsausgangsbuch = Chk_KanzRechnungsausgangsbuch.Checked,
                        KanzRechnungspositionen = Chk_KanzRechnungspositionen.Checked,
                        KanzVorgaenge = Chk_KanzVorgaenge.Checked
                    };
                    // TaxElster is taken from the form only in the developer edition, which
                    // matches the UPDATE, as it writes that column only there.
                    if (Statics.IsDeveloperEdition)
                    {
                        item.TaxElster = Chk_Tax_Elster.Checked;
                    }
                    // Here the flags always come from the check boxes, whatever server role is
                    // selected. The all-true rule of the creation path does not apply, so editing
                    // a user with a non-public role can deny tables to it.
                    item.KontenblattDebitoren = Chk_KontenblattDebitoren.Checked;
                    item.KontenblattKreditoren = Chk_KontenblattKreditoren.Checked;
                    item.KontenblattSachkonten = Chk_KontenblattSachkonten.Checked;
                    item.Kost1Bewegung = Chk_Kost1Bewegung.Checked;
                    item.Kost1Plan = Chk_Kost1Plan.Checked;
                    item.Kost2Bewegung = Chk_Kost2Bewegung.Checked;
                    item.Kost2Plan = Chk_Kost2Plan.Checked;
                    item.LohnBewegungen = Chk_LohnBewegungen.Checked;
                    item.LohnKonten = Chk_LohnKonten.Checked;
                    item.LohnKrankenkassen = Chk_LohnKrankenkassen.Checked;
                    item.LohnLohnarten = Chk_LohnLohnarten.Checked;
                    item.LohnStatus = Chk_LohnStatus.Checked;
                    item.OffenePostenDebitoren = Chk_OffenePostenDebitoren.Checked;
                    item.OffenePostenKreditoren = Chk_OffenePostenKreditoren.Checked;
                    item.Protocol = Chk_Protocol.Checked;
                    item.SaldenDebitoren = Chk_SaldenDebitoren.Checked;
                    item.SaldenKreditoren = Chk_SaldenKreditoren.Checked;
                    item.SaldenSachkonten = Chk_SaldenSachkonten.Checked;
                    item.StammDebitoren = Chk_StammDebitoren.Checked;
                    item.StammKost1 = Chk_StammKost1.Checked;
                    item.StammKost2 = Chk_StammKost2.Checked;
                    item.StammKreditoren = Chk_StammKreditoren.Checked;
                    item.StammMandant = Chk_StammMandant.Checked;
                    item.StammPersonal = Chk_StammPersonal.Checked;
                    item.StammSachkonten = Chk_StammSachkonten.Checked;
                    item.StammUnterkonten = Chk_StammUnterkonten.Checked;
                    item.SteuerSL = Chk_SteuerSL.Checked;
                    item.Wirtschaftsjahre = Chk_Wirtschaftsjahre.Checked;
                    item.WkBBS = chk_WkBBS.Checked;
                    item.WkDatenbank = Chk_WkDatenbank.Checked;
                    item.Zahlungskonditionen = Chk_Zahlungskonditionen.Checked;

                    // A single-item list, as on the creation path. RechteInProfilenAendern
                    // receives it after the UPDATE.
                    bbsItem.Add(item: item);
                    #endregion
                    // *********************************
                    SqlConnectionStringBuilder builderSA = new SqlConnectionStringBuilder
                    {
                        DataSource = server,
                        InitialCatalog = database,
                        UserID = UserSA,
                        Password = PasswordSA
                    };
                    // The UPDATE and RechteInProfilenAendern share this try. An error in either
                    // one shows Update Datacube-User, is logged, and returns before the rights are
                    // applied again.
                    try
                    {
                        using (SqlConnection connection = new SqlConnection(connectionString: builderSA.ConnectionString))
                        {
                            // Open the destination connection.
                            if (connection.State != ConnectionState.Open) { connection.Open(); }
                            string strSQL = string.Empty;
                            // Placeholder {0} is GeaendertAm in invariant ISO form with
                            // milliseconds. {1} to {41} are the flags in SET order, {42} is an
                            // optional extra assignment and {43} is the Id with quotes escaped.
                            // Each bool is formatted as True or False inside quotes, for example
                            // BilanzGuv = 'False', which SQL Server converts to bit 0. In the
                            // developer edition {42} adds , TaxElster = 'True' or 'False';
                            // otherwise it is empty and TaxElster keeps its stored value.
                            strSQL = string.Format(format: @"
                                            Update WkBBS SET GeaendertAm = '{0}' , 
                                            AusgeziffertePostenDebitoren = '{1}' ,
                                            AusgeziffertePostenKreditoren = '{2}' ,
                                            BilanzGuv = '{3}' ,
                                            FreieFelderMandant = '{4}' ,
                                            FreieFelderStamm = '{5}' ,
                                            KanzLeistungen = '{6}' ,
                                            KanzMitarbeiter = '{7}' ,
                                            KanzRechnungsausgangsbuch = '{8}' ,
                                            KanzRechnungspositionen = '{9}' ,
                                            KanzVorgaenge = '{10}' ,
                                            KontenblattDebitoren = '{11}' ,
                                            KontenblattKreditoren = '{12}' ,
                                            KontenblattSachkonten = '{13}' ,
                                            Kost1Bewegung = '{14}' ,
                                            Kost1Plan = '{15}' ,
                                            Kost2Bewegung = '{16}' ,
                                            Kost2Plan = '{17}' ,
                                            LohnBewegungen = '{18}' ,
                                            LohnKonten = '{19}' ,
                                            LohnKrankenkassen = '{20}' ,
                                            LohnLohnarten = '{21}' ,
                                            LohnStatus = '{22}' ,
                                            OffenePostenDebitoren = '{23}' ,
                                            OffenePostenKreditoren = '{24}' ,
                                            Protocol = '{25}' ,
                                            SaldenDebitoren = '{26}' ,
                                            SaldenKreditoren = '{27}' ,
                                            SaldenSachkonten = '{28}' ,
                                            StammDebitoren = '{29}' ,
                                            StammKost1 = '{30}' ,
                                            StammKost2 = '{31}' ,
                                            StammKreditoren = '{32}' ,
                                            StammMandant = '{33}' ,
                                            StammPersonal = '{34}' ,
                                            StammSachkonten = '{35}' ,
                                            StammUnterkonten = '{36}' ,
                                            SteuerSL = '{37}' ,
                                            Wirtschaftsjahre = '{38}' ,
                                            WkBBS = '{39}' ,
                                            WkDatenbank = '{40}' ,
                                            Zahlungskonditionen = '{41}'
                                            {42} 
                                            WHERE Id = '{43}'",
                                            item.GeaendertAm.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture),
                                            item.AusgeziffertePostenDebitoren,
                                            item.AusgeziffertePostenKreditoren,
                                            item.BilanzGuv,
                                            item.FreieFelderMandant,
                                            item.FreieFelderStamm,
                                            item.KanzLeistungen,
                                            item.KanzMitarbeiter,
                                            item.KanzRechnungsausgangsbuch,
                                            item.KanzRechnungspositionen,
                                            item.KanzVorgaenge,
                                            item.KontenblattDebitoren,
                                            item.KontenblattKreditoren,
                                            item.KontenblattSachkonten,
                                            item.Kost1Bewegung,
                                            item.Kost1Plan,
                                            item.Kost2Bewegung,
                                            item.Kost2Plan,
                                            item.LohnBewegungen,
                                            item.LohnKonten,
                                            item.LohnKrankenkassen,
                                            item.LohnLohnarten,
                                            item.LohnStatus,
                                            item.OffenePostenDebitoren,
                                            item.OffenePostenKreditoren,
                                            item.Protocol,
                                            item.SaldenDebitoren,
                                            item.SaldenKreditoren,
                                            item.SaldenSachkonten,
                                            item.StammDebitoren,
                                            item.StammKost1,
                                            item.StammKost2,
                                            item.StammKreditoren,
                                            item.StammMandant,
                                            item.StammPersonal,
                                            item.StammSachkonten,
                                            item.StammUnterkonten,
                                            item.SteuerSL,
                                            item.Wirtschaftsjahre,
                                            item.WkBBS,
                                            item.WkDatenbank,
                                            item.Zahlungskonditionen,
                                            Statics.IsDeveloperEdition ? $", TaxElster = '{item.TaxElster}'" : "",
                                            EscapeLiteral(item.Id)
                                            )
                                            ;
                            // The affected row count is discarded. An Id that matches no row
                            // changes nothing and raises no error, and the rights below are still
                            // applied to the login in the form.
                            _ = new SqlCommand(cmdText: strSQL, connection: connection).ExecuteNonQuery();
                            // Benutzer aktualisieren, um die Standardrollen (Sysadmin,dbcreator,bulkadmin) zu entfernen
                            RechteInProfilenAendern(bbsItem: bbsItem);
                        }
                    }
                    catch (Exception exInsert)
                    {
                        _ = MessageBox.Show(text: exInsert.Message,
                            caption: "Update Datacube-User",
                            buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Hand);
                        ErrorLogger.Log(message: "Fehler Update Datacube-User: ", exInsert);
                        return;
                    }

                    // *****************************
                    //
                    //  Rechte im SQL-Server anpassen
                    //
                    // *****************************
                    try
                    {
                        // The rights are applied again from the edited flags. As on creation,
                        // RechteAKTE goes first and RechteEinrichten second, both using the login
                        // text in the form and the administrator builder.
                        foreach (Bbs bbs in bbsItem)
                        {
                            // On this path an error from RechteAKTE goes to the catch below with
                            // the caption Update SQl Tabellen and does not close the form.
                            RechteAKTE(builder: builderSA, item: bbs);

                            // Profile vergeben...
                            try
                            {
                                // Sends the full GRANT or DENY batch again, so the server rights
                                // follow the flags just written to WkBBS.
                                RechteEinrichten(builder: builderSA, item: bbs);
                            }
                            catch (Exception ex)
                            {
                                // An error here is shown and logged, then the list is cleared and
                                // the loop ends. With one item in the list, the loop would end at
                                // that point anyway.
                                _ = MessageBox.Show(text: ex.Message,
                                    caption: "Rechte im SQL-Server setzen",
                                    buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Hand);
                                ErrorLogger.Log(message: "Fehler Rechte im SQL-Server setzen: ", ex);
                                bbsItem.Clear();
                                break;
                            }
                            
                        }
                        // The confirmation appears once the loop has ended.
                        _ = MessageBox.Show(text: "Die Benutzerrechte wurden aktualisiert.",
                            caption: "BBS",
                            buttons: MessageBoxButtons.OK,
                            icon: MessageBoxIcon.Asterisk);
                        bbsItem.Clear();
                    }
                    catch (Exception exInsert)
                    {
                        // Reached for errors from RechteAKTE, since RechteEinrichten errors are
                        // caught inside the loop. The return skips the reset block, but the
                        // finally below still runs.
                        _ = MessageBox.Show(text: exInsert.Message,
                            caption: "Update SQl Tabellen",
                            buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Hand);
                        ErrorLogger.Log(message: "Fehler Update SQL-Tabellen: ", exInsert);
                        bbsItem.Clear();
                        return;
                    }
                    finally
                    {
                        // Runs on every exit from the try, including the return above, so the list
                        // is empty afterwards in all cases.
                        bbsItem.Clear();
                    }
                }

                // Reached after either path finishes without an early return. The form goes back
                // to its idle state: input groups disabled, login, password and user cleared, New
                // and Edit enabled, Undo and Save disabled.
                Grp_SQL_LoginUser.Enabled = false;
                Grp_SQL_Tabellen.Enabled = false;
                Grp_DatacubeBBS.Enabled = false;
                Grp_SQL_Tabellen.Enabled = false;
                // The password boxes are enabled and made visible again, because the creation path
                // reads Txt_Sql_Password for CREATE LOGIN.
                Txt_Sql_Password.Enabled = true;
                Txt_Sql_Password_Confirm.Enabled = true;
                Txt_Sql_Password.Text = string.Empty;
                Txt_Sql_Password_Confirm.Text = string.Empty;
                Ts_Btn_User_Edit.Enabled = true;
                Ts_Btn_User_New.Enabled = true;
                Ts_Btn_Undo.Enabled = false;
                Ts_Btn_User_Safe.Enabled = false;
                // The login text is cleared only after the rights calls, because RechteAKTE and
                // RechteEinrichten read the login from this box and not from the Bbs item.
                Txt_Sql_Login.Text = string.Empty;
                Txt_Sql_Login.Enabled = true;
                Txt_Sql_User.Text = string.Empty;
                Txt_Sql_Password.Visible = true;
                Txt_Sql_Password_Confirm.Visible = true;
                // InitializeForm from the base class runs after the controls have been reset.
                InitializeForm();

            }
            catch (Exception exInsert)
            {
                // Handles exceptions no inner catch took, such as a null SelectedItem or an error
                // from RechteAKTE during creation. The message is shown and logged with the prefix
                // Fehler, then the form closes without the reset block.
                _ = MessageBox.Show(text: exInsert.Message,
                    caption: "Hinweis",
                    buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Asterisk);
                ErrorLogger.Log(message: "Fehler: ", exInsert);
                Close();
            }
        }
        /// <summary>
        /// Makes a name usable between [ and ] by doubling each closing bracket. Example: a]b
        /// becomes a]]b, so [a]]b] names the login a]b. Null gives an empty string, which produces
        /// [] in the statement.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name == null ? string.Empty : name.Replace("]", "]]");
        }
        /// <summary>
        /// Makes a value usable between single quotes by doubling each quote. Example: x'y becomes
        /// x''y, which SQL Server reads back as x'y. Null gives an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        /// <summary>
        /// Applies the per-table rights in item to the login typed in Txt_Sql_Login. It uses
        /// its own connection built from the given builder. Exceptions are not caught here; both
        /// callers catch them, show and log the message, and stop working through their list.
        /// </summary>
        private void RechteEinrichten(SqlConnectionStringBuilder builder, Bbs item)
        {
            // Uses a connection of its own, so the call does not depend on the state of the
            // caller's connections. It is opened, used for one batch and disposed.
            using (SqlConnection connection = new SqlConnection(connectionString: builder.ConnectionString))
            {
                if (connection.State.ToString() == "Closed") { connection.Open(); }
                // The login comes from the text box and not from item.Sql_Login; during a save
                // both hold the same text. The name is bracket-escaped once and reused in every
                // line.
                string login = EscapeIdentifier(Txt_Sql_Login.Text);
                // All rights go out as one batch, one statement per table, each ending in ";\n".
                // A true flag produces GRANT and a false flag produces DENY of SELECT, INSERT,
                // UPDATE and DELETE (Protocol, which runs write into: SELECT only), so every call
                // rewrites the whole set. A later call with fewer flags therefore takes rights
                // away. Example: with BilanzGuv false and login "a]b" the line reads "DENY SELECT,
                // INSERT, UPDATE, DELETE ON dbo.BilanzGuv TO [a]]b];". A GRANT and a DENY of the
                // same permission replace each other, so the rights granted on WkBBS when the user
                // was created are cancelled here when the WkBBS flag is false. For a login in
                // sysadmin the DENY lines have no effect, because sysadmin bypasses permission
                // checks. The table names here must exist in the database; if one does not, the
                // command throws and the exception reaches the caller.
                string cmdForDatabaseRole =
                    "\n"
                    + (item.AusgeziffertePostenDebitoren ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenDebitoren TO [" + login + "];\n"
                    + (item.AusgeziffertePostenKreditoren ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenKreditoren TO [" + login + "];\n"
                    + (item.BilanzGuv ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.BilanzGuv TO [" + login + "];\n"
                    + (item.FreieFelderMandant ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderMandant TO [" + login + "];\n"
                    + (item.FreieFelderStamm ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderStamm TO [" + login + "];\n"
                    + (item.KanzLeistungen ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.KanzLeistungen TO [" + login + "];\n"
                    + (item.KanzMitarbeiter ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.KanzMitarbeiter TO [" + login + "];\n"
                    + (item.KanzRechnungsausgangsbuch ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungsausgangsbuch TO [" + login + "];\n"
                    + (item.KanzRechnungspositionen ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungspositionen TO [" + login + "];\n"
                    + (item.KanzVorgaenge ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.KanzVorgaenge TO [" + login + "];\n"
                    + (item.KontenblattDebitoren ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattDebitoren TO [" + login + "];\n"
                    + (item.KontenblattKreditoren ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattKreditoren TO [" + login + "];\n"
                    + (item.KontenblattSachkonten ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattSachkonten TO [" + login + "];\n"
                    + (item.Kost1Bewegung ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Bewegung TO [" + login + "];\n"
                    + (item.Kost1Plan ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Plan TO [" + login + "];\n"
                    + (item.Kost2Bewegung ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Bewegung TO [" + login + "];\n"
                    + (item.Kost2Plan ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Plan TO [" + login + "];\n"
                    + (item.LohnBewegungen ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.LohnBewegungen TO [" + login + "];\n"
                    + (item.LohnKonten ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKonten TO [" + login + "];\n"
                    + (item.LohnKrankenkassen ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKrankenkassen TO [" + login + "];\n"
                    + (item.LohnLohnarten ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.LohnLohnarten TO [" + login + "];\n"
                    + (item.LohnStatus ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.LohnStatus TO [" + login + "];\n"
                    + (item.OffenePostenDebitoren ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenDebitoren TO [" + login + "];\n"
                    + (item.OffenePostenKreditoren ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenKreditoren TO [" + login + "];\n"
                    + (item.Protocol ? "GRANT" : "DENY") + " SELECT ON dbo.Protocol TO [" + login + "];\n"
                    + (item.SaldenDebitoren ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenDebitoren TO [" + login + "];\n"
                    + (item.SaldenKreditoren ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenKreditoren TO [" + login + "];\n"
                    + (item.SaldenSachkonten ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenSachkonten TO [" + login + "];\n"
                    + (item.StammDebitoren ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.StammDebitoren TO [" + login + "];\n"
                    + (item.StammKreditoren ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.StammKreditoren TO [" + login + "];\n"
                    + (item.StammKost1 ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost1 TO [" + login + "];\n"
                    + (item.StammKost2 ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost2 TO [" + login + "];\n"
                    + (item.StammMandant ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.StammMandant TO [" + login + "];\n"
                    + (item.StammPersonal ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.StammPersonal TO [" + login + "];\n"
                    + (item.StammSachkonten ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.StammSachkonten TO [" + login + "];\n"
                    + (item.StammUnterkonten ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.StammUnterkonten TO [" + login + "];\n"
                    + (item.SteuerSL ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.SteuerSL TO [" + login + "];\n"
                    + (item.Wirtschaftsjahre ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.Wirtschaftsjahre TO [" + login + "];\n"
                    + (item.WkBBS ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.WkBBS TO [" + login + "];\n"
                    + (item.WkDatenbank ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.WkDatenbank TO [" + login + "];\n"
                    + (item.Zahlungskonditionen ? "GRANT" : "DENY") + " SELECT, INSERT, UPDATE, DELETE ON dbo.Zahlungskonditionen TO [" + login + "];\n"
                    ;
                // The whole batch is sent in one ExecuteNonQuery call, and the command is disposed
                // afterwards.
                using (SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection))
                {
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Sets SELECT on the KOrg tables for the login in Txt_Sql_Login, driven by the four Kanz
        /// flags whose check boxes the constructor relabelled. It opens its own connection from the
        /// given builder and sends one batch of five statements.
        /// </summary>
        private void RechteAKTE(SqlConnectionStringBuilder builder, Bbs item)
        {
            // The catch only rethrows with throw;, which keeps the original stack trace, so every
            // exception reaches the caller unchanged.
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString: builder.ConnectionString))
                {
                    if (connection.State.ToString() == "Closed") { connection.Open(); }
                    // Same escaping as in RechteEinrichten: every ] in the login is doubled before
                    // it goes between brackets.
                    string login = EscapeIdentifier(Txt_Sql_Login.Text);
                    // KanzMitarbeiter drives two tables, KOrgMandant and
                    // KOrgMandantZustaendigkeit; KanzLeistungen drives KOrgLeistung,
                    // KanzRechnungspositionen drives KOrgRechnung, and KanzRechnungsausgangsbuch
                    // drives KOrgAuftrag. Only SELECT is granted or denied. Example: with
                    // KanzLeistungen false and login u1, the third line reads DENY SELECT ON
                    // dbo.KOrgLeistung TO  [u1]; the server ignores the extra space.
                    string cmdForDatabaseRole =
                        "\n"
                        + (item.KanzMitarbeiter ? "GRANT" : "DENY") + " SELECT ON dbo.KOrgMandant TO ["   + login + "];\n"
                        + (item.KanzMitarbeiter ? "GRANT" : "DENY") + " SELECT ON dbo.KOrgMandantZustaendigkeit TO  [" + login + "];\n" 
                        + (item.KanzLeistungen ? "GRANT" : "DENY") + " SELECT ON dbo.KOrgLeistung TO  ["            + login + "];\n"
                        + (item.KanzRechnungspositionen ? "GRANT" : "DENY") + " SELECT ON dbo.KOrgRechnung TO  ["  + login + "];\n"
                        + (item.KanzRechnungsausgangsbuch ? "GRANT" : "DENY") + " SELECT ON dbo.KOrgAuftrag TO  [" + login + "];\n"
                        ;
                    // A DENY here overrides the SELECT the user gets from db_datareader, so a
                    // cleared box hides that table. A later call with the flag true replaces the
                    // DENY with a GRANT.
                    using (SqlCommand sqlCommand = new SqlCommand(cmdText: cmdForDatabaseRole, connection: connection))
                    {
                        sqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            
        }
    }
}
