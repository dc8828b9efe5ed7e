/*
 * Builds a Faktoren settings object from the main form's controls and then runs the per-section
 * data pulls that use it. Action_FaktorenErmitteln reads text boxes, check boxes, combo boxes, the
 * multi-database list and the client range grid into the instance passed in. It also tries to
 * create the data folders and copies paths, timeouts and batch sizes into Statics so code without
 * the instance sees them. Action_Kanzlei and Action_Einmalig take such an instance and, when its
 * data folder exists and the matching flags are set, call one Factory_WK method per section in a
 * fixed sequence. Each call shows its section name in the status bar and clears the collection it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;

namespace TelroVo.DataCube
{
    public partial class FormMain
    {
        /// <summary>
        /// Form-wide instances; factory_WK is the one Factory_WK object through which every section
        /// pull in this class runs.
        /// </summary>
        private Faktoren faktoren = new Faktoren();
        private Factory_WK factory_WK = new Factory_WK();
        /// <summary>
        /// Holds the SQL password outside any text box; Action_FaktorenErmitteln reads it from
        /// here, so it must be set before that call.
        /// </summary>
        private string SqlUserPassword { get; set; }
        /// <summary>
        /// Copied unchanged into Faktoren.Chk_dbo_ACube_2024.
        /// </summary>
        private bool IsDatabaseCube { get; set; }
        /// <summary>
        /// Form controls whose current state Action_FaktorenErmitteln reads into Faktoren; they
        /// must be created before that method runs.
        /// </summary>
        internal CheckBox Chk_Auto_SslZkd;
        internal CheckBox Chk_Auto_Ausgez_Kreditoren;
        internal CheckBox Chk_Auto_Op_Kreditoren;
        internal CheckBox Chk_Auto_Ausgez_Debitoren;
        internal CheckBox Chk_Auto_Op_Debitoren;
        internal CheckBox Chk_Auto_Salden_Kreditoren;
        internal CheckBox Chk_Auto_Salden_Debitoren;
        internal CheckBox Chk_Auto_Salden_Sachkonten;
        internal CheckBox Chk_Auto_Kblatt_Kreditoren;
        internal CheckBox Chk_Auto_Kblatt_Debitoren;
        internal CheckBox Chk_Auto_Kblatt_Sachkonten;
        internal CheckBox Chk_Auto_Kreditoren;
        internal CheckBox Chk_Auto_Debitoren;
        internal CheckBox Chk_Auto_Unterkonten;
        internal CheckBox Chk_Auto_Sachkonten;
        internal CheckBox Chk_Auto_Mandant;
        internal CheckBox Chk_Lohn_Personalstamm;
        internal CheckBox Chk_Auto_Kost2;
        internal CheckBox Chk_Auto_Kost1;
        internal TextBox Txt_Sql_Server;
        internal ToolStripStatusLabel Ts_Status_Lbl_3;
        internal ToolStripStatusLabel Ts_Status_Lbl_4;
        internal ToolStripTextBox Ts_Wk_Txt_DorrinexUser;
        internal ToolStripTextBox Ts_Wk_Txt_DorrinexPassword;
        internal ToolStripTextBox Ts_Main_Txt_Profil;
        internal ToolStripTextBox Ts_Main_Txt_SqlDB;
        internal ToolStripComboBox Cbx_Sql_Aktualisieren;
        internal CheckBox Chk_Auto_Kanzlei;
        internal ToolStripTextBox Ts_Wk_Txt_OrgIdName;
        internal DataGridView dgv_WK_Mandanten_VonBis;
        internal RadioButton Opt_Automatik_Mandanten_Alle;
        internal RadioButton Opt_Automatik_Mandanten_Auswahl;
        internal TextBox Txt_VorJahre_Ausgezifferte;
        internal TextBox Txt_BuKrSaldenliste;
        internal TextBox Txt_AeltestesJahr_Fibu;
        internal TextBox Txt_VorJahre_Fibu;
        internal ComboBox Cbx_AktiveMandanten;
        internal ComboBox Cbx_Kostaufteilung;
        internal ComboBox Cbx_Expandieren;
        internal ToolStripComboBox Ts_Wk_Cbx_AddDatenbank;
        internal ToolStripLabel Ts_Wk_Lbl_OrgId;
        internal CheckBox Chk_Lohn_Lohnbewegungen;
        internal CheckBox Chk_Lohn_Lohnarten;
        internal CheckBox Chk_Lohn_Krankenkassen;
        internal TextBox Txt_VorJahre_Lohn;
        internal TextBox Txt_JuengstesJahr_Lohn;
        internal CheckBox Chk_BilanzGuv;
        internal CheckBox Chk_Lohn_Lohnkonten;
        internal CheckBox Chk_Lohn_Lohnstatus;
        private ToolStripTextBox Ts_Sql_User;
        private TextBox Txt_Profil_DataPath;
        private TextBox Txt_Profil_PowerBI_Ablage;
        private CheckBox chk_SBS_Lohn;
        private TextBox Txt_SBS_DataPath;
        internal CheckBox Chk_Kost2_Bewegungen;
        internal CheckBox Chk_Kost1_Bewegungen;
        internal CheckBox Chk_Tax_Elster;
        private TextBox Txt_Profil_Logfile;
        private TextBox Txt_Timeout_Connect;
        private TextBox Txt_Timeout_Batchsize;
        private TextBox Txt_Timeout_Delete;
        private TextBox Txt_Batchsize_Value_Delete;
        private CheckBox chk_Batchsize;
        private TextBox Txt_Timeout_Shrink;
        private TextBox Txt_Batchsize_Value_Insert;
        private TextBox Txt_Timeout_Insert;
        internal CheckBox Chk_Lohn_Dls;
        /// <summary>
        /// Fills and returns the same Faktoren instance it receives. Fields not assigned below keep
        /// whatever the instance already held.
        /// </summary>
        private Faktoren Action_FaktorenErmitteln(Faktoren faktoren)
        {
            // Credentials are stored only in their Profile.Base64Encode form, both here and for
            // the SQL values further down.
            faktoren.DorrinexPassword = Profile.Base64Encode(Ts_Wk_Txt_DorrinexPassword.Text);
            faktoren.DorrinexUser = Profile.Base64Encode(Ts_Wk_Txt_DorrinexUser.Text);
            // This only ever sets the flag to true, so a single-entry list leaves any earlier
            // value on a reused instance in place.
            if (Statics.List_MultiDb.Count > 1)
                faktoren.DorrinexDB_MultiDB = true;
            foreach (var itemCfg in Statics.List_MultiDb)
            {
                // Equals compares the string description with the selected object; when nothing is
                // selected, SelectedItem is null, no entry matches and the DorrinexDB_* fields keep
                // their previous values.
                if (itemCfg.Beschreibung.Equals(Ts_Wk_Cbx_AddDatenbank.SelectedItem))
                {
                    // Copies all eight settings of the matching entry. The break means that with
                    // duplicate descriptions the first entry in the list wins.
                    faktoren.DorrinexDB_Beschreibung = itemCfg.Beschreibung;
                    faktoren.DorrinexDB_LfdNummer = itemCfg.LfdNummer;
                    faktoren.DorrinexDB_Ordner = itemCfg.Ordner;
                    faktoren.DorrinexDB_ToMainSection = itemCfg.ToMainSection;
                    faktoren.DorrinexDB_Server = itemCfg.Server;
                    faktoren.DorrinexDB_ServerPath = itemCfg.ServerPath;
                    faktoren.DorrinexDB_DataPath = itemCfg.DataPath;
                    faktoren.DorrinexDB_AccessPath = itemCfg.AccessPath;
                    break;
                }
            }

            // Path.Combine with one argument returns it as is. An empty box falls back to
            // Statics.Path_Dorrinex_Data.
            faktoren.Path_DorrinexData = Path.Combine(Txt_Profil_DataPath.Text);
            if (string.IsNullOrEmpty(faktoren.Path_DorrinexData))
                faktoren.Path_DorrinexData = Statics.Path_Dorrinex_Data.ToString();

            // Any exception from the existence check or the creation is discarded. A folder that
            // still does not exist makes Action_Kanzlei and Action_Einmalig skip all their work,
            // because both test Directory.Exists first.
            try
            {
                if (!Directory.Exists(faktoren.Path_DorrinexData))
                    Directory.CreateDirectory(faktoren.Path_DorrinexData);
            }
            catch (Exception)
            {
            }

            // A non-empty box also overwrites Statics.Path_PowerBI_Data, so a later call with an
            // empty box reuses the last path entered.
            if (!string.IsNullOrEmpty(Txt_Profil_PowerBI_Ablage.Text))
            {
                Statics.Path_PowerBI_Data = Txt_Profil_PowerBI_Ablage.Text.ToString();
                faktoren.Path_PowerBI_Data = Statics.Path_PowerBI_Data.ToString();
            }
            else
            {
                faktoren.Path_PowerBI_Data = Statics.Path_PowerBI_Data.ToString();
            }

            // As with the data folder, a failed creation is discarded here and execution
            // continues.
            try
            {
                if (!Directory.Exists(faktoren.Path_PowerBI_Data))
                    Directory.CreateDirectory(faktoren.Path_PowerBI_Data);
            }
            catch (Exception)
            {
            }

            // Like the Power BI path, an entered log path is also stored in Statics. An empty box
            // makes the log path the Power BI folder.
            if (!string.IsNullOrEmpty(Txt_Profil_Logfile.Text))
            {
                Statics.Path_Logfile = Txt_Profil_Logfile.Text.ToString();
                faktoren.Path_Logfile = Statics.Path_Logfile.ToString();
            }
            else
            {
                faktoren.Path_Logfile = Statics.Path_PowerBI_Data.ToString();
            }
            
            faktoren.OrgId = Ts_Wk_Lbl_OrgId.Text;
            faktoren.OrgIdName = Ts_Wk_Txt_OrgIdName.Text;
            faktoren.SqlDbo = Profile.Base64Encode(Ts_Main_Txt_SqlDB.Text);
            // Reads the property rather than a control, so an unset password is passed to
            // Base64Encode as null.
            faktoren.SqlPassword = Profile.Base64Encode(SqlUserPassword);
            faktoren.SqlServer = Profile.Base64Encode(Txt_Sql_Server.Text);
            faktoren.SqlUser = Profile.Base64Encode(Ts_Sql_User.Text);
            // Convert.ToInt32 throws FormatException for empty or non-numeric text. There is no
            // catch here, so the caller receives the exception and the instance stays partly
            // filled.
            faktoren.AnzahlVorjahre = Convert.ToInt32(Txt_VorJahre_Fibu.Text);
            faktoren.AnzahlVorjahre_Ausgezifferte = Convert.ToInt32(Txt_VorJahre_Ausgezifferte.Text);
            faktoren.ProfileFile = Ts_Main_Txt_Profil.Text;
            faktoren.Chk_dbo_ACube_2024 = IsDatabaseCube;
            faktoren.AlterWjMax = Convert.ToInt32(Txt_AeltestesJahr_Fibu.Text);
            faktoren.BuKrSaldenliste = Convert.ToInt32(Txt_BuKrSaldenliste.Text);
            faktoren.Lohn_AnzahlVorjahre = Convert.ToInt32(Txt_VorJahre_Lohn.Text);
            faktoren.Lohn_JuengstesJahr = Convert.ToInt32(Txt_JuengstesJahr_Lohn.Text);
            // The list is replaced, not appended to, so entries from an earlier call are dropped.
            faktoren.ListMandant_VonBis = new List<string>();
            // The last grid row is never read; with the grid's default new-row line this is the
            // blank entry row. Rows with either cell empty are skipped.
            for (int i = 0; i < dgv_WK_Mandanten_VonBis.RowCount - 1; i++)
            {
                if (dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value != null &
                    dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value != null)
                {
                    // Stores each range as "from;to". For example, cells 10000 and 19999 become
                    // "10000;19999". Cell values are objects and are turned into text by the
                    // concatenation.
                    faktoren.ListMandant_VonBis.Add(dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value + ";" +
                                                    dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value);
                }
            }
            faktoren.Chk_Auto_Mandant = Convert.ToBoolean(Chk_Auto_Mandant.Checked);
            // Always true at this point, so the Fibu check below runs on every call.
            faktoren.Projekt_ZMIS = true;
            faktoren.Chk_Auto_Debitoren = Convert.ToBoolean(Chk_Auto_Debitoren.Checked);
            faktoren.Chk_Auto_Kreditoren = Convert.ToBoolean(Chk_Auto_Kreditoren.Checked);
            faktoren.Chk_Auto_Sachkonten = Convert.ToBoolean(Chk_Auto_Sachkonten.Checked);
            faktoren.Chk_Auto_Unterkonten = Convert.ToBoolean(Chk_Auto_Unterkonten.Checked);
            faktoren.Chk_Auto_Kost1 = Convert.ToBoolean(Chk_Auto_Kost1.Checked);
            // Projekt_Controlling is only ever set to true, by either cost-centre flag, and never
            // reset here.
            if (faktoren.Chk_Auto_Kost1)
                faktoren.Projekt_Controlling = true;
            faktoren.Chk_Kost1_Bewegungen = Convert.ToBoolean(Chk_Kost1_Bewegungen.Checked);

            faktoren.Chk_Auto_Kost2 = Convert.ToBoolean(Chk_Auto_Kost2.Checked);
            if (faktoren.Chk_Auto_Kost2)
                faktoren.Projekt_Controlling = true;
            faktoren.Chk_Kost2_Bewegungen = Convert.ToBoolean(Chk_Kost2_Bewegungen.Checked);

            faktoren.Chk_BilanzGuv = Convert.ToBoolean(Chk_BilanzGuv.Checked);
            // The personnel flag is taken from the Lohn_Personalstamm check box.
            faktoren.Chk_Auto_Personal = Convert.ToBoolean(Chk_Lohn_Personalstamm.Checked);
            faktoren.Chk_Lohn_Krankenkassen = Convert.ToBoolean(Chk_Lohn_Krankenkassen.Checked);
            faktoren.Chk_Lohn_Lohnarten = Convert.ToBoolean(Chk_Lohn_Lohnarten.Checked);
            faktoren.Chk_Lohn_Lohnbewegung = Convert.ToBoolean(Chk_Lohn_Lohnbewegungen.Checked);
            faktoren.Chk_Lohn_Lohnkonten = Convert.ToBoolean(Chk_Lohn_Lohnkonten.Checked);
            faktoren.Chk_Lohn_LohnStatus = Convert.ToBoolean(Chk_Lohn_Lohnstatus.Checked);
            faktoren.Chk_Lohn_Dls = Convert.ToBoolean(Chk_Lohn_Dls.Checked);

            faktoren.Chk_Auto_SslZkd = Convert.ToBoolean(Chk_Auto_SslZkd.Checked);

            faktoren.Chk_Auto_Kblatt_Debitoren = Convert.ToBoolean(Chk_Auto_Kblatt_Debitoren.Checked);
            faktoren.Chk_Auto_Kblatt_Kreditoren = Convert.ToBoolean(Chk_Auto_Kblatt_Kreditoren.Checked);
            faktoren.Chk_Auto_Kblatt_Sachkonten = Convert.ToBoolean(Chk_Auto_Kblatt_Sachkonten.Checked);

            faktoren.Chk_Auto_Salden_Debitoren = Convert.ToBoolean(Chk_Auto_Salden_Debitoren.Checked);
            faktoren.Chk_Auto_Salden_Kreditoren = Convert.ToBoolean(Chk_Auto_Salden_Kreditoren.Checked);
            faktoren.Chk_Auto_Salden_Sachkonten = Convert.ToBoolean(Chk_Auto_Salden_Sachkonten.Checked);

            faktoren.Chk_Auto_Op_Debitoren = Convert.ToBoolean(Chk_Auto_Op_Debitoren.Checked);
            faktoren.Chk_Auto_Op_Kreditoren = Convert.ToBoolean(Chk_Auto_Op_Kreditoren.Checked);

            faktoren.Chk_Auto_Ausgez_Debitoren = Convert.ToBoolean(Chk_Auto_Ausgez_Debitoren.Checked);
            faktoren.Chk_Auto_Ausgez_Kreditoren = Convert.ToBoolean(Chk_Auto_Ausgez_Kreditoren.Checked);

            faktoren.Chk_Auto_Kanzlei = Convert.ToBoolean(Chk_Auto_Kanzlei.Checked);
            faktoren.Chk_Tax_Elster = Convert.ToBoolean(Chk_Tax_Elster.Checked);

            // The SBS payroll flag and path are copied unchecked; an empty path box gives an empty
            // string.
            faktoren.Chk_SBS_Lohn = chk_SBS_Lohn.Checked;
            faktoren.Path_SbsLohn_Data = Txt_SBS_DataPath.Text;

            if (faktoren.Projekt_ZMIS)
            {
                // Projekt_Fibu becomes true if any one of these seventeen flags is set; the
                // non-short-circuit | still evaluates all of them. It is never set back to false
                // here.
                if ((faktoren.Chk_Auto_Debitoren | faktoren.Chk_Auto_Kreditoren | faktoren.Chk_Auto_Sachkonten |
                     faktoren.Chk_Auto_Unterkonten |
                     faktoren.Chk_Auto_Kblatt_Debitoren | faktoren.Chk_Auto_Kblatt_Kreditoren |
                     faktoren.Chk_Auto_Kblatt_Sachkonten |
                     faktoren.Chk_Auto_Salden_Debitoren | faktoren.Chk_Auto_Salden_Kreditoren |
                     faktoren.Chk_Auto_Salden_Sachkonten |
                     faktoren.Chk_Auto_Op_Debitoren | faktoren.Chk_Auto_Op_Kreditoren | faktoren.Chk_Auto_Ausgez_Debitoren |
                     faktoren.Chk_Auto_Ausgez_Kreditoren | faktoren.Chk_BilanzGuv
                     | faktoren.Chk_Auto_Kost1 | faktoren.Chk_Auto_Kost2) == true)
                    faktoren.Projekt_Fibu = true;
            }


            // SelectedIndex is -1 when nothing is chosen, and that value is stored as is.
            faktoren.Cbx_Expandieren = Cbx_Expandieren.SelectedIndex;
            faktoren.Cbx_Kostaufteilung = Cbx_Kostaufteilung.SelectedIndex;
            faktoren.Cbx_Sql_Aktualisieren = Cbx_Sql_Aktualisieren.SelectedIndex;
            faktoren.Cbx_AktiveMandanten = Cbx_AktiveMandanten.SelectedIndex;
            faktoren.Opt_Automatik_Mandanten_Alle = Opt_Automatik_Mandanten_Alle.Checked;
            faktoren.Opt_Automatik_Mandanten_Auswahl = Opt_Automatik_Mandanten_Auswahl.Checked;

            // Dots are removed first so thousands separators parse. For example, "1.000" becomes
            // "1000" and gives 1000. Any other non-digit text throws FormatException.
            faktoren.TimeoutBatchSize = Convert.ToInt32(Txt_Timeout_Batchsize.Text.Replace(".", string.Empty));
            faktoren.TimeoutConnect = Convert.ToInt32(Txt_Timeout_Connect.Text.Replace(".", string.Empty));
            faktoren.TimeoutDelete = Convert.ToInt32(Txt_Timeout_Delete.Text.Replace(".", string.Empty));
            faktoren.TimeoutInsert = Convert.ToInt32(Txt_Timeout_Insert.Text.Replace(".", string.Empty));
            faktoren.TimeoutShrink = Convert.ToInt32(Txt_Timeout_Shrink.Text.Replace(".", string.Empty));
            faktoren.BatchSizeAktiviert = chk_Batchsize.Checked;
            // Batch sizes are parsed as Int64, so values above the Int32 range are accepted.
            faktoren.BatchSizeValueDelete = Convert.ToInt64(Txt_Batchsize_Value_Delete.Text.Replace(".", string.Empty));
            faktoren.BatchSizeValueInsert = Convert.ToInt64(Txt_Batchsize_Value_Insert.Text.Replace(".", string.Empty));

            // Mirrors the timeouts and batch settings into Statics, where code that does not
            // receive this instance reads them.
            Statics.TimeoutBatchSize = faktoren.TimeoutBatchSize;
            Statics.TimeoutConnect = faktoren.TimeoutConnect;
            Statics.TimeoutDelete = faktoren.TimeoutDelete;
            Statics.TimeoutInsert = faktoren.TimeoutInsert;
            Statics.TimeoutShrink = faktoren.TimeoutShrink;

            Statics.BatchSizeAktiviert = faktoren.BatchSizeAktiviert;
            Statics.BatchSizeValueDelete = faktoren.BatchSizeValueDelete;
            Statics.BatchSizeValueInsert = faktoren.BatchSizeValueInsert;

            // The returned object is the argument itself, not a copy.
            return faktoren;
        }

        /// <summary>
        /// Needs a Faktoren whose Path_DorrinexData and flags are filled, as done by
        /// Action_FaktorenErmitteln. Each section pull is gated by Chk_Auto_Kanzlei and runs in the
        /// order shown.
        /// </summary>
        private void Action_Kanzlei(Faktoren faktoren)
        {
         
            Ts_Status_Lbl_3.Text = string.Empty;
            // DoEvents lets the cleared label repaint before the synchronous pulls block the UI
            // thread.
            Application.DoEvents();
            if (Directory.Exists(faktoren.Path_DorrinexData))
            {
                if (faktoren.Chk_Auto_Kanzlei)
                {
                    Ts_Status_Lbl_4.Text = "Mitarbeiter";
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    // Only the side effect of the factory call is kept. The returned collection,
                    // if not null, is emptied at once.
                    factory_WK.Get_Kanzlei_Mitarbeiter(faktoren)?.Clear();
                }

                if (faktoren.Chk_Auto_Kanzlei)
                {
                    Ts_Status_Lbl_4.Text = "Leistungen";
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Kanzlei_Leistungen(faktoren)?.Clear();
                }

                if (faktoren.Chk_Auto_Kanzlei)
                {
                    Ts_Status_Lbl_4.Text = "RAB";
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Kanzlei_Rab(faktoren)?.Clear();
                }
                

                if (faktoren.Chk_Auto_Kanzlei)
                {
                    Ts_Status_Lbl_4.Text = "Rechnungspositionen";
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Kanzlei_Rechnungspositionen(faktoren)?.Clear();
                }

                if (faktoren.Chk_Auto_Kanzlei)
                {
                    Ts_Status_Lbl_4.Text = "Vorgänge";
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Kanzlei_Vorgaenge(faktoren)?.Clear();

                }
                
                // The Elster pull runs only in the developer edition and only when its own flag is
                // set, independent of Chk_Auto_Kanzlei.
                if (Statics.IsDeveloperEdition &&
                    faktoren.Chk_Tax_Elster)
                { 
                    Ts_Status_Lbl_4.Text = "Elster";
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Tax_Elster(faktoren)?.Clear();
                
                }
            }
            
                 // Resets the cursor after the folder check, whether or not any pull ran.
                 this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs the two free-field pulls, each gated by Chk_Auto_Kanzlei, and shows the
        /// organisation name in the first status label. Nothing runs when the data folder is
        /// missing.
        /// </summary>
        private void Action_Einmalig(Faktoren faktoren)
        {
            Ts_Status_Lbl_3.Text = string.Empty;
            Application.DoEvents();
            if (Directory.Exists(faktoren.Path_DorrinexData))
            {
                if (faktoren.Chk_Auto_Kanzlei)
                {
                    Ts_Status_Lbl_3.Text = faktoren.OrgIdName;
                    Ts_Status_Lbl_4.Text = "Freie Felder";
                    this.Cursor = Cursors.WaitCursor;
                    // DoEvents lets the status text and wait cursor appear before the blocking
                    // pull starts.
                    Application.DoEvents();
                    factory_WK.Get_FreieFelderStamm(faktoren)?.Clear();
                }

                if (faktoren.Chk_Auto_Kanzlei)
                {
                    Ts_Status_Lbl_3.Text = faktoren.OrgIdName;
                    Ts_Status_Lbl_4.Text = "Freie Felder Mandant";
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    // As with the other pulls, a non-null returned collection is cleared
                    // immediately after the call.
                    factory_WK.Get_FreieFelderMandant(faktoren)?.Clear();
                }
            }
        }
    }
}
