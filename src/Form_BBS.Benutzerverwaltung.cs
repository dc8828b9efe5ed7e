/*
 * Manages SQL Server users for the DataCube from a WinForms form. A grid click loads one WkBBS row
 * into labels and checkboxes, and stores the row id, SQL login and SQL user in fields that the
 * delete and password handlers later read. Toolbar handlers switch the form between idle, new and
 * edit modes, and ask for confirmation before saving or deleting. Deleting removes the WkBBS row,
 * then the database user, then the server login if no other online database still maps it.
 * Permission flags can also be copied into every JSON profile file whose decoded login, server and
 * database match the current form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using System.Data.SqlClient;

namespace TelroVo.DataCube
{
    /// <summary>
    /// Benutzerverwaltung für SQL-Server-Datenbanken.
    /// </summary>
    public partial class Form_BBS : Form
    {
        /// <summary>
        /// Uses only the first entry of bbsItem, before any try block, so an empty list throws
        /// ArgumentOutOfRangeException and a null list throws NullReferenceException to the caller.
        /// Every other profile file in the folder is checked and rewritten independently.
        /// </summary>
        protected void RechteInProfilenAendern(List<Parameter.Bbs> bbsItem)
        {
            // Counts files that were actually rewritten, and is used only for the final log line.
            int geaenderteProfile = 0;
            var eintrag = bbsItem[0];

            // If the profile folder is missing, the user sees an error and no file is touched.
            if (!Directory.Exists(DorrinexDataCubePath))
            {
                MessageBox.Show("Kein Zugriff auf alle Profildateien.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.Log("Fehler: Kein Zugriff auf alle Profildateien.");
                return;
            }

            // Only the top level of the folder is searched, and the main settings file ending in
            // DorrinexDataCube.json is left out. ToList fixes the file list before any file is
            // rewritten.
            var jsonFiles = Directory.EnumerateFiles(DorrinexDataCubePath, "*.json", SearchOption.TopDirectoryOnly)
                .Where(f => !f.EndsWith("DorrinexDataCube.json", StringComparison.OrdinalIgnoreCase))
                .ToList();

            foreach (var jsonFile in jsonFiles)
            {
                try
                {
                    var json = File.ReadAllText(jsonFile, Encoding.Default);
                    // A file holding only the JSON literal null gives null and is skipped by the
                    // next line. An empty or malformed file throws JsonException instead and ends
                    // up in the catch below.
                    var faktoren = JsonSerializer.Deserialize<Faktoren>(json);
                    if (faktoren is null) continue; // leere Datei ignorieren

                    // The profile keeps its SQL user, server and database as strings that are
                    // passed through Profile.Base64Decode before they are compared with the form.
                    var user = Profile.Base64Decode(faktoren.SqlUser);
                    var server = Profile.Base64Decode(faktoren.SqlServer);
                    var datenbank = Profile.Base64Decode(faktoren.SqlDbo);

                    // All three values must match ordinally, so case matters. A profile user "abc"
                    // does not match "ABC" typed in the login box, and that profile stays
                    // unchanged.
                    if (string.Equals(user, Txt_Sql_Login.Text, StringComparison.Ordinal) &&
                        string.Equals(server, Lbl_SQL_Server.Text, StringComparison.Ordinal) &&
                        string.Equals(datenbank, Lbl_SQL_Database.Text, StringComparison.Ordinal))
                    {
                        // Berechtigungen in das gefundene Profil übernehmen
                        RechteUebernehmen(faktoren, eintrag);

                        // The whole Faktoren object is serialized with default options, so the
                        // file is rewritten from the deserialized object rather than patched in
                        // place.
                        string backToJson = JsonSerializer.Serialize(faktoren);
                        File.WriteAllText(jsonFile, backToJson);
                        geaenderteProfile++;
                    }
                }
				// Dateien, die nicht gelesen werden können, werden übersprungen
                catch (Exception ex)
                {
                    // Each failing file shows its own message box, so several bad files mean
                    // several dialogs before the loop finishes.
                    MessageBox.Show($"Fehler beim Verarbeiten der Datei '{jsonFile}': {ex.Message}", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLogger.Log("Fehler: ", ex);
                }
            }

            // When no profile matched, nothing is logged and the user gets no message.
            if (geaenderteProfile > 0)
            {
                ErrorLogger.Log($"Geänderte Rechte in Profilen: {geaenderteProfile}");
            }
        }

        /// <summary>
        /// Copies 28 permission flags from the Bbs entry onto the profile object. Faktoren
        /// properties not listed here keep the values read from the file.
        /// </summary>
        protected void RechteUebernehmen(Faktoren faktoren, Parameter.Bbs eintrag)
        {
            faktoren.Chk_Auto_SslZkd            = eintrag.SteuerSL;
            faktoren.Chk_Auto_Debitoren         = eintrag.StammDebitoren;
            faktoren.Chk_Auto_Kreditoren        = eintrag.StammKreditoren;
            faktoren.Chk_Auto_Sachkonten        = eintrag.StammSachkonten;
            faktoren.Chk_Auto_Unterkonten       = eintrag.StammUnterkonten;
            faktoren.Chk_BilanzGuv              = eintrag.BilanzGuv;
            faktoren.Chk_Auto_Kblatt_Debitoren  = eintrag.KontenblattDebitoren;
            faktoren.Chk_Auto_Kblatt_Kreditoren = eintrag.KontenblattKreditoren;
            faktoren.Chk_Auto_Kblatt_Sachkonten = eintrag.KontenblattSachkonten;
            faktoren.Chk_Auto_Salden_Debitoren  = eintrag.SaldenDebitoren;
            faktoren.Chk_Auto_Salden_Kreditoren = eintrag.SaldenKreditoren;
            faktoren.Chk_Auto_Salden_Sachkonten = eintrag.SaldenSachkonten;
            faktoren.Chk_Auto_Op_Debitoren      = eintrag.OffenePostenDebitoren;
            faktoren.Chk_Auto_Op_Kreditoren     = eintrag.OffenePostenKreditoren;
            faktoren.Chk_Auto_Ausgez_Debitoren  = eintrag.AusgeziffertePostenDebitoren;
            faktoren.Chk_Auto_Ausgez_Kreditoren = eintrag.AusgeziffertePostenKreditoren;
            faktoren.Chk_Auto_Personal          = eintrag.StammPersonal;
            faktoren.Chk_Lohn_Krankenkassen     = eintrag.LohnKrankenkassen;
            faktoren.Chk_Lohn_Lohnarten         = eintrag.LohnLohnarten;
            faktoren.Chk_Lohn_Lohnbewegung      = eintrag.LohnBewegungen;
            faktoren.Chk_Lohn_Lohnkonten        = eintrag.LohnKonten;
            faktoren.Chk_Lohn_LohnStatus        = eintrag.LohnStatus;
            faktoren.Chk_Auto_Kost1             = eintrag.StammKost1;
            faktoren.Chk_Kost1_Bewegungen       = eintrag.Kost1Bewegung;
            faktoren.Chk_Auto_Kost2             = eintrag.StammKost2;
            faktoren.Chk_Kost2_Bewegungen       = eintrag.Kost2Bewegung;
            faktoren.Chk_Auto_Kanzlei           = eintrag.KanzMitarbeiter;
            faktoren.Chk_Tax_Elster             = eintrag.TaxElster;
        }

        /// <summary>
        /// Runs as the SA account against the selected database. The WkBBS row is deleted first,
        /// and the login and user are dropped afterwards even if that DELETE failed. The form is
        /// then reset to its idle state.
        /// </summary>
        protected void Delete_DatacubeUser()
        {
            using (SqlConnection loginConnection = new(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
            {
                // The id is passed as a parameter, so no user text is spliced into the SQL.
                string del_Command = "DELETE FROM WkBBS WHERE Id = @Id";

                try
                {
                    // A freshly constructed connection is always closed, so this opens it.
                    if (loginConnection.State == ConnectionState.Closed)
                    {
                        loginConnection.Open();
                    }
                    SqlCommand command = new(del_Command, loginConnection);
                    // A null id is sent as an empty string, so the DELETE then affects only rows
                    // whose Id is empty.
                    command.Parameters.AddWithValue("@Id", Id_DataCubeBenutzer ?? string.Empty);
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Delete_DatacubeUser");
                    ErrorLogger.Log("Fehler: ", ex);
                }
                // Runs outside the try, so the login and user are dropped whether or not the WkBBS
                // row was removed.
                Delete_System_Login_User();
                // Returns the toolbar and groups to idle: New and Edit are enabled, Undo, Delete
                // and Save are disabled, and the login fields are cleared and editable.
                Grp_SQL_LoginUser.Enabled = false;
                Grp_SQL_Tabellen.Enabled = false;
                Grp_DatacubeBBS.Enabled = false;
                Txt_Sql_Password.Enabled = true;
                Txt_Sql_Password_Confirm.Enabled = true;
                Ts_Btn_User_Edit.Enabled = true;
                Ts_Btn_User_New.Enabled = true;
                Ts_Btn_Undo.Enabled = false;
                Ts_Btn_Delete_DatacubeUser.Enabled = false;
                Ts_Btn_User_Safe.Enabled = false;
                Txt_Sql_Login.Text = string.Empty;
                Txt_Sql_Login.Enabled = true;
                Txt_Sql_User.Text = string.Empty;
                Txt_Sql_Password.Visible = true;
                Txt_Sql_Password_Confirm.Visible = true;
                InitializeForm();
                try
                {
                    // The 50 ms delayed continuation runs off the UI thread. Invoke marshals the
                    // ClearSelection back to the UI thread, after InitializeForm has run, so the
                    // reloaded grid shows no selected row.
                    Task.Delay(50).ContinueWith(t => Invoke(new Action(() =>
                    {
                        dgv_Datacube_BBS.ClearSelection();
                    })));
                }
                catch (System.Exception)
                {

                }
            }
        }

        protected void Delete_System_Login_User()
        {
            // The batch runs on master. A cursor walks all online databases (state = 0) except the
            // selected one and counts principals carrying the login's SID, stopping at the first
            // database with a hit. The login is dropped only when that count stays 0. DROP LOGIN
            // takes a name rather than a variable, so the name is bracket-quoted with every ]
            // doubled; for example a]b becomes [a]]b].
            using (SqlConnection loginConnection = new(Sql_Helper.BuildConnectionString(server,"master", UserSA, PasswordSA)))
            {
                // SQL Login löschen
                // The login is only dropped when no other online database maps a user to it.
                string del_Command =
                    "DECLARE @sid varbinary(85) = SUSER_SID(@Login), @n int = 0, @name sysname, @sql nvarchar(max); " +
                    "DECLARE dbs CURSOR LOCAL FAST_FORWARD FOR SELECT name FROM sys.databases WHERE state = 0 AND name <> @Db; " +
                    "OPEN dbs; FETCH NEXT FROM dbs INTO @name; " +
                    "WHILE @@FETCH_STATUS = 0 AND @n = 0 BEGIN " +
                    "SET @sql = N'SELECT @c = COUNT(*) FROM ' + QUOTENAME(@name) + N'.sys.database_principals WHERE sid = @s'; " +
                    "EXEC sp_executesql @sql, N'@c int OUTPUT, @s varbinary(85)', @c = @n OUTPUT, @s = @sid; " +
                    "FETCH NEXT FROM dbs INTO @name; END; " +
                    "CLOSE dbs; DEALLOCATE dbs; " +
                    "IF @n = 0 DROP LOGIN [" + (Id_Sql_Login ?? string.Empty).Replace("]", "]]") + "]";

                // If the login does not exist, SUSER_SID returns NULL and no principal matches, so
                // the count stays 0. DROP LOGIN then raises an error, which is shown in the catch.
                try
                {
                    if (loginConnection.State == ConnectionState.Closed)
                    {
                        loginConnection.Open();
                    }
                    SqlCommand command = new(del_Command, loginConnection);
                    // @Login feeds SUSER_SID, while the DROP LOGIN statement uses the escaped
                    // literal built from the same field.
                    command.Parameters.AddWithValue("@Login", Id_Sql_Login ?? string.Empty);
                    // The selected database is excluded because its user still exists at this
                    // point and is only dropped in the second step. Without the exclusion, that
                    // user would always block the login drop.
                    command.Parameters.AddWithValue("@Db", database ?? string.Empty);
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Delete_SQL-Login");
                    ErrorLogger.Log("Fehler: ", ex);
                }
            }
            // This second step connects to the selected database and runs even if the login step
            // failed. DROP USER also cannot take a parameter, so the user name is bracket-quoted
            // with ] doubled.
            using (SqlConnection userConnection = new(Sql_Helper.BuildConnectionString(server, database, UserSA, PasswordSA)))
            {
                // SQL User löschen
                string del_Command = "DROP USER [" + (Id_Sql_User ?? string.Empty).Replace("]", "]]") + "]";

                try
                {
                    if (userConnection.State == ConnectionState.Closed)
                    {
                        userConnection.Open();
                    }
                    SqlCommand command = new(del_Command, userConnection);
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Delete_SQL-User");
                    ErrorLogger.Log("Fehler: ", ex);
                }
            }
        }

        /// <summary>
        /// Only the first role entry shows the table-rights group; any other selection hides it.
        /// </summary>
        protected void cbx_Server_Role_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbx_Server_Role.SelectedIndex == 0)
            {
                Grp_SQL_Tabellen.Visible = true;
            }
            else
            {
                Grp_SQL_Tabellen.Visible = false;
            }
        }

        /// <summary>
        /// Loads the clicked WkBBS row into the detail area. The grid columns have a fixed layout:
        /// 0 to 7 hold id, dates, server, database, login, user and role, and 8 to 49 hold
        /// permission flags. Clicks on headers, or on a cell whose value is null, do nothing.
        /// </summary>
        protected void dgv_Datacube_BBS_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            Tc_Userverwaltung.Focus();
            // Header clicks report index -1, which this check rejects.
            if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
            {
                if (this.dgv_Datacube_BBS.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        // These ids drive Delete_DatacubeUser, Delete_System_Login_User and the
                        // password dialog until another row is clicked.
                        Id_DataCubeBenutzer     = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[0].Value.ToString();
                        Lbl_Userid.Text         = Id_DataCubeBenutzer;
                        Lbl_ErstelltAm.Text     = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[1].Value.ToString();
                        Lbl_GeaendertAm.Text    = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[2].Value.ToString();
                        // The change date is blanked when it equals the creation date, so
                        // unchanged users show no change date.
                        if (Lbl_GeaendertAm.Text.Equals(Lbl_ErstelltAm.Text)) Lbl_GeaendertAm.Text = "";
                        Lbl_SQL_Server2.Text    = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[3].Value.ToString();
                        Lbl_SQL_Database2.Text  = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[4].Value.ToString();
                        Id_Sql_Login            = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[5].Value.ToString();
                        Id_Sql_User             = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[6].Value.ToString();
                        Txt_Sql_Login.Text      = Id_Sql_Login;
                        Txt_Sql_User.Text       = Id_Sql_User;

                        // wenn die Rolle sysadmin ist, dann muss die Bezeichnung VOLLZUGRIFF lauten, das vergebe ich so
                        string sqlRole = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[7].Value.ToString();
                        // This label check is ordinal and case-sensitive, while the visibility
                        // check below ignores case. A role stored as "SysAdmin" therefore shows
                        // its raw text but still hides the table rights.
                        if (sqlRole.Equals("sysadmin"))
                        {
                            Lbl_Rechte.Text = "VOLLZUGRIFF";
                        }
                        else
                        {
                            Lbl_Rechte.Text = sqlRole;
                        }

                        // Passworteingabefelder zurücksetzen
                        lbl_Feedback_Quality.Visible = false;
                        lbl_Feedback_Quality_header.Visible = false;
                        Lbl_Sql_Password.Visible = false;
                        Lbl_Sql_Password_Confirm.Visible = false;
                        Txt_Sql_Password.Visible = false;
                        Txt_Sql_Password_Confirm.Visible = false;

                        // Save and the groups are unlocked only when the row has a login; the
                        // login name itself becomes read-only.
                        if (!string.IsNullOrEmpty(Txt_Sql_Login.Text))
                        {
                            Ts_Btn_User_Safe.Enabled = true;
                            Grp_SQL_LoginUser.Enabled = true;
                            Grp_SQL_Tabellen.Enabled = true;
                            Txt_Sql_Login.Enabled = false;
                        }
                        // bei der Rolle sysadmin werden die Tabellenrechte ausgeblendet
                        if (string.Equals(sqlRole, "sysadmin", StringComparison.OrdinalIgnoreCase))
                        {
                            // For sysadmin, Save is disabled again, and the checkboxes are not
                            // loaded, so they keep whatever the previous row set.
                            Grp_SQL_Tabellen.Visible = false;
                            Ts_Btn_User_Safe.Enabled = false;
                        }
                        else
                        {
                            Grp_SQL_Tabellen.Visible = true;
                            Ts_Btn_User_Safe.Enabled = true;
                            // Convert.ToBoolean turns a null value into false. A DBNull value
                            // throws InvalidCastException, which ends loading at that column and
                            // reaches the catch below.
                            Chk_AusgeziffertePostenDebitoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[8].Value);
                            Chk_AusgeziffertePostenKreditoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[9].Value);
                            Chk_BilanzGuv.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[10].Value);
                            Chk_FreieFelderMandant.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[11].Value);
                            Chk_FreieFelderStamm.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[12].Value);
                            Chk_KanzLeistungen.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[13].Value);
                            Chk_KanzMitarbeiter.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[14].Value);
                            Chk_KanzRechnungsausgangsbuch.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[15].Value);
                            Chk_KanzRechnungspositionen.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[16].Value);
                            Chk_KanzVorgaenge.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[17].Value);
                            Chk_KontenblattDebitoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[18].Value);
                            Chk_KontenblattKreditoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[19].Value);
                            Chk_KontenblattSachkonten.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[20].Value);

                            // Lizenz Controlling
                            if (Statics.Datacube_Lizenz_Controlling)
                            {
                                // Columns 21 to 24 are read only when the Controlling license flag
                                // is set.
                                Chk_Kost1Bewegung.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[21].Value);
                                Chk_Kost1Plan.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[22].Value);
                                Chk_Kost2Bewegung.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[23].Value);
                                Chk_Kost2Plan.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[24].Value);
                            }
                            else
                            {
                                // Without that license these boxes are forced off, whatever the
                                // row stores.
                                Chk_Kost1Bewegung.Checked = false;
                                Chk_Kost1Plan.Checked = false;
                                Chk_Kost2Bewegung.Checked = false;
                                Chk_Kost2Plan.Checked = false;
                            }
                            // Lizenz Lohn und Gehalt
                            if (Statics.Datacube_Lizenz_Lohn)
                            {
                                // Columns 25 to 29 are read only under the payroll license flag,
                                // and are otherwise forced off.
                                Chk_LohnBewegungen.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[25].Value);
                                Chk_LohnKonten.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[26].Value);
                                Chk_LohnKrankenkassen.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[27].Value);
                                Chk_LohnLohnarten.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[28].Value);
                                Chk_LohnStatus.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[29].Value);
                            }
                            else
                            {
                                Chk_LohnBewegungen.Checked = false;
                                Chk_LohnKonten.Checked = false;
                                Chk_LohnKrankenkassen.Checked = false;
                                Chk_LohnLohnarten.Checked = false;
                                Chk_LohnStatus.Checked = false;
                            }

                            // Columns 30 to 48 are read with no license check, including the
                            // cost-centre master columns 37 and 38.
                            Chk_OffenePostenDebitoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[30].Value);
                            Chk_OffenePostenKreditoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[31].Value);
                            Chk_Protocol.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[32].Value);
                            Chk_SaldenDebitoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[33].Value);
                            Chk_SaldenKreditoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[34].Value);
                            Chk_SaldenSachkonten.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[35].Value);
                            Chk_StammDebitoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[36].Value);
                            Chk_StammKost1.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[37].Value);
                            Chk_StammKost2.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[38].Value);
                            Chk_StammKreditoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[39].Value);
                            Chk_StammMandant.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[40].Value);
                            Chk_StammPersonal.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[41].Value);
                            Chk_StammSachkonten.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[42].Value);
                            Chk_StammUnterkonten.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[43].Value);
                            Chk_SteuerSL.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[44].Value);
                            chk_WkBBS.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[45].Value);
                            Chk_Wirtschaftsjahre.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[46].Value);
                            Chk_WkDatenbank.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[47].Value);
                            Chk_Zahlungskonditionen.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[48].Value);

                            if (Statics.Datacube_Lizenz_Elster)
                            {
                                // Column 49 is read only under the Elster license flag.
                                Chk_Tax_Elster.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[49].Value);
                            }
                            else
                            {
                                Chk_Tax_Elster.Checked = false;
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Controls filled before the failing column keep their new values, and the
                        // later ones keep their old values.
                        MessageBox.Show(ex.Message);
                        ErrorLogger.Log("Fehler: ", ex);
                    }
                    // Runs after the try, so the table group is enabled even after an error or for
                    // a row without a login.
                    Grp_SQL_Tabellen.Enabled = true;
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Switching tabs restores the full form size and shows both groups. The grid selection is
        /// cleared 50 ms later on the UI thread.
        /// </summary>
        protected void Tc_Userverwaltung_SelectedIndexChanged(object sender, EventArgs e)
        {
            Grp_SQL_LoginUser.Visible = true;
            Grp_SQL_Tabellen.Visible = true;
            // 886x797 is the full layout. The password dialog shrinks the form to 886x520 and
            // restores this size afterwards.
            Size = new Size(886, 797);
            try
            {
                Task.Delay(50).ContinueWith(t => Invoke(new Action(() =>
                {
                    dgv_Datacube_BBS.ClearSelection();
                })));
            }
            catch (System.Exception)
            {

            }
        }
        /// <summary>
        /// Enters new-user mode. NeuAnlage marks the mode, and the password boxes stay disabled
        /// until Txt_Sql_Login_TextChanged sees a non-empty login.
        /// </summary>
        protected void Ts_Btn_User_New_Click(object sender, EventArgs e)
        {
            // tabpage wechseln
            Tc_Userverwaltung.SelectedTab = Tp_Datacube;
            NeuAnlage = true;

            Ts_Btn_User_New.Enabled = false;
            Grp_SQL_LoginUser.Enabled = true;
            Lbl_Sql_Password.Visible = true;
            Lbl_Sql_Password_Confirm.Visible = true;
            Txt_Sql_Password.Enabled = false;
            Txt_Sql_Password_Confirm.Enabled = false;
            Ts_Btn_User_Edit.Enabled = false;
            Ts_Btn_Undo.Enabled = true;

            Txt_Sql_Login.Enabled = true;
            // Focuses and selects the login text so it can be typed over at once.
            Txt_Sql_Login.Select();
            Txt_Sql_Login.SelectAll();
        }

        /// <summary>
        /// Speichern_DatacubeUser runs only on Yes; No or closing the box does nothing.
        /// </summary>
        protected void Ts_Btn_User_Safe_Click(object sender, EventArgs e)
        {
            DialogResult dr = DialogResult.None;
            dr = MessageBox.Show("Wollen Sie das Login, den User und die Benutzerrechte speichern?", " Benutzerverwaltung", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (dr)
            {
                case DialogResult.No:
                    break;
                case DialogResult.Yes:
                    Speichern_DatacubeUser();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Edit mode starts only if the grid has rows. The detail labels are cleared and shown
        /// empty until a row is clicked, and the server-role choice is hidden.
        /// </summary>
        protected void Ts_Btn_User_Edit_Click(object sender,EventArgs e)
        {
            if(dgv_Datacube_BBS.Rows.Count > 0)
            {
                Tc_Userverwaltung.SelectedTab = Tp_Datacube;
                
                Ts_Btn_User_New.Enabled = false;
                Ts_Btn_Undo.Enabled = true;
                Ts_Btn_User_Edit.Enabled = false;
                Ts_Btn_Delete_DatacubeUser.Enabled = true;
                Ts_Btn_Password.Enabled = true;
                // False marks edit rather than new-user mode.
                NeuAnlage = false;

                Grp_DatacubeBBS.Enabled = true;

                Lbl_Server_Role.Visible = false;
                cbx_Server_Role.Visible = false;

                Lbl_Userid.Text = string.Empty;
                Lbl_Userid.Visible = true;
                Lbl_Header_UserId.Visible = true;

                Lbl_ErstelltAm.Text = string.Empty;
                Lbl_ErstelltAm.Visible = true;
                Lbl_Header_ErstelltAm.Visible = true;

                Lbl_GeaendertAm.Text = string.Empty;
                Lbl_GeaendertAm.Visible = true;
                Lbl_Header_GeaendertAm.Visible = true;

                Lbl_Rechte.Text = string.Empty;
                Lbl_Rechte.Visible = true;
                Lbl_header_Rechte.Visible = true;
            }
            else
            {
                MessageBox.Show("Es sind noch keine User für den Datacube angelegt.", "Hinweis");
            }
        }
        protected void Ts_Btn_Undo_Click(object sender, EventArgs e)
        {
            // UnDo is also called after the password dialog closes.
            UnDo();
        }
        /// <summary>
        /// Asks before Delete_DatacubeUser, which removes the WkBBS row, the user and possibly the
        /// login.
        /// </summary>
        protected void Ts_Btn_Delete_DatacubeUser_Click(object sender, EventArgs e)
        {
            DialogResult dr = DialogResult.None;
            dr = MessageBox.Show("Wollen Sie den Benutzer mit seinen Einschränkungen wirklich löschen?", " Benutzerverwaltung", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (dr)
            {
                case DialogResult.No:
                    break;
                case DialogResult.Yes:
                    Delete_DatacubeUser();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Drops only the SQL user and the login from the last clicked row; the WkBBS row stays.
        /// </summary>
        protected void Ts_Btn_Delete_SystemUser_Click(object sender, EventArgs e)
        {
            DialogResult dr = DialogResult.None;
            dr = MessageBox.Show("Wollen Sie den SystemLogin wirklich löschen?", " Benutzerverwaltung", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            switch (dr)
            {
                case DialogResult.No:
                    break;
                case DialogResult.Yes:
                    Delete_System_Login_User();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Passwort wurde ausgelagert für die Vergabe von Passwort für den jeweilig ausgesuchten Datacube- / SQL-user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Ts_Btn_Password_Click(object sender, EventArgs e)
        {
            // Needs a user selected through a grid click. The form shrinks and centres while the
            // modal password dialog is open, then returns to full size and runs UnDo.
            if(!string.IsNullOrEmpty(Id_Sql_User))
            {
                try
                {
                    Size = new Size(886, 520);
                    CenterToScreen();
                    Form_BBS_Password fPwd = new(UserSA, PasswordSA, server, database, Id_Sql_User);
                    fPwd.ShowDialog();
                    Size = new Size(886, 797);
                    CenterToScreen();
                    UnDo();
                }
                catch (System.Exception ex)
                {
                    // On error the size is restored before the message, and the whole form closes
                    // afterwards.
                    Size = new Size(886, 797);
                    CenterToScreen();
                    MessageBox.Show(ex.Message);
                    ErrorLogger.Log("Fehler: ", ex);
                    Close();
                }
            }
            else
            {
                MessageBox.Show("Es wurde kein Benutzer zum Bearbeiten ausgewählt.");
            }
        }

        /// <summary>
        /// The database user name always mirrors the login name. The password boxes are enabled
        /// only while the login is non-empty.
        /// </summary>
        protected void Txt_Sql_Login_TextChanged(object sender, EventArgs e)
        {
            Txt_Sql_User.Text = Txt_Sql_Login.Text;
            if (!(string.IsNullOrEmpty(Txt_Sql_Login.Text)))
            {
                Txt_Sql_Password.Enabled = true;
                Txt_Sql_Password_Confirm.Enabled = true;
            }
            else
            {
                Txt_Sql_Password.Enabled = false;
                Txt_Sql_Password_Confirm.Enabled = false;
            }
        }

        /// <summary>
        /// Login names of the server's own logins, roles and services, which a DataCube user must
        /// not take.
        /// </summary>
        protected static readonly string[] ReservierteLoginNamen =
        {
            "sysadmin", "sa", "dbo", "bulkadmin", "dbcreator", "diskadmin", "processadmin", "public",
            "securityadmin", "serveradmin", "setupadmin", "db_accessadmin", "db_backupoperator",
            "db_datareader", "db_datawriter", "db_ddladmin", "db_denydatareader", "db_denydatawriter",
            "db_owner", "db_securityadmin", "mssqlserver", "sqlserveragent", "sqltelemetry", "sqlwriter",
            "winmgmt", "system"
        };

        /// <summary>
        /// Checks the name on leaving the box, in three steps: reserved names, ignoring case; users
        /// already in this database; then logins elsewhere on the server. A reserved name, or one
        /// already used here, is cleared and focused again.
        /// </summary>
        protected void Txt_Sql_Login_Leave(object sender, EventArgs e)
        {
            // ist der Name reserviert?
            if (ReservierteLoginNamen.Contains(Txt_Sql_Login.Text, StringComparer.OrdinalIgnoreCase))
            {
                MessageBox.Show("Dieser Name ist nicht zulässig.");
                Txt_Sql_Login.Text = string.Empty;
                Txt_Sql_Login.Select();
                UiHelper.Aktualisieren();
                Txt_Sql_Login.SelectAll();
                UiHelper.Aktualisieren();
                return;
            }
            // gibt es den Login bereits in der ausgesuchten Datenbank? 
            if (dict_DataCubeUsers.ContainsKey(Txt_Sql_Login.Text))
            {
                // A name already used in this database is cleared, and the server-login check
                // below is skipped for it.
                MessageBox.Show("Der Name ist in dieser Datenbank bereits vergeben.");
                Txt_Sql_Login.Text = string.Empty;
                Txt_Sql_Login.Select();
            }
            else
            {
                // gibt es den Login irgendwo auf dem Server?
                if (dict_SqlLogins.ContainsKey(Txt_Sql_Login.Text))
                {
                    // An existing server login keeps its password, so the password boxes are
                    // hidden and the user only needs to be mapped into this database.
                    Txt_Sql_Password.Visible = false;
                    Txt_Sql_Password_Confirm.Visible = false;
                    lbl_Feedback_Quality.Visible = false;
                    lbl_Feedback_Quality.ForeColor = default;
                    Ts_Btn_User_Safe.Enabled = true;
                    Grp_SQL_Tabellen.Enabled = true;
                    cbx_Server_Role.Visible = false;
                    // FromLogin records that the name matched an existing server login; this
                    // method never sets it back to false.
                    FromLogin = true;
                    // mit dem Passwort in die Datenbank mappen
                    MessageBox.Show("Ein SQL-Login mit diesem Namen ist bereits vorhanden. Das Passwort wird übernommen und er User wird zu dieser Datenbank hinzugefügt.\r\n\r\nDie Rechte können für diese Datenbank neu gesetzt werden.",
                        "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The login is locked so the matched name cannot be edited afterwards.
                    Txt_Sql_Login.Enabled = false;
                }
            }
        }
    }
}
