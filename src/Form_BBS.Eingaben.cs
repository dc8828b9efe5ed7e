/*
 * Grades the SQL password as it is typed and enables the save button, table group and server role
 * box only while the password and its confirmation match. It also limits which characters a text
 * box accepts and keeps linked checkboxes in step, so that ticking or clearing one sets its
 * partners to the same value. The two password handlers apply the same enable/disable rule, so
 * whichever box changed last decides the state. The checkbox handlers set each other's Checked
 * property. A CheckBox raises CheckedChanged only when its value actually changes, so each cascade
 * stops once all partners agree. Escape closes the form, and Dispose releases the designer's
 * components.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelroVo.DataCube
{
    public partial class Form_BBS : Form
    {
        /// <summary>
        /// Rules are checked in a fixed order and only the first failing rule is reported. For
        /// example, "abcdefgh" passes the length check but stops at the missing uppercase letter,
        /// while "Abcdefg1!" passes every check.
        /// </summary>
        protected void Txt_Sql_Password_TextChanged(object sender, EventArgs e)
        {
            var password = this.Txt_Sql_Password.Text;
            // Red is set up front so that every failure branch only has to set the text; only the
            // all-pass branch switches to green.
            this.lbl_Feedback_Quality.ForeColor = Color.Red;

            // Min. 8 Zeichen
            if (password.Length < 8)
                this.lbl_Feedback_Quality.Text = "Passwort sollte mindestens 8 Zeichen lang sein.";
            // Großbuchstabe
            else if (!password.Any(char.IsUpper))
                this.lbl_Feedback_Quality.Text = "Passwort sollte mindestens einen Großbuchstaben enthalten.";
            // Kleinbuchstabe
            else if (!password.Any(char.IsLower))
                this.lbl_Feedback_Quality.Text = "Passwort sollte mindestens einen Kleinbuchstaben enthalten.";
            // Ziffer
            else if (!password.Any(char.IsDigit))
                this.lbl_Feedback_Quality.Text = "Passwort sollte mindestens eine Zahl enthalten.";
            // Sonderzeichen
            else if (!password.Any(ch => "!@#$%^&*()_+-=[]{}|;:,.<>?".Contains(ch)))
                this.lbl_Feedback_Quality.Text = "Passwort sollte mindestens ein Sonderzeichen enthalten.";
            else
            {
                // Reached only when all five checks pass, so green always means the password meets
                // every rule.
                this.lbl_Feedback_Quality.ForeColor = Color.Green;
                this.lbl_Feedback_Quality.Text = "Passwort ist stark!";
            }

            // string.Equals compares ordinally and is case-sensitive, so "Abc" and "abc" count as
            // a mismatch and lock the controls.
            if (this.Txt_Sql_Password.Text.Equals(this.Txt_Sql_Password_Confirm.Text))
            {
                // A matching pair that is also empty changes nothing here, so the controls keep
                // whatever state they had before.
                if (!string.IsNullOrEmpty(this.Txt_Sql_Password.Text))
                {
                    this.Ts_Btn_User_Safe.Enabled = true;
                    this.Grp_SQL_Tabellen.Enabled = true;
                    this.cbx_Server_Role.Enabled = true;
                }
            }
            else
            {
                // Any mismatch disables all three controls together, which keeps the save action
                // unreachable until the confirmation catches up.
                this.Ts_Btn_User_Safe.Enabled = false;
                this.Grp_SQL_Tabellen.Enabled = false;
                this.cbx_Server_Role.Enabled = false;
            }
        }
        /// <summary>
        /// Mirrors the rule in the password handler, so typing the confirmation last can unlock the
        /// controls without touching the password box again.
        /// </summary>
        protected void Txt_Sql_Password_Confirm_TextChanged(object sender, EventArgs e)
        {
            if (this.Txt_Sql_Password_Confirm.Text.Equals(this.Txt_Sql_Password.Text))
            {
                if (!string.IsNullOrEmpty(this.Txt_Sql_Password_Confirm.Text))
                {
                    this.Ts_Btn_User_Safe.Enabled = true;
                    this.Grp_SQL_Tabellen.Enabled = true;
                    this.cbx_Server_Role.Enabled = true;
                }
            }
            else
            {
                this.Ts_Btn_User_Safe.Enabled = false;
                this.Grp_SQL_Tabellen.Enabled = false;
                this.cbx_Server_Role.Enabled = false;
            }
        }

        /// <summary>
        /// Setting e.Handled to true discards the typed character. The first statement rejects
        /// everything except backspace, separator characters such as space, letters and digits, and
        /// the following check re-admits eight listed symbols. For example, '-' is discarded, while
        /// '_' and '\\' go through.
        /// </summary>
        protected void TxtNummer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Nur Rücktaste, Trennzeichen, Buchstaben und Zahlen
            e.Handled = !(e.KeyChar == (char)Keys.Back || Char.IsSeparator(e.KeyChar) || Char.IsLetter(e.KeyChar) || Char.IsDigit(e.KeyChar));

            // Textbox - with KeyPress event handler,
            // the mask is the set of allowable characters
            if (e.KeyChar == '_'
                || e.KeyChar == '!'
                || e.KeyChar == '$'
                || e.KeyChar == '%'
                || e.KeyChar == '?'
                || e.KeyChar == '§'
                || e.KeyChar == '.'
                || e.KeyChar == '\\')
                // Allow special character
                e.Handled = false;
        }

        /// <summary>
        /// Ties the two checkboxes to one value. When this handler sets the partner box, the
        /// partner's own handler writes back the value this box already has, which raises no
        /// further event.
        /// </summary>
        protected void Chk_SteuerSL_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_SteuerSL.Checked == true)
            {
                this.Chk_Zahlungskonditionen.Checked = true;
            }
            else
            {
                this.Chk_Zahlungskonditionen.Checked = false;
            }
        }

        /// <summary>
        /// Counterpart of the handler above, so the pair stays equal whichever box the user clicks.
        /// </summary>
        protected void Chk_Zahlungskonditionen_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_Zahlungskonditionen.Checked == true)
            {
                this.Chk_SteuerSL.Checked = true;
            }
            else
            {
                this.Chk_SteuerSL.Checked = false;
            }
        }

        /// <summary>
        /// Keeps the two cost boxes for the first group equal in the same two-way way as the tax
        /// and payment-terms pair.
        /// </summary>
        protected void Chk_Kost1Bewegung_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_Kost1Bewegung.Checked == true)
            {
                this.Chk_Kost1Plan.Checked = true;
            }
            else
            {
                this.Chk_Kost1Plan.Checked = false;
            }
        }

        protected void Chk_Kost1Plan_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_Kost1Plan.Checked == true)
            {
                this.Chk_Kost1Bewegung.Checked = true;
            }
            else
            {
                this.Chk_Kost1Bewegung.Checked = false;
            }
        }

        /// <summary>
        /// Same two-way coupling for the second cost pair, independent of the first pair.
        /// </summary>
        protected void Chk_Kost2Bewegung_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_Kost2Bewegung.Checked == true)
            {
                this.Chk_Kost2Plan.Checked = true;
            }
            else
            {
                this.Chk_Kost2Plan.Checked = false;
            }
        }

        protected void Chk_Kost2Plan_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_Kost2Plan.Checked == true)
            {
                this.Chk_Kost2Bewegung.Checked = true;
            }
            else
            {
                this.Chk_Kost2Bewegung.Checked = false;
            }
        }

        /// <summary>
        /// One of six handlers for the same group of six checkboxes, each of which sets the other
        /// five to its own value. Changing one box therefore switches the whole group. The cascade
        /// through the other handlers ends because each box fires its event only once, when its
        /// value actually flips.
        /// </summary>
        protected void Chk_KanzMitarbeiter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_KanzMitarbeiter.Checked == true)
            {
                this.Chk_KanzLeistungen.Checked = true;
                this.Chk_KanzVorgaenge.Checked = true;
                this.Chk_FreieFelderStamm.Checked = true;
                this.Chk_FreieFelderMandant.Checked = true;
                this.Chk_KanzRechnungsausgangsbuch.Checked = true;
                this.Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                this.Chk_KanzLeistungen.Checked = false;
                this.Chk_KanzVorgaenge.Checked = false;
                this.Chk_FreieFelderStamm.Checked = false;
                this.Chk_FreieFelderMandant.Checked = false;
                this.Chk_KanzRechnungsausgangsbuch.Checked = false;
                this.Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// Same rule as the handler above, so the group is all on or all off no matter which member
        /// is clicked.
        /// </summary>
        protected void Chk_KanzLeistungen_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_KanzLeistungen.Checked == true)
            {
                this.Chk_KanzMitarbeiter.Checked = true;
                this.Chk_KanzVorgaenge.Checked = true;
                this.Chk_FreieFelderStamm.Checked = true;
                this.Chk_FreieFelderMandant.Checked = true;
                this.Chk_KanzRechnungsausgangsbuch.Checked = true;
                this.Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                this.Chk_KanzMitarbeiter.Checked = false;
                this.Chk_KanzVorgaenge.Checked = false;
                this.Chk_FreieFelderStamm.Checked = false;
                this.Chk_FreieFelderMandant.Checked = false;
                this.Chk_KanzRechnungsausgangsbuch.Checked = false;
                this.Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// Setting the five partners one by one triggers their handlers mid-loop, but they all
        /// write the same value, so the end state is the same regardless of order.
        /// </summary>
        protected void Chk_KanzVorgaenge_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_KanzVorgaenge.Checked == true)
            {
                this.Chk_KanzLeistungen.Checked = true;
                this.Chk_KanzMitarbeiter.Checked = true;
                this.Chk_FreieFelderStamm.Checked = true;
                this.Chk_FreieFelderMandant.Checked = true;
                this.Chk_KanzRechnungsausgangsbuch.Checked = true;
                this.Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                this.Chk_KanzLeistungen.Checked = false;
                this.Chk_KanzMitarbeiter.Checked = false;
                this.Chk_FreieFelderStamm.Checked = false;
                this.Chk_FreieFelderMandant.Checked = false;
                this.Chk_KanzRechnungsausgangsbuch.Checked = false;
                this.Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// Any member of the group can act as the trigger, and the result is the same all-on or
        /// all-off state.
        /// </summary>
        protected void Chk_FreieFelderStamm_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_FreieFelderStamm.Checked == true)
            {
                this.Chk_KanzLeistungen.Checked = true;
                this.Chk_KanzVorgaenge.Checked = true;
                this.Chk_KanzMitarbeiter.Checked = true;
                this.Chk_FreieFelderMandant.Checked = true;
                this.Chk_KanzRechnungsausgangsbuch.Checked = true;
                this.Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                this.Chk_KanzLeistungen.Checked = false;
                this.Chk_KanzVorgaenge.Checked = false;
                this.Chk_KanzMitarbeiter.Checked = false;
                this.Chk_FreieFelderMandant.Checked = false;
                this.Chk_KanzRechnungsausgangsbuch.Checked = false;
                this.Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// Lists the other five members explicitly, so a new member added to the group would have
        /// to be added to every one of the six handlers.
        /// </summary>
        protected void Chk_FreieFelderMandant_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_FreieFelderMandant.Checked == true)
            {
                this.Chk_KanzLeistungen.Checked = true;
                this.Chk_KanzVorgaenge.Checked = true;
                this.Chk_FreieFelderStamm.Checked = true;
                this.Chk_KanzMitarbeiter.Checked = true;
                this.Chk_KanzRechnungsausgangsbuch.Checked = true;
                this.Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                this.Chk_KanzLeistungen.Checked = false;
                this.Chk_KanzVorgaenge.Checked = false;
                this.Chk_FreieFelderStamm.Checked = false;
                this.Chk_KanzMitarbeiter.Checked = false;
                this.Chk_KanzRechnungsausgangsbuch.Checked = false;
                this.Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// Same group rule as the other five handlers, with this box as the trigger.
        /// </summary>
        protected void Chk_KanzRechnungsausgangsbuch_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_KanzRechnungsausgangsbuch.Checked == true)
            {
                this.Chk_KanzLeistungen.Checked = true;
                this.Chk_KanzVorgaenge.Checked = true;
                this.Chk_FreieFelderStamm.Checked = true;
                this.Chk_FreieFelderMandant.Checked = true;
                this.Chk_KanzMitarbeiter.Checked = true;
                this.Chk_KanzRechnungspositionen.Checked = true;
            }
            else
            {
                this.Chk_KanzLeistungen.Checked = false;
                this.Chk_KanzVorgaenge.Checked = false;
                this.Chk_FreieFelderStamm.Checked = false;
                this.Chk_FreieFelderMandant.Checked = false;
                this.Chk_KanzMitarbeiter.Checked = false;
                this.Chk_KanzRechnungspositionen.Checked = false;
            }
        }

        /// <summary>
        /// Last of the six group handlers, and it follows the same rule as the rest.
        /// </summary>
        protected void Chk_KanzRechnungspositionen_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Chk_KanzRechnungspositionen.Checked == true)
            {
                this.Chk_KanzLeistungen.Checked = true;
                this.Chk_KanzVorgaenge.Checked = true;
                this.Chk_FreieFelderStamm.Checked = true;
                this.Chk_FreieFelderMandant.Checked = true;
                this.Chk_KanzRechnungsausgangsbuch.Checked = true;
                this.Chk_KanzMitarbeiter.Checked = true;
            }
            else
            {
                this.Chk_KanzLeistungen.Checked = false;
                this.Chk_KanzVorgaenge.Checked = false;
                this.Chk_FreieFelderStamm.Checked = false;
                this.Chk_FreieFelderMandant.Checked = false;
                this.Chk_KanzRechnungsausgangsbuch.Checked = false;
                this.Chk_KanzMitarbeiter.Checked = false;
            }
        }

        /// <summary>
        /// Escape reaches this handler only if it is attached to the form's KeyDown event and the
        /// form receives the key.
        /// </summary>
        protected void Form_BBS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from finalization, so managed objects such as
            // the components container are not touched.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Always called, so the base Form releases its own window resources on both paths.
            base.Dispose(disposing);
        }
    }
}
