/*
 * Builds a SQL Server connection string from INI configuration. The constructor asks a COM
 * component for the path of the main INI file and reads the name and directory of the data INI
 * from it. It takes server and database from that file's RELATIV/DATABASE entry and pairs them
 * with the user and password from EncryptedValues, unless the data INI asks for integrated
 * security. The INI directory it finds is kept in a static field that GetInstallationDirectory
 * returns, and missing INI files surface as FileNotFoundException from the constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Text;

namespace TelroVo.DataCube.AKTE
{
    /// <summary>
    /// Baut den SQL-Connection-String aus den Angaben der INI-Datei zusammen
    /// </summary>
    internal class CConnectionStringBS
    {
        /// <summary>
        /// Path of the main INI; GetConnectionString fills it from the COM component before any INI
        /// is read.
        /// </summary>
        private string INIFILE = string.Empty;
        /// <summary>
        /// When empty, the main INI is used to locate the data INI; otherwise DateN.ini is read
        /// straight from this directory.
        /// </summary>
        private string DataPath = string.Empty;

        private const string DatabaseToken = "DATABASE";
        private const string SectionDaten = "DATEN";
        private const string IniDirToken = "INIDIR";
        private const string ConfigNameToken = "KONF";
        private const string TimeoutToken = "CommandTimeout";
        private const string IntegratedSecurityToken = "TrustedConnection";

        /// <summary>
        /// When both _Database and _Server are null, _BuildConnectString reads them from the INI
        /// and stores them; otherwise the stored values are used.
        /// </summary>
        public string _Database;
        /// <summary>
        /// Static, so every instance returns the directory found by the last instance built.
        /// </summary>
        private static string _IniDir;
        public string _ConnectionString;
        private string _Password;
        private string _Server;
        private string _User;
        private bool _UseIntegratedSecurity;
        /// <summary>
        /// Stays 120 unless the data INI holds a parsable CommandTimeout value.
        /// </summary>
        private int _commandTimeout = 120;


        internal CConnectionStringBS()
        {
            // All COM and INI work happens here, so creating the object can throw.
            _ConnectionString = GetConnectionString();
        }

        private void _ReadIniFile(ref string server, ref string db, ref bool useIntegratedSecurity)
        {
            if (string.IsNullOrEmpty(DataPath))
            {
                _ReadIniFileFromWacIni(ref server, ref db, ref useIntegratedSecurity);
            }
            else
            {
                _ReadIniFileFromDataPath(ref server, ref db, ref useIntegratedSecurity);
            }
        }

        private void _ReadIniFileFromWacIni(ref string server, ref string db, ref bool useIntegratedSecurity)
        {
            IniFile objWacIni = new IniFile(INIFILE, false);

            // Konfigurationsname aus WAC.INI ermitteln
            string configName = objWacIni.GetString(SectionDaten, ConfigNameToken);

            // Pfad zur INI-Datei aus WAC.INI ermitteln
            _IniDir = objWacIni.GetString(SectionDaten, IniDirToken);
            // When there is no INIDIR entry, the main INI's own directory is used if that file
            // exists; otherwise construction fails.
            if (_IniDir == null)
            {
                if (File.Exists(objWacIni.GetFileName())) 
                {
                    _IniDir = Path.GetDirectoryName(objWacIni.GetFileName());
                } 
                else
                {
                    throw new FileNotFoundException(
                        @"Die Datei " + objWacIni.GetFileName() + " wurde nicht gefunden."
                        );
                }
            }

            // Defaultnamen
            if (configName == null)
                configName = "DateN";

            // For example, INIDIR X and no KONF entry give X\DateN.ini.
            string sFile = Path.Combine(_IniDir, 
                configName + ".ini");

            if (!File.Exists(sFile))
            {
                throw new FileNotFoundException(
                    @"Die laut " + objWacIni.GetFileName() + " erforderliche Konfigurationsdatei " + sFile +
                    " wurde nicht gefunden.");
            }

            // _IniDir is set again to the directory of the file actually opened.
            _IniDir = Path.GetDirectoryName(sFile);
            IniFile objDataIni = new IniFile(sFile);

            // SERVER/DATENBANK ermitteln
            string MSDE = objDataIni.GetString("RELATIV", DatabaseToken);

            // CommandTimeout
            try
            {
                string commandTimeout = objDataIni.GetString(SectionDaten, TimeoutToken);
                // A missing or non-numeric value makes int.Parse throw; the exception is swallowed
                // and the previous timeout stays.
                _commandTimeout = int.Parse(commandTimeout);
            }
            catch (Exception)
            {
                // ignored
            }

            // use Windows integrated security (Default: false)
            useIntegratedSecurity = false;
            try
            {
                string integratedSecurityString = objDataIni.GetString(SectionDaten, IntegratedSecurityToken);
                // Only the exact value -1, ignoring surrounding whitespace, turns integrated
                // security on; any other value, an empty one or a read error leaves it off.
                if (!string.IsNullOrEmpty(integratedSecurityString) && integratedSecurityString.Trim() == "-1")
                {
                    useIntegratedSecurity = true;
                }
            }
            catch
            {
                useIntegratedSecurity = false;
            }

            // The entry is split at the last backslash, so SRV\INST\DB gives server SRV\INST and
            // database DB. With no backslash, LastIndexOf returns -1 and Substring throws; a null
            // entry throws too.
            int slash = MSDE.LastIndexOf("\\");
            server = MSDE.Substring(0, slash);
            db = MSDE.Substring(slash + 1);
        }

        private void _ReadIniFileFromDataPath(ref string server, ref string db, ref bool useIntegratedSecurity)
        {
            // Follows the same steps as the main-INI path, but the directory is DataPath and the
            // configuration name is always DateN.
            _IniDir = DataPath;

            string configName = "DateN";
            string sFile = Path.Combine(_IniDir, 
                configName + ".ini");

            if (!File.Exists(sFile))
            {
                throw new FileNotFoundException(
                    @"Die erforderliche Konfigurationsdatei " + sFile +
                    " wurde nicht gefunden.");
            }

            _IniDir = Path.GetDirectoryName(sFile);
            IniFile objDataIni = new IniFile(sFile);

            // SERVER/DATENBANK ermitteln
            string MSDE = objDataIni.GetString("RELATIV", DatabaseToken);

            // CommandTimeout
            try
            {
                string commandTimeout = objDataIni.GetString(SectionDaten, TimeoutToken);
                _commandTimeout = int.Parse(commandTimeout);
            }
            catch (Exception)
            {
                // ignored
            }

            // use Windows integrated security (Default: false)
            useIntegratedSecurity = false;
            try
            {
                string integratedSecurityString = objDataIni.GetString(SectionDaten, IntegratedSecurityToken);
                if (!string.IsNullOrEmpty(integratedSecurityString) && integratedSecurityString.Trim() == "-1")
                {
                    useIntegratedSecurity = true;
                }
            }
            catch
            {
                useIntegratedSecurity = false;
            }

            int slash = MSDE.LastIndexOf("\\");
            server = MSDE.Substring(0, slash);
            db = MSDE.Substring(slash + 1);
        }

        private void _BuildConnectString10itUser()
        {
            // Credentials come from EncryptedValues, and clearing server and database makes
            // _BuildConnectString read both from the INI.
            _User = EncryptedValues.SqlServerUser;
            _Password = EncryptedValues.SqlServerPassword;
            _Server = null;
            _Database = null;
            _BuildConnectString();
        }


        private void _BuildConnectString()
        {
            string server = null;
            string db = null;
            bool useIntegratedSecurity = false;

            // Server und DB nicht angegeben
            if (_Server == null && _Database == null)
            {
                // Aus DATEN.INI lesen
                _ReadIniFile(ref server, ref db, ref useIntegratedSecurity);
                // The values read are kept in the fields, so a later build reuses them without
                // reading the INI again.
                _Server = server;
                _Database = db;
                _UseIntegratedSecurity = useIntegratedSecurity;
            }
            else
            {
                server = _Server;
                db = _Database;
                useIntegratedSecurity = _UseIntegratedSecurity;
            }

            // Windows authentication is the default; the SQL user and password replace it only
            // when a user name is set and the INI did not ask for integrated security.
            string usrPasswd = "Integrated Security=SSPI;Persist Security Info=True";
            if ((_User != null) && (_User.Length > 0 && !useIntegratedSecurity))
            {
                if (_Password == null)
                {
                    // A null password becomes empty, so the string still ends in password=;
                    // followed by the next setting.
                    _Password = "";
                }
                // Benutzer und Passwort verwenden
                usrPasswd = "user id=" + _User + ";password=" + _Password + ";Persist Security Info=True";
            }

            // Unless both server and database are known, the connection string is left as it was,
            // but the application name below is appended in either case.
            if (server != null && db != null)
            {
                _ConnectionString =
                  "Data Source=" + server + ";" +
                  usrPasswd + ";Initial Catalog=" + db;
            }

            // an / aus SQL Profiler
            string appName = _GetDefaultApplicationName();
            if (!string.IsNullOrEmpty(appName))
            {
                // The Application Name is what server-side tracing tools show for this connection.
                _ConnectionString += ";Application Name=" + appName;
            }
        }

        private static string _GetDefaultApplicationName()
        {
            // Default - use Application Name from EntryAssembly if present
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            string result = null;

            if (entryAssembly != null)
            {
                result = entryAssembly.GetName().Name;
            }
            else
            {
                entryAssembly = Assembly.GetExecutingAssembly();
                result = entryAssembly.GetName().Name;
                if (result.ToLower() == "wac.data")
                {
                    // for unit tests, just take the exe name here...
                    result = Application.ProductName ?? "";
                }
            }

            return result;
        }

        // erzeugt eine COM-Instanz für die angegebene ProgID.
        private static object _COMCreateObject(string sProgID)
        {
            try
            {
                // GetTypeFromProgID returns null for an unregistered ProgID, and that case is
                // turned into an ApplicationException.
                Type t = Type.GetTypeFromProgID(sProgID);
                if (t != null)
                {
                    return Activator.CreateInstance(t);
                }
                throw new ApplicationException("Could not resolve ProgID for " + sProgID + " (Ensure the component is registered properly)");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static class EncryptionHelper
        {
            [DllImport("srpsystools.dll", CharSet = CharSet.Ansi)]
            private static extern UInt64 StringCrossFootRH(int key, int lengthD, StringBuilder testD, StringBuilder textH);

            [DllImport("srpsystools.dll", CharSet = CharSet.Ansi)]
            private static extern UInt64 StringCrossFootRD(int key, int lengthD, StringBuilder testD, StringBuilder textH);

            public static string Decrypt(int key, string encryptedValue)
            {
                StringBuilder cryptValue = new StringBuilder(encryptedValue);
                // The output buffer is sized to half the input length, and the result is cut to
                // that length, so a 16-character input gives at most 8 characters.
                int length = cryptValue.Length / 2;
                var resultValue = new StringBuilder(length);
                // The StringBuilders are marshalled as ANSI buffers, and the native function
                // writes the result into resultValue in place.
                StringCrossFootRD(key, cryptValue.Length, cryptValue, resultValue);
                if (resultValue.Length > length)
                {
                    return resultValue.ToString().Substring(0, length);
                }
                return resultValue.ToString();
            }

            public static string Encrypt(int key, string value)
            {
                StringBuilder inputValue = new StringBuilder(value);
                // Encrypt reserves twice the input length, the reverse of the halving in Decrypt.
                StringBuilder resultValue = new StringBuilder(inputValue.Length * 2);
                StringCrossFootRH(key, inputValue.Length, inputValue, resultValue);
                return resultValue.ToString();
            }
        }

        private static class EncryptedValues
        {
            /// <summary>
            /// Each access decrypts again with key 5; nothing is cached.
            /// </summary>
            public static string SqlServerUser => EncryptionHelper.Decrypt(5, "");
            public static string SqlServerPassword => EncryptionHelper.Decrypt(5, "");
        }

        private string GetConnectionString()
        {
            //ini Pfad ermitteln.
            Type oBSToolsType = Type.GetTypeFromProgID("srvBS.BSToolsClass", true);
            // The type was resolved with throwOnError set to true, so an unregistered ProgID
            // throws before this line.
            object oBSTools = Activator.CreateInstance(oBSToolsType, true);
            // psWacIni is read as a property through late binding, and the COM object is released
            // right after.
            INIFILE = (string)oBSToolsType.InvokeMember("psWacIni", System.Reflection.BindingFlags.GetProperty, null, oBSTools, null);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(oBSTools);

            //Connectionstring holen
            _BuildConnectString10itUser();
            // MultipleActiveResultSets is added only to the returned string, not to
            // _ConnectionString.
            return _ConnectionString + ";MultipleActiveResultSets=True";
        }

        internal string GetInstallationDirectory()
        {
            // Null until some instance has read its INI; after that it holds the directory of the
            // data INI file.
            return _IniDir;
        }
    }
}
