/*
 * Handles start-up, reset and shutdown of the main window. FormMainLoad builds the optional
 * Controlling status-strip items, loads the profile into faktoren and fills the grids and combo
 * boxes from it. It then connects the WK factory and either wires up the Controlling tab or
 * removes it. Initialize_FormMain puts status labels, statistics and the run button back to their
 * starting state. FormMain_FormClosing refuses to close while a Controlling export runs; otherwise
 * it writes the current profile name to DorrinexDataCube.json under AppData and disconnects.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Text.Json;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using TelroVo.DataCube.WkSoftware;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Order matters here: dictToMain must exist before the database loop fills it, and
        /// faktoren must be loaded before the Mandant grid, the database connection and the
        /// Controlling block read it.
        /// </summary>
        protected void FormMainLoad()
        {
            dictToMain = new Dictionary<string, DbCfg>();

            _ctrlStopwatch = new Stopwatch();
            // ShowControllingRC decides whether any of the Controlling status-strip items below
            // are created and whether the Controlling tab is kept at the end.
            Statics.ShowControllingRC = LiesDataCubeSchalter("Controlling");
            _andereProjekteIgnorierenFreigeschaltet = LiesDataCubeSchalter("IgnoreOthers");
            if (Statics.ShowControllingRC)
            {
                _ctrlProgressBar = new ControllingProgressLabel
                {
                    Visible = false,
                    Spring = true,
                    Overflow = ToolStripItemOverflow.Never,
                    Margin = new Padding(6, 3, 8, 3),
                };
                {
                    // Puts the progress label in front of Ts_Status_Lbl_3; if that label is not in
                    // the strip, IndexOf returns -1 and the label is appended at the end.
                    int insertAt = statusStrip1.Items.IndexOf(Ts_Status_Lbl_3);
                    if (insertAt < 0) insertAt = statusStrip1.Items.Count;
                    statusStrip1.Items.Insert(insertAt, _ctrlProgressBar);
                }

                _ctrlStopwatchLabel = new ToolStripStatusLabel
                {
                    Alignment = ToolStripItemAlignment.Right,
                    Visible = false,
                    AutoSize = false,
                    Width = 70,
                    TextAlign = ContentAlignment.MiddleRight,
                    Margin = new Padding(0, 3, 0, 2),
                    ToolTipText = "Dauer des Controlling-Exports",
                };
                statusStrip1.Items.Add(_ctrlStopwatchLabel);

                // Speicher-Anzeige (Working Set von DataCube + alle Controlling-Worker)
                _ctrlMemLabel = new ToolStripStatusLabel
                {
                    Alignment = ToolStripItemAlignment.Right,
                    Visible = false,
                    AutoSize = false,
                    Width = 125,
                    TextAlign = ContentAlignment.MiddleRight,
                    Margin = new Padding(8, 3, 0, 2),
                    ToolTipText = "Arbeitsspeicher: DataCube + alle Controlling-Worker",
                };
                statusStrip1.Items.Add(_ctrlMemLabel);

                // Keeps the widths of labels 2 and 3 as they were before the new items and the
                // layout handler below change the strip.
                _ctrlLbl2Width = Ts_Status_Lbl_2.Width;
                _ctrlLbl3Width = Ts_Status_Lbl_3.Width;

                // Ticks every 500 ms. The elapsed-time label updates on every tick while the
                // stopwatch runs, and memory is read every 4th tick, so about every 2 seconds.
                _ctrlStopwatchTimer = new System.Windows.Forms.Timer { Interval = 500 };
                _ctrlStopwatchTimer.Tick += (s, e) =>
                {
                    if (_ctrlStopwatch.IsRunning)
                        _ctrlStopwatchLabel.Text = FormatElapsed(_ctrlStopwatch.Elapsed);

                    // Speicher nur bei jedem 4. Tick messen - der Wert
                    // ist hier nicht zeitkritisch.
                    if (++_ctrlMemScanTick >= 4)
                    {
                        // Resets the tick counter so the next memory reading comes four ticks
                        // later.
                        _ctrlMemScanTick = 0;
                        _ctrlMemLabel.Text = FormatMemory(GetControllingMemoryBytes());
                    }

                    // ausserhalb des Exports laeuft der Timer noch eine
                    // Nachlaufzeit weiter und wird dann gestoppt.
                    if (!_ctrlExportRunning && ++_ctrlMemNachlaufTicks > CtrlMemNachlaufTicksMax)
                        _ctrlStopwatchTimer.Stop();
                };

                // Realigns the Controlling items on every layout pass of the strip, such as a
                // resize, and once now for the initial state.
                statusStrip1.Layout += (s, e) => AlignControllingStatusStrip();
                AlignControllingStatusStrip();
            }

            Profile Profil = Factory.CreateProfile();
            factory_WK = Factory.CreateFactory_WK();

            statusStrip1.SizingGrip = false;
            // Shows the last-write date of datacube.exe in the startup folder.
            Ts_Status_Lbl_1.Text = "Stand: " + File.GetLastWriteTime(Path.Combine(Application.StartupPath, "datacube.exe".ToLower())).ToShortDateString();
            Ts_Status_Lbl_2.Text = String.Empty;
            Ts_Status_Lbl_3.Text = String.Empty;

            // The default is index 0 ("Nein") for this box and the next three, except the SQL
            // refresh mode, which starts on index 1 ("Update").
            Cbx_Kostaufteilung.Items.Add("Nein");
            Cbx_Kostaufteilung.Items.Add("Kost1");
            Cbx_Kostaufteilung.Items.Add("Kost2");
            Cbx_Kostaufteilung.SelectedIndex = 0;

            Cbx_Expandieren.Items.Add("Nein");
            Cbx_Expandieren.Items.Add("Ja");
            Cbx_Expandieren.SelectedIndex = 0;

            Ts_Cbx_Sql_Aktualisieren.Items.Add("Initial");
            Ts_Cbx_Sql_Aktualisieren.Items.Add("Update");
            Ts_Cbx_Sql_Aktualisieren.SelectedIndex = 1;

            Cbx_AktiveMandanten.Items.Add("Alle Mandanten");
            Cbx_AktiveMandanten.Items.Add("Nur aktive Mandanten");
            Cbx_AktiveMandanten.SelectedIndex = 0;

            Statistik_Clear();
            Get_Profildateien(Profil);
            // 1) faktoren + Oberflaeche basierend auf DorrinexDataCube.json
            faktoren = new Faktoren(Profil.Profil_Load(faktoren));
            {
                // Every configured database appears in the combo box, but the dictionary keeps
                // only the first DbCfg for each description, so a duplicate description maps to
                // the earlier entry.
                foreach (DbCfg d in Statics.List_MultiDb)
                {
                    cbx_AddDatenbank.Items.Add(d.Beschreibung);
                    if (!dictToMain.ContainsKey(d.Beschreibung))
                        dictToMain.Add(d.Beschreibung, d);
                }
            }

            Get_Mandantenliste_VonBis_Json(faktoren);

            this.Text = "DORRINEX DataCube - Management Studio";
            Ts_Main_Txt_Profil.Text = faktoren.ProfileFile;
            SyncProfilCombobox(faktoren.ProfileFile);
            Profil_DeleteButton_Aktualisieren(faktoren.ProfileFile);

            // An empty or null Mandant list after connecting is treated as a failed setup, which
            // is logged and shown unless running on Dok_Server. Set_Controls runs in either case.
            factory_WK.DatenbankVerbinden(this.faktoren, Statics.OverrideConnectionStringAkte);
            if ((factory_WK.List_Mandanten_Alle == null) || (factory_WK.List_Mandanten_Alle.Count == 0))
            {
                if (Statics.DataCubeEnvironment != DataCubeEnvironment.Dok_Server)
                {
                    ErrorLogger.Log("Das aconnect Setup von DORRINEX ist fehlerhaft durchgelaufen. Bitte erneut ausführen.");
                    MessageBox.Show("Das aconnect Setup von DORRINEX ist fehlerhaft durchgelaufen. Bitte erneut ausführen.", "DORRINEX DataCube", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            Set_Controls();

            // The blank entry at index 0 is preselected. "Elster" is added only in the developer
            // edition, so the entries after it sit one index later there.
            cbx_Vorlage.Items.Add("");
            cbx_Vorlage.Items.Add("Mustervorlage");
            cbx_Vorlage.Items.Add("Mandantenstamm Update");
            cbx_Vorlage.Items.Add("Kanzlei Update");
            cbx_Vorlage.Items.Add("Fibu-Abschluss");
            cbx_Vorlage.Items.Add("Lohn und Gehalt");
            cbx_Vorlage.Items.Add("Journal Entry Test");
            cbx_Vorlage.Items.Add("Controlling-Cockpit");
            if (Statics.IsDeveloperEdition)
                cbx_Vorlage.Items.Add("Elster");
            cbx_Vorlage.Items.Add("Sql-Express");
            cbx_Vorlage.Items.Add("Keine");
            cbx_Vorlage.SelectedIndex = 0;
            // When both flags are set, the developer edition wins for the title and colour.
            if (Statics.IsDeveloperEdition)
            {
                this.Text = "DORRINEX DataCube - Management Studio - DeveloperEdition";
                toolStripMain.ForeColor = Color.Blue;
            }
            else if (Statics.IsVorabstand)
            {
                this.Text = "DORRINEX DataCube - Management Studio - ReleaseCandidate";
                toolStripMain.ForeColor = Color.Red;
            }
            // If OrgId equals this fixed value, it is cleared to empty.
            if (faktoren.OrgId.Equals("1234-5678-9012-3456"))
                faktoren.OrgId = string.Empty;

            Check_Action();
            // SQL_BBS runs only when a SQL user name is entered or Windows authentication is
            // chosen.
            if ((String.IsNullOrEmpty(Ts_Sql_User.Text) == false) || (SqlWindowsAuth == true)) SQL_BBS();
            UiHelper.Aktualisieren();
            try
            {
                // The selection is cleared about 50 ms later. Invoke moves this back onto the UI
                // thread because the continuation runs on a pool thread. The try only covers
                // scheduling the task, not errors inside the continuation.
                _ = Task.Delay(50).ContinueWith(_ =>
                {
                    this.Invoke(new Action(() => dgv_WK_Mandanten_VonBis.ClearSelection()));
                });
            }
            catch (Exception)
            {
                // No-Op
            }

            // 2) Controlling nach dem Klassik-Muster - DataCube selbst nutzt nur
            //    die DorrinexDataCube.json, keine zweite Controlling-Datei.
            if (Statics.ShowControllingRC)
            {
                // Both fields point to one object, so changes made through the Controlling side
                // are seen through faktoren as well.
                _controllingFaktoren = faktoren; // dieselbe Instanz - Controls sind schon gefuellt

                EnsureLetzteWjsControls();
                _multiMandantControllingFilter = DetermineMultiMandant();
                BuildEffectiveApItems();
                // BuildEffectiveApItems setzt Work_ap neu - Oberflaeche nachziehen, damit
                // die Tabs Info/Laufzeit den (Mehr-)Mandanten-Zustand korrekt zeigen.
                LoadFromFaktoren();

                // "Andere Projekte ignorieren" haengt vom Mehr-Mandanten-Filter ab
                // und ist nur mit freigeschaltetem DataCube-Schalter sichtbar
                grpAndereProjekte.Visible = _andereProjekteIgnorierenFreigeschaltet;
                // Applies the checkbox's current state once, so dependent controls match it before
                // the user changes anything.
                OnAndereProjekteIgnorierenChanged(chkAndereProjekteIgnorieren.Checked);

                // The handler is attached only when the Controlling tab stays in place.
                Tc_Bereiche.Selecting += Tc_Bereiche_Selecting;
            }
            else
            {
                // Without Controlling, the tab is removed and disposed, so it cannot be shown or
                // selected.
                Tc_Bereiche.TabPages.Remove(TpBereichControlling);
                TpBereichControlling.Dispose();
            }
        }
        /// <summary>
        /// Resets the status and run controls without reloading the profile or reconnecting. new
        /// Color() is Color.Empty, which gives the button its default back colour again.
        /// </summary>
        protected void Initialize_FormMain()
        {
            Ts_Status_Lbl_1.Text = "Stand: " + File.GetLastWriteTime(Path.Combine(Application.StartupPath, "datacube.exe".ToLower())).ToShortDateString();
            Ts_Status_Lbl_2.Text = String.Empty;
            Ts_Status_Lbl_3.Text = String.Empty;
            Statistik_Clear();
            Ts_Sql_Server.Enabled = true;
            Ts_Btn_Main_Run_Action.Enabled = false;
            Ts_Btn_Main_Run_Action.BackColor = new Color();

            Check_Action();
            UiHelper.Aktualisieren();
            try
            {
                _ = Task.Delay(50).ContinueWith(_ =>
                {
                    this.Invoke(new Action(() => dgv_WK_Mandanten_VonBis.ClearSelection()));
                });
            }
            catch (Exception)
            {
                // No-Op
            }
        }
        protected void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Export laeuft noch - Schliessen verweigern bzw. nachfragen
            if (_ctrlExportRunning)
            {
                // While results are being saved, closing is simply refused and cancelling is not
                // offered.
                if (_ctrlSavePhase)
                {
                    MessageBox.Show(this,
                        "Der Controlling-Export speichert gerade. Bitte warten Sie, bis der Vorgang abgeschlossen ist.",
                        "DORRINEX", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }

                // No is the default button. With either answer the form stays open; Yes only
                // signals cancellation, so the user has to close again once the export has
                // stopped.
                if (MessageBox.Show(this,
                        "Der Controlling-Export läuft noch.\r\n\r\n" +
                        "Soll der Export abgebrochen werden? Bereits geschriebene Daten der noch laufenden Worker werden zurückgerollt - die SQL-DB bleibt unverändert.",
                        "DORRINEX", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Skips a missing token source, or one that is already cancelled, so the
                    // request and its status text happen only once.
                    if (_ctrlCts != null && !_ctrlCts.IsCancellationRequested)
                    {
                        _ctrlCts.Cancel();
                        SetControllingStatus("Abbruch angefordert...");
                    }
                }
                e.Cancel = true;
                return;
            }

            try
            {
                // File.WriteAllText does not create missing folders; a missing directory throws,
                // and the catch below shows and logs it. Closing still continues.
                var directoryName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube");
                var obj = new MasterJson { Master = Ts_Main_Txt_Profil.Text };
                string contentText = JsonSerializer.Serialize(obj);
                var contentPath = Path.Combine(directoryName, "DorrinexDataCube.json");
                File.WriteAllText(contentPath, contentText);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                ErrorLogger.Log("Fehler: ", ex);
            }

            try
            {
                // Disconnect errors are ignored so they cannot stop the window from closing.
                factory_WK.DatenbankTrennen();
            }
            catch
            {
                // No-Op
            }
        }

        /// <summary>
        /// Each entry is a "from;to" pair, for example "10000;19999", which becomes a row with
        /// 10000 and 19999. A non-numeric part makes Convert.ToInt64 throw, and a missing ';' makes
        /// the index [1] throw.
        /// </summary>
        protected void Get_Mandantenliste_VonBis_Json(Faktoren faktoren)
        {           
            dgv_WK_Mandanten_VonBis.Rows.Clear();
            foreach (String s in faktoren.ListMandant_VonBis)
            {
                String[] strZahlen = s.ToString().Split(';');
                dgv_WK_Mandanten_VonBis.Rows.Add(Convert.ToInt64(strZahlen[0]), Convert.ToInt64(strZahlen[1]));
            }
            // Rows are sorted by their start number, and typed input in both columns is limited to
            // 7 characters.
            dgv_WK_Mandanten_VonBis.Sort(dgv_WK_Mandanten_VonBis.Columns[0], ListSortDirection.Ascending);
            dgv_WK_Mandanten_VonBis.Columns[0].Width = 110;
            ((DataGridViewTextBoxColumn)dgv_WK_Mandanten_VonBis.Columns[0]).MaxInputLength = 7;
            dgv_WK_Mandanten_VonBis.Columns[1].Width = 110;
            ((DataGridViewTextBoxColumn)dgv_WK_Mandanten_VonBis.Columns[1]).MaxInputLength = 7;
            dgv_WK_Mandanten_VonBis.AllowUserToResizeRows = false;
            // Keeps the empty new-row line at the bottom so users can add ranges directly in the
            // grid.
            dgv_WK_Mandanten_VonBis.AllowUserToAddRows = true;
            dgv_WK_Mandanten_VonBis.RowsDefaultCellStyle.BackColor = Color.LightSteelBlue;
            dgv_WK_Mandanten_VonBis.AlternatingRowsDefaultCellStyle.BackColor = Color.White;

        }
    }
}
