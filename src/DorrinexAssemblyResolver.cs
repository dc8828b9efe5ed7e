namespace TelroVo.DataCube
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    using Microsoft.Win32;

    /// <summary>
    /// Laedt die DataCube-Abhaengigkeiten ohne Windows-Registrierung aus dem DORRINEX-Programmverzeichnis.
    /// </summary>
    internal static class DorrinexAssemblyResolver
    {
        private static readonly object SyncRoot = new object();
        private const string RegistryKeyPath = @"SOFTWARE\WOW6432Node\DORRINEX\Setup\Destinations";
        private const string RegistryValueName = "ZMIS";
        private const string AssembliesSubfolder = "Assemblies";
        private const string DllExtension = ".dll";
        private const string PfadVariable = "PATH";

        private static List<string> _suchPfade;
        private static bool _registriert;

        /// <summary>
        /// Registriert den AssemblyResolve-Handler sowie den nativen Suchpfad genau einmal.
        /// </summary>
        internal static void Registrieren()
        {
            lock (SyncRoot)
            {
                if (_registriert)
                {
                    return;
                }

                // The flag is set before the lookup, so registration is attempted only once per
                // process. A failure or an empty result is not retried on later calls.
                _registriert = true;

                try
                {
                    _suchPfade = ErmittleSuchPfade();
                    // Without an installation no handler is attached and PATH stays as it is.
                    if (_suchPfade.Count == 0)
                    {
                        return;
                    }

                    AppDomain.CurrentDomain.AssemblyResolve += Aufloesen;
                    // Native libraries loaded by these assemblies are found through PATH. Only
                    // this process's environment is changed.
                    ErgaenzeNativenSuchPfad();
                }
                catch
                {
                    // Laeuft die Anwendung ohne installiertes DORRINEX, bleibt der Resolver wirkungslos.
                }
            }
        }

        /// <summary>
        /// Bestimmt die Verzeichnisse, in denen die DataCube-Abhaengigkeiten liegen koennen.
        /// </summary>
        /// <returns>Die Suchpfade; leer, wenn DORRINEX nicht installiert ist.</returns>
        private static List<string> ErmittleSuchPfade()
        {
            List<string> suchPfade = new List<string>();
            using (RegistryKey setupKey = Registry.LocalMachine.OpenSubKey(RegistryKeyPath))
            {
                string installationsVerzeichnis = setupKey?.GetValue(RegistryValueName) as string;
                if (string.IsNullOrEmpty(installationsVerzeichnis) || !Directory.Exists(installationsVerzeichnis))
                {
                    return suchPfade;
                }

                string assembliesVerzeichnis = Path.Combine(installationsVerzeichnis, AssembliesSubfolder);
                if (Directory.Exists(assembliesVerzeichnis))
                {
                    suchPfade.Add(assembliesVerzeichnis);
                }

                // The installation folder is always searched, after Assemblies when that folder
                // exists.
                suchPfade.Add(installationsVerzeichnis);
            }

            return suchPfade;
        }

        /// <summary>
        /// Haengt die Suchpfade an <c>PATH</c> an, sofern sie dort noch nicht enthalten sind.
        /// </summary>
        private static void ErgaenzeNativenSuchPfad()
        {
            string pfad = Environment.GetEnvironmentVariable(PfadVariable) ?? string.Empty;
            List<string> fehlendePfade = new List<string>();
            foreach (string suchPfad in _suchPfade)
            {
                if (!EnthaeltVerzeichnis(pfad, suchPfad))
                {
                    fehlendePfade.Add(suchPfad);
                }
            }

            if (fehlendePfade.Count == 0)
            {
                return;
            }

            string erweitertePfade = string.Join(";", fehlendePfade.ToArray());
            // An empty PATH gets the new folders without a leading separator.
            Environment.SetEnvironmentVariable(PfadVariable, pfad.Length == 0 ? erweitertePfade : pfad + ";" + erweitertePfade);
        }

        /// <summary>
        /// Prueft, ob die PATH-Liste das Verzeichnis bereits enthaelt.
        /// </summary>
        /// <param name="liste">Die Liste der Suchpfade.</param>
        /// <param name="verzeichnis">Das zu suchende Verzeichnis.</param>
        /// <returns><c>true</c>, wenn das Verzeichnis enthalten ist.</returns>
        private static bool EnthaeltVerzeichnis(string liste, string verzeichnis)
        {
            string zielVerzeichnis = verzeichnis.TrimEnd('\\');
            string[] verzeichnisse = liste.Split(';');
            foreach (string eintrag in verzeichnisse)
            {
                // Entries match ignoring case, surrounding blanks and trailing backslashes, so
                // "C:\X\ " counts as "C:\X".
                if (eintrag.Trim().TrimEnd('\\').Equals(zielVerzeichnis, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Loest eine nicht gefundene DataCube-Abhaengigkeit bevorzugt aus DORRINEX\Assemblies auf.
        /// </summary>
        private static Assembly Aufloesen(object sender, ResolveEventArgs args)
        {
            try
            {
                // Matching uses the simple name only, so the requested version, culture and public
                // key token are ignored. The first file found wins, with the Assemblies folder
                // searched before the installation folder.
                string assemblyName = new AssemblyName(args.Name).Name;
                foreach (string suchPfad in _suchPfade)
                {
                    string dateiPfad = Path.Combine(suchPfad, assemblyName + DllExtension);
                    if (File.Exists(dateiPfad))
                    {
                        return Assembly.LoadFrom(dateiPfad);
                    }
                }
            }
            catch
            {
                // Die regulaere Suche bleibt die Rueckfalloption.
            }

            // Null lets the runtime report the load failure as usual.
            return null;
        }
    }
}
