/*
 * Event handlers and helpers of the main form that connect it to a SQL Server instance, choose a
 * database, switch settings profiles and check user input. A connect copies the dialog's
 * credentials into the toolbar fields, reloads DatenbankListe, and then selects a database or
 * offers to create one. Profil_Wechseln rebuilds faktoren from a profile file and then runs the
 * same database refresh. The profile combobox and its change handler share the
 * _isProfilComboboxFilling flag, so filling or syncing the list never triggers a profile switch.
 * The remaining handlers keep grid ranges and numeric text boxes within their rules by rewriting
 * bad input in place.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Windows.Forms;

using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Shows the connect dialog prefilled with the current user, server and password. On
        /// success the dialog's values are applied at once when no server was set yet, and only
        /// after a Yes when one was. In both cases PruefeUndErstelleDatenbank runs afterwards, so
        /// even after No the current database list is checked again.
        /// </summary>
        protected void Form_SqlServerConnect()
        {
            try
            {
                Form_Connect_SqlServer _formSqlConnect = new Form_Connect_SqlServer
                    (Ts_Sql_User.Text, Ts_Sql_Server.Text, SqlUserPassword);
                _formSqlConnect.ShowDialog();
                if (_formSqlConnect.Erfolgreich)
                {
                    if (string.IsNullOrEmpty(Ts_Sql_Server.Text))
                    {
                        Ts_Sql_User.Text = _formSqlConnect.user;
                        SqlUserPassword = _formSqlConnect.password;
                        // Windows authentication is not chosen separately; Sql_Helper derives it
                        // from the user and password pair the dialog returned.
                        SqlWindowsAuth = Sql_Helper.VerwendeWindowsAuth(_formSqlConnect.user, _formSqlConnect.password);
                        Ts_Sql_Server.Text = _formSqlConnect.server;
                        // The database list is reloaded first because UebernehmeDatenbankAuswahl
                        // looks at DatenbankListe when selecting the grid row.
                        SQL_Auslesen_Datenbanken_Runtime(false);
                        UebernehmeDatenbankAuswahl(_formSqlConnect.database);
                    }
                    else if (!string.IsNullOrEmpty(Ts_Sql_Server.Text))
                    {
                        switch (MessageBox.Show("Wollen Sie die Einstellungen übernehmen?", "Hinweis",
                          MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:

                                Ts_Sql_User.Text = _formSqlConnect.user;
                                SqlUserPassword = _formSqlConnect.password;
                                SqlWindowsAuth = Sql_Helper.VerwendeWindowsAuth(_formSqlConnect.user, _formSqlConnect.password);
                                Ts_Sql_Server.Text = _formSqlConnect.server;
                                // The old selection is cleared without raising its event.
                                // Otherwise a database name from the previous server would survive
                                // when the dialog returns no database, because
                                // UebernehmeDatenbankAuswahl returns early on an empty name.
                                SetzeDatenbankAuswahlOhneEvent(string.Empty); 
                                SQL_Auslesen_Datenbanken_Runtime(false);
                                UebernehmeDatenbankAuswahl(_formSqlConnect.database);
                                break;

                            default:
                                break;
                        }

                    }

                    PruefeUndErstelleDatenbank();
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog or the reload are shown and logged; fields assigned
                // before the exception keep their new values.
                MessageBox.Show(ex.Message, "Form_SqlServerConnect", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.Log("Fehler: ", ex, "Form_SqlServerConnect", "d:\\c\\net\\app\\rewe\\toolbox\\datacube\\datacube\\FormMain.cs", 6128);
                return;
            }
        }

	
     
	    /// <summary>
	    /// Selects a database by name. It sets the selection text without firing its change event,
	    /// runs SQL_BBS for it, then highlights the matching grid row if the list has entries. A
	    /// null or empty name leaves everything unchanged.
	    /// </summary>
	    protected void UebernehmeDatenbankAuswahl(string datenbankName)
        {
            if (string.IsNullOrEmpty(datenbankName))
            {
                return;
            }

            SetzeDatenbankAuswahlOhneEvent(datenbankName);
            SQL_BBS();

            if (DatenbankListe.Count > 0)
            {
                VersucheDatenbankZeileZuSelektieren(datenbankName);
            }
        }
        /// <summary>
        /// Reacts to the loaded database list. With no database it offers the creation dialog. With
        /// exactly one database and nothing selected it picks that one. With two or more, or with
        /// one already selected, it does nothing.
        /// </summary>
        protected void PruefeUndErstelleDatenbank()
        {
            if (DatenbankListe.Count == 0)
            {
                if (MessageBox.Show("Auf dieser Instanz des Microsoft SQL-Servers wurde noch keine Datenbank gefunden.\r\n" +
                    "\r\nMöchten Sie jetzt eine neue Datenbank anlegen?",
                    "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    try
                    {
                        FormDboNew createForm = Factory.CreateFormDboNew();

                        createForm.server = Ts_Sql_Server.Text;
                        createForm.user = Ts_Sql_User.Text;
                        createForm.password = SqlUserPassword;
                        createForm.Sysadmin = SqlSysadmin;
                        createForm.ShowDialog();
                        
                        // The list is reloaded whether the creation dialog created a database or
                        // was cancelled. Only a result of exactly one database is selected
                        // automatically, so after a cancel the list stays empty and nothing is
                        // chosen.
                        SQL_Auslesen_Datenbanken_Runtime(true);

                        if (DatenbankListe.Count == 1)
                        {
                            UebernehmeDatenbankAuswahl(DatenbankListe[0].Name);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures here are shown but not logged, unlike in the connect path.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            else if (DatenbankListe.Count == 1 && string.IsNullOrEmpty(Ts_Txt_SqlDB.Text))
            {
                UebernehmeDatenbankAuswahl(DatenbankListe[0].Name);
            }
        }


        /// <summary>
        /// Opens the Power-BI form with the current faktoren, but only when a server name is set.
        /// Failures are reported as folder access problems and logged.
        /// </summary>
        protected void Form_PowerBI() 
        {
            if (!string.IsNullOrEmpty(Ts_Sql_Server.Text))
            {
                try
                {
                    Factory.CreateForm_PowerBI(faktoren).ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\r\n\r\n" +
                        "Fehler beim Zugriff auf die Ordnerstruktrur. Bitte prüfen Sie die Zugriffsrechte.",
                        "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    ErrorLogger.Log("Fehler: ", ex, "Form_PowerBI", "d:\\c\\net\\app\\rewe\\toolbox\\datacube\\datacube\\FormMain.cs", 6396);

                    return;
                }
            }
            else
            {
                MessageBox.Show("Bitte geben sie einen SQL-Servernamen ein.");
            }           
        }


        /// <summary>
        /// Unlike the other two folder buttons, this one does not save the profile. On cancel, an
        /// existing folder is kept and a missing one is replaced by Statics.Path_Dorrinex_Data.
        /// </summary>
        protected void Btn_Dorrinex_DataPath_Click(object sender, EventArgs e) 
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();

            dlg.Reset();
            dlg.RootFolder = Environment.SpecialFolder.MyComputer;
            // The dialog opens at the folder currently in the text box.
            dlg.SelectedPath = Txt_Profil_DataPath.Text;
            dlg.Description = "Verzeichnis Dorrinex Daten auswählen";
            dlg.ShowNewFolderButton = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Txt_Profil_DataPath.Text = dlg.SelectedPath;
            }
            else
            {
                // On cancel the text is replaced only when it does not name an existing directory,
                // for example an empty or mistyped path.
                if (Directory.Exists(Txt_Profil_DataPath.Text) == false)
                {
                    MessageBox.Show("Ordner nicht gefunden. Es wird der Standardpfad gesetzt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    Txt_Profil_DataPath.Text = Statics.Path_Dorrinex_Data;
                }
            }
        }

        /// <summary>
        /// Chooses the Power-BI storage folder and saves the profile only when a folder is
        /// confirmed with OK. On cancel a missing folder is replaced by Datacube under the user's
        /// Documents folder, but that fallback is not saved here.
        /// </summary>
        protected void Btn_PowerBI_Ablage_Click(object sender, EventArgs e) 
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();

            dlg.Reset();
            dlg.RootFolder = Environment.SpecialFolder.MyComputer;
            dlg.SelectedPath = Txt_Profil_PowerBI_Ablage.Text;
            dlg.Description = "Verzeichnis Power-BI Ablage auswählen";
            dlg.ShowNewFolderButton = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Txt_Profil_PowerBI_Ablage.Text = dlg.SelectedPath;
                Profil_Speichern();
            }
            else
            {
                if (Directory.Exists(Txt_Profil_PowerBI_Ablage.Text) == false)
                {
                    MessageBox.Show("Ordner nicht gefunden. Es wird der Standardpfad gesetzt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    Txt_Profil_PowerBI_Ablage.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),"Datacube");
                }
            }
        }

        /// <summary>
        /// Same flow as the Power-BI folder button, for the log file folder: the same
        /// Documents\Datacube fallback, and a save only on OK.
        /// </summary>
        protected void Btn_Logfile_Ablage_Click(object sender, EventArgs e) 
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();

            dlg.Reset();
            dlg.RootFolder = Environment.SpecialFolder.MyComputer;
            dlg.SelectedPath = Txt_Profil_Logfile.Text;
            dlg.Description = "Verzeichnis Logfile auswählen";
            dlg.ShowNewFolderButton = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Txt_Profil_Logfile.Text = dlg.SelectedPath;
                Profil_Speichern();
            }
            else
            {
                if (Directory.Exists(Txt_Profil_Logfile.Text) == false)
                {
                    MessageBox.Show("Ordner nicht gefunden. Es wird der Standardpfad gesetzt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    Txt_Profil_Logfile.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");
                }
            }

        }

        /// <summary>
        /// After the client selection dialog closes, focus moves to the selection option and the
        /// grid selection is cleared 50 ms later.
        /// </summary>
        protected void Btn_Wk_Mandantenauswahl_Click(object sender, EventArgs e)
        {
            Form_Wk_Mandantenauswahl();
            Opt_Automatik_Mandanten_Auswahl.Focus();

            // Markierung im DGV nach dem Laden zurücksetzen
            try
            {
                // The continuation runs on a thread-pool thread, so Invoke marshals ClearSelection
                // back to the UI thread. The short delay lets the grid finish loading before its
                // selection is cleared.
                Task.Delay(50).ContinueWith(_ =>
                {
                    this.Invoke((Action)(() =>
                    {
                        dgv_WK_Mandanten_VonBis.ClearSelection();
                    }));
                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs the connect flow, then restores the default cursor whatever state the flow left it
        /// in.
        /// </summary>
        protected void Ts_Sql_Connect_Click(object sender, EventArgs e)
        {
            Form_SqlServerConnect();
            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Passes the current server, user and password to Sql_Helper for the server information
        /// display. Without a server name it only warns.
        /// </summary>
        protected void btn_SqlServer_information_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Ts_Sql_Server.Text))
            {
                string _server = Ts_Sql_Server.Text;
                string _user = Ts_Sql_User.Text;
                string _password = SqlUserPassword;

                Sql_Helper.SQL_Server_Information(_server, _user, _password);
            }
            else
            {
                MessageBox.Show("Kein SQL-Server ausgewählt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }


        /// <summary>
        /// Keeps the checkbox permanently checked. An uncheck immediately re-checks it, which
        /// raises this event once more and then falls through because Checked is true.
        /// </summary>
        protected void Chk_Auto_Mandant_CheckedChanged(object sender, EventArgs e)
        {
            if (!Chk_Auto_Mandant.Checked)
            {
                Chk_Auto_Mandant.Checked = true;
            }
        }


        /// <summary>
        /// The batch size and batch timeout boxes are editable only while batch size is checked.
        /// </summary>
        protected void chk_Batchsize_CheckedChanged(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Loads another profile file and refreshes what depends on it, in this order: faktoren,
        /// client ranges, controls, profile label, delete button, combobox, dashboard and database
        /// list. An empty path returns before the cursor changes. Any exception is swallowed and
        /// only the cursor is restored; steps done before the failure stay applied.
        /// </summary>
        protected void Profil_Wechseln(string pathChange)
        {
            try
            {
                if (string.IsNullOrEmpty(pathChange))
                {
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                // Profil mit der übergebenen Datei wählen
                faktoren = new Parameter.Faktoren(Profile.Profil_Change(faktoren, pathChange));

                Get_Mandantenliste_VonBis_Json(faktoren);

                Set_Controls();

                Ts_Main_Txt_Profil.Text = faktoren.ProfileFile;

                // The standard profile, matched as standard.json ignoring case, cannot be deleted,
                // so the delete target is cleared. Any other profile stores its name and path for
                // the delete button.
                if (Ts_Main_Txt_Profil.Text.ToLower().Equals("standard.json"))
                {
                    Btn_Profil_Delete.Enabled = false;
                    ProfileDelete = string.Empty;
                    ProfileDeletePath = string.Empty;
                }
                else
                {
                    Btn_Profil_Delete.Enabled = true;
                    ProfileDelete = Ts_Main_Txt_Profil.Text;
                    ProfileDeletePath = pathChange; 
                }

                SyncProfilCombobox(faktoren.ProfileFile);

                // Markierung im DGV nach dem Profilwechsel zurücksetzen
                dgv_WK_Mandanten_VonBis.ClearSelection();

                SQL_NeuesDashboard();

                SQL_Auslesen_Datenbanken_Runtime(true);

                // The stored database name in Ts_Txt_SqlDB is checked against the freshly loaded
                // list. When the list is empty this check is skipped and the selection stays as it
                // was.
                if (DatenbankListe.Count > 0)
                {
                    bool datenbank_gefunden = VersucheDatenbankZeileZuSelektieren(Ts_Txt_SqlDB.Text);

                    // A missing database disables the run button, clears the selection and resets
                    // the dashboard again. The message appears only when the server connection
                    // itself did not fail.
                    if (datenbank_gefunden == false)
                    {
                        Ts_Btn_Main_Run_Action.Enabled = false;
                        Ts_Btn_Main_Run_Action.BackColor = default;
                        SetzeDatenbankAuswahlOhneEvent(string.Empty);

                        if (Parameter.Sql_Helper.ServerVerbindungFehlgeschlagen == false)
                        {
                            MessageBox.Show("SQl-Datenbank oder Benutzer nicht vorhanden.",
                            "Kritischer Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }

                        SQL_NeuesDashboard();
                    }
                    else
                    {
                        SQL_BBS();
                    }
                }
                // Check_Action runs whether or not the database was found.
                Check_Action();

                this.Cursor = Cursors.Default;

            }
            catch (Exception)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the profile list as an empty first entry followed by each profile name in list
        /// order, and leaves the empty entry selected. A null list yields just the empty entry.
        /// </summary>
        protected void Fill_ProfilCombobox(System.Collections.Generic.List<Profile> listProfile)
        {
            if (Ts_Cbx_Profile == null)
                return;

            // While the flag is set, Ts_Cbx_Profile_SelectedIndexChanged returns early, so
            // clearing the list and selecting index 0 never switches profile. The finally block
            // resets the flag even if adding fails.
            _isProfilComboboxFilling = true;
            try
            {
                Ts_Cbx_Profile.Items.Clear();
                Ts_Cbx_Profile.Items.Add(string.Empty);

                if (listProfile != null)
                {
                    foreach (var profil in listProfile)
                    {
                        Ts_Cbx_Profile.Items.Add(profil.Profilname);
                    }
                }

                Ts_Cbx_Profile.SelectedIndex = 0;
            }
            finally
            {
                _isProfilComboboxFilling = false;
            }
        }

        /// <summary>
        /// Selects the first entry equal to profilName, ignoring case. With no match, including a
        /// null name, index 0 (the empty entry) is selected. The same flag keeps this from
        /// triggering a profile switch.
        /// </summary>
        protected void SyncProfilCombobox(string profilName)
        {
            if (Ts_Cbx_Profile == null)
                return;

            _isProfilComboboxFilling = true;
            try
            {
                int idx = 0; // Leere Zeile
                for (int i = 0; i < Ts_Cbx_Profile.Items.Count; i++)
                {
                    if (Ts_Cbx_Profile.Items[i].ToString().Equals(profilName, StringComparison.OrdinalIgnoreCase))
                    {
                        idx = i;
                        break;
                    }
                }

                Ts_Cbx_Profile.SelectedIndex = idx;
            }
            finally
            {
                _isProfilComboboxFilling = false;
            }
        }

        /// <summary>
        /// Switches profile when the user picks a name. Index 0 or less, an empty name, or the name
        /// already shown in Ts_Main_Txt_Profil (ignoring case) leave things unchanged, as does a
        /// name for which FindeProfilPfad returns no path.
        /// </summary>
        protected void Ts_Cbx_Profile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isProfilComboboxFilling)
                return;

            if (Ts_Cbx_Profile.SelectedIndex <= 0)
                return; // Leere Zeile oder nichts gewählt

            string selectedName = Ts_Cbx_Profile.SelectedItem?.ToString();
            if (string.IsNullOrEmpty(selectedName))
                return;

            // Gleiches Profil -> nichts tun
            if (selectedName.Equals(Ts_Main_Txt_Profil.Text, StringComparison.OrdinalIgnoreCase))
                return;

            // Profilpfad aus der Profilliste finden und Profil wechseln
            string profilPfad = FindeProfilPfad(selectedName);
            if (!string.IsNullOrEmpty(profilPfad))
            {
                Profil_Wechseln(profilPfad);
            }
        }

        /// <summary>
        /// The grid reuses one editing TextBox for its text cells, so the handler is removed first.
        /// Otherwise it would pile up on each edit and stay active in columns other than 0 and 1.
        /// </summary>
        protected void dgv_WK_Mandanten_VonBis_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox textBox)
            {
                // Alte Events entfernen
                textBox.KeyPress -= new KeyPressEventHandler(Column_KeyPress);

                // Nur für Spalte 0 und 1 (Mandanten) die KeyPress-Validierung hinzufügen
                int colIndex = dgv_WK_Mandanten_VonBis.CurrentCell.ColumnIndex;
                if (colIndex == 0 || colIndex == 1)
                {
                    textBox.KeyPress += new KeyPressEventHandler(Column_KeyPress);
                }
            }
        }
        /// <summary>
        /// Keeps each row a valid from–to range of client numbers after an edit in column 0 or 1.
        /// It then removes a row emptied in the middle of the list and refreshes the multi-client
        /// mode.
        /// </summary>
        protected void dgv_WK_Mandanten_VonBis_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow currentRow = dgv_WK_Mandanten_VonBis.Rows[e.RowIndex];

            // Werte aus den Spalten holen
            string value1 = currentRow.Cells[0].Value?.ToString();
            string value2 = currentRow.Cells[1].Value?.ToString();

            // Spalte 1 geändert
            if (e.ColumnIndex == 0)
            {
                if (string.IsNullOrWhiteSpace(value1))
                {
                    // Wenn leere Wert in Spalte1 gesetzt wird, dann setze auch Spalte2 auf leer
                    currentRow.Cells[1].Value = string.Empty;
                }
                else if (int.TryParse(value1, out int num1))
                {
                    // Wenn Spalte2 nicht gesetzt ist oder kleiner, dann setze Spalte2 auf Wert von Spalte1
                    if (!string.IsNullOrWhiteSpace(value2) && int.TryParse(value2, out int num2))
                    {
                        // Example: column 0 set to 120 while column 1 holds 100, so column 1
                        // becomes 120; if column 1 held 150, it stays. Non-numeric text in column
                        // 0 changes nothing.
                        if (num2 < num1)
                        {
                            currentRow.Cells[1].Value = num1;
                        }
                    }
                    else
                    {
                        currentRow.Cells[1].Value = num1;
                    }
                }
            }
            // Spalte 2 geändert
            else if (e.ColumnIndex == 1)
            {
                // Wenn Spalte 1 leer ist, aber Spalte 2 einen Wert enthält,
                // wird eine Fehlermeldung angezeigt und Spalte 2 geleert
                if (string.IsNullOrWhiteSpace(value1) && !string.IsNullOrWhiteSpace(value2))
                {
                    MessageBox.Show("Spalte 1 darf nicht leer sein, wenn Spalte 2 einen Wert enthält.", "Eingabefehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    currentRow.Cells[1].Value = string.Empty;
                    // Returning here skips the empty-row removal and the multi-client refresh
                    // below.
                    return;
                }
                // Wenn Spalte 2 leer ist, dann setze Spalte 2 auf Wert von Spalte 1
                else if (!string.IsNullOrWhiteSpace(value1) && int.TryParse(value1, out int num1))
                {
                    // Example: with column 0 at 5, clearing column 1 warns and sets it to 5.
                    // Entering 3 in column 1 also warns and sets it to 5.
                    if (string.IsNullOrWhiteSpace(value2))
                    {
                        MessageBox.Show("Spalte 2 darf nicht leer sein, wenn Spalte 1 einen Wert enthält.", "Eingabefehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        currentRow.Cells[1].Value = num1;
                    }
                    // Wenn Spalte2 kleiner als Spalte1 ist, setze Spalte2 auf den Wert von Spalte1
                    else if (int.TryParse(value2, out int num2) && num2 < num1)
                    {
                        MessageBox.Show("Der Wert in Spalte 2 darf nicht kleiner sein als der Wert in Spalte 1.", "Ungültiger Bereich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        currentRow.Cells[1].Value = num1;
                    }
                }
            }

            // Prüfen ob beide Spalten leer sind und keine neue Zeile
            bool isCol1Empty = string.IsNullOrWhiteSpace(currentRow.Cells[0].Value?.ToString());
            bool isCol2Empty = string.IsNullOrWhiteSpace(currentRow.Cells[1].Value?.ToString());

            // Prüfen ob die aktuelle Zeile keine neue Zeile ist
            if (isCol1Empty && isCol2Empty && currentRow.IsNewRow == false)
            {
                // Both columns are read again above because the branches may have changed column
                // 1. A blank row is removed only when a later row still holds data, so trailing
                // blank rows and the new-row placeholder remain.
                var subsequentRows = dgv_WK_Mandanten_VonBis.Rows
                    .Cast<DataGridViewRow>()
                    .Where(r => r.IsNewRow == false && r.Index > e.RowIndex);

                bool hasSubsequentData = subsequentRows.Any(r =>
                    !string.IsNullOrWhiteSpace(r.Cells[0].Value?.ToString()) ||
                    !string.IsNullOrWhiteSpace(r.Cells[1].Value?.ToString()));

                if (hasSubsequentData)
                {
                    // Löscht die aktuelle Zeile, wenn in den folgenden Zeilen noch Daten sind
                    // Removed once the end-edit event is over: removing the row inside it is a
                    // reentrant call that the grid refuses.
                    BeginInvoke(new Action(() =>
                    {
                        // The row may already be gone by the time the deferred call runs; a
                        // removed row no longer belongs to a grid.
                        if (currentRow.DataGridView != null)
                        {
                            dgv_WK_Mandanten_VonBis.Rows.Remove(currentRow);
                        }
                    }));
                }
            }

            // The multi-client mode is refreshed only once the controlling tab is ready.
            if (ControllingTabBereit) UpdateMultiMandantMode(DetermineMultiMandant());
        }

        /// <summary>
        /// Only control characters such as Backspace, and digits, reach the cell; every other key
        /// is discarded by setting Handled.
        /// </summary>
        protected void Column_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// After confirmation, resets the Power-BI folder to Datacube under the user's Documents
        /// folder and saves the profile. No leaves the folder unchanged.
        /// </summary>
        protected void lbl_PowerBiAblage_DoubleClick(object sender, EventArgs e)
        {
            switch (MessageBox.Show("Wollen Sie den Ablageort der Microsoft Power-Bi Dateien auf den Benutzerpfad zurückstellen?",
                   "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:

                    Txt_Profil_PowerBI_Ablage.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube").ToString();
                    Profil_Speichern();

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Checking the all-clients option hides the selection button and grid. Unchecking does not
        /// show them again; the selection option's handler does that. The multi-client mode is
        /// refreshed on both check and uncheck.
        /// </summary>
        protected void Opt_Automatik_Mandanten_Alle_CheckedChanged(object sender, EventArgs e)
        {
            if (Opt_Automatik_Mandanten_Alle.Checked)
            {
                Btn_Wk_Mandantenauswahl.Visible = false;

                dgv_WK_Mandanten_VonBis.Visible = false;
            }
            if (ControllingTabBereit) UpdateMultiMandantMode(DetermineMultiMandant());
            // Markierung im DGV nach dem Ändern der Mandanten zurücksetzen
            try
            {
                Task.Delay(50).ContinueWith(_ =>
                {
                    this.Invoke((Action)(() =>
                    {
                        dgv_WK_Mandanten_VonBis.ClearSelection();
                    }));
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checking the selection option shows the button and grid, and clears the grid selection
        /// after 50 ms. Unlike the all-clients option, it does not refresh the multi-client mode.
        /// </summary>
        protected void Opt_Automatik_Mandanten_Auswahl_CheckedChanged(object sender, EventArgs e)
        {
            if (Opt_Automatik_Mandanten_Auswahl.Checked)
            {
                Btn_Wk_Mandantenauswahl.Visible = true;


                dgv_WK_Mandanten_VonBis.Visible = true;
            }
            // Markierung im DGV nach dem Ändern der Mandanten zurücksetzen
            try
            {
                Task.Delay(50).ContinueWith(_ =>
                {
                    this.Invoke((Action)(() =>
                    {
                        dgv_WK_Mandanten_VonBis.ClearSelection();
                    }));
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps the prior-years count for the financial data non-empty, and keeps the
        /// cleared-items prior years no larger than it. An empty box becomes 0 with its text
        /// selected, so the next key replaces it.
        /// </summary>
        protected void Txt_VorJahre_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_VorJahre_Fibu.Text))
            {
                Txt_VorJahre_Fibu.Text = "0";
                Txt_VorJahre_Fibu.Select();
                Txt_VorJahre_Fibu.SelectAll();
            }

            // Überprüfen, ob Wert größer ist als im Vorjahren-Fibu
            if (!(string.IsNullOrEmpty(Txt_VorJahre_Ausgezifferte.Text)))
            {
                // Example: financial prior years set to 3 while the cleared-items box holds 5, so
                // the cleared-items box becomes 3. Its own handler then finds no excess and shows
                // nothing.
                if (int.TryParse(Txt_VorJahre_Fibu.Text, out int fibuVergleich) && int.TryParse(Txt_VorJahre_Ausgezifferte.Text, out int ausgezifferte) && fibuVergleich < ausgezifferte)
                {
                    Txt_VorJahre_Ausgezifferte.Text = Txt_VorJahre_Fibu.Text;
                }

                // The warning appears on every change to a value above 9, and only when the
                // cleared-items box is not empty. Typing 12 warns once, at the second digit.
                if (int.TryParse(Txt_VorJahre_Fibu.Text, out int fibuJahre) && fibuJahre > 9)
                {
                    MessageBox.Show("Bitte beachten Sie, dass sich mit einer Anzahl von mehr als 9 Vorjahren" +
                        " die Dauer der Synchronisation erheblich verlängern kann.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
        }

        /// <summary>
        /// An empty oldest year becomes ten years before the current year, with the text selected.
        /// </summary>
        protected void Txt_AeltestesJahr_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_AeltestesJahr_Fibu.Text))
            {
                Txt_AeltestesJahr_Fibu.Text = Convert.ToString(DateTime.Now.Year - 10);
                Txt_AeltestesJahr_Fibu.Select();
                Txt_AeltestesJahr_Fibu.SelectAll();
            }
        }

        /// <summary>
        /// Text that is not an integer, or a value above 31 such as 32, is replaced by
        /// faktoren.BuKrSaldenliste and selected. Integers of 31 or below are kept.
        /// </summary>
        protected void Txt_BuKrSaldenliste_TextChanged_1(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Txt_BuKrSaldenliste.Text))
            {
                if (!int.TryParse(Txt_BuKrSaldenliste.Text, out int saldenliste) || saldenliste > 31)
                {
                    Txt_BuKrSaldenliste.Text = faktoren.BuKrSaldenliste.ToString();
                    Txt_BuKrSaldenliste.Select();
                    Txt_BuKrSaldenliste.SelectAll();
                }
            }

            // An emptied box is refilled from faktoren in the same way.
            if (string.IsNullOrEmpty(Txt_BuKrSaldenliste.Text))
            {
                Txt_BuKrSaldenliste.Text = faktoren.BuKrSaldenliste.ToString();
                Txt_BuKrSaldenliste.Select();
                Txt_BuKrSaldenliste.SelectAll();
            }
        }

        /// <summary>
        /// An empty box becomes 0. A value above the financial prior years shows a note and is
        /// reset to 0 rather than clamped: 5 with financial prior years at 3 becomes 0.
        /// </summary>
        protected void Txt_VorJahre_Ausgezifferte_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_VorJahre_Ausgezifferte.Text))
            {
                Txt_VorJahre_Ausgezifferte.Text = "0";
                Txt_VorJahre_Ausgezifferte.Select();
                Txt_VorJahre_Ausgezifferte.SelectAll();
            }

            // Überprüfen, ob Wert größer ist als im Vorjahren-Fibu
            if (!(string.IsNullOrEmpty(Txt_VorJahre_Ausgezifferte.Text)))
            {
                if (int.TryParse(Txt_VorJahre_Ausgezifferte.Text, out int ausgezifferte) && int.TryParse(Txt_VorJahre_Fibu.Text, out int fibuJahre) && ausgezifferte > fibuJahre)
                {
                    MessageBox.Show("Der Wert darf nicht größer sein als bei den Vorjahren der Wirtschaftsjahre.",
                     "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Txt_VorJahre_Ausgezifferte.Text = "0";
                }
            }
        }

        /// <summary>
        /// An empty youngest payroll year becomes the current year.
        /// </summary>
        protected void Txt_JuengstesJahr_Lohn_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_JuengstesJahr_Lohn.Text))
            {
                Txt_JuengstesJahr_Lohn.Text = Convert.ToString(DateTime.Now.Year);
                Txt_JuengstesJahr_Lohn.Select();
                Txt_JuengstesJahr_Lohn.SelectAll();
            }
        }

        /// <summary>
        /// An empty payroll prior-years box becomes 0.
        /// </summary>
        protected void Txt_VorJahre_Lohn_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_VorJahre_Lohn.Text))
            {
                Txt_VorJahre_Lohn.Text = "0";
                Txt_VorJahre_Lohn.Select();
                Txt_VorJahre_Lohn.SelectAll();
            }
        }

        /// <summary>
        /// Formats the delete batch size with the current culture's group separators. Empty input,
        /// or a value that formats as 0, falls back to Statics.BatchSizeValueDelete.
        /// </summary>
        protected void Txt_Batchsize_Value_Delete_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Batchsize_Value_Delete.Text))
            {
                Txt_Batchsize_Value_Delete.Text = Statics.BatchSizeValueDelete.ToString("#,##0",
                    CultureInfo.CurrentCulture);
                Txt_Batchsize_Value_Delete.Select();
                Txt_Batchsize_Value_Delete.SelectAll();
            }
            else
            {
                // Parsing with the current culture accepts its group separators, so the
                // reformatted text parses again. Example in a German culture: 10000 becomes
                // 10.000, and 0,4 rounds to 0 and is replaced by the default. The caret moves to
                // the end because assigning Text resets it. Text that does not parse is left as
                // typed.
                if (double.TryParse(Txt_Batchsize_Value_Delete.Text, out double zahl))
                {
                    Txt_Batchsize_Value_Delete.Text = zahl.ToString("#,##0", CultureInfo.CurrentCulture);
                    Txt_Batchsize_Value_Delete.SelectionStart = Txt_Batchsize_Value_Delete.Text.Length;

                    if (Txt_Batchsize_Value_Delete.Text.Equals("0"))
                    {
                        Txt_Batchsize_Value_Delete.Text = Statics.BatchSizeValueDelete.ToString("#,##0",
                        CultureInfo.CurrentCulture);
                        Txt_Batchsize_Value_Delete.Select();
                        Txt_Batchsize_Value_Delete.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Same formatting and fallbacks for the insert batch size, using
        /// Statics.BatchSizeValueInsert.
        /// </summary>
        protected void Txt_Batchsize_Value_Insert_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Batchsize_Value_Insert.Text))
            {
                Txt_Batchsize_Value_Insert.Text = Statics.BatchSizeValueInsert.ToString("#,##0",
                    CultureInfo.CurrentCulture);
                Txt_Batchsize_Value_Insert.Select();
                Txt_Batchsize_Value_Insert.SelectAll();
            }
            else
            {
                if (double.TryParse(Txt_Batchsize_Value_Insert.Text, out double zahl))
                {
                    Txt_Batchsize_Value_Insert.Text = zahl.ToString("#,##0", CultureInfo.CurrentCulture);
                    Txt_Batchsize_Value_Insert.SelectionStart = Txt_Batchsize_Value_Insert.Text.Length;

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
        /// Same formatting for the connect timeout, with Statics.TimeoutConnect for empty input.
        /// Unlike the batch sizes, a value of 0 is kept.
        /// </summary>
        protected void Txt_Timeout_Connect_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Timeout_Connect.Text))
            {
                Txt_Timeout_Connect.Text = Statics.TimeoutConnect.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Connect.Select();
                Txt_Timeout_Connect.SelectAll();
            }
            else
            {
                if (double.TryParse(Txt_Timeout_Connect.Text, out double zahl))
                {
                    Txt_Timeout_Connect.Text = zahl.ToString("#,##0", CultureInfo.CurrentCulture);
                    Txt_Timeout_Connect.SelectionStart = Txt_Timeout_Connect.Text.Length;
                }
            }
        }

        /// <summary>
        /// Same formatting for the delete timeout, with Statics.TimeoutDelete for empty input; 0 is
        /// kept here too.
        /// </summary>
        protected void Txt_Timeout_Delete_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Timeout_Delete.Text))
            {
                Txt_Timeout_Delete.Text = Statics.TimeoutDelete.ToString("#,##0", CultureInfo.CurrentCulture);
                Txt_Timeout_Delete.Select();
                Txt_Timeout_Delete.SelectAll();
            }
            else
            {
                if (double.TryParse(Txt_Timeout_Delete.Text, out double zahl))
                {
                    Txt_Timeout_Delete.Text = zahl.ToString("#,##0", CultureInfo.CurrentCulture);
                    Txt_Timeout_Delete.SelectionStart = Txt_Timeout_Delete.Text.Length;
                }
            }
        }
      
    }
}
