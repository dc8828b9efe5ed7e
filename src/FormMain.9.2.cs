/*
 * Event handlers for the main form that keep its input fields filled and formatted, and let a
 * toolbar action run only when its preconditions hold. Numeric text boxes fall back to a default
 * from Statics when emptied and are regrouped with the current culture's separators as the user
 * types, while required fields are tinted when empty. Toolbar handlers check for a server name, a
 * selected database and, for several actions, the SqlSysadmin flag before calling the helper that
 * does the work; otherwise they show a message. Many handlers end with Check_Action so it sees the
 * state just changed.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;

using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    /// <summary>
    /// Haupt-Klasse
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// Änderungen Txt_VorJahre_Lohn
        /// </summary>
        private void Txt_VorJahre_Lohn_TextChanged(object sender, EventArgs e)
        {
            // An emptied box gets "0" instead of staying blank, so the field holds a number
            // whenever it is read later.
            if (string.IsNullOrEmpty(Txt_VorJahre_Lohn.Text))
            {
                Txt_VorJahre_Lohn.Text = "0";
                // Focusing and selecting the inserted "0" means the next keystroke replaces it
                // rather than appending to it, so typing "5" gives "5", not "05".
                Txt_VorJahre_Lohn.Select();
                Txt_VorJahre_Lohn.SelectAll();
            }
        }

        /// <summary>
        /// Änderungen Batchsize Delete
        /// </summary>
        private void Txt_Batchsize_Value_Delete_TextChanged(object sender, EventArgs e)
        {
            // An emptied box is refilled with the stored default Statics.BatchSizeValueDelete,
            // formatted the same way as typed input.
            if (string.IsNullOrEmpty(Txt_Batchsize_Value_Delete.Text))
            {
                Txt_Batchsize_Value_Delete.Text = Statics.BatchSizeValueDelete.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Batchsize_Value_Delete.Select();
                Txt_Batchsize_Value_Delete.SelectAll();
            }
            else
            {
                // double.TryParse uses the current culture and accepts group separators, so text
                // this handler formatted earlier parses back to the same value. Text that does not
                // parse is left as typed.
                if (double.TryParse(Txt_Batchsize_Value_Delete.Text, out double result))
                {
                    // Regrouping example: with a German culture, typing "12345" gives 12345, which
                    // is shown as "12.345"; with an English culture it becomes "12,345". The
                    // format has no decimals, so fractions are rounded away.
                    Txt_Batchsize_Value_Delete.Text = result.ToString("#,##0", CultureInfo.CurrentCulture);
                    // Assigning Text moves the caret to the start, so it is put back at the end to
                    // let the user keep typing in place.
                    Txt_Batchsize_Value_Delete.SelectionStart = Txt_Batchsize_Value_Delete.Text.Length;
                    // Zero is not kept as a batch size: typing "0", or a fraction that rounds to
                    // "0", restores the default and selects it for overwriting.
                    if (Txt_Batchsize_Value_Delete.Text.Equals("0"))
                    {
                        Txt_Batchsize_Value_Delete.Text = Statics.BatchSizeValueDelete.ToString("#,##0", CultureInfo.CurrentCulture);
                        Txt_Batchsize_Value_Delete.Select();
                        Txt_Batchsize_Value_Delete.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Änderungen Batchsize Insert TextBox
        /// </summary>
        private void Txt_Batchsize_Value_Insert_TextChanged(object sender, EventArgs e)
        {
            // Same flow as the delete batch size box, but the fallback is
            // Statics.BatchSizeValueInsert. Empty text is refilled with it, parsable text is
            // regrouped, and a value formatted as "0" is replaced by that default.
            if (string.IsNullOrEmpty(Txt_Batchsize_Value_Insert.Text))
            {
                Txt_Batchsize_Value_Insert.Text = Statics.BatchSizeValueInsert.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Batchsize_Value_Insert.Select();
                Txt_Batchsize_Value_Insert.SelectAll();
            }
            else
            {
                if (double.TryParse(Txt_Batchsize_Value_Insert.Text, out double result))
                {
                    Txt_Batchsize_Value_Insert.Text = result.ToString("#,##0", CultureInfo.CurrentCulture);
                    Txt_Batchsize_Value_Insert.SelectionStart = Txt_Batchsize_Value_Insert.Text.Length;
                    // A value that formats as "0" is treated like an empty box and replaced by the
                    // insert default, selected so the next keystroke overwrites it.
                    if (Txt_Batchsize_Value_Insert.Text.Equals("0"))
                    {
                        Txt_Batchsize_Value_Insert.Text = Statics.BatchSizeValueInsert.ToString("#,##0", CultureInfo.CurrentCulture);
                        Txt_Batchsize_Value_Insert.Select();
                        Txt_Batchsize_Value_Insert.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Änderungen Timeout TextBox
        /// </summary>
        private void Txt_Timeout_Connect_TextChanged(object sender, EventArgs e)
        {
            // Timeout boxes follow the batch size pattern with one difference: there is no zero
            // check, so a typed "0" is kept and only an empty box falls back to
            // Statics.TimeoutConnect.
            if (string.IsNullOrEmpty(Txt_Timeout_Connect.Text))
            {
                Txt_Timeout_Connect.Text = Statics.TimeoutConnect.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Connect.Select();
                Txt_Timeout_Connect.SelectAll();
            }
            else
            {
                if (double.TryParse(Txt_Timeout_Connect.Text, out double result))
                {
                    // Reformatting in place makes a parsable entry such as "1500" show as "1.500"
                    // under a German culture.
                    Txt_Timeout_Connect.Text = result.ToString("#,##0", CultureInfo.CurrentCulture);
                    Txt_Timeout_Connect.SelectionStart = Txt_Timeout_Connect.Text.Length;
                }
            }
        }

        /// <summary>
        /// Änderungen Timeout TextBox
        /// </summary>
        private void Txt_Timeout_Delete_TextChanged(object sender, EventArgs e)
        {
            // An emptied box is refilled with Statics.TimeoutDelete and selected; otherwise a
            // parsable value is regrouped and the caret moved to the end.
            if (string.IsNullOrEmpty(Txt_Timeout_Delete.Text))
            {
                Txt_Timeout_Delete.Text = Statics.TimeoutDelete.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Delete.Select();
                Txt_Timeout_Delete.SelectAll();
            }
            else
            {
                if (double.TryParse(Txt_Timeout_Delete.Text, out double result))
                {
                    Txt_Timeout_Delete.Text = result.ToString("#,##0", CultureInfo.CurrentCulture);
                    Txt_Timeout_Delete.SelectionStart = Txt_Timeout_Delete.Text.Length;
                }
            }
        }

        /// <summary>
        /// Änderungen Timeout TextBox
        /// </summary>
        private void Txt_Timeout_Insert_TextChanged(object sender, EventArgs e)
        {
            // An emptied box is refilled with Statics.TimeoutInsert and selected; no lower bound
            // is applied to typed values.
            if (string.IsNullOrEmpty(Txt_Timeout_Insert.Text))
            {
                Txt_Timeout_Insert.Text = Statics.TimeoutInsert.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Insert.Select();
                Txt_Timeout_Insert.SelectAll();
            }
            else
            {
                if (double.TryParse(Txt_Timeout_Insert.Text, out double result))
                {
                    Txt_Timeout_Insert.Text = result.ToString("#,##0", CultureInfo.CurrentCulture);
                    Txt_Timeout_Insert.SelectionStart = Txt_Timeout_Insert.Text.Length;
                }
            }
        }

        /// <summary>
        /// Änderungen Timeout TextBox
        /// </summary>
        private void Txt_Timeout_Batchsize_TextChanged(object sender, EventArgs e)
        {
            // Refilled from Statics.TimeoutBatchSize when emptied; unlike the batch size boxes,
            // zero is accepted here.
            if (string.IsNullOrEmpty(Txt_Timeout_Batchsize.Text))
            {
                Txt_Timeout_Batchsize.Text = Statics.TimeoutBatchSize.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Batchsize.Select();
                Txt_Timeout_Batchsize.SelectAll();
            }
            else
            {
                if (double.TryParse(Txt_Timeout_Batchsize.Text, out double result))
                {
                    Txt_Timeout_Batchsize.Text = result.ToString("#,##0", CultureInfo.CurrentCulture);
                    Txt_Timeout_Batchsize.SelectionStart = Txt_Timeout_Batchsize.Text.Length;
                }
            }
        }

        /// <summary>
        /// Änderungen Timeout TextBox
        /// </summary>
        private void Txt_Timeout_Shrink_TextChanged(object sender, EventArgs e)
        {
            // Refilled from Statics.TimeoutShrink when emptied; other parsable input is only
            // regrouped, not range-checked.
            if (string.IsNullOrEmpty(Txt_Timeout_Shrink.Text))
            {
                Txt_Timeout_Shrink.Text = Statics.TimeoutShrink.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Shrink.Select();
                Txt_Timeout_Shrink.SelectAll();
            }
            else
            {
                if (double.TryParse(Txt_Timeout_Shrink.Text, out double result))
                {
                    Txt_Timeout_Shrink.Text = result.ToString("#,##0", CultureInfo.CurrentCulture);
                    Txt_Timeout_Shrink.SelectionStart = Txt_Timeout_Shrink.Text.Length;
                }
            }
        }

        /// <summary>
        /// Start Aktion
        /// </summary>
        private void Ts_Btn_Main_Run_Action_Click(object sender, EventArgs e)
        {
            // Index 0 of Cbx_Sql_Aktualisieren is the initial-transfer mode. It gets a warning
            // that the location's data in the target database is deleted and resynchronised; any
            // other mode only asks for confirmation of the database, location and profile.
            if (Cbx_Sql_Aktualisieren.SelectedIndex == 0)
            {
                if (MessageBox.Show("Bei einer Initialübergabe werden alle Daten in der SQL-Datenbank des DataCubes vom Standort " + Ts_Wk_Txt_OrgIdName + @" gelöscht und die SQL-Datenbank des DataCubes wird neu synchronisiert.

Wollen Sie fortfahren?

Datenbank: " + Ts_Main_Txt_SqlDB.Text + @"

Standort: " + Ts_Wk_Txt_OrgIdName.Text + @"

Profil: " + Ts_Main_Txt_Profil.Text, @"" + Cbx_Sql_Aktualisieren.SelectedItem.ToString() + @" starten?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // After a Yes, a checked chk_SBS_Lohn adds a path check: Action_Run starts
                    // only if Txt_SBS_DataPath is non-empty and names an existing directory.
                    // Without the checkbox the path is ignored.
                    if (chk_SBS_Lohn.Checked)
                    {
                        if (!string.IsNullOrEmpty(Txt_SBS_DataPath.Text))
                        {
                            // Directory.Exists also returns false when the directory cannot be
                            // accessed, which is why the error text covers both a missing folder
                            // and missing rights.
                            if (Directory.Exists(Txt_SBS_DataPath.Text))
                            {
                                Action_Run();
                            }
                            else
                            {
                                MessageBox.Show(@"Das Verzeichnis existiert nicht oder sie haben keine Rechte auf das Verzeichnis.", @"SBS Lohn", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show(@"Es ist kein Datenpfad hinterlegt.", @"SBS Lohn", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        Action_Run();
                    }
                }
            }
            else
            {
                // This branch repeats the initial-transfer flow with a plain question dialog. The
                // SBS data path check and the call to Action_Run that follow are identical.
                if (MessageBox.Show(@"Datenbank: " + Ts_Main_Txt_SqlDB.Text + @"

Standort: " + Ts_Wk_Txt_OrgIdName.Text + @"

Profil: " + Ts_Main_Txt_Profil.Text, @"" + Cbx_Sql_Aktualisieren.SelectedItem.ToString() + @" starten?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (chk_SBS_Lohn.Checked)
                    {
                        if (!string.IsNullOrEmpty(Txt_SBS_DataPath.Text))
                        {
                            if (Directory.Exists(Txt_SBS_DataPath.Text))
                            {
                                Action_Run();
                            }
                            else
                            {
                                MessageBox.Show(@"Das Verzeichnis existiert nicht oder sie haben keine Rechte auf das Verzeichnis.", @"SBS Lohn", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show(@"Es ist kein Datenpfad hinterlegt.", @"SBS Lohn", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        Action_Run();
                    }
                }
            }
        }

        /// <summary>
        /// Hilfe
        /// </summary>
        private void Ts_Main_Help_Click(object sender, EventArgs e)
        {
            // Opening the help page goes through Process.Start. Any exception it raises is caught
            // and its message shown, so a failed launch does not end the application.
            try
            {
                Process.Start(@"https://supportportal.example/de/de-de/steuerberater/dorrinex/datacube");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, @"Hilfecenter");
            }
        }

        /// <summary>
        /// Änderungen Datenbank
        /// </summary>
        private void Ts_Main_Txt_SqlDB_TextChanged(object sender, EventArgs e)
        {
            // Bisque marks the database field as a missing required entry; Color.Empty restores
            // the default background.
            if (string.IsNullOrEmpty(Ts_Main_Txt_SqlDB.Text))
            {
                Ts_Main_Txt_SqlDB.BackColor = Color.Bisque;
            }
            else
            {
                Ts_Main_Txt_SqlDB.BackColor = Color.Empty;
            }
            // Called after every change so Check_Action evaluates the current database text.
            Check_Action();
        }

        /// <summary>
        /// Programm beenden bzw herrunterfahren
        /// </summary>
        private void Ts_Btn_Main_KillApplication_Click(object sender, EventArgs e)
        {
            // Kill ends the process at once, so FormClosing handlers, Dispose and any unsaved
            // state are skipped.
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Prüfung auf Inhalt
        /// </summary>
        private void Ts_Wk_Txt_OrgId_Leave(object sender, EventArgs e)
        {
            // On leaving the field with the location name empty, the user is told and the value
            // stored in faktoren.OrgIdName is written back, so the field is not left blank.
            if (string.IsNullOrEmpty(Ts_Wk_Txt_OrgIdName.Text))
            {
                MessageBox.Show(@"Das Feld darf nicht leer sein.", @"DORRINEX - Datenbank", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Ts_Wk_Txt_OrgIdName.Text = faktoren.OrgIdName;
            }
        }

        /// <summary>
        /// Combobox leer
        /// </summary>
        private void Ts_Wk_Cbx_AddDatenbank_DropDownClosed(object sender, EventArgs e)
        {
            // An empty location name is filled from the chosen database entry without asking.
            if (string.IsNullOrEmpty(Ts_Wk_Txt_OrgIdName.Text))
            {
                Ts_Wk_Lbl_DorrinexDatenbank.ForeColor = Color.Empty;
                Ts_Wk_Txt_OrgIdName.Text = Ts_Wk_Cbx_AddDatenbank.SelectedItem as string;
            }
            else
            {
                // If the name already matches the selection, only the label colour is reset.
                if (Ts_Wk_Txt_OrgIdName.Text.Equals(Ts_Wk_Cbx_AddDatenbank.SelectedItem as string))
                {
                    Ts_Wk_Lbl_DorrinexDatenbank.ForeColor = Color.Empty;
                }
                else
                {
                    // A differing name is overwritten only when Chk_Auto_Mandant is checked and an
                    // item is selected; otherwise the user's name is kept.
                    if (Chk_Auto_Mandant.Checked)
                    {
                        if (Ts_Wk_Cbx_AddDatenbank.SelectedItem != null)
                        {
                            Ts_Wk_Lbl_DorrinexDatenbank.ForeColor = Color.Empty;
                            // For an DORRINEX source the user is asked before the name is
                            // overwritten. Otherwise it is replaced without asking.
                            if (IsDorrinex == true)
                            {
                                // The dialog offers only Yes and No, so these two cases cover
                                // every result: Yes copies the selected entry into the name and No
                                // keeps the current name.
                                switch (MessageBox.Show("Wollen Sie die Bezeichnung des Standortes überschreiben?", "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    case DialogResult.Yes:
                                        Ts_Wk_Txt_OrgIdName.Text = Ts_Wk_Cbx_AddDatenbank.SelectedItem as string;
                                        Ts_Wk_Lbl_DorrinexDatenbank.ForeColor = Color.Empty;
                                        break;

                                    case DialogResult.No:
                                        Ts_Wk_Lbl_DorrinexDatenbank.ForeColor = Color.Empty;
                                        break;
                                }
                            }
                            else
                            {
                                Ts_Wk_Txt_OrgIdName.Text = Ts_Wk_Cbx_AddDatenbank.SelectedItem as string;
                            }
                        }
                    }
                }
            }
            // Reached on every path, so Check_Action sees the final name and selection.
            Check_Action();
        }

        /// <summary>
        /// Änderungen Combobox mit Textfeld bei Besonderheiten
        /// </summary>
        private void Ts_Wk_Cbx_AddDatenbank_TextChanged(object sender, EventArgs e)
        {
            // Runs only when an item with a non-empty string form is selected; typed text that is
            // not an item leaves the transfer fields unchanged.
            if (Ts_Wk_Cbx_AddDatenbank.SelectedItem != null && !string.IsNullOrEmpty(Ts_Wk_Cbx_AddDatenbank.SelectedItem.ToString()))
            {
                Ts_Wk_Lbl_DorrinexDatenbank.ForeColor = Color.Empty;
                if (string.IsNullOrEmpty(Ts_Wk_Txt_OrgIdName.Text))
                {
                    Ts_Wk_Lbl_DorrinexDatenbank.ForeColor = Color.Empty;
                    // Here the combo box Text is copied, which for a selected item equals its
                    // displayed text.
                    Ts_Wk_Txt_OrgIdName.Text = Ts_Wk_Cbx_AddDatenbank.Text;
                }

                // The selected item's string is the key into dictToMain, whose entry supplies the
                // access, data and server paths, Zmisdata and server name for the transfer fields.
                Txt_ToMain_Accesspath.Text = dictToMain[Ts_Wk_Cbx_AddDatenbank.SelectedItem.ToString()].AccessPath.ToString();
                Txt_ToMain_Datapath.Text = dictToMain[Ts_Wk_Cbx_AddDatenbank.SelectedItem.ToString()].DataPath.ToString();
                Txt_ToMain_Serverpath.Text = dictToMain[Ts_Wk_Cbx_AddDatenbank.SelectedItem.ToString()].ServerPath.ToString();
                Txt_ToMain_Zmisdata.Text = dictToMain[Ts_Wk_Cbx_AddDatenbank.SelectedItem.ToString()].Zmisdata.ToString();
                Txt_ToMain_Server.Text = dictToMain[Ts_Wk_Cbx_AddDatenbank.SelectedItem.ToString()].Server.ToString();
                // The server path goes into two boxes: the transfer field above and the profile
                // field here.
                Txt_Profil_Serverpath.Text = dictToMain[Ts_Wk_Cbx_AddDatenbank.SelectedItem.ToString()].ServerPath.ToString();

            }
            // Re-evaluated after each text change of the combo box, whether or not an item is
            // selected.
            Check_Action();
        }

        /// <summary>
        /// Combobox mit Inhalt füllen
        /// </summary>
        private void Ts_Wk_Cbx_AddDatenbank_Leave(object sender, EventArgs e)
        {
            // On leaving the combo box, an empty location name takes the box's Text, which may be
            // typed text rather than a list entry.
            if (string.IsNullOrEmpty(Ts_Wk_Txt_OrgIdName.Text))
            {
                Ts_Wk_Lbl_DorrinexDatenbank.ForeColor = Color.Empty;
                Ts_Wk_Txt_OrgIdName.Text = Ts_Wk_Cbx_AddDatenbank.Text;
            }
        }

        /// <summary>
        /// Profil neu
        /// </summary>
        private void Ts_Profil_New_Click(object sender, EventArgs e)
        {
            // A new profile needs both a server name and an active database; each missing piece
            // gets its own message and Profil_Neu is not called.
            if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                if (!string.IsNullOrEmpty(Ts_Main_Txt_SqlDB.Text))
                {
                    Profil_Neu();
                }
                else
                {
                    MessageBox.Show(@"Keine aktive SQL-Datenbank ausgewählt.");
                }
            }
            else
            {
                MessageBox.Show(@"Bitte geben sie einen SQL-Servernamen ein.");
            }
        }

        /// <summary>
        /// Profil speichern
        /// </summary>
        private void Ts_Profil_Save_Click(object sender, EventArgs e)
        {
            // Delegates to Profil_Speichern without preconditions.
            Profil_Speichern();
        }

        /// <summary>
        /// Profil speichern unter
        /// </summary>
        private void Ts_Profil_SaveAs_Click(object sender, EventArgs e)
        {
            // Delegates to Profil_Speichern_Unter without preconditions.
            Profil_Speichern_Unter();
        }

        /// <summary>
        /// Profil löschen
        /// </summary>
        private void Ts_Profil_Delete_Click(object sender, EventArgs e)
        {
            // Nothing happens if no profile path has been set for deletion.
            if (!string.IsNullOrEmpty(ProfileDeletePath))
            {
                // The file named "standard.json" is protected: the delete button is disabled and
                // the user is told instead.
                if (ProfileDelete.Equals(@"standard.json"))
                {
                    Ts_Profil_Delete.Enabled = false;
                    MessageBox.Show("Das Standard-Profil kann nicht gelöscht werden.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Of Yes, No and Cancel, only Yes calls Profil_Delete; the other two leave the
                    // profile untouched.
                    switch (MessageBox.Show(@"Wollen Sie das Profil 

" + ProfileDelete + @"

 wirklich löschen?", "Profil löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Stop))
                    {
                        case DialogResult.Yes:
                            Profil_Delete();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Datenbanken auslesen
        /// </summary>
        private void Ts_Sql_GetDbo_Click(object sender, EventArgs e)
        {
            // Listing databases needs a server name. Without one, the database grid is cleared
            // first so Check_Action sees no loaded databases, and then the user is prompted.
            if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                SQL_Auslesen_Datenbanken_Runtime();
            }
            else
            {
                dgv_Datenbanken.DataSource = null;
                Check_Action();
                MessageBox.Show(@"Bitte geben sie einen SQL-Servernamen ein.");
            }
        }

        /// <summary>
        /// Änderungen User
        /// </summary>
        private void Ts_Sql_User_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Ts_Sql_User.Text))
            {
                Ts_Sql_User.BackColor = Color.Bisque;
            }
            else
            {
                Ts_Sql_User.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Datencheck
        /// </summary>
        private void Ts_Sql_Btn_Datencheck_Click(object sender, EventArgs e)
        {
            // The data check needs a server name, a selected database and the SqlSysadmin flag, in
            // that order. A missing flag is also written to ErrorLogger.
            if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                if (!string.IsNullOrEmpty(Ts_Main_Txt_SqlDB.Text))
                {
                    if (SqlSysadmin)
                    {
                        Form_Datencheck();
                    }
                    else
                    {
                        MessageBox.Show("Der Login-Name hat nicht die erforderlichen Rechte.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ErrorLogger.Log(@"Der Login-Name hat nicht die erforderlichen Rechte.");
                    }
                }
                else
                {
                    MessageBox.Show(@"Keine SQL-Datenbank ausgewählt");
                }
            }
            else
            {
                // As with the other server-dependent actions, an empty server name clears the
                // database grid and refreshes Check_Action before the message is shown.
                dgv_Datenbanken.DataSource = null;
                Check_Action();
                MessageBox.Show(@"Bitte geben sie einen SQL-Servernamen ein.");
            }
        }

        /// <summary>
        /// Änderungen PowerBI
        /// </summary>
        private void Ts_Sql_Btn_PowerBi_Click(object sender, EventArgs e)
        {
            // Form_PowerBI needs a server name and a selected database; unlike the data check it
            // does not test SqlSysadmin.
            if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                if (!string.IsNullOrEmpty(Ts_Main_Txt_SqlDB.Text))
                {
                    Form_PowerBI();
                }
                else
                {
                    MessageBox.Show(@"Keine SQL-Datenbank ausgewählt");
                }
            }
            else
            {
                dgv_Datenbanken.DataSource = null;
                Check_Action();
                MessageBox.Show(@"Bitte geben sie einen SQL-Servernamen ein.");
            }
        }

        /// <summary>
        /// Fabric
        /// </summary>
        private void Ts_SQL_Fabric_Click(object sender, EventArgs e)
        {
            // The web page opens only for logins with SqlSysadmin set; a launch failure shows the
            // exception message.
            if (SqlSysadmin == true)
            {
                try
                {
                    Process.Start(@"https://fabric.microsoft.com/");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, @"Microsoft-Fabric");
                }
            }
            else
            {
                MessageBox.Show("Der Login-Name hat nicht die erforderlichen Rechte.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Azure
        /// </summary>
        private void Ts_SQL_Azure_Click(object sender, EventArgs e)
        {
            // Gated on SqlSysadmin like the page above; any Process.Start exception is reported
            // instead of propagating.
            if (SqlSysadmin == true)
            {
                try
                {
                    Process.Start(@"https://portal.azure.com/#home");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, @"Microsoft-Azure");
                }
            }
            else
            {
                MessageBox.Show("Der Login-Name hat nicht die erforderlichen Rechte.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Optionen
        /// </summary>
        private void Ts_Sql_Optionen_Click(object sender, EventArgs e)
        {
            // Options need a server name first and then the SqlSysadmin flag; each missing
            // condition gets its own message.
            if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                if (SqlSysadmin == true)
                {
                    Form_Options();
                }
                else
                {
                    MessageBox.Show("Der Login-Name hat nicht die erforderlichen Rechte.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                dgv_Datenbanken.DataSource = null;
                Check_Action();
                MessageBox.Show(@"Bitte geben sie einen SQL-Servernamen ein.");
            }
        }

        /// <summary>
        /// BBS-Login
        /// </summary>
        private void Ts_SQL_BBS_Click(object sender, EventArgs e)
        {
            // Form_BBS_Login only needs a server name, with the same clear-grid fallback when it
            // is missing.
            if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                Form_BBS_Login();
            }
            else
            {
                dgv_Datenbanken.DataSource = null;
                Check_Action();
                MessageBox.Show(@"Bitte geben sie einen SQL-Servernamen ein.");
            }
        }

        /// <summary>
        /// Änderungen TemplaTes Vorlagen Auswahlmenü
        /// </summary>
        private void Ts_Cbx_Templates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Controls are set from the chosen template first. Focus then moves to the main tab
            // control, and Application.DoEvents processes pending window messages before the
            // handler returns.
            Vorlagen_SetControls();
            Tc_Main.Focus();
            Application.DoEvents();
        }

        /// <summary>
        /// Änderungen an den Tabs
        /// </summary>
        private void Tc_Main_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching main tabs clears the highlighted rows in dgv_wk_Database.
            dgv_wk_Database.ClearSelection();
        }

        /// <summary>
        /// Änderungen an den MsSQL TABs
        /// </summary>
        private void Tc_MsSql_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first control on the newly selected tab is checked. If it is a grid, it is
            // laid out and repainted and its selection is cleared.
            if (Tc_MsSql.SelectedTab.Controls[0] is DataGridView dataGridView)
            {
                dataGridView.PerformLayout();
                dataGridView.Refresh();
                dataGridView.ClearSelection();
            }
        }

        /// <summary>
        /// Checkbox Numerisch
        /// </summary>
        private void TxtNummer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through; any other non-digit key is marked
            // handled, so it never reaches the text box.
            if (!char.IsControl(e.KeyChar))
            {
                if (!char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Dorrinex User Änderungen
        /// </summary>
        private void Ts_Wk_Txt_DorrinexUser_TextChanged(object sender, EventArgs e)
        {
            // An empty user field gets a Bisque background and a red label; any text restores both
            // defaults.
            if (string.IsNullOrEmpty(Ts_Wk_Txt_DorrinexUser.Text))
            {
                Ts_Wk_Txt_DorrinexUser.BackColor = Color.Bisque;
                Ts_Wk_Lbl_DorrinexUser.ForeColor = Color.Red;
            }
            else
            {
                Ts_Wk_Txt_DorrinexUser.BackColor = Color.Empty;
                Ts_Wk_Lbl_DorrinexUser.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Änderungen Dorrinex Passwort
        /// </summary>
        private void Ts_Wk_Txt_DorrinexPassword_TextChanged(object sender, EventArgs e)
        {
            // Same empty-field marking as the user field, applied to the password box and its
            // label.
            if (string.IsNullOrEmpty(Ts_Wk_Txt_DorrinexPassword.Text))
            {
                Ts_Wk_Txt_DorrinexPassword.BackColor = Color.Bisque;
                Ts_Wk_Lbl_DorrinexPassword.ForeColor = Color.Red;
            }
            else
            {
                Ts_Wk_Txt_DorrinexPassword.BackColor = Color.Empty;
                Ts_Wk_Lbl_DorrinexPassword.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Txt_Sql_Server (geändert / gewechselt)
        /// </summary>
        private void Txt_Sql_Server_TextChanged(object sender, EventArgs e)
        {

            // Clearing the server name also empties the database grid, since the listed databases
            // belonged to that server.
            if (string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                dgv_Datenbanken.DataSource = null;
                Txt_Sql_Server.BackColor = Color.Bisque;
            }
            else
            {
                Txt_Sql_Server.BackColor = Color.Empty;
            }
            // Called on every server name change so Check_Action sees the current text and grid
            // state.
            Check_Action();
        }

        /// <summary>
        /// Nutzer ändern
        /// </summary>
        private void Ts_Sql_UserChange_Click(object sender, EventArgs e)
        {
            // Without a server name, the grid is cleared and the user is sent to
            // Form_SqlServerConnect, after which focus moves to the SQL tab control.
            if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                Form_UserChange();
            }
            else
            {
                dgv_Datenbanken.DataSource = null;
                Check_Action();
                MessageBox.Show(@"Bitte verbinden Sie sich mit dem Microsoft SQL-Server.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Form_SqlServerConnect();
                Tc_MsSql.Focus();
            }
        }

        /// <summary>
        /// Änderungen Org-ID / Name des Unternehmens
        /// </summary>
        private void Ts_Wk_Txt_OrgIdName_TextChanged(object sender, EventArgs e)
        {
            // Same empty-field marking for the location name: Bisque background and red label when
            // empty, defaults otherwise.
            if (string.IsNullOrEmpty(Ts_Wk_Txt_OrgIdName.Text))
            {
                Ts_Wk_Txt_OrgIdName.BackColor = Color.Bisque;
                Ts_Wk_Lbl_OrgIdName.ForeColor = Color.Red;
            }
            else
            {
                Ts_Wk_Txt_OrgIdName.BackColor = Color.Empty;
                Ts_Wk_Lbl_OrgIdName.ForeColor = Color.Empty;
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose, not
            // from a finalizer. The base class is called in both cases.
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
