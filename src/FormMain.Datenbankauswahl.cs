/*
 * Manages database selection on the main form and the cleanup after a run. ReloadSelectedProfile
 * rebuilds the factor set from the chosen profile file and refreshes the tenant list, controls and
 * database list. It then tries to reselect the database named in the combo box, and if that fails
 * it disables the run button and clears the selection. Every programmatic combo box change sets
 * _isDatenbankComboboxFilling and clears it in a finally block, so the flag ends up false even if
 * the update throws. Action_Run always unlocks the controls and resets the status bar, even when
 * the run throws.
 */
namespace TelroVo.DataCube
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using TelroVo.DataCube.Parameter;
    public partial class FormMain : System.Windows.Forms.Form
    {
        protected void ReloadSelectedProfile()
        {
            string actualProfilePath = this.Ts_Main_Txt_Profil.Text;
            // The profile path is resolved from the text shown in the toolbar; an empty or
            // nonexistent path takes the warning branch below.
            string profilePath = this.FindeProfilPfad(actualProfilePath);
            if (!string.IsNullOrEmpty(profilePath) && System.IO.File.Exists(profilePath))
            {
                try
                {
                    // Replaces this.faktoren with a new Faktoren built from the profile change;
                    // the following calls receive or read this new instance.
                    this.faktoren = new Parameter.Faktoren(Parameter.Profile.Profil_Change(this.faktoren, profilePath));
                    this.Get_Mandantenliste_VonBis_Json(this.faktoren);
                    this.Set_Controls();
                    this.SQL_BBS();
                    this.Ts_Main_Txt_Profil.Text = this.faktoren.ProfileFile;
                    // Reselection is only tried when the list has entries, so an empty list leaves
                    // the run button as it was; a successful match also rebuilds the statistics.
                    if (this.DatenbankListe.Count > 0 && !this.VersucheDatenbankZeileZuSelektieren(this.Ts_Txt_SqlDB.Text))
                    {
                        this.Ts_Btn_Main_Run_Action.Enabled = false;
                        this.Ts_Btn_Main_Run_Action.BackColor = System.Drawing.Color.Empty;
                        this.SetzeDatenbankAuswahlOhneEvent(string.Empty);
                    }
                }
                catch (System.Exception ex)
                {
                    // Steps that finished before the exception, such as the replaced factors, stay
                    // in effect; the error is shown and logged but not rethrown.
                    System.Windows.Forms.MessageBox.Show("Fehler beim Neuladen des Profils: " + ex.Message, "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    ErrorLogger.Log("Fehler: ", ex);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Pfad zum Profil konnte nicht gefunden werden.", "Fehler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                ErrorLogger.Log("Fehler: Pfad zum Profil konnte nicht gefunden werden.");
            }
        }
        /// <summary>
        /// Linear search with ordinal, case-sensitive name comparison; the first match wins and
        /// later duplicates are ignored.
        /// </summary>
        protected bool VersucheDatenbankZeileZuSelektieren(string datenbankName)
        {
            for (int i = 0; i < this.DatenbankListe.Count; i++)
            {
                if (this.DatenbankListe[i].Name == datenbankName)
                {
                    this.IsDatabaseCube = this.DatenbankListe[i].IsDatabaseDataCube;
                    this.Statistiken_Anzeigen_Intern();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the items as an empty entry at index 0 followed by every name in list order.
        /// Example: previous text "A" with list [B, C] gives items "", B, C, and index 0 is
        /// selected because "A" is gone.
        /// </summary>
        protected void Fill_DatenbankCombobox()
        {
            _isDatenbankComboboxFilling = true;
            try
            {
                string currentDatabaseName = this.Ts_Txt_SqlDB.Text;
                this.Ts_Txt_SqlDB.Items.Clear();
                this.Ts_Txt_SqlDB.Items.Add(string.Empty);

                foreach (SqlDatabases db in this.DatenbankListe)
                {
                    this.Ts_Txt_SqlDB.Items.Add(db.Name);
                }

                if (!string.IsNullOrEmpty(currentDatabaseName) && this.Ts_Txt_SqlDB.Items.Contains(currentDatabaseName))
                {
                    this.Ts_Txt_SqlDB.Text = currentDatabaseName;
                }
                else
                {
                    this.Ts_Txt_SqlDB.SelectedIndex = 0;
                }
            }
            finally
            {
                _isDatenbankComboboxFilling = false;
            }
        }

        protected void SetzeDatenbankAuswahlOhneEvent(string datenbankName)
        {
            _isDatenbankComboboxFilling = true;
            try
            {
                // Null is treated like an empty string, so the combo box ends up showing no
                // selection.
                if (datenbankName == null)
                {
                    datenbankName = string.Empty;
                }

                // A non-empty name that is missing from the items is appended so the text can
                // still show it.
                if (!string.IsNullOrEmpty(datenbankName) && !this.Ts_Txt_SqlDB.Items.Contains(datenbankName))
                {
                    this.Ts_Txt_SqlDB.Items.Add(datenbankName);
                }

                this.Ts_Txt_SqlDB.Text = datenbankName;
            }
            finally
            {
                _isDatenbankComboboxFilling = false;
            }
        }
        /// <summary>
        /// Clears the status label, clears and rebuilds the statistics, then runs Check_Action. The
        /// wait cursor is not reset here; BedienelementeNachLaufFreigeben sets it back to Default.
        /// </summary>
        protected void Statistiken_Anzeigen_Intern()
        {
            this.Ts_Status_Lbl_2.Text = string.Empty;
            UiHelper.Aktualisieren();
            this.Cursor = Cursors.WaitCursor;
            this.Statistik_Clear();
            UiHelper.Aktualisieren();
            this.Statistiken_Aufbereiten();
            this.Cursor = Cursors.WaitCursor;
            this.Check_Action();
            UiHelper.Aktualisieren();
        }
        protected virtual void Action_Run()
        {
            try
            {
                // Exceptions still propagate to the caller, but only after the finally steps have
                // run.
                this.Action_Run_Intern();
            }
            finally
            {
                this.BedienelementeNachLaufFreigeben();
                this.ControllingStatusleisteZuruecksetzen();
            }
        }

        private void ControllingStatusleisteZuruecksetzen()
        {
            // Returns without touching anything when the progress bar is null; the other _ctrl
            // fields are only used after this check.
            if (this._ctrlProgressBar == null)
            {
                return;
            }

            this._ctrlStopwatchTimer.Stop();
            this._ctrlProgressBar.Visible = false;
            this._ctrlStopwatchLabel.Visible = false;
            this._ctrlMemLabel.Visible = false;
            this.Ts_Status_Lbl_3.Visible = true;
            this.Ts_Status_Lbl_3.Text = string.Empty;
            this.Ts_Status_Lbl_3.Spring = false;
            // AutoSize is turned off before the saved widths are applied, because in WinForms
            // AutoSize would override an explicit Width.
            this.Ts_Status_Lbl_3.AutoSize = false;
            this.Ts_Status_Lbl_3.Width = this._ctrlLbl3Width;
            this.Ts_Status_Lbl_2.AutoSize = false;
            this.Ts_Status_Lbl_2.Width = this._ctrlLbl2Width;
        }

        private void BedienelementeNachLaufFreigeben()
        {
            // The lock flag is cleared before the controls are enabled, so repeated calls do
            // nothing.
            if (!this._laufSperreAktiv)
            {
                return;
            }

            this._laufSperreAktiv = false;
            try
            {
                this.TStrip_SQL_Main.Enabled = true;
                this.Grp_WK.Enabled = true;
                this.Ts_Main_Help.Enabled = true;

                this.Ts_Btn_Main_Run_Action.Enabled = true;
                this.Ts_Btn_Main_Run_Action.BackColor = System.Drawing.Color.LightGreen;
                this.Ts_Cbx_Sql_Aktualisieren.Enabled = true;
                this.Cursor = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                // Errors are logged and swallowed so that Action_Run's finally block still goes on
                // to reset the status bar.
                ErrorLogger.Log("FormMain.BedienelementeNachLaufFreigeben: ", ex);
            }
        }
    }
}
