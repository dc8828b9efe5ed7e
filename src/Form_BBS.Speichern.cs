using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using System.Data.SqlClient;

namespace TelroVo.DataCube
{
    public partial class Form_BBS : Form
    {
        /// <summary>
        /// Speichert das BBS
        /// </summary>
        protected virtual void Speichern_DatacubeUser()
        {
            // Saves the user shown in the form. On a new entry it creates the login and database
            // user, sets the server role, grants the base and write rights, records the entry in
            // WkBBS and then grants or denies reading and writing per area. On an edit it updates
            // the WkBBS row and does the same per area. Every failure path shows the error; most of
            // them return early, and nothing is rolled back.
            try
            {
                // Doubling "]" lets the name sit inside [ ] delimiters in every statement below;
                // for example, a]b is sent as [a]]b]. The raw text, without this doubling, is what
                // gets recorded in Sql_Login.
                string sqlLoginName = Txt_Sql_Login.Text.Replace("]", "]]");
                List<Bbs> bbsCollection = new List<Bbs>();
                if (NeuAnlage)
                {
                    // Runs before anything is built. When either field is flagged, the method
                    // returns without sending any statement.
                    if (CheckForInjection(Txt_Sql_Login.Text) || CheckForInjection(Txt_Sql_Password.Text))
                    {
                        return;
                    }

                    Bbs bbs = new Bbs();
                    bbs.Sql_Server = Lbl_SQL_Server2.Text;
                    bbs.Sql_Database = Lbl_SQL_Database2.Text;
                    // Stores the login name as typed, without the "]]" doubling used in the
                    // statements.
                    bbs.Sql_Login = Txt_Sql_Login.Text;
                    // The database user, named like the login; a grid click reads it back for
                    // DROP USER and the password dialog.
                    bbs.Sql_User = Txt_Sql_User.Text;
                    // A new GUID string becomes the row key. The edit path later matches on this
                    // value through Lbl_Userid.
                    bbs.Id = Guid.NewGuid().ToString();
                    // Created and changed times start equal for a new entry.
                    bbs.ErstelltAm = DateTime.Now;
                    bbs.GeaendertAm = bbs.ErstelltAm;
                    // With nothing selected, SelectedItem is null and this throws. The outer catch
                    // then shows the message and closes the form.
                    bbs.srvrolemember = cbx_Server_Role.SelectedItem.ToString();

                    // Only the "public" role, compared case-insensitively, takes the per-area
                    // checkboxes. Any other selected role records every area as readable, whatever
                    // the checkboxes show, and every area later gets GRANT SELECT.
                    if (String.Equals(bbs.srvrolemember, "public", StringComparison.OrdinalIgnoreCase))
                    {
                        bbs.AusgeziffertePostenDebitoren = Chk_AusgeziffertePostenDebitoren.Checked;
                        bbs.AusgeziffertePostenKreditoren = Chk_AusgeziffertePostenKreditoren.Checked;
                        bbs.BilanzGuv = Chk_BilanzGuv.Checked;
                        bbs.FreieFelderMandant = Chk_FreieFelderMandant.Checked;
                        bbs.FreieFelderStamm = Chk_FreieFelderStamm.Checked;


                        bbs.KanzLeistungen = Chk_KanzLeistungen.Checked;
                        bbs.KanzMitarbeiter = Chk_KanzMitarbeiter.Checked;
                        bbs.KanzRechnungsausgangsbuch = Chk_KanzRechnungsausgangsbuch.Checked;
                        bbs.KanzRechnungspositionen = Chk_KanzRechnungspositionen.Checked;

                        bbs.KanzVorgaenge = Chk_KanzVorgaenge.Checked;
                        // TaxElster is taken from its checkbox only in the developer edition;
                        // otherwise it keeps the value a new Bbs starts with.
                        if (Statics.IsDeveloperEdition)
                        {
                            bbs.TaxElster = Chk_Tax_Elster.Checked;
                        }
                        bbs.KontenblattDebitoren = Chk_KontenblattDebitoren.Checked;
                        bbs.KontenblattKreditoren = Chk_KontenblattKreditoren.Checked;
                        bbs.KontenblattSachkonten = Chk_KontenblattSachkonten.Checked;
                        bbs.Kost1Bewegung = Chk_Kost1Bewegung.Checked;
                        bbs.Kost1Plan = Chk_Kost1Plan.Checked;
                        bbs.Kost2Bewegung = Chk_Kost2Bewegung.Checked;

                        bbs.Kost2Plan = Chk_Kost2Plan.Checked;
                        bbs.LohnBewegungen = Chk_LohnBewegungen.Checked;
                        bbs.LohnKonten = Chk_LohnKonten.Checked;
                        bbs.LohnKrankenkassen = Chk_LohnKrankenkassen.Checked;
                        bbs.LohnLohnarten = Chk_LohnLohnarten.Checked;
                        bbs.LohnStatus = Chk_LohnStatus.Checked;
                        bbs.OffenePostenDebitoren = Chk_OffenePostenDebitoren.Checked;
                        bbs.OffenePostenKreditoren = Chk_OffenePostenKreditoren.Checked;
                        bbs.Protocol = Chk_Protocol.Checked;
                        bbs.SaldenDebitoren = Chk_SaldenDebitoren.Checked;
                        bbs.SaldenKreditoren = Chk_SaldenKreditoren.Checked;

                        bbs.SaldenSachkonten = Chk_SaldenSachkonten.Checked;
                        bbs.StammDebitoren = Chk_StammDebitoren.Checked;
                        bbs.StammKost1 = Chk_StammKost1.Checked;
                        bbs.StammKost2 = Chk_StammKost2.Checked;
                        bbs.StammKreditoren = Chk_StammKreditoren.Checked;
                        bbs.StammMandant = Chk_StammMandant.Checked;
                        bbs.StammPersonal = Chk_StammPersonal.Checked;
                        bbs.StammSachkonten = Chk_StammSachkonten.Checked;
                        bbs.StammUnterkonten = Chk_StammUnterkonten.Checked;
                        bbs.SteuerSL = Chk_SteuerSL.Checked;
                        bbs.Wirtschaftsjahre = Chk_Wirtschaftsjahre.Checked;
                        bbs.WkBBS = chk_WkBBS.Checked;
                        bbs.WkDatenbank = Chk_WkDatenbank.Checked;

                        bbs.Zahlungskonditionen = Chk_Zahlungskonditionen.Checked;
                    }
                    else
                    {
                        // For any role other than "public", every area is recorded as readable and
                        // later gets GRANT SELECT.
                        bbs.AusgeziffertePostenDebitoren = true;
                        bbs.AusgeziffertePostenKreditoren = true;
                        bbs.BilanzGuv = true;
                        bbs.FreieFelderMandant = true;
                        bbs.FreieFelderStamm = true;

                        bbs.KanzLeistungen = true;
                        bbs.KanzMitarbeiter = true;
                        // TaxElster is set true in every edition here. Whether it reaches WkBBS
                        // depends on the edition check in the column mappings.
                        bbs.TaxElster = true;
                        bbs.KanzRechnungsausgangsbuch = true;
                        bbs.KanzRechnungspositionen = true;

                        bbs.KanzVorgaenge = true;
                        bbs.KontenblattDebitoren = true;
                        bbs.KontenblattKreditoren = true;
                        bbs.KontenblattSachkonten = true;
                        bbs.Kost1Bewegung = true;
                        bbs.Kost1Plan = true;
                        bbs.Kost2Bewegung = true;

                        bbs.Kost2Plan = true;
                        bbs.LohnBewegungen = true;
                        bbs.LohnKonten = true;
                        bbs.LohnKrankenkassen = true;
                        bbs.LohnLohnarten = true;
                        bbs.LohnStatus = true;
                        bbs.OffenePostenDebitoren = true;
                        bbs.OffenePostenKreditoren = true;
                        bbs.Protocol = true;
                        bbs.SaldenDebitoren = true;
                        bbs.SaldenKreditoren = true;

                        bbs.SaldenSachkonten = true;
                        bbs.StammDebitoren = true;
                        bbs.StammKost1 = true;
                        bbs.StammKost2 = true;
                        bbs.StammKreditoren = true;
                        bbs.StammMandant = true;
                        bbs.StammPersonal = true;
                        bbs.StammSachkonten = true;
                        bbs.StammUnterkonten = true;
                        bbs.SteuerSL = true;

                        bbs.WkBBS = true;
                        bbs.Wirtschaftsjahre = true;
                        bbs.WkDatenbank = true;

                        bbs.Zahlungskonditionen = true;
                    }

                    // The list holds exactly this one entry on the create path, so the count check
                    // below always passes.
                    bbsCollection.Add(bbs);

                    if (bbsCollection.Count > 0)
                    {
                        // Every statement below connects with UserSA and PasswordSA, so that
                        // account needs the rights to create logins and users, change role
                        // membership and grant or deny permissions.
                        SqlConnection connectionSQLServerCreateLogin =
                            new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA));

                        // CREATE USER next needs a login with this name on the server. With
                        // FromLogin set, that login is not created here and must already exist;
                        // otherwise the CREATE USER step shows its error and the method stops.
                        if (!FromLogin)
                        {
                            using (connectionSQLServerCreateLogin)
                            {
                                // Any error from CREATE LOGIN is dropped here. When a login with
                                // this name already exists, the run goes on and maps the new
                                // database user to that login.
                                try
                                {
                                    // Single quotes in the password are doubled for the string
                                    // literal; for example, O'k is sent as 'O''k'.
                                    // CHECK_POLICY=OFF makes the server accept the password
                                    // without applying the Windows password policy.
                                    string sqlCommandString = "CREATE LOGIN [" + sqlLoginName + "] WITH PASSWORD = '" + Txt_Sql_Password.Text.Replace("'", "''") + "', CHECK_POLICY=OFF";

                                    // A newly created connection is always closed, so this check
                                    // opens it every time.
                                    if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                    {
                                        connectionSQLServerCreateLogin.Open();
                                    }

                                    SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                    commandSQLServerCreateLogin.ExecuteNonQuery();
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        // Each step opens its own connection; the variable is reassigned to a
                        // fresh one because the previous connection was disposed at the end of its
                        // using block.
                        using (connectionSQLServerCreateLogin =
                            new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                        {
                            try
                            {
                                // Maps a database user with the same name as the login, in the
                                // database named in the connection string. Both names use the
                                // escaped form.
                                string sqlCommandString = "CREATE USER [" + sqlLoginName + "] FOR LOGIN [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                // Returning here skips the role, the grants and the WkBBS row. A
                                // login created just before remains on the server.
                                MessageBox.Show(ex.Message, "SQL-User");

                                return;
                            }
                        }

                        using (connectionSQLServerCreateLogin =
                                new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                        {
                            try
                            {
                                string sqlCommandString = String.Empty;

                                // The role statement is chosen by position in cbx_Server_Role,
                                // while bbs.srvrolemember records the item's text and the "public"
                                // test compares that text. Index 0 runs no statement and index 1
                                // adds sysadmin. Reordering or renaming the items has to keep
                                // these positions and the text test in step, or the recorded role
                                // and the applied role drift apart.
                                if (cbx_Server_Role.SelectedIndex == 0)
                                {
                                    sqlCommandString = String.Empty;

                                }
                                else if (cbx_Server_Role.SelectedIndex == 1)
                                {
                                    // Adds the login to the sysadmin fixed server role, which
                                    // gives it full control of the whole server.
                                    sqlCommandString = "EXEC sp_addsrvrolemember [" + sqlLoginName + "],'sysadmin'";

                                }
                                else
                                {
                                    sqlCommandString = "EXEC sp_addsrvrolemember [" + sqlLoginName + "],'" + bbs.srvrolemember.Replace("'", "''") + "'";
                                }

                                // Index 0 leaves the statement empty, so no server role is added.
                                if (!String.IsNullOrEmpty(sqlCommandString))
                                {

                                    if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                    {
                                        connectionSQLServerCreateLogin.Open();
                                    }
                                    SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                    commandSQLServerCreateLogin.ExecuteNonQuery();
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "addsrvrolemember");

                                return;
                            }
                        }

                        using (connectionSQLServerCreateLogin =
                        new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                        {
                            string tablename = String.Empty;

                            try
                            {
                                // db_datareader gives this user SELECT on every table in the
                                // database. From here on an area stays readable unless it is
                                // explicitly denied, so the per-area switches further down
                                // restrict reading through DENY SELECT. SQL Server lets a DENY
                                // override any GRANT, including one that comes from a role
                                // membership. USE switches the session to the configured database
                                // before the role change.
                                string sqlCommandString =
                                $"USE {database} ALTER ROLE db_datareader ADD MEMBER [{sqlLoginName}]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "SQL-User");

                                return;
                            }

                            try
                            {
                                // Gives the user read access to the catalog views in the sys
                                // schema of this database.
                                string sqlCommandString = "GRANT select on schema:: sys to [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT select on schema");

                                return;
                            }


                            try
                            {
                                // EXECUTE granted at database scope covers every procedure and
                                // function in the database, in all schemas.
                                string sqlCommandString =
                                    "GRANT EXECUTE TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT EXECUTE TO");

                                return;
                            }

                            // Every new user gets INSERT, UPDATE and DELETE on each area table
                            // here; further down the areas whose box is cleared are denied them
                            // along with SELECT, except Protocol, which the user's runs write into
                            // whatever the box says. tablename is assigned outside each try so the catch
                            // can put the failing table in the caption. A failure returns, and the
                            // grants made before it stay.
                            tablename = "AusgeziffertePostenDebitoren";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "AusgeziffertePostenKreditoren";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "BilanzGuv";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }


                            tablename = "FreieFelderMandant";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "FreieFelderStamm";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "KanzLeistungen";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "KanzMitarbeiter";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "KanzRechnungsausgangsbuch";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "KanzRechnungspositionen";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "KanzVorgaenge";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "KontenblattDebitoren";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "KontenblattKreditoren";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "KontenblattSachkonten";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "Kost1Bewegung";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "Kost1Plan";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "Kost2Bewegung";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "Kost2Plan";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "LohnBewegungen";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "LohnKonten";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }


                            tablename = "LohnKrankenkassen";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "LohnLohnarten";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "LohnStatus";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "OffenePostenDebitoren";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "OffenePostenKreditoren";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "Protocol";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "SaldenDebitoren";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "SaldenKreditoren";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "SaldenSachkonten";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "StammMandant";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "StammDebitoren";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "StammKreditoren";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "StammSachkonten";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "StammUnterkonten";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "StammKost1";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "StammKost2";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "StammPersonal";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "SteuerSL";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "Wirtschaftsjahre";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            // Unlike the other area tables, WkBBS also gets SELECT here. This is
                            // on top of what db_datareader already gives.
                            tablename = "WkBBS";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }

                            tablename = "WkDatenbank";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);
                                return;
                            }

                            tablename = "Zahlungskonditionen";
                            try
                            {
                                string sqlCommandString =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + tablename + " TO [" + sqlLoginName + "]";

                                if (connectionSQLServerCreateLogin.State == System.Data.ConnectionState.Closed)
                                {
                                    connectionSQLServerCreateLogin.Open();
                                }
                                SqlCommand commandSQLServerCreateLogin = new SqlCommand(sqlCommandString, connectionSQLServerCreateLogin);
                                commandSQLServerCreateLogin.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + tablename);

                                return;
                            }
                        }

