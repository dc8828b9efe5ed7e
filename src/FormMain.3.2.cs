/*
 * Manages the JSON profiles that hold the form's `faktoren` settings: creating, saving, saving
 * under a new name, deleting and reloading them. After create, save and delete,
 * `Get_Profildateien` refreshes `dgv_Profile`, whose rows hold the profile name in column 0 and
 * its file path in column 2, and the matching row is then selected. Loading a profile replaces
 * `faktoren` with the result of `Profile.Profil_Change`, refreshes the client list and controls,
 * and then looks for the database named in `Ts_Main_Txt_SqlDB` in `dgv_Datenbanken`. `Profil_Neu`
 * sets `ProfileDelete` and `ProfileDeletePath`, which `Profil_Delete` later reads. Errors are
 * shown in a message box and logged through `ErrorLogger`.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.SBS;

namespace TelroVo.DataCube
{
    public partial class FormMain
    {
        private void Profil_Neu()
        {
            try
            {
                // The dialog receives the current `faktoren` and the SQL connection values,
                // including `SqlUserPassword`, and reports the created profile's name through
                // `Profilname`.
                var m = new Form_Profile_New(faktoren, Ts_Main_Txt_SqlDB.Text, Txt_Sql_Server.Text, Ts_Sql_User.Text, SqlUserPassword);
                m.ShowDialog();

                // The list is refreshed before the search below, so the row for the newly created
                // profile exists when it is looked for.
                Get_Profildateien(new Profile());

                this.Cursor = Cursors.Default;
                Application.DoEvents();

                // When the dialog leaves `Profilname` empty, the grid is only refreshed and the
                // active profile stays unchanged.
                if (!string.IsNullOrEmpty(m.Profilname))
                {

                    for (int c = 0; c <= dgv_Profile.Rows.Count - 1; c++)
                    {
                        // The name comparison here is exact and case-sensitive, unlike
                        // `FindeProfilPfad`, which ignores case.
                        if (dgv_Profile.Rows[c].Cells[0].Value.ToString().Equals(m.Profilname))
                        {
                            dgv_Profile.Rows[c].Cells[0].Selected = true;
                            string datei = dgv_Profile.Rows[c].Cells[2].Value.ToString();
                            // A row with an empty path cell ends the search without loading
                            // anything.
                            if (string.IsNullOrEmpty(datei))
                            {
                                break;
                            }

                            // `Profil_Change` gets the old `faktoren` plus the file path, and its
                            // result is wrapped in a new `Faktoren` that replaces the field.
                            faktoren = new Faktoren(Profile.Profil_Change(faktoren, datei));

                            Get_Mandantenliste_VonBis_Json(faktoren);
                            Set_Controls();

                            Ts_Main_Txt_Profil.Text = faktoren.ProfileFile;
                            // ToLower makes the check case-insensitive, so both "Standard.JSON"
                            // and "standard.json" disable deletion. It also clears the stored name
                            // and path that `Profil_Delete` would use.
                            if (Ts_Main_Txt_Profil.Text.ToLower().Equals("standard.json"))
                            {
                                Ts_Profil_Delete.Enabled = false;
                                ProfileDelete = string.Empty;
                                ProfileDeletePath = string.Empty;
                            }
                            else
                            {
                                // For any other profile, its name and full path from column 2 are
                                // kept so that `Profil_Delete` can remove exactly this file.
                                Ts_Profil_Delete.Enabled = true;
                                ProfileDelete = Ts_Main_Txt_Profil.Text;
                                ProfileDeletePath = dgv_Profile.Rows[c].Cells[2].Value.ToString();
                            }

                            dgv_WK_Mandanten_VonBis.ClearSelection();

                            SQL_NeuesDashboard();
                            // When the database grid is empty, the database check and the
                            // missing-database warning are both skipped.
                            if (dgv_Datenbanken.Rows.Count > 0)
                            {
                                bool dbFound = false;
                                for (int k = 0; k <= dgv_Datenbanken.Rows.Count - 1; k++)
                                {
                                    if (dgv_Datenbanken.Rows[k].Cells[0].Value.ToString().Equals(Ts_Main_Txt_SqlDB.Text))
                                    {
                                        dgv_Datenbanken.Rows[k].Cells[0].Selected = true;
                                        dbFound = true;

                                        Ts_Status_Lbl_2.Text = string.Empty;
                                        dgv_OrgId.ClearSelection();
                                        Grp_SQL_DorrinexOrgId.Enabled = true;
                                        Application.DoEvents();
                                        this.Cursor = Cursors.WaitCursor;

                                        // If the protocol tab was removed, it is put back at index
                                        // 1.
                                        if (!Tc_MsSql.TabPages.Contains(Tp_Sql_Protocol))
                                        {
                                            Tc_MsSql.TabPages.Insert(1, Tp_Sql_Protocol);
                                        }

                                        Statistik_Clear();
                                        Application.DoEvents();
                                        Statistiken_Aufbereiten();
                                        // The wait cursor is set again after the statistics are
                                        // built. It is reset to Default only after the database
                                        // check.
                                        this.Cursor = Cursors.WaitCursor;
                                        dgv_OrgId.ClearSelection();
                                        Application.DoEvents();
                                        break;
                                    }
                                }

                                // If no row matched the database name, the run action is disabled,
                                // the database group is marked red and the user is warned.
                                if (!dbFound)
                                {
                                    Ts_Btn_Main_Run_Action.Enabled = false;
                                    Ts_Btn_Main_Run_Action.BackColor = System.Drawing.Color.Empty;
                                    Grp_SQL_Dbo.ForeColor = Color.Red;
                                    MessageBox.Show("SQl-Datenbank nicht (mehr) vorhanden?",
                                        "Kritischer Hinweis",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                }
                            }

                            this.Cursor = Cursors.Default;
                            break;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Profile Neu");
                ErrorLogger.Log("Fehler: ", ex);
            }
        }

        private void Profil_Speichern()
        {
            // The single `&` evaluates both checks, and with plain bools it gives the same result
            // as `&&`. Saving needs both a user name and a password.
            if (!string.IsNullOrEmpty(Ts_Wk_Txt_DorrinexUser.Text) & (!string.IsNullOrEmpty(Ts_Wk_Txt_DorrinexPassword.Text)))
            {
                string path;
                // The profile folder is `Dorrinex\DorrinexDataCube` under the roaming
                // application-data folder. It is created on first use.
                path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                try
                {
                    // `Action_FaktorenErmitteln` runs on `faktoren` immediately before
                    // serialization, so the saved JSON reflects its outcome.
                    Action_FaktorenErmitteln(faktoren);
                    // Default serializer options are used here, which gives compact output, unlike
                    // the indented output for `MasterJson`.
                    var json = System.Text.Json.JsonSerializer.Serialize(faktoren);
                    // The file name comes straight from the profile text box. An existing file of
                    // that name is overwritten.
                    System.IO.File.WriteAllText(System.IO.Path.Combine(path, Ts_Main_Txt_Profil.Text), json);

                    Get_Profildateien(new Profile());
                    // After a save the delete button is disabled, whatever profile was saved.
                    Ts_Profil_Delete.Enabled = false;
                    for (int p = 0; p <= dgv_Profile.Rows.Count - 1; p++)
                    {
                        if (dgv_Profile.Rows[p].Cells[0].Value.ToString().Equals(Ts_Main_Txt_Profil.Text))
                        {
                            dgv_Profile.Rows[p].Cells[0].Selected = true;
                            break;
                        }
                    }

                    MessageBox.Show("Profil " + Ts_Main_Txt_Profil.Text + " gespeichert.", Ts_Main_Txt_Profil.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    ErrorLogger.Log("Fehler: ", ex);
                }
            }
            else
            {
                MessageBox.Show("Bitte erfassen sie einen WK-Benutzernamen und sein Passwort",
                    "Fehler beim Speichern des Profils",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void Profil_Speichern_Unter()
        {
            if (!string.IsNullOrEmpty(Ts_Wk_Txt_DorrinexUser.Text) & (!string.IsNullOrEmpty(Ts_Wk_Txt_DorrinexPassword.Text)))
            {
                try
                {
                    string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube");
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    // The dialog opens in the profile folder with the current profile name already
                    // filled in. If the dialog is not confirmed with OK, nothing is written.
                    var xx = new System.Windows.Forms.SaveFileDialog()
                    {
                        Filter = "Konfigurationsdatei|*.json",
                        Title = "Konfiguration speichern",
                        CheckPathExists = true,
                        InitialDirectory = path,
                        FileName = Ts_Main_Txt_Profil.Text
                    };
                    DialogResult dr = xx.ShowDialog();

                    if (dr == DialogResult.OK)
                    {
                        // The chosen path may lie outside the profile folder. Only its file name
                        // is recorded in the master file.
                        String filePath = xx.FileName;

                        var m = new MasterJson();
                        var fileInfo = new FileInfo(filePath);
                        m.Master = fileInfo.Name;

                        var x = System.Text.Json.JsonSerializer.Serialize(m, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
                        // DorrinexDataCube.json records the name of the last profile saved under a
                        // new name, and it is written before the profile file itself.
                        System.IO.File.WriteAllText(System.IO.Path.Combine(path, "DorrinexDataCube.json"), x);

                        // The text box gets only the file name, so "C:\x\Neu.json" becomes
                        // "Neu.json", which later lookups match against column 0.
                        Ts_Main_Txt_Profil.Text = new System.IO.FileInfo(filePath).Name;
                        Action_FaktorenErmitteln(faktoren);
                        var json = System.Text.Json.JsonSerializer.Serialize(faktoren);
                        System.IO.File.WriteAllText(filePath, json);

                        // The refreshed list is searched by file name, so the new profile's row is
                        // selected only if the refresh lists it under that name.
                        Get_Profildateien(new Profile());
                        for (int p = 0; p <= dgv_Profile.Rows.Count - 1; p++)
                        {
                            if (dgv_Profile.Rows[p].Cells[0].Value.ToString().Equals(fileInfo.Name))
                            {
                                dgv_Profile.Rows[p].Cells[0].Selected = true;
                                break;
                            }
                        }
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    ErrorLogger.Log("Fehler: ", ex);
                }
            }
            else
            {
                MessageBox.Show("Bitte erfassen sie einen WK-Benutzernamen und sein Passwort",
                    "Fehler beim Speichern des Profils",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void Profil_Delete()
        {
            try
            {
                // The path comes from the last `Profil_Neu` selection. For "standard.json" it was
                // cleared, and `File.Delete` throws on an empty path, so the error is reported by
                // the catch block.
                System.IO.File.Delete(ProfileDeletePath);
                Get_Profildateien(new Profile());
                // After deletion the first remaining row becomes the active profile. If the grid
                // has no rows, indexing row 0 throws and the catch block reports it.
                string datei = dgv_Profile.Rows[0].Cells[2].Value.ToString();
                if (!string.IsNullOrEmpty(datei))
                {
                    // The red marking from a missing database is cleared before the new profile is
                    // loaded.
                    Grp_SQL_Dbo.ForeColor = Color.Empty;
                    Ts_Profil_Delete.Enabled = false;

                    faktoren = new Faktoren(Profile.Profil_Change(faktoren, datei));
                    Get_Mandantenliste_VonBis_Json(faktoren);
                    Set_Controls();

                    Ts_Main_Txt_Profil.Text = faktoren.ProfileFile;

                    dgv_WK_Mandanten_VonBis.ClearSelection();

                    SQL_NeuesDashboard();
                }
                // The confirmation uses the name captured earlier in `ProfileDelete` and appears
                // even when the first row had no path.
                MessageBox.Show("Profil " + ProfileDelete + " gelöscht.", "Profil löschen", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fehler Profil löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.Log("Fehler: ", ex);
            }
        }

        // Hilfsmethode: Findet den Pfad zu einem Profil anhand des Profilnamens
        private string FindeProfilPfad(string profilName)
        {
            // The first row whose name matches, ignoring case, wins. The result is null when no
            // row matches or the matching row's path cell is empty.
            foreach (DataGridViewRow row in dgv_Profile.Rows)
            {
                // Prüfe, ob der Name in Spalte 0 passt (prüfe auf null)
                if (row.Cells[0].Value?.ToString().Equals(profilName, StringComparison.OrdinalIgnoreCase) == true)
                {
                    // Gib die Pfadzelle in Spalte 2 zurück (prüfe auf null)
                    return row.Cells[2].Value?.ToString();
                }
            }
            // Pfad nicht gefunden
            return null;
        }

        private void ReloadSelectedProfile()
        {
            string profileFileName = Ts_Main_Txt_Profil.Text; // Aktuell ausgewähltes Profil

            // Pfad zum Profil finden
            string profilePath = FindeProfilPfad(profileFileName);
            // If the path is unknown or the file no longer exists on disk, the method warns and
            // returns before `faktoren` is touched.
            if (string.IsNullOrEmpty(profilePath) || !System.IO.File.Exists(profilePath))
            {
                MessageBox.Show("Pfad zum Profil konnte nicht gefunden werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ErrorLogger.Log("Fehler: Pfad zum Profil konnte nicht gefunden werden.", null); // Fehler im Log vermerken
                return;
            }

            try
            {
                // Profil neu laden
                faktoren = new Faktoren(Profile.Profil_Change(faktoren, profilePath));

                // Controls basierend auf neuem Profil aktualisieren
                Get_Mandantenliste_VonBis_Json(faktoren);
                // The controls are refreshed from the new profile before `SQL_BBS` runs and before
                // the profile name and database selection are updated.
                Set_Controls();

                SQL_BBS();

                // Profilnamens-Textbox aktualisieren
                Ts_Main_Txt_Profil.Text = faktoren.ProfileFile;

                // Selektion der Datenbank wiederherstellen
                if (dgv_Datenbanken.Rows.Count > 0 && !VersucheDatenbankZeileZuSelektieren(Ts_Main_Txt_SqlDB.Text))
                {
                    // Datenbank nicht gefunden → Run-Action deaktivieren
                    Ts_Btn_Main_Run_Action.Enabled = false;
                    // `&&` short-circuits, so with an empty database grid no selection is tried
                    // and the run action stays as it was. Unlike `Profil_Neu`, no message box is
                    // shown here.
                    Ts_Btn_Main_Run_Action.BackColor = System.Drawing.Color.Empty;
                    Grp_SQL_Dbo.ForeColor = Color.Red;
                    // Clearing the stored database name means the next lookup by that name cannot
                    // match a row.
                    Ts_Main_Txt_SqlDB.Text = string.Empty; // Datenbankname zurücksetzen
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Neuladen des Profils: " + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.Log("Fehler: ", ex);
            }
        }

        /// <summary>
        /// Performs the same database selection steps that `Profil_Neu` runs inline, and then also
        /// calls `Check_Action`. Returns true for the first row whose name matches.
        /// </summary>
        private bool VersucheDatenbankZeileZuSelektieren(string datenbankName)
        {
            for (int j = 0; j < dgv_Datenbanken.Rows.Count; j++)
            {
                // `==` on strings is ordinal and case-sensitive. An empty cell gives null and does
                // not match a non-null name.
                if (dgv_Datenbanken.Rows[j].Cells[0].Value?.ToString() == datenbankName)
                {
                    dgv_Datenbanken.Rows[j].Cells[0].Selected = true;
                    Ts_Status_Lbl_2.Text = string.Empty;
                    dgv_OrgId.ClearSelection();
                    Grp_SQL_DorrinexOrgId.Enabled = true;

                    Application.DoEvents();
                    this.Cursor = Cursors.WaitCursor;

                    if (!Tc_MsSql.TabPages.Contains(Tp_Sql_Protocol))
                    {
                        Tc_MsSql.TabPages.Insert(1, Tp_Sql_Protocol);
                    }

                    Statistik_Clear();
                    Application.DoEvents();
                    Statistiken_Aufbereiten();
                    // The cursor is left as the wait cursor when this method returns. Resetting it
                    // is left to the caller.
                    this.Cursor = Cursors.WaitCursor;
                    dgv_OrgId.ClearSelection();
                    // `Check_Action` runs only on this path; `Profil_Neu` does not call it after
                    // selecting the database.
                    Check_Action();

                    Application.DoEvents();
                    return true;
                }
            }
            // False means no row matched, which includes an empty grid. `ReloadSelectedProfile`
            // then disables the run action.
            return false;
        }


    }
}
