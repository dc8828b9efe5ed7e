using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// Settings shared by the whole program: environment, licence and edition flags, default
    /// paths, SQL timeouts and batch sizes, and the list of DORRINEX databases. The profile
    /// copies its timeouts, batch sizes and paths in here when it is loaded or a run starts, so
    /// later database calls use them.
    /// </summary>
    public static class Statics
    {
        #region Umgebung

        /// <summary>
        /// The installation the program runs in. Read once from the appSetting
        /// "DataCubeEnvironment" in datacube.exe.config; a missing or unknown value gives
        /// DataCubeEnvironment.Standard. Factory reads it on every call.
        /// </summary>
        public static DataCubeEnvironment DataCubeEnvironment { get; set; } = LiesDataCubeEnvironment();

        /// <summary>
        /// True for a run started from the window, false for an automatic run.
        /// </summary>
        public static bool ApplicationRunOnpremise { get; set; } = true;

        /// <summary>
        /// Set from DorrinexDebug.ini [DataCube] Controlling when the main window loads. Shows the
        /// Controlling area and enables the controlling export.
        /// </summary>
        public static bool ShowControllingRC { get; set; }

        /// <summary>
        /// Set once a connection to the SQL Server has been made in the connect dialog.
        /// </summary>
        public static bool SQL_Connection_Server { get; set; }

        /// <summary>
        /// AKTE connection string that replaces the one of the AKTE installation when it is not
        /// empty. Read once from the appSetting "OverrideConnectionStringAkte" in
        /// datacube.exe.config; without it the AKTE installation's own connection is used. Passed
        /// to Factory_WK.DatenbankVerbinden.
        /// </summary>
        public static string OverrideConnectionStringAkte { get; set; } = ConfigurationManager.AppSettings["OverrideConnectionStringAkte"];

        #endregion

        #region Lizenzen und Edition

        // All flags start false. Only the licence check of the source database turns them on.

        public static bool Datacube_Lizenz_BBS_Entry { get; set; }
        public static bool Datacube_Lizenz_Fibu { get; set; }
        public static bool Datacube_Lizenz_Lohn { get; set; }
        public static bool Datacube_Lizenz_Controlling { get; set; }
        public static bool Datacube_Lizenz_Elster { get; set; }
        public static bool Datacube_Lizenz_Kanzlei { get; set; }
        public static bool Datacube_Lizenz_Standardvorlage { get; set; }
        public static bool Datacube_Lizenz_Datenbankstatistik { get; set; }
        public static bool Datacube_Lizenz_JournalEntryTest { get; set; }
        public static bool Datacube_Lizenz_Bilanzanalyse { get; set; }
        public static bool Datacube_Lizenz_DigitalDashboard { get; set; }
        public static bool Datacube_Lizenz_Mandantenanalyse { get; set; }
        public static bool Datacube_Lizenz_Steuern { get; set; }

        /// <summary>
        /// Developer edition: title suffix "DeveloperEdition" and the Elster parts.
        /// </summary>
        public static bool IsDeveloperEdition { get; set; }

        /// <summary>
        /// Release candidate: title suffix "ReleaseCandidate".
        /// </summary>
        public static bool IsVorabstand { get; set; }

        /// <summary>
        /// Tax office installation. Without it the Kanzlei and Elster options are hidden.
        /// </summary>
        public static bool TAA { get; set; }

        /// <summary>
        /// Small and medium enterprise installation. Hides the firm-data options and is the default
        /// controlling variant.
        /// </summary>
        public static bool SME { get; set; }

        /// <summary>
        /// The source database has a Kanzlei licence.
        /// </summary>
        public static bool Has_Kanzlei { get; set; }

        #endregion

        #region Pfade

        /// <summary>
        /// Default DORRINEX data folder, used when the profile names none.
        /// </summary>
        public static string Path_Dorrinex_Data { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");

        /// <summary>
        /// Folder for the Power BI templates and files. The profile overwrites it.
        /// </summary>
        public static string Path_PowerBI_Data { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");

        /// <summary>
        /// Folder of the log files logfileDataCube_*.txt. The profile overwrites it.
        /// </summary>
        public static string Path_Logfile { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");

        /// <summary>
        /// Default paths of the DORRINEX installation, shown in the "Dorrinex default" group.
        /// Null while unknown; callers read them with ?.
        /// </summary>
        public static string _Dorrinex_serverpath { get; set; }
        public static string _Dorrinex_datapath { get; set; }
        public static string _Dorrinex_zmisdata { get; set; }

        #endregion

        #region Timeouts und Batchgrößen

        // Used when the profile holds no value. Timeouts are in seconds.

        public static int TimeoutConnect { get; set; } = 5;
        public static int TimeoutDelete { get; set; } = 600;
        public static int TimeoutInsert { get; set; } = 600;
        public static int TimeoutShrink { get; set; } = 3600;
        public static int TimeoutBatchSize { get; set; } = 600;

        /// <summary>
        /// Inserts and deletes run in batches of the sizes below.
        /// </summary>
        public static bool BatchSizeAktiviert { get; set; }

        public static long BatchSizeValueDelete { get; set; } = 50000;
        public static long BatchSizeValueInsert { get; set; } = 50000;

        #endregion

        #region Datenbanken

        /// <summary>
        /// DORRINEX databases to choose from. Get_Profile_Dateien replaces the list.
        /// </summary>
        public static List<DbCfg> List_MultiDb { get; set; } = new List<DbCfg>();

        /// <summary>
        /// ToMain sections of the DORRINEX configuration. Get_Profile_Dateien replaces the list.
        /// </summary>
        public static List<ToMain> List_ToMain { get; set; } = new List<ToMain>();

        /// <summary>
        /// More than one DORRINEX database is configured, so one must be chosen. With one database
        /// the choice is always "dbkanz".
        /// </summary>
        public static bool MultiDB => List_MultiDb != null && List_MultiDb.Count > 1;

        #endregion

        private static DataCubeEnvironment LiesDataCubeEnvironment()
        {
            string wert = ConfigurationManager.AppSettings["DataCubeEnvironment"];

            DataCubeEnvironment umgebung;
            if (!string.IsNullOrWhiteSpace(wert)
                && Enum.TryParse(wert.Trim(), true, out umgebung)
                && Enum.IsDefined(typeof(DataCubeEnvironment), umgebung))
            {
                return umgebung;
            }

            return DataCubeEnvironment.Standard;
        }
    }
}