                        // Reached only when login, user, role and every write grant succeeded,
                        // because each earlier failure returns. A WkBBS row therefore exists only
                        // for users that got this far. A failure here leaves the login, user and
                        // grants on the server with no row recording them.
                        using (SqlConnection connectionSQLServerInsertRights =
                            new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                        {
                            try
                            {

                                // The connection is freshly created, so it is opened here every
                                // time.
                                if (connectionSQLServerInsertRights.State != System.Data.ConnectionState.Open)
                                {
                                    connectionSQLServerInsertRights.Open();
                                }

                                using (SqlBulkCopy bulkInsertWkBBS = new SqlBulkCopy(connectionSQLServerInsertRights))
                                {
                                    bulkInsertWkBBS.DestinationTableName = "WkBBS";
                                    // 0 removes the time limit, so this call waits until the
                                    // server finishes the insert.
                                    bulkInsertWkBBS.BulkCopyTimeout = 0;
                                    bulkInsertWkBBS.ColumnMappings.Add("Sql_Server", "Sql_Server");
                                    bulkInsertWkBBS.ColumnMappings.Add("Sql_Database", "Sql_Database");
                                    bulkInsertWkBBS.ColumnMappings.Add("Sql_Login", "Sql_Login");
                                    bulkInsertWkBBS.ColumnMappings.Add("Id", "Id");
                                    bulkInsertWkBBS.ColumnMappings.Add("ErstelltAm", "ErstelltAm");
                                    bulkInsertWkBBS.ColumnMappings.Add("GeaendertAm", "GeaendertAm");
                                    bulkInsertWkBBS.ColumnMappings.Add("Sql_User", "Sql_User");
                                    bulkInsertWkBBS.ColumnMappings.Add("srvrolemember", "srvrolemember");

                                    bulkInsertWkBBS.ColumnMappings.Add("AusgeziffertePostenDebitoren", "AusgeziffertePostenDebitoren");
                                    bulkInsertWkBBS.ColumnMappings.Add("AusgeziffertePostenKreditoren", "AusgeziffertePostenKreditoren");
                                    bulkInsertWkBBS.ColumnMappings.Add("BilanzGuv", "BilanzGuv");
                                    bulkInsertWkBBS.ColumnMappings.Add("FreieFelderMandant", "FreieFelderMandant");
                                    bulkInsertWkBBS.ColumnMappings.Add("FreieFelderStamm", "FreieFelderStamm");


                                    bulkInsertWkBBS.ColumnMappings.Add("KanzLeistungen", "KanzLeistungen");
                                    bulkInsertWkBBS.ColumnMappings.Add("KanzMitarbeiter", "KanzMitarbeiter");
                                    // The TaxElster column receives a value only in the developer
                                    // edition. In other editions this insert leaves that column to
                                    // the table's default, even though the non-public branch set
                                    // TaxElster to true.
                                    if (Statics.IsDeveloperEdition)
                                    {
                                        bulkInsertWkBBS.ColumnMappings.Add("TaxElster", "TaxElster");
                                    }
                                    bulkInsertWkBBS.ColumnMappings.Add("KanzRechnungsausgangsbuch", "KanzRechnungsausgangsbuch");
                                    bulkInsertWkBBS.ColumnMappings.Add("KanzRechnungspositionen", "KanzRechnungspositionen");

                                    bulkInsertWkBBS.ColumnMappings.Add("KanzVorgaenge", "KanzVorgaenge");
                                    bulkInsertWkBBS.ColumnMappings.Add("KontenblattDebitoren", "KontenblattDebitoren");
                                    bulkInsertWkBBS.ColumnMappings.Add("KontenblattKreditoren", "KontenblattKreditoren");
                                    bulkInsertWkBBS.ColumnMappings.Add("KontenblattSachkonten", "KontenblattSachkonten");
                                    bulkInsertWkBBS.ColumnMappings.Add("Kost1Bewegung", "Kost1Bewegung");
                                    bulkInsertWkBBS.ColumnMappings.Add("Kost1Plan", "Kost1Plan");
                                    bulkInsertWkBBS.ColumnMappings.Add("Kost2Bewegung", "Kost2Bewegung");

                                    bulkInsertWkBBS.ColumnMappings.Add("Kost2Plan", "Kost2Plan");
                                    bulkInsertWkBBS.ColumnMappings.Add("LohnBewegungen", "LohnBewegungen");
                                    bulkInsertWkBBS.ColumnMappings.Add("LohnKonten", "LohnKonten");
                                    bulkInsertWkBBS.ColumnMappings.Add("LohnKrankenkassen", "LohnKrankenkassen");
                                    bulkInsertWkBBS.ColumnMappings.Add("LohnLohnarten", "LohnLohnarten");
                                    bulkInsertWkBBS.ColumnMappings.Add("LohnStatus", "LohnStatus");
                                    bulkInsertWkBBS.ColumnMappings.Add("OffenePostenDebitoren", "OffenePostenDebitoren");
                                    bulkInsertWkBBS.ColumnMappings.Add("OffenePostenKreditoren", "OffenePostenKreditoren");
                                    bulkInsertWkBBS.ColumnMappings.Add("Protocol", "Protocol");
                                    bulkInsertWkBBS.ColumnMappings.Add("SaldenDebitoren", "SaldenDebitoren");
                                    bulkInsertWkBBS.ColumnMappings.Add("SaldenKreditoren", "SaldenKreditoren");

                                    bulkInsertWkBBS.ColumnMappings.Add("SaldenSachkonten", "SaldenSachkonten");
                                    bulkInsertWkBBS.ColumnMappings.Add("StammDebitoren", "StammDebitoren");
                                    bulkInsertWkBBS.ColumnMappings.Add("StammKost1", "StammKost1");
                                    bulkInsertWkBBS.ColumnMappings.Add("StammKost2", "StammKost2");
                                    bulkInsertWkBBS.ColumnMappings.Add("StammKreditoren", "StammKreditoren");
                                    bulkInsertWkBBS.ColumnMappings.Add("StammMandant", "StammMandant");
                                    bulkInsertWkBBS.ColumnMappings.Add("StammPersonal", "StammPersonal");
                                    bulkInsertWkBBS.ColumnMappings.Add("StammSachkonten", "StammSachkonten");
                                    bulkInsertWkBBS.ColumnMappings.Add("StammUnterkonten", "StammUnterkonten");
                                    bulkInsertWkBBS.ColumnMappings.Add("SteuerSL", "SteuerSL");

                                    bulkInsertWkBBS.ColumnMappings.Add("Wirtschaftsjahre", "Wirtschaftsjahre");
                                    bulkInsertWkBBS.ColumnMappings.Add("WkBBS", "WkBBS");
                                    bulkInsertWkBBS.ColumnMappings.Add("WkDatenbank", "WkDatenbank");
                                    bulkInsertWkBBS.ColumnMappings.Add("Zahlungskonditionen", "Zahlungskonditionen");

                                    DataTable dataTable = new DataTable(typeof(Bbs).Name);
                                    // The same property array drives both the column creation and
                                    // the value copy. Column i therefore always holds the value of
                                    // property i, even though reflection returns properties in no
                                    // guaranteed order. Every public instance property of Bbs
                                    // becomes a column, and a ColumnMappings source name that
                                    // matches none of them makes WriteToServer throw.
                                    PropertyInfo[] propertyInfoCopyObjectWkBBSToTable =
                                        typeof(Bbs).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                                    foreach (PropertyInfo propertyInfo in propertyInfoCopyObjectWkBBSToTable)
                                    {
                                        // Columns are added without a type, so they are string
                                        // columns. Each value is turned into text when the row is
                                        // added; for example, true becomes "True". That text must
                                        // be convertible to the type of the destination column
                                        // during the copy.
                                        dataTable.Columns.Add(propertyInfo.Name);
                                    }
                                    foreach (Bbs bbsRow in bbsCollection)
                                    {
                                        object[] values = new object[propertyInfoCopyObjectWkBBSToTable.Length];
                                        for (int i = 0; i < propertyInfoCopyObjectWkBBSToTable.Length; i++)
                                        {
                                            // Reads the properties in the same order the columns
                                            // were created, so each value lands in its matching
                                            // column.
                                            values[i] = propertyInfoCopyObjectWkBBSToTable[i].GetValue(bbsRow, null);
                                        }
                                        dataTable.Rows.Add(values);
                                    }

                                    // Writes the single collected row into WkBBS.
                                    bulkInsertWkBBS.WriteToServer(dataTable);
                                    // The table was only needed for this one copy, so it is
                                    // cleared and released right after the write.
                                    dataTable.Clear();
                                    dataTable.Dispose();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Returning here skips the per-area rights and the form reset. The
                                // login, user and write grants created above stay on the server.
                                MessageBox.Show(ex.Message, "Insert_BBS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ErrorLogger.Log("Fehler Insert_BBS: ", ex);
                                return;
                            }
                        }

                        foreach (Bbs bbsEntry in bbsCollection)
                        {
                            try
                            {

                                // Each area gets either GRANT or DENY of SELECT, INSERT, UPDATE and
                                // DELETE (Protocol: SELECT only) on the dbo table named like the Bbs
                                // property, each on a fresh connection. A
                                // GRANT on the same permission replaces an existing DENY and the
                                // reverse, so running this again with other flags flips the state.
                                // The first statement that throws ends the loop; statements run
                                // before it stay in effect on the server.
                                if (bbsEntry.AusgeziffertePostenDebitoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightAusgeziffertePostenDebitoren =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightAusgeziffertePostenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightAusgeziffertePostenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightAusgeziffertePostenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightAusgeziffertePostenDebitoren);

                                        commandSQLServerSetRightAusgeziffertePostenDebitoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.AusgeziffertePostenDebitoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightAusgeziffertePostenDebitoren =
                                         new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightAusgeziffertePostenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightAusgeziffertePostenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightAusgeziffertePostenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightAusgeziffertePostenDebitoren);

                                        commandSQLServerSetRightAusgeziffertePostenDebitoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.AusgeziffertePostenKreditoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightAusgeziffertePostenKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightAusgeziffertePostenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightAusgeziffertePostenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightAusgeziffertePostenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightAusgeziffertePostenKreditoren);

                                        commandSQLServerSetRightAusgeziffertePostenKreditoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.AusgeziffertePostenKreditoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightAusgeziffertePostenKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightAusgeziffertePostenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightAusgeziffertePostenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightAusgeziffertePostenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightAusgeziffertePostenKreditoren);

                                        commandSQLServerSetRightAusgeziffertePostenKreditoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.BilanzGuv == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightBilanzGuv =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.BilanzGuv TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightBilanzGuv.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightBilanzGuv.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightBilanzGuv =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightBilanzGuv);

                                        commandSQLServerSetRightBilanzGuv.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.BilanzGuv == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightBilanzGuv =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.BilanzGuv TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightBilanzGuv.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightBilanzGuv.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightBilanzGuv =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightBilanzGuv);

