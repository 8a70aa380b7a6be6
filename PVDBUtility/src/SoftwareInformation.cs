using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using PVDBUtility;
using VALVIVEX.VALVIVEXVision;
using VALVIVEX.VALVIVEXVision.OracleUtils;

namespace VALVIVEX.PdWixTest
{
    /// <summary>
    /// The Oracle homes that Oracle's installer registered under HKLM\SOFTWARE\ORACLE (KEY_&lt;name&gt;
    /// keys from 10g on, HOME&lt;n&gt; keys before), and the properties of the home that
    /// GetOracleProps loaded last.
    /// </summary>
    public class SoftwareInformation
    {
        private const string OracleKey = "SOFTWARE\\ORACLE";

        private static string _homeKey = "";
        private static string _homeDir = "";
        private static string _baseDir = "";
        private static string _nlsLang = "";
        private static string _release = "";

        /// <summary>
        /// One item per home: its name as Text, its key as Value; the first one is selected.
        /// </summary>
        public static void ListOracleHomeNames(ComboBox cb)
        {
            using (RegistryKey oracleKey = Registry.LocalMachine.OpenSubKey(OracleKey))
            {
                if (oracleKey == null) return;
                foreach (string keyName in oracleKey.GetSubKeyNames())
                {
                    if (!keyName.StartsWith("KEY_", StringComparison.OrdinalIgnoreCase) && !keyName.StartsWith("HOME", StringComparison.OrdinalIgnoreCase))
                        continue;
                    using (RegistryKey homeKey = oracleKey.OpenSubKey(keyName))
                    {
                        cb.Items.Add(new ComboboxItem { Text = homeKey.GetValue("ORACLE_HOME_NAME", keyName).ToString(), Value = keyName });
                    }
                }
            }
            if (cb.Items.Count > 0)
                cb.SelectedIndex = 0;
        }

        public static void GetOracleProps(Session session, string homeKey)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(OracleKey + "\\" + homeKey))
            {
                _homeKey = homeKey;
                _homeDir = key.GetValue("ORACLE_HOME", "").ToString();
                _baseDir = key.GetValue("ORACLE_BASE", "").ToString();
                _nlsLang = key.GetValue("NLS_LANG", "").ToString();
            }
            _release = Tools.GetOracleRelease(_homeDir);
        }

        public static string GetOracleHomeKey() { return _homeKey; }
        public static string GetOracleHomeDir() { return _homeDir; }
        public static string GetOracleBaseDir() { return _baseDir; }
        public static string GetOracleHomeNlsLang() { return _nlsLang; }

        /// <summary>
        /// "19" for release 19.0.0.0.0, or the whole release when asked.
        /// </summary>
        public static string GetOracleMajorVersion(bool fullVersion = false)
        {
            return fullVersion ? _release : _release.Split('.')[0];
        }

        public static bool OracleMajorVersionIs12OrHigher()
        {
            int major;
            return int.TryParse(GetOracleMajorVersion(), out major) && major >= 12;
        }

        /// <summary>
        /// The name of the client library in the home's bin, or "" when there is none.
        /// </summary>
        public static string OracleClientDllName()
        {
            string binDir = Path.Combine(_homeDir, "bin");
            string[] dlls = Directory.Exists(binDir) ? Directory.GetFiles(binDir, "oraclient*.dll") : new string[0];
            return dlls.Length > 0 ? Path.GetFileName(dlls[0]) : "";
        }

        /// <summary>
        /// The homes listed are those of this process's registry view, so they match its bitness.
        /// </summary>
        public static string GetOracleArchitectureString()
        {
            return Environment.Is64BitProcess ? "64-bit" : "32-bit";
        }

        public static string GetWindowsArchitectureString()
        {
            return Utilities.Is64BitOperatingSystem() ? "64-bit" : "32-bit";
        }
    }
}
