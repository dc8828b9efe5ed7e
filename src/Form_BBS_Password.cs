/*
 * Changes the password of one SQL Server login in three stages. The constructor shows the login
 * read-only and locks the new-password fields and OK. A non-empty old password enables the test
 * button, whose handler connects as that login with the old password; only a successful open
 * unlocks the new-password fields. Every edit of the new or confirm field re-checks five rules and
 * enables OK only when both match and all rules pass. OK runs ALTER LOGIN over a second connection
 * built from the UserSA/PasswordSA credentials, then can rewrite the password in matching JSON
 * profiles.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Text.Json;
using TelroVo.DataCube.Parameter;
using System.Data.SqlClient;

namespace TelroVo.DataCube
{
    public partial class Form_BBS_Password : Form
    {
        /// <summary>
        /// Credentials for the connection that runs ALTER LOGIN. They are separate from the login
        /// being changed, which is only used for the connection test.
        /// </summary>
        private string UserSA { get; set; }
        private string PasswordSA { get; set; }
        private string server { get; set; }
        private string database { get; set; }
        private string Id_DataCubeBenutzer { get; set; }
        private string Id_Sql_User { get; set; }
        private string Id_Sql_Login { get; set; }
        /// <summary>
        /// Set to true right after ALTER LOGIN executes, and to false on cancel or failure.
        /// Btn_OK_Click closes the form only when it is true.
        /// </summary>
        public bool ErfolgreichGeaendert { get; set; }
        public bool IsInProfilenGeaendert { get; set; }

        /// <summary>
        /// _sqluser is the login whose password is changed. It fills Txt_Sql_Login and is the user
        /// name for the connection test.
        /// </summary>
        public Form_BBS_Password(string _usersa, string _passwordsa, string _server, string _database, string _sqluser)
        {
            InitializeComponent();

            UserSA = _usersa;
            PasswordSA = _passwordsa;
            server = _server;
            database = _database;
            Id_Sql_User = _sqluser;
            
            lbl_Feedback.Text = "Prüfung ausstehend.";
            lbl_GrossBuchstaben.Text = "Passwort muss mindestens einen Großbuchstaben enthalten.";
            lbl_Kleinbuchstaben.Text = "Passwort muss mindestens einen Kleinbuchstaben enthalten.";
            lbl_Laenge.Text = "Passwort muss mindestens 8 Zeichen lang sein.";
            lbl_Sonderzeichen.Text = "Passwort muss mindestens ein Sonderzeichen enthalten.";
            lbl_Zahl.Text = "Passwort muss mindestens eine Zahl enthalten.";

            Txt_Sql_Login.Text = Id_Sql_User;
            Txt_Sql_Login.ReadOnly = true;

            // The only way to unlock the new-password fields is a successful connection test. OK
            // is enabled only by the validation in the two TextChanged handlers.
            Txt_Sql_Password_New.Enabled = false;
            Txt_Sql_Password_Confirm_New.Enabled = false;
            Btn_ConnecTest.Enabled = false;
            Btn_OK.Enabled = false;

            Txt_Sql_Password_Old.Select();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Proves the old password by opening a connection as the login itself with the typed old
        /// password. On success the old password is frozen and the new-password stage is unlocked.
        /// Every failure path resets the cursor and selects the whole old password so it can be
        /// retyped.
        /// </summary>
        private void SQL_Verbindung_testen_Datenbank()
        {
            
            this.Cursor = Cursors.WaitCursor;

            using (SqlConnection sqlConnection2 = Sql_Helper.ErstelleVerbindung_Datenbank(this.server, this.database, this.Id_Sql_User, this.Txt_Sql_Password_Old.Text, out bool status))
            {
                if (status)
                {
                    try
                    {
                        // The helper's connection may already be open, so Open is called only when
                        // it is not. The second State check decides between success and failure.
                        if (sqlConnection2.State != ConnectionState.Open)
                        {
                            sqlConnection2.Open();
                        }
                        if (sqlConnection2.State == ConnectionState.Open)
                        {
                            MessageBox.Show("Verbindungstest zur Datenbank " + this.database + " erfolgreich!\r\n\r\nServer: " + this.server + "\r\n\r\nDatabase: " + this.database + "\r\n\r\nLogin: " + this.Id_Sql_User,"Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                            // Making the old password read-only keeps the value later sent as
                            // OLD_PASSWORD identical to the one just tested. It also stops
                            // TextChanged from re-enabling the test button.
                            Txt_Sql_Password_Old.ReadOnly = true;
                            Txt_Sql_Password_New.Enabled = true;
                            Txt_Sql_Password_Confirm_New.Enabled = true;
                            Btn_ConnecTest.Enabled = false;
                            Txt_Sql_Password_New.Select();
                            System.Windows.Forms.Application.DoEvents();
                        }
                        else
                        {
                            MessageBox.Show("Verbindungstest fehlgeschlagen!","Kritisch",MessageBoxButtons.OK,MessageBoxIcon.Error);
                            this.Cursor = Cursors.Default;

                            Txt_Sql_Password_Old.Focus();
                            Txt_Sql_Password_Old.Select();
                            System.Windows.Forms.Application.DoEvents();
                            Txt_Sql_Password_Old.SelectAll();
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }

                    catch (Exception ex)
                    {
                        // Shows the exception text along with server, database and login, then
                        // logs the exception.
                        MessageBox.Show(ex.Message + "\r\n\r\nServer: " + this.server + "\r\n\r\nDatabase: " + this.database + "\r\n\r\nLogin: " + this.Id_Sql_User ,"Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        TelroVo.DataCube.Parameter.ErrorLogger.Log("Fehler: ", ex);

                        this.Cursor = Cursors.Default;

                        Txt_Sql_Password_Old.Focus();
                        Txt_Sql_Password_Old.Select();
                        System.Windows.Forms.Application.DoEvents();
                        Txt_Sql_Password_Old.SelectAll();
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                else
                {
                    this.Cursor = Cursors.Default;

                    Txt_Sql_Password_Old.Focus();
                    Txt_Sql_Password_Old.Select();
                    System.Windows.Forms.Application.DoEvents();
                    Txt_Sql_Password_Old.SelectAll();
                    System.Windows.Forms.Application.DoEvents();
                }
            }

            // The success branch never restores the cursor itself, so this final reset covers it.
            this.Cursor = Cursors.Default;
        }



        /// <summary>
        /// Runs ALTER LOGIN on a connection opened with UserSA/PasswordSA, passing both the new and
        /// the old password. After success the user chooses whether local profiles are updated too.
        /// Any exception inside the try sets ErfolgreichGeaendert back to false, so the form stays
        /// open.
        /// </summary>
        private void Password_Change()
        {
            using (SqlConnection sqlConnection2 = Sql_Helper.ErstelleVerbindung_Datenbank(server, database, this.UserSA, this.PasswordSA, out bool status))
            {
                if (status)
                {
                    string text;
                    // Inside the brackets a ']' is doubled, and inside the quoted literals a "'"
                    // is doubled. For example, an old password O'Brien1! becomes 'O''Brien1!'.
                    text = "ALTER LOGIN [" + Txt_Sql_Login.Text.Replace("]", "]]") + "] WITH PASSWORD = '" + Txt_Sql_Password_New.Text.Replace("'", "''") + "' OLD_PASSWORD = '" + Txt_Sql_Password_Old.Text.Replace("'", "''") + "'";
                    try
                    {
                        // Only the state text "Closed" triggers Open. Any other state is used as
                        // it is.
                        if (sqlConnection2.State.ToString() == "Closed")
                        {
                            sqlConnection2.Open();
                        }

                        SqlCommand cmd = new SqlCommand(text, sqlConnection2);

                        cmd.ExecuteNonQuery();

                        // This is set before the profile prompt. An exception that escapes
                        // PasswordInProfilenAendern, outside its per-file catch, still reaches the
                        // catch below and resets it to false, even though the server already ran
                        // the change.
                        ErfolgreichGeaendert = true;
                        TelroVo.DataCube.Parameter.ErrorLogger.Log("Passwort für User " + Txt_Sql_Login.Text + " geändert.");


                        DialogResult dialogresult = new DialogResult();

                        dialogresult = MessageBox.Show("Das Passwort für den Anmeldenamen " + Txt_Sql_Login.Text + " wurde im Microsoft SQL-Server geändert.\r\n\r\n" +
                                                         "Soll das Passwort auch in den lokalen DataCube-Profilen, in denen der Benutzer\r\n\r\n" + Txt_Sql_Login.Text + "\r\n\r\nenthalten ist, aktualisiert werden?"
                                                         , "Hinweis"
                                                         , MessageBoxButtons.YesNo
                                                         , MessageBoxIcon.Question);

                        // The dialog has only Yes and No buttons, so these two cases cover every
                        // result.
                        switch (dialogresult)
                        {
                            case DialogResult.Yes:
                                PasswordInProfilenAendern();
                                break;

                            case DialogResult.No:
                                MessageBox.Show("Bitte hinterlegen Sie in allen Profilen, in denen der Anmeldename " + Txt_Sql_Login.Text + " zugewiesen ist, das neue Passwort."
                                                 , "Hinweis"
                                                 , MessageBoxButtons.OK
                                                 , MessageBoxIcon.Information);
                                break;
                        }
                    }

                    catch (Exception ex)
                    {
                        ErfolgreichGeaendert = false;
                        MessageBox.Show(ex.Message);
                        TelroVo.DataCube.Parameter.ErrorLogger.Log("Fehler: ", ex);
                    }
                }
                else
                {
                    MessageBox.Show("Die SQL-Verbindung konnte nicht aufgebaut werden.", "Password_Change", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErfolgreichGeaendert = false;
                }
            }
        }

        /// <summary>
        /// Scans the profile folder under the roaming application data path and deserializes each
        /// file as Faktoren. Where the Base64-decoded SqlUser equals the login, it writes the
        /// Base64 of the new password back into SqlPassword. A failing file is reported and logged,
        /// and the loop goes on with the next one.
        /// </summary>
        private void PasswordInProfilenAendern()
            {
                int geaenderteProfile = 0;

                string datacubePath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "DORRINEX",
                    "DorrinexDataCube"
                );

                // When the folder is missing, no file is touched and the method returns. The
                // server change still counts as successful.
                if (!Directory.Exists(datacubePath))
                {
                    MessageBox.Show("Kein Zugriff auf alle Profildateien. Bitte das Passwort in den Profilen manuell ändern."
                                    , "Hinweis"
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Error);
                return;
            }

                // Only top-level .json files are scanned. Any file whose name ends in
                // DorrinexDataCube.json is skipped, including one with a prefix before that name.
                foreach (var file in Directory
                    .EnumerateFiles(datacubePath, "*.json", SearchOption.TopDirectoryOnly)
                    .Where(f => !f.EndsWith("DorrinexDataCube.json", StringComparison.OrdinalIgnoreCase)))
                {
                    try
                    {
                        // The file is read with Encoding.Default, but WriteAllText below uses its
                        // own default encoding, so the read and write encodings are chosen
                        // separately.
                        Faktoren faktoren = JsonSerializer.Deserialize<Faktoren>(File.ReadAllText(file, Encoding.Default));

                        // A file whose JSON is the literal null deserializes to null and is
                        // skipped without being counted.
                        if (faktoren == null)
                            continue;

                        // SqlUser steht im Profil Base64-codiert
                        if (!string.Equals(Profile.Base64Decode(faktoren.SqlUser),
                                           Txt_Sql_Login.Text,
                                           StringComparison.Ordinal))
                        {
                            // The comparison is ordinal and therefore case-sensitive: a profile
                            // user "sa" does not match a login "SA".
                            continue;
                        }

                        // SqlPassword Base64-codiert aktualisieren
                        faktoren.SqlPassword = Profile.Base64Encode(Txt_Sql_Password_New.Text);

                        // Schreiben mit gleichen Options wie beim Lesen

                        string json = JsonSerializer.Serialize(faktoren);  // Erstellt eine JSON-Zeichenfolge (String)
                        // The whole file is replaced by the serialized object, so JSON properties
                        // that Faktoren does not map are not written back.
                        File.WriteAllText(file, json);
                        
                        geaenderteProfile++;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"Fehler beim Verarbeiten der Datei '{file}': {ex.Message}",
                                        "Fehler",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);

                        TelroVo.DataCube.Parameter.ErrorLogger.Log("Fehler: ", ex);
                    }
                }

                // When no profile matched, no message is shown and nothing is logged.
                if (geaenderteProfile > 0)
                {
                    MessageBox.Show($"Geänderte Profile: {geaenderteProfile}",
                                    "Hinweis",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    TelroVo.DataCube.Parameter.ErrorLogger.Log($"Geänderte Profile: {geaenderteProfile}");

                }
            }

        /// <summary>
        /// The test button is already disabled while the old password is empty, so this check is a
        /// second guard before connecting.
        /// </summary>
        private void Btn_ConnecTest_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Txt_Sql_Password_Old.Text))
            {
                SQL_Verbindung_testen_Datenbank();
            }
            else
            {
                MessageBox.Show("Das alte Passwort darf nicht leer sein.");
            }
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Closing without a change leaves the flag false for whoever reads it after the
            // dialog.
            ErfolgreichGeaendert = false;
            this.Close();
        }

        /// <summary>
        /// When the change fails, the dialog stays open so the user can retry without re-entering
        /// everything.
        /// </summary>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            Password_Change();

            if (ErfolgreichGeaendert)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Keeps the test button enabled exactly while the old password is non-empty.
        /// </summary>
        private void Txt_Sql_Password_Old_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Txt_Sql_Password_Old.Text))
            {
                Btn_ConnecTest.Enabled = true;
            }
            else
            {
                Btn_ConnecTest.Enabled = false;
            }
        }

        /// <summary>
        /// Sets each of the five rule labels on its own to red text or a green "OK". The feedback
        /// label then shows only the first failing rule, in the order length, uppercase, lowercase,
        /// digit, special character. For example, "abc" shows the length message, while "Abcdefg1!"
        /// (9 characters) passes every rule and shows "Passwort ist stark!".
        /// </summary>
        private void Txt_Sql_Password_New_TextChanged(object sender, EventArgs e)
        {
            var password = Txt_Sql_Password_New.Text;

            // The feedback starts red on every keystroke and turns green only in the all-pass
            // branch.
            lbl_Feedback.ForeColor = Color.FromArgb(255, 0, 0);

            // The limit counts UTF-16 chars, so a password of exactly 8 chars passes.
            if (password.Length < 8)
            {
                this.lbl_Laenge.Text = "Passwort muss mindestens 8 Zeichen lang sein.";
                this.lbl_Laenge.ForeColor = Color.FromArgb(255, 0, 0);
            }
            else
            {
                this.lbl_Laenge.Text = "OK";
                this.lbl_Laenge.ForeColor = Color.Green;
            }

            // char.IsUpper and char.IsLower are Unicode-aware, so letters such as Ä or ß also
            // satisfy these rules.
            if (!password.Any(char.IsUpper))
            {
                this.lbl_GrossBuchstaben.Text = "Passwort muss mindestens einen Großbuchstaben enthalten.";
                this.lbl_GrossBuchstaben.ForeColor = Color.FromArgb(255, 0, 0);
            }
            else
            {
                this.lbl_GrossBuchstaben.Text = "OK";
                this.lbl_GrossBuchstaben.ForeColor = Color.Green;
            }

            if (!password.Any(char.IsLower))
            {
                this.lbl_Kleinbuchstaben.Text = "Passwort muss mindestens einen Kleinbuchstaben enthalten.";
                this.lbl_Kleinbuchstaben.ForeColor = Color.FromArgb(255, 0, 0);
            }
            else
            {
                this.lbl_Kleinbuchstaben.Text = "OK";
                this.lbl_Kleinbuchstaben.ForeColor = Color.Green;
            }

            if (!password.Any(char.IsDigit))
            {
                this.lbl_Zahl.Text = "Passwort muss mindestens eine Zahl enthalten.";
                this.lbl_Zahl.ForeColor = Color.FromArgb(255, 0, 0);
            }
            else
            {
                this.lbl_Zahl.Text = "OK";
                this.lbl_Zahl.ForeColor = Color.Green;
            }

            // Only characters in this literal count as special. "Abcdefg1~" or a password whose
            // only symbol is a space fails this rule.
            if (!password.Any(ch => "!@#$%^&*()_+-=[]{}|;:,.<>?".Contains(ch)))
            {
                this.lbl_Sonderzeichen.Text = "Passwort muss mindestens ein Sonderzeichen enthalten.";
                this.lbl_Sonderzeichen.ForeColor = Color.FromArgb(255, 0, 0);
            }
            else
            {
                this.lbl_Sonderzeichen.Text = "OK";
                this.lbl_Sonderzeichen.ForeColor = Color.Green;
            }

            if (password.Length < 8)
            {
                lbl_Feedback.Text = "Passwort muss mindestens 8 Zeichen lang sein.";
            }
            else if (!password.Any(char.IsUpper))
            {
                lbl_Feedback.Text = "Passwort muss mindestens einen Großbuchstaben enthalten.";
            }
            else if (!password.Any(char.IsLower))
            {
                lbl_Feedback.Text = "Passwort muss mindestens einen Kleinbuchstaben enthalten.";
            }
            else if (!password.Any(char.IsDigit))
            {
                lbl_Feedback.Text = "Passwort muss mindestens eine Zahl enthalten.";
            }
            else if (!password.Any(ch => "!@#$%^&*()_+-=[]{}|;:,.<>?".Contains(ch)))
            {
                lbl_Feedback.Text = "Passwort muss mindestens ein Sonderzeichen enthalten.";
            }
            else
            {
                lbl_Feedback.ForeColor = Color.Green;
                lbl_Feedback.Text = "Passwort ist stark!";
            }

            // OK requires an exact, case-sensitive match with the confirm field and a feedback
            // text equal to the strong message. If that message changes, it must change in all
            // three places or OK never enables. The inner empty check cannot fail here, because an
            // empty new password is never strong.
            if (Txt_Sql_Password_Confirm_New.Text.Equals(Txt_Sql_Password_New.Text) & lbl_Feedback.Text.Equals("Passwort ist stark!"))
            {
                if (!string.IsNullOrEmpty(Txt_Sql_Password_Confirm_New.Text))
                {
                    Btn_OK.Enabled = true;
                }
            }
            else
            {
                Btn_OK.Enabled = false;
            }
        }

        /// <summary>
        /// Repeats the OK check because either field may be edited last. Without it, typing the
        /// matching confirmation after the new password would never enable OK.
        /// </summary>
        private void Txt_Sql_Password_Confirm_New_TextChanged(object sender, EventArgs e)
        {
            if (Txt_Sql_Password_Confirm_New.Text.Equals(Txt_Sql_Password_New.Text) & lbl_Feedback.Text.Equals("Passwort ist stark!"))
            {
                if (!string.IsNullOrEmpty(Txt_Sql_Password_Confirm_New.Text))
                {
                    Btn_OK.Enabled = true;
                }
            }
            else
            {
                Btn_OK.Enabled = false;
            }
        }
    }
}
