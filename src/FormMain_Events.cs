/*
 * Event handlers for the main form's SQL Server, login, database, profile and settings controls.
 * Most handlers open a modal dialog or a folder picker, read its result, and copy it into the
 * form's text fields and into the `SqlUserPassword` field. They then call the form's refresh
 * routines, such as `SQL_Auslesen_Datenbanken_Runtime`, `SQL_BBS` and `SQL_NeuesDashboard`, in a
 * fixed order. The grids `dgv_Profile`, `dgv_Datenbanken` and `dgv_OrgId` act as selection lists:
 * a cell click reads fixed column positions and switches profile, database or organisation
 * statistics. The remaining handlers keep numeric inputs within ranges, either by clamping or by
 * restoring defaults, and enable or show controls to match their checkbox or option button.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Encodings.Web;

using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    partial class FormMain
    {
        /// <summary>
        /// Button für Einwahl anklicken
        /// </summary>
        private void Form_UserChange()
        {
            // A database is already selected: open the login dialog for it. Without a selection,
            // the else branch offers to create a database or asks the user to pick one.
            if (!string.IsNullOrEmpty(Ts_Main_Txt_SqlDB.Text))
            {
                try
                {
                    // The dialog is preloaded with the selected database, the server name, the
                    // current user and the stored password, so it opens with the existing login
                    // filled in.
                    Form_Anmeldung_Database frmUserPass = new Form_Anmeldung_Database(Ts_Main_Txt_SqlDB.Text, Txt_Sql_Server.Text, Ts_Sql_User.Text, SqlUserPassword);
                    frmUserPass.ShowDialog();

                    // Nothing changes unless the dialog reports success; cancelling it leaves user
                    // and password as they were.
                    if (frmUserPass.Erfolgreich)
                    {

                        // With no user set yet, the new login is taken without asking, and only
                        // `SQL_BBS` is refreshed. The database list is not reread in this case.
                        if (string.IsNullOrEmpty(Ts_Sql_User.Text))
                        {
                            Ts_Sql_User.Text = frmUserPass.user;
                            SqlUserPassword = frmUserPass.password;
                            SQL_BBS();
                            Application.DoEvents();
                        }
                        else if (!string.IsNullOrEmpty(Ts_Sql_User.Text))
                        {
                            // A user is already logged in, so switching needs confirmation. Any
                            // answer other than Yes leaves user, password and lists unchanged.
                            switch (MessageBox.Show("Wollen Sie zu dem Login " + frmUserPass.user + " wechseln?", "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.Yes:

                                    Ts_Sql_User.Text = frmUserPass.user;
                                    SqlUserPassword = frmUserPass.password;

                                    // The new login is stored first, because both refresh calls
                                    // read `Ts_Sql_User` and `SqlUserPassword`. The database list
                                    // is reread before `SQL_BBS` so the next step sees what the
                                    // new login can access.
                                    SQL_Auslesen_Datenbanken_Runtime();
                                    SQL_BBS();
                                    Application.DoEvents();

                                    MessageBox.Show("Es wurde zum Login \r\n\r\n" + frmUserPass.user + "\r\n\r\nmit den Einstellungen aus dem Profil " + Ts_Main_Txt_Profil.Text + " gewechselt. Bitte prüfen Sie die Einstellungen.", "Wechsel erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    // The log entry records only the new login name, not the
                                    // password.
                                    Parameter.ErrorLogger.Log("User gewechselt auf: " + frmUserPass.user);
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, nameof(Form_UserChange), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Parameter.ErrorLogger.Log("Fehler: ", ex);
                }
            }
            else
            {
                // No database is selected. An empty grid means the server returned no databases
                // for this login, so the user is offered to create one. A non-empty grid only
                // needs a selection.
                if (dgv_Datenbanken.Rows.Count == 0)
                {
                    switch (MessageBox.Show("Auf dieser Instanz des Microsoft SQL-Servers wurde noch keine Datenbank gefundenoder der Login-Name hat keinen Zugriff auf alle Datenbanken dieser Instanz.\r\n\r\nMöchten Sie jetzt eine neue Datenbank anlegen?", "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    {
                        case DialogResult.Yes:

                            try
                            {
                                // The creation dialog gets server, user, password and the
                                // `SqlSysadmin` flag. `PruefeUndErstelleDatenbank` builds the same
                                // dialog without setting the `Sysadmin` flag.
                                FormDboNew frmNew = new FormDboNew
                                {
                                    server = Txt_Sql_Server.Text,
                                    user = Ts_Sql_User.Text,
                                    password = SqlUserPassword,
                                    Sysadmin = SqlSysadmin
                                };
                                frmNew.ShowDialog();

                                // The list is reread after the creation dialog closes, so the
                                // check below counts any database the dialog created.
                                SQL_Auslesen_Datenbanken_Runtime();

                                // A database is selected and marked as a cube only when exactly
                                // one row exists. With zero rows nothing is selected; with two or
                                // more the user must click one.
                                if (dgv_Datenbanken.Rows.Count == 1)
                                {
                                    Ts_Main_Txt_SqlDB.Text = dgv_Datenbanken.Rows[0].Cells[0].Value.ToString();
                                    IsDatabaseCube = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors here are shown but not written to `ErrorLogger`, unlike
                                // the login branch above.
                                MessageBox.Show(ex.Message);
                            }

                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Bitte wählen Sie eine SQL-Datenbank aus der Liste aus.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Connect anklicken für den Server
        /// </summary>
        private void Form_SqlServerConnect()
        {
            try
            {

                // The connect dialog collects server, user and password together. On success, all
                // three are copied into the form in the branches below.
                Form_Connect_SqlServer frmServer = new Form_Connect_SqlServer();
                frmServer.ShowDialog();

                // After a successful connect, `PruefeUndErstelleDatenbank` always runs last, even
                // when the user refuses to overwrite. In that case it checks the database list of
                // the server already in use.
                if (frmServer.Erfolgreich)
                {

                    // With no server set yet, the dialog values are taken without a question and
                    // the database list is loaded for that server.
                    if (string.IsNullOrEmpty(Txt_Sql_Server.Text))
                    {
                        Ts_Sql_User.Text = frmServer.user;
                        SqlUserPassword = frmServer.password;
                        Txt_Sql_Server.Text = frmServer.server;
                        SQL_Auslesen_Datenbanken_Runtime();
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
                        {
                            // Overwriting an existing server needs confirmation. On Yes, the
                            // selected database name is cleared because it belongs to the old
                            // server.
                            switch (MessageBox.Show("Wollen Sie den bestehen Servernamen überschreiben?", "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.Yes:
                                    Ts_Sql_User.Text = frmServer.user;
                                    SqlUserPassword = frmServer.password;
                                    Txt_Sql_Server.Text = frmServer.server;
                                    Ts_Main_Txt_SqlDB.Text = string.Empty;
                                    SQL_Auslesen_Datenbanken_Runtime();
                                    break;
                            }

                        }
                        else
                        {
                            // This branch runs only if the server text is empty, which the outer
                            // check has already ruled out.
                            Ts_Sql_User.Text = frmServer.user;
                            SqlUserPassword = frmServer.password;
                            Txt_Sql_Server.Text = frmServer.server;
                            SQL_Auslesen_Datenbanken_Runtime();
                        }
                    }

                    // Prüfe ob es eine Datenbank auf dem Server gibt. 
                    //Wenn es eine Datenbank gibt, wähle diese aus. Wenn es keine Datenbank gibt, kann eine neue Datenbank angelegt werden.

                    PruefeUndErstelleDatenbank();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, nameof(Form_SqlServerConnect), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Parameter.ErrorLogger.Log("Fehler: ", ex);
            }
        }

        /// <summary>
        /// Reacts to the current `dgv_Datenbanken` contents: with no rows it offers to create a
        /// database; with exactly one it selects it. With two or more it does nothing, and the user
        /// picks a row in the grid.
        /// </summary>
        private void PruefeUndErstelleDatenbank()
        {
            if (dgv_Datenbanken.Rows.Count == 0)
            {
                switch (MessageBox.Show("Auf dieser Instanz des Microsoft SQL-Servers wurde noch keine Datenbank gefunden.\r\n\r\nMöchten Sie jetzt eine neue Datenbank anlegen?", "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    case DialogResult.Yes:
                        try
                        {
                            // Server, user and password are passed to the creation dialog, but the
                            // `Sysadmin` property is left at its default here.
                            FormDboNew frmNew = new FormDboNew
                            {
                                server = Txt_Sql_Server.Text,
                                user = Ts_Sql_User.Text,
                                password = SqlUserPassword
                            };
                            frmNew.ShowDialog();

                            // The list is reread so a database created in the dialog is counted by
                            // the single-row check that follows.
                            SQL_Auslesen_Datenbanken_Runtime();

                            if (dgv_Datenbanken.Rows.Count == 1)
                            {
                                // Selecting the only database after creation also sets
                                // `IsDatabaseCube`, so the form treats it as a cube database.
                                Ts_Main_Txt_SqlDB.Text = dgv_Datenbanken.Rows[0].Cells[0].Value.ToString();
                                IsDatabaseCube = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        break;
                }
            }
            else
            {
                // If exactly one database already existed, only its name from column 0 is taken;
                // `IsDatabaseCube` keeps its current value in this path.
                if (dgv_Datenbanken.Rows.Count == 1)
                {
                    Ts_Main_Txt_SqlDB.Text = dgv_Datenbanken.Rows[0].Cells[0].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Microsoft PowerBI
        /// </summary>
        private void Form_PowerBI()
        {
            // The Power BI dialog is opened only after a server name has been entered.
            if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                try
                {
                    // The dialog receives the current `faktoren` and the `IsDorrinex` flag. Any
                    // exception it throws is reported to the user as a folder access problem and
                    // logged.
                    Form_PowerBI frmPwr = new Form_PowerBI(faktoren, IsDorrinex);
                    frmPwr.ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\r\n\r\nFehler beim Zugriff auf die Ordnerstruktrur. Bitte prüfen Sie die Zugriffsrechte.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Parameter.ErrorLogger.Log("Fehler: ", ex);
                }
            }
            else
            {
                MessageBox.Show("Bitte geben sie einen SQL-Servernamen ein.");
            }
        }

        /// <summary>
        /// If the dialog is cancelled, the existing path is kept as long as the folder exists. If
        /// it does not exist, the path falls back to Statics.Path_Dorrinex_Data. This handler does
        /// not save the profile.
        /// </summary>
        private void Btn_Dorrinex_DataPath_Click(object sender, EventArgs e)
        {
            // The same folder-picker pattern is used for the Dorrinex, Power BI, log file and SBS
            // paths. `Reset` clears earlier settings first, and the picker opens at the folder
            // currently in the text box.
            FolderBrowserDialog frm = new FolderBrowserDialog();
            frm.Reset();
            frm.RootFolder = Environment.SpecialFolder.MyComputer;
            frm.SelectedPath = Txt_Profil_DataPath.Text;
            frm.Description = "Verzeichnis Dorrinex Daten auswählen";
            frm.ShowNewFolderButton = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Txt_Profil_DataPath.Text = frm.SelectedPath;
                return;
            }
            else
            {
                if (!Directory.Exists(Txt_Profil_DataPath.Text))
                {
                    MessageBox.Show("Ordner nicht gefunden. Es wird der Standardpfad gesetzt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Txt_Profil_DataPath.Text = Statics.Path_Dorrinex_Data;
                }
            }
        }

        private void Btn_PowerBI_Ablage_Click(object sender, EventArgs e)
        {
            // Picker for the Power BI storage folder. It differs from the Dorrinex picker in
            // saving the profile after a choice and in its fallback folder.
            FolderBrowserDialog frm = new FolderBrowserDialog();
            frm.Reset();
            frm.RootFolder = Environment.SpecialFolder.MyComputer;
            frm.SelectedPath = Txt_Profil_PowerBI_Ablage.Text;
            frm.Description = "Verzeichnis Power-BI Ablage auswählen";
            frm.ShowNewFolderButton = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Txt_Profil_PowerBI_Ablage.Text = frm.SelectedPath;
                // Unlike the Dorrinex and SBS folder choices, a new report folder is saved to the
                // profile straight away.
                Profil_Speichern();
                return;
            }
            else
            {
                if (!Directory.Exists(Txt_Profil_PowerBI_Ablage.Text))
                {
                    MessageBox.Show("Ordner nicht gefunden. Es wird der Standardpfad gesetzt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // When the picker is cancelled and the current folder does not exist, the path
                    // falls back to a `Datacube` folder under the user's documents folder. This is
                    // the same default that `lbl_PowerBiAblage_DoubleClick` sets. The fallback is
                    // not saved here.
                    Txt_Profil_PowerBI_Ablage.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");
                }
            }
        }

        private void Btn_Logfile_Ablage_Click(object sender, EventArgs e)
        {
            // Picker for the log file folder. A chosen folder is saved to the profile at once, and
            // a missing folder falls back to the same documents path as the Power BI storage.
            FolderBrowserDialog frm = new FolderBrowserDialog();
            frm.Reset();
            frm.RootFolder = Environment.SpecialFolder.MyComputer;
            frm.SelectedPath = Txt_Profil_Logfile.Text;
            frm.Description = "Verzeichnis Logfile auswählen";
            frm.ShowNewFolderButton = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Txt_Profil_Logfile.Text = frm.SelectedPath;
                Profil_Speichern();
                return;
            }
            else
            {
                if (!Directory.Exists(Txt_Profil_Logfile.Text))
                {
                    MessageBox.Show("Ordner nicht gefunden. Es wird der Standardpfad gesetzt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The fallback path is written to the text box only; the profile is saved only
                    // on the OK path above.
                    Txt_Profil_Logfile.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");
                }
            }
        }

        private void Btn_SBS_Lohn_Click(object sender, EventArgs e)
        {
            // Picker for the SBS payroll data folder. Like the Dorrinex picker, it does not save
            // the profile.
            FolderBrowserDialog frm = new FolderBrowserDialog();
            frm.Reset();
            frm.RootFolder = Environment.SpecialFolder.MyComputer;
            frm.SelectedPath = Txt_SBS_DataPath.Text;
            frm.Description = "Verzeichnis SBS-Lohn auswählen";
            frm.ShowNewFolderButton = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Txt_SBS_DataPath.Text = frm.SelectedPath;
                return;
            }
            else
            {
                if (!Directory.Exists(Txt_SBS_DataPath.Text))
                {
                    MessageBox.Show("Ordner nicht gefunden.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // A missing SBS folder has no default and is cleared to an empty path instead.
                    Txt_SBS_DataPath.Text = string.Empty;
                }
            }
        }

        private void Btn_Wk_Mandantenauswahl_Click(object sender, EventArgs e)
        {
            // The selection dialog runs first. Focus then moves to the option button so the grid
            // does not keep an active cell.
            Form_Wk_Mandantenauswahl();
            Opt_Automatik_Mandanten_Auswahl.Focus();
            try
            {
                // The grid's selection is cleared about 50 ms later. `Invoke` runs the clear on
                // the UI thread, and it can only run once this handler has returned, so the grid
                // has already finished its own selection changes.
                Task.Delay(50).ContinueWith(_ =>
                {
                    Invoke(new Action(() =>
                    {
                        dgv_WK_Mandanten_VonBis.ClearSelection();
                    }));
                });
            }
            catch (Exception)
            {

            }
        }

        private void Btn_SqlServer_Connect_Click(object sender, EventArgs e)
        {
            // Focus returns to the tab control after the connect dialog, the same way the
            // clipboard and information buttons end.
            Form_SqlServerConnect();
            Tc_MsSql.Focus();
        }
        private void Btn_CopyToClipboard_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                // Only a non-empty server name is copied, so clicking with no server leaves the
                // clipboard unchanged.
                Clipboard.SetText(Txt_Sql_Server.Text);
            }
            Tc_MsSql.Focus();
        }
        private void btn_SqlServer_information_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                // The server name, login and password are read into locals and passed as plain
                // values to `Sql_Helper.SQL_Server_Information`.
                string server = Txt_Sql_Server.Text;
                string Sqluser = Ts_Sql_User.Text;
                string SqlPass = SqlUserPassword;
                Sql_Helper.SQL_Server_Information(server, Sqluser, SqlPass);
            }
            else
            {
                MessageBox.Show("Kein SQL-Server ausgewählt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            Tc_MsSql.Focus();
        }
        private void Chk_Auto_Mandant_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking is undone at once, so this box always stays checked. Setting `Checked`
            // raises this event again, but the condition is then false, so it does not loop.
            if (!Chk_Auto_Mandant.Checked)
            {
                Chk_Auto_Mandant.Checked = true;
            }
        }
        private void chk_SBS_Lohn_CheckedChanged(object sender, EventArgs e)
        {
            // The SBS path box and its picker button are enabled only while the SBS payroll option
            // is checked.
            if (chk_SBS_Lohn.Checked)
            {
                Txt_SBS_DataPath.Enabled = true;
                Btn_SBS_Lohn.Enabled = true;
            }
            else
            {
                Txt_SBS_DataPath.Enabled = false;
                Btn_SBS_Lohn.Enabled = false;
            }
        }
        private void chk_Batchsize_CheckedChanged(object sender, EventArgs e)
        {
            // The delete and insert batch sizes and the batch timeout can be edited only while
            // batch mode is checked.
            if (chk_Batchsize.Checked)
            {
                Txt_Batchsize_Value_Delete.Enabled = true;
                Txt_Batchsize_Value_Insert.Enabled = true;
                Txt_Timeout_Batchsize.Enabled = true;
            }
            else
            {
                Txt_Batchsize_Value_Delete.Enabled = false;
                Txt_Batchsize_Value_Insert.Enabled = false;
                Txt_Timeout_Batchsize.Enabled = false;
            }
        }

        private void dgv_Profile_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The red error colour from a failed database match is reset on every click. It is set
            // again below if the new profile's database is also missing.
            Grp_SQL_Dbo.ForeColor = default;
            try
            {
                // Header clicks give a row or column index of -1 and are ignored. A click on an
                // empty cell is ignored by the null check below.
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                {
                    // Prüfe, ob die Zelle nicht leer ist
                    if (dgv_Profile.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        // The profile path is always read from column 2, whichever cell of the row
                        // was clicked.
                        string path = dgv_Profile.Rows[e.RowIndex].Cells[2].Value.ToString();
                        if (!string.IsNullOrEmpty(path))
                        {
                            // The profile is loaded from the path and then wrapped in a new
                            // `Faktoren`. The client range grid and all controls are then filled
                            // from that new object, so they must follow this line.
                            faktoren = new Faktoren(Profile.Profil_Change(faktoren, path));
                            Get_Mandantenliste_VonBis_Json(faktoren);
                            Set_Controls();

                            Ts_Main_Txt_Profil.Text = faktoren.ProfileFile;

                            // The profile file named `standard.json`, compared case-insensitively,
                            // can never be deleted. For any other profile, its name and path are
                            // kept in `ProfileDelete` and `ProfileDeletePath` for the delete
                            // button.
                            if (Ts_Main_Txt_Profil.Text.ToLower().Equals("standard.json"))
                            {
                                Ts_Profil_Delete.Enabled = false;
                                ProfileDelete = string.Empty;
                                ProfileDeletePath = string.Empty;
                            }
                            else
                            {
                                Ts_Profil_Delete.Enabled = true;
                                ProfileDelete = Ts_Main_Txt_Profil.Text;
                                ProfileDeletePath = dgv_Profile.Rows[e.RowIndex].Cells[2].Value.ToString();
                            }

                            // Order: clear the range selection, reset the dashboard, then reread
                            // the database list. The database check below needs the list as read
                            // with the new profile's settings.
                            dgv_WK_Mandanten_VonBis.ClearSelection();
                            SQL_NeuesDashboard();
                            SQL_Auslesen_Datenbanken_Runtime();
                        }

                        // If the list is empty, the database check is skipped entirely, and only
                        // `Check_Action` runs.
                        if (dgv_Datenbanken.Rows.Count > 0)
                        {
                            // The profile's stored database name must match a row in the list. If
                            // it does not, the run button is disabled and the name is cleared so
                            // no action can run against it.
                            if (!VersucheDatenbankZeileZuSelektieren(Ts_Main_Txt_SqlDB.Text))
                            {
                                Ts_Btn_Main_Run_Action.Enabled = false;
                                Ts_Btn_Main_Run_Action.BackColor = default;

                                Grp_SQL_Dbo.ForeColor = Color.Red;
                                Ts_Main_Txt_SqlDB.Text = string.Empty;
                                MessageBox.Show("SQl-Datenbank oder Benutzer nicht vorhanden.", "Kritischer Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                SQL_NeuesDashboard();
                            }
                            else
                            {
                                SQL_BBS();
                            }
                        }

                        // `Check_Action` runs after every profile switch, whether the database was
                        // found or not.
                        Check_Action();
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception only restores the cursor. The profile switch may then be partly
                // applied and no message is shown.
                this.Cursor = Cursors.Default;
            }
        }
        private void dgv_Datenbanken_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The status text, the red marker and the org-ID selection are reset first. `DoEvents`
            // then repaints them before the slower statistics work starts.
            Ts_Status_Lbl_2.Text = string.Empty;
            Grp_SQL_Dbo.ForeColor = default;
            dgv_OrgId.ClearSelection();
            Grp_SQL_DorrinexOrgId.Enabled = true;
            Application.DoEvents();

            if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
            {
                if (dgv_Datenbanken.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    // Wenn Datenbankzeile angewählt wird, dann... 
                    this.Cursor = Cursors.WaitCursor;
                    // Column 0 holds the database name, and column 3 holds the flag for whether it
                    // is a cube database. `Convert.ToBoolean` turns a null cell into false.
                    Ts_Main_Txt_SqlDB.Text = dgv_Datenbanken.Rows[e.RowIndex].Cells[0].Value.ToString();
                    IsDatabaseCube = Convert.ToBoolean(dgv_Datenbanken.Rows[e.RowIndex].Cells[3].Value);
                    if (IsDatabaseCube)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // For a cube database, the old statistics are cleared and repainted before
                        // the new ones are built, so stale numbers are not shown meanwhile.
                        Statistik_Clear();
                        Application.DoEvents();
                        Statistiken_Aufbereiten();
                        this.Cursor = Cursors.WaitCursor;
                    }
                    else
                    {
                        // For a non-cube database, the protocol tab is removed if present, and the
                        // statistics are only cleared.
                        if (Tc_MsSql.TabPages.Contains(Tp_Sql_Protocol))
                        {
                            Tc_MsSql.TabPages.Remove(Tp_Sql_Protocol);
                        }
                        Statistik_Clear();
                    }

                    this.Cursor = Cursors.Default;
                }
            }
            // This runs even for header clicks: the org-ID selection is cleared again and
            // `SQL_BBS` is refreshed.
            dgv_OrgId.ClearSelection();
            SQL_BBS();
            Application.DoEvents();
        }
        private void dgv_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            Ts_Status_Lbl_2.Text = string.Empty;
            Application.DoEvents();

            if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
            {
                if (dgv_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    this.Cursor = Cursors.WaitCursor;
                    dgv_Datenbanken.ClearSelection();
                    // The organisation ID is read from column 1. The database grid loses its
                    // selection so only one of the two grids appears selected.
                    string OrgId = dgv_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();

                    this.Cursor = Cursors.WaitCursor;
                    Statistiken_OrgIds_Aufbereiten(OrgId);

                    this.Cursor = Cursors.Default;
                }
            }

        }
        private void dgv_WK_Mandanten_VonBis_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // WinForms reuses one editing `TextBox` for many cells, so the digit filter is always
            // removed first. It is then added back only for columns 0 and 1, which keeps it from
            // being attached twice or applying to other columns.
            if (e.Control is TextBox tb)
            {
                tb.KeyPress -= Column_KeyPress;
                int colIndex = dgv_WK_Mandanten_VonBis.CurrentCell.ColumnIndex;
                if (colIndex == 0 || colIndex == 1)
                {
                    tb.KeyPress += Column_KeyPress;
                }
            }
        }
        private void dgv_WK_Mandanten_VonBis_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Columns 0 and 1 hold a from/to range of client numbers. This handler keeps the
            // to-value at or above the from-value and removes emptied rows that are not at the
            // end.
            DataGridViewRow row = dgv_WK_Mandanten_VonBis.Rows[e.RowIndex];
            string col1 = row.Cells[0].Value?.ToString();
            string col2 = row.Cells[1].Value?.ToString();

            // Spalte 1 geändert
            if (e.ColumnIndex == 0)
            {
                // Leer → Spalte 2 zurücksetzen
                if (string.IsNullOrWhiteSpace(col1))
                {
                    // Emptying the from-value also clears the to-value, so a row never keeps a
                    // to-value alone.
                    row.Cells[1].Value = string.Empty;
                }
                // Neuer Wert in Spalte 1 → prüfen, ob Spalte 2 diesen Wert überschreiben muss
                else if (int.TryParse(col1, out int val1))
                {
                    // Wenn Spalte 2 leer oder kleiner als neue Spalte 1 → übernehmen
                    if (string.IsNullOrWhiteSpace(col2) || !int.TryParse(col2, out int val2) || val2 < val1)
                    {
                        // Example: with 10 entered as the from-value and a to-value that is empty,
                        // non-numeric or 7, the to-value becomes 10. A to-value of 12 would be
                        // kept.
                        row.Cells[1].Value = val1;
                    }
                }
            }
            // Spalte 2 geändert
            else if (e.ColumnIndex == 1)
            {
                // Wenn Spalte 1 leer aber Spalte 2 gefüllt → Validierungsfehler und Reset
                if (string.IsNullOrWhiteSpace(col1) && !string.IsNullOrWhiteSpace(col2))
                {
                    // A to-value without a from-value is rejected and cleared. The row-removal
                    // step below is skipped for this edit.
                    MessageBox.Show("Spalte 1 darf nicht leer sein, wenn Spalte 2 einen Wert enthält.",
                                    "Eingabefehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    row.Cells[1].Value = string.Empty;
                    return;
                }

                // Wenn Spalte 1 eine Zahl und Spalte 2 neu validieren
                if (!string.IsNullOrWhiteSpace(col1) && int.TryParse(col1, out int val1))
                {
                    if (string.IsNullOrWhiteSpace(col2))
                    {
                        // Spalte 2 darf nicht leer sein, wenn Spalte 1 eine Zahl ist
                        MessageBox.Show("Spalte 2 darf nicht leer sein, wenn Spalte 1 einen Wert enthält.",
                                        "Eingabefehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Clearing the to-value while a numeric from-value exists restores it to
                        // the from-value, for example 10 to 10.
                        row.Cells[1].Value = val1; // Automatisch korrigieren
                    }
                    else if (int.TryParse(col2, out int val2))
                    {
                        if (val2 < val1)
                        {
                            MessageBox.Show("Der Wert in Spalte 2 darf nicht kleiner sein als der Wert in Spalte 1.",
                                            "Ungültiger Bereich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Example: from 10, to 5 gives a warning and sets the to-value to 10.
                            // A from-value that is not a number skips all of these checks.
                            row.Cells[1].Value = val1; // Korrigieren
                        }
                    }
                }
            }

            bool isColumn0Empty = string.IsNullOrWhiteSpace(row.Cells[0].Value?.ToString());
            bool isColumn1Empty = string.IsNullOrWhiteSpace(row.Cells[1].Value?.ToString());

            // The uncommitted new row at the bottom is never removed.
            if (isColumn0Empty && isColumn1Empty && !row.IsNewRow)
            {
                // An emptied row is removed only if some later row still holds a value, so
                // trailing empty rows stay in the grid.
                bool hasNonEmptyRowBelow = dgv_WK_Mandanten_VonBis.Rows
                    .Cast<DataGridViewRow>()
                    .Where(r => !r.IsNewRow && r.Index > e.RowIndex)
                    .Any(r =>
                        !string.IsNullOrWhiteSpace(r.Cells[0].Value?.ToString()) ||
                        !string.IsNullOrWhiteSpace(r.Cells[1].Value?.ToString())
                    );

                if (hasNonEmptyRowBelow)
                {
                    // Removal is deferred with `BeginInvoke` because removing the row while its
                    // edit is still ending would disturb the grid. The check that follows skips
                    // removal if the row has already left the grid.
                    BeginInvoke(new Action(() =>
                    {
                        if (row.DataGridView == dgv_WK_Mandanten_VonBis)
                        {
                            dgv_WK_Mandanten_VonBis.Rows.Remove(row);
                        }
                    }));
                }
            }
        }
        private void Column_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Nicht-Ziffern blockieren, Steuerzeichen (z. B. Backspace) zulassen
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                // Marking the key as handled drops it. Only digits and control keys such as
                // Backspace reach the cell.
                e.Handled = true;
            }
        }
        private void lbl_PowerBiAblage_DoubleClick(object sender, EventArgs e)
        {
            // Resetting the Power BI storage folder needs confirmation. On Yes, the
            // documents-folder default is set and saved to the profile at once.
            switch (MessageBox.Show("Wollen Sie den Ablageort der Microsoft Power-Bi Dateien auf den Benutzerpfad zurückstellen?", "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    Txt_Profil_PowerBI_Ablage.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube").ToString();
                    Profil_Speichern();
                    break;
            }
        }
        private void Opt_Automatik_Mandanten_Alle_CheckedChanged(object sender, EventArgs e)
        {
            // Selecting "all clients" hides the range button and the grid. Unchecking this option
            // does not show them; the other option's handler does that.
            if (Opt_Automatik_Mandanten_Alle.Checked)
            {
                Btn_Wk_Mandantenauswahl.Visible = false;
                dgv_WK_Mandanten_VonBis.Visible = false;
            }

            try
            {
                // The same delayed clear on the UI thread as in `Btn_Wk_Mandantenauswahl_Click`,
                // so a grid that becomes visible shows no selected cell.
                Task.Delay(50).ContinueWith(_ =>
                {
                    Invoke(new Action(() =>
                    {
                        dgv_WK_Mandanten_VonBis.ClearSelection();
                    }));
                });
            }
            catch (Exception)
            {

            }

        }
        private void Opt_Automatik_Mandanten_Auswahl_CheckedChanged(object sender, EventArgs e)
        {
            // Selecting the range option shows the range button and the grid again.
            if (Opt_Automatik_Mandanten_Auswahl.Checked)
            {
                Btn_Wk_Mandantenauswahl.Visible = true;
                dgv_WK_Mandanten_VonBis.Visible = true;
            }

            try
            {
                Task.Delay(50).ContinueWith(_ =>
                {
                    Invoke(new Action(() =>
                    {
                        dgv_WK_Mandanten_VonBis.ClearSelection();
                    }));
                });
            }
            catch (Exception)
            {

            }


        }
        private void Txt_VorJahre_TextChanged(object sender, EventArgs e)
        {
            // An empty value for the number of prior fiscal years is replaced by 0 and selected,
            // so the user's next keystroke replaces the 0.
            if (string.IsNullOrEmpty(Txt_VorJahre_Fibu.Text))
            {
                Txt_VorJahre_Fibu.Text = "0";
                Txt_VorJahre_Fibu.Select();
                Txt_VorJahre_Fibu.SelectAll();
            }

            // The second value may not exceed the first. Example: with prior fiscal years at 3 and
            // cleared-item years at 5, the cleared-item value is lowered to 3.
            if (!string.IsNullOrEmpty(Txt_VorJahre_Ausgezifferte.Text))
            {
                if (Convert.ToInt32(Txt_VorJahre_Fibu.Text) < Convert.ToInt32(Txt_VorJahre_Ausgezifferte.Text))
                {
                    Txt_VorJahre_Ausgezifferte.Text = Txt_VorJahre_Fibu.Text;
                }

                // Values above 9 only show a warning about longer synchronisation; the value
                // itself is kept.
                if (Convert.ToInt32(Txt_VorJahre_Fibu.Text) > 9)
                {
                    MessageBox.Show("Bitte beachten Sie, dass sich mit einer Anzahl von mehr als 9 Vorjahren die Dauer der Synchronisation erheblich verlängern kann.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        private void Txt_AeltestesJahr_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_AeltestesJahr_Fibu.Text))
            {
                // An empty oldest fiscal year is set to the current year minus 10 and selected for
                // overwriting.
                Txt_AeltestesJahr_Fibu.Text = Convert.ToString(DateTime.Now.Year - 10);
                Txt_AeltestesJahr_Fibu.Select();
                Txt_AeltestesJahr_Fibu.SelectAll();
            }
        }
        private void Txt_BuKrSaldenliste_TextChanged_1(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Txt_BuKrSaldenliste.Text))
            {
                // Values above 31 are replaced by the stored `faktoren.BuKrSaldenliste`. Example:
                // typing 45 restores the profile value, while 31 is kept.
                if (Convert.ToInt32(Txt_BuKrSaldenliste.Text) > 31)
                {
                    Txt_BuKrSaldenliste.Text = faktoren.BuKrSaldenliste.ToString();
                    Txt_BuKrSaldenliste.Select();
                    Txt_BuKrSaldenliste.SelectAll();
                }
            }

            // An emptied box also gets the stored profile value, so the box is never left empty.
            if (string.IsNullOrEmpty(Txt_BuKrSaldenliste.Text))
            {
                Txt_BuKrSaldenliste.Text = faktoren.BuKrSaldenliste.ToString();
                Txt_BuKrSaldenliste.Select();
                Txt_BuKrSaldenliste.SelectAll();
            }
        }
        private void Txt_VorJahre_Ausgezifferte_TextChanged(object sender, EventArgs e)
        {
            // An empty value for cleared-item prior years is replaced by 0, which also satisfies
            // the upper-limit check below.
            if (string.IsNullOrEmpty(Txt_VorJahre_Ausgezifferte.Text))
            {
                Txt_VorJahre_Ausgezifferte.Text = "0";
                Txt_VorJahre_Ausgezifferte.Select();
                Txt_VorJahre_Ausgezifferte.SelectAll();
            }

            // A value above the prior fiscal years resets this field to 0, not to the limit.
            // Example: with prior fiscal years at 2, entering 4 gives 0, whereas the fiscal-year
            // handler clamps down to its own value.
            if (!string.IsNullOrEmpty(Txt_VorJahre_Ausgezifferte.Text) && Convert.ToInt32(Txt_VorJahre_Ausgezifferte.Text) > Convert.ToInt32(Txt_VorJahre_Fibu.Text))
            {
                MessageBox.Show("Der Wert darf nicht größer sein als bei den Vorjahren der Wirtschaftsjahre.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Txt_VorJahre_Ausgezifferte.Text = "0";
            }
        }
        private void Txt_JuengstesJahr_Lohn_TextChanged(object sender, EventArgs e)
        {
            // An empty newest payroll year is set to the current year and selected so it can be
            // typed over.
            if (string.IsNullOrEmpty(Txt_JuengstesJahr_Lohn.Text))
            {
                Txt_JuengstesJahr_Lohn.Text = Convert.ToString(DateTime.Now.Year);
                Txt_JuengstesJahr_Lohn.Select();
                Txt_JuengstesJahr_Lohn.SelectAll();
            }
        }
    }
}
