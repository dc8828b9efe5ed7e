/*
 * Lets the user open an existing Power BI report or create a new one from a template file. The
 * constructor binds two grids to the file lists of a PowerBi object, shows the second tab only
 * when that object's standard and user paths differ, and enables each template option from its own
 * license flag in Statics. Double-clicking a grid row starts the file whose path is in the row's
 * third cell, then closes the form. The new-report button either opens an existing file with the
 * typed name, or copies the chosen template to a path picked in a save dialog and starts the copy.
 * The folder button opens the selected tab's folder in Explorer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class Form_PowerBI : Form
    {
        private Faktoren faktoren;

        private GroupBox grp_Neu_Vorlage;
        protected RadioButton Opt_PowerBi_Standard;
        private GroupBox grp_Bestehende;
        private DataGridView dgv_PowerBI_User;
        protected RadioButton Opt_PowerBi_DatabaseStatistik;
        protected RadioButton Opt_PowerBi_Controlling;
        private RadioButton Opt_PowerBi_Elster;
        protected RadioButton Opt_PowerBi_JournalEntryTest;
        private RadioButton Opt_PowerBi_Lohn;
        protected RadioButton Opt_PowerBi_Fibu;
        protected RadioButton Opt_PowerBi_Kanzlei;
        private GroupBox grp_Neu_Erstellen;
        private Label label1;
        protected TextBox TxtNamePowerBI;
        private RadioButton Opt_PowerBi_Bilanzanalyse;
        private RadioButton Opt_PowerBi_Mandantenanalyse;
        private RadioButton Opt_PowerBi_Steuern;
        private RadioButton Opt_PowerBi_DigitalDashboard;
        private ToolStrip toolStrip1;
        private ToolStripButton Ts_Btn_New_PowerBI;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton Ts_Btn_FolderOpen;
        private TabControl Tc_PowerBiAblage;
        private TabPage Tp_PowerBiUser;
        private TabPage Tp_PowerBiIndividual;
        private DataGridView dgv_PowerBI_Individual;
        /// <summary>
        /// Selects the template file set in Ts_Btn_New_PowerBI_Click. The template folder is
        /// decided by FormMain.IsDorrinex instead. The one-argument constructor copies that static
        /// value here, so the two only differ when a caller passes its own flag.
        /// </summary>
        private bool IsDorrinex { get; set; }

        /// <summary>
        /// Backgrounds for even and odd rows in both grids: white, then beige on every second row.
        /// </summary>
        private Color Color1 = Color.White;
        private Color Color2 = Color.Beige;

        /// <summary>
        /// Forwards to the main constructor and takes the flag from FormMain.IsDorrinex.
        /// </summary>
        public Form_PowerBI(Faktoren faktoren) : this(faktoren, FormMain.IsDorrinex)
        {
        }

        /// <summary>
        /// Builds the controls first, because every later step touches the designer-created grids,
        /// tabs and options.
        /// </summary>
        public Form_PowerBI(Faktoren faktoren, bool IsDorrinex)
        {
            InitializeComponent();

            this.IsDorrinex = IsDorrinex;

            // A radio button stays checked even when it is disabled. So the template option
            // selected here is still used if the license block below disables it.
            Opt_PowerBi_Standard.Checked = true;

            // The second tab is taken out at the start. It comes back only when the path check
            // further down finds a separate standard folder.
            Tc_PowerBiAblage.TabPages.Remove(Tp_PowerBiIndividual);

            //PowerBi gebunden an Parameter
            PowerBi powerbi = new PowerBi();

            // Fills ListPowerBiDateienUser, which the next check and the grid binding read.
            powerbi.Get_PowerBI_Files_User();

            // The column setup below indexes Columns[0] to Columns[4]. It is skipped when the list
            // is empty, so an empty user folder leaves the grid unbound and unstyled.
            if (powerbi.ListPowerBiDateienUser.Count > 0)
            {
                //grid
                dgv_PowerBI_User.DataSource = powerbi.ListPowerBiDateienUser;
                dgv_PowerBI_User.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // The visible widths are 165 + 110 + 430 = 705 px, which fits the 730 px grid.
                // Column 2 holds the full file path that the double-click handler reads.
                dgv_PowerBI_User.Columns[0].Width = 165;
                dgv_PowerBI_User.Columns[1].Width = 110;
                dgv_PowerBI_User.Columns[2].Width = 430;
                // Columns 3 and 4 are hidden but stay bound. Their values remain in the rows
                // without being shown.
                dgv_PowerBI_User.Columns[3].Visible = false;
                dgv_PowerBI_User.Columns[4].Visible = false;

                dgv_PowerBI_User.MultiSelect = false;
                dgv_PowerBI_User.AllowUserToResizeRows = false;
                dgv_PowerBI_User.ReadOnly = true;
                // Clearing CurrentCell removes the highlighted first cell that binding selects by
                // default.
                dgv_PowerBI_User.CurrentCell = null;
                dgv_PowerBI_User.RowHeadersVisible = false;

                dgv_PowerBI_User.RowsDefaultCellStyle.BackColor = this.Color1;
                dgv_PowerBI_User.AlternatingRowsDefaultCellStyle.BackColor = this.Color2;
            }

            #region Pfade Datenbank bestimmen

            // Loads the second file list. It also provides the two paths compared on the next
            // line.
            powerbi.Get_PowerBI_Files_Individual();

            // Unlike the user grid, there is no count check here. The tab and binding depend only
            // on the two paths being different.
            if (powerbi.Path_PathPowerBi_Standard != powerbi.Path_PathPowerBi_User)
            {
                //grid
                if (Tc_PowerBiAblage.TabPages.Contains(Tp_PowerBiIndividual) == false)
                {
                    Tc_PowerBiAblage.TabPages.Add(Tp_PowerBiIndividual);
                }

                dgv_PowerBI_Individual.DataSource = powerbi.ListPowerBiDateienIndividual;
                dgv_PowerBI_Individual.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                dgv_PowerBI_Individual.Columns[0].Width = 165;
                dgv_PowerBI_Individual.Columns[1].Width = 110;
                dgv_PowerBI_Individual.Columns[2].Width = 430;
                dgv_PowerBI_Individual.Columns[3].Visible = false;
                dgv_PowerBI_Individual.Columns[4].Visible = false;

                dgv_PowerBI_Individual.MultiSelect = false;
                dgv_PowerBI_Individual.AllowUserToResizeRows = false;
                dgv_PowerBI_Individual.ReadOnly = true;
                dgv_PowerBI_Individual.CurrentCell = null;
                dgv_PowerBI_Individual.RowHeadersVisible = false;

                dgv_PowerBI_Individual.RowsDefaultCellStyle.BackColor = this.Color1;
                dgv_PowerBI_Individual.AlternatingRowsDefaultCellStyle.BackColor = this.Color2;
            }
            #endregion Pfade Datenbank bestimmen

            // Each template option below is enabled exactly when its matching license flag in
            // Statics is true. Options the designer hides are enabled the same way.
            if (Statics.Datacube_Lizenz_JournalEntryTest)
            {
                Opt_PowerBi_JournalEntryTest.Enabled = true;
            }
            else
            {
                Opt_PowerBi_JournalEntryTest.Enabled = false;
            }

            if (Statics.Datacube_Lizenz_Bilanzanalyse)
            {
                Opt_PowerBi_Bilanzanalyse.Enabled = true;
            }
            else
            {
                Opt_PowerBi_Bilanzanalyse.Enabled = false;
            }

            if (Statics.Datacube_Lizenz_Controlling)
            {
                Opt_PowerBi_Controlling.Enabled = true;
            }
            else
            {
                Opt_PowerBi_Controlling.Enabled = false;
            }

            if (Statics.Datacube_Lizenz_Datenbankstatistik)
            {
                Opt_PowerBi_DatabaseStatistik.Enabled = true;
            }
            else
            {
                Opt_PowerBi_DatabaseStatistik.Enabled = false;
            }

            if (Statics.Datacube_Lizenz_DigitalDashboard)
            {
                Opt_PowerBi_DigitalDashboard.Enabled = true;
            }
            else
            {
                Opt_PowerBi_DigitalDashboard.Enabled = false;
            }

            if (Statics.Datacube_Lizenz_Elster)
            {
                Opt_PowerBi_Elster.Enabled = true;
            }
            else
            {
                Opt_PowerBi_Elster.Enabled = false;
            }

            if (Statics.Datacube_Lizenz_Fibu)
            {
                Opt_PowerBi_Fibu.Enabled = true;
            }
            else
            {
                Opt_PowerBi_Fibu.Enabled = false;
            }

            if (Statics.Datacube_Lizenz_Kanzlei)
            {
                Opt_PowerBi_Kanzlei.Enabled = true;
            }
            else
            {
                Opt_PowerBi_Kanzlei.Enabled = false;
            }

            if (Statics.Datacube_Lizenz_Lohn)
            {
                Opt_PowerBi_Lohn.Enabled = true;
            }
            else
            {
                Opt_PowerBi_Lohn.Enabled = false;
            }

            if (Statics.Datacube_Lizenz_Mandantenanalyse)
            {
                Opt_PowerBi_Mandantenanalyse.Enabled = true;
            }
            else
            {
                Opt_PowerBi_Mandantenanalyse.Enabled = false;
            }

            if (Statics.Datacube_Lizenz_Steuern)
            {
                Opt_PowerBi_Steuern.Enabled = true;
            }
            else
            {
                Opt_PowerBi_Steuern.Enabled = false;
            }

            if (Statics.Datacube_Lizenz_Standardvorlage)
            {
                Opt_PowerBi_Standard.Enabled = true;
            }
            else
            {
                Opt_PowerBi_Standard.Enabled = false;
            }

            #region 14.03.2025  Clear selection in grid

            // Runs ClearSelection on the UI thread, through Invoke, 50 ms after the constructor
            // has scheduled it. By then the form has had time to show the bound grid. The try only
            // covers scheduling the delayed task.
            try
            {
                //https://stackoverflow.com/questions/23003956/c-sharp-datagridview-clicking-first-cell-after-form-show

                Task.Delay(50).ContinueWith(_ =>

                   this.Invoke((Action)(() =>
                   {
                       this.dgv_PowerBI_User.ClearSelection();
                   })));

            }
            catch (Exception)
            {
            }

            #endregion 14.03.2025  Clear selection in grid
        }

        /// <summary>
        /// Handles double-clicks on the user grid. The checks skip header clicks (row or column -1)
        /// and empty cells. The path always comes from column 2, whichever column was clicked.
        /// </summary>
        private void dgv_PowerBI_exist_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
            {
                // Only the clicked cell is checked for null. Column 2 of the same row is read
                // without its own check.
                if (dgv_PowerBI_User.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    this.Cursor = Cursors.WaitCursor;

                    string PowerBiPath = dgv_PowerBI_User.Rows[e.RowIndex].Cells[2].Value.ToString();

                    // A missing file shows an error and leaves the form open. A start failure
                    // shows the exception message, and the form also stays open.
                    if (File.Exists(PowerBiPath))
                    {
                        try
                        {
                            Process.Start(PowerBiPath);
                            this.Cursor = Cursors.Default;
                            // Success closes the form. The cursor reset after the if/else still
                            // runs in the closing form.
                            this.Close();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Start Microsoft Power BI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Datei nicht gefunden: " + PowerBiPath, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Same flow as the user-grid handler, but reads the second grid. That grid only receives
        /// data when the standard and user paths differ.
        /// </summary>
        private void dgv_PowerBI_Individual_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
            {
                if (dgv_PowerBI_Individual.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    this.Cursor = Cursors.WaitCursor;

                    string PowerBiPath = dgv_PowerBI_Individual.Rows[e.RowIndex].Cells[2].Value.ToString();

                    if (File.Exists(PowerBiPath))
                    {
                        try
                        {
                            Process.Start(PowerBiPath);
                            this.Cursor = Cursors.Default;
                            this.Close();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Start Microsoft Power BI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Datei nicht gefunden: " + PowerBiPath, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Hands the report file to the operating system, which opens it through its file
        /// association, and closes the form as the other start paths do.
        /// </summary>
        protected void StartPowerBi(string file)
        {
            Process.Start(file);
            this.Cursor = Cursors.Default;
            this.Close();
        }

        /// <summary>
        /// Protected and virtual, so a derived form can replace the whole create-or-open flow. The
        /// name text box and several option fields are protected for that purpose.
        /// </summary>
        protected virtual void Ts_Btn_New_PowerBI_Click(object sender, EventArgs e)
        {
            //    welvetor_daten\NG\Master\Config\Datacube
            //    Standard-Vorlage nur in primär bzw. DORRINEX Datenbank \zmis vorhanden!

            if (string.IsNullOrEmpty(TxtNamePowerBI.Text) == false)
            {
                // One template file name for each selectable kind. The IsDorrinex branch below
                // fills them all, and the checked option then picks one.
                string PowerBi = string.Empty;

                string PowerBi_Fibu = string.Empty;
                string PowerBi_Lohn = string.Empty;
                string PowerBi_Kanzlei = string.Empty;
                string PowerBi_Datenbank = string.Empty;
                string PowerBi_Controlling = string.Empty;
                string PowerBi_DoubleKeyEntryTest = string.Empty;
                string PowerBi_Elster = string.Empty;

                // The target folder for new reports and for the duplicate-name check. An empty
                // setting is replaced below by a Datacube folder in the user's Documents.
                string PowerBi_FolderSource = Statics.Path_PowerBI_Data;

                // The template folder is the ZMIS destination from the registry when
                // FormMain.IsDorrinex is set, and otherwise the fixed base. For example,
                // C:\welvetor_daten\NG becomes C:\welvetor_daten\NG\Master\Config\Datacube. The
                // template names below follow this form's own IsDorrinex flag, which is read
                // separately.
                string PowerBi_PathDefault = Path.Combine
                    ((FormMain.IsDorrinex ? Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\DORRINEX\\Setup\\Destinations", "ZMIS", "").ToString() : @"C:\welvetor_daten\NG"), "Master", "Config", "Datacube");

                // The extension is always appended, so typing "Umsatz" checks for and suggests
                // "Umsatz.pbix". A name that already ends in .pbix gets a second extension.
                string PowerBi_Name = TxtNamePowerBI.Text + ".pbix";

                // Four templates have separate _AKTE variants when the flag is false: standard,
                // Fibu, Kanzlei and Elster. Lohn, Datenbank, Controlling and JournalEntryTest use
                // the same file in both branches. For example, Fibu without the flag resolves to
                // WkVorlage_Fibu_AKTE.pbix.
                if (IsDorrinex)
                {
                    PowerBi = "WkVorlage.pbix";

                    PowerBi_Fibu = "WkVorlage_Fibu.pbix";
                    PowerBi_Lohn = "WkVorlage_Lohn.pbix";
                    PowerBi_Kanzlei = "WkVorlage_Kanzlei.pbix";
                    PowerBi_Datenbank = "WkVorlage_Datenbank.pbix";
                    PowerBi_Controlling = "WkVorlage_Controlling.pbix";
                    PowerBi_DoubleKeyEntryTest = "WkVorlage_JournalEntryTest.pbix";
                    PowerBi_Elster = "WkVorlage_Elster.pbix";
                }
                else
                {
                    PowerBi = "WkVorlage_AKTE.pbix";

                    PowerBi_Fibu = "WkVorlage_Fibu_AKTE.pbix";
                    PowerBi_Lohn = "WkVorlage_Lohn.pbix";
                    PowerBi_Kanzlei = "WkVorlage_Kanzlei_AKTE.pbix";
                    PowerBi_Datenbank = "WkVorlage_Datenbank.pbix";
                    PowerBi_Controlling = "WkVorlage_Controlling.pbix";
                    PowerBi_DoubleKeyEntryTest = "WkVorlage_JournalEntryTest.pbix";
                    PowerBi_Elster = "WkVorlage_Elster_AKTE.pbix";
                }

                if (string.IsNullOrEmpty(Statics.Path_PowerBI_Data))
                {
                    PowerBi_FolderSource = Path.Combine((Environment.GetFolderPath(Environment.SpecialFolder.Personal)), "Datacube");
                }

                // If creating the folder fails, the message is shown and the flow goes on. Later
                // file checks in that folder then simply find nothing.
                if (Directory.Exists(PowerBi_FolderSource) == false)
                {
                    try
                    {
                        Directory.CreateDirectory(PowerBi_FolderSource);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }

                // An existing file with that name in the target folder is offered for opening
                // instead of being overwritten.
                if (File.Exists(Path.Combine(PowerBi_FolderSource, PowerBi_Name)))
                {
                    // The answer is stored in the form's own DialogResult. On a form shown with
                    // ShowDialog, any value other than None also ends the dialog after this
                    // handler returns, even for No or Cancel.
                    this.DialogResult = MessageBox.Show(PowerBi_Name + " existiert bereits.\r\n\r\nMöchten Sie die Datei öffnen?", "Microsoft Power BI", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    switch (this.DialogResult)
                    {
                        case DialogResult.Yes:

                            try
                            {
                                Process.Start(Path.Combine(PowerBi_FolderSource, PowerBi_Name));
                                this.Cursor = Cursors.Default;
                                this.Close();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Start Microsoft Power BI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                            break;

                        // No and Cancel fall through to default and do nothing, so the form stays
                        // open for a different name.
                        case DialogResult.No:

                        case DialogResult.Cancel:

                        default:

                            break;
                    }
                }
                else
                {
                    string PowerBi_Type = string.Empty;

                    // Only the first checked option in this order is used. Because the options
                    // form one radio group, at most one is checked.
                    if (Opt_PowerBi_DatabaseStatistik.Checked)
                    {
                        PowerBi_Type = PowerBi_Datenbank;
                    }
                    else if (Opt_PowerBi_Fibu.Checked)
                    {
                        PowerBi_Type = PowerBi_Fibu;
                    }
                    else if (Opt_PowerBi_Kanzlei.Checked)
                    {
                        PowerBi_Type = PowerBi_Kanzlei;
                    }
                    else if (Opt_PowerBi_Lohn.Checked)
                    {
                        PowerBi_Type = PowerBi_Lohn;
                    }
                    else if (Opt_PowerBi_Controlling.Checked)
                    {
                        PowerBi_Type = PowerBi_Controlling;
                    }
                    else if (Opt_PowerBi_Standard.Checked)
                    {
                        PowerBi_Type = PowerBi;
                    }
                    else if (Opt_PowerBi_JournalEntryTest.Checked)
                    {
                        PowerBi_Type = PowerBi_DoubleKeyEntryTest;
                    }
                    else if (Opt_PowerBi_Elster.Checked)
                    {
                        PowerBi_Type = PowerBi_Elster;
                    }
                    else
                    {
                        MessageBox.Show("To be done :-)", "Freiwillige vor");
                    }

                    // This question is asked after the option lookup, whatever that lookup found.
                    // As above, the answer also goes into the form's DialogResult.
                    this.DialogResult = MessageBox.Show("Möchten Sie auf Basis der ausgewählten Vorlage eine Datei erstellen?", "Microsoft Power BI", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    switch (this.DialogResult)
                    {
                        case DialogResult.No:

                        case DialogResult.Cancel:

                            break;

                        case DialogResult.Yes:

                            // The template is looked up in PowerBi_PathDefault, not in the target
                            // folder. A missing template shows a note that names the file.
                            if (File.Exists(Path.Combine(PowerBi_PathDefault, PowerBi_Type)))
                            {
                                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                                {
                                    // The dialog starts in the configured data folder, not the
                                    // Documents fallback used for the duplicate check. It suggests
                                    // the typed name without the extension, and the filter adds
                                    // .pbix.
                                    saveFileDialog.InitialDirectory = Statics.Path_PowerBI_Data;
                                    saveFileDialog.FileName = TxtNamePowerBI.Text;
                                    saveFileDialog.Filter = "Microsoft Power-Bi Dateien (*.pbix)|*.pbix";
                                    // Cancelling the save dialog ends the flow with the form still
                                    // open.
                                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                                    {
                                        string fileName = saveFileDialog.FileName;

                                        try
                                        {
                                            try
                                            {
                                                // File.Copy without the overwrite flag throws if the
                                                // target exists. The check above covers only the
                                                // default folder and name.
                                                File.Copy(Path.Combine(PowerBi_PathDefault, PowerBi_Type), fileName);
                                            }
                                            catch (Exception ex)
                                            {
                                                // A copy error is reported with its own title. The
                                                // start of fileName below still runs afterwards.
                                                MessageBox.Show(ex.Message, "Kopieren der Vorlage", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }

                                            // Lets pending window messages run, such as repainting
                                            // after the dialog closes, before and after the
                                            // process start blocks the UI thread.
                                            Application.DoEvents();
                                            Process.Start(fileName);
                                            Application.DoEvents();
                                            this.Cursor = Cursors.Default;
                                            this.Close();
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(ex.Message, "Start Microsoft Power BI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show("Es ist keine " + PowerBi_Type + " vorhanden.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                            break;

                        default:

                            break;
                    }
                }
            }
            else
            {
                MessageBox.Show("Der Name darf nicht leer sein.");
            }
        }

        /// <summary>
        /// The user tab always opens the Datacube folder in Documents. Any other tab opens the
        /// configured data path. Explorer gets the folder as its argument, and a start failure is
        /// shown as a message.
        /// </summary>
        private void Ts_Btn_FolderOpen_Click(object sender, EventArgs e)
        {
            string Folder = string.Empty;

            if (Tc_PowerBiAblage.SelectedTab == Tp_PowerBiUser)
            {
                try
                {
                    Folder = Path.Combine((Environment.GetFolderPath(Environment.SpecialFolder.Personal)), "Datacube");
                    Process.Start("explorer.exe", Folder);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                try
                {
                    Folder = Statics.Path_PowerBI_Data;
                    Process.Start("explorer.exe", Folder);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so Escape reaches this handler even while a grid or the
        /// text box has focus, and closes the form.
        /// </summary>
        private void Form_PowerBI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }
        }
    }
}
