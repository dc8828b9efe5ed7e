/*
 * Handles the user-setup part of the form. When the login box loses focus, the proposed SQL login
 * name is checked against a fixed list of names and then against the names held in
 * dict_DataCubeUsers and dict_SqlLogins. While a password is typed, the form shows strength
 * feedback and enables the save button, the table group and the server-role box once password and
 * confirmation match and are not empty. Pairs of checkboxes, and one group of six, keep each other
 * in the same checked state through their CheckedChanged handlers. Escape closes the form, and
 * Dispose releases the designer's component container.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using System.Text.Json;
using System.Text.Encodings.Web;


using System.Data.SqlClient;
using System.Data.Odbc;

using TelroVo.DataCube.SBS;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace TelroVo.DataCube
{
    public partial class Form_BBS : Form
    {
        /// <summary>
        /// Runs when focus leaves the login box. The three checks run in order and the first hit
        /// ends the handler. The fixed-name list is compared in lower case, so "SA" and "Sa" are
        /// both rejected. The two dictionary lookups use the text exactly as typed, so how they
        /// treat case depends on how those dictionaries were built.
        /// </summary>
        private void Txt_Sql_Login_Leave(object sender, EventArgs e)
        {
            // Disallowed names
            if (Txt_Sql_Login.Text.ToLower().Equals("sysadmin")
                || Txt_Sql_Login.Text.ToLower().Equals("sa")
                || Txt_Sql_Login.Text.ToLower().Equals("dbo")
                || Txt_Sql_Login.Text.ToLower().Equals("bulkadmin")
                || Txt_Sql_Login.Text.ToLower().Equals("dbcreator")
                || Txt_Sql_Login.Text.ToLower().Equals("diskadmin")
                || Txt_Sql_Login.Text.ToLower().Equals("processadmin")
                || Txt_Sql_Login.Text.ToLower().Equals("public")
                || Txt_Sql_Login.Text.ToLower().Equals("securityadmin")
                || Txt_Sql_Login.Text.ToLower().Equals("serveradmin")
                || Txt_Sql_Login.Text.ToLower().Equals("setupadmin")
                || Txt_Sql_Login.Text.ToLower().Equals("db_accessadmin")
                || Txt_Sql_Login.Text.ToLower().Equals("db_backupoperator")
                || Txt_Sql_Login.Text.ToLower().Equals("db_datareader")
                || Txt_Sql_Login.Text.ToLower().Equals("db_datawriter")
                || Txt_Sql_Login.Text.ToLower().Equals("db_ddladmin")
                || Txt_Sql_Login.Text.ToLower().Equals("db_denydatareader")
                || Txt_Sql_Login.Text.ToLower().Equals("db_denydatawriter")
                || Txt_Sql_Login.Text.ToLower().Equals("db_owner")
                || Txt_Sql_Login.Text.ToLower().Equals("db_securityadmin")
                || Txt_Sql_Login.Text.ToLower().Equals("mssqlserver")
                || Txt_Sql_Login.Text.ToLower().Equals("sqlserveragent")
                || Txt_Sql_Login.Text.ToLower().Equals("sqltelemetry")
                || Txt_Sql_Login.Text.ToLower().Equals("sqlwriter")
                || Txt_Sql_Login.Text.ToLower().Equals("winmgmt")
                || Txt_Sql_Login.Text.ToLower().Equals("system"))
            {
                // The name is cleared and focus goes back to the box, so leaving it again re-runs
                // every check. Each DoEvents call processes pending window messages after the
                // message box closes, so the focus change is handled before SelectAll and before
                // the handler returns.
                MessageBox.Show("Dieser Name ist nicht zulässig.");
                Txt_Sql_Login.Text = string.Empty;
                Txt_Sql_Login.Select();
                Application.DoEvents();
                Txt_Sql_Login.SelectAll();
                Application.DoEvents();
                return;
            }

            // Check for used DataCube user name
            if(dict_DataCubeUsers.ContainsKey(Txt_Sql_Login.Text))
            {
                // A name already listed as a user of this database is rejected and cleared, and
                // focus returns to the box, as with a fixed name.
                MessageBox.Show("Der Name ist in dieser Datenbank bereits vergeben.");
                Txt_Sql_Login.Text = string.Empty;
                Txt_Sql_Login.Select();
                return;
            }
            
            // Check for an existing SQL login
            if (dict_SqlLogins.ContainsKey(Txt_Sql_Login.Text))
            {
                // An existing SQL login keeps its password, so the password, confirmation and
                // strength controls are hidden and the server-role box too. Saving and table
                // permissions are enabled at once, without the password-match logic below.
                // FromLogin is set to true here.
                Txt_Sql_Password.Visible = false;
                Txt_Sql_Password_Confirm.Visible = false;
                lbl_Feedback_Quality.Visible = false;
                // A default-constructed Color is Color.Empty, which drops the red or green set by
                // the password handler. The label then falls back to its inherited color.
                lbl_Feedback_Quality.ForeColor = new Color();
                Ts_Btn_User_Safe.Enabled = true;
                Grp_SQL_Tabellen.Enabled = true;
                cbx_Server_Role.Visible = false;
                FromLogin = true;
                
                MessageBox.Show("Ein SQL-Login mit diesem Namen ist bereits vorhanden. Das Passwort wird übernommen und er User wird zu dieser Datenbank hinzugefügt.\r\n\r\nDie Rechte können für diese Datenbank neu gesetzt werden.",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // The box is disabled after the message, so the name can't be edited while the
                // password fields stay hidden.
                Txt_Sql_Login.Enabled = false;
            }
        }

        /// <summary>
        /// Gives live feedback on every keystroke. The label starts red, and the rules are tested
        /// in a fixed order, so only the first failing rule is shown. For example, "abcdefgh"
        /// passes the length rule and then stops at the missing capital letter, while "Abcdefg1!"
        /// passes all five rules and turns green.
        /// </summary>
        private void Txt_Sql_Password_TextChanged(object sender, EventArgs e)
        {
            string password = Txt_Sql_Password.Text;

            lbl_Feedback_Quality.ForeColor = Color.Red;

            // Length counts UTF-16 chars, so a 7-char password fails here whatever else it
            // contains.
            if (password.Length < 8)
            {
                lbl_Feedback_Quality.Text = "Passwort sollte mindestens 8 Zeichen lang sein.";
            }
            else if (!password.Any(char.IsUpper))
            {
                lbl_Feedback_Quality.Text = "Passwort sollte mindestens einen Großbuchstaben enthalten.";
            }
            else if (!password.Any(char.IsLower))
            {
                lbl_Feedback_Quality.Text = "Passwort sollte mindestens einen Kleinbuchstaben enthalten.";
            }
            else if (!password.Any(char.IsDigit))
            {
                lbl_Feedback_Quality.Text = "Passwort sollte mindestens eine Zahl enthalten.";
            }
            else if (!password.Any(ch => "!@#$%^&*()_+-=[]{}|;:,.<>?".Contains(ch)))
            {
                // Only characters from the literal set count as special, so '~' or a space does
                // not satisfy this rule.
                lbl_Feedback_Quality.Text = "Passwort sollte mindestens ein Sonderzeichen enthalten.";
            }
            else
            {
                lbl_Feedback_Quality.ForeColor = Color.Green;
                lbl_Feedback_Quality.Text = "Passwort ist stark!";
            }

            // The feedback above does not affect which controls are enabled; only a match with a
            // non-empty value does. For example, "abc" in both boxes enables saving while the
            // label stays red. If both boxes are empty, nothing changes and the controls keep
            // their previous state.
            if (Txt_Sql_Password.Text.Equals(Txt_Sql_Password_Confirm.Text))
            {
                if(!string.IsNullOrEmpty(Txt_Sql_Password.Text))
                {
                    Ts_Btn_User_Safe.Enabled = true;
                    Grp_SQL_Tabellen.Enabled = true;
                    cbx_Server_Role.Enabled = true;
                }
            }
            else
            {
                Ts_Btn_User_Safe.Enabled = false;
                Grp_SQL_Tabellen.Enabled = false;
                cbx_Server_Role.Enabled = false;
            }
        }

        /// <summary>
        /// Repeats the match test from the confirmation side, so the result is the same whichever
        /// box is typed into last.
        /// </summary>
        private void Txt_Sql_Password_Confirm_TextChanged(object sender, EventArgs e)
        {
            if (Txt_Sql_Password_Confirm.Text.Equals(Txt_Sql_Password.Text))
            {
                if (!string.IsNullOrEmpty(Txt_Sql_Password_Confirm.Text))
                {
                    Ts_Btn_User_Safe.Enabled = true;
                    Grp_SQL_Tabellen.Enabled = true;
                    cbx_Server_Role.Enabled = true;
                }
            }
            else
            {
                Ts_Btn_User_Safe.Enabled = false;
                Grp_SQL_Tabellen.Enabled = false;
                cbx_Server_Role.Enabled = false;
            }
        }

        /// <summary>
        /// Filters keystrokes. Setting Handled to true drops the character. Backspace (Keys.Back as
        /// char is 8), separator characters such as space, letters and digits pass. Every other
        /// character, for example '-' or '@', is suppressed.
        /// </summary>
        private void TxtNummer_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = ((e.KeyChar != (char)Keys.Back) && 
                         !char.IsSeparator(e.KeyChar) &&
                         // letters
                         !char.IsLetter(e.KeyChar) &&
                         // numbers
                         !char.IsDigit(e.KeyChar));

            // allow underscore, !, $, %, ?, §, .
            if (e.KeyChar == 95 || e.KeyChar == 33 || e.KeyChar == 36 || e.KeyChar == 37 || e.KeyChar == 63 || e.KeyChar == 167 || e.KeyChar == 46)
            {
                // This override runs after the general test and lets seven listed punctuation
                // characters through. For example, '_' (95) is letter-like for none of the tests
                // above, so it would otherwise be dropped.
                e.Handled = false;
            }
        }
        /// <summary>
        /// Keeps this box and Chk_Zahlungskonditionen in the same state. Setting the partner raises
        /// its CheckedChanged, which assigns the same value back here. Because CheckedChanged is
        /// raised only when the value actually changes, that assignment raises no further event and
        /// the round trip ends.
        /// </summary>
        private void Chk_SteuerSL_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_SteuerSL.Checked)
            {
                Chk_Zahlungskonditionen.Checked = true;
            }
            else
            {
                Chk_Zahlungskonditionen.Checked = false;
            }
        }

        /// <summary>
        /// This is the other half of the pair above, so a click on either box ends with both boxes
        /// in the same state.
        /// </summary>
        private void Chk_Zahlungskonditionen_CheckedChanged(object sender, EventArgs e)
        {

            if (Chk_Zahlungskonditionen.Checked)
            {
                Chk_SteuerSL.Checked = true;
            }
            else
            {
                Chk_SteuerSL.Checked = false;
            }
        }

        /// <summary>
        /// Keeps Chk_Kost1Bewegung and Chk_Kost1Plan in step, and ends after one round trip in the
        /// same way as the pair above.
        /// </summary>
        private void Chk_Kost1Bewegung_CheckedChanged(object sender, EventArgs e)
        {

            if (Chk_Kost1Bewegung.Checked)
            {
                Chk_Kost1Plan.Checked = true;
            }
            else
            {
                Chk_Kost1Plan.Checked = false;
            }
        }
        private void Chk_Kost1Plan_CheckedChanged(object sender, EventArgs e)
        {

            if (Chk_Kost1Plan.Checked)
            {
                Chk_Kost1Bewegung.Checked = true;
            }
            else
            {
                Chk_Kost1Bewegung.Checked = false;
            }
        }

        /// <summary>
        /// Keeps Chk_Kost2Bewegung and Chk_Kost2Plan in step, in the same way as the Kost1 pair.
        /// </summary>
        private void Chk_Kost2Bewegung_CheckedChanged(object sender, EventArgs e)
        {

            if (Chk_Kost2Bewegung.Checked)
            {
                Chk_Kost2Plan.Checked = true;
            }
            else
            {
                Chk_Kost2Plan.Checked = false;
            }
        }
        private void Chk_Kost2Plan_CheckedChanged(object sender, EventArgs e)
        {

            if (Chk_Kost2Plan.Checked)
            {
                Chk_Kost2Bewegung.Checked = true;
            }
            else
            {
                Chk_Kost2Bewegung.Checked = false;
            }
        }

        /// <summary>
        /// The start of a group of six boxes that switch together. Each handler copies its own
        /// state to the other five, and each of those assignments fires that box's handler in turn.
        /// Boxes that already hold the value raise no event, so the cascade stops once all six
        /// agree. For example, checking this box sets Chk_KanzLeistungen, whose handler sets this
        /// box (no change) and the remaining four.
        /// </summary>
        private void Chk_KanzMitarbeiter_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_KanzMitarbeiter.Checked)
            {
                Chk_KanzLeistungen.Checked = true;
                Chk_KanzVorgaenge.Checked = true;
                Chk_FreieFelderStamm.Checked = true;
                Chk_FreieFelderMandant.Checked = true;
                Chk_KanzRechnungsausgangsbuch.Checked = true;
                Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                Chk_KanzLeistungen.Checked = false;
                Chk_KanzVorgaenge.Checked = false;
                Chk_FreieFelderStamm.Checked = false;
                Chk_FreieFelderMandant.Checked = false;
                Chk_KanzRechnungsausgangsbuch.Checked = false;
                Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// Part of the same six-box group. Any one of the six can start the cascade and gives the
        /// same end state.
        /// </summary>
        private void Chk_KanzLeistungen_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_KanzLeistungen.Checked)
            {
                Chk_KanzMitarbeiter.Checked = true;
                Chk_KanzVorgaenge.Checked = true;
                Chk_FreieFelderStamm.Checked = true;
                Chk_FreieFelderMandant.Checked = true;
                Chk_KanzRechnungsausgangsbuch.Checked = true;
                Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                Chk_KanzMitarbeiter.Checked = false;
                Chk_KanzVorgaenge.Checked = false;
                Chk_FreieFelderStamm.Checked = false;
                Chk_FreieFelderMandant.Checked = false;
                Chk_KanzRechnungsausgangsbuch.Checked = false;
                Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// Part of the six-box group. Unchecking here clears all six boxes, just as checking sets
        /// all of them.
        /// </summary>
        private void Chk_KanzVorgaenge_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_KanzVorgaenge.Checked)
            {
                Chk_KanzLeistungen.Checked = true;
                Chk_KanzMitarbeiter.Checked = true;
                Chk_FreieFelderStamm.Checked = true;
                Chk_FreieFelderMandant.Checked = true;
                Chk_KanzRechnungsausgangsbuch.Checked = true;
                Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                Chk_KanzLeistungen.Checked = false;
                Chk_KanzMitarbeiter.Checked = false;
                Chk_FreieFelderStamm.Checked = false;
                Chk_FreieFelderMandant.Checked = false;
                Chk_KanzRechnungsausgangsbuch.Checked = false;
                Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// Part of the six-box group. This box takes part in the linked state just like the Kanz
        /// boxes.
        /// </summary>
        private void Chk_FreieFelderStamm_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_FreieFelderStamm.Checked)
            {
                Chk_KanzLeistungen.Checked = true;
                Chk_KanzVorgaenge.Checked = true;
                Chk_KanzMitarbeiter.Checked = true;
                Chk_FreieFelderMandant.Checked = true;
                Chk_KanzRechnungsausgangsbuch.Checked = true;
                Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                Chk_KanzLeistungen.Checked = false;
                Chk_KanzVorgaenge.Checked = false;
                Chk_KanzMitarbeiter.Checked = false;
                Chk_FreieFelderMandant.Checked = false;
                Chk_KanzRechnungsausgangsbuch.Checked = false;
                Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// Part of the six-box group, with the same behaviour when checked or unchecked.
        /// </summary>
        private void Chk_FreieFelderMandant_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_FreieFelderMandant.Checked)
            {
                Chk_KanzLeistungen.Checked = true;
                Chk_KanzVorgaenge.Checked = true;
                Chk_FreieFelderStamm.Checked = true;
                Chk_KanzMitarbeiter.Checked = true;
                Chk_KanzRechnungsausgangsbuch.Checked = true;
                Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                Chk_KanzLeistungen.Checked = false;
                Chk_KanzVorgaenge.Checked = false;
                Chk_FreieFelderStamm.Checked = false;
                Chk_KanzMitarbeiter.Checked = false;
                Chk_KanzRechnungsausgangsbuch.Checked = false;
                Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// Part of the six-box group. Adding a box to the group means adding it to all six handlers
        /// and giving it a matching handler of its own.
        /// </summary>
        private void Chk_KanzRechnungsausgangsbuch_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_KanzRechnungsausgangsbuch.Checked)
            {
                Chk_KanzLeistungen.Checked = true;
                Chk_KanzVorgaenge.Checked = true;
                Chk_FreieFelderStamm.Checked = true;
                Chk_FreieFelderMandant.Checked = true;
                Chk_KanzMitarbeiter.Checked = true;
                Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                Chk_KanzLeistungen.Checked = false;
                Chk_KanzVorgaenge.Checked = false;
                Chk_FreieFelderStamm.Checked = false;
                Chk_FreieFelderMandant.Checked = false;
                Chk_KanzMitarbeiter.Checked = false;
                Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// The last handler of the six-box group, and the same pattern as the others.
        /// </summary>
        private void Chk_KanzRechnungspositionen_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_KanzRechnungspositionen.Checked)
            {
                Chk_KanzLeistungen.Checked = true;
                Chk_KanzVorgaenge.Checked = true;
                Chk_FreieFelderStamm.Checked = true;
                Chk_FreieFelderMandant.Checked = true;
                Chk_KanzRechnungsausgangsbuch.Checked = true;
                Chk_KanzMitarbeiter.Checked = true;
            }
            else
            {
                Chk_KanzLeistungen.Checked = false;
                Chk_KanzVorgaenge.Checked = false;
                Chk_FreieFelderStamm.Checked = false;
                Chk_FreieFelderMandant.Checked = false;
                Chk_KanzRechnungsausgangsbuch.Checked = false;
                Chk_KanzMitarbeiter.Checked = false;
            }
        }
        /// <summary>
        /// Escape closes the form and so triggers the normal closing sequence. KeyDown reaches the
        /// form for keys typed in child controls only when the form's KeyPreview is set.
        /// </summary>
        private void Form_BBS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        // Überschreiben der Dispose-Methode
        protected override void Dispose(bool disposing)
        {
            // disposing is true when called through Dispose() and false from the finalizer. The
            // designer's component container is released only in the first case, and only when it
            // was created. base.Dispose runs last in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
