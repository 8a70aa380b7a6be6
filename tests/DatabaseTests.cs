using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ActionResult = Microsoft.Deployment.WindowsInstaller.ActionResult;
using VALVIVEX.VALVIVEXVision;
using VALVIVEX.VALVIVEXVision.SetupUtils;
using Xunit;
using static PVDBUtility.Tests.Harness;

namespace PVDBUtility.Tests
{
    /// <summary>
    /// The branches and error paths of the library's Database that the upgrade, uninstall and
    /// create jobs rest on, run against the stand-in Oracle.
    /// </summary>
    public class DatabaseTests
    {
        private static SetupParams Parms(string scriptDir, string sid)
        {
            return new SetupParams
            {
                scriptDir = scriptDir,
                sid = sid,
                globalDBName = sid,
                connectString = "localhost:1521/" + sid,
                serverName = "localhost",
                port = "1521",
                applicationUser = "interfaceversion001",
                applicationPassword = "secret",
                sysPassword = "manager",
                oracleHomePath = Home,
                oracleFullVersion = "19.0.0.0.0",
                logDir = Path.Combine(scriptDir, "log"),
                upgradingFromVersion = "4.6.11226",
                productID = "GPS_NOR",
                productXmlFile = ProductXml,
                memTargetPercentage = 40,
                dataFileDestination = Path.Combine(Root, "oradata"),
                recoveryAreaDestination = Path.Combine(Root, "recovery"),
                usingWindowsBuiltInAccount = true
            };
        }

        private static ActionResult Upgrade(SetupParams parms, bool batch = false)
        {
            ClearMessages();
            return new Database(null).UpgradeDatabase(parms, null, null, false, batch);
        }

        private static ActionResult Create(SetupParams parms)
        {
            ClearMessages();
            Database db = new Database(null);
            db.OracleHomeDir = Home;
            return db.CreateDatabase(parms, "", null, null);
        }

        private static string Log(SetupParams parms, string name)
        {
            string file = Path.Combine(parms.scriptDir, "log", name);
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }

        [Fact]
        public void ScriptStepsRunTheirToolsWithALogEach()
        {
            MakeDatabase("PVDB");
            PromptValue = "Oslo";
            SetupParams parms = Parms(Folder("dbscript.inf",
                "Site;PROMPT;Site name;SITE\n" +
                "Tables;SQLPLUS;tables\n" +
                "Codes;SQLLDR;codes.ctl\n" +
                "Backup;RMAN;backup_cfg\n" +
                "Export;EXPORT;interfaceversion001;exp.dmp;;sys_info;si_id=2\n" +
                "Import;IMPORT;interfaceversion001;imp.dmp\n" +
                "Launch;LAUNCH;/bin/sh;-c \"echo launched > launched.txt\"\n"), "PVDB");

            Assert.Equal(ActionResult.Success, Upgrade(parms));
            Assert.Contains("DEFINE SITE = \"Oslo\"", Log(parms, "tables.sql.log"));
            Assert.Contains("@\"" + Path.Combine(parms.scriptDir, "tables.sql") + "\"", Log(parms, "tables.sql.log"));
            Assert.Contains("CONTROL=" + Path.Combine(parms.scriptDir, "codes.ctl"), Log(parms, "codes.ctl.log"));
            Assert.Contains("CMDFILE " + Path.Combine(parms.scriptDir, "backup_cfg.rcv"), Log(parms, "backup_cfg.rcv.log"));
            Assert.Contains("TABLES=interfaceversion001.sys_info QUERY=\"si_id=2\"", Log(parms, "exp.dmp_interfaceversion001.export.log"));
            Assert.Contains("FROMUSER=interfaceversion001", Log(parms, "imp.dmp_interfaceversion001.import.log"));
            Assert.True(File.Exists(Path.Combine(parms.scriptDir, "launched.txt")));
        }

        [Fact]
        public void LinkScriptRunsOnlyWhenUpgradingFromWithinItsRange()
        {
            MakeDatabase("PVDB");
            foreach (var from in new[] { Tuple.Create("4.0B.363", false), Tuple.Create("4.6.12001", true), Tuple.Create("5.0.100", false) })
            {
                SetupParams parms = Parms(Folder(
                    "dbscript.inf", "Tables;SQLPLUS;tables\nTo 5.0;LINKSCRIPT;4.6.11226;5.0.100;v50\n",
                    "v50/dbscript.inf", "Views;SQLPLUS;views\n"), "PVDB");
                parms.upgradingFromVersion = from.Item1;
                Assert.Equal(ActionResult.Success, Upgrade(parms));
                Assert.Equal(from.Item2, Log(parms, "v50/views.sql.log") != null);
            }
        }

