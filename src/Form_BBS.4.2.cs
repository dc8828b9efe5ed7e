/*
 * Manages Datacube users from one WinForms form: it loads a clicked grid row into labels and
 * permission checkboxes, switches the toolbar between new, edit and idle modes, deletes a user and
 * copies rights into JSON profile files. The row click stores Id_DataCubeBenutzer, Id_Sql_Login
 * and Id_Sql_User in form fields. The delete and password handlers later read those fields, so a
 * row must be clicked before they act on a real account. Deleting removes the WkBBS row first,
 * then drops the SQL login in master and the user in the target database. Each step has its own
 * try/catch, so a failure in one step does not stop the next.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.SBS;

namespace TelroVo.DataCube
{
    /// <summary>
    /// Datacubeuser
    /// </summary>
    public partial class Form_BBS : Form
    {
        /// <summary>
        /// Takes its rights from list[0], so an empty list throws before any file is read. It
        /// rewrites every top-level profile whose decoded SQL user, server and database match the
        /// form's current login text and server and database labels. It then logs how many profiles
        /// were changed.
        /// </summary>
        private void RechteInProfilenAendern(System.Collections.Generic.List<Bbs> list)
        {
            int gesamtzahlgeandert = 0;
            Bbs? account = list[0];
            // Without the profile folder there is nothing to compare against, so the method
            // reports the problem once, logs it and leaves without touching any file.
            if (!Directory.Exists(DorrinexDataCubePath))
            {
                _ = MessageBox.Show($"Kein Zugriff auf alle Profildateien.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                _ = ErrorLogger.Log("Fehler: Kein Zugriff auf alle Profildateien.");
                return;
            }
            // Only the top folder is searched, and the main DorrinexDataCube.json file is skipped,
            // so that file is never rewritten here.
            foreach (var file in Directory.EnumerateFiles(DorrinexDataCubePath, "*.json", SearchOption.TopDirectoryOnly).Where(f => !f.EndsWith("DorrinexDataCube.json", StringComparison.OrdinalIgnoreCase)))
            {
                // The try covers one file at a time. A file that cannot be read, parsed or written
                // is reported and skipped, and the loop goes on with the next file.
                try
                {
                    Faktoren? Profil = JsonSerializer.Deserialize<Faktoren>(File.ReadAllText(file, Encoding.Default));
                    // A file whose whole JSON content is the literal null deserializes to null and
                    // is skipped rather than counted.
                    if (Profil is null)
                        continue;

                    // The profile stores these three connection values Base64-encoded, so they are
                    // decoded before being compared with the plain text shown in the form.
                    string DecodeSqlUser = Profile.Base64Decode(Profil.SqlUser);
                    string DecodeSqlServer = Profile.Base64Decode(Profil.SqlServer);
                    string DecodeSqlDbo = Profile.Base64Decode(Profil.SqlDbo);

                    // All three comparisons are ordinal and case-sensitive. A profile with user
                    // "SA" does not match a login typed as "sa", and a profile must match user,
                    // server and database together to be changed.
                    if (String.Equals(DecodeSqlUser, Txt_Sql_Login.Text, StringComparison.Ordinal) &&
                        String.Equals(DecodeSqlServer, Lbl_SQL_Server.Text, StringComparison.Ordinal) &&
                        String.Equals(DecodeSqlDbo, Lbl_SQL_Database.Text, StringComparison.Ordinal))
                    {
                        //-> Rechte erteilen
                        RechteUebernehmen(Profil, account);
                        // The whole profile object is serialized again with default options and
                        // replaces the file content. Any formatting of the old file is not kept,
                        // only the property values.
                        string updatedJson = System.Text.Json.JsonSerializer.Serialize(Profil);
                        File.WriteAllText(file, updatedJson);
                        // Only files that were actually rewritten are counted. A matching file
                        // whose write throws goes to the catch before this increment.
                        gesamtzahlgeandert++;
                    }
                }
                catch (Exception ex)
                {
                    // The message names the failing file so the user can find it. Processing
                    // continues, so several dialogs can appear in one run.
                    MessageBox.Show("Fehler beim Verarbeiten der Datei '" + file + "': " + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    _ = ErrorLogger.Log("Fehler: ", ex);
                }
            }
            // Nothing is logged when no profile matched, which keeps the log free of zero-change
            // entries.
            if (gesamtzahlgeandert > 0)
            {
                _ = ErrorLogger.Log($"Geänderte Rechte in Profilen: {gesamtzahlgeandert}");
            }
        }
        /// <summary>
        /// Overwrites 28 permission flags of the profile with the matching flags of the Bbs entry.
        /// False values are copied as well, so rights can be withdrawn from a profile, not only
        /// granted. Earlier profile values for these flags are lost.
        /// </summary>
        private void RechteUebernehmen(Faktoren faktoren, Bbs eintrag)
        {
            faktoren.Chk_Auto_SslZkd = eintrag.SteuerSL;
            faktoren.Chk_Auto_Debitoren = eintrag.StammDebitoren;
            faktoren.Chk_Auto_Kreditoren = eintrag.StammKreditoren;
            faktoren.Chk_Auto_Sachkonten = eintrag.StammSachkonten;
            faktoren.Chk_Auto_Unterkonten = eintrag.StammUnterkonten;
            faktoren.Chk_BilanzGuv = eintrag.BilanzGuv;
            faktoren.Chk_Auto_Kblatt_Debitoren = eintrag.KontenblattDebitoren;
            faktoren.Chk_Auto_Kblatt_Kreditoren = eintrag.KontenblattKreditoren;
            faktoren.Chk_Auto_Kblatt_Sachkonten = eintrag.KontenblattSachkonten;
            faktoren.Chk_Auto_Salden_Debitoren = eintrag.SaldenDebitoren;
            faktoren.Chk_Auto_Salden_Kreditoren = eintrag.SaldenKreditoren;
            faktoren.Chk_Auto_Salden_Sachkonten = eintrag.SaldenSachkonten;
            faktoren.Chk_Auto_Op_Debitoren = eintrag.OffenePostenDebitoren;
            faktoren.Chk_Auto_Op_Kreditoren = eintrag.OffenePostenKreditoren;
            faktoren.Chk_Auto_Ausgez_Debitoren = eintrag.AusgeziffertePostenDebitoren;
            faktoren.Chk_Auto_Ausgez_Kreditoren = eintrag.AusgeziffertePostenKreditoren;
            faktoren.Chk_Auto_Personal = eintrag.StammPersonal;
            faktoren.Chk_Lohn_Krankenkassen = eintrag.LohnKrankenkassen;
            faktoren.Chk_Lohn_Lohnarten = eintrag.LohnLohnarten;
            faktoren.Chk_Lohn_Lohnbewegung = eintrag.LohnBewegungen;
            faktoren.Chk_Lohn_Lohnkonten = eintrag.LohnKonten;
            faktoren.Chk_Lohn_LohnStatus = eintrag.LohnStatus;
            faktoren.Chk_Auto_Kost1 = eintrag.StammKost1;
            faktoren.Chk_Kost1_Bewegungen = eintrag.Kost1Bewegung;
            faktoren.Chk_Auto_Kost2 = eintrag.StammKost2;
            faktoren.Chk_Kost2_Bewegungen = eintrag.Kost2Bewegung;
            faktoren.Chk_Auto_Kanzlei = eintrag.KanzMitarbeiter;
            faktoren.Chk_Tax_Elster = eintrag.TaxElster;
        }
        /// <summary>
        /// Deletes the selected Datacube user's row from WkBBS by Id_DataCubeBenutzer, then drops
        /// its SQL login and database user. It then resets the toolbar and input controls to the
        /// idle state and clears all grid selections.
        /// </summary>
        private void Delete_DatacubeUser()
        {
            using var db = new SqlConnection(@"Server = " + server + " ; Database = " + database + " ; User Id = " + UserSA + " ; Password = " + PasswordSA + "");
            string query = "DELETE FROM WkBBS WHERE Id = @Id";
            try
            {
                // A connection created just above is always Closed, so this opens it every time.
                // The check only matters if the connection were reused.
                if (db.State.ToString() == "Closed")
                {
                    db.Open();
                }
                using SqlCommand command = new(query, db);
                // The id is passed as a parameter. A null id becomes an empty string, which simply
                // deletes no row.
                _ = command.Parameters.AddWithValue("@Id", Id_DataCubeBenutzer ?? "");
                _ = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                _ = MessageBox.Show(ex.Message, "Delete_DatacubeUser");
                _ = ErrorLogger.Log("Fehler: ", ex);
            }
            // Runs even when the WkBBS delete failed and was caught above, so the SQL login and
            // user are dropped regardless.
            Delete_System_Login_User();
            // After deletion no user is selected, so editing groups are disabled and only New and
            // Edit stay available. This matches the state reached after UnDo-like resets.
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
            // Clearing the login text also fires Txt_Sql_Login_TextChanged, which clears
            // Txt_Sql_User and disables the password boxes again.
            Txt_Sql_Login.Text = string.Empty;
            Txt_Sql_Login.Enabled = true;
            Txt_Sql_User.Text = string.Empty;
            Txt_Sql_Password.Visible = true;
            Txt_Sql_Password_Confirm.Visible = true;
            InitializeForm();
            try
            {
                // The 50 ms delay lets the reloaded grids finish their own selection before
                // clearing it. The continuation runs on a pool thread, so Invoke moves the
                // ClearSelection calls back to the UI thread. The surrounding try only covers
                // scheduling the task, because the task itself is discarded and never awaited.
                _ = Task.Delay(50).ContinueWith(_ => Invoke(new Action(() => { dgv_Datacube_BBS.ClearSelection(); dgv_sqlLogins.ClearSelection(); dgv_sysUsers.ClearSelection(); dgv_sys_databse_pri.ClearSelection(); })));
            }
            catch (Exception)
            {
                //Nichts tun
            }
        }

        /// <summary>
        /// Drops the server login in master and then the database user in the target database, each
        /// over its own connection. A failure in the first step is shown and logged, and the second
        /// step still runs.
        /// </summary>
        private void Delete_System_Login_User()
        {
            using (var db = new SqlConnection(@"Server = " + server + " ; Database = master; User Id = " + UserSA + " ; Password = " + PasswordSA + ""))
            {
                // Login names cannot be passed as parameters in DROP LOGIN, so the name is
                // bracket-quoted with any ] doubled. For example, a]b becomes [a]]b].
                string query = "DROP LOGIN [" + (Id_Sql_Login ?? "").Replace("]", "]]") + "]";
                try
                {
                    if (db.State.ToString() == "Closed")
                    {
                        db.Open();
                    }
                    using SqlCommand command = new(query, db);
                    _ = command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    _ = MessageBox.Show(ex.Message, "Delete_SQL-Login");
                    _ = ErrorLogger.Log("Fehler: ", ex);
                }
            }
            // DROP USER acts on the current database, so this connection opens the Datacube
            // database itself rather than master.
            using (var db = new SqlConnection(@"Server = " + server + " ; Database = '" + database + "'; User Id = " + UserSA + " ; Password = " + PasswordSA + ""))
            {
                // Uses the same bracket quoting as the login. Id_Sql_User comes from the last
                // clicked grid row, or from whatever value the form held before.
                string query = "DROP USER [" + (Id_Sql_User ?? "").Replace("]", "]]") + "]";
                try
                {
                    if (db.State.ToString() == "Closed")
                    {
                        db.Open();
                    }
                    using SqlCommand command = new(query, db);
                    _ = command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    _ = MessageBox.Show(ex.Message, "Delete_SQL-User");
                    _ = ErrorLogger.Log("Fehler: ", ex);
                }
            }
        }

        /// <summary>
        /// Index 0 shows the table-rights group. Any other index, including -1 for no selection,
        /// hides it.
        /// </summary>
        private void cbx_Server_Role_SelectedIndexChanged(object sender, EventArgs e)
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
        /// Fills the detail labels and permission checkboxes from the clicked row. Column 0 is the
        /// id, 1 and 2 are the created and changed dates, 3 and 4 are server and database, 5 and 6
        /// are login and user, 7 is the rights name, and 8 to 49 are permission flags.
        /// </summary>
        private void dgv_Datacube_BBS_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            Tc_Userverwaltung.Focus();
            // Header cells report index -1, so clicks on column or row headers are ignored. The
            // single & evaluates both sides, which is harmless here.
            if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
            {
                // A click on an empty cell does nothing, even if other cells of the row hold data.
                if (dgv_Datacube_BBS.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        //get data from row
                        Id_DataCubeBenutzer = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[0].Value.ToString() ?? "";
                        Lbl_Userid.Text = Id_DataCubeBenutzer;
                        Lbl_ErstelltAm.Text = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[1].Value.ToString() ?? "";
                        Lbl_GeaendertAm.Text = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[2].Value.ToString() ?? "";
                        // When the changed date equals the created date the row was never edited,
                        // so the changed label is left blank.
                        if (Lbl_GeaendertAm.Text.Equals(Lbl_ErstelltAm.Text))
                        {
                            Lbl_GeaendertAm.Text = "";
                        }
                        Lbl_SQL_Server2.Text = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[3].Value.ToString() ?? "";
                        Lbl_SQL_Database2.Text = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[4].Value.ToString() ?? "";
                        Id_Sql_Login = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[5].Value.ToString() ?? "";
                        Id_Sql_User = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[6].Value.ToString() ?? "";
                        Txt_Sql_Login.Text = Id_Sql_Login;
                        Txt_Sql_User.Text = Id_Sql_User;

                        string Rechte = dgv_Datacube_BBS.Rows[e.RowIndex].Cells[7].Value.ToString() ?? "";
                        // This check is case-sensitive, while the check further down lowercases
                        // the value. A row with "SysAdmin" therefore shows the raw text here but
                        // is still treated as sysadmin below.
                        if (Rechte.Equals("sysadmin"))
                        {
                            Lbl_Rechte.Text = "VOLLZUGRIFF";
                        }
                        else
                        {
                            Lbl_Rechte.Text = Rechte;
                        }

                        lbl_Feedback_Quality.Visible = false;
                        lbl_Feedback_Quality_header.Visible = false;
                        Lbl_Sql_Password.Visible = false;
                        Lbl_Sql_Password_Confirm.Visible = false;
                        Txt_Sql_Password.Visible = false;
                        Txt_Sql_Password_Confirm.Visible = false;
                        // Existing users get no password entry here: password boxes are hidden and
                        // the login name is locked, because the password is changed through the
                        // separate password dialog.
                        if (!string.IsNullOrEmpty(Txt_Sql_Login.Text))
                        {
                            Ts_Btn_User_Safe.Enabled = true;
                            Grp_SQL_LoginUser.Enabled = true;
                            Grp_SQL_Tabellen.Enabled = true;
                            Txt_Sql_Login.Enabled = false;
                        }

                        // For sysadmin rows the table-rights group is hidden and saving is
                        // disabled. The flags are not loaded, so the checkboxes keep the values
                        // from the previously clicked row.
                        if (Rechte.ToLower().Equals("sysadmin"))
                        { //kein datacube-BBS-User
                            Grp_SQL_Tabellen.Visible = false;
                            Ts_Btn_User_Safe.Enabled = false;
                        }
                        else
                        {
                            Grp_SQL_Tabellen.Visible = true;
                            Ts_Btn_User_Safe.Enabled = true;
                            //get data from row
                            Chk_AusgeziffertePostenDebitoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[8].Value);
                            Chk_AusgeziffertePostenKreditoren.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[9].Value);
                            // Flags tied to an unlicensed module are forced unchecked whatever the
                            // row holds. Without the Fibu license, for example, BilanzGuv always
                            // shows false.
                            if (Statics.Datacube_Lizenz_Fibu) //wenn Finanzbuchhaltungslizenz, dann Wert übernehmen, sonst nicht gesetzt.
                            {
                                Chk_BilanzGuv.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[10].Value);
                            }
                            else
                            {
                                Chk_BilanzGuv.Checked = false;
                            }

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
                            if (Statics.Datacube_Lizenz_Controlling) //wenn Controlling, dann Werte übernehmen, sonst nicht gesetzt.
                            {
                                Chk_Kost1Bewegung.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[21].Value);
                                Chk_Kost1Plan.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[22].Value);
                                Chk_Kost2Bewegung.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[23].Value);
                                Chk_Kost2Plan.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[24].Value);
                            }
                            else
                            {
                                Chk_Kost1Bewegung.Checked = false;
                                Chk_Kost1Plan.Checked = false;
                                Chk_Kost2Bewegung.Checked = false;
                                Chk_Kost2Plan.Checked = false;
                            }
                            if (Statics.Datacube_Lizenz_Lohn) //wenn Lohn, dann Werte übernehmen, sonst nicht gesetzt.
                            {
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
                            if (Statics.Datacube_Lizenz_Elster) //wenn Elster-Lizenz, dann Wert übernehmen, sonst nicht gesetzt.
                            {
                                Chk_Tax_Elster.Checked = Convert.ToBoolean(dgv_Datacube_BBS.Rows[e.RowIndex].Cells[49].Value);
                            }
                            else
                            {
                                Chk_Tax_Elster.Checked = false;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        _ = MessageBox.Show(ex.Message);
                        _ = ErrorLogger.Log("Fehler: ", ex);
                    }
                    // Runs after both success and caught errors, so the cursor is always restored
                    // and the rights group stays enabled even if loading stopped halfway.
                    Grp_SQL_Tabellen.Enabled = true;
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Only the Datacube tab uses the login and table groups. The form grows to 797 pixels high
        /// to show them and shrinks to 520 on the other tabs.
        /// </summary>
        private void Tc_Userverwaltung_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (Tc_Userverwaltung.SelectedTab != Tp_Datacube)
            {
                //-> Login und User nicht angezeigt
                Grp_SQL_LoginUser.Visible = false;
                Grp_SQL_Tabellen.Visible = false;
                this.Size = new Size(886, 520);
            }
            else
            {
                //-> Datacube-Tabellen
                Grp_SQL_LoginUser.Visible = true;
                Grp_SQL_Tabellen.Visible = true;
                this.Size = new Size(886, 797);
            }
            try
            {
                // Same deferred clear as after deletion. Switching tabs can make a grid select its
                // first row, and the 50 ms delay lets that happen before the selection is removed.
                _ = Task.Delay(50).ContinueWith(_ => Invoke(new Action(() =>
                {
                    dgv_Datacube_BBS.ClearSelection();
                    dgv_sqlLogins.ClearSelection();
                    dgv_sysUsers.ClearSelection();
                    dgv_sys_databse_pri.ClearSelection();
                })));
            }
            catch (Exception)
            {
                //Nichts tun
            }
        }
        /// <summary>
        /// Starts creating a user. The three overview tabs are removed so only the Datacube tab
        /// stays reachable. NeuAnlage marks the following save as a new user.
        /// </summary>
        private void Ts_Btn_User_New_Click(object sender, EventArgs e)
        {
            Tc_Userverwaltung.SelectedTab = Tp_Datacube;
            Tc_Userverwaltung.TabPages.Remove(Tp_Logins);
            Tc_Userverwaltung.TabPages.Remove(Tp_SysUser);
            Tc_Userverwaltung.TabPages.Remove(Tp_Principals);

            NeuAnlage = true;
            Ts_Btn_User_New.Enabled = false;
            Grp_SQL_LoginUser.Enabled = true;
            Lbl_Sql_Password.Visible = true;
            Lbl_Sql_Password_Confirm.Visible = true;
            // Password boxes start disabled. Typing a login name enables them through
            // Txt_Sql_Login_TextChanged, so a password cannot be entered for an empty login.
            Txt_Sql_Password.Enabled = false;
            Txt_Sql_Password_Confirm.Enabled = false;
            Ts_Btn_User_Edit.Enabled = false;
            Ts_Btn_Undo.Enabled = true;
            Txt_Sql_Login.Enabled = true;
            Txt_Sql_Login.Select();
            Txt_Sql_Login.SelectAll();
        }

        /// <summary>
        /// Saving happens only after an explicit Yes. Closing the dialog any other way leaves both
        /// branches untouched.
        /// </summary>
        private void Ts_Btn_User_Safe_Click(object sender, EventArgs e)
        {
            DialogResult YesNo = DialogResult.None;
            YesNo = MessageBox.Show("Wollen Sie das Login, den User und die Benutzerrechte speichern?", " Benutzerverwaltung", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (YesNo == DialogResult.No)
            {
                //nichts tun
                return;
            }
            else if (YesNo == DialogResult.Yes)
            {
                Speichern_DatacubeUser();
            }
        }

        /// <summary>
        /// Edit mode needs at least one existing user row. The detail labels are emptied and shown
        /// so they can be filled by the next row click.
        /// </summary>
        private void Ts_Btn_User_Edit_Click(object sender, EventArgs e)
        {
            if (dgv_Datacube_BBS.Rows.Count > 0)
            {
                Tc_Userverwaltung.SelectedTab = Tp_Datacube;
                Tc_Userverwaltung.TabPages.Remove(Tp_Logins);
                Tc_Userverwaltung.TabPages.Remove(Tp_SysUser);
                Tc_Userverwaltung.TabPages.Remove(Tp_Principals);
                Ts_Btn_User_New.Enabled = false;
                Ts_Btn_Undo.Enabled = true;
                Ts_Btn_User_Edit.Enabled = false;
                Ts_Btn_Delete_DatacubeUser.Enabled = true;
                Ts_Btn_Password.Enabled = true;
                // NeuAnlage false marks a following save as an update of an existing user rather
                // than a new one.
                NeuAnlage = false;
                Grp_DatacubeBBS.Enabled = true;
                // The server role cannot be changed for an existing user, so its label and combo
                // box are hidden in edit mode.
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
                _ = MessageBox.Show("Es sind noch keine User für den Datacube angelegt.", "Hinweis");
            }
        }
        /// <summary>
        /// Delegates the reset of the current new or edit mode to UnDo.
        /// </summary>
        private void Ts_Btn_Undo_Click(object sender, EventArgs e)
        {
            UnDo();
        }

        /// <summary>
        /// Removes the WkBBS row as well as the SQL login and user, but only after an explicit Yes.
        /// </summary>
        private void Ts_Btn_Delete_DatacubeUser_Click(object sender, EventArgs e)
        {
            DialogResult YesNo = DialogResult.None;
            YesNo = MessageBox.Show("Wollen Sie den Benutzer mit seinen Einschränkungen wirklich löschen?", " Benutzerverwaltung", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (YesNo == DialogResult.No)
            {
                //nichts tun
                return;
            }
            else if (YesNo == DialogResult.Yes)
            {
                Delete_DatacubeUser();
            }
        }

        /// <summary>
        /// Unlike the Datacube delete, this drops only the SQL login and database user from the
        /// last clicked row. The WkBBS row stays, and the controls are not reset.
        /// </summary>
        private void Ts_Btn_Delete_SystemUser_Click(object sender, EventArgs e)
        {
            DialogResult YesNo = DialogResult.None;
            YesNo = MessageBox.Show("Wollen Sie den SystemLogin wirklich löschen?", " Benutzerverwaltung", MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
            if (YesNo == DialogResult.No)
            {
                //nichts tun
                return;
            }
            else if (YesNo == DialogResult.Yes)
            {
                Delete_System_Login_User();
            }
        }

        private void Ts_Btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Requires a user chosen by a row click. The form shrinks while the modal password dialog
        /// is open and is restored afterwards. UnDo then returns the form to its idle state. Any
        /// exception restores the size, reports it and closes this form.
        /// </summary>
        private void Ts_Btn_Password_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Id_Sql_User))
            {
                try
                {
                    this.Size = new Size(886, 520);
                    CenterToScreen();
                    // The dialog receives the SA credentials, server, database and selected SQL
                    // user. The password change itself happens there.
                    Form_BBS_Password form_BBS_Password = new(UserSA, PasswordSA, server, database, Id_Sql_User);
                    _ = form_BBS_Password.ShowDialog();
                    this.Size = new Size(886, 797);
                    CenterToScreen();
                    UnDo();
                }
                catch (Exception ex)
                {
                    this.Size = new Size(886, 797);
                    CenterToScreen();
                    _ = MessageBox.Show(ex.Message);
                    _ = ErrorLogger.Log("Fehler: ", ex);
                    Close();
                }
            }
            else
            {
                _ = MessageBox.Show("Es wurde kein Benutzer zum Bearbeiten ausgewählt.");
            }
        }

        /// <summary>
        /// The database user name always mirrors the login name. Typing "max" sets the user to
        /// "max", and clearing the login disables both password boxes again.
        /// </summary>
        private void Txt_Sql_Login_TextChanged(object sender, EventArgs e)
        {
            Txt_Sql_User.Text = Txt_Sql_Login.Text;
            if (!string.IsNullOrEmpty(Txt_Sql_Login.Text))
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
    }
    //Class Form_BBS
}