                                        commandSQLServerSetRightBilanzGuv.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.FreieFelderMandant == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightFreieFelderMandant =
                                                         new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderMandant TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightFreieFelderMandant.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightFreieFelderMandant.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightFreieFelderMandant = new SqlCommand(sqlCommandString, connectionSQLServerSetRightFreieFelderMandant);

                                        commandSQLServerSetRightFreieFelderMandant.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.FreieFelderMandant == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightFreieFelderMandant =
                                                         new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderMandant TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightFreieFelderMandant.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightFreieFelderMandant.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightFreieFelderMandant = new SqlCommand(sqlCommandString, connectionSQLServerSetRightFreieFelderMandant);

                                        commandSQLServerSetRightFreieFelderMandant.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.FreieFelderStamm == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightFreieFelderStamm =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderStamm TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightFreieFelderStamm.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightFreieFelderStamm.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightFreieFelderStamm = new SqlCommand(sqlCommandString, connectionSQLServerSetRightFreieFelderStamm);

                                        commandSQLServerSetRightFreieFelderStamm.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.FreieFelderStamm == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightFreieFelderStamm =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderStamm TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightFreieFelderStamm.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightFreieFelderStamm.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightFreieFelderStamm = new SqlCommand(sqlCommandString, connectionSQLServerSetRightFreieFelderStamm);

                                        commandSQLServerSetRightFreieFelderStamm.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KanzLeistungen == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzLeistungen =
                                                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzLeistungen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzLeistungen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzLeistungen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzLeistungen = new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzLeistungen);

