/*
 * Handles the toolbar's new Power BI command for the AKTE variant. It resolves the data folder,
 * then either offers to open an existing .pbix of the typed name or builds a new report from the
 * template picked with the option buttons. Templates are read from below the installation
 * directory. A .pbit template is handed to StartPowerBi, while a .pbix template is copied to a
 * path chosen in a save dialog and then started. A successful start from this handler resets the
 * cursor and closes the form, and a Cancel or No answer returns without further action.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube.AKTE
{
    /// <summary>
    /// Inherits the form and its controls from Form_PowerBI and replaces only the new-report
    /// handler.
    /// </summary>
    internal class Form_PowerBIAKTE : Form_PowerBI
    {
        /// <summary>
        /// Passes the settings object straight to the base form.
        /// </summary>
        public Form_PowerBIAKTE(Faktoren faktoren)
           : base(faktoren)
        {
        }

        protected override void Ts_Btn_New_PowerBI_Click(object sender, EventArgs e)
        {
            // The handler goes on when a name is typed or when the Kanzlei or Standard option is
            // checked, so those two .pbit options can run with an empty name; every other case
            // ends at the empty-name message.
            if (!string.IsNullOrEmpty(this.TxtNamePowerBI.Text) || Opt_PowerBi_Kanzlei.Checked || Opt_PowerBi_Standard.Checked)
            {
                string pathPowerbiData = Statics.Path_PowerBI_Data;
                // Template folder below the installation directory; every template name chosen
                // further down is combined with it.
                string powerbiTemplatePath = Path.Combine(Factory_WKAKTE.GetInstallationDirectory(), @"NG\Master\Config\Datacube");
                // For a typed name of Umsatz, the existing-file check looks for Umsatz.pbix in the
                // data folder.
                string importFile = this.TxtNamePowerBI.Text + ".pbix";
                if (string.IsNullOrEmpty(Statics.Path_PowerBI_Data))
                {
                    // Without a configured data folder, a Datacube folder under the user's
                    // Documents folder is used instead.
                    pathPowerbiData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");
                }

                if (!Directory.Exists(pathPowerbiData))
                {
                    // A failed create is only reported, and the method goes on with the same path.
                    try { Directory.CreateDirectory(pathPowerbiData); }
                    catch (Exception ex) { MessageBox.Show(ex.Message); }
                }

                // pruefen, ob Datei schon vorhanden ist, Start.
                if (File.Exists(Path.Combine(@pathPowerbiData, importFile)))
                {
                    // The answer is stored in the form's DialogResult property and then switched
                    // on.
                    DialogResult = MessageBox.Show(importFile + " existiert bereits.\r\n\r\nMöchten Sie die Datei öffnen?", "Microsoft Power BI", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    switch (DialogResult)
                    {
                        case DialogResult.Cancel:
                            return;
                        case DialogResult.No:
                            return;
                        case DialogResult.Yes:
                            try
                            {
                                // Yes passes the existing file's path to Process.Start and closes
                                // the form; if the start fails, the error is shown and the form is
                                // not closed.
                                System.Diagnostics.Process.Start(@Path.Combine(pathPowerbiData, importFile));
                                this.Cursor = Cursors.Default;
                                Close();
                                return;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Start Microsoft Power BI", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                    }
                }
                // pruefen, ob Datei schon vorhanden ist, Ende.
                else
                {
                    string powerbiFile = string.Empty;
                    // The first checked option decides the template, and the checks run in this
                    // fixed order.
                    if (this.Opt_PowerBi_DatabaseStatistik.Checked) { powerbiFile = "WkVorlage_Datenbank.pbix"; }
                    else if (this.Opt_PowerBi_Fibu.Checked) { powerbiFile = "WkVorlage_Fibu_AKTE.pbix"; }
                    else if (this.Opt_PowerBi_Kanzlei.Checked) { powerbiFile = "WkVorlage_AKTE_KORG.pbit"; }
                    else if (this.Opt_PowerBi_Controlling.Checked) { powerbiFile = "WkVorlage_Controlling.pbix"; }
                    else if (this.Opt_PowerBi_Standard.Checked) { powerbiFile = "WkVorlage_AKTE.pbit"; }
                    else if (this.Opt_PowerBi_JournalEntryTest.Checked) { powerbiFile = "WkVorlage_JournalEntryTest.pbix"; }
                    else { MessageBox.Show("To be done :-)", "Freiwillige vor"); }

                    DialogResult = MessageBox.Show("Möchten Sie auf Basis der ausgewählten Vorlage eine Datei erstellen?", "Microsoft Power BI", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    switch (DialogResult)
                    {
                        case DialogResult.Cancel:
                            return;
                        case DialogResult.No:
                            return;
                        case DialogResult.Yes:
                            {
                                // Both the existence check and the later copy use this combined
                                // template path.
                                string powerbiFull = Path.Combine(powerbiTemplatePath, powerbiFile);
                                if (File.Exists(@powerbiFull))
                                {
                                    // A .pbit template goes to StartPowerBi with no save dialog
                                    // and no copy.
                                    if (powerbiFull.EndsWith(".pbit"))
                                    {
                                        StartPowerBi(powerbiFull);
                                    }
                                    else
                                    {
                                        // A .pbix template is copied under the name chosen in the
                                        // save dialog, then opened.
                                        using (SaveFileDialog dialog = new SaveFileDialog())
                                        {
                                            // The dialog opens in the configured data folder,
                                            // proposes the typed name and limits the choice to
                                            // .pbix files.
                                            dialog.InitialDirectory = Statics.Path_PowerBI_Data;
                                            dialog.FileName = this.TxtNamePowerBI.Text;
                                            dialog.Filter = "Microsoft Power-Bi Dateien (*.pbix)|*.pbix";
                                            if (dialog.ShowDialog() == DialogResult.OK)
                                            {
                                                string fileName = dialog.FileName;

                                                try
                                                {
                                                    // Copy errors are caught here so they get their own
                                                    // caption; File.Copy is called without overwrite, so
                                                    // it fails when fileName already exists.
                                                    try
                                                    {
                                                        //copy file to target directory
                                                        System.IO.File.Copy(@System.IO.Path.Combine(powerbiTemplatePath, powerbiFile), fileName);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        MessageBox.Show(ex.Message, "Kopieren der Vorlage", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                    }

                                                    UiHelper.Aktualisieren();
                                                    System.Diagnostics.Process.Start(fileName);
                                                    UiHelper.Aktualisieren();

                                                    this.Cursor = Cursors.Default;
                                                    this.Close();
                                                    return;
                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message, "Start Microsoft Power BI", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // no template file, display message
                                    MessageBox.Show("Es ist keine " + powerbiFile + " vorhanden.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    // A missing template ends the handler after the notice.
                                    return;
                                }

                            }
                            break;
                    }
                }
            }
            else
            {
                MessageBox.Show("Der Name darf nicht leer sein.");
            }
        }
    }
}
