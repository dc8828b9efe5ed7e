using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// Writes errors and run steps to the daily log file logfileDataCube_yyyy-MM-dd.txt in
    /// Statics.Path_Logfile. FormProtokoll reads these files back, so each entry starts with a
    /// line of the form "yyyy-MM-dd HH:mm:ss: [Datei.Member (Zeile n)] Meldung"; further lines,
    /// such as the stack trace, follow without a time stamp.
    /// </summary>
    public static class ErrorLogger
    {
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// Full path of the log file entries are written to now.
        /// </summary>
        public static string LogFile
        {
            get
            {
                return Path.Combine(Statics.Path_Logfile ?? string.Empty,
                    "logfileDataCube_" + DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ".txt");
            }
        }

        /// <summary>
        /// Appends one entry. Method, file and line are filled in by the compiler unless the caller
        /// passes them. The exception message is added to the message, its stack trace follows on
        /// the next lines. A failure to write is swallowed, so logging inside a catch block can
        /// never throw a second error.
        /// </summary>
        public static void Log(string message, Exception ex = null,
            [CallerMemberName] string methode = "",
            [CallerFilePath] string datei = "",
            [CallerLineNumber] int zeile = 0)
        {
            StringBuilder eintrag = new StringBuilder();
            eintrag.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            eintrag.Append(": [");
            eintrag.Append(DateiName(datei));
            eintrag.Append('.');
            eintrag.Append(string.IsNullOrEmpty(methode) ? "-" : methode);
            eintrag.Append(" (Zeile ");
            eintrag.Append(zeile.ToString(CultureInfo.InvariantCulture));
            eintrag.Append(")] ");
            eintrag.Append(message);

            if (ex != null)
            {
                eintrag.Append(ex.Message);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    eintrag.Append(Environment.NewLine);
                    eintrag.Append(ex.StackTrace);
                }
            }

            eintrag.Append(Environment.NewLine);

            lock (SyncRoot)
            {
                try
                {
                    string logFile = LogFile;
                    string ordner = Path.GetDirectoryName(logFile);
                    if (!string.IsNullOrEmpty(ordner) && !Directory.Exists(ordner))
                    {
                        Directory.CreateDirectory(ordner);
                    }

                    File.AppendAllText(logFile, eintrag.ToString(), new UTF8Encoding(false));
                }
                catch
                {
                    // No-Op
                }
            }
        }

        /// <summary>
        /// File name without folders. Windows and Unix separators are both cut, because the
        /// compiler's path may come from either system.
        /// </summary>
        private static string DateiName(string datei)
        {
            if (string.IsNullOrEmpty(datei))
            {
                return "-";
            }

            int trenner = Math.Max(datei.LastIndexOf('\\'), datei.LastIndexOf('/'));
            return trenner >= 0 ? datei.Substring(trenner + 1) : datei;
        }
    }
}
