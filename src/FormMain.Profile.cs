/*
 * Manages settings profiles for the main form: it copies a loaded `faktoren` object into the
 * form's controls, decides whether the run button may be used, applies templates, and saves, lists
 * and deletes profile JSON files. `Set_Controls` reads `faktoren` together with the license flags
 * in `Statics` and sets control state. It also writes the effective log and data paths back into
 * `Statics`. Saving goes the other way: `Action_FaktorenErmitteln` gathers control values into
 * `faktoren`, which `JsonSerializer` writes to disk. `Get_Profildateien` fills `_profilDateien`,
 * which `FindeProfilPfad` and `Profil_Delete` read, so it must run before either of them needs a
 * current list.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.ServiceProcess;
using System.Windows.Forms;
using System.IO;
using System.Text.Json;
using System.Text.Encodings.Web;

using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;
using TelroVo.DataCube;
using Timer = System.Windows.Forms.Timer;
using Configurator;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Works in two phases. The first sets only `Enabled`/`Visible` from the license flags and
        /// always runs. The second runs only when `faktoren` is not null and copies the profile
        /// into the controls. Because the second phase applies the license rules again and also
        /// clears `Checked`, a profile can't leave an unlicensed feature ticked. With a null
        /// `faktoren`, the controls keep whatever values they already had.
        /// </summary>
        protected virtual void Set_Controls()
        {
            #region Checkbox aktivieren

            // These nineteen checkboxes are enabled unconditionally. Only the payroll, Elster,
            // Controlling and BBS controls below depend on a license flag.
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
            Chk_BilanzGuv.Enabled = true;

            /* Lohn */
            Chk_Lohn_Personalstamm.Enabled = true;

            // The payroll license gates five checkboxes and the payroll group. The
            // personnel-master checkbox above stays enabled either way.
            if (Statics.Datacube_Lizenz_Lohn)
            {

                Chk_Lohn_Krankenkassen.Enabled = true;
                Chk_Lohn_Lohnarten.Enabled = true;
                Chk_Lohn_Lohnkonten.Enabled = true;
                Chk_Lohn_Lohnbewegungen.Enabled = true;
                Chk_Lohn_Lohnstatus.Enabled = true;

                Grp_Lohnbewegungen.Enabled = true;
            }
            else
            {
                Chk_Lohn_Krankenkassen.Enabled = false;
                Chk_Lohn_Lohnarten.Enabled = false;
                Chk_Lohn_Lohnkonten.Enabled = false;
                Chk_Lohn_Lohnbewegungen.Enabled = false;
                Chk_Lohn_Lohnstatus.Enabled = false;

                Grp_Lohnbewegungen.Enabled = false;
            }


            /* Elster */
            if (Statics.Datacube_Lizenz_Elster)
            {
                Chk_Tax_Elster.Enabled = true;
            }
            else
            {
                Chk_Tax_Elster.Enabled = false;
            }

            /* Controlling */
            if (Statics.Datacube_Lizenz_Controlling)
            {
                Chk_Kost1_Bewegungen.Enabled = true;
                Chk_Kost2_Bewegungen.Enabled = true;
            }
            else
            {
                Chk_Kost1_Bewegungen.Enabled = false;
                Chk_Kost2_Bewegungen.Enabled = false;
            }

            /* BBS */
            if (Statics.Datacube_Lizenz_BBS_Entry)
            {
                // The BBS license changes the toolbar item's visibility, not its enabled state, so
                // without a license the item is hidden rather than greyed out.
                Ts_SQL_BBS.Visible = true;
            }
            else
            {
                Ts_SQL_BBS.Visible = false;
            }


            #endregion

            // Everything from here on needs a loaded profile. If `faktoren` is null, the method
            // ends after the license-based enabling above.
            if (faktoren != null)
            {

                /* Wk User */

                txt_wk_user.Text = Profile.Base64Decode(faktoren.DorrinexUser);
                txt_wk_user.Text = Profile.Base64Decode(faktoren.DorrinexUser);
                // The WK and SQL credentials are stored Base64-encoded in the profile and are
                // decoded with `Profile.Base64Decode` before they are shown.
                txt_wk_password.Text = Profile.Base64Decode(faktoren.DorrinexPassword);
                txt_standort.Text = faktoren.OrgIdName.ToString();

                /* Multi_DB */
                if (Statics.MultiDB)
                {
                    // A description of "beschreibung", in any casing, means no DORRINEX database
                    // has been chosen. The selection is then cleared, and Check_Action keeps the
                    // run button disabled until one is picked.
                    if (!faktoren.DorrinexDB_Beschreibung.ToLower().Equals("beschreibung"))
                    {
                        // The stored description must be a key of `dictToMain`. The three path
                        // fields are filled from the entry for the selected database.
                        cbx_AddDatenbank.SelectedItem = faktoren.DorrinexDB_Beschreibung;
                        Txt_ToMain_Datapath.Text = dictToMain[faktoren.DorrinexDB_Beschreibung].DataPath.ToString();
                        Txt_ToMain_Zmisdata.Text = dictToMain[faktoren.DorrinexDB_Beschreibung].Zmisdata.ToString();
                        Txt_Profil_Serverpath.Text = dictToMain[faktoren.DorrinexDB_Beschreibung].ServerPath.ToString();
                    }
                    else
                    {
                        cbx_AddDatenbank.SelectedItem = null;
                        MessageBox.Show("Bitte wählen Sie eine DORRINEX Datenbank aus.", "Hinweis Multi-DB", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    // Without multi-DB, the selection is always "dbkanz", and an empty location
                    // name falls back to the same value.
                    cbx_AddDatenbank.SelectedItem = "dbkanz";

                    if (string.IsNullOrEmpty(txt_standort.Text))
                    {
                        txt_standort.Text = "dbkanz";
                    }
                }


                /* SQL User */

                Ts_Sql_User.Text = Profile.Base64Decode(faktoren.SqlUser);

                // The user box is marked Bisque only when it is empty and
                // `Sql_Helper.VerwendeWindowsAuth`, given that empty user and the decoded
                // password, returns false. A filled user is never marked.
                if (string.IsNullOrEmpty(Ts_Sql_User.Text) && !Sql_Helper.VerwendeWindowsAuth(Ts_Sql_User.Text, Profile.Base64Decode(faktoren.SqlPassword)))
                {
                    Ts_Sql_User.BackColor = Color.Bisque;
                }
                else
                {
                    Ts_Sql_User.BackColor = Color.Empty;
                }

                // `Check_Action` reads `SqlUserPassword` and `SqlWindowsAuth` instead of the
                // profile, so they are refreshed here to match the loaded profile.
                SqlUserPassword = Profile.Base64Decode(faktoren.SqlPassword);
                SqlWindowsAuth = Sql_Helper.VerwendeWindowsAuth(Ts_Sql_User.Text, SqlUserPassword);


                /* SQL Server */

                Ts_Sql_Server.Text = Profile.Base64Decode(faktoren.SqlServer);

                if (string.IsNullOrEmpty(Ts_Sql_Server.Text))
                {
                    // An empty server name is shown in Bisque as a missing entry. A filled one
                    // resets the colour to the default.
                    Ts_Sql_Server.BackColor = Color.Bisque;
                }
                else
                {
                    Ts_Sql_Server.BackColor = Color.Empty;
                }

                // Runs after this profile's SQL user, password, Windows-auth flag and server are
                // set, and before the database selection below is applied.
                SQL_Auslesen_Datenbanken_Validierung();

                #region Textboxen

                /* Anzahl Vorjare */

                Txt_VorJahre_Fibu.Text = faktoren.AnzahlVorjahre.ToString();
                Txt_VorJahre_Ausgezifferte.Text = faktoren.AnzahlVorjahre_Ausgezifferte.ToString();

                /* SQL Datenbank */

                SetzeDatenbankAuswahlOhneEvent(Profile.Base64Decode(faktoren.SqlDbo));

                // The check uses the text box after `SetzeDatenbankAuswahlOhneEvent` has run, not
                // the decoded profile value, so it reflects what the selection actually produced.
                if (string.IsNullOrEmpty(Ts_Txt_SqlDB.Text))
                {
                    Ts_Txt_SqlDB.BackColor = Color.Bisque;
                }
                else
                {
                    Ts_Txt_SqlDB.BackColor = Color.Empty;
                }

                Txt_AeltestesJahr_Fibu.Text = faktoren.AlterWjMax.ToString();

                // A stored value of 0 means no oldest fiscal year was set. The field then shows
                // ten years before the current year: in year Y it shows Y−10.
                if (faktoren.AlterWjMax == 0)
                {
                    Txt_AeltestesJahr_Fibu.Text = Convert.ToString(DateTime.Now.Year - 10);
                }

                /* BuKr Saldenliste */

                Txt_BuKrSaldenliste.Text = faktoren.BuKrSaldenliste.ToString();

                /* Lohnbewegungen */

                Txt_JuengstesJahr_Lohn.Text = Convert.ToString(DateTime.Now.Year);
                // The youngest payroll year set just above comes from the system clock, not the
                // profile. Only the number of prior payroll years is loaded.
                Txt_VorJahre_Lohn.Text = faktoren.Lohn_AnzahlVorjahre.ToString();


                #endregion

                #region Pfade

                /* Pfad(e) */

                Txt_Profil_DataPath.Text = faktoren.Path_DorrinexData ?? string.Empty;

                // An empty stored path falls back to a "Datacube" folder under the user's Personal
                // (Documents) folder. The value actually shown is what gets copied into `Statics`.
                if (string.IsNullOrEmpty(faktoren.Path_PowerBI_Data))
                {
                    Txt_Profil_PowerBI_Ablage.Text = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");
                }
                else
                {
                    Txt_Profil_PowerBI_Ablage.Text = faktoren.Path_PowerBI_Data;
                }

                // Code that reads `Statics.Path_PowerBI_Data` gets the effective folder, including
                // the fallback, not just the raw profile value.
                Statics.Path_PowerBI_Data = Txt_Profil_PowerBI_Ablage.Text;


                if (string.IsNullOrEmpty(faktoren.Path_Logfile))
                {
                    Txt_Profil_Logfile.Text = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");
                }
                else
                {
                    Txt_Profil_Logfile.Text = faktoren.Path_Logfile;
                }

                // Like the data folder, the effective log path is published to
                // `Statics.Path_Logfile`, so an empty profile entry still leads to a usable path.
                Statics.Path_Logfile = Txt_Profil_Logfile.Text;

                /* Ablagepfad */

                Txt_DorrinexDefault_Datapath.Text = Statics._Dorrinex_datapath?.ToString();

                // In multi-DB mode the server path may already have been filled from `dictToMain`
                // above. The `Statics` default is used only when that left it empty.
                if (string.IsNullOrEmpty(Txt_Profil_Serverpath.Text))
                {
                    Txt_Profil_Serverpath.Text = Statics._Dorrinex_serverpath?.ToString();
                }



                /* ZmisDataPath */
                Txt_DorrinexDefault_Zmisdata.Text = Statics._Dorrinex_zmisdata?.ToString();

                #endregion

                #region Veerschiedene andere Werte

                /* SQL Server Timeout */
                if (string.IsNullOrEmpty(faktoren.TimeoutConnect.ToString()))
                {
                    Txt_Timeout_Connect.Text = Statics.TimeoutConnect.ToString();
                }
                else
                {
                    Txt_Timeout_Connect.Text = faktoren.TimeoutConnect.ToString();
                }

                if (string.IsNullOrEmpty(faktoren.TimeoutDelete.ToString()))
                {
                    Txt_Timeout_Delete.Text = Statics.TimeoutDelete.ToString();
                }
                else
                {
                    Txt_Timeout_Delete.Text = faktoren.TimeoutDelete.ToString();
                }

                if (string.IsNullOrEmpty(faktoren.TimeoutInsert.ToString()))
                {
                    Txt_Timeout_Insert.Text = Statics.TimeoutInsert.ToString();
                }
                else
                {
                    Txt_Timeout_Insert.Text = faktoren.TimeoutInsert.ToString();
                }

                if (string.IsNullOrEmpty(faktoren.TimeoutShrink.ToString()))
                {
                    Txt_Timeout_Shrink.Text = Statics.TimeoutShrink.ToString();
                }
                else
                {
                    Txt_Timeout_Shrink.Text = faktoren.TimeoutShrink.ToString();
                }


                /* SQL BatchSize Values */
                if (string.IsNullOrEmpty(faktoren.TimeoutBatchSize.ToString()))
                {
                    Txt_Timeout_Batchsize.Text = Statics.TimeoutBatchSize.ToString();
                }
                else
                {
                    Txt_Timeout_Batchsize.Text = faktoren.TimeoutBatchSize.ToString();
                }

                if (string.IsNullOrEmpty(faktoren.BatchSizeValueDelete.ToString()))
                {
                    // Batch sizes are formatted with "N0" in de-DE, so the text has '.' group
                    // separators and no decimals. For example, 50000 is shown as "50.000".
                    Txt_Batchsize_Value_Delete.Text = Statics.BatchSizeValueDelete.ToString("N0", new CultureInfo("de-DE"));
                }
                else
                {
                    Txt_Batchsize_Value_Delete.Text = faktoren.BatchSizeValueDelete.ToString("N0", new CultureInfo("de-DE"));
                }

                if (string.IsNullOrEmpty(faktoren.BatchSizeValueInsert.ToString()))
                {
                    Txt_Batchsize_Value_Insert.Text = Statics.BatchSizeValueInsert.ToString("N0", new CultureInfo("de-DE"));
                }
                else
                {
                    Txt_Batchsize_Value_Insert.Text = faktoren.BatchSizeValueInsert.ToString("N0", new CultureInfo("de-DE"));
                }
                if (string.IsNullOrEmpty(faktoren.BatchSizeAktiviert.ToString()))
                {
                    chk_Batchsize.Checked = Statics.BatchSizeAktiviert;
                }
                else
                {

                    // With batching off, the profile's flag wins. The `Statics` default applies
                    // only in the branch above.
                    chk_Batchsize.Checked = faktoren.BatchSizeAktiviert;
                }


                #endregion

                /* Datenbank */

                IsDatabaseCube = faktoren.Chk_dbo_ACube_2024;


                // The client checkbox is always ticked on load, whatever the profile contains.
                Chk_Auto_Mandant.Checked = true;

                Chk_Auto_Debitoren.Checked = faktoren.Chk_Auto_Debitoren;
                Chk_Auto_Kreditoren.Checked = faktoren.Chk_Auto_Kreditoren;
                Chk_Auto_Sachkonten.Checked = faktoren.Chk_Auto_Sachkonten;
                Chk_Auto_Unterkonten.Checked = faktoren.Chk_Auto_Unterkonten;

                Chk_Lohn_Personalstamm.Checked = faktoren.Chk_Auto_Personal;

                /* Kostenstellen */

                Chk_Auto_Kost1.Checked = faktoren.Chk_Auto_Kost1;
                Chk_Auto_Kost2.Checked = faktoren.Chk_Auto_Kost2;

                // Controlling
                if (Statics.Datacube_Lizenz_Controlling)
                {
                    // This repeats the Controlling license check from the enabling phase, because
                    // here the checked state must also follow the license.
                    Chk_Kost1_Bewegungen.Enabled = true;
                    Chk_Kost2_Bewegungen.Enabled = true;

                    Chk_Kost1_Bewegungen.Checked = faktoren.Chk_Kost1_Bewegungen;
                    Chk_Kost2_Bewegungen.Checked = faktoren.Chk_Kost2_Bewegungen;
                }
                else
                {
                    // Without the Controlling license, both movement checkboxes are unchecked as
                    // well as disabled, which overrides the profile's values.
                    Chk_Kost1_Bewegungen.Enabled = false;
                    Chk_Kost1_Bewegungen.Checked = false;

                    Chk_Kost2_Bewegungen.Enabled = false;
                    Chk_Kost2_Bewegungen.Checked = false;
                }


                /* BilanzGuv */

                Chk_BilanzGuv.Checked = faktoren.Chk_BilanzGuv;
                // Balance sheet/P&L is always enabled, and its checked state comes straight from
                // the profile.
                Chk_BilanzGuv.Enabled = true;

                /* Lohn */
                Chk_Lohn_Dls.Checked = faktoren.Chk_Lohn_Dls;
                // The DLS payroll checkbox, set on the line above, is loaded whatever the payroll
                // license; only the five payroll items below depend on it.
                if (Statics.Datacube_Lizenz_Lohn)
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
                    // Without the payroll license, the five payroll items are disabled and
                    // unchecked even if the profile had them ticked.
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


                /* Weitere S/Zeiterfassung / K-Blatt / Salden */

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

                // When `Statics.TAA` is false, the firm checkbox is unchecked and hidden entirely,
                // not just disabled.
                if (Statics.TAA)
                {
                    Chk_Auto_Kanzlei.Checked = faktoren.Chk_Auto_Kanzlei;
                }
                else
                {
                    Chk_Auto_Kanzlei.Checked = false;
                    Chk_Auto_Kanzlei.Visible = false;
                }

                // Elster needs both `Statics.TAA` and the Elster license. This overrides the
                // enabling done earlier, which looked only at the license.
                if (Statics.TAA && Statics.Datacube_Lizenz_Elster)
                {
                    Chk_Tax_Elster.Enabled = true;
                    Chk_Tax_Elster.Checked = faktoren.Chk_Tax_Elster;
                }
                else
                {
                    Chk_Tax_Elster.Checked = false;
                    Chk_Tax_Elster.Enabled = false;
                }


                /* Auswahl Mandanten und Konten */
                Opt_Automatik_Mandanten_Alle.Checked = faktoren.Opt_Automatik_Mandanten_Alle;
                // Both option buttons are set separately from stored booleans. The profile's
                // values decide which one ends up selected.
                Opt_Automatik_Mandanten_Auswahl.Checked = faktoren.Opt_Automatik_Mandanten_Auswahl;

                /* Expansion */
                Cbx_Expandieren.SelectedIndex = faktoren.Cbx_Expandieren;

                /* Kostenaufteilung */
                Cbx_Kostaufteilung.SelectedIndex = faktoren.Cbx_Kostaufteilung;

                /* SQL-Aktualisierung */
                Ts_Cbx_Sql_Aktualisieren.SelectedIndex = faktoren.Cbx_Sql_Aktualisieren;

                /* aktive / passive Mandanten */
                Cbx_AktiveMandanten.SelectedIndex = faktoren.Cbx_AktiveMandanten;

                // Controlling
                if (ControllingTabBereit)
                {
                    // Only when the Controlling tab is ready is it rebound to the new `faktoren`.
                    // The backup and the last-load key are reset to null so neither carries over
                    // from the previous profile. The ignore-other-projects handler is re-run with
                    // the checkbox's current state.
                    RebindFaktoren(faktoren);
                    _andereProjekteBackup = null;
                    OnAndereProjekteIgnorierenChanged(chkAndereProjekteIgnorieren.Checked);
                    _controllingLastLoadKey = null;
                }


            }
        }

        /// <summary>
        /// Enables the run button only when a database, a database selection, usable credentials
        /// and a server are all present. If no database list has been read yet, it reads one at
        /// runtime. If the list is still empty after that, the button is disabled again.
        /// </summary>
        protected void Check_Action()
        {
            // Windows authentication is enough by itself. Otherwise both user and password must be
            // non-empty: for example, a user with an empty password and no Windows auth gives
            // false.
            bool condition = SqlWindowsAuth || (!string.IsNullOrEmpty(Ts_Sql_User.Text) && !string.IsNullOrEmpty(SqlUserPassword));

            // All four must hold: database, DORRINEX selection, credentials and server.
            if (!string.IsNullOrEmpty(Ts_Txt_SqlDB.Text) & cbx_AddDatenbank.SelectedItem != null & condition & !string.IsNullOrEmpty(Ts_Sql_Server.Text))
            {
                // The button is enabled here first and then disabled again below if reading the
                // database list yields nothing.
                Ts_Btn_Main_Run_Action.BackColor = Color.LightGreen;
                Ts_Btn_Main_Run_Action.Enabled = true;

                if (DatenbankListe.Count == 0)
                {
                    // The database list is read only when `DatenbankListe` is empty, so a list
                    // that is already loaded is not fetched again on each check.
                    SQL_Auslesen_Datenbanken_Runtime(true);
                    UiHelper.Aktualisieren();
                    if (DatenbankListe.Count == 0)
                    {
                        Ts_Btn_Main_Run_Action.Enabled = false;
                        Ts_Btn_Main_Run_Action.BackColor = Color.Empty;
                        // The "database or user missing" message appears only when
                        // `Sql_Helper.ServerVerbindungFehlgeschlagen` is false, so it does not
                        // follow a failed server connection.
                        if (!Sql_Helper.ServerVerbindungFehlgeschlagen)
                        {
                            MessageBox.Show("SQl-Datenbank oder Benutzer nicht vorhanden.", "Kritischer Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            else
            {
                Ts_Btn_Main_Run_Action.Enabled = false;
                Ts_Btn_Main_Run_Action.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Hands the form's checkboxes, option buttons, combo boxes and text boxes to a template
        /// configurator, which applies the template named by the selected item's text. Index 0
        /// stands for no template, so nothing is changed.
        /// </summary>
        protected void Vorlagen_SetControls()
        {
            if (cbx_Vorlage.SelectedIndex == 0)
                return;

            Factory.CreateTemplateConfigurator(new TemplateControls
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
                Cbx_Sql_Aktualisieren = Ts_Cbx_Sql_Aktualisieren,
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
            }).ApplyTemplate(cbx_Vorlage.SelectedItem.ToString());
        }

        /// <summary>
        /// The profile object is passed both as receiver and as argument to `Get_Profile_Dateien`.
        /// `_profilDateien` and the combo box are replaced only when the resulting list is not
        /// null; otherwise the previous list stays. Errors are shown and logged, not rethrown.
        /// </summary>
        protected void Get_Profildateien(Profile profile)
        {
            try
            {
                profile.Get_Profile_Dateien(profile);

                if (profile.ListProfilDateien != null)
                {
                    _profilDateien = profile.ListProfilDateien;
                    Fill_ProfilCombobox(_profilDateien);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler: " + ex.Message, "Get_Profildateien FormMain");
                ErrorLogger.Log("Fehler Get_Profildateien FormMain: ", ex, "Get_Profildateien", "FormMain.cs");
            }
        }


        /// <summary>
        /// Saves the current settings over the file named in `Ts_Main_Txt_Profil` in the
        /// application-data profile folder. Both the WK user and password must be non-empty; the
        /// single `&amp;` evaluates both checks.
        /// </summary>
        protected void Profil_Speichern()
        {
            if (!string.IsNullOrEmpty(txt_wk_user.Text) & !string.IsNullOrEmpty(txt_wk_password.Text))
            {
                // Profiles live under the roaming AppData folder in DORRINEX\DorrinexDataCube, which
                // is created on first save.
                string pfad_folder = System.IO.Path.Combine(@Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube");

                if (!Directory.Exists(pfad_folder))
                {
                    Directory.CreateDirectory(pfad_folder);
                }

                try
                {
                    MitUrspruenglicherBereichsauswahl(
           () =>
           {
               // `faktoren` is refilled from the controls inside
               // `MitUrspruenglicherBereichsauswahl` before it is serialized. Serializing first
               // would write the values of the last load instead of the current form.
               Action_FaktorenErmitteln(faktoren);
           });

                    // Default serializer options are used, giving compact output in which
                    // non-ASCII characters are escaped. This differs from the indented master file
                    // written in `Profil_Speichern_Unter`.
                    string settingsJson = JsonSerializer.Serialize(faktoren);

                    File.WriteAllText(System.IO.Path.Combine(pfad_folder, Ts_Main_Txt_Profil.Text), settingsJson);

                    // The file list is reloaded from a fresh `Profile`, so a newly created file
                    // appears in the combo box before it is selected by name.
                    Get_Profildateien(Factory.CreateProfile());
                    Btn_Profil_Delete.Enabled = false;
                    SyncProfilCombobox(Ts_Main_Txt_Profil.Text);

                    MessageBox.Show("Profil " + Ts_Main_Txt_Profil.Text + " gespeichert.", Ts_Main_Txt_Profil.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                    ErrorLogger.Log("Fehler: ", ex, "Profil_Speichern", "FormMain.cs");

                }

            }
            else
            {
                MessageBox.Show("Bitte erfassen sie einen WK-Benutzernamen und sein Passwort",
                    "Fehler beim Speichern des Profils", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Lets the user choose a target file. The chosen file name, without its folder, is
        /// recorded in the master file "DorrinexDataCube.json", which always lives in the
        /// application-data profile folder. The settings are then written to the full chosen path.
        /// Cancelling the dialog writes nothing.
        /// </summary>
        protected void Profil_Speichern_Unter()
        {
            if (!string.IsNullOrEmpty(txt_wk_user.Text) & !string.IsNullOrEmpty(txt_wk_password.Text))
            {

                try
                {
                    string pfad_folder = System.IO.Path.Combine(@Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube");

                    if (!Directory.Exists(pfad_folder))
                    {
                        Directory.CreateDirectory(pfad_folder);
                    }

                    // The dialog starts in the profile folder, with the current profile name as
                    // the suggested file name.
                    SaveFileDialog sfd = new SaveFileDialog()
                    {
                        Filter = "Konfigurationsdatei|*.json",
                        Title = "Konfiguration speichern",
                        CheckPathExists = true,
                        InitialDirectory = pfad_folder,
                        FileName = Ts_Main_Txt_Profil.Text
                    };

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        string saveFolder = sfd.FileName;

                        MasterJson masterfile = new MasterJson();

                        FileInfo FirstFile = new FileInfo(saveFolder);

                        // Only the name part is kept, so for a chosen path ending in "\kunde.json"
                        // the master file records "kunde.json".
                        masterfile.Master = FirstFile.Name;


                        string JsonMaster = JsonSerializer.Serialize(masterfile, new System.Text.Json.JsonSerializerOptions
                        {
                            WriteIndented = true,
                            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                        });

                        File.WriteAllText(System.IO.Path.Combine(pfad_folder, "DorrinexDataCube.json"), JsonMaster);

                        Ts_Main_Txt_Profil.Text = new FileInfo(saveFolder).Name;

                        MitUrspruenglicherBereichsauswahl(
                 () =>
                 {
                     Action_FaktorenErmitteln(faktoren);
                 });

                        string settingsJson = JsonSerializer.Serialize(faktoren);

                        // Unlike `Profil_Speichern`, the settings are written to the exact path
                        // from the dialog, which may lie outside the profile folder.
                        File.WriteAllText(saveFolder, settingsJson);

                        Get_Profildateien(Factory.CreateProfile());
                        SyncProfilCombobox(FirstFile.Name);
                        // The delete button's state is recalculated for the new name, whereas
                        // `Profil_Speichern` simply disables it.
                        Profil_DeleteButton_Aktualisieren(FirstFile.Name);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                    ErrorLogger.Log("Fehler: ", ex, "Profil_Speichern_Unter", "FormMain.cs");
                }
            }
            else
            {
                MessageBox.Show("Bitte erfassen sie einen WK-Benutzernamen und sein Passwort",
                    "Fehler beim Speichern des Profils", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Deletes the file in `ProfileDeletePath` and then switches to a fallback profile.
        /// `ProfileDelete` and `ProfileDeletePath` must already be set. A profile named
        /// "standard.json", compared case-insensitively by name or by the file part of the path, is
        /// refused and the button is disabled.
        /// </summary>
        protected void Profil_Delete()
        {
            try
            {
                if (ProfileDelete.Equals("standard.json", StringComparison.OrdinalIgnoreCase)
                    || Path.GetFileName(ProfileDeletePath).Equals("standard.json", StringComparison.OrdinalIgnoreCase))
                {
                    Btn_Profil_Delete.Enabled = false;
                    MessageBox.Show("Das Standard-Profil kann nicht gelöscht werden.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                File.Delete(ProfileDeletePath);
                // The fallback below clears ProfileDelete, so the name for the message is kept here.
                string geloeschtesProfil = ProfileDelete;


                // The list is reloaded after deletion, so the deleted file is no longer in
                // `_profilDateien` when the fallback is searched.
                Get_Profildateien(Factory.CreateProfile());

                // The fallback is "standard.json" if it is listed, otherwise the first remaining
                // profile. If the list is empty, no profile is loaded and only the confirmation
                // message follows.
                string fallbackProfil = FindeProfilPfad("standard.json");
                if (string.IsNullOrEmpty(fallbackProfil))
                {
                    fallbackProfil = _profilDateien.Count > 0 ? _profilDateien[0].Path_Profil : null;
                }

                if (!string.IsNullOrEmpty(fallbackProfil))
                {
                    // Order matters here: the fallback is loaded into a new `Faktoren`, its client
                    // list is read, the controls are filled, the combo box and delete button are
                    // synced to its file name, and then the dashboard is refreshed.
                    faktoren = new Faktoren(Profile.Profil_Change(faktoren, fallbackProfil));
                    Get_Mandantenliste_VonBis_Json(faktoren);
                    Set_Controls();

                    Ts_Main_Txt_Profil.Text = faktoren.ProfileFile;
                    SyncProfilCombobox(faktoren.ProfileFile);
                    Profil_DeleteButton_Aktualisieren(faktoren.ProfileFile);
                    dgv_WK_Mandanten_VonBis.ClearSelection();

                    SQL_NeuesDashboard();
                }

                MessageBox.Show("Profil " + geloeschtesProfil + " gelöscht.", "Profil löschen", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fehler Profil löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);

                ErrorLogger.Log("Fehler: ", ex, "Profil_Delete", "FormMain.cs");

            }

        }

        /// <summary>
        /// Searches `_profilDateien` in order for a profile whose name matches case-insensitively,
        /// and returns the first match's path, or null if none matches. Entries with a null name
        /// are skipped. The list must have been filled by `Get_Profildateien` first.
        /// </summary>
        protected string FindeProfilPfad(string profilName)
        {
            foreach (Profile profile in _profilDateien)
            {
                if (profile.Profilname?.Equals(profilName, StringComparison.OrdinalIgnoreCase) == true)
                {
                    return profile.Path_Profil;
                }
            }

            return null;
        }

    }
}
