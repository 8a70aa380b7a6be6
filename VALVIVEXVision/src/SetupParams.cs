using System.IO;
using System.Linq;
using System.Reflection;

namespace VALVIVEX.VALVIVEXVision.SetupUtils
{
    /// <summary>
    /// What one create, upgrade or uninstall run works with. Nested scripts, upgrades and service
    /// packs run on a copy.
    /// </summary>
    public class SetupParams
    {
        /// <summary>
        /// Follows the order of the items in the main window's database type box.
        /// </summary>
        public enum eDatabaseType
        {
            SingleInstanceLocal = 0,
            CdbContainer = 1,
            PdbPluggable = 2,
            SingleInstanceRemote = 3
        }

        /// <summary>
        /// Values of dbInstallMode; Database uses 3 for its hospital configuration mode.
        /// </summary>
        public static class DbInstallMode
        {
            public const int INSTALL = 1;
            public const int UPGRADE = 2;
            public const int UNINSTALL = 4;
        }

        public string upgradingFromVersion;
        public string applicationUser;
        public string applicationPassword;
        public string connectString;
        public string sysPassword;
        public bool useExistingService;
        public eDatabaseType databaseType;
        public bool remoteServer;
        public string sid;
        public string logDir;
        public bool importAltDMPFile;
        public int dbInstallMode;
        public bool runFullUpgrade;
        public string productID;
        public string productXmlFile;
        public string scriptFileName = "dbscript.inf";
        public string oracleFullVersion;
        public string oracleHomePath;
        public string oracleHomeKey;
        public bool configureBackup;
        public string licenseKey;
        public string globalDBName;
        public decimal memTargetPercentage;
        public bool usingWindowsBuiltInAccount;
        public string oracleHomeUserName;
        public string oracleHomeUserPassword;
        public string dataFileDestination;
        public string recoveryAreaDestination;
        public string cdbName;
        public string serverName;
        public string port;
        public string alternateDMPFileName;
        public string supportDir;

        private string _scriptDir;

        public SetupParams()
        {
        }

        public SetupParams(SetupParams other)
        {
            foreach (FieldInfo field in typeof(SetupParams).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                field.SetValue(this, field.GetValue(other));
            }
        }

        /// <summary>
        /// The script folder. Given the path of an existing script file, it takes the file's
        /// folder, and the file's name becomes scriptFileName.
        /// </summary>
        public string scriptDir
        {
            get { return _scriptDir; }
            set
            {
                if (File.Exists(value))
                {
                    scriptFileName = Path.GetFileName(value);
                    _scriptDir = Path.GetDirectoryName(value);
                }
                else
                {
                    _scriptDir = value;
                }
            }
        }

        public string GetFullPathOfScriptFile()
        {
            return Path.Combine(scriptDir, scriptFileName);
        }

        /// <summary>
        /// The first parts of the Oracle release: for "19.0.0.0.0", 1 gives "19" and 4 "19.0.0.0".
        /// </summary>
        public string GetOracleVersion(int parts)
        {
            return string.Join(".", (oracleFullVersion ?? "").Split('.').Take(parts));
        }
    }
}
