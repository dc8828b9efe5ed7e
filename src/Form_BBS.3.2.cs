/*
 * Creates or updates a SQL Server database user from the form and keeps its profile row in the
 * WkBBS table in step with its table rights. The form's controls fill one Bbs object, which is
 * held in a one-item list. That object drives the T-SQL statements, the profile insert or update,
 * and a GRANT or DENY for each table. Every step opens its own SqlConnection from the server,
 * database, UserSA and PasswordSA fields and disposes it when the using block ends. Most failed
 * steps show a message and return, so the form keeps what was typed. After a full run the form is
 * cleared and InitializeForm is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;
using TelroVo.DataCube.Activity;
using TelroVo.DataCube.DataModeling;
using TelroVo.DataCube.Parameter;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Encodings.Web;

namespace TelroVo.DataCube
{
    public partial class Form_BBS : Form
    {
        //#####################
        // Datacube Datenbank
        #region DATACUBE USER

        private void Speichern_DatacubeUser()
        {
            // Saves the user shown in the form. With NeuAnlage it creates the login (unless
            // FromLogin), the database user, roles and grants, then inserts the profile row into
            // WkBBS and applies GRANT/DENY of SELECT and writes per table. Otherwise it updates the
            // profile row and reapplies them. A table added to Bbs needs matching entries in both
            // checkbox blocks, the all-true block, the write-grant list, the bulk-copy mappings,
            // both GRANT/DENY passes and both UPDATE strings.
            try
            {
                // Holds the one Bbs built below in whichever branch runs, so each foreach over it
                // runs exactly once. The same list goes to the bulk copy as the source rows and,
                // when updating, to RechteInProfilenAendern. It is cleared after each rights pass.
                var myDatacubebBbsList = new List<Bbs>();
                // Both branches replace this instance with a new Bbs before setting any field, so
                // nothing assigned to this first object reaches the database.
                var comh = new Bbs();
                // Doubles every closing bracket so the typed login can sit inside [ ] in the
                // statements below. For example, the typed text a]b becomes a]]b, and [a]]b] names
                // the login a]b. Every CREATE, GRANT and DENY uses this escaped form, while the
                // profile row stores the raw text.
                var sqlLogin = Txt_Sql_Login.Text.Replace("]", "]]");

               // True means a new user is created. False means the user and profile row already
               // exist and only the flags and table rights are rewritten.
               if (NeuAnlage == true)
               {
                    // A fresh object, so no value left from an earlier save can reach the insert.
                    comh = new Bbs();

                    // Server and database for the profile row come from the labels. The
                    // connections below use the server and database fields instead, so the row
                    // records what the labels show.
                    comh.Sql_Server = Lbl_SQL_Server2.Text;
                    comh.Sql_Database = Lbl_SQL_Database2.Text;
                    // Stores the raw typed login, not the bracket-escaped sqlLogin. For a typed
                    // a]b the row holds a]b, while the statements use [a]]b].
                    comh.Sql_Login = Txt_Sql_Login.Text;
                    // The new row's key. Guid.ToString gives the 36-character hyphenated form. An
                    // update later finds the row through Lbl_Userid.Text in WHERE Id = @Id.
                    comh.Id = Guid.NewGuid().ToString();
                    // Local time from DateTime.Now. The update branch overwrites only GeaendertAm,
                    // so this creation time stays as inserted.
                    comh.ErstelltAm = DateTime.Now;
                    // Copied from ErstelltAm so both timestamps of a new row are the same instant
                    // rather than two calls to DateTime.Now.
                    comh.GeaendertAm = comh.ErstelltAm;
                    // The text of the selected server role. With no item selected, SelectedItem is
                    // null and ToString throws, and the outer catch then shows the message, logs
                    // it and closes the form. The public test below uses this text, not the index.
                    comh.srvrolemember = cbx_Server_Role.SelectedItem.ToString();
                    // The checkboxes count only when the selected role's text is "public",
                    // compared case-insensitively. Any other role stores every flag as true, so
                    // the GRANT/DENY pass below grants every table whatever the boxes
                    // show.
                    if (comh.srvrolemember.ToLower().Equals("public"))
                    {
                        // Each flag mirrors one checkbox and carries the name of the table it
                        // governs, so AusgeziffertePostenDebitoren decides the GRANT or DENY on
                        // dbo.AusgeziffertePostenDebitoren in the pass after the insert.
                        comh.AusgeziffertePostenDebitoren = Chk_AusgeziffertePostenDebitoren.Checked;
                        comh.AusgeziffertePostenKreditoren = Chk_AusgeziffertePostenKreditoren.Checked;
                        comh.BilanzGuv = Chk_BilanzGuv.Checked;
                        comh.FreieFelderMandant = Chk_FreieFelderMandant.Checked;
                        comh.FreieFelderStamm = Chk_FreieFelderStamm.Checked;
                        // The Kanz flags below map one-to-one to the dbo.Kanz tables of the same
                        // names in both rights passes.
                        comh.KanzLeistungen = Chk_KanzLeistungen.Checked;
                        comh.KanzMitarbeiter = Chk_KanzMitarbeiter.Checked;
                        comh.KanzRechnungsausgangsbuch = Chk_KanzRechnungsausgangsbuch.Checked;
                        comh.KanzRechnungspositionen = Chk_KanzRechnungspositionen.Checked;
                        comh.KanzVorgaenge = Chk_KanzVorgaenge.Checked;

                        // TaxElster is read from its box only in the developer edition. In other
                        // editions it keeps the value a new Bbs holds, and it is also left out of
                        // the bulk-copy mappings there. No table right in this method depends on
                        // it.
                        if (Statics.IsDeveloperEdition)
                        {
                            comh.TaxElster = Chk_Tax_Elster.Checked;
                        }

                        // From here to the end of the block each assignment is again one box to
                        // one table flag, for the remaining tables from the Kontenblatt ones to
                        // Zahlungskonditionen.
                        comh.KontenblattDebitoren = Chk_KontenblattDebitoren.Checked;
                        comh.KontenblattKreditoren = Chk_KontenblattKreditoren.Checked;
                        comh.KontenblattSachkonten = Chk_KontenblattSachkonten.Checked;
                        comh.Kost1Bewegung = Chk_Kost1Bewegung.Checked;
                        comh.Kost1Plan = Chk_Kost1Plan.Checked;
                        comh.Kost2Bewegung = Chk_Kost2Bewegung.Checked;
                        comh.Kost2Plan = Chk_Kost2Plan.Checked;
                        comh.LohnBewegungen = Chk_LohnBewegungen.Checked;
                        comh.LohnKonten = Chk_LohnKonten.Checked;
                        comh.LohnKrankenkassen = Chk_LohnKrankenkassen.Checked;
                        comh.LohnLohnarten = Chk_LohnLohnarten.Checked;
                        comh.LohnStatus = Chk_LohnStatus.Checked;
                        comh.OffenePostenDebitoren = Chk_OffenePostenDebitoren.Checked;
                        comh.OffenePostenKreditoren = Chk_OffenePostenKreditoren.Checked;
                        // Protocol differs from the other flags: in the later pass it grants or
                        // denies SELECT only, while the write rights on dbo.Protocol come from the
                        // first grant list whatever this box shows.
                        comh.Protocol = Chk_Protocol.Checked;
                        comh.SaldenDebitoren = Chk_SaldenDebitoren.Checked;
                        comh.SaldenKreditoren = Chk_SaldenKreditoren.Checked;
                        comh.SaldenSachkonten = Chk_SaldenSachkonten.Checked;
                        comh.StammDebitoren = Chk_StammDebitoren.Checked;
                        comh.StammKost1 = Chk_StammKost1.Checked;
                        comh.StammKost2 = Chk_StammKost2.Checked;
                        comh.StammKreditoren = Chk_StammKreditoren.Checked;
                        comh.StammMandant = Chk_StammMandant.Checked;
                        comh.StammPersonal = Chk_StammPersonal.Checked;
                        comh.StammSachkonten = Chk_StammSachkonten.Checked;
                        comh.StammUnterkonten = Chk_StammUnterkonten.Checked;
                        comh.SteuerSL = Chk_SteuerSL.Checked;
                        comh.Wirtschaftsjahre = Chk_Wirtschaftsjahre.Checked;
                        // Governs the profile table WkBBS itself. When false, the later pass
                        // denies only INSERT, UPDATE and DELETE there, and SELECT stays from the
                        // first grant list.
                        comh.WkBBS = chk_WkBBS.Checked;
                        comh.WkDatenbank = Chk_WkDatenbank.Checked;
                        comh.Zahlungskonditionen = Chk_Zahlungskonditionen.Checked;
                    }
                    else
                    {
                        // Every flag is set true for a non-public role. For example, choosing
                        // sysadmin stores a profile with all boxes ticked and makes the later pass
                        // GRANT every table.
                        comh.AusgeziffertePostenDebitoren = true;
                        comh.AusgeziffertePostenKreditoren = true;
                        comh.BilanzGuv = true;
                        comh.FreieFelderMandant = true;
                        comh.FreieFelderStamm = true;
                        comh.KanzLeistungen = true;
                        comh.KanzMitarbeiter = true;
                        // Set true in every edition, but it reaches WkBBS only in the developer
                        // edition, because only there does the bulk copy map a TaxElster column.
                        comh.TaxElster = true;
                        comh.KanzRechnungsausgangsbuch = true;
                        comh.KanzRechnungspositionen = true;
                        comh.KanzVorgaenge = true;
                        comh.KontenblattDebitoren = true;
                        comh.KontenblattKreditoren = true;
                        comh.KontenblattSachkonten = true;
                        comh.Kost1Bewegung = true;
                        comh.Kost1Plan = true;
                        comh.Kost2Bewegung = true;
                        comh.Kost2Plan = true;
                        comh.LohnBewegungen = true;
                        comh.LohnKonten = true;
                        comh.LohnKrankenkassen = true;
                        comh.LohnLohnarten = true;
                        comh.LohnStatus = true;
                        comh.OffenePostenDebitoren = true;
                        comh.OffenePostenKreditoren = true;
                        comh.Protocol = true;
                        comh.SaldenDebitoren = true;
                        comh.SaldenKreditoren = true;
                        comh.SaldenSachkonten = true;
                        comh.StammDebitoren = true;
                        comh.StammKost1 = true;
                        comh.StammKost2 = true;
                        comh.StammKreditoren = true;
                        comh.StammMandant = true;
                        comh.StammPersonal = true;
                        comh.StammSachkonten = true;
                        comh.StammUnterkonten = true;
                        comh.SteuerSL = true;
                        // True here means the later pass grants SELECT, INSERT, UPDATE and DELETE
                        // on WkBBS, so a user with a non-public role can edit all profile rows.
                        comh.WkBBS = true;
                        comh.Wirtschaftsjahre = true;
                        comh.WkDatenbank = true;
                        comh.Zahlungskonditionen = true;
                    }


                    // The list now holds exactly one entry, the object that every following step
                    // reads.
                    myDatacubebBbsList.Add(comh);

                    // After the Add above the count is 1, so this block runs on every creation.
                    if (myDatacubebBbsList.Count > 0)
                    {
                            // FromLogin true means a login of this name is expected to exist
                            // already, so CREATE LOGIN is skipped. If none exists, CREATE USER
                            // below fails and the method returns at its catch.
                            if (FromLogin == false)
                            {

                                // Runs under the UserSA account, because creating logins, users,
                                // role members and grants needs rights the new user will not have.
                                using (SqlConnection conn = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                {

                                    // The password sits in a T-SQL string literal, so single
                                    // quotes are doubled; ab'c becomes 'ab''c'. CHECK_POLICY=OFF
                                    // means SQL Server does not apply the Windows password policy
                                    // to this login.
                                    string SQL_CreateLogin = "CREATE LOGIN [" + sqlLogin + "] WITH PASSWORD = '" + Txt_Sql_Password.Text.Replace("'", "''") + "', CHECK_POLICY=OFF";

                                    try
                                    {
                                        // A newly constructed SqlConnection is always Closed, so
                                        // Open always runs here.
                                        if (conn.State.ToString() == "Closed") { conn.Open(); }
                                        SqlCommand cmd = new SqlCommand(SQL_CreateLogin, conn);
                                        // Any error from this statement, such as an existing login
                                        // with the same name, is caught below and dropped. The
                                        // method goes on to CREATE USER, and an existing login
                                        // keeps its password.
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (System.Exception)
                                    {
                                    }


                                }

                            }

                            // A separate connection for the database user, opened even when the
                            // login step was skipped or failed silently.
                            using (SqlConnection conn = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                            {

                                // Maps a database user of the same name to the login; for a login
                                // kasse this reads CREATE USER [kasse] FOR LOGIN [kasse]. It needs
                                // the login to exist, and it must come before the role and grant
                                // steps, which name this user.
                                string SQL_CreateUser = "CREATE USER [" + sqlLogin + "] FOR LOGIN [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL_CreateUser, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    // Shown with the caption SQL-User. A failure here is typically
                                    // an existing user or a missing login.
                                    MessageBox.Show(ex.Message, "SQL-User");
                                    // Returning here leaves any login created above in place and
                                    // skips the reset at the end, so the form keeps the typed
                                    // values for another attempt.
                                    return;
                                }


                            }

                            // Server role membership is set on its own connection after the
                            // database user exists.
                            using (SqlConnection conn = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                            {

                                // An empty string means no server role is added; the test further
                                // down skips execution in that case.
                                string SQL_SRV_ROLE = string.Empty;

                                //-- Add server role member
                                if (cbx_Server_Role.SelectedIndex == 0)
                                {
                                    // The first entry adds no server role. The public test at the
                                    // top compares text and this one compares the index, so the
                                    // two agree only when the item at index 0 is the one whose
                                    // text is public.
                                    SQL_SRV_ROLE = string.Empty;
                                }
                                else if (cbx_Server_Role.SelectedIndex == 1)
                                {
                                    // The second entry always adds sysadmin, whatever text that
                                    // item shows.
                                    SQL_SRV_ROLE = "EXEC sp_addsrvrolemember [" + sqlLogin + "],'sysadmin'";
                                }
                                else
                                {
                                    // Any later entry uses the item's own text as the role name,
                                    // with quotes doubled. An item reading dbcreator gives EXEC
                                    // sp_addsrvrolemember [login],'dbcreator'.
                                    SQL_SRV_ROLE = "EXEC sp_addsrvrolemember [" + sqlLogin + "],'" + comh.srvrolemember.Replace("'", "''") + "'";
                                }

                                // Runs only when a statement was built, so the first entry opens
                                // no connection in this block.
                                if (!string.IsNullOrEmpty(SQL_SRV_ROLE))
                                {
                                    try
                                    {
                                        if (conn.State.ToString() == "Closed") { conn.Open(); }
                                        SqlCommand cmd = new SqlCommand(SQL_SRV_ROLE, conn);
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // The caption addsrvrolemember marks this step. Returning
                                        // leaves the login and the database user in place, with no
                                        // reader role, grants or profile row.
                                        MessageBox.Show(ex.Message, "addsrvrolemember");
                                        return;
                                    }
                                }


                            }

                            // One connection serves the reader role, the two database-wide grants
                            // and all the table write grants that follow, so they run in sequence
                            // in one session.
                            using (SqlConnection conn = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                            {
                                string SQL = string.Empty;

                                // USE and ALTER ROLE run as one batch. Membership in db_datareader
                                // gives SELECT on every user table, which is why a table whose box
                                // is cleared needs the DENY in the later pass to become
                                // unreadable.
                                SQL = "USE " + database + " ALTER ROLE db_datareader ADD MEMBER [" + sqlLogin + "]";
                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    // A failure here leaves the login and user without the reader
                                    // role and returns before any grant, insert or DENY.
                                    MessageBox.Show(ex.Message, "SQL-User");
                                    return;
                                }

                                // Gives read access to the catalog views in the sys schema, such
                                // as sys.tables, apart from the per-table rights.
                                SQL = "GRANT select on schema:: sys to [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT select on schema");
                                    return;
                                }

                                // Database-wide EXECUTE on every procedure and function. No
                                // checkbox and no later DENY touches it, so it stays for every
                                // user created here.
                                SQL = "GRANT EXECUTE TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT EXECUTE TO");
                                    return;
                                }


                                // INSERT, UPDATE and DELETE are granted on every listed table here;
                                // the pass after the profile insert denies them with SELECT where a
                                // box is cleared (Protocol: SELECT only). Any failure stops at that
                                // table, and the tables before it keep their grants.
                                string SQL_TAB = string.Empty;

                                // First of the table write grants. SQL_TAB feeds both the
                                // statement and the error caption, so the caption always names the
                                // table that failed. The Stamm tables here run in a different
                                // order from the flag list at the top.
                                SQL_TAB = "AusgeziffertePostenDebitoren";

                                // The table name follows dbo. without brackets, so each SQL_TAB
                                // value must be a plain identifier. For the login buch this reads
                                // GRANT INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenDebitoren
                                // TO [buch]. SELECT is not granted here; reads still come only
                                // from db_datareader.
                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    // The connection stays open from the ALTER ROLE step, so from
                                    // here on this check finds it Open and skips Open.
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    // The caption reads, for example, GRANT INSERT, UPDATE, DELETE
                                    // dbo.AusgeziffertePostenDebitoren, naming the first table
                                    // whose grant failed.
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    // Returning at any table grant skips the profile insert and
                                    // the GRANT/DENY pass. Tables earlier in this list keep their
                                    // write grants with no later DENY to undo them.
                                    return;
                                }


                                // Second table. If this grant fails, only
                                // dbo.AusgeziffertePostenDebitoren has the write grant when the
                                // method returns. Chk_AusgeziffertePostenKreditoren later decides
                                // between adding SELECT and denying all four rights.
                                SQL_TAB = "AusgeziffertePostenKreditoren";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Third table. A failure here leaves the two tables before it with
                                // INSERT, UPDATE and DELETE and returns. The later pass that could
                                // deny them never runs.
                                SQL_TAB = "BilanzGuv";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Fourth table, governed later by Chk_FreieFelderMandant. A
                                // failure here stops after three granted tables.
                                SQL_TAB = "FreieFelderMandant";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Fifth table, dbo.FreieFelderStamm. For login buch the statement
                                // reads GRANT INSERT, UPDATE, DELETE ON dbo.FreieFelderStamm TO
                                // [buch].
                                SQL_TAB = "FreieFelderStamm";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Sixth table, the first of the Kanz group. If it fails, the
                                // caption names dbo.KanzLeistungen and five tables keep their
                                // write grants.
                                SQL_TAB = "KanzLeistungen";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Seventh table. Its later GRANT or DENY follows
                                // Chk_KanzMitarbeiter for a public role, and is a GRANT for any
                                // other role.
                                SQL_TAB = "KanzMitarbeiter";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Eighth table, dbo.KanzRechnungsausgangsbuch. A failure here
                                // returns with seven tables granted and none of the later DENYs
                                // applied.
                                SQL_TAB = "KanzRechnungsausgangsbuch";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Ninth table. The same SQL_TAB variable is reassigned before each
                                // block, so a failure caption can never show an earlier table
                                // name.
                                SQL_TAB = "KanzRechnungspositionen";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Tenth table, dbo.KanzVorgaenge, the last of the Kanz group in
                                // this list.
                                SQL_TAB = "KanzVorgaenge";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Eleventh table, the first Kontenblatt one. The write grant here
                                // is later either extended with SELECT or replaced by a DENY of
                                // all four rights.
                                SQL_TAB = "KontenblattDebitoren";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Twelfth table. A failure leaves eleven tables with write grants
                                // and no profile row, so the form keeps its entries and a second
                                // save starts again with CREATE LOGIN.
                                SQL_TAB = "KontenblattKreditoren";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Thirteenth table, dbo.KontenblattSachkonten, governed later by
                                // Chk_KontenblattSachkonten.
                                SQL_TAB = "KontenblattSachkonten";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Fourteenth table, the first of the four Kost tables. The
                                // statements reuse the session opened for ALTER ROLE, so no new
                                // connection is made here.
                                SQL_TAB = "Kost1Bewegung";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Fifteenth table, dbo.Kost1Plan. If this grant fails, fourteen
                                // tables keep their write grants and the method returns.
                                SQL_TAB = "Kost1Plan";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Sixteenth table, dbo.Kost2Bewegung. Its later state follows
                                // Chk_Kost2Bewegung when the role text is public.
                                SQL_TAB = "Kost2Bewegung";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Seventeenth table, the last Kost table. The caption on failure
                                // would read GRANT INSERT, UPDATE, DELETE dbo.Kost2Plan.
                                SQL_TAB = "Kost2Plan";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Eighteenth table, the first of five Lohn tables, governed later
                                // by Chk_LohnBewegungen.
                                SQL_TAB = "LohnBewegungen";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Nineteenth table, dbo.LohnKonten. A failure here stops with
                                // eighteen tables granted.
                                SQL_TAB = "LohnKonten";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Twentieth table. For login buch the statement reads GRANT
                                // INSERT, UPDATE, DELETE ON dbo.LohnKrankenkassen TO [buch].
                                SQL_TAB = "LohnKrankenkassen";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Twenty-first table, dbo.LohnLohnarten. Like every grant in this
                                // list it adds write rights only; reads still depend on
                                // db_datareader until the later pass.
                                SQL_TAB = "LohnLohnarten";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Twenty-second table, the last Lohn table, governed later by
                                // Chk_LohnStatus.
                                SQL_TAB = "LohnStatus";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Twenty-third table, dbo.OffenePostenDebitoren. If it fails,
                                // twenty-two tables keep write grants without the later DENYs.
                                SQL_TAB = "OffenePostenDebitoren";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Twenty-fourth table, dbo.OffenePostenKreditoren, governed later
                                // by Chk_OffenePostenKreditoren.
                                SQL_TAB = "OffenePostenKreditoren";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Twenty-fifth table. The later pass grants or denies only SELECT
                                // on Protocol, so the INSERT, UPDATE and DELETE granted here stay
                                // whatever Chk_Protocol shows.
                                SQL_TAB = "Protocol";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Twenty-sixth table, the first of three Salden tables. A failure
                                // returns with twenty-five tables granted.
                                SQL_TAB = "SaldenDebitoren";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Twenty-seventh table, dbo.SaldenKreditoren, governed later by
                                // Chk_SaldenKreditoren.
                                SQL_TAB = "SaldenKreditoren";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Twenty-eighth table, dbo.SaldenSachkonten, the last Salden
                                // table.
                                SQL_TAB = "SaldenSachkonten";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Twenty-ninth table. From here the Stamm tables run in this
                                // order: StammMandant, StammDebitoren, StammKreditoren,
                                // StammSachkonten, StammUnterkonten, StammKost1, StammKost2,
                                // StammPersonal. The later pass uses another order, which does not
                                // change the result, because each table is treated on its own.
                                SQL_TAB = "StammMandant";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Thirtieth table, dbo.StammDebitoren. A failure here leaves
                                // twenty-nine tables with write grants.
                                SQL_TAB = "StammDebitoren";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Thirty-first table, dbo.StammKreditoren, governed later by
                                // Chk_StammKreditoren.
                                SQL_TAB = "StammKreditoren";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Thirty-second table. The caption on failure would read GRANT
                                // INSERT, UPDATE, DELETE dbo.StammSachkonten.
                                SQL_TAB = "StammSachkonten";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Thirty-third table, dbo.StammUnterkonten, governed later by
                                // Chk_StammUnterkonten.
                                SQL_TAB = "StammUnterkonten";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Thirty-fourth table, dbo.StammKost1. If it fails, thirty-three
                                // tables keep write grants and the profile row is never inserted.
                                SQL_TAB = "StammKost1";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Thirty-fifth table, dbo.StammKost2, governed later by
                                // Chk_StammKost2.
                                SQL_TAB = "StammKost2";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Thirty-sixth table, the last Stamm table, governed later by
                                // Chk_StammPersonal.
                                SQL_TAB = "StammPersonal";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Thirty-seventh table, dbo.SteuerSL. A failure stops with
                                // thirty-six tables granted.
                                SQL_TAB = "SteuerSL";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Thirty-eighth table, dbo.Wirtschaftsjahre, governed later by
                                // Chk_Wirtschaftsjahre.
                                SQL_TAB = "Wirtschaftsjahre";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Thirty-ninth table and the only one granted SELECT in this list.
                                // Because the later DENY on WkBBS leaves SELECT out, this grant
                                // keeps the profile table readable even when chk_WkBBS is cleared.
                                SQL_TAB = "WkBBS";

                                SQL =
                                    "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    // The caption lists only the write rights, although the
                                    // statement above also grants SELECT; it names the table
                                    // through SQL_TAB like the others.
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Fortieth table, dbo.WkDatenbank. Its later GRANT or DENY covers
                                // all four rights, unlike WkBBS just before it.
                                SQL_TAB = "WkDatenbank";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }


                                // Last table of the list, dbo.Zahlungskonditionen. After it the
                                // using block ends and disposes the shared connection; the profile
                                // insert opens a new one.
                                SQL_TAB = "Zahlungskonditionen";

                                SQL =
                                    "GRANT INSERT, UPDATE, DELETE ON dbo." + SQL_TAB + " TO [" + sqlLogin + "]";

                                try
                                {
                                    if (conn.State.ToString() == "Closed") { conn.Open(); }
                                    SqlCommand cmd = new SqlCommand(SQL, conn);
                                    cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "GRANT INSERT, UPDATE, DELETE dbo." + SQL_TAB);
                                    return;
                                }
                            }


                            // The profile row is written only after every grant above has
                            // succeeded; any failure in this block shows the Insert_BBS message
                            // and returns.
                            try
                            {
                                // A new connection under the SA account; the bulk copy needs it
                                // open before WriteToServer.
                                using (var aSqlC = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))

                                {
                                    // A new connection is never open, so Open always runs here.
                                    if (aSqlC.State != ConnectionState.Open) aSqlC.Open();

                                    // SqlBulkCopy with default options, so no triggers on WkBBS
                                    // fire and no check constraints are checked for this insert.
                                    using (var bulkCopyI = new SqlBulkCopy(aSqlC))

                                    {
                                        // The target is the WkBBS profile table, the same table
                                        // the update branch changes with UPDATE WkBBS.
                                        bulkCopyI.DestinationTableName = "WkBBS";
                                        // A timeout of 0 means no time limit for the write.
                                        bulkCopyI.BulkCopyTimeout = 0;

                                        // Mappings go by column name, source to destination. Only
                                        // mapped columns are sent, so a Bbs property without a
                                        // mapping is not written. A mapping whose name is missing
                                        // from the source table or from WkBBS makes WriteToServer
                                        // throw.
                                        bulkCopyI.ColumnMappings.Add("Sql_Server", "Sql_Server");
                                        bulkCopyI.ColumnMappings.Add("Sql_Database", "Sql_Database");
                                        bulkCopyI.ColumnMappings.Add("Sql_Login", "Sql_Login");
                                        bulkCopyI.ColumnMappings.Add("Id", "Id");
                                        bulkCopyI.ColumnMappings.Add("ErstelltAm", "ErstelltAm");
                                        bulkCopyI.ColumnMappings.Add("GeaendertAm", "GeaendertAm");
                                        // Sql_User is mapped, but this method never assigns it, so
                                        // the row gets whatever value a new Bbs holds there.
                                        bulkCopyI.ColumnMappings.Add("Sql_User", "Sql_User");
                                        // The role text from the combo box is stored as-is, for
                                        // example public or sysadmin.
                                        bulkCopyI.ColumnMappings.Add("srvrolemember", "srvrolemember");
                                        bulkCopyI.ColumnMappings.Add("AusgeziffertePostenDebitoren", "AusgeziffertePostenDebitoren");
                                        bulkCopyI.ColumnMappings.Add("AusgeziffertePostenKreditoren", "AusgeziffertePostenKreditoren");
                                        bulkCopyI.ColumnMappings.Add("BilanzGuv", "BilanzGuv");
                                        bulkCopyI.ColumnMappings.Add("FreieFelderMandant", "FreieFelderMandant");
                                        bulkCopyI.ColumnMappings.Add("FreieFelderStamm", "FreieFelderStamm");
                                        bulkCopyI.ColumnMappings.Add("KanzLeistungen", "KanzLeistungen");
                                        bulkCopyI.ColumnMappings.Add("KanzMitarbeiter", "KanzMitarbeiter");

                                        // The TaxElster column is mapped only in the developer
                                        // edition. In other editions the row leaves it to the
                                        // table's default, even though the object carries a value.
                                        if (Statics.IsDeveloperEdition)
                                        {
                                            bulkCopyI.ColumnMappings.Add("TaxElster", "TaxElster");
                                        }

                                        // This mapping is split over two lines but is the same
                                        // name-to-name pair as the others.
                                        bulkCopyI.ColumnMappings.Add("KanzRechnungsausgangsbuch",
                                            "KanzRechnungsausgangsbuch");
                                        bulkCopyI.ColumnMappings.Add("KanzRechnungspositionen", "KanzRechnungspositionen");
                                        bulkCopyI.ColumnMappings.Add("KanzVorgaenge", "KanzVorgaenge");
                                        bulkCopyI.ColumnMappings.Add("KontenblattDebitoren", "KontenblattDebitoren");
                                        bulkCopyI.ColumnMappings.Add("KontenblattKreditoren", "KontenblattKreditoren");
                                        bulkCopyI.ColumnMappings.Add("KontenblattSachkonten", "KontenblattSachkonten");
                                        bulkCopyI.ColumnMappings.Add("Kost1Bewegung", "Kost1Bewegung");
                                        bulkCopyI.ColumnMappings.Add("Kost1Plan", "Kost1Plan");
                                        bulkCopyI.ColumnMappings.Add("Kost2Bewegung", "Kost2Bewegung");
                                        bulkCopyI.ColumnMappings.Add("Kost2Plan", "Kost2Plan");
                                        bulkCopyI.ColumnMappings.Add("LohnBewegungen", "LohnBewegungen");
                                        bulkCopyI.ColumnMappings.Add("LohnKonten", "LohnKonten");
                                        bulkCopyI.ColumnMappings.Add("LohnKrankenkassen", "LohnKrankenkassen");
                                        bulkCopyI.ColumnMappings.Add("LohnLohnarten", "LohnLohnarten");
                                        bulkCopyI.ColumnMappings.Add("LohnStatus", "LohnStatus");
                                        bulkCopyI.ColumnMappings.Add("OffenePostenDebitoren", "OffenePostenDebitoren");
                                        bulkCopyI.ColumnMappings.Add("OffenePostenKreditoren", "OffenePostenKreditoren");
                                        bulkCopyI.ColumnMappings.Add("Protocol", "Protocol");
                                        bulkCopyI.ColumnMappings.Add("SaldenDebitoren", "SaldenDebitoren");
                                        bulkCopyI.ColumnMappings.Add("SaldenKreditoren", "SaldenKreditoren");
                                        bulkCopyI.ColumnMappings.Add("SaldenSachkonten", "SaldenSachkonten");
                                        bulkCopyI.ColumnMappings.Add("StammDebitoren", "StammDebitoren");
                                        bulkCopyI.ColumnMappings.Add("StammKost1", "StammKost1");
                                        bulkCopyI.ColumnMappings.Add("StammKost2", "StammKost2");
                                        bulkCopyI.ColumnMappings.Add("StammKreditoren", "StammKreditoren");
                                        bulkCopyI.ColumnMappings.Add("StammMandant", "StammMandant");
                                        bulkCopyI.ColumnMappings.Add("StammPersonal", "StammPersonal");
                                        bulkCopyI.ColumnMappings.Add("StammSachkonten", "StammSachkonten");
                                        bulkCopyI.ColumnMappings.Add("StammUnterkonten", "StammUnterkonten");
                                        bulkCopyI.ColumnMappings.Add("SteuerSL", "SteuerSL");
                                        bulkCopyI.ColumnMappings.Add("Wirtschaftsjahre", "Wirtschaftsjahre");
                                        bulkCopyI.ColumnMappings.Add("WkBBS", "WkBBS");
                                        bulkCopyI.ColumnMappings.Add("WkDatenbank", "WkDatenbank");
                                        // Last mapping. The flags mapped here match the table
                                        // flags used in the GRANT/DENY pass, one per table.
                                        bulkCopyI.ColumnMappings.Add("Zahlungskonditionen", "Zahlungskonditionen");

                                        #region [v2]

                                        // The DataTable is named after Bbs, but only its columns
                                        // matter; the destination comes from DestinationTableName.
                                        var tableI = new DataTable(typeof(Bbs).Name);

                                        //add columns
                                        var props = typeof(Bbs).GetProperties(BindingFlags.Public | BindingFlags.Instance);

                                        // One column per public instance property of Bbs. Because
                                        // mappings go by name, the order GetProperties returns
                                        // does not matter.
                                        foreach (var p in props)

                                        {
                                            // Columns.Add with only a name creates a string
                                            // column, so each value reaches SqlBulkCopy as text
                                            // and is converted to the WkBBS column type on write.
                                            // A value that cannot be converted makes WriteToServer
                                            // throw into the catch below.
                                            tableI.Columns.Add(p.Name);
                                        }

                                        //add rows
                                        foreach (var bbsEintrag in myDatacubebBbsList)

                                        {
                                            // One slot per property, in the same order as the
                                            // columns, so index j matches column j.
                                            var valuesI = new object[props.Length];

                                            // Copies each property's current value; the list has
                                            // one entry, so this builds one row.
                                            for (var j = 0; j < props.Length; j++)

                                            {
                                                // A null property value reaches Rows.Add as null,
                                                // which takes the column's default value, DBNull, so
                                                // it is written as NULL.
                                                valuesI[j] = props[j].GetValue(bbsEintrag, null);
                                            }

                                            // Adds the single row for the new user.
                                            tableI.Rows.Add(valuesI);
                                        }

                                        // Sends the one row to WkBBS; this is the only insert of
                                        // the profile on the creation path.
                                        bulkCopyI.WriteToServer(tableI);

                                        // Empties and disposes the table inside the bulk-copy
                                        // using, before the connection closes.
                                        tableI.Clear();
                                        tableI.Dispose();

                                    } // using BulkCopy #bulkCopyI

                                    #endregion
                                } // using Connection #aSqlC
                            }
                            catch (Exception ex)
                            {
                                // The message box uses the Hand icon, and the same exception is
                                // logged with the prefix Fehler Insert_BBS.
                                MessageBox.Show(ex.Message, "Insert_BBS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                ErrorLogger.Log("Fehler Insert_BBS: ", ex);
                                // Returning here leaves the login, user, roles and write grants in
                                // place, with no profile row and no GRANT/DENY pass.
                                return;
                            }

                            // Every table gets either GRANT or DENY of SELECT, INSERT, UPDATE and
                            // DELETE (Protocol: SELECT only, as runs write it), never neither.
                            // The user already reads all tables through db_datareader, and DENY
                            // takes precedence over that role grant in SQL Server, so an unticked
                            // table becomes unreadable only because of the DENY here. Members of
                            // sysadmin bypass permission checks, so for them these statements
                            // change nothing.
                            foreach (var item in myDatacubebBbsList)
                            {
                                // One try covers all tables for this item, so the first failing
                                // statement skips every table after it.
                                try
                                {
                                    // First table of the pass. Ticked, it adds SELECT to the
                                    // writes granted earlier. Cleared, the DENY of all four
                                    // overrides both the db_datareader read and the earlier write
                                    // grant.
                                    if (item.AusgeziffertePostenDebitoren == true)
                                    {
                                        // Each GRANT or DENY in this pass opens and disposes its
                                        // own connection, so the pass opens one connection per
                                        // table.
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " +
                                                              PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenDebitoren TO [" +
                                                  sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            // For login buch this reads DENY SELECT, INSERT,
                                            // UPDATE, DELETE ON dbo.AusgeziffertePostenDebitoren
                                            // TO [buch]. It replaces the INSERT, UPDATE and DELETE
                                            // grant from the first list.
                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenDebitoren TO [" +
                                                  sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Second table. A failure at this point leaves only
                                    // dbo.AusgeziffertePostenDebitoren in its final state; the
                                    // rest keep the first-list grants and role reads.
                                    if (item.AusgeziffertePostenKreditoren == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " +
                                                              PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenKreditoren TO [" +
                                                  sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenKreditoren TO [" +
                                                  sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Third table, dbo.BilanzGuv. With a non-public role the flag
                                    // is always true at creation, so this takes the GRANT branch.
                                    if (item.BilanzGuv == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.BilanzGuv TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.BilanzGuv TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Fourth table, governed by Chk_FreieFelderMandant. Each
                                    // branch builds its statement in SQL and runs it at once on
                                    // the fresh connection.
                                    if (item.FreieFelderMandant == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderMandant TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderMandant TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Fifth table, dbo.FreieFelderStamm. If this step throws, four
                                    // tables have their final state and the others keep write
                                    // grants plus reads from db_datareader.
                                    if (item.FreieFelderStamm == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderStamm TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderStamm TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Sixth table, dbo.KanzLeistungen. Ticked, SELECT is now
                                    // granted explicitly as well as through db_datareader.
                                    if (item.KanzLeistungen == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzLeistungen TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzLeistungen TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Seventh table, dbo.KanzMitarbeiter. A cleared box ends with
                                    // all four rights denied, whatever the first list granted.
                                    if (item.KanzMitarbeiter == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzMitarbeiter TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzMitarbeiter TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }

                                    // Eighth table, dbo.KanzRechnungsausgangsbuch, governed by
                                    // Chk_KanzRechnungsausgangsbuch for a public role.
                                    if (item.KanzRechnungsausgangsbuch == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungsausgangsbuch TO [" +
                                                  sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungsausgangsbuch TO [" +
                                                  sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Ninth table, dbo.KanzRechnungspositionen. The statement text
                                    // names the table directly here, with no SQL_TAB variable.
                                    if (item.KanzRechnungspositionen == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungspositionen TO [" +
                                                  sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungspositionen TO [" +
                                                  sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Tenth table, dbo.KanzVorgaenge, the last Kanz table in this
                                    // pass.
                                    if (item.KanzVorgaenge == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzVorgaenge TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzVorgaenge TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Eleventh table, dbo.KontenblattDebitoren. A failure here
                                    // leaves ten tables in their final state.
                                    if (item.KontenblattDebitoren == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattDebitoren TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattDebitoren TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Twelfth table, governed by Chk_KontenblattKreditoren.
                                    if (item.KontenblattKreditoren == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattKreditoren TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattKreditoren TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Thirteenth table, dbo.KontenblattSachkonten. Cleared, the
                                    // user can neither read nor change this table.
                                    if (item.KontenblattSachkonten == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattSachkonten TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattSachkonten TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Fourteenth table, the first Kost table. Ticked, the GRANT
                                    // adds SELECT to the existing write grant.
                                    if (item.Kost1Bewegung == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Bewegung TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Bewegung TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Fifteenth table, dbo.Kost1Plan, governed by Chk_Kost1Plan.
                                    if (item.Kost1Plan == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Plan TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Plan TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Sixteenth table, dbo.Kost2Bewegung. Its DENY, like the
                                    // others, names all four rights in one statement.
                                    if (item.Kost2Bewegung == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Bewegung TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Bewegung TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Seventeenth table, dbo.Kost2Plan, the last Kost table.
                                    if (item.Kost2Plan == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Plan TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Plan TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Eighteenth table, the first Lohn table. A failure from here
                                    // on still leaves the profile row in place, because the insert
                                    // ran before this pass.
                                    if (item.LohnBewegungen == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnBewegungen TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnBewegungen TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Nineteenth table, dbo.LohnKonten, governed by
                                    // Chk_LohnKonten.
                                    if (item.LohnKonten == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKonten TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKonten TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Twentieth table, dbo.LohnKrankenkassen. Cleared, the DENY
                                    // overrides the role read from db_datareader.
                                    if (item.LohnKrankenkassen == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKrankenkassen TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKrankenkassen TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Twenty-first table, dbo.LohnLohnarten, governed by
                                    // Chk_LohnLohnarten.
                                    if (item.LohnLohnarten == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnLohnarten TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnLohnarten TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Twenty-second table, dbo.LohnStatus, the last Lohn table.
                                    if (item.LohnStatus == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnStatus TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnStatus TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Twenty-third table, dbo.OffenePostenDebitoren. If this
                                    // throws, twenty-two tables have their final state.
                                    if (item.OffenePostenDebitoren == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenDebitoren TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenDebitoren TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Twenty-fourth table, dbo.OffenePostenKreditoren, governed by
                                    // Chk_OffenePostenKreditoren.
                                    if (item.OffenePostenKreditoren == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenKreditoren TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenKreditoren TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Twenty-fifth table. Only SELECT is granted or denied on
                                    // Protocol; the write grant from the first list stays in both
                                    // cases, so a cleared box leaves the user able to add rows but
                                    // not read them.
                                    if (item.Protocol == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT ON dbo.Protocol TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            // Denies reading only. INSERT, UPDATE and DELETE on
                                            // dbo.Protocol remain granted from the first list.
                                            SQL = "DENY SELECT ON dbo.Protocol TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Twenty-sixth table, the first Salden table, governed by
                                    // Chk_SaldenDebitoren.
                                    if (item.SaldenDebitoren == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenDebitoren TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenDebitoren TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Twenty-seventh table, dbo.SaldenKreditoren. Ticked, GRANT
                                    // adds SELECT to the earlier writes.
                                    if (item.SaldenKreditoren == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenKreditoren TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenKreditoren TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Twenty-eighth table, dbo.SaldenSachkonten, the last Salden
                                    // table.
                                    if (item.SaldenSachkonten == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenSachkonten TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenSachkonten TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Twenty-ninth table, dbo.StammDebitoren. This pass takes the
                                    // Stamm tables in the flag order, unlike the first list; each
                                    // table still ends in one state.
                                    if (item.StammDebitoren == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammDebitoren TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammDebitoren TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Thirtieth table, dbo.StammKost1, governed by Chk_StammKost1.
                                    if (item.StammKost1 == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost1 TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost1 TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Thirty-first table, dbo.StammKost2. A failure here leaves
                                    // thirty tables final and the rest with write grants and
                                    // reads.
                                    if (item.StammKost2 == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost2 TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost2 TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Thirty-second table, dbo.StammKreditoren, governed by
                                    // Chk_StammKreditoren.
                                    if (item.StammKreditoren == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKreditoren TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKreditoren TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Thirty-third table, dbo.StammMandant. Cleared, all four
                                    // rights are denied on it.
                                    if (item.StammMandant == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammMandant TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammMandant TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Thirty-fourth table, dbo.StammPersonal, governed by
                                    // Chk_StammPersonal.
                                    if (item.StammPersonal == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammPersonal TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammPersonal TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Thirty-fifth table, dbo.StammSachkonten. Ticked, SELECT is
                                    // added to the first-list writes.
                                    if (item.StammSachkonten == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammSachkonten TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammSachkonten TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Thirty-sixth table, dbo.StammUnterkonten, the last Stamm
                                    // table in this pass.
                                    if (item.StammUnterkonten == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammUnterkonten TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammUnterkonten TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Thirty-seventh table, dbo.SteuerSL, governed by
                                    // Chk_SteuerSL.
                                    if (item.SteuerSL == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SteuerSL TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SteuerSL TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Thirty-eighth table, dbo.Wirtschaftsjahre. After it only
                                    // WkBBS, WkDatenbank and Zahlungskonditionen remain.
                                    if (item.Wirtschaftsjahre == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Wirtschaftsjahre TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Wirtschaftsjahre TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // WkBBS gets write rights together with read rights in this
                                    // pass. A user with this flag can change the profile rows,
                                    // including their own.
                                    if (item.WkBBS == true)
                                    {
                                        // Thirty-ninth table. Ticked, this GRANT repeats what the
                                        // first list already gave on WkBBS.
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.WkBBS TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            // Only the write rights are denied. The SELECT granted
                                            // in the first list stays, so the user can still read
                                            // every profile row in WkBBS.
                                            SQL = "DENY INSERT, UPDATE, DELETE ON dbo.WkBBS TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Fortieth table, dbo.WkDatenbank. Unlike WkBBS, a cleared box
                                    // denies reading here too.
                                    if (item.WkDatenbank == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.WkDatenbank TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.WkDatenbank TO [" + sqlLogin + "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }


                                    // Last table of the pass, dbo.Zahlungskonditionen, governed by
                                    // Chk_Zahlungskonditionen.
                                    if (item.Zahlungskonditionen == true)
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Zahlungskonditionen TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        using (SqlConnection conn =
                                            new SqlConnection("Server = " + server + " ; Database = " + database +
                                                              " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                        {
                                            string SQL = string.Empty;

                                            SQL = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Zahlungskonditionen TO [" + sqlLogin +
                                                  "]";

                                            if (conn.State.ToString() == "Closed")
                                            {
                                                conn.Open();
                                            }

                                            SqlCommand cmd = new SqlCommand(SQL, conn);

                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Reports the failing GRANT or DENY with the Hand icon; the
                                    // tables handled before it keep their new state.
                                    MessageBox.Show(ex.Message, "Rechte im SQL-Server setzen", MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                                    // The exception is logged with the prefix Fehler Rechte im
                                    // SQL-Server setzen.
                                    ErrorLogger.Log("Fehler Rechte im SQL-Server setzen: ", ex);
                                    // Clearing the list while inside its foreach is followed at
                                    // once by break, so the loop does not step again over the
                                    // changed list.
                                    myDatacubebBbsList.Clear();
                                    // Leaves the pass but not the method, so the form is still
                                    // reset and InitializeForm still runs below.
                                    break;
                                }
                            }

                            // Empties the list once the pass is over, whether it finished or
                            // broke.
                            myDatacubebBbsList.Clear();
                    }
                }
                else if (NeuAnlage == false)
                {
                    // The update path builds its own list and object the same way as the creation
                    // path.
                    myDatacubebBbsList = new List<Bbs>();
                    comh = new Bbs();

                    // Server, database and login are filled in, but the UPDATE below writes none
                    // of them.
                    comh.Sql_Server = Lbl_SQL_Server2.Text;
                    comh.Sql_Database = Lbl_SQL_Database2.Text;
                    comh.Sql_Login = Txt_Sql_Login.Text;
                    // The key of the row to update comes from Lbl_Userid.Text and is matched in
                    // WHERE Id = @Id.
                    comh.Id = Lbl_Userid.Text;
                    // Only GeaendertAm is set. ErstelltAm stays unset, and the UPDATE does not
                    // write it, so the stored creation time is kept.
                    comh.GeaendertAm = DateTime.Now;
                    // Read as on creation; a missing selection throws and reaches the outer catch.
                    // On this path no server role membership is changed, and the value only
                    // travels in the object.
                    comh.srvrolemember = cbx_Server_Role.SelectedItem.ToString();
                    // Unlike creation, the boxes are taken as shown whatever role is selected, so
                    // a non-public role can be saved with cleared boxes here.
                    comh.AusgeziffertePostenDebitoren = Chk_AusgeziffertePostenDebitoren.Checked;
                    comh.AusgeziffertePostenKreditoren = Chk_AusgeziffertePostenKreditoren.Checked;
                    comh.BilanzGuv = Chk_BilanzGuv.Checked;
                    comh.FreieFelderMandant = Chk_FreieFelderMandant.Checked;
                    comh.FreieFelderStamm = Chk_FreieFelderStamm.Checked;
                    comh.KanzLeistungen = Chk_KanzLeistungen.Checked;
                    comh.KanzMitarbeiter = Chk_KanzMitarbeiter.Checked;
                    comh.KanzRechnungsausgangsbuch = Chk_KanzRechnungsausgangsbuch.Checked;
                    comh.KanzRechnungspositionen = Chk_KanzRechnungspositionen.Checked;
                    comh.KanzVorgaenge = Chk_KanzVorgaenge.Checked;

                    // As on creation, TaxElster comes from its box only in the developer edition.
                    // Only the developer UPDATE below writes it.
                    if (Statics.IsDeveloperEdition)
                    {
                        comh.TaxElster = Chk_Tax_Elster.Checked;
                    }

                    comh.KontenblattDebitoren = Chk_KontenblattDebitoren.Checked;
                    comh.KontenblattKreditoren = Chk_KontenblattKreditoren.Checked;
                    comh.KontenblattSachkonten = Chk_KontenblattSachkonten.Checked;
                    comh.Kost1Bewegung = Chk_Kost1Bewegung.Checked;
                    comh.Kost1Plan = Chk_Kost1Plan.Checked;
                    comh.Kost2Bewegung = Chk_Kost2Bewegung.Checked;
                    comh.Kost2Plan = Chk_Kost2Plan.Checked;
                    comh.LohnBewegungen = Chk_LohnBewegungen.Checked;
                    comh.LohnKonten = Chk_LohnKonten.Checked;
                    comh.LohnKrankenkassen = Chk_LohnKrankenkassen.Checked;
                    comh.LohnLohnarten = Chk_LohnLohnarten.Checked;
                    comh.LohnStatus = Chk_LohnStatus.Checked;
                    comh.OffenePostenDebitoren = Chk_OffenePostenDebitoren.Checked;
                    comh.OffenePostenKreditoren = Chk_OffenePostenKreditoren.Checked;
                    comh.Protocol = Chk_Protocol.Checked;
                    comh.SaldenDebitoren = Chk_SaldenDebitoren.Checked;
                    comh.SaldenKreditoren = Chk_SaldenKreditoren.Checked;
                    comh.SaldenSachkonten = Chk_SaldenSachkonten.Checked;
                    comh.StammDebitoren = Chk_StammDebitoren.Checked;
                    comh.StammKost1 = Chk_StammKost1.Checked;
                    comh.StammKost2 = Chk_StammKost2.Checked;
                    comh.StammKreditoren = Chk_StammKreditoren.Checked;
                    comh.StammMandant = Chk_StammMandant.Checked;
                    comh.StammPersonal = Chk_StammPersonal.Checked;
                    comh.StammSachkonten = Chk_StammSachkonten.Checked;
                    comh.StammUnterkonten = Chk_StammUnterkonten.Checked;
                    comh.SteuerSL = Chk_SteuerSL.Checked;
                    comh.Wirtschaftsjahre = Chk_Wirtschaftsjahre.Checked;
                    // Decides whether the user keeps write rights on WkBBS after this save.
                    comh.WkBBS = chk_WkBBS.Checked;
                    comh.WkDatenbank = Chk_WkDatenbank.Checked;
                    comh.Zahlungskonditionen = Chk_Zahlungskonditionen.Checked;

                    // The single entry used by the UPDATE, by RechteInProfilenAendern and by the
                    // rights pass.
                    myDatacubebBbsList.Add(comh);

                    // The profile UPDATE and the call to RechteInProfilenAendern share this SA
                    // connection and one try.
                    using (var aSqlC = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                    {
                        try
                        {
                            // A new connection is never open, so Open always runs.
                            if (aSqlC.State != ConnectionState.Open) aSqlC.Open();

                            string strSql = string.Empty;

                            // Two versions of the statement differ only in the TaxElster column,
                            // which only the developer edition writes.
                            if (Statics.IsDeveloperEdition)
                            {
                                // Each flag is inlined as bool.ToString in quotes, which SQL
                                // Server converts to bit. For example, a ticked BilanzGuv box
                                // yields BilanzGuv = 'True' and a cleared one BilanzGuv = 'False'.
                                // Only GeaendertAm and Id are parameters.
                                strSql = "Update WkBBS SET" + " GeaendertAm = " + "@GeaendertAm" +
                                         " , AusgeziffertePostenDebitoren = " + "'" +
                                         comh.AusgeziffertePostenDebitoren.ToString() + "'" +
                                         " , AusgeziffertePostenKreditoren = " + "'" +
                                         comh.AusgeziffertePostenKreditoren.ToString() + "'" + " , BilanzGuv = " + "'" +
                                         comh.BilanzGuv.ToString() + "'" + " , FreieFelderMandant = " + "'" +
                                         comh.FreieFelderMandant.ToString() + "'" + " , FreieFelderStamm = " + "'" +
                                         comh.FreieFelderStamm.ToString() + "'" + " , KanzLeistungen = " + "'" +
                                         comh.KanzLeistungen.ToString() + "'" + " , KanzMitarbeiter = " + "'" +
                                         comh.KanzMitarbeiter.ToString() + "'" +
                                         " , KanzRechnungsausgangsbuch = " + "'" +
                                         comh.KanzRechnungsausgangsbuch.ToString() + "'" +
                                         " , KanzRechnungspositionen = " + "'" +
                                         comh.KanzRechnungspositionen.ToString() + "'" + " , KanzVorgaenge = " + "'" +
                                         comh.KanzVorgaenge.ToString() + "'" + " , KontenblattDebitoren = " + "'" +
                                         comh.KontenblattDebitoren.ToString() + "'" +
                                         " , KontenblattKreditoren = " + "'" + comh.KontenblattKreditoren.ToString() +
                                         "'" + " , KontenblattSachkonten = " + "'" +
                                         comh.KontenblattSachkonten.ToString() + "'" + " , Kost1Bewegung = " + "'" +
                                         comh.Kost1Bewegung.ToString() + "'" + " , Kost1Plan = " + "'" +
                                         comh.Kost1Plan.ToString() + "'" + " , Kost2Bewegung = " + "'" +
                                         comh.Kost2Bewegung.ToString() + "'" + " , Kost2Plan = " + "'" +
                                         comh.Kost2Plan.ToString() + "'" + " , LohnBewegungen = " + "'" +
                                         comh.LohnBewegungen.ToString() + "'" + " , LohnKonten = " + "'" +
                                         comh.LohnKonten.ToString() + "'" + " , LohnKrankenkassen = " + "'" +
                                         comh.LohnKrankenkassen.ToString() + "'" + " , LohnLohnarten = " + "'" +
                                         comh.LohnLohnarten.ToString() + "'" + " , LohnStatus = " + "'" +
                                         comh.LohnStatus.ToString() + "'" + " , OffenePostenDebitoren = " + "'" +
                                         comh.OffenePostenDebitoren.ToString() + "'" +
                                         " , OffenePostenKreditoren = " + "'" + comh.OffenePostenKreditoren.ToString() +
                                         "'" + " , Protocol = " + "'" + comh.Protocol.ToString() + "'" +
                                         " , SaldenDebitoren = " + "'" + comh.SaldenDebitoren.ToString() + "'" +
                                         " , SaldenKreditoren = " + "'" + comh.SaldenKreditoren.ToString() + "'" +
                                         " , SaldenSachkonten = " + "'" + comh.SaldenSachkonten.ToString() + "'" +
                                         " , StammDebitoren = " + "'" + comh.StammDebitoren.ToString() + "'" +
                                         " , StammKost1 = " + "'" + comh.StammKost1.ToString() + "'" +
                                         " , StammKost2 = " + "'" + comh.StammKost2.ToString() + "'" +
                                         " , StammKreditoren = " + "'" + comh.StammKreditoren.ToString() + "'" +
                                         " , StammMandant = " + "'" + comh.StammMandant.ToString() + "'" +
                                         " , StammPersonal = " + "'" + comh.StammPersonal.ToString() + "'" +
                                         " , StammSachkonten = " + "'" + comh.StammSachkonten.ToString() + "'" +
                                         " , StammUnterkonten = " + "'" + comh.StammUnterkonten.ToString() + "'" +
                                         " , SteuerSL = " + "'" + comh.SteuerSL.ToString() + "'" +
                                         " , Wirtschaftsjahre = " + "'" + comh.Wirtschaftsjahre.ToString() + "'" +
                                         " , WkBBS = " + "'" + comh.WkBBS.ToString() + "'" + " , WkDatenbank = " + "'" +
                                         comh.WkDatenbank.ToString() + "'" + " , Zahlungskonditionen = " + "'" +
                                         comh.Zahlungskonditionen.ToString() + "'" + " , TaxElster = " + "'" +
                                         comh.TaxElster.ToString() + "'" + " " + " WHERE " + "Id = " + "@Id";
                            }
                            else
                            {
                                // The same statement without TaxElster, so in other editions the
                                // stored TaxElster value is left as it was.
                                strSql = "Update WkBBS SET" + " GeaendertAm = " + "@GeaendertAm" +
                                         " , AusgeziffertePostenDebitoren = " + "'" +
                                         comh.AusgeziffertePostenDebitoren.ToString() + "'" +
                                         " , AusgeziffertePostenKreditoren = " + "'" +
                                         comh.AusgeziffertePostenKreditoren.ToString() + "'" + " , BilanzGuv = " + "'" +
                                         comh.BilanzGuv.ToString() + "'" + " , FreieFelderMandant = " + "'" +
                                         comh.FreieFelderMandant.ToString() + "'" + " , FreieFelderStamm = " + "'" +
                                         comh.FreieFelderStamm.ToString() + "'" + " , KanzLeistungen = " + "'" +
                                         comh.KanzLeistungen.ToString() + "'" + " , KanzMitarbeiter = " + "'" +
                                         comh.KanzMitarbeiter.ToString() + "'" +
                                         " , KanzRechnungsausgangsbuch = " + "'" +
                                         comh.KanzRechnungsausgangsbuch.ToString() + "'" +
                                         " , KanzRechnungspositionen = " + "'" +
                                         comh.KanzRechnungspositionen.ToString() + "'" + " , KanzVorgaenge = " + "'" +
                                         comh.KanzVorgaenge.ToString() + "'" + " , KontenblattDebitoren = " + "'" +
                                         comh.KontenblattDebitoren.ToString() + "'" +
                                         " , KontenblattKreditoren = " + "'" + comh.KontenblattKreditoren.ToString() +
                                         "'" + " , KontenblattSachkonten = " + "'" +
                                         comh.KontenblattSachkonten.ToString() + "'" + " , Kost1Bewegung = " + "'" +
                                         comh.Kost1Bewegung.ToString() + "'" + " , Kost1Plan = " + "'" +
                                         comh.Kost1Plan.ToString() + "'" + " , Kost2Bewegung = " + "'" +
                                         comh.Kost2Bewegung.ToString() + "'" + " , Kost2Plan = " + "'" +
                                         comh.Kost2Plan.ToString() + "'" + " , LohnBewegungen = " + "'" +
                                         comh.LohnBewegungen.ToString() + "'" + " , LohnKonten = " + "'" +
                                         comh.LohnKonten.ToString() + "'" + " , LohnKrankenkassen = " + "'" +
                                         comh.LohnKrankenkassen.ToString() + "'" + " , LohnLohnarten = " + "'" +
                                         comh.LohnLohnarten.ToString() + "'" + " , LohnStatus = " + "'" +
                                         comh.LohnStatus.ToString() + "'" + " , OffenePostenDebitoren = " + "'" +
                                         comh.OffenePostenDebitoren.ToString() + "'" +
                                         " , OffenePostenKreditoren = " + "'" + comh.OffenePostenKreditoren.ToString() +
                                         "'" + " , Protocol = " + "'" + comh.Protocol.ToString() + "'" +
                                         " , SaldenDebitoren = " + "'" + comh.SaldenDebitoren.ToString() + "'" +
                                         " , SaldenKreditoren = " + "'" + comh.SaldenKreditoren.ToString() + "'" +
                                         " , SaldenSachkonten = " + "'" + comh.SaldenSachkonten.ToString() + "'" +
                                         " , StammDebitoren = " + "'" + comh.StammDebitoren.ToString() + "'" +
                                         " , StammKost1 = " + "'" + comh.StammKost1.ToString() + "'" +
                                         " , StammKost2 = " + "'" + comh.StammKost2.ToString() + "'" +
                                         " , StammKreditoren = " + "'" + comh.StammKreditoren.ToString() + "'" +
                                         " , StammMandant = " + "'" + comh.StammMandant.ToString() + "'" +
                                         " , StammPersonal = " + "'" + comh.StammPersonal.ToString() + "'" +
                                         " , StammSachkonten = " + "'" + comh.StammSachkonten.ToString() + "'" +
                                         " , StammUnterkonten = " + "'" + comh.StammUnterkonten.ToString() + "'" +
                                         " , SteuerSL = " + "'" + comh.SteuerSL.ToString() + "'" +
                                         " , Wirtschaftsjahre = " + "'" + comh.Wirtschaftsjahre.ToString() + "'" +
                                         " , WkBBS = " + "'" + comh.WkBBS.ToString() + "'" + " , WkDatenbank = " + "'" +
                                         comh.WkDatenbank.ToString() + "'" + " , Zahlungskonditionen = " + "'" +
                                         comh.Zahlungskonditionen.ToString() + "'" + " " + " WHERE " + "Id = " + "@Id";
                            }

                            // The statement runs on the connection opened above.
                            var sqlCmdI = new SqlCommand(strSql, aSqlC);
                            // AddWithValue takes the type from the value, so a DateTime parameter
                            // is sent for GeaendertAm.
                            sqlCmdI.Parameters.AddWithValue("@GeaendertAm", comh.GeaendertAm);
                            // The Id from the label is sent as a string. If no row has this Id,
                            // the UPDATE changes 0 rows without an error and the method goes on.
                            sqlCmdI.Parameters.AddWithValue("@Id", comh.Id);
                            // Writes the new flags and change time into the existing profile row
                            // before any right is touched.
                            sqlCmdI.ExecuteNonQuery();
                            
                            // Gets the one-item list after the row is saved. If it throws, the
                            // catch below returns before the table rights are reapplied.
                            RechteInProfilenAendern(myDatacubebBbsList);
                        }
                        catch (Exception ex)
                        {
                            // Reports a failed UPDATE or a failure in RechteInProfilenAendern with
                            // the caption Update Datacube-User.
                            MessageBox.Show(ex.Message, "Update Datacube-User", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ErrorLogger.Log("Fehler Update Datacube-User: ", ex);
                            // Returning here skips the rights pass and the reset, so the form
                            // stays in edit mode with its entries.
                            return;
                        }
                    }


                    // The outer try catches what falls outside the per-item try. The finally below
                    // empties the list on every way out.
                    try
                    {
                        // Rights are reapplied from the new flags. For the same principal, object
                        // and permission, GRANT replaces an earlier DENY and DENY replaces an
                        // earlier GRANT, so toggling a box switches the state.
                        foreach (var item in myDatacubebBbsList)
                        {
                            try
                            {
                                // First table on update. Ticked, GRANT of all four replaces an
                                // earlier DENY. Cleared, DENY replaces an earlier GRANT and
                                // overrides the db_datareader read.
                                if (item.AusgeziffertePostenDebitoren == true)
                                {
                                    // Each statement here opens its own connection from the same
                                    // credentials and disposes it when the using ends.
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenDebitoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenDebitoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Second table, dbo.AusgeziffertePostenKreditoren, governed by its
                                // box as shown now.
                                if (item.AusgeziffertePostenKreditoren == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenKreditoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 =
                                        new SqlConnection("Server = " + server + " ; Database = " + database +
                                                          " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.AusgeziffertePostenKreditoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Third table, dbo.BilanzGuv. If the box was cleared at the last
                                // save and is ticked now, the DENY from then becomes a GRANT.
                                if (item.BilanzGuv == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.BilanzGuv TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.BilanzGuv TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Fourth table, dbo.FreieFelderMandant. A failure here leaves
                                // three tables updated and the rest in their earlier state.
                                if (item.FreieFelderMandant == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderMandant TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderMandant TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Fifth table, dbo.FreieFelderStamm, governed by
                                // Chk_FreieFelderStamm.
                                if (item.FreieFelderStamm == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderStamm TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.FreieFelderStamm TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Sixth table, dbo.KanzLeistungen. Both branches name all four
                                // rights, so one statement sets the full state.
                                if (item.KanzLeistungen == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzLeistungen TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzLeistungen TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Seventh table, dbo.KanzMitarbeiter, governed by
                                // Chk_KanzMitarbeiter.
                                if (item.KanzMitarbeiter == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzMitarbeiter TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzMitarbeiter TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Eighth table, dbo.KanzRechnungsausgangsbuch. Clearing its box
                                // now denies reading and writing from the next session on.
                                if (item.KanzRechnungsausgangsbuch == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungsausgangsbuch TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungsausgangsbuch TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Ninth table, dbo.KanzRechnungspositionen, governed by
                                // Chk_KanzRechnungspositionen.
                                if (item.KanzRechnungspositionen == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungspositionen TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzRechnungspositionen TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Tenth table, dbo.KanzVorgaenge, the last Kanz table.
                                if (item.KanzVorgaenge == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KanzVorgaenge TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KanzVorgaenge TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Eleventh table, dbo.KontenblattDebitoren. If this throws, ten
                                // tables have the new state and the rest keep the state of the
                                // last save.
                                if (item.KontenblattDebitoren == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattDebitoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattDebitoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Twelfth table, dbo.KontenblattKreditoren, governed by
                                // Chk_KontenblattKreditoren.
                                if (item.KontenblattKreditoren == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattKreditoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattKreditoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Thirteenth table, dbo.KontenblattSachkonten. Ticked, SELECT,
                                // INSERT, UPDATE and DELETE are granted in one statement.
                                if (item.KontenblattSachkonten == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattSachkonten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.KontenblattSachkonten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Fourteenth table, the first Kost table, governed by
                                // Chk_Kost1Bewegung.
                                if (item.Kost1Bewegung == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Bewegung TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Bewegung TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Fifteenth table, dbo.Kost1Plan. A box ticked again after a save
                                // with it cleared turns the DENY into a GRANT.
                                if (item.Kost1Plan == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Plan TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost1Plan TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Sixteenth table, dbo.Kost2Bewegung, governed by
                                // Chk_Kost2Bewegung.
                                if (item.Kost2Bewegung == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Bewegung TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Bewegung TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Seventeenth table, dbo.Kost2Plan, the last Kost table.
                                if (item.Kost2Plan == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Plan TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Kost2Plan TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Eighteenth table, the first Lohn table. The profile row already
                                // carries the new flags, even if a step from here on fails.
                                if (item.LohnBewegungen == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnBewegungen TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnBewegungen TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Nineteenth table, dbo.LohnKonten, governed by Chk_LohnKonten.
                                if (item.LohnKonten == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKonten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKonten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Twentieth table, dbo.LohnKrankenkassen. Cleared, the DENY
                                // overrides the role read.
                                if (item.LohnKrankenkassen == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKrankenkassen TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }

                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnKrankenkassen TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Twenty-first table, dbo.LohnLohnarten, governed by
                                // Chk_LohnLohnarten.
                                if (item.LohnLohnarten == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnLohnarten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnLohnarten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Twenty-second table, dbo.LohnStatus, the last Lohn table.
                                if (item.LohnStatus == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.LohnStatus TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.LohnStatus TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Twenty-third table, dbo.OffenePostenDebitoren. A failure here
                                // leaves twenty-two tables updated.
                                if (item.OffenePostenDebitoren == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenDebitoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenDebitoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Twenty-fourth table, dbo.OffenePostenKreditoren, governed by
                                // Chk_OffenePostenKreditoren.
                                if (item.OffenePostenKreditoren == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenKreditoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.OffenePostenKreditoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Twenty-fifth table. As on creation, Protocol only switches
                                // SELECT; its INSERT, UPDATE and DELETE state is not changed on
                                // this path.
                                if (item.Protocol == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT ON dbo.Protocol TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        // Denies only reading Protocol; write rights stay as the
                                        // creation list left them.
                                        var strSqlRechte = "DENY SELECT ON dbo.Protocol TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Twenty-sixth table, the first Salden table, governed by
                                // Chk_SaldenDebitoren.
                                if (item.SaldenDebitoren == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenDebitoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenDebitoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Twenty-seventh table, dbo.SaldenKreditoren. Both branches set
                                // all four rights at once.
                                if (item.SaldenKreditoren == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenKreditoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenKreditoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Twenty-eighth table, dbo.SaldenSachkonten, the last Salden
                                // table.
                                if (item.SaldenSachkonten == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenSachkonten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SaldenSachkonten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Twenty-ninth table, dbo.StammDebitoren, the first Stamm table in
                                // this pass.
                                if (item.StammDebitoren == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammDebitoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammDebitoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Thirtieth table, dbo.StammKost1, governed by Chk_StammKost1.
                                if (item.StammKost1 == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost1 TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost1 TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Thirty-first table, dbo.StammKost2. A failure leaves thirty
                                // tables updated.
                                if (item.StammKost2 == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost2 TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKost2 TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Thirty-second table, dbo.StammKreditoren, governed by
                                // Chk_StammKreditoren.
                                if (item.StammKreditoren == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammKreditoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammKreditoren TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Thirty-third table, dbo.StammMandant. Cleared, all four rights
                                // are denied.
                                if (item.StammMandant == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammMandant TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammMandant TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Thirty-fourth table, dbo.StammPersonal, governed by
                                // Chk_StammPersonal.
                                if (item.StammPersonal == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammPersonal TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammPersonal TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Thirty-fifth table, dbo.StammSachkonten. Ticked, a DENY from an
                                // earlier save is replaced.
                                if (item.StammSachkonten == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammSachkonten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammSachkonten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Thirty-sixth table, dbo.StammUnterkonten, the last Stamm table.
                                if (item.StammUnterkonten == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.StammUnterkonten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.StammUnterkonten TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Thirty-seventh table, dbo.SteuerSL, governed by Chk_SteuerSL.
                                if (item.SteuerSL == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.SteuerSL TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.SteuerSL TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Thirty-eighth table, dbo.Wirtschaftsjahre. Three tables follow
                                // it.
                                if (item.Wirtschaftsjahre == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Wirtschaftsjahre TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Wirtschaftsjahre TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Thirty-ninth table, the profile table. Ticked, the user gets
                                // full rights on WkBBS again.
                                if (item.WkBBS == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.WkBBS TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        // Denies only writing WkBBS. A SELECT grant from creation
                                        // stays, so the profile rows remain readable.
                                        var strSqlRechte = "DENY INSERT, UPDATE, DELETE ON dbo.WkBBS TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Fortieth table, dbo.WkDatenbank. Cleared, reading is denied too.
                                if (item.WkDatenbank == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.WkDatenbank TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.WkDatenbank TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }


                                // Last table, dbo.Zahlungskonditionen, governed by
                                // Chk_Zahlungskonditionen.
                                if (item.Zahlungskonditionen == true)
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "GRANT SELECT, INSERT, UPDATE, DELETE ON dbo.Zahlungskonditionen TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    using (var aSqlC2 = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA))
                                    {
                                        var strSqlRechte = "DENY SELECT, INSERT, UPDATE, DELETE ON dbo.Zahlungskonditionen TO [" + sqlLogin + "]";

                                        if (aSqlC2.State != ConnectionState.Open) aSqlC2.Open();

                                        var sqlCommandI = new SqlCommand(strSqlRechte, aSqlC2);

                                        sqlCommandI.ExecuteNonQuery();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Shown with the Hand icon; the tables before the failing one keep
                                // their new state.
                                MessageBox.Show(ex.Message, "Rechte im SQL-Server setzen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                // Logged with the prefix Fehler Rechte im SQL-Server setzen, as on
                                // the creation path.
                                ErrorLogger.Log("Fehler Rechte im SQL-Server setzen: ", ex);
                                // Emptied right before break, so the foreach does not continue
                                // over the changed list.
                                myDatacubebBbsList.Clear();
                                // Leaves the loop only. The code after the loop and the form reset
                                // below still run.
                                break;
                            }
                        }

                        // Shown after the loop, once the one item in the list has been processed.
                        MessageBox.Show("Die Benutzerrechte wurden aktualisiert.", "BBS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Emptied again; the finally below does the same on every way out of the
                        // try.
                        myDatacubebBbsList.Clear();
                    }
                    catch (Exception ex)
                    {
                        // Catches what is thrown outside the per-item try in this block, with the
                        // caption Update SQl Tabellen.
                        MessageBox.Show(ex.Message, "Update SQl Tabellen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        ErrorLogger.Log("Fehler Update SQL-Tabellen: ", ex);
                        myDatacubebBbsList.Clear();
                        // Returning skips the reset, after the finally has cleared the list.
                        return;
                    }
                    finally
                    {
                        // Runs on success and on the return above, so the list is always empty
                        // when this block is left.
                        myDatacubebBbsList.Clear();
                    }
                }

                // Reached after either path has run through, including a rights pass that broke on
                // an error. Every return above skips this reset.
                Grp_SQL_LoginUser.Enabled = false;
                Grp_SQL_Tabellen.Enabled = false;
                Grp_DatacubeBBS.Enabled = false;
                Grp_SQL_Tabellen.Enabled = false;

                // The password boxes are enabled and emptied, so the typed password does not stay
                // in the form after saving.
                Txt_Sql_Password.Enabled = true;
                Txt_Sql_Password_Confirm.Enabled = true;
                Txt_Sql_Password.Text = string.Empty;
                Txt_Sql_Password_Confirm.Text = string.Empty;

                // Back in browse mode: edit and new are available, and undo and save are off until
                // the next edit.
                Ts_Btn_User_Edit.Enabled = true;
                Ts_Btn_User_New.Enabled = true;
                Ts_Btn_Undo.Enabled = false;
                Ts_Btn_User_Safe.Enabled = false;

                // The login box is emptied and enabled for the next entry.
                Txt_Sql_Login.Text = string.Empty;
                Txt_Sql_Login.Enabled = true;
                Txt_Sql_User.Text = string.Empty;
                // Both password boxes are made visible again after the save.
                Txt_Sql_Password.Visible = true;
                Txt_Sql_Password_Confirm.Visible = true;

                // Called last, after all controls have been reset.
                InitializeForm();
            }
            catch (Exception ex)
            {
                // Catches anything not caught inside, such as a null SelectedItem. The message
                // uses the Information icon with the caption Hinweis, and the error is logged.
                MessageBox.Show(ex.Message, "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ErrorLogger.Log("Fehler: ", ex);
                // Closing the form discards all entries; the rights and rows written before the
                // exception stay as they are.
                this.Close();
            }


        }

        #endregion
    }
}