        [Fact]
        public void AnUnknownScriptCommandStopsTheUpgrade()
        {
            MakeDatabase("PVDB");
            SetupParams parms = Parms(Folder("dbscript.inf", "Tables;SQLPLUS;tables\nOdd;FORMAT;c:\n"), "PVDB");
            Exception error = Assert.ThrowsAny<Exception>(() => Upgrade(parms));
            Assert.Equal("FORMAT not implemented!", error.Message);
            Assert.Null(Log(parms, "tables.sql.log"));
        }

        [Fact]
        public void MissingOrInvalidFilesStopTheRun()
        {
            MakeDatabase("PVDB");
            SetupParams noScript = Parms(Folder("readme.txt", ""), "PVDB");
            Assert.StartsWith("File not found: ", Assert.ThrowsAny<Exception>(() => Upgrade(noScript)).Message);

            SetupParams badProduct = Parms(Folder("dbscript.inf", "Tables;SQLPLUS;tables\n", "product.xml", "<Product"), "PVDB");
            badProduct.productXmlFile = Path.Combine(badProduct.scriptDir, "product.xml");
            Assert.Equal(ActionResult.Failure, Upgrade(badProduct));
            Assert.Contains(Messages, m => m.EndsWith("product.xml' is invalid!"));

            SetupParams noUninstall = Parms(Folder("dbscript.inf", "Tables;SQLPLUS;tables\n"), "PVDB");
            Assert.Equal(ActionResult.Success, new Database(null).RunUninstallDBScripts(noUninstall, null, null));
            Assert.False(Directory.Exists(noUninstall.logDir));

            Exception start = Record.Exception(() => WithForm(new[] { "/ini", WriteIni(""), "/productxml", Path.Combine(Root, "none.xml") }, form => { }));
            Assert.EndsWith("none.xml' is missing!", start.Message);
        }

        [Fact]
        public void ADatabaseThatCannotBeReachedFailsTheUpgrade()
        {
            SetupParams parms = Parms(Folder("dbscript.inf", "Tables;SQLPLUS;tables\n"), "NODB");
            Assert.Equal(ActionResult.Failure, Upgrade(parms));
            Assert.Contains(Messages, m => m.Contains("ORA-12514"));

            Assert.Equal(ActionResult.Failure, Upgrade(parms, batch: true));
            Assert.Empty(Messages);
            Assert.Null(Log(parms, "tables.sql.log"));
        }

        [Fact]
        public void OptionsTurnOffRecryptStandardConfigSetupLogAndBackupAndStopOnErrors()
        {
            MakeDatabase("PVDB");
            foreach (string options in new[] { "", "Options;OPTIONS;DONT_RECRYPT_PASSWORDS, DONT_SET_STANDARD_DB_CONFIG,DONT_LOG_SETUP,DONT_RUN_BACKUP,FAIL_ON_ERROR\n" })
            {
                SetupParams parms = Parms(Folder(
                    "dbscript.inf", options + "Tables;SQLPLUS;tables\n",
                    "RecryptPasswords.exe", "#!/bin/sh\necho \"$@\" > recrypted.txt\n",
                    "backup.rcv", "BACKUP DATABASE;\n"), "PVDB");
                Run("chmod", "+x \"" + Path.Combine(parms.scriptDir, "RecryptPasswords.exe") + "\"");
                parms.productID = "ARMY_NOR";
                bool on = options == "";

                Assert.Equal(ActionResult.Success, Upgrade(parms));
                Assert.Equal(on, File.Exists(Path.Combine(parms.scriptDir, "recrypted.txt")));
                Assert.Equal(on, Log(parms, "grant_rights.log") != null);
                Assert.Equal(on, Log(parms, "createlogontrigger.log") != null);
                Assert.Equal(on, Log(parms, "logsetup.log") != null);
                Assert.Equal(on, Log(parms, "backup.log") != null);
                Assert.Equal(!on, Log(parms, "tables.sql.log").Contains("WHENEVER SQLERROR EXIT"));
            }
        }