                                        commandSQLServerSetRightKanzLeistungen.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KanzLeistungen == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzLeistungen =
                                                                      new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzLeistungen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzLeistungen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzLeistungen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzLeistungen = new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzLeistungen);

                                        commandSQLServerSetRightKanzLeistungen.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KanzMitarbeiter == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzMitarbeiter =
                                                         new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzMitarbeiter TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzMitarbeiter.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzMitarbeiter.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzMitarbeiter = new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzMitarbeiter);

                                        commandSQLServerSetRightKanzMitarbeiter.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KanzMitarbeiter == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzMitarbeiter =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzMitarbeiter TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzMitarbeiter.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzMitarbeiter.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzMitarbeiter = new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzMitarbeiter);

                                        commandSQLServerSetRightKanzMitarbeiter.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KanzRechnungsausgangsbuch == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzRechnungsausgangsbuch =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungsausgangsbuch TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzRechnungsausgangsbuch.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzRechnungsausgangsbuch.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzRechnungsausgangsbuch =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzRechnungsausgangsbuch);

                                        commandSQLServerSetRightKanzRechnungsausgangsbuch.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KanzRechnungsausgangsbuch == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzRechnungsausgangsbuch =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungsausgangsbuch TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzRechnungsausgangsbuch.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzRechnungsausgangsbuch.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzRechnungsausgangsbuch =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzRechnungsausgangsbuch);

                                        commandSQLServerSetRightKanzRechnungsausgangsbuch.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KanzRechnungspositionen == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzRechnungspositionen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungspositionen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzRechnungspositionen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzRechnungspositionen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzRechnungspositionen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzRechnungspositionen);

                                        commandSQLServerSetRightKanzRechnungspositionen.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KanzRechnungspositionen == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzRechnungspositionen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungspositionen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzRechnungspositionen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzRechnungspositionen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzRechnungspositionen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzRechnungspositionen);

                                        commandSQLServerSetRightKanzRechnungspositionen.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KanzVorgaenge == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzVorgaenge =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzVorgaenge TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzVorgaenge.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzVorgaenge.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzVorgaenge =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzVorgaenge);

                                        commandSQLServerSetRightKanzVorgaenge.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KanzVorgaenge == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzVorgaenge =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzVorgaenge TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzVorgaenge.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzVorgaenge.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzVorgaenge =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzVorgaenge);

                                        commandSQLServerSetRightKanzVorgaenge.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KontenblattDebitoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattDebitoren =
                                         new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattDebitoren);

                                        commandSQLServerSetRightKontenblattDebitoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KontenblattDebitoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattDebitoren =
                                         new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattDebitoren);

                                        commandSQLServerSetRightKontenblattDebitoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KontenblattKreditoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattKreditoren);

                                        commandSQLServerSetRightKontenblattKreditoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KontenblattKreditoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattKreditoren);

                                        commandSQLServerSetRightKontenblattKreditoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KontenblattSachkonten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattSachkonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattSachkonten);

                                        commandSQLServerSetRightKontenblattSachkonten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KontenblattSachkonten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattSachkonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattSachkonten);

                                        commandSQLServerSetRightKontenblattSachkonten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Kost1Bewegung == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost1Bewegung =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Bewegung TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost1Bewegung.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost1Bewegung.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost1Bewegung =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost1Bewegung);

                                        commandSQLServerSetRightKost1Bewegung.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Kost1Bewegung == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost1Bewegung =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Bewegung TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost1Bewegung.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost1Bewegung.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost1Bewegung =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost1Bewegung);

                                        commandSQLServerSetRightKost1Bewegung.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Kost1Plan == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost1Plan =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Plan TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost1Plan.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost1Plan.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost1Plan =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost1Plan);

                                        commandSQLServerSetRightKost1Plan.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Kost1Plan == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost1Plan =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Plan TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost1Plan.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost1Plan.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost1Plan =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost1Plan);

                                        commandSQLServerSetRightKost1Plan.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Kost2Bewegung == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost2Bewegung =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Bewegung TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost2Bewegung.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost2Bewegung.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost2Bewegung =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost2Bewegung);

                                        commandSQLServerSetRightKost2Bewegung.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Kost2Bewegung == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost2Bewegung =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Bewegung TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost2Bewegung.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost2Bewegung.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost2Bewegung =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost2Bewegung);

                                        commandSQLServerSetRightKost2Bewegung.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Kost2Plan == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost2Plan =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Plan TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost2Plan.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost2Plan.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost2Plan =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost2Plan);

                                        commandSQLServerSetRightKost2Plan.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Kost2Plan == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost2Plan =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Plan TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost2Plan.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost2Plan.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost2Plan =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost2Plan);

                                        commandSQLServerSetRightKost2Plan.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.LohnBewegungen == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnBewegungen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnBewegungen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnBewegungen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnBewegungen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnBewegungen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnBewegungen);

                                        commandSQLServerSetRightLohnBewegungen.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.LohnBewegungen == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnBewegungen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnBewegungen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnBewegungen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnBewegungen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnBewegungen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnBewegungen);

                                        commandSQLServerSetRightLohnBewegungen.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.LohnKonten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnKonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnKonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnKonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnKonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnKonten);

                                        commandSQLServerSetRightLohnKonten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.LohnKonten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnKonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnKonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnKonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnKonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnKonten);

                                        commandSQLServerSetRightLohnKonten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.LohnKrankenkassen == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnKrankenkassen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKrankenkassen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnKrankenkassen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnKrankenkassen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnKrankenkassen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnKrankenkassen);

                                        commandSQLServerSetRightLohnKrankenkassen.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.LohnKrankenkassen == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnKrankenkassen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKrankenkassen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnKrankenkassen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnKrankenkassen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnKrankenkassen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnKrankenkassen);

                                        commandSQLServerSetRightLohnKrankenkassen.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.LohnLohnarten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnLohnarten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnLohnarten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnLohnarten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnLohnarten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnLohnarten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnLohnarten);

                                        commandSQLServerSetRightLohnLohnarten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.LohnLohnarten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnLohnarten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnLohnarten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnLohnarten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnLohnarten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnLohnarten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnLohnarten);

                                        commandSQLServerSetRightLohnLohnarten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.LohnStatus == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnStatus =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnStatus TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnStatus.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnStatus.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnStatus =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnStatus);

                                        commandSQLServerSetRightLohnStatus.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.LohnStatus == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnStatus =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnStatus TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnStatus.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnStatus.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnStatus =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnStatus);

                                        commandSQLServerSetRightLohnStatus.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.OffenePostenDebitoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightOffenePostenDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightOffenePostenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightOffenePostenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightOffenePostenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightOffenePostenDebitoren);

                                        commandSQLServerSetRightOffenePostenDebitoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.OffenePostenDebitoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightOffenePostenDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightOffenePostenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightOffenePostenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightOffenePostenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightOffenePostenDebitoren);

                                        commandSQLServerSetRightOffenePostenDebitoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.OffenePostenKreditoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightOffenePostenKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightOffenePostenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightOffenePostenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightOffenePostenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightOffenePostenKreditoren);

                                        commandSQLServerSetRightOffenePostenKreditoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.OffenePostenKreditoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightOffenePostenKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightOffenePostenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightOffenePostenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightOffenePostenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightOffenePostenKreditoren);

                                        commandSQLServerSetRightOffenePostenKreditoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Protocol == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightProtocol =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT ON dbo.Protocol TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightProtocol.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightProtocol.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightProtocol =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightProtocol);

                                        commandSQLServerSetRightProtocol.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Protocol == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightProtocol =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT ON dbo.Protocol TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightProtocol.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightProtocol.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightProtocol =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightProtocol);

                                        commandSQLServerSetRightProtocol.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.SaldenDebitoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenDebitoren);

                                        commandSQLServerSetRightSaldenDebitoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.SaldenDebitoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenDebitoren);

                                        commandSQLServerSetRightSaldenDebitoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.SaldenKreditoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenKreditoren);

                                        commandSQLServerSetRightSaldenKreditoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.SaldenKreditoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenKreditoren);

                                        commandSQLServerSetRightSaldenKreditoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.SaldenSachkonten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenSachkonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenSachkonten);

                                        commandSQLServerSetRightSaldenSachkonten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.SaldenSachkonten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenSachkonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenSachkonten);

                                        commandSQLServerSetRightSaldenSachkonten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammDebitoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammDebitoren);

                                        commandSQLServerSetRightStammDebitoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammDebitoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammDebitoren);

                                        commandSQLServerSetRightStammDebitoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammKost1 == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKost1 =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost1 TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKost1.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKost1.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKost1 =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKost1);

                                        commandSQLServerSetRightStammKost1.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammKost1 == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKost1 =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost1 TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKost1.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKost1.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKost1 =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKost1);

                                        commandSQLServerSetRightStammKost1.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammKost2 == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKost2 =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost2 TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKost2.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKost2.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKost2 =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKost2);

                                        commandSQLServerSetRightStammKost2.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammKost2 == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKost2 =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost2 TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKost2.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKost2.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKost2 =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKost2);

                                        commandSQLServerSetRightStammKost2.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammKreditoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKreditoren =
                                        new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKreditoren);

                                        commandSQLServerSetRightStammKreditoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammKreditoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKreditoren =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKreditoren);

                                        commandSQLServerSetRightStammKreditoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammMandant == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammMandant =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammMandant TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammMandant.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammMandant.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammMandant = new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammMandant);

                                        commandSQLServerSetRightStammMandant.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammMandant == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammMandant =
                                                                                 new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammMandant TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammMandant.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammMandant.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammMandant = new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammMandant);

                                        commandSQLServerSetRightStammMandant.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammPersonal == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammPersonal =
                                      new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammPersonal TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammPersonal.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammPersonal.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammPersonal =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammPersonal);

                                        commandSQLServerSetRightStammPersonal.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammPersonal == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammPersonal =
                                      new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammPersonal TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammPersonal.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammPersonal.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammPersonal =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammPersonal);

                                        commandSQLServerSetRightStammPersonal.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammSachkonten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammSachkonten =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammSachkonten);

                                        commandSQLServerSetRightStammSachkonten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammSachkonten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammSachkonten =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammSachkonten);

                                        commandSQLServerSetRightStammSachkonten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammUnterkonten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammUnterkonten =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammUnterkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammUnterkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammUnterkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammUnterkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammUnterkonten);

                                        commandSQLServerSetRightStammUnterkonten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammUnterkonten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammUnterkonten =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammUnterkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammUnterkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammUnterkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammUnterkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammUnterkonten);

                                        commandSQLServerSetRightStammUnterkonten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.SteuerSL == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSteuerSL =
                                      new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SteuerSL TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSteuerSL.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSteuerSL.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSteuerSL =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSteuerSL);

                                        commandSQLServerSetRightSteuerSL.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.SteuerSL == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSteuerSL =
                                      new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SteuerSL TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSteuerSL.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSteuerSL.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSteuerSL =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSteuerSL);

                                        commandSQLServerSetRightSteuerSL.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Wirtschaftsjahre == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWirtschaftsjahre =
                                           new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Wirtschaftsjahre TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWirtschaftsjahre.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWirtschaftsjahre.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWirtschaftsjahre =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWirtschaftsjahre);

                                        commandSQLServerSetRightWirtschaftsjahre.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Wirtschaftsjahre == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWirtschaftsjahre =
                                            new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Wirtschaftsjahre TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWirtschaftsjahre.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWirtschaftsjahre.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWirtschaftsjahre =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWirtschaftsjahre);

                                        commandSQLServerSetRightWirtschaftsjahre.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.WkBBS == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWkBBS =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.WkBBS TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWkBBS.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWkBBS.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWkBBS =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWkBBS);

                                        commandSQLServerSetRightWkBBS.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.WkBBS == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWkBBS =
                                   new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        // With WkBBS unchecked, only writes are denied. The SELECT
                                        // on WkBBS granted earlier in this method and the
                                        // db_datareader membership remain, so the user can still
                                        // read the table.
                                        string sqlCommandString =
                                            "DENY INSERT, UPDATE, DELETE ON dbo.WkBBS TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWkBBS.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWkBBS.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWkBBS =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWkBBS);

                                        commandSQLServerSetRightWkBBS.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.WkDatenbank == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWkDatenbank =
                                          new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.WkDatenbank TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWkDatenbank.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWkDatenbank.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWkDatenbank =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWkDatenbank);

                                        commandSQLServerSetRightWkDatenbank.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.WkDatenbank == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWkDatenbank =
                                             new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.WkDatenbank TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWkDatenbank.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWkDatenbank.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWkDatenbank =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWkDatenbank);

                                        commandSQLServerSetRightWkDatenbank.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Zahlungskonditionen == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightZahlungskonditionen =
                                   new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Zahlungskonditionen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightZahlungskonditionen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightZahlungskonditionen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightZahlungskonditionen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightZahlungskonditionen);

                                        commandSQLServerSetRightZahlungskonditionen.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Zahlungskonditionen == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightZahlungskonditionen =
                                               new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Zahlungskonditionen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightZahlungskonditionen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightZahlungskonditionen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightZahlungskonditionen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightZahlungskonditionen);

                                        commandSQLServerSetRightZahlungskonditionen.ExecuteNonQuery();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Rechte im SQL-Server setzen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ErrorLogger.Log("Fehler Rechte im SQL-Server setzen: ", ex);
                                bbsCollection.Clear();
                                // break leaves only the loop, not the method. The list is cleared
                                // again after the loop, and the form reset and InitializeForm
                                // still run, so the user sees this error box and then an emptied
                                // form. Rights set before the failing statement remain on the
                                // server.
                                break;
                            }
                        }

                        // Clearing leaves the list empty whether the loop finished or broke out
                        // after an error.
                        bbsCollection.Clear();
                    }
                }
                else if (!NeuAnlage)
                {
                    // Edit path: no login, user or server role is touched here. Only the WkBBS row
                    // is updated and the per-area rights are granted or denied again.
                    bbsCollection = new List<Bbs>();
                    Bbs bbs = new Bbs();
                    bbs.Sql_Server = Lbl_SQL_Server2.Text;
                    bbs.Sql_Database = Lbl_SQL_Database2.Text;
                    bbs.Sql_Login = Txt_Sql_Login.Text;
                    // The update's WHERE clause matches on this Id, taken from the label rather
                    // than generated.
                    bbs.Id = Lbl_Userid.Text;
                    // ErstelltAm is left unset because the update below does not write it.
                    bbs.GeaendertAm = DateTime.Now;
                    // The role is read into the object, but neither the update nor any statement
                    // in this path changes the server role.
                    bbs.srvrolemember = cbx_Server_Role.SelectedItem.ToString();

                    // Here the checkboxes are taken as they stand for every server role. On
                    // creation, any role other than "public" had every area forced to true
                    // instead.
                    bbs.AusgeziffertePostenDebitoren = Chk_AusgeziffertePostenDebitoren.Checked;
                    bbs.AusgeziffertePostenKreditoren = Chk_AusgeziffertePostenKreditoren.Checked;
                    bbs.BilanzGuv = Chk_BilanzGuv.Checked;
                    bbs.FreieFelderMandant = Chk_FreieFelderMandant.Checked;
                    bbs.FreieFelderStamm = Chk_FreieFelderStamm.Checked;

                    bbs.KanzLeistungen = Chk_KanzLeistungen.Checked;
                    bbs.KanzMitarbeiter = Chk_KanzMitarbeiter.Checked;
                    bbs.KanzRechnungsausgangsbuch = Chk_KanzRechnungsausgangsbuch.Checked;
                    bbs.KanzRechnungspositionen = Chk_KanzRechnungspositionen.Checked;
                    bbs.KanzVorgaenge = Chk_KanzVorgaenge.Checked;

                    // Same edition rule as on creation: TaxElster comes from its checkbox only in
                    // the developer edition.
                    if (Statics.IsDeveloperEdition)
                    {
                        bbs.TaxElster = Chk_Tax_Elster.Checked;
                    }

                    bbs.KontenblattDebitoren = Chk_KontenblattDebitoren.Checked;
                    bbs.KontenblattKreditoren = Chk_KontenblattKreditoren.Checked;
                    bbs.KontenblattSachkonten = Chk_KontenblattSachkonten.Checked;
                    bbs.Kost1Bewegung = Chk_Kost1Bewegung.Checked;
                    bbs.Kost1Plan = Chk_Kost1Plan.Checked;
                    bbs.Kost2Bewegung = Chk_Kost2Bewegung.Checked;

                    bbs.Kost2Plan = Chk_Kost2Plan.Checked;
                    bbs.LohnBewegungen = Chk_LohnBewegungen.Checked;
                    bbs.LohnKonten = Chk_LohnKonten.Checked;
                    bbs.LohnKrankenkassen = Chk_LohnKrankenkassen.Checked;
                    bbs.LohnLohnarten = Chk_LohnLohnarten.Checked;
                    bbs.LohnStatus = Chk_LohnStatus.Checked;
                    bbs.OffenePostenDebitoren = Chk_OffenePostenDebitoren.Checked;
                    bbs.OffenePostenKreditoren = Chk_OffenePostenKreditoren.Checked;
                    bbs.Protocol = Chk_Protocol.Checked;
                    bbs.SaldenDebitoren = Chk_SaldenDebitoren.Checked;
                    bbs.SaldenKreditoren = Chk_SaldenKreditoren.Checked;

                    bbs.SaldenSachkonten = Chk_SaldenSachkonten.Checked;
                    bbs.StammDebitoren = Chk_StammDebitoren.Checked;
                    bbs.StammKost1 = Chk_StammKost1.Checked;
                    bbs.StammKost2 = Chk_StammKost2.Checked;
                    bbs.StammKreditoren = Chk_StammKreditoren.Checked;
                    bbs.StammMandant = Chk_StammMandant.Checked;
                    bbs.StammPersonal = Chk_StammPersonal.Checked;
                    bbs.StammSachkonten = Chk_StammSachkonten.Checked;
                    bbs.StammUnterkonten = Chk_StammUnterkonten.Checked;
                    bbs.SteuerSL = Chk_SteuerSL.Checked;

                    bbs.Wirtschaftsjahre = Chk_Wirtschaftsjahre.Checked;
                    bbs.WkBBS = chk_WkBBS.Checked;
                    bbs.WkDatenbank = Chk_WkDatenbank.Checked;

                    bbs.Zahlungskonditionen = Chk_Zahlungskonditionen.Checked;

                    // The list again holds this single entry; it drives both
                    // RechteInProfilenAendern and the rights loop.
                    bbsCollection.Add(bbs);
                    using (SqlConnection connectionSQLServerUpdateUserRights =
                        new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                    {
                        try
                        {
                            // The connection is already owned by the enclosing using; this inner
                            // using disposes it at the same point.
                            using (connectionSQLServerUpdateUserRights)
                            {
                                if (connectionSQLServerUpdateUserRights.State != System.Data.ConnectionState.Open)
                                {
                                    connectionSQLServerUpdateUserRights.Open();
                                }

                                string sqlCommandString = string.Empty;

                                if (Statics.IsDeveloperEdition)
                                {
                                    // Developer-edition form of the update, the only one that also
                                    // writes TaxElster. The flags go in as "True" or "False",
                                    // which SQL Server converts for bit columns. GeaendertAm is
                                    // sent as text in the current culture's date format and parsed
                                    // by the server. Quotes in Id are doubled for the literal.
                                    sqlCommandString =
                                        "Update WkBBS SET GeaendertAm = '" + bbs.GeaendertAm.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "' , AusgeziffertePostenDebitoren = '" + bbs.AusgeziffertePostenDebitoren.ToString() + "' , AusgeziffertePostenKreditoren = '" + bbs.AusgeziffertePostenKreditoren.ToString() + "' , BilanzGuv = '" + bbs.BilanzGuv.ToString() + "' , FreieFelderMandant = '" + bbs.FreieFelderMandant.ToString() + "' , FreieFelderStamm = '" + bbs.FreieFelderStamm.ToString() + "' , KanzLeistungen = '" + bbs.KanzLeistungen.ToString() + "' , KanzMitarbeiter = '" + bbs.KanzMitarbeiter.ToString() + "' , KanzRechnungsausgangsbuch = '" + bbs.KanzRechnungsausgangsbuch.ToString() + "' , KanzRechnungspositionen = '" + bbs.KanzRechnungspositionen.ToString() + "' , KanzVorgaenge = '" + bbs.KanzVorgaenge.ToString() + "' , KontenblattDebitoren = '" + bbs.KontenblattDebitoren.ToString() + "' , KontenblattKreditoren = '" + bbs.KontenblattKreditoren.ToString() + "' , KontenblattSachkonten = '" + bbs.KontenblattSachkonten.ToString() + "' , Kost1Bewegung = '" + bbs.Kost1Bewegung.ToString() + "' , Kost1Plan = '" + bbs.Kost1Plan.ToString() + "' , Kost2Bewegung = '" + bbs.Kost2Bewegung.ToString() + "' , Kost2Plan = '" + bbs.Kost2Plan.ToString() + "' , LohnBewegungen = '" + bbs.LohnBewegungen.ToString() + "' , LohnKonten = '" + bbs.LohnKonten.ToString() + "' , LohnKrankenkassen = '" + bbs.LohnKrankenkassen.ToString() + "' , LohnLohnarten = '" + bbs.LohnLohnarten.ToString() + "' , LohnStatus = '" + bbs.LohnStatus.ToString() + "' , OffenePostenDebitoren = '" + bbs.OffenePostenDebitoren.ToString() + "' , OffenePostenKreditoren = '" + bbs.OffenePostenKreditoren.ToString() + "' , Protocol = '" + bbs.Protocol.ToString() + "' , SaldenDebitoren = '" + bbs.SaldenDebitoren.ToString() + "' , SaldenKreditoren = '" + bbs.SaldenKreditoren.ToString() + "' , SaldenSachkonten = '" + bbs.SaldenSachkonten.ToString() + "' , StammDebitoren = '" + bbs.StammDebitoren.ToString() + "' , StammKost1 = '" + bbs.StammKost1.ToString() + "' , StammKost2 = '" + bbs.StammKost2.ToString() + "' , StammKreditoren = '" + bbs.StammKreditoren.ToString() + "' , StammMandant = '" + bbs.StammMandant.ToString() + "' , StammPersonal = '" + bbs.StammPersonal.ToString() + "' , StammSachkonten = '" + bbs.StammSachkonten.ToString() + "' , StammUnterkonten = '" + bbs.StammUnterkonten.ToString() + "' , SteuerSL = '" + bbs.SteuerSL.ToString() + "' , Wirtschaftsjahre = '" + bbs.Wirtschaftsjahre.ToString() + "' , WkBBS = '" + bbs.WkBBS.ToString() + "' , WkDatenbank = '" + bbs.WkDatenbank.ToString() + "' , Zahlungskonditionen = '" + bbs.Zahlungskonditionen.ToString() + "' , TaxElster = '" + bbs.TaxElster.ToString() + "'  WHERE Id = '" + bbs.Id.Replace("'", "''") + "'";
                                }
                                else
                                {
                                    // Same update without TaxElster, so that column keeps whatever
                                    // value the row already holds.
                                    sqlCommandString =
                                        "Update WkBBS SET GeaendertAm = '" + bbs.GeaendertAm.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "' , AusgeziffertePostenDebitoren = '" + bbs.AusgeziffertePostenDebitoren.ToString() + "' , AusgeziffertePostenKreditoren = '" + bbs.AusgeziffertePostenKreditoren.ToString() + "' , BilanzGuv = '" + bbs.BilanzGuv.ToString() + "' , FreieFelderMandant = '" + bbs.FreieFelderMandant.ToString() + "' , FreieFelderStamm = '" + bbs.FreieFelderStamm.ToString() + "' , KanzLeistungen = '" + bbs.KanzLeistungen.ToString() + "' , KanzMitarbeiter = '" + bbs.KanzMitarbeiter.ToString() + "' , KanzRechnungsausgangsbuch = '" + bbs.KanzRechnungsausgangsbuch.ToString() + "' , KanzRechnungspositionen = '" + bbs.KanzRechnungspositionen.ToString() + "' , KanzVorgaenge = '" + bbs.KanzVorgaenge.ToString() + "' , KontenblattDebitoren = '" + bbs.KontenblattDebitoren.ToString() + "' , KontenblattKreditoren = '" + bbs.KontenblattKreditoren.ToString() + "' , KontenblattSachkonten = '" + bbs.KontenblattSachkonten.ToString() + "' , Kost1Bewegung = '" + bbs.Kost1Bewegung.ToString() + "' , Kost1Plan = '" + bbs.Kost1Plan.ToString() + "' , Kost2Bewegung = '" + bbs.Kost2Bewegung.ToString() + "' , Kost2Plan = '" + bbs.Kost2Plan.ToString() + "' , LohnBewegungen = '" + bbs.LohnBewegungen.ToString() + "' , LohnKonten = '" + bbs.LohnKonten.ToString() + "' , LohnKrankenkassen = '" + bbs.LohnKrankenkassen.ToString() + "' , LohnLohnarten = '" + bbs.LohnLohnarten.ToString() + "' , LohnStatus = '" + bbs.LohnStatus.ToString() + "' , OffenePostenDebitoren = '" + bbs.OffenePostenDebitoren.ToString() + "' , OffenePostenKreditoren = '" + bbs.OffenePostenKreditoren.ToString() + "' , Protocol = '" + bbs.Protocol.ToString() + "' , SaldenDebitoren = '" + bbs.SaldenDebitoren.ToString() + "' , SaldenKreditoren = '" + bbs.SaldenKreditoren.ToString() + "' , SaldenSachkonten = '" + bbs.SaldenSachkonten.ToString() + "' , StammDebitoren = '" + bbs.StammDebitoren.ToString() + "' , StammKost1 = '" + bbs.StammKost1.ToString() + "' , StammKost2 = '" + bbs.StammKost2.ToString() + "' , StammKreditoren = '" + bbs.StammKreditoren.ToString() + "' , StammMandant = '" + bbs.StammMandant.ToString() + "' , StammPersonal = '" + bbs.StammPersonal.ToString() + "' , StammSachkonten = '" + bbs.StammSachkonten.ToString() + "' , StammUnterkonten = '" + bbs.StammUnterkonten.ToString() + "' , SteuerSL = '" + bbs.SteuerSL.ToString() + "' , Wirtschaftsjahre = '" + bbs.Wirtschaftsjahre.ToString() + "' , WkBBS = '" + bbs.WkBBS.ToString() + "' , WkDatenbank = '" + bbs.WkDatenbank.ToString() + "' , Zahlungskonditionen = '" + bbs.Zahlungskonditionen.ToString() + "'  WHERE Id = '" + bbs.Id.Replace("'", "''") + "'";
                                }

                                SqlCommand commandSQLServerUpdateUserRights =
                                    new SqlCommand(sqlCommandString, connectionSQLServerUpdateUserRights);

                                // If no row carries this Id, the UPDATE changes nothing and raises
                                // no error, and the rights below are still granted or denied for
                                // the login name in the text box.
                                commandSQLServerUpdateUserRights.ExecuteNonQuery();
                                // Runs only after the WkBBS update succeeded. An exception from it
                                // lands in the catch below and ends the method before any GRANT or
                                // DENY.
                                RechteInProfilenAendern(bbsCollection);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Update Datacube-User", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ErrorLogger.Log("Fehler Update Datacube-User: ", ex);
                            // Returning here skips the per-area rights and the form reset, so the
                            // form keeps its current input.
                            return;
                        }
                    }

                    try
                    {
                        // Same per-area GRANT or DENY as on creation. sqlLoginName comes from the
                        // login text box, so it has to name a user that already exists in this
                        // database, or the first statement fails and the loop stops.
                        foreach (Bbs bbsEntry in bbsCollection)
                        {
                            try
                            {
                                if (bbsEntry.AusgeziffertePostenDebitoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightAusgeziffertePostenDebitoren =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightAusgeziffertePostenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightAusgeziffertePostenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightAusgeziffertePostenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightAusgeziffertePostenDebitoren);

                                        commandSQLServerSetRightAusgeziffertePostenDebitoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.AusgeziffertePostenDebitoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightAusgeziffertePostenDebitoren =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightAusgeziffertePostenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightAusgeziffertePostenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightAusgeziffertePostenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightAusgeziffertePostenDebitoren);

                                        commandSQLServerSetRightAusgeziffertePostenDebitoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.AusgeziffertePostenKreditoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightAusgeziffertePostenKreditoren =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightAusgeziffertePostenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightAusgeziffertePostenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightAusgeziffertePostenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightAusgeziffertePostenKreditoren);

                                        commandSQLServerSetRightAusgeziffertePostenKreditoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.AusgeziffertePostenKreditoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightAusgeziffertePostenKreditoren =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightAusgeziffertePostenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightAusgeziffertePostenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightAusgeziffertePostenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightAusgeziffertePostenKreditoren);

                                        commandSQLServerSetRightAusgeziffertePostenKreditoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.BilanzGuv == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightBilanzGuv =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.BilanzGuv TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightBilanzGuv.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightBilanzGuv.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightBilanzGuv =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightBilanzGuv);

                                        commandSQLServerSetRightBilanzGuv.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.BilanzGuv == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightBilanzGuv =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.BilanzGuv TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightBilanzGuv.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightBilanzGuv.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightBilanzGuv =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightBilanzGuv);

                                        commandSQLServerSetRightBilanzGuv.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.FreieFelderMandant == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightFreieFelderMandant =
                                                         new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderMandant TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightFreieFelderMandant.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightFreieFelderMandant.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightFreieFelderMandant = new SqlCommand(sqlCommandString, connectionSQLServerSetRightFreieFelderMandant);

                                        commandSQLServerSetRightFreieFelderMandant.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.FreieFelderMandant == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightFreieFelderMandant =
                                                         new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderMandant TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightFreieFelderMandant.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightFreieFelderMandant.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightFreieFelderMandant = new SqlCommand(sqlCommandString, connectionSQLServerSetRightFreieFelderMandant);

                                        commandSQLServerSetRightFreieFelderMandant.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.FreieFelderStamm == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightFreieFelderStamm =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderStamm TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightFreieFelderStamm.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightFreieFelderStamm.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightFreieFelderStamm = new SqlCommand(sqlCommandString, connectionSQLServerSetRightFreieFelderStamm);

                                        commandSQLServerSetRightFreieFelderStamm.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.FreieFelderStamm == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightFreieFelderStamm =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderStamm TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightFreieFelderStamm.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightFreieFelderStamm.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightFreieFelderStamm = new SqlCommand(sqlCommandString, connectionSQLServerSetRightFreieFelderStamm);

                                        commandSQLServerSetRightFreieFelderStamm.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KanzLeistungen == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzLeistungen =
                                                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzLeistungen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzLeistungen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzLeistungen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzLeistungen = new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzLeistungen);

                                        commandSQLServerSetRightKanzLeistungen.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KanzLeistungen == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzLeistungen =
                                                                      new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzLeistungen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzLeistungen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzLeistungen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzLeistungen = new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzLeistungen);

                                        commandSQLServerSetRightKanzLeistungen.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KanzMitarbeiter == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzMitarbeiter =
                                                         new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzMitarbeiter TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzMitarbeiter.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzMitarbeiter.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzMitarbeiter = new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzMitarbeiter);

                                        commandSQLServerSetRightKanzMitarbeiter.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KanzMitarbeiter == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzMitarbeiter =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzMitarbeiter TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzMitarbeiter.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzMitarbeiter.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzMitarbeiter = new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzMitarbeiter);

                                        commandSQLServerSetRightKanzMitarbeiter.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KanzRechnungsausgangsbuch == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzRechnungsausgangsbuch =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungsausgangsbuch TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzRechnungsausgangsbuch.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzRechnungsausgangsbuch.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzRechnungsausgangsbuch =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzRechnungsausgangsbuch);

                                        commandSQLServerSetRightKanzRechnungsausgangsbuch.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KanzRechnungsausgangsbuch == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzRechnungsausgangsbuch =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungsausgangsbuch TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzRechnungsausgangsbuch.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzRechnungsausgangsbuch.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzRechnungsausgangsbuch =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzRechnungsausgangsbuch);

                                        commandSQLServerSetRightKanzRechnungsausgangsbuch.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KanzRechnungspositionen == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzRechnungspositionen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungspositionen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzRechnungspositionen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzRechnungspositionen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzRechnungspositionen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzRechnungspositionen);

                                        commandSQLServerSetRightKanzRechnungspositionen.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KanzRechnungspositionen == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzRechnungspositionen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungspositionen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzRechnungspositionen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzRechnungspositionen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzRechnungspositionen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzRechnungspositionen);

                                        commandSQLServerSetRightKanzRechnungspositionen.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KanzVorgaenge == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzVorgaenge =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzVorgaenge TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzVorgaenge.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzVorgaenge.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzVorgaenge =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzVorgaenge);

                                        commandSQLServerSetRightKanzVorgaenge.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KanzVorgaenge == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKanzVorgaenge =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzVorgaenge TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKanzVorgaenge.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKanzVorgaenge.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKanzVorgaenge =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKanzVorgaenge);

                                        commandSQLServerSetRightKanzVorgaenge.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KontenblattDebitoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattDebitoren =
                                         new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattDebitoren);

                                        commandSQLServerSetRightKontenblattDebitoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KontenblattDebitoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattDebitoren =
                                         new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattDebitoren);

                                        commandSQLServerSetRightKontenblattDebitoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KontenblattKreditoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattKreditoren);

                                        commandSQLServerSetRightKontenblattKreditoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KontenblattKreditoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattKreditoren);

                                        commandSQLServerSetRightKontenblattKreditoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.KontenblattSachkonten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattSachkonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattSachkonten);

                                        commandSQLServerSetRightKontenblattSachkonten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.KontenblattSachkonten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKontenblattSachkonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKontenblattSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKontenblattSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKontenblattSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKontenblattSachkonten);

                                        commandSQLServerSetRightKontenblattSachkonten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Kost1Bewegung == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost1Bewegung =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Bewegung TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost1Bewegung.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost1Bewegung.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost1Bewegung =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost1Bewegung);

                                        commandSQLServerSetRightKost1Bewegung.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Kost1Bewegung == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost1Bewegung =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Bewegung TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost1Bewegung.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost1Bewegung.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost1Bewegung =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost1Bewegung);

                                        commandSQLServerSetRightKost1Bewegung.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Kost1Plan == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost1Plan =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Plan TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost1Plan.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost1Plan.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost1Plan =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost1Plan);

                                        commandSQLServerSetRightKost1Plan.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Kost1Plan == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost1Plan =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Plan TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost1Plan.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost1Plan.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost1Plan =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost1Plan);

                                        commandSQLServerSetRightKost1Plan.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Kost2Bewegung == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost2Bewegung =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Bewegung TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost2Bewegung.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost2Bewegung.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost2Bewegung =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost2Bewegung);

                                        commandSQLServerSetRightKost2Bewegung.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Kost2Bewegung == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost2Bewegung =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Bewegung TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost2Bewegung.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost2Bewegung.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost2Bewegung =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost2Bewegung);

                                        commandSQLServerSetRightKost2Bewegung.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Kost2Plan == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost2Plan =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Plan TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost2Plan.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost2Plan.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost2Plan =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost2Plan);

                                        commandSQLServerSetRightKost2Plan.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Kost2Plan == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightKost2Plan =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Plan TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightKost2Plan.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightKost2Plan.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightKost2Plan =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightKost2Plan);

                                        commandSQLServerSetRightKost2Plan.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.LohnBewegungen == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnBewegungen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnBewegungen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnBewegungen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnBewegungen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnBewegungen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnBewegungen);

                                        commandSQLServerSetRightLohnBewegungen.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.LohnBewegungen == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnBewegungen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnBewegungen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnBewegungen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnBewegungen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnBewegungen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnBewegungen);

                                        commandSQLServerSetRightLohnBewegungen.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.LohnKonten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnKonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnKonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnKonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnKonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnKonten);

                                        commandSQLServerSetRightLohnKonten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.LohnKonten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnKonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnKonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnKonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnKonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnKonten);

                                        commandSQLServerSetRightLohnKonten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.LohnKrankenkassen == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnKrankenkassen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKrankenkassen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnKrankenkassen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnKrankenkassen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnKrankenkassen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnKrankenkassen);

                                        commandSQLServerSetRightLohnKrankenkassen.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.LohnKrankenkassen == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnKrankenkassen =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKrankenkassen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnKrankenkassen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnKrankenkassen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnKrankenkassen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnKrankenkassen);

                                        commandSQLServerSetRightLohnKrankenkassen.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.LohnLohnarten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnLohnarten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnLohnarten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnLohnarten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnLohnarten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnLohnarten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnLohnarten);

                                        commandSQLServerSetRightLohnLohnarten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.LohnLohnarten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnLohnarten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnLohnarten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnLohnarten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnLohnarten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnLohnarten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnLohnarten);

                                        commandSQLServerSetRightLohnLohnarten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.LohnStatus == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnStatus =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnStatus TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnStatus.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnStatus.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnStatus =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnStatus);

                                        commandSQLServerSetRightLohnStatus.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.LohnStatus == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightLohnStatus =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnStatus TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightLohnStatus.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightLohnStatus.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightLohnStatus =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightLohnStatus);

                                        commandSQLServerSetRightLohnStatus.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.OffenePostenDebitoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightOffenePostenDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightOffenePostenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightOffenePostenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightOffenePostenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightOffenePostenDebitoren);

                                        commandSQLServerSetRightOffenePostenDebitoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.OffenePostenDebitoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightOffenePostenDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightOffenePostenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightOffenePostenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightOffenePostenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightOffenePostenDebitoren);

                                        commandSQLServerSetRightOffenePostenDebitoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.OffenePostenKreditoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightOffenePostenKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightOffenePostenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightOffenePostenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightOffenePostenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightOffenePostenKreditoren);

                                        commandSQLServerSetRightOffenePostenKreditoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.OffenePostenKreditoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightOffenePostenKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightOffenePostenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightOffenePostenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightOffenePostenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightOffenePostenKreditoren);

                                        commandSQLServerSetRightOffenePostenKreditoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Protocol == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightProtocol =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT ON dbo.Protocol TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightProtocol.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightProtocol.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightProtocol =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightProtocol);

                                        commandSQLServerSetRightProtocol.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Protocol == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightProtocol =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT ON dbo.Protocol TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightProtocol.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightProtocol.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightProtocol =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightProtocol);

                                        commandSQLServerSetRightProtocol.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.SaldenDebitoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenDebitoren);

                                        commandSQLServerSetRightSaldenDebitoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.SaldenDebitoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenDebitoren);

                                        commandSQLServerSetRightSaldenDebitoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.SaldenKreditoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenKreditoren);

                                        commandSQLServerSetRightSaldenKreditoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.SaldenKreditoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenKreditoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenKreditoren);

                                        commandSQLServerSetRightSaldenKreditoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.SaldenSachkonten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenSachkonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenSachkonten);

                                        commandSQLServerSetRightSaldenSachkonten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.SaldenSachkonten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSaldenSachkonten =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                        "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSaldenSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSaldenSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSaldenSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSaldenSachkonten);

                                        commandSQLServerSetRightSaldenSachkonten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammDebitoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammDebitoren);

                                        commandSQLServerSetRightStammDebitoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammDebitoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammDebitoren =
                                     new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammDebitoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammDebitoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammDebitoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammDebitoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammDebitoren);

                                        commandSQLServerSetRightStammDebitoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammKost1 == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKost1 =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost1 TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKost1.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKost1.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKost1 =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKost1);

                                        commandSQLServerSetRightStammKost1.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammKost1 == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKost1 =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost1 TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKost1.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKost1.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKost1 =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKost1);

                                        commandSQLServerSetRightStammKost1.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammKost2 == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKost2 =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost2 TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKost2.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKost2.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKost2 =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKost2);

                                        commandSQLServerSetRightStammKost2.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammKost2 == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKost2 =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {
                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost2 TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKost2.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKost2.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKost2 =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKost2);

                                        commandSQLServerSetRightStammKost2.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammKreditoren == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKreditoren =
                                        new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKreditoren);

                                        commandSQLServerSetRightStammKreditoren.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammKreditoren == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammKreditoren =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKreditoren TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammKreditoren.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammKreditoren.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammKreditoren =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammKreditoren);

                                        commandSQLServerSetRightStammKreditoren.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammMandant == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammMandant =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammMandant TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammMandant.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammMandant.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammMandant = new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammMandant);

                                        commandSQLServerSetRightStammMandant.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammMandant == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammMandant =
                                                                                 new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammMandant TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammMandant.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammMandant.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammMandant = new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammMandant);

                                        commandSQLServerSetRightStammMandant.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammPersonal == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammPersonal =
                                      new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammPersonal TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammPersonal.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammPersonal.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammPersonal =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammPersonal);

                                        commandSQLServerSetRightStammPersonal.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammPersonal == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammPersonal =
                                      new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammPersonal TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammPersonal.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammPersonal.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammPersonal =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammPersonal);

                                        commandSQLServerSetRightStammPersonal.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammSachkonten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammSachkonten =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammSachkonten);

                                        commandSQLServerSetRightStammSachkonten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammSachkonten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammSachkonten =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammSachkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammSachkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammSachkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammSachkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammSachkonten);

                                        commandSQLServerSetRightStammSachkonten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.StammUnterkonten == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammUnterkonten =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammUnterkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammUnterkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammUnterkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammUnterkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammUnterkonten);

                                        commandSQLServerSetRightStammUnterkonten.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.StammUnterkonten == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightStammUnterkonten =
                                       new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammUnterkonten TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightStammUnterkonten.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightStammUnterkonten.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightStammUnterkonten =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightStammUnterkonten);

                                        commandSQLServerSetRightStammUnterkonten.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.SteuerSL == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSteuerSL =
                                      new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SteuerSL TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSteuerSL.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSteuerSL.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSteuerSL =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSteuerSL);

                                        commandSQLServerSetRightSteuerSL.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.SteuerSL == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightSteuerSL =
                                      new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SteuerSL TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightSteuerSL.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightSteuerSL.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightSteuerSL =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightSteuerSL);

                                        commandSQLServerSetRightSteuerSL.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Wirtschaftsjahre == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWirtschaftsjahre =
                                           new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Wirtschaftsjahre TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWirtschaftsjahre.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWirtschaftsjahre.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWirtschaftsjahre =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWirtschaftsjahre);

                                        commandSQLServerSetRightWirtschaftsjahre.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Wirtschaftsjahre == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWirtschaftsjahre =
                                            new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Wirtschaftsjahre TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWirtschaftsjahre.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWirtschaftsjahre.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWirtschaftsjahre =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWirtschaftsjahre);

                                        commandSQLServerSetRightWirtschaftsjahre.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.WkBBS == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWkBBS =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.WkBBS TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWkBBS.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWkBBS.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWkBBS =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWkBBS);

                                        commandSQLServerSetRightWkBBS.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.WkBBS == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWkBBS =
                                    new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        // As on creation, an unchecked WkBBS denies only INSERT,
                                        // UPDATE and DELETE. SELECT on WkBBS stays readable
                                        // through the earlier grant and db_datareader.
                                        string sqlCommandString =
                                            "DENY INSERT, UPDATE, DELETE ON dbo.WkBBS TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWkBBS.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWkBBS.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWkBBS =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWkBBS);

                                        commandSQLServerSetRightWkBBS.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.WkDatenbank == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWkDatenbank =
                                          new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.WkDatenbank TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWkDatenbank.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWkDatenbank.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWkDatenbank =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWkDatenbank);

                                        commandSQLServerSetRightWkDatenbank.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.WkDatenbank == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightWkDatenbank =
                                             new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.WkDatenbank TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightWkDatenbank.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightWkDatenbank.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightWkDatenbank =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightWkDatenbank);

                                        commandSQLServerSetRightWkDatenbank.ExecuteNonQuery();
                                    }
                                }

                                if (bbsEntry.Zahlungskonditionen == true)
                                {
                                    using (SqlConnection connectionSQLServerSetRightZahlungskonditionen =
                                   new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Zahlungskonditionen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightZahlungskonditionen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightZahlungskonditionen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightZahlungskonditionen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightZahlungskonditionen);

                                        commandSQLServerSetRightZahlungskonditionen.ExecuteNonQuery();
                                    }
                                }
                                else if (bbsEntry.Zahlungskonditionen == false)
                                {
                                    using (SqlConnection connectionSQLServerSetRightZahlungskonditionen =
                                               new SqlConnection(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
                                    {

                                        string sqlCommandString =
                                            "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Zahlungskonditionen TO [" + sqlLoginName + "]";

                                        if (connectionSQLServerSetRightZahlungskonditionen.State != System.Data.ConnectionState.Open)
                                        {
                                            connectionSQLServerSetRightZahlungskonditionen.Open();
                                        }

                                        SqlCommand commandSQLServerSetRightZahlungskonditionen =
                                            new SqlCommand(sqlCommandString, connectionSQLServerSetRightZahlungskonditionen);

                                        commandSQLServerSetRightZahlungskonditionen.ExecuteNonQuery();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Rechte im SQL-Server setzen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ErrorLogger.Log("Fehler Rechte im SQL-Server setzen: ", ex);
                                bbsCollection.Clear();
                                break;
                            }
                        }
                        // Shown once the loop ends, including when the catch inside broke out of
                        // it after an error message.
                        MessageBox.Show("Die Benutzerrechte wurden aktualisiert.", "BBS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        bbsCollection.Clear();
                    }
                    catch (Exception ex)
                    {
                        // Catches failures outside the per-entry try; the form is not reset in
                        // this case.
                        MessageBox.Show(ex.Message, "Update SQl Tabellen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ErrorLogger.Log("Fehler Update SQL-Tabellen: ", ex);
                        bbsCollection.Clear();
                        return;
                    }
                    finally
                    {
                        // Runs on every exit from the try, including after the return above;
                        // clearing an already empty list has no effect.
                        bbsCollection.Clear();
                    }
                }

                // Reset after a finished save on either path: the edit groups are locked, the
                // password fields are emptied and enabled, and only New and Edit stay available.
                Grp_SQL_LoginUser.Enabled = false;
                Grp_SQL_Tabellen.Enabled = false;
                Grp_DatacubeBBS.Enabled = false;
                Grp_SQL_Tabellen.Enabled = false;
                Txt_Sql_Password.Enabled = true;
                Txt_Sql_Password_Confirm.Enabled = true;
                // Clearing both password boxes keeps the password just used from staying in the
                // form.
                Txt_Sql_Password.Text = string.Empty;
                Txt_Sql_Password_Confirm.Text = string.Empty;
                Ts_Btn_User_Edit.Enabled = true;
                Ts_Btn_User_New.Enabled = true;
                Ts_Btn_Undo.Enabled = false;
                Ts_Btn_User_Safe.Enabled = false;
                Txt_Sql_Login.Text = string.Empty;
                Txt_Sql_Login.Enabled = true;
                Txt_Sql_User.Text = string.Empty;
                Txt_Sql_Password.Visible = true;
                Txt_Sql_Password_Confirm.Visible = true;
                // Rebuilds the form state so the saved user appears with its new rights.
                InitializeForm();
            }
            catch (Exception ex)
            {
                // Any exception not handled above ends here: the message is shown, logged and the
                // form is closed.
                MessageBox.Show(ex.Message, "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ErrorLogger.Log("Fehler: ", ex);
                Close();
            }
        }
    }
}
