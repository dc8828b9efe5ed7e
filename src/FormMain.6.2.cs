/*
 * Holds the main form's shared state: a parameter object, two retrieval factories, and the
 * controls that the other parts of the form read and write. The server, database and user boxes
 * are read together with SqlUserPassword to build SQL Server connection strings. The Chk_ boxes
 * select which retrievals run. The Lbl_Sql_ and Lbl_Kanzlei_ labels and Chart_Gesamt display
 * counts, which Statistik_Clear resets to zero.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.ServiceProcess;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;
using TelroVo.DataCube.SBS;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Parameter object. It starts as null here, so any code that reads it must run after it
        /// has been assigned.
        /// </summary>
        private Faktoren
        faktoren = null;
        /// <summary>
        /// Used by the non-SBS branch of Action_Einzelabrufe. That method calls it without a null
        /// check, so it must be set before the method runs.
        /// </summary>
        private Factory_WK
        factory_WK = null;
        /// <summary>
        /// Used by the SBS payroll branch of Action_Einzelabrufe. It must be set before use, just
        /// like factory_WK.
        /// </summary>
        private FactorySBS
        factorySBS = null;
        /// <summary>
        /// Disabled while Statistiken_Aufbereiten runs. That method re-enables it only when both
        /// analysis steps finish without an exception.
        /// </summary>
        internal GroupBox Grp_MsSQL;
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
        internal CheckBox Chk_Auto_Kost2;
        internal CheckBox Chk_Auto_Kost1;
        internal Label Lbl_Sql_Wirtschaftsjahre;
        internal Label Lbl_Sql_Personal;
        internal Label Lbl_Sql_Kost2_Stamm;
        internal Label Lbl_Sql_Kost1_Stamm;
        internal Label Lbl_Header_Mandanten;
        internal Label Lbl_Sql_Mandanten;
        internal Label Lbl_Sql_Sachkonten;
        internal Label Lbl_Sql_Unterkonten;
        internal Label Lbl_Sql_Debitoren;
        internal Label Lbl_Sql_Kreditoren;
        internal Label Lbl_Sql_Ssl;
        internal Label Lbl_Sql_Zkd;
        internal Label Lbl_Sql_Salden_Debitoren;
        internal Label Lbl_Sql_Buchungen_Debitoren;
        internal Label Lbl_Sql_Ausgezifferte_Debitoren;
        internal Label Lbl_Sql_OffenePosten_Debitoren;
        internal Label Lbl_Header_Gesamt;
        internal Label Lbl_Sql_ZeilenGesamt;
        /// <summary>
        /// Supplies the DataSource for the connection strings. A null Text becomes an empty string
        /// before it reaches the builder.
        /// </summary>
        internal TextBox Txt_Sql_Server;
        /// <summary>
        /// Ts_Status_Lbl_2 shows the statistics phase, Ts_Status_Lbl_3 a date range or nothing, and
        /// Ts_Status_Lbl_4 the name of the retrieval in progress.
        /// </summary>
        internal ToolStripStatusLabel Ts_Status_Lbl_2;
        internal ToolStripStatusLabel Ts_Status_Lbl_3;
        internal ToolStripStatusLabel Ts_Status_Lbl_4;
        internal Chart Chart_Gesamt;
        internal Label Lbl_Sql_Salden_Sachkonten;
        internal Label Lbl_Sql_Buchungen_Sachkonten;
        internal Label Lbl_Sql_Salden_Kreditoren;
        internal Label Lbl_Sql_Buchungen_Kreditoren;
        internal Label Lbl_Sql_Ausgezifferte_Kreditoren;
        internal Label Lbl_Sql_OffenePosten_Kreditoren;
        internal ToolStripTextBox Ts_Main_Txt_SqlDB;
        internal Label Lbl_Kanzlei_Leistungen;
        internal Label Lbl_Kanzlei_Mitarbeiter;
        internal Label Lbl_Kanzlei_Vorgaenge;
        internal Label Lbl_Kanzlei_Rechnungen;
        internal Label Lbl_Sql_Elster;
        internal Label Lbl_Kanzlei_RAB;
        /// <summary>
        /// Its text is passed to Count_TableRows_OrgIdName to test whether the lookup tables
        /// already hold rows for this value.
        /// </summary>
        internal ToolStripTextBox Ts_Wk_Txt_OrgIdName;
        internal CheckBox Chk_Lohn_Lohnarten;
        internal CheckBox Chk_Lohn_Krankenkassen;
        internal Label Lbl_Sql_Lohn_Bewegungen;
        internal Label Lbl_Sql_Lohn_Krankenkassen;
        internal Label Lbl_Sql_Lohn_Lohnarten;
        internal Label Lbl_Sql_Kost2_Plan;
        internal Label Lbl_Sql_Kost2_Bewegung;
        internal Label Lbl_Sql_Kost1_Plan;
        internal Label Lbl_Sql_Kost1_Bewegung;
        internal Label Lbl_Sql_BilanzGuv;
        internal CheckBox Chk_BilanzGuv;
        internal Label Lbl_Sql_Lohn_Konten;
        internal CheckBox Chk_Lohn_Lohnkonten;
        internal Label Lbl_Sql_Lohn_Lohnstatus;
        /// <summary>
        /// Held in a property rather than read from a control. It is paired with Ts_Sql_User.Text
        /// as the SQL login.
        /// </summary>
        private string SqlUserPassword { get; set; }
        private ToolStripTextBox Ts_Sql_User;
        internal CheckBox Chk_Kost2_Bewegungen;
        internal CheckBox Chk_Kost1_Bewegungen;
    }
}