        [Fact]
        public void UninstallRunsTheFoldersUninstallInf()
        {
            MakeDatabase("PVDB");
            SetupParams parms = Parms(Folder("dbscript.inf", "Tables;SQLPLUS;tables\n", "uninstall.inf", "Drop;SQLPLUS;drop_views\n"), "PVDB");
            Assert.Equal(ActionResult.Success, new Database(null).RunUninstallDBScripts(parms, null, null));
            Assert.NotNull(Log(parms, "drop_views.sql.log"));
            Assert.Null(Log(parms, "tables.sql.log"));
        }

        [Fact]
        public void CreateOverAnExistingServiceNeedsThreeConfirmations()
        {
            MakeDatabase("OLDDB");
            SetupParams parms = Parms(Path.Combine(CopyExample(), "create"), "OLDDB");
            Directory.CreateDirectory(parms.logDir);
            Answer = text => DialogResult.No;
            Assert.Equal(ActionResult.Failure, Create(parms));
            Assert.Single(Messages);
            Assert.Null(Log(parms, "oradim.log"));

            Answer = text => null;
            Assert.Equal(ActionResult.Success, Create(parms));
            Assert.Equal(3, Messages.Count(m => m.Contains("\"OLDDB\"")));
            Assert.Contains("-DELETE -SID OLDDB", Log(parms, "oradim.log"));
            Assert.Contains("-createDatabase", Log(parms, "dbca.log"));
        }

        [Fact]
        public void CreateFailsWithoutTheTemplateForTheOracleVersion()
        {
            File.Delete(Path.Combine(Data, "NEWDB.db"));
            SetupParams parms = Parms(Path.Combine(CopyExample(), "create"), "NEWDB");
            File.Delete(Path.Combine(parms.scriptDir, "TeltevoVision.19c.dbt"));
            Directory.CreateDirectory(parms.logDir);
            Assert.Equal(ActionResult.Failure, Create(parms));
            Assert.Contains(Messages, m => m.StartsWith("Noe gikk galt under oppretting av databaseinstansen"));
            Assert.False(File.Exists(Path.Combine(Data, "NEWDB.db")));
        }

        [Fact]
        public void CreateByDatabaseType()
        {
            MakeDatabase("CDB1");
            File.Delete(Path.Combine(Data, "PDB1.db"));
            SetupParams pluggable = Parms(Path.Combine(CopyExample(), "create"), "PDB1");
            pluggable.databaseType = SetupParams.eDatabaseType.PdbPluggable;
            pluggable.cdbName = "CDB1";
            Directory.CreateDirectory(pluggable.logDir);
            Assert.Equal(ActionResult.Success, Create(pluggable));
            Assert.Contains("-createPluggableDatabase -pdbName PDB1 -sourceDB CDB1", Log(pluggable, "dbca.log"));
            Assert.Contains("PVISION01.DBF", Log(pluggable, "pdb_createtablespacesanduser.log"));
            Assert.NotNull(Log(pluggable, "gps.log"));
            SetupParams taken = Parms(Path.Combine(CopyExample(), "create"), "PDB1");
            taken.databaseType = SetupParams.eDatabaseType.PdbPluggable;
            taken.cdbName = "CDB1";
            Directory.CreateDirectory(taken.logDir);
            Assert.Equal(ActionResult.Failure, Create(taken));
            Assert.Null(Log(taken, "gps.log"));

            File.Delete(Path.Combine(Data, "CDB2.db"));
            SetupParams container = Parms(Path.Combine(CopyExample(), "create"), "CDB2");
            container.databaseType = SetupParams.eDatabaseType.CdbContainer;
            Directory.CreateDirectory(container.logDir);
            Assert.Equal(ActionResult.Success, Create(container));
            Assert.NotNull(Log(container, "createuser.log"));
            Assert.Null(Log(container, "gps.log"));

            MakeDatabase("REUSEDB", "INSERT INTO v$session VALUES(12, 34, 'INTERFACEVERSION001', 'ACTIVE');");
            SetupParams existing = Parms(Path.Combine(CopyExample(), "create"), "REUSEDB");
            existing.databaseType = SetupParams.eDatabaseType.SingleInstanceRemote;
            existing.useExistingService = true;
            Directory.CreateDirectory(existing.logDir);
            Assert.Equal(ActionResult.Success, Create(existing));
            Assert.Contains("ALTER SYSTEM KILL SESSION '12,34' IMMEDIATE;", Log(existing, "killsession.log"));
            Assert.Contains("DROP USER interfaceversion001 CASCADE;", Log(existing, "dropschema.log"));
            Assert.Null(Log(existing, "dbca.log"));
        }
    }
}
