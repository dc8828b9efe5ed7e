/*
 * Part of the main window: it shows the controlling export's progress in the status strip and lets
 * the user cancel it. GetControllingMemoryBytes adds up the working set of this process and of the
 * separate worker processes. FormatMemory and FormatElapsed turn numbers into label text, and
 * StripWorkerMemory removes per-worker memory tags from status text. ProcessCmdKey catches Escape
 * and, after the user confirms, cancels _ctrlCts, except during the save phase.
 * AlignControllingStatusStrip keeps the strip's padding in line with the Grp_MsSQL group box. The
 * remaining fields hold profile and selection state and the designer controls.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.Versioning;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TelroVo.DataCube.Controlling.Applikation;
using TelroVo.DataCube.Controlling.Contracts;
using TelroVo.DataCube.Controlling.Contracts.Layouts;
using TelroVo.DataCube.Controlling.Export.Api;
using TelroVo.DataCube.Controlling.Export.Service;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Static, so the flag is shared by the whole process; only code in this assembly can set
        /// it, while other code can only read it.
        /// </summary>
        public static bool IsDorrinex { get; internal set; } = false;
        /// <summary>
        /// Step label of AktedatenInDataCube's per-client export. The status strip shows three
        /// labels, so this one is not placed on it.
        /// </summary>
        internal ToolStripStatusLabel Ts_Status_Lbl_4 = new ToolStripStatusLabel();
        /// <summary>
        /// When this label exists and is visible, SetControllingStatus writes status text here
        /// instead of Ts_Status_Lbl_3.
        /// </summary>
        private ControllingProgressLabel _ctrlProgressBar;
        private ToolStripStatusLabel _ctrlStopwatchLabel;
        private System.Windows.Forms.Timer _ctrlStopwatchTimer;
        private Stopwatch _ctrlStopwatch;
        private ToolStripStatusLabel _ctrlMemLabel;
        private int _ctrlMemNachlaufTicks;
        private const int CtrlMemNachlaufTicksMax = 1200;
        private const int CtrlMemScanJederNteTick = 4;
        private int _ctrlMemScanTick;
        private int _ctrlLbl2Width;
        private int _ctrlLbl3Width;
        private bool _laufSperreAktiv;
        /// <summary>
        /// ProcessCmdKey handles Escape only while this is true; in every other state the key goes
        /// to the base class.
        /// </summary>
        private bool _ctrlExportRunning;
        /// <summary>
        /// Volatile, so the read in ProcessCmdKey on the UI thread sees the latest write even if
        /// another thread sets the flag.
        /// </summary>
        private volatile bool _ctrlSavePhase;
        /// <summary>
        /// Re-entry guard: AlignControllingStatusStrip returns at once while it is set, so a nested
        /// call caused by the Padding change does nothing.
        /// </summary>
        private bool _aligningControllingStatusStrip;
        protected bool _isProfilComboboxFilling = false;
        protected bool _isDatenbankComboboxFilling = false;
        /// <summary>
        /// Passed to Process.GetProcessesByName, which matches the process name without the ".exe"
        /// extension.
        /// </summary>
        private const string ControllingWorkerProcessName = "Common.Business.Controlling.Export.Worker";

        /// <summary>
        /// FormMainLoad runs only after InitializeComponent, so the designer controls already exist
        /// when it starts.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            FormMainLoad();
        }

        /// <summary>
        /// Reads an integer from the "DataCube" section of DorrinexDebug.ini with default 0; a
        /// missing key gives false and any non-zero value gives true.
        /// </summary>
        internal static bool LiesDataCubeSchalter(string schluessel)
            => DorrinexIniAccess.GetKonfigurationsWert("DataCube", schluessel, 0, "DorrinexDebug.ini") != 0;

        /// <summary>
        /// Both conditions must hold; because &amp;&amp; short-circuits, the ini file is not read
        /// when ShowControllingRC is off.
        /// </summary>
        private static bool IsDataCubeAutoTest()
            => Statics.ShowControllingRC
               && LiesDataCubeSchalter("AutoTest");

        /// <summary>
        /// The hours come from TotalHours cast to int, so they do not wrap at 24; the minutes and
        /// seconds are components. For example, 25 h 3 min 7.8 s gives "25:03:07", because the
        /// fraction of a second is dropped.
        /// </summary>
        private static string FormatElapsed(TimeSpan t)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds);
        }

        /// <summary>
        /// Every failure is swallowed on its own, so the result may be a partial sum, or 0 if every
        /// read fails. Every process whose name matches is counted, including workers not started
        /// by this window.
        /// </summary>
        private static long GetControllingMemoryBytes()
        {
            long total = 0;
            try
            {
                using (Process p = Process.GetCurrentProcess())
                {
                    total += p.WorkingSet64;
                }
            }
            catch { }
            try
            {
                foreach (Process p in Process.GetProcessesByName(ControllingWorkerProcessName))
                {
                    try
                    {
                        total += p.WorkingSet64;
                    }
                    catch { }
                    finally
                    {
                        // Each Process object from GetProcessesByName is disposed in finally, even
                        // when reading WorkingSet64 throws.
                        p.Dispose();
                    }
                }
            }
            catch { }
            return total;
        }

        /// <summary>
        /// Integer division truncates, so 1,610,612,736 bytes gives "RAM: 1,536 MB" (separator per
        /// current culture), and anything below 1 MiB shows 0 MB.
        /// </summary>
        private static string FormatMemory(long bytes)
        {
            return string.Format("RAM: {0:N0} MB", bytes / (1024L * 1024L));
        }

        /// <summary>
        /// Removes every bracketed whole-number MB tag and the whitespace after it. For example,
        /// "Worker 3 [ 512 MB] läuft" becomes "Worker 3 läuft"; "[1.5 MB]" does not match and
        /// stays. Null or empty input is returned as it is.
        /// </summary>
        private static string StripWorkerMemory(string s)
        {
            if (string.IsNullOrEmpty(s))
                return s;
            return Regex.Replace(s, @"\[\s*\d+\s*MB\]\s*", "");
        }

        /// <summary>
        /// Returning true marks Escape as handled, so it never reaches the focused control while an
        /// export can still be cancelled. This happens even when the user answers No or the save
        /// phase blocks the request.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape && Statics.ShowControllingRC
                && _ctrlExportRunning
                && _ctrlCts != null && !_ctrlCts.IsCancellationRequested)
            {
                // During the save phase the request is refused with a beep and no dialog, so
                // cancellation cannot start there.
                if (_ctrlSavePhase)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return true;
                }
                // Button2 (No) is the default button, so pressing Enter at once does not cancel
                // the export.
                if (MessageBox.Show(this,
                    "Controlling-Export abbrechen?\r\n\r\n"
                    + "Bereits geschriebene Daten der noch laufenden Worker werden zurückgerollt - "
                    + "die SQL-DB bleibt unverändert.",
                    "DORRINEX", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The check is repeated because the modal dialog runs its own message loop,
                    // and the export can end or be cancelled while it is open.
                    if (_ctrlCts != null && !_ctrlCts.IsCancellationRequested)
                    {
                        _ctrlCts.Cancel();
                        SetControllingStatus("Abbruch angefordert...");
                    }
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SetControllingStatus(string text)
        {
            if (_ctrlProgressBar != null && _ctrlProgressBar.Visible)
                _ctrlProgressBar.Text = text;
            else
                Ts_Status_Lbl_3.Text = text;
        }

        /// <summary>
        /// Sets the strip's left and right padding so its labels line up with Grp_MsSQL's edges.
        /// For example, with ClientSize.Width 800, Left 12 and Width 776, right is 800-788=12,
        /// which is raised to the minimum 16, giving Padding(12, top, 16, bottom).
        /// </summary>
        private void AlignControllingStatusStrip()
        {
            if (_aligningControllingStatusStrip)
                return;
            // Returns without change while the controls are missing or have no width yet, as can
            // happen during construction.
            if (statusStrip1 == null || Grp_MsSQL == null)
                return;
            if (Grp_MsSQL.Width <= 0 || ClientSize.Width <= 0)
                return;
            _aligningControllingStatusStrip = true;
            try
            {
                int left = Grp_MsSQL.Left;
                int right = ClientSize.Width - (Grp_MsSQL.Left + Grp_MsSQL.Width);
                if (left < 0) left = 0;
                if (right < 16) right = 16;
                Padding p = statusStrip1.Padding;
                // Padding is set only when it changes, which avoids a layout pass on every call.
                if (p.Left != left || p.Right != right)
                    statusStrip1.Padding = new Padding(left, p.Top, right, p.Bottom);
            }
            finally
            {
                _aligningControllingStatusStrip = false;
            }
        }

        protected bool SqlSysadmin { get; set; }


        protected bool SqlWindowsAuth { get; set; }

        protected bool IsDatabaseCube { get; set; }

        protected string ProfileDelete { get; set; } = string.Empty;

        protected string ProfileDeletePath { get; set; } = string.Empty;




        private Color Color1 = Color.White;

        private Color Color2 = Color.Beige;

        /// <summary>
        /// Holds plain ints; duplicates are possible because a List does not reject them.
        /// </summary>
        private List<int> listMandantExport = new List<int>();

        private Dictionary<long, int> dictIntervallMandantAlle = new Dictionary<long, int>();

        private Dictionary<long, int> dictIntervallMandantExport = new Dictionary<long, int>();

        private Dictionary<string, DbCfg> dictToMain = new Dictionary<string, DbCfg>();

        protected List<Profile> _profilDateien = new List<Profile>();

        private string _controllingLastLoadKey;
        private Faktoren _controllingFaktoren;
        private bool _controllingLoading;

        private bool _multiMandantControllingFilter;

        private bool _andereProjekteIgnorierenFreigeschaltet;

        private Label _lblLetzteWjs;
        private NumericUpDown _nudLetzteWjs;
        private Label _lblLetztePlanjahre;
        private NumericUpDown _nudLetztePlanjahre;



        private IList<Tuple<string, bool>> _liveWjDisplays;
        private IList<Tuple<int, string>> _liveApData;
        private List<ApItem> _effectiveApItems;
        /// <summary>
        /// Keyed by the CheckBox instance, so each box can hold one pair of saved booleans.
        /// </summary>
        private Dictionary<CheckBox, Tuple<bool, bool>> _andereProjekteBackup;

        /// <summary>
        /// The control fields below are internal or protected rather than private, so other code in
        /// this assembly, or derived forms, can reach them directly.
        /// </summary>
        internal IContainer components;
        internal ToolStrip toolStripMain;
        internal ToolStripButton Ts_Main_Help;
        internal StatusStrip statusStrip1;
        internal ToolStripSeparator toolStripSeparator1;
        internal GroupBox Grp_WK;
        internal ToolStrip TStrip_SQL_Main;
        internal ToolStripStatusLabel Ts_Status_Lbl_1;
        internal ToolStripSeparator toolStripSeparator4;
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
        internal GroupBox groupBox15;
        internal Label label6;
        internal Label label17;
        internal Label label8;
        internal Label label7;
        internal Label label15;
        internal Label label14;
        internal Label label13;
        internal Label label27;
        internal ToolStripButton Ts_Btn_Main_Run_Action;
        internal Label label43;
        internal Label label26;
        internal Label label3;
        internal Label label35;
        internal GroupBox groupBox7;
        internal ToolStripButton Ts_Sql_Btn_Datencheck;
        internal ToolStripSeparator Ts_SQL_Fabric_separator;
        internal ToolStripButton Ts_Sql_Btn_Protokoll;
        internal ToolStripButton Ts_Sql_Server_Information;
        internal Label label53;
        internal Label label74;
        internal Label label47;
        internal Label label50;
        internal Label label80;
        internal Label label75;
        internal ToolStripLabel toolStripLabel1;
        internal ToolStripTextBox Ts_Main_Txt_Profil;
        internal ToolStripButton Ts_Sql_Btn_PowerBi;
        internal ToolStripButton Ts_Sql_Optionen;
        internal ToolStripSeparator toolStripSeparator8;
        internal CheckBox Chk_Auto_Kanzlei;
        internal GroupBox Grp_Kanzlei;
        internal Label label28;
        internal Label label44;
        internal Label label46;
        internal Label label85;
        internal Label label45;
        internal ToolStripSeparator toolStripSeparator15;
        internal Label label87;
        internal GroupBox groupBox3;
        internal DataGridView dgv_WK_Mandanten_VonBis;
        internal Button Btn_Wk_Mandantenauswahl;
        internal RadioButton Opt_Automatik_Mandanten_Alle;
        internal RadioButton Opt_Automatik_Mandanten_Auswahl;
        internal TextBox Txt_VorJahre_Ausgezifferte;
        internal TextBox Txt_BuKrSaldenliste;
        internal Label label36;
        internal TextBox Txt_AeltestesJahr_Fibu;
        internal TextBox Txt_VorJahre_Fibu;
        internal Label label91;
        internal Label label84;
        internal Label label82;
        internal ComboBox Cbx_AktiveMandanten;
        internal ComboBox Cbx_Kostaufteilung;
        internal Label label37;
        internal Label label83;
        internal ComboBox Cbx_Expandieren;
        internal CheckBox Chk_Lohn_Lohnbewegungen;
        internal CheckBox Chk_Lohn_Lohnarten;
        internal CheckBox Chk_Lohn_Krankenkassen;
        internal GroupBox groupBox4;
        internal Label label90;
        internal Label label92;
        internal Label label97;
        internal GroupBox groupBox1;
        internal GroupBox Grp_Lohnbewegungen;
        internal TextBox Txt_VorJahre_Lohn;
        internal TextBox Txt_JuengstesJahr_Lohn;
        internal Label label11;
        internal Label label5;
        internal Label label89;
        internal CheckBox Chk_BilanzGuv;
        internal GroupBox groupBox6;
        internal Label label94;
        internal CheckBox Chk_Lohn_Lohnkonten;
        internal ToolStripButton Ts_SQL_BBS;
        internal Label label96;
        internal CheckBox Chk_Lohn_Lohnstatus;
        protected ToolStripButton Ts_Sql_Connect;
        protected ToolStripSeparator Ts_Sql_Connect_separator;
        protected ToolStripSeparator toolStripSeparator17;
        protected ToolStripSeparator toolStripSeparator18;
        protected DataGridViewTextBoxColumn Von;
        protected DataGridViewTextBoxColumn Bis;
        protected GroupBox Grp_Pfadangaben;
        protected TextBox Txt_Profil_DataPath;
        protected Label label1;
        protected Button Btn_Dorrinex_DataPath;
        protected TextBox Txt_Profil_PowerBI_Ablage;
        protected Label lbl_PowerBiAblage;
        protected Button Btn_PowerBI_Ablage;
        protected TextBox Txt_Profil_Serverpath;
        protected Label label12;
        protected GroupBox groupBox2;
        protected TextBox Txt_DorrinexDefault_Datapath;
        protected Label label18;
        protected TextBox Txt_DorrinexDefault_Zmisdata;
        protected Label label20;
        protected GroupBox groupBox8;
        protected TextBox Txt_ToMain_Datapath;
        protected Label label22;
        protected TextBox Txt_ToMain_Zmisdata;
        protected Label label24;
        protected ToolStripSeparator toolStripSeparator3;
        protected ToolStripButton Ts_Btn_Main_KillApplication;
        internal CheckBox Chk_Kost2_Bewegungen;
        internal CheckBox Chk_Kost1_Bewegungen;
        internal CheckBox Chk_Tax_Elster;
        protected TextBox Txt_Profil_Logfile;
        protected Label label2;
        protected Button Btn_Logfile_Ablage;
        protected TextBox Txt_Timeout_Connect;
        protected Label label25;
        protected TextBox Txt_Timeout_Batchsize;
        protected Label label33;
        protected TextBox Txt_Timeout_Delete;
        protected Label label32;
        protected TextBox Txt_Batchsize_Value_Delete;
        protected Label label38;
        protected CheckBox chk_Batchsize;
        protected Label label34;
        protected Label label40;
        protected Label label39;
        protected Label label41;
        protected TextBox Txt_Timeout_Shrink;
        protected Label label42;
        protected TextBox Txt_Batchsize_Value_Insert;
        protected Label label48;
        protected Label label51;
        protected TextBox Txt_Timeout_Insert;
        protected Label label49;
        internal CheckBox Chk_Lohn_Dls;
        protected ToolStripButton Btn_Profil_Speichern;
        protected ToolStripButton Btn_Profil_SpeichernUnter;
        protected ToolStripButton Btn_Profil_Delete;
        protected ToolStripLabel toolStripLabel5;
        internal ToolStripButton Ts_Sql_Btn_Aktualisieren;
        protected ToolStripLabel toolStripLabel3;
        protected ToolStripComboBox Ts_Cbx_Sql_Aktualisieren;
        protected ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// A ToolStripComboBox inside the tool strip; the _isProfilComboboxFilling flag above
        /// belongs with it.
        /// </summary>
        protected ToolStripComboBox Ts_Cbx_Profile;
        protected ToolStripLabel toolStripLabel4;
        protected TabControl Tc_Bereiche;
        protected TabPage TpBereichMandanten;
        protected TabPage TpBereichFibu;
        protected TabPage TpBereichControlling;
        protected GroupBox grpVariante;
        protected RadioButton rdoSME;
        protected RadioButton rdoTAX;
        protected GroupBox grpKostkreise;
        protected CheckBox chkKost2;
        protected CheckBox chkKost1;
        protected GroupBox grpIps;
        protected CheckBox chkAlleIps;
        protected CheckedListBox clbIps;
        protected GroupBox grpPlanjahre;
        protected CheckBox chkAlleJahre;
        protected CheckedListBox clbPlanjahre;
        protected GroupBox grpAlternativplaene;
        protected CheckBox chkAlleAlternativplaene;
        protected CheckedListBox clbAlternativplaene;
        protected CheckBox chkAndereProjekteIgnorieren;
        protected GroupBox grpAndereProjekte;
        protected TabPage TpBereichLohn;
        protected TabPage TpBereichEinstellungen;
        protected TabPage TpBereichTimeouts;
        protected TabPage TpBereichSystem;
        protected GroupBox groupBox10;
        protected Label Ts_Wk_Lbl_DorrinexUser;
        protected GroupBox groupBox9;
        protected GroupBox groupBox5;
        protected TextBox txt_wk_password;
        protected TextBox txt_wk_user;
        protected Label Ts_Wk_Lbl_DorrinexPassword;
        /// <summary>
        /// A separate combo box for databases, which goes with the _isDatenbankComboboxFilling flag
        /// above.
        /// </summary>
        protected ComboBox cbx_AddDatenbank;
        protected TextBox txt_standort;
        protected Label Ts_Wk_Lbl_DorrinexDatenbank;
        protected Label Ts_Wk_Lbl_OrgIdName;
        protected ComboBox cbx_Vorlage;
        protected Label label10;
        internal CheckBox chk_fibu_datawarehouse;
        protected ToolStripLabel toolStripLabel2;
    }
}
