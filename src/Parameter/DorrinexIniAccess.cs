using System;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// Reads switches from DORRINEX ini files such as DorrinexDebug.ini. The file is looked for
    /// in the program folder first and then in the DORRINEX installation folder
    /// (HKLM\SOFTWARE\WOW6432Node\DORRINEX\Setup\Destinations, value ZMIS). The first file found
    /// is used.
    /// </summary>
    public static class DorrinexIniAccess
    {
        private const string RegistryKeyPath = @"SOFTWARE\WOW6432Node\DORRINEX\Setup\Destinations";
        private const string RegistryValueName = "ZMIS";

        /// <summary>
        /// Returns the whole number stored under [sektion] schluessel=... . A missing file,
        /// section or key, or a value that does not start with a number, gives standardwert.
        /// Section and key names are compared without regard to case, and the first matching key
        /// wins. Text after the number, such as "1 ; an", is ignored.
        /// </summary>
        public static int GetKonfigurationsWert(string sektion, string schluessel, int standardwert, string dateiName)
        {
            string pfad = FindeIniDatei(dateiName);
            if (pfad == null)
            {
                return standardwert;
            }

            string wert = LiesWert(pfad, sektion, schluessel);
            if (wert == null)
            {
                return standardwert;
            }

            // Leading sign and digits only, as the Windows profile API reads numbers.
            int ende = 0;
            if (ende < wert.Length && (wert[ende] == '-' || wert[ende] == '+'))
            {
                ende++;
            }
            while (ende < wert.Length && char.IsDigit(wert[ende]))
            {
                ende++;
            }

            int zahl;
            if (int.TryParse(wert.Substring(0, ende), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out zahl))
            {
                return zahl;
            }

            return standardwert;
        }

        /// <summary>
        /// Full path of the first existing file, or null. A rooted file name is used as given.
        /// </summary>
        private static string FindeIniDatei(string dateiName)
        {
            if (string.IsNullOrEmpty(dateiName))
            {
                return null;
            }

            string programmOrdner = AppDomain.CurrentDomain.BaseDirectory;
            string kandidat = Path.Combine(programmOrdner, dateiName);
            if (File.Exists(kandidat))
            {
                return kandidat;
            }

            string installationsOrdner = DorrinexInstallationsOrdner();
            if (!string.IsNullOrEmpty(installationsOrdner))
            {
                kandidat = Path.Combine(installationsOrdner, dateiName);
                if (File.Exists(kandidat))
                {
                    return kandidat;
                }
            }

            return null;
        }

        /// <summary>
        /// DORRINEX installation folder from the registry, or null without an installation.
        /// </summary>
        private static string DorrinexInstallationsOrdner()
        {
            try
            {
                using (RegistryKey setupKey = Registry.LocalMachine.OpenSubKey(RegistryKeyPath))
                {
                    return setupKey?.GetValue(RegistryValueName) as string;
                }
            }
            catch
            {
                // Without access to the registry only the program folder is searched.
                return null;
            }
        }

        /// <summary>
        /// Raw value of the key, trimmed, or null. Lines starting with ';' or '#' are comments.
        /// </summary>
        private static string LiesWert(string pfad, string sektion, string schluessel)
        {
            bool inSektion = false;

            foreach (string rohZeile in File.ReadAllLines(pfad))
            {
                string zeile = rohZeile.Trim();
                if (zeile.Length == 0 || zeile[0] == ';' || zeile[0] == '#')
                {
                    continue;
                }

                if (zeile[0] == '[')
                {
                    int schluss = zeile.IndexOf(']');
                    string name = schluss > 0 ? zeile.Substring(1, schluss - 1).Trim() : zeile.Substring(1).Trim();
                    inSektion = string.Equals(name, sektion, StringComparison.OrdinalIgnoreCase);
                    continue;
                }

                if (!inSektion)
                {
                    continue;
                }

                int gleich = zeile.IndexOf('=');
                if (gleich <= 0)
                {
                    continue;
                }

                if (string.Equals(zeile.Substring(0, gleich).Trim(), schluessel, StringComparison.OrdinalIgnoreCase))
                {
                    return zeile.Substring(gleich + 1).Trim();
                }
            }

            return null;
        }
    }
}
