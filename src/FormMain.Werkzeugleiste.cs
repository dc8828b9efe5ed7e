/*
 * Event handlers for the main form's toolbar and settings controls. Timeout text boxes are
 * reformatted as the user types. Empty required SQL fields are tinted, and actions only start once
 * server, database, user and, where needed, sysadmin rights are present. Confirmed runs are passed
 * to Action_Run, and the handlers open the report, log, Power BI, options and BBS dialogs and
 * manage profile deletion. They share form state: DatenbankListe is reset whenever the server name
 * is missing, and Check_Action is re-run after such changes. The handlers also share
 * _isDatenbankComboboxFilling and the ProfileDelete/ProfileDeletePath pair filled by
 * Profil_DeleteButton_Aktualisieren.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Keeps the insert timeout box showing a whole number with group separators in the current
        /// culture. An emptied box is refilled with Statics.TimeoutInsert and fully selected, so
        /// the next keystroke replaces it rather than appending.
        /// </summary>
        protected void Txt_Timeout_Insert_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Timeout_Insert.Text))
            {
                Txt_Timeout_Insert.Text = Statics.TimeoutInsert.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Insert.Select();
                Txt_Timeout_Insert.SelectAll();
                return;
            }

            // Parsing and formatting both use the current culture, so in de-DE typing "12345"
            // becomes "12.345", and "1,5" is rounded by "#,##0" to "2". Text that does not parse
            // is left untouched.
            if (double.TryParse(Txt_Timeout_Insert.Text, out double _rein))
            {
                Txt_Timeout_Insert.Text = _rein.ToString("#,##0", CultureInfo.CurrentCulture);
                // Assigning Text moves the caret to the start, so it is put back at the end for
                // continued typing.
                Txt_Timeout_Insert.SelectionStart = Txt_Timeout_Insert.Text.Length;
            }
        }

        /// <summary>
        /// Same pattern as the insert timeout box: empty restores Statics.TimeoutBatchSize with
        /// everything selected, parsable input is rewritten as a grouped integer with the caret at
        /// the end.
        /// </summary>
        protected void Txt_Timeout_Batchsize_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Timeout_Batchsize.Text))
            {
                Txt_Timeout_Batchsize.Text = Statics.TimeoutBatchSize.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Batchsize.Select();
                Txt_Timeout_Batchsize.SelectAll();
                return;
            }

            if (double.TryParse(Txt_Timeout_Batchsize.Text, out double _rein))
            {
                Txt_Timeout_Batchsize.Text = _rein.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Batchsize.SelectionStart = Txt_Timeout_Batchsize.Text.Length;
            }
        }

        /// <summary>
        /// Same pattern again, with Statics.TimeoutShrink as the value restored when the box is
        /// emptied.
        /// </summary>
        protected void Txt_Timeout_Shrink_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Timeout_Shrink.Text))
            {
                Txt_Timeout_Shrink.Text = Statics.TimeoutShrink.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Shrink.Select();
                Txt_Timeout_Shrink.SelectAll();
                return;
            }

            if (double.TryParse(Txt_Timeout_Shrink.Text, out double _rein))
            {
                Txt_Timeout_Shrink.Text = _rein.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Shrink.SelectionStart = Txt_Timeout_Shrink.Text.Length;
            }
        }

        /// <summary>
        /// Entry point of the main run button. A missing SQL user aborts with a warning and a log
        /// entry before any confirmation is shown.
        /// </summary>
        protected void Ts_Btn_Main_Run_Action_Click(object sender, EventArgs e)
        {
            // Prüfung Benutzer
            if (string.IsNullOrWhiteSpace(Ts_Sql_User.Text))
            {
                MessageBox.Show(
                    "Es ist kein SQL-Benutzer hinterlegt.\r\n\r\n" +
                    "Bitte tragen Sie einen SQL-Benutzer ein, bevor Sie die Aktion starten.",
                    "SQL-Benutzer fehlt",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                ErrorLogger.Log(
                    "Abbruch der Aktion: Es ist kein SQL-Benutzer hinterlegt.");
                return;
            }

            // Index 0 of the update-mode box is treated as the destructive initial transfer, so it
            // gets a warning naming database, site and profile. The other modes only get a plain
            // question.
            if (Ts_Cbx_Sql_Aktualisieren.SelectedIndex == 0)
            {
                // During an automated DataCube test the dialog is skipped and treated as Yes, so
                // the run starts without user interaction.
                var result = IsDataCubeAutoTest()
                    ? DialogResult.Yes
                    : MessageBox.Show(
                        "Bei einer Initialübergabe werden alle Daten in der SQL-Datenbank des DataCubes vom Standort " + txt_standort.Text + " gelöscht und die SQL-Datenbank des DataCubes wird neu synchronisiert.\r\n\r\n" +
                        "Wollen Sie fortfahren?\r\n\r\n" +
                        "Datenbank: " + Ts_Txt_SqlDB.Text + "\r\n\r\n" +
                        "Standort: " + txt_standort.Text + "\r\n\r\n" +
                        "Profil: " + Ts_Main_Txt_Profil.Text,
                        Ts_Cbx_Sql_Aktualisieren.SelectedItem.ToString() + " starten?",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);
                // Only Yes starts Action_Run; No or closing the dialog returns without side
                // effects.
                switch (result)
                {
                    case DialogResult.Yes:
                        Action_Run();
                        break;
                    default:
                        return;
                }
            }
            else
            {
                // Non-initial modes use the selected item's text as the caption, for example
                // "<mode> starten?", and the same Yes-only rule.
                var result2 = IsDataCubeAutoTest()
                    ? DialogResult.Yes
                    : MessageBox.Show(
                        "Datenbank: " + Ts_Txt_SqlDB.Text + "\r\n\r\n" +
                        "Standort: " + txt_standort.Text + "\r\n\r\n" +
                        "Profil: " + Ts_Main_Txt_Profil.Text,
                        Ts_Cbx_Sql_Aktualisieren.SelectedItem.ToString() + " starten?",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                switch (result2)
                {
                    case DialogResult.Yes:
                        Action_Run();
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Opens the online help through the shell; a failure, such as no registered handler, is
        /// shown as a message instead of propagating.
        /// </summary>
        protected void Ts_Main_Help_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("https://hilfe.example/datacube");
            }
            catch (Exception _xcp)
            {
                MessageBox.Show(_xcp.Message, "Hilfecenter");
            }
        }

        /// <summary>
        /// An empty database name is tinted Bisque as a visual marker for a required field, and
        /// Check_Action is re-run on every edit.
        /// </summary>
        protected void Ts_Txt_SqlDB_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Ts_Txt_SqlDB.Text))
            {
                Ts_Txt_SqlDB.BackColor = Color.Bisque;
            }
            else
            {
                Ts_Txt_SqlDB.BackColor = default;
            }

            Check_Action();
        }

        /// <summary>
        /// Ignored while the database list is being filled in code, so populating the combo box
        /// does not trigger loading for each item.
        /// </summary>
        protected void Ts_Txt_SqlDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isDatenbankComboboxFilling)
            {
                return;
            }

            string _sqlDb = Ts_Txt_SqlDB.Text;
            // Clearing the selection resets the cube flag and statistics rather than querying an
            // empty database name.
            if (string.IsNullOrEmpty(_sqlDb))
            {
                IsDatabaseCube = false;
                Statistik_Clear();
                Check_Action();
                return;
            }

            // The name is captured before SQL_BBS runs and then used to reselect the matching row.
            // The wait cursor is restored in finally even if loading throws, though the exception
            // itself is not caught here.
            try
            {
                Cursor = Cursors.WaitCursor;

                SQL_BBS();
                VersucheDatenbankZeileZuSelektieren(_sqlDb);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Kills the own process after confirmation. No closing events, finally blocks or Dispose
        /// run, so an open database operation simply stops where it is.
        /// </summary>
        protected void Ts_Btn_Main_KillApplication_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(
                "Wollen Sie den laufenden Vorgang wirklich sofort abbrechen?\r\n\r\n" +
                "Die Anwendung wird hart beendet. Ein laufender Datenbank-Vorgang kann dadurch unvollständig bleiben.",
                "Anwendung beenden",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Only tints the user field; unlike the server and database fields it does not call
        /// Check_Action.
        /// </summary>
        protected void Ts_Sql_User_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Ts_Sql_User.Text))
            {
                Ts_Sql_User.BackColor = Color.Bisque;
            }
            else
            {
                Ts_Sql_User.BackColor = default;
            }
        }

        /// <summary>
        /// Refreshes the statistics only when server and database are set. Any error from
        /// Statistiken_Anzeigen_Intern is shown and logged instead of escaping the click handler.
        /// </summary>
        protected void Ts_Sql_Btn_Aktualisieren_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Ts_Sql_Server.Text))
            {
                MessageBox.Show("Bitte geben sie einen SQL-Servernamen ein.");
                return;
            }

            if (string.IsNullOrEmpty(Ts_Txt_SqlDB.Text))
            {
                MessageBox.Show("Keine SQL-Datenbank ausgewählt");
                return;
            }

            Cursor = Cursors.WaitCursor;

            try
            {
                Statistiken_Anzeigen_Intern();
            }
            catch (Exception _xcp)
            {
                MessageBox.Show(_xcp.Message, "Ts_Sql_Btn_Aktualisieren_Click", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.Log("Fehler: ", _xcp, "Ts_Sql_Btn_Aktualisieren_Click");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opening the data check needs a server, a database and sysadmin rights, checked in that
        /// order. A denied permission is both shown and logged.
        /// </summary>
        protected void Ts_Sql_Btn_Datencheck_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Ts_Sql_Server.Text))
            {
                if (!string.IsNullOrEmpty(Ts_Txt_SqlDB.Text))
                {
                    if (SqlSysadmin)
                    {
                        Form_Datencheck();
                        return;
                    }

                    MessageBox.Show(
                        "Der Login-Name hat nicht die erforderlichen Rechte.",
                        "Hinweis",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    ErrorLogger.Log("Der Login-Name hat nicht die erforderlichen Rechte.");
                    return;
                }

                MessageBox.Show("Keine SQL-Datenbank ausgewählt");
                return;
            }

            // Reached only without a server name: the cached database list is emptied before the
            // message, so no stale databases remain usable.
            DatenbankListe = new List<SqlDatabases>();
            Check_Action();

            MessageBox.Show("Bitte geben sie einen SQL-Servernamen ein.");
        }

        /// <summary>
        /// Opens the log dialog modally with the current connection settings and stored password;
        /// the last constructor argument is passed as null.
        /// </summary>
        protected void Ts_Sql_Btn_Protokoll_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Ts_Sql_Server.Text))
            {
                MessageBox.Show("Bitte geben sie einen SQL-Servernamen ein.");
                return;
            }

            if (string.IsNullOrEmpty(Ts_Txt_SqlDB.Text))
            {
                MessageBox.Show("Keine SQL-Datenbank ausgewählt");
                return;
            }

            FormProtokoll _protokoll = new FormProtokoll(
                Ts_Txt_SqlDB.Text,
                Ts_Sql_Server.Text,
                Ts_Sql_User.Text,
                SqlUserPassword,
                null);

            _protokoll.ShowDialog();
        }

        /// <summary>
        /// Power BI needs server and database but, unlike the data check, no sysadmin check is made
        /// here.
        /// </summary>
        protected void Ts_Sql_Btn_PowerBi_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Ts_Sql_Server.Text))
            {
                if (!string.IsNullOrEmpty(Ts_Txt_SqlDB.Text))
                {
                    Form_PowerBI();
                    return;
                }

                MessageBox.Show("Keine SQL-Datenbank ausgewählt");
                return;
            }

            DatenbankListe = new List<SqlDatabases>();
            Check_Action();

            MessageBox.Show("Bitte geben sie einen SQL-Servernamen ein.");
        }

        /// <summary>
        /// Options need a server and sysadmin rights but no selected database. A denied permission
        /// is only shown, not logged.
        /// </summary>
        protected void Ts_Sql_Optionen_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Ts_Sql_Server.Text))
            {
                if (SqlSysadmin)
                {
                    Form_Options();
                    return;
                }

                MessageBox.Show(
                    "Der Login-Name hat nicht die erforderlichen Rechte.",
                    "Hinweis",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }

            DatenbankListe = new List<SqlDatabases>();
            Check_Action();

            MessageBox.Show("Bitte geben sie einen SQL-Servernamen ein.");
        }

        /// <summary>
        /// The BBS login only requires a server name; otherwise the database list is reset like in
        /// the other toolbar handlers.
        /// </summary>
        protected void Ts_SQL_BBS_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Ts_Sql_Server.Text))
            {
                Form_BBS_Login();
                return;
            }

            DatenbankListe = new List<SqlDatabases>();
            Check_Action();

            MessageBox.Show("Bitte geben sie einen SQL-Servernamen ein.");
        }

        /// <summary>
        /// Suppresses every character that is neither a digit nor a control character. Backspace
        /// and shortcuts such as Ctrl+V still pass, because they arrive as control characters.
        /// </summary>
        protected void TxtNummer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        protected void Ts_Wk_Txt_DorrinexUser_TextChanged(object sender, EventArgs e)
        {
        }

        protected void Ts_Wk_Txt_DorrinexPassword_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An empty server name drops the loaded database list and tints the field. Check_Action
        /// then sees the reduced state.
        /// </summary>
        protected void Ts_Sql_Server_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Ts_Sql_Server.Text))
            {
                DatenbankListe = new List<SqlDatabases>();
                Ts_Sql_Server.BackColor = Color.Bisque;
            }
            else
            {
                Ts_Sql_Server.BackColor = default;
            }

            Check_Action();
        }

        protected void Ts_Wk_Txt_OrgIdName_TextChanged(object sender, EventArgs e)
        {
        }

        protected void Btn_Profil_Speichern_Click(object sender, EventArgs e)
        {
            Profil_Speichern();
        }

        protected void Btn_Profil_SpeichernUnter_Click(object sender, EventArgs e)
        {
            Profil_Speichern_Unter();
        }

        /// <summary>
        /// Updates the delete button and the cached delete target for the profile just selected.
        /// "standard.json" is protected regardless of letter case, so "Standard.JSON" also disables
        /// deletion and clears the cache.
        /// </summary>
        protected void Profil_DeleteButton_Aktualisieren(string profilName)
        {
            if (string.IsNullOrEmpty(profilName) ||
                profilName.Equals("standard.json", StringComparison.OrdinalIgnoreCase))
            {
                Btn_Profil_Delete.Enabled = false;
                ProfileDelete = string.Empty;
                ProfileDeletePath = string.Empty;
                return;
            }

            ProfileDelete = profilName;
            // The button is enabled only if a file path for the profile was actually found.
            ProfileDeletePath = FindeProfilPfad(profilName);

            Btn_Profil_Delete.Enabled = !string.IsNullOrEmpty(ProfileDeletePath);
        }

        /// <summary>
        /// Deletes the profile shown in the profile box after several guards: none selected, the
        /// protected standard profile, or no file path found each stop with a message.
        /// </summary>
        protected void Btn_Profil_Delete_Click(object sender, EventArgs e)
        {
            string _profil = Ts_Main_Txt_Profil.Text;
            if (string.IsNullOrEmpty(_profil))
            {
                MessageBox.Show(
                    "Es ist kein Profil ausgewählt.",
                    "Profil löschen",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            if (_profil.Equals("standard.json", StringComparison.OrdinalIgnoreCase))
            {
                Btn_Profil_Delete.Enabled = false;
                MessageBox.Show(
                    "Das Standard-Profil kann nicht gelöscht werden.",
                    "Hinweis",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // Reuses the path cached when the profile was selected and only searches again if that
            // cache is empty.
            string _path = !string.IsNullOrEmpty(ProfileDeletePath)
                ? ProfileDeletePath
                : FindeProfilPfad(_profil);

            if (string.IsNullOrEmpty(_path))
            {
                MessageBox.Show(
                    "Pfad zum Profil konnte nicht gefunden werden.",
                    "Profil löschen",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Both fields are set before confirming, because Profil_Delete takes no arguments and
            // is called right after.
            ProfileDelete = _profil;
            ProfileDeletePath = _path;
            DialogResult result = MessageBox.Show(
                "Wollen Sie das Profil \r\n\r\n" + ProfileDelete + "\r\n\r\n wirklich löschen?",
                "Profil löschen",
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Error);
            // Cancel and No behave the same; only Yes deletes.
            switch (result)
            {
                case DialogResult.Cancel:
                case DialogResult.No:
                    return;
                case DialogResult.Yes:
                    Profil_Delete();
                    break;
            }
        }

        /// <summary>
        /// Applies the chosen template to the controls, moves focus to the area tabs and then
        /// refreshes the UI through UiHelper.
        /// </summary>
        protected void cbx_Vorlage_SelectedIndexChanged(object sender, EventArgs e)
        {
            Vorlagen_SetControls();
            Tc_Bereiche.Focus();
            UiHelper.Aktualisieren();
        }

        #region Dispose
        /// <summary>
        /// Designer dispose pattern: designer components are released only on explicit disposal,
        /// and the base form always gets the call so its own handles are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
