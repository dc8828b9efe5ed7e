using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace TelroVo.DataCube.AKTE
{
    /// <summary>
    /// Reads values from an ini file
    /// </summary>
    internal class IniFile
    {
        /// <summary>
        /// Passed unchanged to the Win32 profile API. A bare file name is looked up there in the
        /// Windows directory.
        /// </summary>
        private string m_IniFile = null;

        /// <summary>
        /// Declare all external functions to read from ini files
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        private static extern int GetPrivateProfileString(string applicationName, string keyName, string defaultValue, StringBuilder returnedString, int size, string fileName);

        [DllImport("KERNEL32.DLL")]
        private static extern int GetWindowsDirectory(StringBuilder returnedString, int size);

        /// <summary>
        /// Main constructor, specify inifile name using absolute or relative path or simply the file name
        /// Default value is for file to be located in the windows directory
        /// </summary>
        /// <param name="fileName">ini file name</param>
        public IniFile(string fileName)
        {
            m_IniFile = fileName;
        }

        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="fileName">ini file name</param>
        /// <param name="inWindowsDir">true - file name default location is in windows directory otherwise the file name is used as given</param>
        public IniFile(string fileName, bool inWindowsDir)
        {
            if (inWindowsDir)
            {
                // A 100000-character buffer. The returned length is not checked, so a longer path
                // would be cut.
                var b = new StringBuilder(100000);
                GetWindowsDirectory(b, b.Capacity);
                m_IniFile = Path.Combine(b.ToString(), fileName);
            }
            else
            {
                m_IniFile = fileName;
            }
        }

        /// <summary>
        /// Returns ini file name
        /// </summary>
        /// <returns></returns>
        public string GetFileName()
        {
            return m_IniFile;
        }

        /// <summary>
        /// Return string value from ini file
        /// </summary>
        /// <param name="section">ini file section</param>
        /// <param name="key">key under section</param>
        /// <param name="defaultValue">returns default valuye if no entry exists</param>
        /// <returns></returns>
        public string GetString(string section, string key, string defaultValue)
        {
            return GetProfileEntry(section, key, defaultValue);
        }

        /// <summary>
        /// Return string value from ini file
        /// </summary>
        /// <param name="section">ini file section</param>
        /// <param name="key">key under section</param>
        /// <returns></returns>
        public string GetString(string section, string key)
        {
            // The sentinel tells a missing key apart from an empty value. A stored value equal to
            // the sentinel also yields null.
            string s = GetProfileEntry(section, key, "|xxx||xxx||xxx||xxx|");
            if (s.Equals("|xxx||xxx||xxx||xxx|"))
                return null;
            return s;
        }

        /// <summary>
        /// utility to get the value of key from the ini file
        /// </summary>
        /// <param name="section">section name under which the key exists</param>
        /// <param name="key">key name</param>
        /// <param name="defaultValue">default value</param>
        /// <returns></returns>
        private string GetProfileEntry(string section, string key, string defaultValue)
        {
            // Values longer than the buffer come back truncated. If the file or key is missing,
            // the API copies the default into the buffer.
            var b = new StringBuilder(100000);
            GetPrivateProfileString(section, key, defaultValue, b, b.Capacity, m_IniFile);
            return b.ToString();
        }

    }
}
