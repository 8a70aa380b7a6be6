/*
 * Drives the program's main window as a user would, one fact per job. Each test builds its inputs
 * with Harness: databases through MakeDatabase, an ini through WriteIni, a fresh media copy
 * through CopyExample. It then starts the form with WithForm and StartArgs, sets controls by their
 * field names with Get, presses buttons with Click, and waits with WaitForMessage or PumpUntil for
 * the message box that ends a job. Assertions then read the form's controls, the per-run log files
 * under a script folder, the data folder, the ini or the registry. Tests share Harness's static
 * Messages, ChosenPath and Answer, so they depend on running one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using VALVIVEX.PdWixTest;
using VALVIVEX.VALVIVEXVision;
using Xunit;
using static PVDBUtility.Tests.Harness;

namespace PVDBUtility.Tests
{
    /// <summary>
    /// One test for each of the program's jobs, run through the main window the way a user runs it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Returns the single run folder under &lt;scriptDir&gt;/log/&lt;connection&gt;. Single()
        /// throws on zero or several folders, which holds only because each test copies the media
        /// afresh. The tests name the connection as the connect string with ':' and '/' turned into
        /// '_', so localhost:1521/PVDB becomes localhost_1521_PVDB.
        /// </summary>
        private static string LogFolder(string scriptDir, string connection)
        {
            return Directory.GetDirectories(Path.Combine(scriptDir, "log", connection)).Single();
        }

        /// <summary>The Create tab filled in for a single-instance database that can be created (in batch mode, no SID).</summary>
        private static void FillCreateTab(Form1 form, string media, string sid)
        {
            // Must be the create folder: CreateTabChecksFollowTheInputs shows that pointing it at
            // the upgrade folder disables Create.
            Get<TextBox>(form, "createScriptDirTextBox").Text = Path.Combine(media, "create");
            // A null SID leaves the service box untouched, for batch create, where the batch file
            // supplies the SIDs.
            if (sid != null) Get<ComboBox>(form, "serviceComboBox").Text = sid;
            // Both password boxes must match, or Create is disabled with an error on the confirm
            // box.
            Get<TextBox>(form, "sysPwdTextBox").Text = "manager";
            Get<TextBox>(form, "confirmSysPwdTextBox").Text = "manager";
            // With the built-in account checked, the Oracle home user name and password may stay
            // empty.
            Get<CheckBox>(form, "usingWindowsBuiltInAccountCheckbox").Checked = true;
        }

        [Fact]
        public void StartShowsMediaOracleHomeAndDatabase()
        {
            // The database holds UpgradeableRows, so the form should read 4.6.11226, the last
            // v_install_log row, with the variant GPS shown as GPS_NOR.
            MakeDatabase("PVDB");
            WithForm(StartArgs(WriteIni("localhost:1521/PVDB")), form =>
            {
                Assert.StartsWith("VALVIVEX Vision DB Utility v.", form.Text);
                // The version text comes from the example product.xml that StartArgs passes.
                Assert.Equal("VALVIVEX Vision v5.0.100 (01.06.2026) \"Example\"", Get<TextBox>(form, "teltevoVisionVersionTextBox").Text);
                Assert.Equal("OraDB19Home1", Get<ComboBox>(form, "oraHomeNameComboBox").Text);
                Assert.Equal(Home, Get<TextBox>(form, "oracleHomeTextBox").Text);
                Assert.Equal("19.0.0.0.0 (oraclient19.dll)", Get<TextBox>(form, "oracleHomeVersionTextBox").Text);
                Assert.Equal("localhost:1521/PVDB", Get<TextBox>(form, "dbConnectString").Text);
                Assert.Equal("4.6.11226 (GPS_NOR)", Get<TextBox>(form, "currentVersionTextBox").Text);
                Assert.Equal("AMERICA_AMERICAN.AL32UTF8", Get<TextBox>(form, "databaseCharsetTextBox").Text);
                Assert.Same(Get<TabPage>(form, "tabUpgrade"), Get<TabControl>(form, "tabControl1").SelectedTab);
            });
        }

        [Fact]
        public void CommandLineHelpExitsWithOneAndAnUnknownArgumentShowsUsage()
        {
            // /help ends the process, so it runs in one of its own; Return answers its message box.
            int ExitCode(string args)
            {
                // Starts the assembly under mono in a process of its own, so the program ending
                // itself does not end the test run.
                using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(Form1).Assembly.Location + "\" " + args) { UseShellExecute = false }))
                {
                    // Waits at most 60 times 500 ms, about 30 seconds, pressing Return through
                    // xdotool after each wait to dismiss any message box blocking the exit.
                    for (int i = 0; i < 60 && !program.WaitForExit(500); i++)
                    {
                        Process.Start("xdotool", "key Return").WaitForExit();
                    }
                    Assert.True(program.HasExited, args);
                    return program.ExitCode;
                }
            }
            Assert.Equal(1, ExitCode("/help"));

            // /autoupgrade without its script path shows the error and ends, with no upgrade begun.
            MakeDatabase("PVDB");
            // Each argument is quoted because the media and ini paths are joined into one command
            // line; /autoupgrade comes last, with no script path after it.
            Assert.Equal(0, ExitCode(string.Join(" ", StartArgs(WriteIni("localhost:1521/PVDB"), "/autoupgrade").Select(arg => "\"" + arg + "\""))));

            // Record.Exception swallows whatever WithForm rethrows for the bad argument; only the
            // usage text caught into Messages by the dialog answerer is checked.
            Record.Exception(() => WithForm(new[] { "/bogus" }, form => { }));
            Assert.Contains(Messages, m => m.StartsWith("Error: Invalid command line") && m.Contains("Usage:"));
        }

        [Fact]
        public void UpgradeRunsTheScriptFolderAndLogsEachStep()
        {
            MakeDatabase("PVDB");
            string media = CopyExample();
            WithForm(StartArgs(WriteIni("localhost:1521/PVDB")), form =>
            {
                Get<TextBox>(form, "upgradeScriptDirTextBox").Text = Path.Combine(media, "upgrade");
                // Changes the database after the form has read it at start, adding a newer install
                // row and another charset. The asserts at 375–376 hold only if the form reads the
                // database again once the upgrade ends. The new version comes from this row, not
                // from the scripts.
                Run("sqlite3", Path.Combine(Data, "PVDB.db"), "INSERT INTO v_install_log VALUES('Upgrade', '4.6.12001', '01.03.2020');"
                    + "UPDATE props$ SET value$='WE8MSWIN1252' WHERE name='NLS_CHARACTERSET';");
                Click(form, "upgradeButton");
                WaitForMessage("Database upgrade finished!");
                Assert.Equal("4.6.12001 (GPS_NOR)", Get<TextBox>(form, "currentVersionTextBox").Text);
                Assert.Equal("AMERICA_AMERICAN.WE8MSWIN1252", Get<TextBox>(form, "databaseCharsetTextBox").Text);

                // Each script step gets its own log in the run folder, and the scripts' subfolders
                // (v50 here) are kept under it.
                string log = LogFolder(Path.Combine(media, "upgrade"), "localhost_1521_PVDB");
                Assert.Contains("ALTER TABLE sys_info", File.ReadAllText(Path.Combine(log, "tables.sql.log")));
                Assert.Contains("CREATE OR REPLACE VIEW", File.ReadAllText(Path.Combine(log, "v50", "views.sql.log")));
                // The install-log call carries 5.0.100, the version read from product.xml.
                Assert.Contains("sp_log_install(2,'5.0.100','01/06/2026'", File.ReadAllText(Path.Combine(log, "logsetup.log")));
                Assert.Contains("Database upgrade finished!", Get<ListBox>(form, "listBox1").Items.Cast<string>());
                ToolStripProgressBar progress = Get<ToolStripProgressBar>(form, "toolStripProgressBar1");
                // A full progress bar means every step counted towards it.
                Assert.Equal(progress.Maximum, progress.Value);
            });
        }

        [Fact]
        public void UninstallRunsTheChosenUninstallInf()
        {
            MakeDatabase("PVDB");
            string media = CopyExample();
            string uninstall = Path.Combine(media, "upgrade", "uninstall.inf");
            // One step of three ';'-separated fields naming a single script.
            File.WriteAllText(uninstall, "Dropping views;SQLPLUS;drop_views\n");
            WithForm(StartArgs(WriteIni("localhost:1521/PVDB")), form =>
            {
                // The box takes the .inf file itself rather than the folder.
                Get<TextBox>(form, "upgradeScriptDirTextBox").Text = uninstall;
                Click(form, "upgradeButton");
                WaitForMessage("Uninstall finished!");
                string log = LogFolder(Path.Combine(media, "upgrade"), "localhost_1521_PVDB");
                Assert.Contains("drop_views.sql", File.ReadAllText(Path.Combine(log, "drop_views.sql.log")));
                // Without tables.sql.log, only the chosen file's step ran, not the folder's own
                // steps.
                Assert.False(File.Exists(Path.Combine(log, "tables.sql.log")));
            });
        }

        [Fact]
        public void BatchUpgradeUpgradesEachConnectStringWithOneMessage()
        {
            MakeDatabase("PVDB1");
            MakeDatabase("PVDB2");
            string media = CopyExample();
            string batch = Path.Combine(media, "batch.txt");
            // The second line has spaces around it; both logs existing below shows it was trimmed
            // and used.
            File.WriteAllText(batch, "localhost:1521/PVDB1\n  localhost:1521/PVDB2  \n");
            WithForm(StartArgs(WriteIni("localhost:1521/PVDB1"), "/batchfile", batch), form =>
            {
                Get<TextBox>(form, "upgradeScriptDirTextBox").Text = Path.Combine(media, "upgrade");
                Click(form, "upgradeButton");
                WaitForMessage("Database upgrades finished!");
                // Two texts in all, one of them the final message; a finished box for each connect
                // string on top of that would make three or more.
                Assert.Equal(2, Messages.Count);
                Assert.True(File.Exists(Path.Combine(LogFolder(Path.Combine(media, "upgrade"), "localhost_1521_PVDB1"), "tables.sql.log")));
                Assert.True(File.Exists(Path.Combine(LogFolder(Path.Combine(media, "upgrade"), "localhost_1521_PVDB2"), "tables.sql.log")));
            });
        }

        [Fact]
        public void AutoUpgradeRunsTheUpgradeInTheSimpleLayoutThenCloses()
        {
            MakeDatabase("PVDB");
            string media = CopyExample();
            string script = Path.Combine(media, "upgrade", "dbscript.inf");
            // No click follows: /autoupgrade with a script path starts the upgrade by itself.
            WithForm(StartArgs(WriteIni("localhost:1521/PVDB"), "/autoupgrade", script), form =>
            {
                WaitForMessage("Database upgrade finished!");
                // A hidden tab control is the simple layout.
                Assert.False(Get<TabControl>(form, "tabControl1").Visible);
                Assert.True(File.Exists(Path.Combine(LogFolder(Path.Combine(media, "upgrade"), "localhost_1521_PVDB"), "tables.sql.log")));
                // The form closes itself after the upgrade; waiting for disposal checks that.
                PumpUntil(() => form.IsDisposed);
            });
        }

        [Fact]
        public void CreateMakesTheDatabaseWithTheTemplateAndWritesPvisionIni()
        {
            // The data folder is shared by the whole run, so an earlier NEWDB would otherwise
            // already exist.
            File.Delete(Path.Combine(Data, "NEWDB.db"));
            string media = CopyExample();
            string ini = WriteIni("");
            WithForm(StartArgs(ini), form =>
            {
                Assert.Same(Get<TabPage>(form, "tabCreate"), Get<TabControl>(form, "tabControl1").SelectedTab);
                FillCreateTab(form, media, "NEWDB");
                // Read back below from the registry's LRU key as TotalMemory, so the form keeps
                // the last value used.
                Get<NumericUpDown>(form, "memTargetNumericUpDown").Value = 35;
                Click(form, "createButton");
                WaitForMessage("Database creation finished!");

                string log = LogFolder(Path.Combine(media, "create"), "localhost_1521_NEWDB");
                // dbca is given the template from the chosen create folder, and the SID typed in
                // the service box.
                Assert.Contains(Path.Combine(media, "create", "TeltevoVision.19c.dbt"), File.ReadAllText(Path.Combine(log, "dbca.log")));
                Assert.Contains("-sid NEWDB", File.ReadAllText(Path.Combine(log, "dbca.log")));
                Assert.True(File.Exists(Path.Combine(Data, "NEWDB.db")));
                Assert.Contains("pvision.dmp", File.ReadAllText(Path.Combine(log, "import.log")));
            });
            // Read after WithForm returns, once the window is gone: the ini then names the new
            // database and keeps the same encrypted credentials.
            string[] lines = File.ReadAllLines(ini);
            Assert.Contains("DatabaseAlias=localhost:1521/NEWDB", lines);
            Assert.Contains("UID=" + LegacyVisionCrypto.Encrypt("interfaceversion001"), lines);
            Assert.Contains("PWD=" + LegacyVisionCrypto.Encrypt("secret"), lines);
            using (RegistryKey lru = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VALVIVEX Norge AS\\VALVIVEX Vision\\PVDBUtility\\LRU"))
            {
                Assert.Equal(35m, Convert.ToDecimal(lru.GetValue("TotalMemory")));
            }
        }

        [Fact]
        public void BatchCreateMakesEachSidWithItsOwnDump()
        {
            File.Delete(Path.Combine(Data, "BDB1.db"));
            File.Delete(Path.Combine(Data, "BDB2.db"));
            string media = CopyExample();
            string dumps = Path.Combine(media, "dumps");
            Directory.CreateDirectory(dumps);
            // Empty dump files named after each SID.
            File.WriteAllText(Path.Combine(dumps, "BDB1.dmp"), "");
            File.WriteAllText(Path.Combine(dumps, "BDB2.dmp"), "");
            string batch = Path.Combine(media, "sids.txt");
            File.WriteAllText(batch, "BDB1\nBDB2\n");
            string ini = WriteIni("");
            WithForm(StartArgs(ini, "/batchfile", batch), form =>
            {
                FillCreateTab(form, media, null);
                Get<CheckBox>(form, "useAlternateDmpFileCheckbox").Checked = true;
                // A folder, not a file; BDB2's import log naming BDB2.dmp shows each SID takes
                // <SID>.dmp from it.
                Get<TextBox>(form, "alternateDmpFileTextBox").Text = dumps;
                Click(form, "createButton");
                WaitForMessage("Databases created!");
                Assert.Contains(Path.Combine(dumps, "BDB2.dmp"), File.ReadAllText(Path.Combine(LogFolder(Path.Combine(media, "create"), "localhost_1521_BDB2"), "import.log")));
            });
            Assert.True(File.Exists(Path.Combine(Data, "BDB1.db")));
            Assert.True(File.Exists(Path.Combine(Data, "BDB2.db")));
            // Batch create does not write the last SID into the ini.
            Assert.DoesNotContain("DatabaseAlias=localhost:1521/BDB2", File.ReadAllLines(ini));
        }

        [Fact]
        public void CreateTabChecksFollowTheInputs()
        {
            // CDB1 exists so it can be named as the container database further down.
            MakeDatabase("CDB1");
            string media = CopyExample();
            WithForm(StartArgs(WriteIni("")), form =>
            {
                ErrorProvider errors = Get<ErrorProvider>(form, "errorProvider1");
                Button create = Get<Button>(form, "createButton");
                TextBox confirm = Get<TextBox>(form, "confirmSysPwdTextBox");
                TextBox scriptDir = Get<TextBox>(form, "createScriptDirTextBox");
                CheckBox builtIn = Get<CheckBox>(form, "usingWindowsBuiltInAccountCheckbox");
                CheckBox useDump = Get<CheckBox>(form, "useAlternateDmpFileCheckbox");
                ComboBox type = Get<ComboBox>(form, "databaseTypeComboBox");
                ComboBox service = Get<ComboBox>(form, "serviceComboBox");
                FillCreateTab(form, media, "NEWDB");
                // Each block below breaks one input, expects Create disabled and an error on that
                // control, then restores it so the next block starts from valid inputs.
                Assert.True(create.Enabled);

                confirm.Text = "other";
                Assert.False(create.Enabled);
                Assert.NotEqual("", errors.GetError(confirm));
                confirm.Text = "manager";

                scriptDir.Text = Path.Combine(media, "upgrade");
                Assert.False(create.Enabled);
                Assert.NotEqual("", errors.GetError(scriptDir));
                scriptDir.Text = Path.Combine(media, "create");

                useDump.Checked = true;
                // The named dump file does not exist.
                Get<TextBox>(form, "alternateDmpFileTextBox").Text = Path.Combine(media, "missing.dmp");
                Assert.False(create.Enabled);
                Assert.NotEqual("", errors.GetError(Get<TextBox>(form, "alternateDmpFileTextBox")));
                useDump.Checked = false;

                builtIn.Checked = false;
                Assert.False(create.Enabled);
                Get<TextBox>(form, "oracleHomeUserNameTextBox").Text = "oracle";
                Get<TextBox>(form, "oracleHomeUserPasswordTextBox").Text = "secret";
                Assert.True(create.Enabled);

                // 0.5 is below the accepted range; the error names 404MB.
                Get<NumericUpDown>(form, "memTargetNumericUpDown").Value = 0.5m;
                Assert.Contains("404MB", errors.GetError(Get<NumericUpDown>(form, "memTargetNumericUpDown")));

                // The service cdb1 differs from the container CDB1 only in case, and the test
                // expects an error on it.
                type.SelectedIndex = (int)VALVIVEX.VALVIVEXVision.SetupUtils.SetupParams.eDatabaseType.PdbPluggable;
                Get<ComboBox>(form, "cdbNameComboBox").Text = "CDB1";
                service.Text = "cdb1";
                Assert.NotEqual("", errors.GetError(service));

                // A remote single instance forces the existing service and disables the server
                // name box.
                type.SelectedIndex = (int)VALVIVEX.VALVIVEXVision.SetupUtils.SetupParams.eDatabaseType.SingleInstanceRemote;
                Assert.True(Get<CheckBox>(form, "useExistingServiceCheckBox").Checked);
                Assert.False(Get<TextBox>(form, "serverNameTextBox").Enabled);
            });
        }

        [Fact]
        public void MemoryTargetShowsItsShareOfTheRamAndMarksValuesOutOfRange()
        {
            WithForm(StartArgs(WriteIni("")), form =>
            {
                NumericUpDown target = Get<NumericUpDown>(form, "memTargetNumericUpDown");
                target.Value = 50;
                uint ram = Utilities.GetSystemTotalPhysicalRamInKbytes();
                // If ram is 8388608 KB, the text reads "% of 8192MB = 4096MB"; the share is
                // 8388608 * 50 / 100 / 1024 rounded by Convert.ToUInt32.
                Assert.Equal("% of " + ram / 1024 + "MB = " + Convert.ToUInt32(ram * 50m / 100 / 1024) + "MB", Get<TextBox>(form, "textBox2").Text);
                Assert.Equal("", Get<ErrorProvider>(form, "errorProvider1").GetError(target));

                target.Value = 99.8m;
                // 99.8 percent is out of range; only the message's prefix is checked.
                Assert.StartsWith("Memory Target må ligge mellom", Get<ErrorProvider>(form, "errorProvider1").GetError(target));
            });
        }

        [Fact]
        public void ChoosingAnOracleHomeShowsItsDetails()
        {
            const string key = "SOFTWARE\\ORACLE\\KEY_OraClient19Home2";
            // Reuses Home, so the version lookup finds the same bin as the first home.
            string oracleHome = Home;
            using (RegistryKey home = Registry.LocalMachine.CreateSubKey(key))
            {
                home.SetValue("ORACLE_HOME", oracleHome);
                home.SetValue("ORACLE_HOME_NAME", "OraClient19Home2");
                home.SetValue("ORACLE_BASE", Root);
                home.SetValue("NLS_LANG", "AMERICAN_AMERICA.AL32UTF8");
            }
            try
            {
                // The second home is in the registry before the form starts, so it appears in the
                // list.
                WithForm(StartArgs(WriteIni("")), form =>
                {
                    ComboBox homes = Get<ComboBox>(form, "oraHomeNameComboBox");
                    homes.SelectedItem = homes.Items.Cast<ComboboxItem>().Single(item => item.Text == "OraClient19Home2");
                    Assert.Equal("AMERICAN_AMERICA.AL32UTF8", Get<TextBox>(form, "oracleHomeNlsLangTextBox").Text);
                    homes.SelectedItem = homes.Items.Cast<ComboboxItem>().Single(item => item.Text == "OraDB19Home1");
                    // Switching back shows the first home's own values again, not those left by
                    // the second home.
                    Assert.Equal("NORWEGIAN_NORWAY.WE8MSWIN1252", Get<TextBox>(form, "oracleHomeNlsLangTextBox").Text);
                    Assert.Equal(Home, Get<TextBox>(form, "oracleHomeTextBox").Text);
                    Assert.Equal("19.0.0.0.0 (oraclient19.dll)", Get<TextBox>(form, "oracleHomeVersionTextBox").Text);
                    Assert.Equal(Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit", Get<TextBox>(form, "windowsPlatformTextBox").Text);
                    Assert.Equal(Environment.Is64BitProcess ? "64-bit" : "32-bit", Get<TextBox>(form, "oraclePlatformTextBox").Text);
                });
            }
            finally
            {
                // Removed even on failure, so no later window lists the extra home.
                Registry.LocalMachine.DeleteSubKeyTree(key);
            }
        }

        [Fact]
        public void LeavingTheConnectStringReadsThatDatabase()
        {
            MakeDatabase("PVDB");
            // Variant BHT and a newer Service Pack row; the expected text 5.0.100 (OHCS_NOR) means
            // Service Pack rows count and BHT shows as OHCS_NOR.
            MakeDatabase("OTHERDB", UpgradeableRows + "UPDATE sys_info SET si_value='BHT'; INSERT INTO v_install_log VALUES('Service Pack', '5.0.100', '01.06.2026');"
                + "UPDATE props$ SET value$='WE8MSWIN1252' WHERE name='NLS_CHARACTERSET';");
            WithForm(StartArgs(WriteIni("localhost:1521/PVDB")), form =>
            {
                TextBox connectString = Get<TextBox>(form, "dbConnectString");
                connectString.Text = "localhost:1521/OTHERDB";
                // Setting Text alone is not what the test relies on; the database is read when
                // Leave is raised.
                Raise(connectString, "Leave");
                Assert.Equal("5.0.100 (OHCS_NOR)", Get<TextBox>(form, "currentVersionTextBox").Text);
                Assert.Equal("AMERICA_AMERICAN.WE8MSWIN1252", Get<TextBox>(form, "databaseCharsetTextBox").Text);
            });
        }

        [Fact]
        public void SaveLogWritesTheLogListToTheChosenFile()
        {
            string file = NewPath("saved") + ".log";
            WithForm(StartArgs(WriteIni("localhost:1521/PVDB")), form =>
            {
                ListBox log = Get<ListBox>(form, "listBox1");
                log.Items.Add("first line");
                log.Items.Add("second line");
                // Set before the click, since the dialog answerer types ChosenPath into the file
                // dialog and presses its button.
                ChosenPath = file;
                Click(form, "saveLogButton");
                WaitForMessage("Log file written!");
                // The answerer enqueues the dialog's file name before replacing it, so this checks
                // the name the dialog offered first.
                Assert.Contains("Upgrade.log", Messages);
            });
            // Read after the window closes.
            Assert.Equal(new[] { "first line", "second line" }, File.ReadAllLines(file));
        }

        [Fact]
        public void LayoutMenusAndButtonsShowAndHideItsParts()
        {
            WithForm(StartArgs(WriteIni("localhost:1521/PVDB")), form =>
            {
                TabControl tabs = Get<TabControl>(form, "tabControl1");
                TabPage create = Get<TabPage>(form, "tabCreate");
                ListBox log = Get<ListBox>(form, "listBox1");

                // The menu item toggles the Create tab off and back on.
                Click(form, "switchToadvancedToolStripMenuItem");
                Assert.DoesNotContain(create, tabs.TabPages.Cast<TabPage>());
                Click(form, "switchToadvancedToolStripMenuItem");
                Assert.Contains(create, tabs.TabPages.Cast<TabPage>());

                // The button hides the log; the menu item shows it again.
                Click(form, "showLogButton");
                Assert.False(log.Visible);
                Click(form, "logToolStripMenuItem");
                Assert.True(log.Visible);

                // Hiding the tabs turns the button's text to ">>>".
                Click(form, "moreButton");
                Assert.False(tabs.Visible);
                Assert.Equal(">>>", Get<Button>(form, "moreButton").Text);
                Click(form, "moreButton");
                Assert.True(tabs.Visible);

                Click(form, "exitToolStripMenuItem");
                // Exit hides the form; PumpUntil lets its close run before WithForm disposes it.
                PumpUntil(() => !form.Visible);
            });
        }

        [Fact]
        public void BrowseButtonsFillTheirBoxes()
        {
            string media = CopyExample();
            // The paths the dialogs return are created first, so each browse has something real to
            // pick.
            Directory.CreateDirectory(Path.Combine(media, "oradata"));
            Directory.CreateDirectory(Path.Combine(media, "recovery"));
            File.WriteAllText(Path.Combine(media, "pvision.dmp"), "");
            File.WriteAllText(Path.Combine(media, "batch.txt"), "");
            WithForm(StartArgs(WriteIni("")), form =>
            {
                ChosenPath = Path.Combine(media, "upgrade", "dbscript.inf");
                Click(form, "button6");
                Assert.Equal(ChosenPath, Get<TextBox>(form, "upgradeScriptDirTextBox").Text);

                ChosenPath = Path.Combine(media, "create", "gps.sql");
                Click(form, "button7");
                // Choosing a file in the create folder fills the box with that file's folder.
                Assert.Equal(Path.Combine(media, "create"), Get<TextBox>(form, "createScriptDirTextBox").Text);

                Get<CheckBox>(form, "useAlternateDmpFileCheckbox").Checked = true;
                ChosenPath = Path.Combine(media, "pvision.dmp");
                Click(form, "button8");
                Assert.Equal(ChosenPath, Get<TextBox>(form, "alternateDmpFileTextBox").Text);

                ChosenPath = Path.Combine(media, "oradata");
                Click(form, "browseDataFileDirButton");
                Assert.Equal(ChosenPath, Get<TextBox>(form, "dataFileDestinationTextBox").Text);

                ChosenPath = Path.Combine(media, "recovery");
                Click(form, "browseRecoveryAreaDirButton");
                Assert.Equal(ChosenPath, Get<TextBox>(form, "recoveryAreaDestinationTextBox").Text);

                ChosenPath = Path.Combine(media, "batch.txt");
                Click(form, "button1");
                // Choosing a batch file shows this text in the connect string box instead of a
                // connect string.
                Assert.Equal("Using batch file '" + ChosenPath + "'", Get<TextBox>(form, "dbConnectString").Text);
            });
        }
    }
}
