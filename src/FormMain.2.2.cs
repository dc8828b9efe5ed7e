/*
 * Runs the main form's profile plumbing. On close it writes the current profile name to a small
 * JSON file. Set_Controls first enables or disables option controls by the licence flags in
 * Statics, then, if the shared faktoren profile is loaded, copies its values into the fields and
 * writes the resolved data and log paths back into Statics. Check_Action turns the run button on
 * only when the SQL settings are complete and a database list can be read. Vorlagen_SetControls
 * hands the live controls to TemplateConfigurator. The two grid loaders fill the client range grid
 * and the profile list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube;

public partial class FormMain : Form
{
    /// <summary>
    /// Saves the current profile name so it can be remembered for the next start. Errors are shown
    /// and logged, but e.Cancel is never set, so the form still closes.
    /// </summary>
    private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
    {
        try
        {
            // File.WriteAllText does not create folders, so this DORRINEX\DorrinexDataCube folder
            // under the roaming AppData folder must already exist. Otherwise the write throws, the
            // message is shown, and the last profile is not remembered.
            string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube");
            // The JSON holds only the Master property, so a profile named Kunde A is stored as
            // {"Master":"Kunde A"}. The file is overwritten on each close, so only the last
            // profile name is kept.
            MasterJson obj = new MasterJson
            {
                Master = Ts_Main_Txt_Profil.Text
            };
            string contents = JsonSerializer.Serialize(obj);
            File.WriteAllText(Path.Combine(text, "DorrinexDataCube.json"), contents);
        }
        catch (Exception ex)
        {
            // The message box comes before the log call, so the entry is written only after the
            // user dismisses the box.
            MessageBox.Show(ex.Message);
            ErrorLogger.Log("Fehler: ", ex, "FormMain_FormClosing");
        }
    }

    /// <summary>
    /// Rebuilds the client range grid from faktoren.ListMandant_VonBis, where each entry is a
    /// from;to pair. For example, "10000;19999" becomes a row with 10000 and 19999. Anything after
    /// a second semicolon is ignored. An entry without a semicolon or with non-numeric parts
    /// throws, and this method does not catch it.
    /// </summary>
    private void Get_Mandantenliste_VonBis_Json(Faktoren faktoren)
    {
        // Clearing first makes a reload replace the previous profile's ranges instead of appending
        // to them.
        dgv_WK_Mandanten_VonBis.Rows.Clear();
        foreach (string item in faktoren.ListMandant_VonBis)
        {
            string[] array = item.ToString().Split(';');
            // Cells get Int64 values rather than text. This matters for the sort below.
            dgv_WK_Mandanten_VonBis.Rows.Add(Convert.ToInt64(array[0]), Convert.ToInt64(array[1]));
        }
        // Because the cells hold numbers, the sort is numeric. A range starting at 9000 comes
        // before one starting at 10000, which a text sort would reverse.
        dgv_WK_Mandanten_VonBis.Sort(dgv_WK_Mandanten_VonBis.Columns[0], ListSortDirection.Ascending);
        // MaxInputLength limits what the user can type while editing a cell to seven characters
        // per bound. It does not shorten values that were loaded.
        dgv_WK_Mandanten_VonBis.Columns[0].Width = 85;
        ((DataGridViewTextBoxColumn)dgv_WK_Mandanten_VonBis.Columns[0]).MaxInputLength = 7;
        dgv_WK_Mandanten_VonBis.Columns[1].Width = 85;
        ((DataGridViewTextBoxColumn)dgv_WK_Mandanten_VonBis.Columns[1]).MaxInputLength = 7;
        dgv_WK_Mandanten_VonBis.AllowUserToResizeRows = false;
        // Keeps the empty new row at the bottom so the user can add more ranges by hand.
        dgv_WK_Mandanten_VonBis.AllowUserToAddRows = true;
        dgv_WK_Mandanten_VonBis.RowsDefaultCellStyle.BackColor = Color.LightSteelBlue;
        dgv_WK_Mandanten_VonBis.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
    }

    /// <summary>
    /// Works in two stages. The first stage gates controls by licence and always runs. The second
    /// stage loads values from faktoren and runs only when a profile object exists. The base
    /// Chk_Auto boxes are enabled here with no licence check.
    /// </summary>
    private void Set_Controls()
    {
        Chk_Auto_Debitoren.Enabled = true;
        Chk_Auto_Kreditoren.Enabled = true;
        Chk_Auto_Sachkonten.Enabled = true;
        Chk_Auto_Unterkonten.Enabled = true;
        Chk_Auto_SslZkd.Enabled = true;
        Chk_Auto_Kblatt_Debitoren.Enabled = true;
        Chk_Auto_Kblatt_Kreditoren.Enabled = true;
        Chk_Auto_Kblatt_Sachkonten.Enabled = true;
        Chk_Auto_Salden_Debitoren.Enabled = true;
        Chk_Auto_Salden_Kreditoren.Enabled = true;
        Chk_Auto_Salden_Sachkonten.Enabled = true;
        Chk_Auto_Op_Debitoren.Enabled = true;
        Chk_Auto_Op_Kreditoren.Enabled = true;
        Chk_Auto_Ausgez_Debitoren.Enabled = true;
        Chk_Auto_Ausgez_Kreditoren.Enabled = true;
        Chk_Auto_Kanzlei.Enabled = true;
        Chk_Auto_Kost1.Enabled = true;
        Chk_Auto_Kost2.Enabled = true;
        // The balance sheet / P&L box depends on the Fibu licence alone.
        if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Fibu)
        {
            Chk_BilanzGuv.Enabled = true;
        }
        else
        {
            Chk_BilanzGuv.Enabled = false;
        }
        // Personnel master data is gated by IsDorrinex, not by the payroll licence.
        Chk_Lohn_Personalstamm.Enabled = IsDorrinex;
        // The payroll licence controls five payroll boxes plus the two groups Grp_Lohnbewegungen
        // and Grp_SBS. Without it, everything inside those groups is unusable as well.
        if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Lohn)
        {
            Chk_Lohn_Krankenkassen.Enabled = true;
            Chk_Lohn_Lohnarten.Enabled = true;
            Chk_Lohn_Lohnkonten.Enabled = true;
            Chk_Lohn_Lohnbewegungen.Enabled = true;
            Chk_Lohn_Lohnstatus.Enabled = true;
            Grp_Lohnbewegungen.Enabled = true;
            Grp_SBS.Enabled = true;
        }
        else
        {
            Chk_Lohn_Krankenkassen.Enabled = false;
            Chk_Lohn_Lohnarten.Enabled = false;
            Chk_Lohn_Lohnkonten.Enabled = false;
            Chk_Lohn_Lohnbewegungen.Enabled = false;
            Chk_Lohn_Lohnstatus.Enabled = false;
            Grp_Lohnbewegungen.Enabled = false;
            Grp_SBS.Enabled = false;
        }
        // Without the Elster licence the box is hidden, not just greyed out.
        if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Elster)
        {
            Chk_Tax_Elster.Visible = true;
            Chk_Tax_Elster.Enabled = true;
        }
        else
        {
            Chk_Tax_Elster.Visible = false;
            Chk_Tax_Elster.Enabled = false;
        }
        if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Controlling)
        {
            Chk_Kost1_Bewegungen.Enabled = true;
            Chk_Kost2_Bewegungen.Enabled = true;
        }
        else
        {
            Chk_Kost1_Bewegungen.Enabled = false;
            Chk_Kost2_Bewegungen.Enabled = false;
        }
        // The BBS toolstrip entry is shown or hidden by its own licence. Nothing else here depends
        // on it.
        if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_BBS_Entry)
        {
            Ts_SQL_BBS.Visible = true;
        }
        else
        {
            Ts_SQL_BBS.Visible = false;
        }
        // When no profile is loaded, only the licence gating above applies, and every field keeps
        // its previous content.
        if (faktoren != null)
        {
            // Stored credentials are Base64 text and are decoded for display. An empty result
            // paints the box Bisque and the label red, which marks it as missing. Check_Action
            // later tests the same fields.
            Ts_Wk_Txt_DorrinexUser.Text = Profile.Base64Decode(faktoren.DorrinexUser);
            if (string.IsNullOrEmpty(Ts_Wk_Txt_DorrinexUser.Text))
            {
                Ts_Wk_Txt_DorrinexUser.BackColor = Color.Bisque;
                Ts_Wk_Lbl_DorrinexUser.ForeColor = Color.Red;
            }
            else
            {
                Ts_Wk_Txt_DorrinexUser.BackColor = default(Color);
                Ts_Wk_Lbl_DorrinexUser.ForeColor = default(Color);
            }
            Ts_Wk_Txt_DorrinexPassword.Text = Profile.Base64Decode(faktoren.DorrinexPassword);
            if (string.IsNullOrEmpty(Ts_Wk_Txt_DorrinexPassword.Text))
            {
                Ts_Wk_Txt_DorrinexPassword.BackColor = Color.Bisque;
                Ts_Wk_Lbl_DorrinexPassword.ForeColor = Color.Red;
            }
            else
            {
                Ts_Wk_Txt_DorrinexPassword.BackColor = default(Color);
                Ts_Wk_Lbl_DorrinexPassword.ForeColor = default(Color);
            }
            // This is read with ToString directly, so OrgIdName must not be null at this point.
            Ts_Wk_Txt_OrgIdName.Text = faktoren.OrgIdName.ToString();
            // In multi-database mode, the description stored in the profile selects the combo
            // entry and is also the key into dictToMain. That entry's paths and server fill the
            // ToMain fields. A description not present in dictToMain makes the indexer throw.
            if (TelroVo.DataCube.Parameter.Statics.MultiDB)
            {
                // The comparison uses ToLower, so "Beschreibung" and "BESCHREIBUNG" both count as
                // the unchosen placeholder. Either one leads to the red label and the prompt in
                // the else branch.
                if (!faktoren.DorrinexDB_Beschreibung.ToLower().Equals("beschreibung"))
                {
                    Ts_Wk_Cbx_AddDatenbank.SelectedItem = faktoren.DorrinexDB_Beschreibung;
                    Ts_Wk_Lbl_DorrinexDatenbank.ForeColor = default(Color);
                    Txt_ToMain_Accesspath.Text = dictToMain[faktoren.DorrinexDB_Beschreibung].AccessPath.ToString();
                    Txt_ToMain_Datapath.Text = dictToMain[faktoren.DorrinexDB_Beschreibung].DataPath.ToString();
                    Txt_ToMain_Serverpath.Text = dictToMain[faktoren.DorrinexDB_Beschreibung].ServerPath.ToString();
                    Txt_ToMain_Zmisdata.Text = dictToMain[faktoren.DorrinexDB_Beschreibung].Zmisdata.ToString();
                    Txt_ToMain_Server.Text = dictToMain[faktoren.DorrinexDB_Beschreibung].Server.ToString();
                    // This fills the profile server path from the chosen database. The fallback to
                    // the default server path further down therefore applies only when this branch
                    // did not run or gave an empty value.
                    Txt_Profil_Serverpath.Text = dictToMain[faktoren.DorrinexDB_Beschreibung].ServerPath.ToString();
                }
                else
                {
                    Ts_Wk_Cbx_AddDatenbank.SelectedItem = null;
                    Ts_Wk_Lbl_DorrinexDatenbank.ForeColor = Color.Red;
                    MessageBox.Show("Bitte wählen Sie eine DORRINEX Datenbank aus.", "Hinweis Multi-DB", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                // In single-database mode the fixed entry "dbkanz" is selected. The same text
                // serves as OrgIdName when the profile has none.
                Ts_Wk_Cbx_AddDatenbank.SelectedItem = "dbkanz";
                Ts_Wk_Lbl_DorrinexDatenbank.ForeColor = default(Color);
                if (string.IsNullOrEmpty(Ts_Wk_Txt_OrgIdName.Text))
                {
                    Ts_Wk_Txt_OrgIdName.Text = "dbkanz";
                }
            }
            // This check runs after both branches, so the single-database fallback already counts
            // as a filled value.
            if (string.IsNullOrEmpty(Ts_Wk_Txt_OrgIdName.Text))
            {
                Ts_Wk_Txt_OrgIdName.BackColor = Color.Bisque;
                Ts_Wk_Lbl_OrgIdName.ForeColor = Color.Red;
            }
            else
            {
                Ts_Wk_Txt_OrgIdName.BackColor = default(Color);
                Ts_Wk_Lbl_OrgIdName.ForeColor = default(Color);
            }
            Ts_Sql_User.Text = Profile.Base64Decode(faktoren.SqlUser);
            if (string.IsNullOrEmpty(Ts_Sql_User.Text))
            {
                Ts_Sql_User.BackColor = Color.Bisque;
            }
            else
            {
                Ts_Sql_User.BackColor = default(Color);
            }
            // The password is kept in the SqlUserPassword field rather than shown in a text box.
            // Check_Action checks this field for emptiness.
            SqlUserPassword = Profile.Base64Decode(faktoren.SqlPassword);
            Txt_Sql_Server.Text = Profile.Base64Decode(faktoren.SqlServer);
            if (string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                Txt_Sql_Server.BackColor = Color.Bisque;
            }
            else
            {
                Txt_Sql_Server.BackColor = default(Color);
            }
            // Called only once the SQL user, password and server of this profile have been filled
            // in.
            SQL_Auslesen_Datenbanken_Validierung();
            Txt_VorJahre_Fibu.Text = faktoren.AnzahlVorjahre.ToString();
            Txt_VorJahre_Ausgezifferte.Text = faktoren.AnzahlVorjahre_Ausgezifferte.ToString();
            Ts_Main_Txt_SqlDB.Text = Profile.Base64Decode(faktoren.SqlDbo);
            if (string.IsNullOrEmpty(Ts_Main_Txt_SqlDB.Text))
            {
                Ts_Main_Txt_SqlDB.BackColor = Color.Bisque;
            }
            else
            {
                Ts_Main_Txt_SqlDB.BackColor = default(Color);
            }
            // A stored 0 means the oldest year was never set. The box then shows the current year
            // minus ten.
            Txt_AeltestesJahr_Fibu.Text = faktoren.AlterWjMax.ToString();
            if (faktoren.AlterWjMax == 0)
            {
                Txt_AeltestesJahr_Fibu.Text = Convert.ToString(DateTime.Now.Year - 10);
            }
            Txt_BuKrSaldenliste.Text = faktoren.BuKrSaldenliste.ToString();
            Txt_JuengstesJahr_Lohn.Text = faktoren.Lohn_JuengstesJahr.ToString();
            // A stored 0 likewise means unset, and the newest payroll year defaults to the current
            // year.
            if (faktoren.Lohn_JuengstesJahr == 0)
            {
                Txt_JuengstesJahr_Lohn.Text = Convert.ToString(DateTime.Now.Year);
            }
            Txt_VorJahre_Lohn.Text = faktoren.Lohn_AnzahlVorjahre.ToString();
            Txt_Profil_DataPath.Text = faktoren.Path_DorrinexData.ToString();
            // An empty stored path falls back to a Datacube folder under the user's Documents
            // folder.
            if (string.IsNullOrEmpty(faktoren.Path_PowerBI_Data))
            {
                Txt_Profil_PowerBI_Ablage.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");
            }
            else
            {
                Txt_Profil_PowerBI_Ablage.Text = faktoren.Path_PowerBI_Data;
            }
            // The value is written to Statics after the fallback, so other code reading Statics
            // sees the same path the box shows.
            TelroVo.DataCube.Parameter.Statics.Path_PowerBI_Data = Txt_Profil_PowerBI_Ablage.Text;
            // The log file path uses the same fallback folder as the data path when the profile
            // leaves it empty.
            if (string.IsNullOrEmpty(faktoren.Path_Logfile))
            {
                Txt_Profil_Logfile.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");
            }
            else
            {
                Txt_Profil_Logfile.Text = faktoren.Path_Logfile;
            }
            TelroVo.DataCube.Parameter.Statics.Path_Logfile = Txt_Profil_Logfile.Text;
            // The null-conditional operator turns a missing default into null, and a TextBox shows
            // null text as an empty box.
            Txt_DorrinexDefault_Accesspath.Text = TelroVo.DataCube.Parameter.Statics._Dorrinex_accesspath?.ToString();
            Txt_DorrinexDefault_Datapath.Text = TelroVo.DataCube.Parameter.Statics._Dorrinex_datapath?.ToString();
            Txt_DorrinexDefault_Serverpath.Text = TelroVo.DataCube.Parameter.Statics._Dorrinex_serverpath?.ToString();
            // The default server path is used only when neither the profile nor the multi-database
            // entry has supplied one.
            if (string.IsNullOrEmpty(Txt_Profil_Serverpath.Text))
            {
                Txt_Profil_Serverpath.Text = Txt_DorrinexDefault_Serverpath.Text;
            }
            Txt_DorrinexDefault_Zmisdata.Text = TelroVo.DataCube.Parameter.Statics._Dorrinex_zmisdata?.ToString();
            // Each timeout and batch setting below uses the same pattern. The profile value is
            // shown, and the branch for an empty value falls back to the matching default in
            // Statics.
            if (string.IsNullOrEmpty(faktoren.TimeoutConnect.ToString()))
            {
                Txt_Timeout_Connect.Text = TelroVo.DataCube.Parameter.Statics.TimeoutConnect.ToString();
            }
            else
            {
                Txt_Timeout_Connect.Text = faktoren.TimeoutConnect.ToString();
            }
            if (string.IsNullOrEmpty(faktoren.TimeoutDelete.ToString()))
            {
                Txt_Timeout_Delete.Text = TelroVo.DataCube.Parameter.Statics.TimeoutDelete.ToString();
            }
            else
            {
                Txt_Timeout_Delete.Text = faktoren.TimeoutDelete.ToString();
            }
            if (string.IsNullOrEmpty(faktoren.TimeoutInsert.ToString()))
            {
                Txt_Timeout_Insert.Text = TelroVo.DataCube.Parameter.Statics.TimeoutInsert.ToString();
            }
            else
            {
                Txt_Timeout_Insert.Text = faktoren.TimeoutInsert.ToString();
            }
            if (string.IsNullOrEmpty(faktoren.TimeoutShrink.ToString()))
            {
                Txt_Timeout_Shrink.Text = TelroVo.DataCube.Parameter.Statics.TimeoutShrink.ToString();
            }
            else
            {
                Txt_Timeout_Shrink.Text = faktoren.TimeoutShrink.ToString();
            }
            if (string.IsNullOrEmpty(faktoren.TimeoutBatchSize.ToString()))
            {
                Txt_Timeout_Batchsize.Text = TelroVo.DataCube.Parameter.Statics.TimeoutBatchSize.ToString();
            }
            else
            {
                Txt_Timeout_Batchsize.Text = faktoren.TimeoutBatchSize.ToString();
            }
            if (string.IsNullOrEmpty(faktoren.BatchSizeValueDelete.ToString()))
            {
                // "N0" with the de-DE culture adds a period as the thousands separator and drops
                // decimals. For example, 50000 is shown as "50.000", so code that reads this box
                // back must accept that format.
                Txt_Batchsize_Value_Delete.Text = TelroVo.DataCube.Parameter.Statics.BatchSizeValueDelete.ToString("N0", new CultureInfo("de-DE"));
            }
            else
            {
                Txt_Batchsize_Value_Delete.Text = faktoren.BatchSizeValueDelete.ToString("N0", new CultureInfo("de-DE"));
            }
            if (string.IsNullOrEmpty(faktoren.BatchSizeValueInsert.ToString()))
            {
                Txt_Batchsize_Value_Insert.Text = TelroVo.DataCube.Parameter.Statics.BatchSizeValueInsert.ToString("N0", new CultureInfo("de-DE"));
            }
            else
            {
                Txt_Batchsize_Value_Insert.Text = faktoren.BatchSizeValueInsert.ToString("N0", new CultureInfo("de-DE"));
            }
            if (string.IsNullOrEmpty(faktoren.BatchSizeAktiviert.ToString()))
            {
                chk_Batchsize.Checked = TelroVo.DataCube.Parameter.Statics.BatchSizeAktiviert;
            }
            else
            {
                chk_Batchsize.Checked = faktoren.BatchSizeAktiviert;
            }
            // The cube database flag comes straight from the profile into the form field
            // IsDatabaseCube, without any control showing it here.
            IsDatabaseCube = faktoren.Chk_dbo_ACube_2024;
            // The client master data box is always ticked, whatever the profile says.
            Chk_Auto_Mandant.Checked = true;
            Chk_Auto_Debitoren.Checked = faktoren.Chk_Auto_Debitoren;
            Chk_Auto_Kreditoren.Checked = faktoren.Chk_Auto_Kreditoren;
            Chk_Auto_Sachkonten.Checked = faktoren.Chk_Auto_Sachkonten;
            Chk_Auto_Unterkonten.Checked = faktoren.Chk_Auto_Unterkonten;
            Chk_Lohn_Personalstamm.Checked = faktoren.Chk_Auto_Personal;
            Chk_Auto_Kost1.Checked = faktoren.Chk_Auto_Kost1;
            Chk_Auto_Kost2.Checked = faktoren.Chk_Auto_Kost2;
            // The licence is checked again here. Without it, both movement boxes are also
            // unticked, so a tick saved in the profile cannot come back through this load.
            if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Controlling)
            {
                Chk_Kost1_Bewegungen.Enabled = true;
                Chk_Kost2_Bewegungen.Enabled = true;
                Chk_Kost1_Bewegungen.Checked = faktoren.Chk_Kost1_Bewegungen;
                Chk_Kost2_Bewegungen.Checked = faktoren.Chk_Kost2_Bewegungen;
            }
            else
            {
                Chk_Kost1_Bewegungen.Enabled = false;
                Chk_Kost1_Bewegungen.Checked = false;
                Chk_Kost2_Bewegungen.Enabled = false;
                Chk_Kost2_Bewegungen.Checked = false;
            }
            // Without the Fibu licence the box is both unticked and disabled, matching the first
            // stage.
            if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Fibu)
            {
                Chk_BilanzGuv.Checked = faktoren.Chk_BilanzGuv;
            }
            else
            {
                Chk_BilanzGuv.Checked = false;
                Chk_BilanzGuv.Enabled = false;
            }
            // With the payroll licence only the ticks are loaded. Grp_SBS keeps the state set in
            // the first stage.
            if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Lohn)
            {
                Chk_Lohn_Lohnbewegungen.Checked = faktoren.Chk_Lohn_Lohnbewegung;
                Chk_Lohn_Lohnkonten.Checked = faktoren.Chk_Lohn_Lohnkonten;
                Chk_Lohn_Lohnarten.Checked = faktoren.Chk_Lohn_Lohnarten;
                Chk_Lohn_Krankenkassen.Checked = faktoren.Chk_Lohn_Krankenkassen;
                Chk_Lohn_Lohnstatus.Checked = faktoren.Chk_Lohn_LohnStatus;
                Grp_Lohnbewegungen.Enabled = true;
            }
            else
            {
                // Without the licence, disabling alone would leave saved ticks in place, so each
                // payroll box is unticked as well.
                Chk_Lohn_Krankenkassen.Enabled = false;
                Chk_Lohn_Lohnarten.Enabled = false;
                Chk_Lohn_Lohnkonten.Enabled = false;
                Chk_Lohn_Lohnbewegungen.Enabled = false;
                Chk_Lohn_Lohnstatus.Enabled = false;
                Grp_Lohnbewegungen.Enabled = false;
                Chk_Lohn_Lohnbewegungen.Checked = false;
                Chk_Lohn_Lohnkonten.Checked = false;
                Chk_Lohn_Lohnarten.Checked = false;
                Chk_Lohn_Krankenkassen.Checked = false;
                Chk_Lohn_Lohnstatus.Checked = false;
            }
            Chk_Auto_SslZkd.Checked = faktoren.Chk_Auto_SslZkd;
            Chk_Auto_Kblatt_Debitoren.Checked = faktoren.Chk_Auto_Kblatt_Debitoren;
            Chk_Auto_Kblatt_Kreditoren.Checked = faktoren.Chk_Auto_Kblatt_Kreditoren;
            Chk_Auto_Kblatt_Sachkonten.Checked = faktoren.Chk_Auto_Kblatt_Sachkonten;
            Chk_Auto_Salden_Debitoren.Checked = faktoren.Chk_Auto_Salden_Debitoren;
            Chk_Auto_Salden_Kreditoren.Checked = faktoren.Chk_Auto_Salden_Kreditoren;
            Chk_Auto_Salden_Sachkonten.Checked = faktoren.Chk_Auto_Salden_Sachkonten;
            Chk_Auto_Op_Debitoren.Checked = faktoren.Chk_Auto_Op_Debitoren;
            Chk_Auto_Op_Kreditoren.Checked = faktoren.Chk_Auto_Op_Kreditoren;
            Chk_Auto_Ausgez_Debitoren.Checked = faktoren.Chk_Auto_Ausgez_Debitoren;
            Chk_Auto_Ausgez_Kreditoren.Checked = faktoren.Chk_Auto_Ausgez_Kreditoren;
            // When the TAA flag is off, the office box is unticked and hidden, even though the
            // first stage enabled it.
            if (TelroVo.DataCube.Parameter.Statics.TAA)
            {
                Chk_Auto_Kanzlei.Checked = faktoren.Chk_Auto_Kanzlei;
            }
            else
            {
                Chk_Auto_Kanzlei.Checked = false;
                Chk_Auto_Kanzlei.Visible = false;
            }
            // Elster needs both TAA and its licence. Visible is not changed here, so with the
            // licence but without TAA the box stays visible but disabled and unticked.
            if (TelroVo.DataCube.Parameter.Statics.TAA && TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Elster)
            {
                Chk_Tax_Elster.Enabled = true;
                Chk_Tax_Elster.Checked = faktoren.Chk_Tax_Elster;
            }
            else
            {
                Chk_Tax_Elster.Checked = false;
                Chk_Tax_Elster.Enabled = false;
            }
            // Both option buttons are set from the profile in this order. For grouped radio
            // buttons, ticking one clears the others, so the later assignment decides when both
            // are stored as true.
            Opt_Automatik_Mandanten_Alle.Checked = faktoren.Opt_Automatik_Mandanten_Alle;
            Opt_Automatik_Mandanten_Auswahl.Checked = faktoren.Opt_Automatik_Mandanten_Auswahl;
            // SelectedIndex must fit the combo's item count. A stored index beyond the list throws
            // ArgumentOutOfRangeException.
            Cbx_Expandieren.SelectedIndex = faktoren.Cbx_Expandieren;
            Cbx_Kostaufteilung.SelectedIndex = faktoren.Cbx_Kostaufteilung;
            Cbx_Sql_Aktualisieren.SelectedIndex = faktoren.Cbx_Sql_Aktualisieren;
            Cbx_Sql_Aktualisieren.SelectedIndex = faktoren.Cbx_Sql_Aktualisieren;
            Cbx_AktiveMandanten.SelectedIndex = faktoren.Cbx_AktiveMandanten;
            chk_SBS_Lohn.Checked = faktoren.Chk_SBS_Lohn;
            Txt_SBS_DataPath.Text = faktoren.Path_SbsLohn_Data;
            // The SBS path box and its browse button follow the loaded tick only at this moment.
            // Later changes to the box are handled elsewhere.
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
    }

    /// <summary>
    /// Enables the run button only when the SQL database, DORRINEX database, SQL user, password and
    /// server are all set and the SQL group is not marked red. If the database list is still empty,
    /// it is read once; if it stays empty, the button is turned off again and the user is warned.
    /// </summary>
    private void Check_Action()
    {
        // A red foreground on Grp_SQL_Dbo acts as the error marker for the SQL database. Any red
        // value here blocks the button even when all fields are filled.
        if (!string.IsNullOrEmpty(Ts_Main_Txt_SqlDB.Text) && Ts_Wk_Cbx_AddDatenbank.SelectedItem != null && !string.IsNullOrEmpty(Ts_Sql_User.Text) && !string.IsNullOrEmpty(SqlUserPassword) && !string.IsNullOrEmpty(Txt_Sql_Server.Text) && Grp_SQL_Dbo.ForeColor != Color.Red)
        {
            Ts_Btn_Main_Run_Action.BackColor = Color.LightGreen;
            Ts_Btn_Main_Run_Action.Enabled = true;
            // An already filled database list is taken as proof the connection works, so the
            // button stays enabled without asking the server again.
            if (dgv_Datenbanken.Rows.Count != 0)
            {
                return;
            }
            SQL_Auslesen_Datenbanken_Runtime();
            // DoEvents processes pending window messages so the grid and the button repaint before
            // the row count is checked.
            Application.DoEvents();
            // An empty list after the query means the database or the user could not be read. The
            // button is turned back off and the user is warned.
            if (dgv_Datenbanken.Rows.Count == 0)
            {
                Ts_Btn_Main_Run_Action.Enabled = false;
                Ts_Btn_Main_Run_Action.BackColor = default(Color);
                MessageBox.Show("SQl-Datenbank oder Benutzer nicht vorhanden.", "Kritischer Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        else
        {
            Ts_Btn_Main_Run_Action.Enabled = false;
            Ts_Btn_Main_Run_Action.BackColor = default(Color);
        }
    }

    /// <summary>
    /// Applies the selected option template to the form's controls. Index 0 applies nothing, so
    /// that entry leaves the current ticks unchanged. The template name comes from the combo box
    /// text, and IsDorrinex is passed along with it.
    /// </summary>
    private void Vorlagen_SetControls()
    {
        if (Ts_Cbx_Templates.SelectedIndex != 0)
        {
            // TemplateControls carries references to the live controls, not copies of their
            // values. The configurator therefore changes the form's boxes, combos and text fields
            // directly.
            TemplateControls templateControls = new TemplateControls
            {
                Chk_Auto_Mandant = Chk_Auto_Mandant,
                Chk_Auto_Debitoren = Chk_Auto_Debitoren,
                Chk_Auto_Kreditoren = Chk_Auto_Kreditoren,
                Chk_Auto_Sachkonten = Chk_Auto_Sachkonten,
                Chk_Auto_Unterkonten = Chk_Auto_Unterkonten,
                Chk_Auto_SslZkd = Chk_Auto_SslZkd,
                Chk_BilanzGuv = Chk_BilanzGuv,
                Chk_Auto_Kblatt_Debitoren = Chk_Auto_Kblatt_Debitoren,
                Chk_Auto_Kblatt_Kreditoren = Chk_Auto_Kblatt_Kreditoren,
                Chk_Auto_Kblatt_Sachkonten = Chk_Auto_Kblatt_Sachkonten,
                Chk_Auto_Salden_Debitoren = Chk_Auto_Salden_Debitoren,
                Chk_Auto_Salden_Kreditoren = Chk_Auto_Salden_Kreditoren,
                Chk_Auto_Salden_Sachkonten = Chk_Auto_Salden_Sachkonten,
                Chk_Auto_Op_Debitoren = Chk_Auto_Op_Debitoren,
                Chk_Auto_Op_Kreditoren = Chk_Auto_Op_Kreditoren,
                Chk_Auto_Ausgez_Debitoren = Chk_Auto_Ausgez_Debitoren,
                Chk_Auto_Ausgez_Kreditoren = Chk_Auto_Ausgez_Kreditoren,
                Chk_Auto_Kost1 = Chk_Auto_Kost1,
                Chk_Auto_Kost2 = Chk_Auto_Kost2,
                Chk_Kost1_Bewegungen = Chk_Kost1_Bewegungen,
                Chk_Kost2_Bewegungen = Chk_Kost2_Bewegungen,
                Chk_Auto_Kanzlei = Chk_Auto_Kanzlei,
                Chk_Tax_Elster = Chk_Tax_Elster,
                Chk_Lohn_Personalstamm = Chk_Lohn_Personalstamm,
                Chk_Lohn_Krankenkassen = Chk_Lohn_Krankenkassen,
                Chk_Lohn_Lohnarten = Chk_Lohn_Lohnarten,
                Chk_Lohn_Lohnkonten = Chk_Lohn_Lohnkonten,
                Chk_Lohn_Lohnbewegungen = Chk_Lohn_Lohnbewegungen,
                Chk_Lohn_Lohnstatus = Chk_Lohn_Lohnstatus,
                Cbx_Sql_Aktualisieren = Cbx_Sql_Aktualisieren,
                Cbx_AktiveMandanten = Cbx_AktiveMandanten,
                Cbx_Expandieren = Cbx_Expandieren,
                Cbx_Kostaufteilung = Cbx_Kostaufteilung,
                Opt_Automatik_Mandanten_Alle = Opt_Automatik_Mandanten_Alle,
                Opt_Automatik_Mandanten_Auswahl = Opt_Automatik_Mandanten_Auswahl,
                Txt_VorJahre_Fibu = Txt_VorJahre_Fibu,
                Txt_AeltestesJahr_Fibu = Txt_AeltestesJahr_Fibu,
                Txt_VorJahre_Ausgezifferte = Txt_VorJahre_Ausgezifferte,
                Txt_BuKrSaldenliste = Txt_BuKrSaldenliste,
                Grp_Lohnbewegungen = Grp_Lohnbewegungen,
                Txt_JuengstesJahr_Lohn = Txt_JuengstesJahr_Lohn,
                Txt_VorJahre_Lohn = Txt_VorJahre_Lohn
            };
            new TemplateConfigurator(templateControls).ApplyTemplate(Ts_Cbx_Templates.SelectedItem.ToString(), IsDorrinex);
        }
    }

    /// <summary>
    /// Lets Profile fill its ListProfilDateien from the profile files, considering IsDorrinex, then
    /// binds that list to the grid. Any exception is shown and logged instead of being thrown to
    /// the caller.
    /// </summary>
    private void Get_Profildateien(Profile profile)
    {
        try
        {
            profile.Get_Profile_Dateien(profile, IsDorrinex);
            if (profile.ListProfilDateien != null)
            {
                // The layout settings below run only when a list exists and address columns 0 to
                // 2, so the bound items must expose at least three columns.
                dgv_Profile.DataSource = profile.ListProfilDateien;
                dgv_Profile.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv_Profile.Columns[0].Width = 230;
                dgv_Profile.Columns[1].Width = 130;
                dgv_Profile.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The third column stays bound but hidden, so its value is still available from
                // the row's data.
                dgv_Profile.Columns[2].Visible = false;
                dgv_Profile.MultiSelect = false;
                dgv_Profile.AllowUserToResizeRows = false;
                dgv_Profile.ReadOnly = true;
                // Clearing CurrentCell after binding leaves no row selected, so the user's first
                // click picks the profile.
                dgv_Profile.CurrentCell = null;
                dgv_Profile.RowHeadersVisible = false;
                dgv_Profile.RowsDefaultCellStyle.BackColor = Color.LightSteelBlue;
                dgv_Profile.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("Fehler: " + ex.Message, "Get_Profildateien FormMain");
            ErrorLogger.Log("Fehler Get_Profildateien FormMain: ", ex, "Get_Profildateien");
        }
    }
}
