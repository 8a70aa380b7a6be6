/*
 * Windows Forms front end that creates or upgrades Oracle database schemas. It gathers settings
 * from the form, an ini file, the registry and the command line, and hands them to the Database
 * class as a SetupParams object. Form1_Load parses the arguments, reads the ini file and fills the
 * Oracle home and service lists; under /autoupgrade it starts an upgrade at once. The Upgrade and
 * Create buttons each start a BackgroundWorker that handles either one database or every line of a
 * batch file. Worker code reaches the controls through helper methods that re-invoke themselves on
 * the UI thread, and progress comes back through InitProgressCallback and ProgressCallback. On the
 * Create tab nearly every change event ends in EnableControls, which recomputes error marks,
 * enabled states and whether Create may be pressed.
 */
using VALVIVEX.VALVIVEXVision;
using VALVIVEX.VALVIVEXVision.OracleUtils;
using VALVIVEX.VALVIVEXVision.SetupUtils;
using VALVIVEX.PdWixTest;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OracleClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Teltevo.TeltevoVision;
using VALVIVEX.Teltevo;
using PVDBUtility;
using Database = VALVIVEX.VALVIVEXVision.Database;

namespace VALVIVEX.PdWixTest
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Form height recorded in Form1_Load plus 24, before ShowLogWindow resizes the form;
        /// SetAdvancedGUIMode returns to this height when the tab control is shown.
        /// </summary>
        private int _initialFormHeight;
        /// <summary>
        /// Listbox and save-button layout values recorded in Form1_Load as the designer laid them
        /// out.
        /// </summary>
        private int _initialListBox1Height;
        private int _initialListBox1Top;
        private int _initialSaveLogButtonTop;

        /// <summary>
        /// Set by /ini; otherwise Form1_Load uses "..\pvision.ini" if that file exists, else
        /// "pvision.ini". Both defaults are relative, so they resolve against the process's current
        /// directory.
        /// </summary>
        string _pvisionIniPath = "";
        /// <summary>
        /// Filled from the value after /autoupgrade; otherwise Form1_Load defaults it to the
        /// "upgrade" folder under the current directory.
        /// </summary>
        string _dbscriptDir;

        SoftwareInformation si;
        /// <summary>
        /// Decides whether the tab control is shown. Form1_Load sets it to the opposite of
        /// _autoUpgrade just before SetAdvancedGUIMode.
        /// </summary>
        bool _more;
        /// <summary>
        /// Set by /autoupgrade. It makes Form1_Load press Upgrade itself and makes the form close
        /// when that worker completes.
        /// </summary>
        bool _autoUpgrade;
        /// <summary>
        /// Recomputed in Form1_Load: true only when the ini file gives no DatabaseAlias, in which
        /// case the form opens on the Create tab.
        /// </summary>
        bool _activateCreateTab;
        /// <summary>
        /// Set by /debug and copied to Database.Debug before each upgrade or create.
        /// </summary>
        bool bDebug;
        /// <summary>
        /// Database instance created in Form1_Load and reused for every upgrade; createOneDatabase
        /// builds a fresh instance for each database instead.
        /// </summary>
        Database _db;

        string _appDir;
        /// <summary>
        /// DatabaseAlias from the ini file. It fills the Upgrade tab's connect string and is put
        /// back there when choosing a batch file is cancelled.
        /// </summary>
        string _dbConnectString;
        /// <summary>
        /// Application user and password, decrypted from the ini file by readPvisionIni. They are
        /// used for the version query and passed on as the application credentials.
        /// </summary>
        string _appUser;
        string _appPwd;
        /// <summary>
        /// Path given with /productxml. When set, readProductFile always loads this file and
        /// ignores the directory it is passed.
        /// </summary>
        string _productXmlFile;
        /// <summary>
        /// Non-empty means batch mode: the upgrade and create workers handle one database per line
        /// of this file, and the connect string and service fields are disabled.
        /// </summary>
        string _batchFile;

        /// <summary>
        /// Cache filled by retrieveDatabaseInformation. While it is non-empty, later calls skip the
        /// database unless they pass bOverwrite.
        /// </summary>
        string _databaseCurrentVersion;
        string _databaseCurrentProductID;

        /// <summary>
        /// Only builds the designer controls; all further setup waits for Form1_Load, which runs
        /// when the form is first shown.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            si = new SoftwareInformation();
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////

        void textBox2_TextChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Given to Database.SetEventHandlers as the status-message handler. Its body is empty, so
        /// those messages are not shown anywhere.
        /// </summary>
        private void SetStatusMsg(string message)
        {
        }

        /// <summary>
        /// Appends a line to the log listbox from any thread. Off the UI thread it calls itself
        /// again through Invoke, which blocks the worker until the UI thread has added the line.
        /// finished is only passed along on that marshalled call.
        /// </summary>
        private ActionResult appendProcessOutputToListbox(string text, bool finished)
        {
            if (listBox1.InvokeRequired)
            {
                PdWixUtils.appendProcessOutputToListboxCallback d = new PdWixUtils.appendProcessOutputToListboxCallback(appendProcessOutputToListbox);
                listBox1.Invoke(d, new object[] { text, finished });
                return ActionResult.Success;
            }
            else
            {
                // Selecting the index Add returns scrolls the list so the newest line stays
                // visible. DoEvents then lets pending paint messages run before returning.
                listBox1.SelectedIndex = listBox1.Items.Add(text);
                Application.DoEvents();
                return ActionResult.Success;

            }
        }

        /// <summary>
        /// Shows the database version text. Thread affinity is tested on listBox1; this works for
        /// any control because all of them were created on the same UI thread.
        /// </summary>
        private void setCurrentVersionTextbox(string text, bool b)
        {
            if (listBox1.InvokeRequired)
            {
                PdWixUtils.setCurrentVersionTextboxCallback d = new PdWixUtils.setCurrentVersionTextboxCallback(setCurrentVersionTextbox);
                listBox1.Invoke(d, new object[] { text, b });
                return;
            }
            else
            {
                currentVersionTextBox.Text = text;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Same marshalling pattern, but the text goes to databaseCharsetTextBox on the Upgrade
        /// tab, not to oracleHomeNlsLangTextBox in the Oracle home group.
        /// </summary>
        private void setNlsLangTextbox(string text, bool b)
        {
            if (listBox1.InvokeRequired)
            {
                PdWixUtils.setNlsLangTextboxCallback d = new PdWixUtils.setNlsLangTextboxCallback(setNlsLangTextbox);
                listBox1.Invoke(d, new object[] { text, b });
                return;
            }
            else
            {
                databaseCharsetTextBox.Text = text;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Marshalled because both workers clear the log before a batch run.
        /// </summary>
        private void clearListbox()
        {
            if (listBox1.InvokeRequired)
            {
                PdWixUtils.clearListboxCallback d = new PdWixUtils.clearListboxCallback(clearListbox);
                listBox1.Invoke(d);
                return;
            }
            else
            {
                listBox1.Items.Clear();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Called at the start of an operation with the number of steps to come. It clears the
        /// status label and resets the bar to an empty, stepping progress bar.
        /// </summary>
        public ActionResult InitProgressCallback(string actionName, string progressString, int tickIncrement, int totalTicks)
        {
            if (this.InvokeRequired)
            {
                PdWixUtils.initProgressCallbackCallback d = new PdWixUtils.initProgressCallbackCallback(InitProgressCallback);
                this.Invoke(d, new object[] { actionName, progressString, tickIncrement, totalTicks });
                return ActionResult.Success;
            }
            else
            {
                this.toolStripStatusLabel1.Text = "";

                this.toolStripProgressBar1.Minimum = 0;
                // The extra tick keeps the bar short of full until the end. With totalTicks 10,
                // ten PerformStep calls reach 10 of 11, and only ProgressCallback with finished
                // fills it to 11.
                this.toolStripProgressBar1.Maximum = totalTicks+1;
                this.toolStripProgressBar1.Value = 0;

                this.toolStripProgressBar1.Step = 1;
                this.toolStripProgressBar1.Style = ProgressBarStyle.Blocks;

            }

            return ActionResult.Success;
        }

        /// <summary>
        /// false advances the bar one step and leaves the label unchanged; true sets the label to
        /// "Finished" and fills the bar.
        /// </summary>
        private void ResetProgress(bool finished)
        {
            if (!finished)
                ProgressCallback("", false);
            else
                ProgressCallback("Finished", true);
        }

        /// <summary>
        /// Per-step progress report. An empty progressString keeps the previous label text;
        /// finished jumps the bar to Maximum instead of stepping.
        /// </summary>
        public ActionResult ProgressCallback(string progressString, bool finished)
        {
            if (this.InvokeRequired)
            {
                PdWixUtils.progressCallback d = new PdWixUtils.progressCallback(ProgressCallback);
                this.Invoke(d, new object[] { progressString, finished });
                return ActionResult.Success;
            }
            else
            {
                if (!string.IsNullOrEmpty(progressString))
                {
                    this.toolStripStatusLabel1.Text = progressString;
                }

                if (!finished)
                {
                    this.toolStripProgressBar1.PerformStep();
                }
                else
                {
                    this.toolStripProgressBar1.Value = this.toolStripProgressBar1.Maximum;
                }

                Application.DoEvents();
            }

            return ActionResult.Success;
        }

        /// <summary>
        /// DoWork handler, run on a thread-pool thread. In batch mode it asks for confirmation and
        /// treats each trimmed line of the file as a connect string. Otherwise it upgrades the
        /// single database named in the Upgrade tab's connect string box.
        /// </summary>
        private void upgradeDatabaseWorker(object sender, DoWorkEventArgs e)
        {
            if (!string.IsNullOrEmpty(_batchFile))
            {
                // A missing batch file stops the run before the log is cleared or any database is
                // touched.
                if (!File.Exists(_batchFile))
                {
                    MessageBox.Show($"Error: batch file '{_batchFile}' does not exist! Aborting.");
                    return;
                }

                if (MessageBox.Show($"This will use batch file '{_batchFile}' to upgrade multiple databases!\nDo you want to continue?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    this.clearListbox();

                    using (StreamReader sr = new StreamReader(_batchFile))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine().Trim();
                            // Passing true skips clearing the log and the per-database message
                            // boxes, so the log collects every database and one summary box
                            // follows the loop.
                            upgradeOneDatabase(line, true);
                        }
                    }

                    string text = "Database upgrades finished!";
                    this.appendProcessOutputToListbox(text, true);
                    MessageBox.Show(text, "VALVIVEX Vision Database Utility");
                }
            }
            else
            {
                upgradeOneDatabase(this.dbConnectString.Text, false);
            }
        }

        /// <summary>
        /// Click handler for Upgrade, also called directly from Form1_Load under /autoupgrade.
        /// </summary>
        private void upgradeButtonClick(object sender, EventArgs e)
        {

            // Create a background worker thread to run the upgrade in the background.
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = false;
            worker.WorkerReportsProgress = true;
            worker.DoWork += upgradeDatabaseWorker;
            worker.ProgressChanged += workerProgressChanged;
            // In unattended mode, closing the form once the worker completes ends the program
            // after the run.
            if (_autoUpgrade)
                worker.RunWorkerCompleted += (s, args) => Close();

            listBox1.Items.Clear();

            // Start the worker thread
            string oracleHomeKeyName = (oraHomeNameComboBox.SelectedItem as ComboboxItem).Value.ToString();
            // The selected Oracle home's key name is passed as the worker argument.
            worker.RunWorkerAsync(oracleHomeKeyName);



        }

        /// <summary>
        /// Builds SetupParams for one upgrade from the form fields and the ini credentials. It
        /// works out the mode and log directory, refreshes the database's version and product ID,
        /// then runs Database.UpgradeDatabase. The result goes to the log and, outside batch mode,
        /// to a message box.
        /// </summary>
        private void upgradeOneDatabase(string connectString, bool bRunningInBatchMode)
        {
            SetupParams parms;

            parms = new SetupParams();
            parms.productXmlFile = _productXmlFile;
            parms.sysPassword = sysPassword.Text;
            parms.applicationUser = _appUser;
            parms.applicationPassword = _appPwd;


            Application.UseWaitCursor = true;

            if (!bRunningInBatchMode)
                clearListbox();

            Application.UseWaitCursor = true;

            // Handlers are rebound on the shared _db before every run so its output lands in this
            // form's log.
            _db.SetEventHandlers(SetStatusMsg,appendProcessOutputToListbox);
            _db.Debug = bDebug;

            parms.scriptDir = this.upgradeScriptDirTextBox.Text;
            // CreateDirectory also creates any missing parent folders and does nothing if the
            // folder already exists.
            Directory.CreateDirectory(parms.scriptDir);

            // The mode comes from the script file name: any name containing "uninstall.inf", in
            // any letter case, means uninstall; everything else is an upgrade.
            if (parms.scriptFileName.ToLower().Contains("uninstall.inf"))
                parms.dbInstallMode = SetupParams.DbInstallMode.UNINSTALL;
            else
                parms.dbInstallMode = SetupParams.DbInstallMode.UPGRADE;

            parms.connectString = connectString;
            parms.oracleHomePath = this.oracleHomeTextBox.Text;

            parms.oracleFullVersion = SoftwareInformation.GetOracleMajorVersion(true);
            parms.oracleHomeKey = SoftwareInformation.GetOracleHomeKey();
            parms.supportDir = Path.GetTempPath();

            // Path separators in the connect string are made safe for a folder name. For example,
            // "host:1521/orcl" becomes "host_1521_orcl", giving scriptDir\log\host_1521_orcl\
            // followed by a yyyyMMdd_HHmmss timestamp folder.
            string serviceString = parms.connectString;
            serviceString = serviceString.Replace('/', '_');
            serviceString = serviceString.Replace(':', '_');
            parms.logDir = System.IO.Path.Combine(parms.scriptDir, Path.Combine(Path.Combine("log", serviceString), DateTime.Now.ToString("yyyyMMdd_HHmmss")));
            // Forced re-query, so each database in a batch reports its own version and product; it
            // fills parms.upgradingFromVersion and parms.productID before the upgrade.
            retrieveDatabaseCurrentVersion(ref parms);
            Directory.CreateDirectory(parms.logDir);

            try
            {

                this.appendProcessOutputToListbox("Upgrading database: " + parms.connectString + "...", false);
                // The current directory is saved and restored around the upgrade because relative
                // paths, such as the default ini path, resolve against it.
                string cur_dir = System.IO.Directory.GetCurrentDirectory();
                ActionResult ares = _db.UpgradeDatabase(parms, InitProgressCallback, ProgressCallback, false);
                System.IO.Directory.SetCurrentDirectory(cur_dir);


                Application.UseWaitCursor = false;
                this.appendProcessOutputToListbox("", false);
                // The finish text follows the install mode; the last branch covers any mode not
                // named here.
                if (ares == ActionResult.Success)
                {
                    string text="";

                    if (parms.dbInstallMode == SetupParams.DbInstallMode.UPGRADE)
                        text = "Database upgrade finished!";
                    else if (parms.dbInstallMode == SetupParams.DbInstallMode.UNINSTALL)
                        text = "Uninstall finished!";
                    else if (parms.dbInstallMode == SetupParams.DbInstallMode.INSTALL)
                        text = "Database creation finished!";
                    else
                        text = "Script execution finished!";

                    this.appendProcessOutputToListbox(text, true);
                    this.ProgressCallback(text, true);
                    if (!bRunningInBatchMode)
                        MessageBox.Show(text, "VALVIVEX Vision Database Utility");
                }
                else
                {
                    string text ="ERROR: An error occurred while upgrading database!";
                    this.appendProcessOutputToListbox(text, true);
                    if (!bRunningInBatchMode)
                        MessageBox.Show(text, "VALVIVEX Vision Database Utility");
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the try only reach the log, with no message box, so a
                // batch loop goes on to its next line.
                Application.UseWaitCursor = false;
                this.appendProcessOutputToListbox("Upgrade failed: " + ex.Message, true);
            }


        }


        /// <summary>
        /// Fills both the service list and the CDB name list with the same Oracle database
        /// services.
        /// </summary>
        private void ListOracleDatabases()
        {
            Database.ListOracleDatbaseServices(serviceComboBox);
            Database.ListOracleDatbaseServices(cdbNameComboBox);
        }

        /// <summary>
        /// Opens a connection with the given credentials and reads three things: the NLS setting,
        /// the latest installed version and the product variant. It stores the last two in the
        /// cache fields and shows them in the Upgrade tab's version box. The work happens only
        /// while the cached version is empty or bOverwrite is true.
        /// </summary>
        private void retrieveDatabaseInformation(string dbConnectString, string userNameString, string passwordString, bool bOverwrite = false)
        {
            // Non-short-circuit |, but both sides are plain bools, so the result is the same as
            // ||.
            if (string.IsNullOrEmpty(_databaseCurrentVersion) | bOverwrite)
            {
                // Pooling=False makes each call open its own physical connection, which is closed
                // when the using block disposes it.
                using (OracleConnection conn = new OracleConnection(String.Format("Server={0};User ID={1};Password={2};Pooling=False;", dbConnectString, userNameString, passwordString)))
                {
                    try
                    {
                        conn.Open(); // OPEN CONNECTION

                        try
                        {
                            // Joins territory, language and character set from sys.props$. For
                            // example, AMERICA, AMERICAN and AL32UTF8 give
                            // "AMERICA_AMERICAN.AL32UTF8".
                            using (OracleCommand command = new OracleCommand("SELECT T.value$ || '_' || L.value$ || '.' || C.value$ FROM sys.props$ T, sys.props$ L, sys.props$ C WHERE T.name='NLS_TERRITORY' AND L.name='NLS_LANGUAGE' AND C.name='NLS_CHARACTERSET'", conn))
                            {
                                string nls_lang = command.ExecuteOracleScalar().ToString();
                                setNlsLangTextbox(nls_lang, false);
                                                      
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure of the NLS query leaves "<undefined?>" in the box, and
                            // the version query still runs on the same connection.
                            setNlsLangTextbox("<undefined?>", false);
                        }

                        try
                        {
                            // Picks the Upgrade or Service Pack row with the latest media_ts date.
                            // If both types share that date, ORDER BY type puts 'Service Pack'
                            // before 'Upgrade', so the scalar comes from the service pack row.
                            using (OracleCommand command = new OracleCommand("SELECT version FROM v_install_log WHERE type IN('Upgrade','Service Pack') AND to_date(media_ts,'DD.MM.YYYY')=(SELECT max(to_date(media_ts,'DD.MM.YYYY')) FROM v_install_log WHERE type IN('Upgrade','Service Pack')) ORDER BY type", conn))
                            {
                                object scalar = command.ExecuteOracleScalar();
                                if (scalar != null)
                                {
                                    _databaseCurrentVersion = scalar.ToString();
                                }
                                else
                                {
                                    _databaseCurrentVersion = "4.0B.363"; // version specified unknown, assumin the lowest version with view V_INSTALL_LOG is 4.0B.363
                                }
                            }
                        }
                        catch (NullReferenceException) // apparently, if there is no rows in V_INSTALL_LOG, a null exception is thrown
                        {
                            _databaseCurrentVersion = "4.0B.363"; // version specified unknown, assumin the lowest version with view V_INSTALL_LOG is 4.0B.363
                        }


                        // Retrieve productID
                        try
                        {
                            // Maps the program variant: a missing value or GPS becomes GPS_NOR,
                            // BHT becomes OHCS_NOR, ARMY becomes ARMY_NOR, and any other value
                            // becomes GPS. Case is ignored because of upper().
                            using (OracleCommand command = new OracleCommand("SELECT decode(upper(nvl(si_value, 'GPS')),'GPS','GPS_NOR','BHT','OHCS_NOR','ARMY','ARMY_NOR','GPS') FROM sys_info WHERE lower(si_section)='program' AND lower(si_entry)='variant' AND si_subentry IS NULL", conn))
                            {
                                _databaseCurrentProductID = command.ExecuteOracleScalar().ToString();
                            }
                        }
                        catch (NullReferenceException)
                        {
                            // A NullReferenceException here, as with no matching row, falls back
                            // to OHCS_NOR.
                            _databaseCurrentProductID = "OHCS_NOR";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures outside the inner catches, such as a failed Open, put the
                        // exception message in the version cache and "?" in the product, so the
                        // box shows the error text followed by "(?)".
                        _databaseCurrentVersion = ex.Message;
                        _databaseCurrentProductID = "?";
                    }
                }

                // Goes through the marshalling helper because upgradeOneDatabase calls this method
                // from the worker thread.
                this.setCurrentVersionTextbox(_databaseCurrentVersion + " (" + _databaseCurrentProductID + ")", false);
            }
        }

        /// <summary>
        /// Queries with the application user and password from parms, not SYS, and copies the
        /// results into parms for the upgrade.
        /// </summary>
        private void retrieveDatabaseCurrentVersion(ref SetupParams parms)
        {
            retrieveDatabaseInformation(parms.connectString, parms.applicationUser, parms.applicationPassword, true);

            parms.upgradingFromVersion = _databaseCurrentVersion;
            parms.productID = _databaseCurrentProductID;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Maps a worker progress report straight onto the status-bar progress bar.
        /// </summary>
        private void workerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Change the value of the ProgressBar to the BackgroundWorker progress.
            toolStripProgressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// DoWork handler for Create; the argument is the Oracle home key name chosen on the UI
        /// thread. In batch mode each line is used untrimmed as a SID. Otherwise the service box
        /// text is the single SID.
        /// </summary>
        private void createDatabaseWorker(object sender, DoWorkEventArgs e)
        {
            string oracleHomeKeyName = (string)e.Argument;

            if (!string.IsNullOrEmpty(_batchFile))
            {
                if (!File.Exists(_batchFile))
                {
                    MessageBox.Show($"Error: batch file '{_batchFile}' does not exist! Aborting.");
                    return;
                }

                if (MessageBox.Show($"This will use batch file '{_batchFile}' to create multiple databases!\nDo you want to continue?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.clearListbox();

                    using (StreamReader sr = new StreamReader(_batchFile))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            // true makes createOneDatabase look for a per-SID dump file and skip
                            // the ini write and per-database message boxes.
                            createOneDatabase(oracleHomeKeyName, line, true);
                        }
                    }

                    string text = "Databases created!";
                    this.appendProcessOutputToListbox(text, true);
                    MessageBox.Show(text, "VALVIVEX Vision Database Utility");
                }
            }
            else
            {
                // Read through GetServiceName because this code runs off the UI thread.
                string database = GetServiceName();
                createOneDatabase(oracleHomeKeyName, database, false);
            }
        }

        /// <summary>
        /// Returns the service box text; called from the create worker and from EnableControls on
        /// the UI thread. From a worker it calls itself again through Invoke and converts the
        /// returned object to a string.
        /// </summary>
        private string GetServiceName()
        {
            string res;

            if (serviceComboBox.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                PdWixUtils.GetServiceNameCallback d = new PdWixUtils.GetServiceNameCallback(GetServiceName);
                res = this.Invoke(d).ToString();
            }
            else
            {
                // It's on the same thread, no need for Invoke.
                res = this.serviceComboBox.Text;
            }
            return res;
        }

        private bool CheckOracleHomeSelection()
        {
            // The check is case-sensitive. The Norwegian prompt warns that an Oracle Client home
            // seems to be selected, where creating a database will not work, and asks whether to
            // go on; No cancels.
            if (this.oracleHomeTextBox.Text.Contains("client") &&
                MessageBox.Show("Det ser ut som om du har valgt en Oracle Client installasjon for å opprette databasen.\nDet vil i så fall ikke fungere. Er du sikker på at du vil fortsette?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.No)
                return false;

            return true;
        }

        /// <summary>
        /// Runs the checks in order: administrator rights, Oracle home choice, required fields,
        /// then memory size, where the user may continue anyway. Only then does it save the
        /// last-used settings and start the create worker with the selected home key.
        /// </summary>
        private void createButtonClick(object sender, EventArgs e)
        {
            if (!VALVIVEX.Security.IsUserAdministrator())
            {
                // Norwegian message: administrator rights are needed, so the action cannot
                // continue.
                MessageBox.Show("Du trenger administratorrettigheter for å kjøre denne funksjonen!\nKan ikke fortsette.");
                return;
            }
             
            if (!CheckOracleHomeSelection())
            {
                return;
            }

            if (!VerifyCreateParameters())
            {
                // Norwegian message: not all required parameters are given. VerifyCreateParameters
                // reruns EnableControls, so the error marks are current when this appears.
                MessageBox.Show("Ikke alle nødvendige parametre er oppgitt!\nKan ikke fortsette.");
                return;
            }

            // A low memory target only warns. The Norwegian prompt says very little memory was
            // given to Oracle and creation may fail; Yes continues.
            if (!VerifyMemoryParameters() &&
                MessageBox.Show("Du har angitt veldig lite minne for Oracle.\nDet kan hende oppretting av basen vil feile.\nVil du likevel fortsette?", "",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
              return;
            }

            // Runs after the administrator check, which matters because it writes under
            // HKEY_LOCAL_MACHINE.
            saveLRUSettings();
            

            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = false;
            worker.WorkerReportsProgress = true;
            worker.DoWork += createDatabaseWorker;
            worker.ProgressChanged += workerProgressChanged;

            // Start the worker thread
            listBox1.Items.Clear();
            string oracleHomeKeyName = (oraHomeNameComboBox.SelectedItem as ComboboxItem).Value.ToString();
            worker.RunWorkerAsync(oracleHomeKeyName);
        }

        /// <summary>
        /// Fails when three quarters of the computed Oracle memory is under 404 MB, so 538 MB fails
        /// (403.5) and 539 MB passes (404.25).
        /// </summary>
        private bool VerifyMemoryParameters()
        {
            uint mbytesTotal = this.calculateOracleTotalMemoryInMBytes();

            if (mbytesTotal * 0.75 < 404)
                return false;

            return true;
        }

        private uint calculateOracleTotalMemoryInMBytes()
        {
            decimal percentage = this.memTargetNumericUpDown.Value;

            // The percentage is applied to total RAM in KB, then divided by 1024. For example,
            // 8388608 KB at 40% gives 3276.8 MB, which Convert.ToUInt32 rounds to 3277.
            return Convert.ToUInt32(Utilities.GetSystemTotalPhysicalRamInKbytes() * percentage / 100 / 1024);
        }

        /// <summary>
        /// Stores memory target, recovery area and data file folders under the LRU registry key for
        /// loadLRUSettings. CreateSubKey opens the key or creates it, and the decimal target is
        /// stored as text.
        /// </summary>
        private void saveLRUSettings()
        {
            using (RegistryKey lruKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\VALVIVEX Norge AS\\VALVIVEX Vision\\PVDBUtility\\LRU"))
            {
                if (lruKey != null)
                {
                    lruKey.SetValue("TotalMemory", this.memTargetNumericUpDown.Value);
                    lruKey.SetValue("RecoveryAreaDestination", this.recoveryAreaDestinationTextBox.Text);
                    lruKey.SetValue("DataFileDestination", this.dataFileDestinationTextBox.Text);
                    lruKey.Close();
                }
            }

        }


        /// <summary>
        /// Builds SetupParams for one new database from the Create tab and runs
        /// Database.CreateDatabase. Outside batch mode it then writes the alias and encrypted
        /// credentials to the ini file. It reports the result in the log and fills the progress
        /// bar.
        /// </summary>
        private void createOneDatabase(string oracleHomeKeyName, string sid, bool bRunningInBatchMode)
        {
            Application.UseWaitCursor = true;

            SetupParams parms = new SetupParams();

            // A new Database for each call, with its own handlers, independent of the shared _db
            // used for upgrades.
            Database db = new Database(null);
            parms.productXmlFile = _productXmlFile;
            parms.port = portNumberTextBox.Text;
            parms.serverName = serverNameTextBox.Text;
            parms.sid = sid;
            parms.sysPassword = sysPwdTextBox.Text;
            parms.applicationUser = _appUser;
            parms.applicationPassword = _appPwd;
            parms.oracleHomeUserName = oracleHomeUserNameTextBox.Text;
            parms.oracleHomeUserPassword = oracleHomeUserPasswordTextBox.Text;
            parms.usingWindowsBuiltInAccount = usingWindowsBuiltInAccountCheckbox.Checked;
            parms.memTargetPercentage = memTargetNumericUpDown.Value;
            parms.dataFileDestination = dataFileDestinationTextBox.Text;
            parms.recoveryAreaDestination = recoveryAreaDestinationTextBox.Text;



            parms.scriptDir = createScriptDirTextBox.Text;
            Directory.CreateDirectory(parms.scriptDir);
            // Names the log folder, e.g. "localhost_1521_orcl", under scriptDir\log with a
            // timestamp folder below it.
            string serviceString = parms.serverName + "_" + parms.port + "_" + parms.sid;
            
            parms.logDir = System.IO.Path.Combine(parms.scriptDir,Path.Combine( Path.Combine("log", serviceString), DateTime.Now.ToString("yyyyMMdd_HHmmss")));
            Directory.CreateDirectory(parms.logDir);

            parms.dbInstallMode = SetupParams.DbInstallMode.INSTALL;
            parms.globalDBName = parms.sid;
            // The CDB name and database type are read from the combo boxes through InvokeEx, with
            // the form passed as f; the other fields here are read directly.
            this.InvokeEx(f => parms.cdbName = f.cdbNameComboBox.Text);

            // With server localhost, port 1521 and SID orcl this gives "localhost:1521/orcl". An
            // empty port or SID, as in Oracle 8 mode where Load clears the port, uses the SID
            // alone as the connect string.
            if (!string.IsNullOrEmpty(parms.port) && !string.IsNullOrEmpty(parms.sid))
            {
                parms.connectString = string.Format("{0}:{1}/{2}", parms.serverName, parms.port, parms.sid);
            }
            else
            {
                parms.connectString = parms.sid;
            }

            // GetOracleProps is called with the worker's home key before the home directory and
            // version are read, the same order the Oracle home combo handler uses.
            SoftwareInformation.GetOracleProps(null, oracleHomeKeyName);
            parms.oracleHomePath = SoftwareInformation.GetOracleHomeDir();

            parms.oracleFullVersion = SoftwareInformation.GetOracleMajorVersion(true);
            parms.oracleHomeKey = oracleHomeKeyName;

            parms.useExistingService = useExistingServiceCheckBox.Checked;
            this.InvokeEx(f => parms.databaseType = (SetupParams.eDatabaseType)f.databaseTypeComboBox.SelectedIndex);


            parms.supportDir = Path.GetTempPath();
            // In batch mode the dump box holds a folder, so folder D:\dumps and SID orcl give
            // D:\dumps\orcl.dmp; otherwise the box holds the dump file itself.
            if (bRunningInBatchMode)
                parms.alternateDMPFileName = Path.Combine(alternateDmpFileTextBox.Text, sid + ".dmp");
            else
                parms.alternateDMPFileName = alternateDmpFileTextBox.Text;
            parms.importAltDMPFile = useAlternateDmpFileCheckbox.Checked;


            db.SetEventHandlers(SetStatusMsg, appendProcessOutputToListbox);
            db.Debug = bDebug;

            Application.UseWaitCursor = true;
            Application.DoEvents();

            string cur_dir = System.IO.Directory.GetCurrentDirectory();

            db.OracleHomeDir = parms.oracleHomePath;
            // CreateDatabase also receives the Upgrade tab's script path, not only the create
            // script folder in parms.
            ActionResult ares = db.CreateDatabase(parms, upgradeScriptDirTextBox.Text, InitProgressCallback, appendProcessOutputToListbox);
            System.IO.Directory.SetCurrentDirectory(cur_dir);

            // Only single-database runs write the ini file. DatabaseAlias is always written as
            // server:port/sid, e.g. "localhost:1521/orcl", even when parms.connectString fell back
            // to the SID alone.
            if (!bRunningInBatchMode)
            {
                WritePrivateProfileString("TeltevoVision", "DatabaseAlias", parms.serverName + ":" + parms.port + "/" + parms.sid, _pvisionIniPath);

                try
                {
                    WritePrivateProfileString("TeltevoVision", "UID", LegacyVisionCrypto.Encrypt(parms.applicationUser), _pvisionIniPath);
                    WritePrivateProfileString("TeltevoVision", "PWD", LegacyVisionCrypto.Encrypt(parms.applicationPassword), _pvisionIniPath);
                }
                catch (Exception)
                {
                    // If encrypting the credentials throws, fixed fallback values are written to
                    // both keys instead.
                    WritePrivateProfileString("TeltevoVision", "UID", "CC91E1F8A581A9EFECFCBBACF6DBE8E982B5EF", _pvisionIniPath);
                    WritePrivateProfileString("TeltevoVision", "PWD", "<ENCRYPTED_APP_PASSWORD>", _pvisionIniPath);
                }
            }
 
            Application.UseWaitCursor = false;
            this.appendProcessOutputToListbox("", true);
            if (ares == ActionResult.Success)
            {
                string text = "Database creation finished!";
                this.appendProcessOutputToListbox(text, true);
                if (!bRunningInBatchMode)
                    MessageBox.Show(text, "VALVIVEX Vision Database Utility");
            }
            else
            {
                string text ="ERROR: An error occurred while creating database!";
                this.appendProcessOutputToListbox(text, true);
                if (!bRunningInBatchMode)
                    MessageBox.Show(text, "VALVIVEX Vision Database Utility");
            }


            Application.UseWaitCursor = false;

            // Fills the bar and shows "Finished" whatever the result was.
            ResetProgress(true);

        }

        private void writeXmlCfgButton_Click(object sender, EventArgs e)
        {
        }

        /// //////////////////////////////////////////////////////////////////////////////////////////////////////////
        private bool VerifyCreateParameters()
        {
            // Only returns EnableControls, so every verify call also refreshes enabled states and
            // error marks as a side effect.
            return EnableControls();
        }

        /// <summary>
        /// Loads product.xml and shows product name, version, date and version name in the
        /// installation media box. It throws when the file is missing or lacks any of the four
        /// attributes.
        /// </summary>
        private void readProductFile(String directoryOrFileName)
        {
            XmlDataDocument doc = new XmlDataDocument();
            // With no resolver set, external DTDs or entities named in the file are not fetched.
            doc.XmlResolver = null;
            string productXmlFile;

            // Precedence: the /productxml path, then the executable's folder when no path is
            // given, then the folder FileUtilities.GetDirectoryNameEx derives from the given path.
            if (!string.IsNullOrEmpty(_productXmlFile))
            {
                productXmlFile = _productXmlFile;
            }
            else if (string.IsNullOrEmpty(directoryOrFileName))
            {
                productXmlFile = Path.Combine(FileUtilities.GetDirectoryNameEx(Application.ExecutablePath), "product.xml");
            }
            else
            {
                productXmlFile = Path.Combine(FileUtilities.GetDirectoryNameEx(directoryOrFileName), "product.xml");
            }

            if (File.Exists(productXmlFile))
            {

                try
                {
                    doc.Load(productXmlFile);
                    // Produces text of the form: Name vVersionNumber (Date) "VersionName".
                    teltevoVisionVersionTextBox.Text = string.Format("{0} v{1} ({2}) \"{3}\"", 
                        doc.SelectSingleNode("/Product/@Name").Value, 
                        doc.SelectSingleNode("/Product/Version/@VersionNumber").Value, 
                        doc.SelectSingleNode("/Product/Version/@Date").Value, 
                        doc.SelectSingleNode("/Product/Version/@Name").Value);
                }
                catch (Exception)
                {
                    // A missing attribute makes SelectSingleNode return null and .Value throw.
                    // This catch then marks the box and rethrows with the file path, so callers
                    // see the failure.
                    teltevoVisionVersionTextBox.Text = "Error: Unknown version. Product file missing or invalid!";
                    throw new Exception(String.Format("Error: File '{0}' is missing or invalid!", productXmlFile));
                }
            }
            else
            {
                throw new Exception(String.Format("Error: File '{0}' is missing!", productXmlFile));
            }
        }

        /// <summary>
        /// Startup sequence, where each step relies on earlier ones. Load records the layout and
        /// parses arguments, then resolves and reads the ini file. It fills the script folders,
        /// Oracle homes and last-used settings. Next it sets version-dependent controls and picks
        /// the tab, possibly starting an unattended upgrade. Last it loads product.xml and queries
        /// the database version.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            alternateDumpFileToolTip.SetToolTip(useAlternateDmpFileCheckbox, "The dump file should be a 'user mode' export, and must contain ALL objects owned by the application user\n(tables, indexes, constraints, relations, views and procedures).");
            useExistingServiceToolTip.SetToolTip(useExistingServiceCheckBox, "Checked: Assumes that the specified service already exists. Any data in the application schema will be removed, and then repopulated.\nIf service doesn't exist, the operation will fail.\n\nUnchecked: Results in any existing service with the same name being first removed along with all data files, and then recreated and re-populated.\n(This operation will take a considerable amount of time).");

            _db = new Database(null);

            // ResetProgress steps the bar once; the lines below then force it back to 0 of 100
            // with an empty label.
            ResetProgress(false);

            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = 100;
            toolStripStatusLabel1.Text = "";


            // Captured before ShowLogWindow sets a fixed height.
            _initialFormHeight = this.Height+24;

            _initialListBox1Top = listBox1.Top;
            _initialListBox1Height = listBox1.Height;

            _initialSaveLogButtonTop = saveLogButton.Top;


            this.Text = this.Text + " v." + Application.ProductVersion;
            // Opens with the log visible at height 620.
            this.ShowLogWindow(true);

            // False after an argument error, when Application.Exit has already been requested, so
            // the rest of the setup is skipped.
            if (!parseCommandLineArguments())
                return;


            if (String.IsNullOrEmpty(_pvisionIniPath))
            {
                if (File.Exists("..\\pvision.ini"))
                    _pvisionIniPath = "..\\pvision.ini";
                else
                    _pvisionIniPath = "pvision.ini";
            }

            // Must run before the _dbConnectString test below, which decides which tab opens.
            readPvisionIni();

            _activateCreateTab = false;
            _more = !_autoUpgrade;

            if (string.IsNullOrEmpty(_dbConnectString))
            {
                _activateCreateTab = true;
            }

            // DATABASE CREATE
            string curDir = System.Environment.CurrentDirectory;
            // Looks for gps.sql first under "create" in the current directory, then under
            // "..\create"; if neither exists the create folder box is left empty.
            string filename = Path.Combine(curDir, "create\\\\gps.sql");

            if (File.Exists(filename))
                createScriptDirTextBox.Text = Path.GetDirectoryName(filename);
            else
            {
                filename = Path.Combine(curDir, "..\\\\create\\\\gps.sql");
                if (File.Exists(filename))
                    createScriptDirTextBox.Text = Path.GetDirectoryName(filename);
                else
                    createScriptDirTextBox.Text = "";
            }

            if (String.IsNullOrEmpty(_dbscriptDir))
                _dbscriptDir = Path.Combine(curDir, "upgrade");

            upgradeScriptDirTextBox.Text = _dbscriptDir;
            configFile.Text = Path.GetFullPath(_pvisionIniPath);
            // Batch mode replaces the connect string and service fields with a note naming the
            // batch file and disables them.
            if (string.IsNullOrEmpty(_batchFile))
            {
                dbConnectString.Text = _dbConnectString;
                dbConnectString.Enabled = true;

                serviceComboBox.Enabled = true;
                sysPassword.Enabled = true;
            }
            else
            {
                dbConnectString.Text = $"Using batch file '{_batchFile}'";
                dbConnectString.Enabled = false;

                serviceComboBox.Text = $"Using batch file '{_batchFile}'";
                serviceComboBox.Enabled = false;
                sysPassword.Enabled = true;

            }
            // The Oracle homes must be listed first, because loadLRUSettings reads the selected
            // home from that combo box.
            SoftwareInformation.ListOracleHomeNames(oraHomeNameComboBox);
            loadLRUSettings();

            // set sysdba password
            if (SoftwareInformation.GetOracleMajorVersion() == "8")
                sysPassword.Text = "<SYS_PASSWORD_V8>";
            else
                sysPassword.Text = "<SYS_PASSWORD>";



            // Runs the handler once so the Create tab's enabled states and error marks match the
            // loaded values.
            useAlternateDmpFileCheckbox_CheckedChanged(null, EventArgs.Empty);

            // Oracle 8 uses a bare connect string: server and port are cleared and disabled, and
            // the service label is renamed. Other versions fall back to localhost and 1521 when
            // those fields are empty.
            if (SoftwareInformation.GetOracleMajorVersion() == "8")
            {
                label10.Text = "Connect string";
                serverNameTextBox.Enabled = false;
                portNumberTextBox.Enabled = false;
                serverNameTextBox.Text = "";
                portNumberTextBox.Text = "";
            }
            else
            {
                label10.Text = "Service";
                serverNameTextBox.Enabled = true;
                portNumberTextBox.Enabled = true;
                if (serverNameTextBox.Text == "")
                    serverNameTextBox.Text = "localhost";
                if (portNumberTextBox.Text == "")
                    portNumberTextBox.Text = "1521";
            }

            // Container and pluggable types need Oracle 12 or later, so the database type list is
            // only enabled there.
            if (SoftwareInformation.OracleMajorVersionIs12OrHigher())
            {
                databaseTypeComboBox.Enabled = true;
            }
            else
            {
                databaseTypeComboBox.Enabled = false;
            }


            // Selecting index 0 from the initial -1 raises SelectedIndexChanged, which runs
            // EnableControls with single-instance local as the type.
            databaseTypeComboBox.SelectedIndex = (int)SetupParams.eDatabaseType.SingleInstanceLocal;
            label11.Enabled = databaseTypeComboBox.Enabled;
            label8.Enabled = serverNameTextBox.Enabled;
            label11.Enabled = portNumberTextBox.Enabled;

            // The Oracle home user fields apply only to Oracle 12 or later.
            oracleHomeUserPasswordTextBox.Enabled = SoftwareInformation.OracleMajorVersionIs12OrHigher();
            oracleHomeUserNameTextBox.Enabled = oracleHomeUserPasswordTextBox.Enabled;
            label16.Enabled = oracleHomeUserPasswordTextBox.Enabled;


            SetAdvancedGUIMode(_more);

            // Under /autoupgrade the upgrade worker starts here and runs in the background while
            // the rest of Load continues on the UI thread.
            if (_autoUpgrade)
            {
                tabControl1.SelectedTab = tabUpgrade;
                upgradeButtonClick(this, EventArgs.Empty);

            }
            else if (!_activateCreateTab)
            {
                tabControl1.SelectedTab = tabUpgrade;
            }
            else
            {
               tabControl1.SelectedTab = tabCreate;
            }

            ListOracleDatabases();

            // Loads product.xml for the tab that is shown; if it throws, the steps after it in
            // Load do not run.
            if (tabControl1.SelectedTab == tabUpgrade)
            {
                readProductFile(upgradeScriptDirTextBox.Text);
            }
            else
            {
                readProductFile(createScriptDirTextBox.Text);
            }


            switchToadvancedToolStripMenuItem.Checked = tabControl1.TabPages.Contains(tabCreate);
            logToolStripMenuItem.Checked = false;


            // No overwrite flag, so the query runs only if nothing has filled the version cache
            // yet.
            retrieveDatabaseInformation(_dbConnectString, _appUser, _appPwd);
            currentVersionTextBox.Text = _databaseCurrentVersion + " (" + _databaseCurrentProductID + ")";
        

            // Called with nulls just to fill the memory info box for the loaded percentage.
            memTargetNumericUpDown_Validated(null, null);
        }

        /// <summary>
        /// Fills the data file folder, recovery area folder and memory target from the LRU registry
        /// key. Missing values fall back to oradata and a recovery folder under the Oracle base
        /// folder, with 40 percent memory.
        /// </summary>
        private void loadLRUSettings()
        {
            string oracleHomeKeyName = (oraHomeNameComboBox.SelectedItem as ComboboxItem).Value.ToString();
            SoftwareInformation.GetOracleProps(null, oracleHomeKeyName);

            RegistryKey lruKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VALVIVEX Norge AS\\VALVIVEX Vision\\PVDBUtility\\LRU");
            string defaultDataFileDestination = System.IO.Path.Combine(SoftwareInformation.GetOracleBaseDir(), "oradata");
            // Oracle 12 or later uses "fast_recovery_area"; older versions use
            // "flash_recovery_area".
            string defaultRecoveryAreaDestination = System.IO.Path.Combine(SoftwareInformation.GetOracleBaseDir(),
                SoftwareInformation.OracleMajorVersionIs12OrHigher() ? "fast_recovery_area" : "flash_recovery_area");
            if (lruKey != null)
            {

                this.dataFileDestinationTextBox.Text = lruKey.GetValue("DataFileDestination", defaultDataFileDestination).ToString();
                this.recoveryAreaDestinationTextBox.Text = lruKey.GetValue("RecoveryAreaDestination", defaultRecoveryAreaDestination).ToString();
                // The stored text is parsed back with Convert.ToDecimal; a missing value reads as
                // "40".
                this.memTargetNumericUpDown.Value = Convert.ToDecimal(lruKey.GetValue("TotalMemory", "40").ToString());

                lruKey.Close();
            }
            else
            {
                this.dataFileDestinationTextBox.Text = defaultDataFileDestination;
                this.recoveryAreaDestinationTextBox.Text = defaultRecoveryAreaDestination;
                this.memTargetNumericUpDown.Value = 40.0M;
            }
        }


        /// <summary>
        /// Walks the arguments, setting fields for each known switch, and returns false when the
        /// rest of Load should be skipped. Help exits the process. Unknown arguments are only an
        /// error when no known switch that sets bValidCommandLine is present.
        /// </summary>
        private bool parseCommandLineArguments()
        {
            try
            {
                // args[0] is the program path, so a bare start has length 1 and passes the final
                // test.
                String[] args = Environment.GetCommandLineArgs();
                bool bValidCommandLine = false;
                bool bhelp = false;

                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i].ToLower())
                    {
                        case "/?":
                        case "/h":
                        case "/help":
                        case "-?":
                        case "-h":
                        case "-help":
                            bhelp = true;
                            MessageBox.Show("Usage: PVDBUtility [<argument> [<value>]]\n\nThe following are the possible arguments and values:\n"
                                + "      /[h|?|help]  This help screen\n"
                                + "      /[i|ini]     <path-to-inifile>           Specifies path to pvision.ini file used with this Vision configuration\n"
                                + "      /batchfile   <path-to-batchfile>         Specifies path to batchfile containing list of databases to batch upgrade\n"
                                + "      /productxml  <path-to-productxmlfile>    Specify path to product.xml file\n"
                                + "      /advanced                                Enables advanced mode\n"
                                + "      /debug                                   Enables debug mode\n"
                                + "      /autoupgrade                             Performs automatic upgrade (e.g. using batchfile) and terminates when done\n");
                            // Environment.Exit ends the process here with exit code 1.
                            Environment.Exit(1);
                            break;

                        case "/i":
                        case "-i":
                        case "/ini":
                        case "-ini":
                            // The switch's value is the next argument and i++ skips it. Without
                            // one, args[i + 1] throws IndexOutOfRangeException and the outer catch
                            // shows the usage text.
                            _pvisionIniPath = args[i + 1];
                            bValidCommandLine = true;
                            i++;
                            break;

                        case "/batchfile":
                        case "-batchfile":
                            _batchFile = args[i + 1];
                            bValidCommandLine = true;
                            i++;
                            break;

                        case "/productxml":
                        case "-productxml":
                            _productXmlFile = args[i + 1];
                            bValidCommandLine = true;
                            i++;
                            break;

                        // Sets advanced mode and clears any earlier /autoupgrade.
                        case "/advanced":
                        case "-advanced":
                            _activateCreateTab = true;
                            _autoUpgrade = false;
                            _more = true;
                            bValidCommandLine = true;
                            break;

                        case "/debug":
                        case "-debug":
                            bDebug = true;
                            bValidCommandLine = true;
                            break;

                        case "/autoupgrade":
                        case "-autoupgrade":
                            _activateCreateTab = false;
                            _autoUpgrade = true;
                            _more = false;

                            _dbscriptDir = "";
                            try
                            {
                                // /autoupgrade needs the script location after it; a missing value
                                // is turned into the "not specified" error below.
                                _dbscriptDir = args[i + 1];
                                bValidCommandLine = true;
                            }
                            catch (Exception)
                            {
                                _dbscriptDir = "";
                            }

                            if (string.IsNullOrEmpty(_dbscriptDir))
                                throw new Exception("Error: DBscriptfile not specified");

                            break;

                    }
                }

                if (bhelp)
                    return false;

                // For example, "PVDBUtility foo" fails here, while "PVDBUtility foo /debug"
                // succeeds and ignores "foo".
                if (args.Length > 1 && !bValidCommandLine)
                    throw new Exception("Error: Invalid command line");
            }
            catch (Exception ex)
            {
                // Shows the error with a short usage line, then asks the application to exit.
                MessageBox.Show($"{ex.Message}\n\nUsage:\n{Application.ProductName} [/batchfile <path>] [/productxml <path>] [[/autoupgrade <path>] | /advanced]");
                Application.Exit();
                return false;
            }


            return true;
        }

        /// <summary>
        /// Reads one ini value into a 200-character buffer, so values longer than 199 characters
        /// come back truncated.
        /// </summary>
        private string GetPrivateProfileString(string section, string key, string def, string filePath)
        {
            StringBuilder retVal = new StringBuilder(200);
            kernel32_GetPrivateProfileString(section, key, def, retVal, 200, filePath);
            return retVal.ToString();
        }

        //---Handle private ini-file for Vision
        //--- http://www.pinvoke.net/default.aspx/kernel32.GetPrivateProfileString
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int kernel32_GetPrivateProfileString(string section,
         string key, string def, StringBuilder retVal,
         int size, string filePath);

        /// <summary>
        /// Writes one key; createOneDatabase uses it to store the alias and encrypted credentials.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        static extern int WritePrivateProfileString(string section,
            string key, string val, string filePath);


        void readPvisionIni()
        {
            // All keys come from the TeltevoVision section, and a missing key reads as the
            // default passed in.
            _appDir = GetPrivateProfileString("TeltevoVision", "AppDir", "", _pvisionIniPath);
            


            _dbConnectString = GetPrivateProfileString("TeltevoVision", "DatabaseAlias", "", _pvisionIniPath);

            try
            {
                // If either decryption throws, both user and password are replaced by the fixed
                // fallback pair in the catch.
                _appPwd = LegacyVisionCrypto.Decrypt(GetPrivateProfileString("TeltevoVision", "PWD", "<ENCRYPTED_APP_PASSWORD>", _pvisionIniPath));
                _appUser = LegacyVisionCrypto.Decrypt(GetPrivateProfileString("TeltevoVision", "UID", "CC91E1F8A581A9EFECFCBBACF6DBE8E982B5EF", _pvisionIniPath));
            }
            catch (Exception)
            {
                _appPwd = "<APP_PASSWORD>";
                _appUser = "interfaceversion001";
            }
        }

        /// <summary>
        /// Shows or hides the tab control and resizes the form. Hidden, the form shrinks to just
        /// below the log; for example, listbox top 483 and height 121 give a height of 649.
        /// </summary>
        private void SetAdvancedGUIMode(bool adv)
        {
            int lbHeight = this.listBox1.Height;

            moreButton.Enabled = adv;

            if (adv)
            {
                tabControl1.Visible = true;
                this.Height = _initialFormHeight;
            }
            else
            {
                tabControl1.Visible = false;
                this.Height = this.listBox1.Top + lbHeight + 45;
            }



        }

        /// <summary>
        /// Picks an upgrade script file. The full file name, not its folder, goes into the Upgrade
        /// tab box, and product.xml is reloaded from that location.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                upgradeScriptDirTextBox.Text = openFileDialog1.FileName;
                upgradeScriptDirTextBox.SelectionStart = upgradeScriptDirTextBox.Text.Length + 2;
                upgradeScriptDirTextBox.SelectionLength = 0;
                readProductFile(upgradeScriptDirTextBox.Text);
            }

            toolStripProgressBar1.Value = 0;
        }

        /// <summary>
        /// Picks gps.sql and keeps only its folder, which is where EnableControls and
        /// handleErrorProviders look for gps.sql.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (openFileDialog3.ShowDialog() == DialogResult.OK)
            {
                createScriptDirTextBox.Text = Path.GetDirectoryName(openFileDialog3.FileName);
                readProductFile(createScriptDirTextBox.Text);
            }
        }

        private void useAlternateDmpFileCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            VerifyCreateParameters();
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Suggests Upgrade.log or Create.log depending on the tab, then writes each log line to
        /// its own line in the chosen file, replacing any existing content.
        /// </summary>
        private void saveLogButton_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabUpgrade)
            {
                saveFileDialog1.FileName = "Upgrade.log";
            }
            else if (tabControl1.SelectedTab == tabCreate)
            {
                saveFileDialog1.FileName = "Create.log";
            }
            else saveFileDialog1.FileName = "Logfile.log";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                StreamWriter logWriter = new StreamWriter(saveFileDialog1.FileName);

                for (int i = 0; i < listBox1.Items.Count; i++)
                {
                    logWriter.WriteLine(listBox1.Items[i].ToString());
                }

                logWriter.Close();
                MessageBox.Show("Log file written!");
            }

        }

        private void sysPwdTextBox_TextChanged(object sender, EventArgs e)
        {
            VerifyCreateParameters();
        }

        /// <summary>
        /// In batch mode only the dump file's folder is kept, since createOneDatabase adds SID.dmp
        /// per line; otherwise the full file path is kept.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(_batchFile))
                {
                    this.alternateDmpFileTextBox.Text = Path.GetDirectoryName(openFileDialog2.FileName);
                }
                else
                {
                    this.alternateDmpFileTextBox.Text = openFileDialog2.FileName;
                }
            }
        }

        private void serverNameTextBox_TextChanged(object sender, EventArgs e)
        {
            VerifyCreateParameters();
        }

        private void portNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            VerifyCreateParameters();
        }

        private void confirmSysPwdTextBox_TextChanged(object sender, EventArgs e)
        {
            VerifyCreateParameters();
        }

        private void createScriptDirTextBox_TextChanged(object sender, EventArgs e)
        {
            VerifyCreateParameters();
        }

        private void alternateDmpFileTextBox_TextChanged(object sender, EventArgs e)
        {
            VerifyCreateParameters();
        }

        /// <summary>
        /// Toggles the tab control and shows "&lt;&lt;&lt;" while it is visible and "&gt;&gt;&gt;"
        /// while hidden.
        /// </summary>
        private void moreButton_Click(object sender, EventArgs e)
        {
            SetAdvancedGUIMode(!this.tabControl1.Visible);

            if (this.tabControl1.Visible)
            {
                moreButton.Text = "<<<";
            }
            else
            {
                moreButton.Text = ">>>";
            }

        }

        private void statusText_Click(object sender, EventArgs e)
        {

        }


        private void showLogButton_Click(object sender, EventArgs e)
        {
            this.ShowLogWindow(!this.listBox1.Visible);
        }

        /// <summary>
        /// Hides or shows the log and save button at fixed form heights of 463 and 620, swapping
        /// the button's glyph.
        /// </summary>
        private void ShowLogWindow(bool bShowWindow)
        {
            if (!bShowWindow)
            {
                listBox1.Visible = false;
                saveLogButton.Visible = false;
                showLogButton.Text = "ò";

                this.Height = 463;

            }
            else
            {
                listBox1.Visible = true;
                saveLogButton.Visible = true;
                showLogButton.Text = "ñ";
                this.Height = 620;

            }
        }

        /// <summary>
        /// Picks a batch file for upgrades. Cancelling the dialog leaves batch mode and puts back
        /// the ini connect string.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (openFileDialog4.ShowDialog() == DialogResult.OK)
            {
                _batchFile = openFileDialog4.FileName;
                this.dbConnectString.Text = $"Using batch file '{_batchFile}'";
                this.dbConnectString.Enabled = false;
            }
            else
            {
                this.dbConnectString.Enabled = true;
                this.dbConnectString.Text = this._dbConnectString;
                _batchFile = "";

            }
            toolStripProgressBar1.Value = 0;
        }

        private void memTargetTextBox_Validating(object sender, CancelEventArgs e)
        {
        }

        private void memTargetTextBox_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switching tabs reloads product.xml from that tab's script location.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            if (tabControl1.SelectedTab == tabUpgrade)
            {
                readProductFile(upgradeScriptDirTextBox.Text);
            }
            else
            {
                readProductFile(createScriptDirTextBox.Text);
            }


        }

        /// <summary>
        /// Points SoftwareInformation at the chosen home with GetOracleProps, then fills the
        /// directory, version, client library, NLS_LANG and platform boxes from it.
        /// </summary>
        private void oraHomeNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string key = (oraHomeNameComboBox.SelectedItem as ComboboxItem).Value.ToString();
            SoftwareInformation.GetOracleProps(null, key);
            oracleHomeTextBox.Text = SoftwareInformation.GetOracleHomeDir();
            oracleHomeVersionTextBox.Text = SoftwareInformation.GetOracleMajorVersion(true) + " (" + SoftwareInformation.OracleClientDllName() + ")";
            oracleHomeNlsLangTextBox.Text = SoftwareInformation.GetOracleHomeNlsLang();
            windowsPlatformTextBox.Text = SoftwareInformation.GetWindowsArchitectureString();
            oraclePlatformTextBox.Text = SoftwareInformation.GetOracleArchitectureString();
        }


        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Adds or removes the Create page; Add appends it after the Upgrade page.
        /// </summary>
        private void switchToadvancedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switchToadvancedToolStripMenuItem.Checked = !switchToadvancedToolStripMenuItem.Checked;
            if (switchToadvancedToolStripMenuItem.Checked)
            {
                tabControl1.TabPages.Add(tabCreate);
            }
            else
            {
                tabControl1.TabPages.Remove(tabCreate);
            }
        }

        /// <summary>
        /// The menu check mark drives the log visibility; Form1_Load starts it unchecked.
        /// </summary>
        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            logToolStripMenuItem.Checked = !logToolStripMenuItem.Checked;
            this.ShowLogWindow(logToolStripMenuItem.Checked);
        }

        private void useExistingServiceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void serviceComboBox_TextChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// Sets or clears error marks for the service name, SYS password confirmation, create
        /// script folder, dump file and memory target.
        /// </summary>
        private void handleErrorProviders()
        {
            // A pluggable database may not share its CDB's name; case is ignored, and an empty
            // service name never gets this mark.
            if (cdbNameComboBox.Text.Equals(serviceComboBox.Text, StringComparison.CurrentCultureIgnoreCase) &&
                serviceComboBox.Text != "")
            {
                this.errorProvider1.SetError(this.serviceComboBox, "Cannot create a PDB with same name as the CDB");
            }
            else
            {
                this.errorProvider1.SetError(this.serviceComboBox, "");
            }

            if (this.sysPwdTextBox.Text != this.confirmSysPwdTextBox.Text)
            {
                this.errorProvider1.SetError(this.confirmSysPwdTextBox, "Password is not correcly confirmed");
            }
            else
            {
                this.errorProvider1.SetError(this.confirmSysPwdTextBox, "");
            }

            // The create folder must contain gps.sql, not merely be filled in.
            if (this.createScriptDirTextBox.Text == "" || !File.Exists(Path.Combine(this.createScriptDirTextBox.Text, "gps.sql")))
            {
                this.errorProvider1.SetError(this.createScriptDirTextBox, "Script directory must be supplied");
            }
            else
            {
                this.errorProvider1.SetError(this.createScriptDirTextBox, "");
            }

            if (this.useAlternateDmpFileCheckbox.Checked && !File.Exists(this.alternateDmpFileTextBox.Text))
            {
                this.errorProvider1.SetError(this.alternateDmpFileTextBox, "You must supply a valid dump filename");
            }
            else
            {
                this.errorProvider1.SetError(this.alternateDmpFileTextBox, "");
            }


            // This method only sets the memory mark; the numeric box's Validating and ValueChanged
            // handlers clear it.
            if (!this.VerifyMemoryParameters())
            {
                this.errorProvider1.SetError(this.memTargetNumericUpDown, "SGA target er for liten, må være minimum 404MB");
            }
        }

        /// <summary>
        /// Recomputes the whole Create tab from the current control values and returns whether
        /// Create may be pressed. It first resets the service and server controls, then applies
        /// rules for the database type, dump file and Oracle home account. Several assignments
        /// below raise change events whose handlers call EnableControls again, so it can run
        /// nested; each pass starts from the current state.
        /// </summary>
        private bool EnableControls()
        {
            handleErrorProviders();

            serviceComboBox.DropDownStyle = ComboBoxStyle.DropDown;

            serverNameTextBox.Enabled = true;
            label8.Enabled = true;
            label10.Text = "Service";
            portNumberTextBox.Enabled = true;

            // Reusing a service is offered only for a single-instance local database whose service
            // already exists.
            if (Database.DoesOracleDatabaseServiceExist(GetServiceName()) && databaseTypeComboBox.SelectedIndex == (int)SetupParams.eDatabaseType.SingleInstanceLocal)
            {
                useExistingServiceCheckBox.Enabled = true;
            }
            else if (databaseTypeComboBox.SelectedIndex == (int)SetupParams.eDatabaseType.SingleInstanceRemote)
            {
                // A remote database is always reused. The service box becomes a free-text connect
                // string, and server and port are disabled, which the check below treats as
                // skipping those fields.
                useExistingServiceCheckBox.Enabled = false;
                useExistingServiceCheckBox.Checked = true;
                serviceComboBox.DropDownStyle = ComboBoxStyle.Simple;
                serverNameTextBox.Enabled = false;
                label8.Enabled = false;
                label10.Text = "Connect string";
                portNumberTextBox.Enabled = false;

            }
            else
            {
                useExistingServiceCheckBox.Checked = false;
                useExistingServiceCheckBox.Enabled = false;
            }

            // Container databases get no alternate dump file.
            useAlternateDmpFileCheckbox.Enabled = (databaseTypeComboBox.SelectedIndex != (int)SetupParams.eDatabaseType.CdbContainer);
            alternateDmpFileTextBox.Enabled = (databaseTypeComboBox.SelectedIndex != (int)SetupParams.eDatabaseType.CdbContainer);

            // Only the pluggable type uses a CDB name; other types clear and disable it.
            if (databaseTypeComboBox.SelectedIndex == (int)SetupParams.eDatabaseType.PdbPluggable)
            {
                cdbNameComboBox.Enabled = true;
                label18.Enabled = true;
                memTargetNumericUpDown.Enabled = false;
                label15.Enabled = false;
            }
            else
            {
                cdbNameComboBox.SelectedIndex = -1;
                cdbNameComboBox.Enabled = false;
                label18.Enabled = false;
                memTargetNumericUpDown.Enabled = true;
                label15.Enabled = true;
            }


            bool enabled = false;
            // All must hold: a matching non-empty SYS password; for a non-remote type, service,
            // server, port and gps.sql; and a dump file, or folder in batch mode, when that option
            // is ticked. For Oracle 12 or later, either the built-in account or both home user
            // fields must be given. Example: Oracle 12, built-in unchecked, user "oracle", empty
            // password disables Create.
            if ( (this.sysPwdTextBox.Text != "") &&
                 (this.sysPwdTextBox.Text == this.confirmSysPwdTextBox.Text) &&
                 ( !this.portNumberTextBox.Enabled ||
                   (this.GetServiceName() != "" &&
                    this.serverNameTextBox.Text != "" &&
                    this.portNumberTextBox.Text != "" &&
                    File.Exists(Path.Combine(this.createScriptDirTextBox.Text, "gps.sql"))
                   ) 
                 ) &&
                ( !this.useAlternateDmpFileCheckbox.Checked || 
                  (this.useAlternateDmpFileCheckbox.Checked && ( 
                                   (string.IsNullOrEmpty(_batchFile) && File.Exists(this.alternateDmpFileTextBox.Text)) || 
                                   (!string.IsNullOrEmpty(_batchFile) && Directory.Exists(this.alternateDmpFileTextBox.Text)) 
                                 ) 
                  )
                ) &&
                (   ( SoftwareInformation.OracleMajorVersionIs12OrHigher() &&
                      !usingWindowsBuiltInAccountCheckbox.Checked && 
                      oracleHomeUserPasswordTextBox.Text!="") ||
                    (    !SoftwareInformation.OracleMajorVersionIs12OrHigher() ||
                         (  SoftwareInformation.OracleMajorVersionIs12OrHigher() && 
                            usingWindowsBuiltInAccountCheckbox.Checked
                         )
                    )
                
                ) &&
                (   !SoftwareInformation.OracleMajorVersionIs12OrHigher() ||
                    usingWindowsBuiltInAccountCheckbox.Checked ||
                    oracleHomeUserNameTextBox.Text != ""
                )
           )
            {
                enabled = true;
            }
            else
            {
                enabled = false;
            }


            createButton.Enabled = enabled;


            // Comes after the type rule above, so the dump box finally follows the checkbox alone.
            alternateDmpFileTextBox.Enabled = useAlternateDmpFileCheckbox.Checked;
            button8.Enabled = useAlternateDmpFileCheckbox.Checked;

            // Clearing the home user fields raises their TextChanged, which reruns this method
            // once more.
            if (usingWindowsBuiltInAccountCheckbox.Checked)
            {
                oracleHomeUserNameTextBox.Enabled = false;
                oracleHomeUserPasswordTextBox.Enabled = false;
                oracleHomeUserNameTextBox.Text = "";
                oracleHomeUserPasswordTextBox.Text = "";
            }
            else
            {
                oracleHomeUserNameTextBox.Enabled = true;
                oracleHomeUserPasswordTextBox.Enabled = true;
            }

            label16.Enabled = oracleHomeUserPasswordTextBox.Enabled;

            bool creatingNewTablespace = !useExistingServiceCheckBox.Checked;

            // These assignments come last, so the memory target and its label follow only whether
            // a new tablespace is created, overriding the pluggable branch above.
            label19.Enabled =
            label20.Enabled =
            label15.Enabled = 
            this.dataFileDestinationTextBox.Enabled = 
            this.recoveryAreaDestinationTextBox.Enabled =
            this.memTargetNumericUpDown.Enabled = creatingNewTablespace;
            this.browseDataFileDirButton.Enabled = creatingNewTablespace;
            this.browseRecoveryAreaDirButton.Enabled = creatingNewTablespace;

            return enabled;
        }


        private void cdbNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();

        }

        private void databaseTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void usingWindowsBuiltInAccountCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void browseRecoveryAreaDirButton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = recoveryAreaDestinationTextBox.Text;

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                recoveryAreaDestinationTextBox.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void browseDataFileDirButton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = dataFileDestinationTextBox.Text;

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                dataFileDestinationTextBox.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void tabCreate_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picking an existing service from the list turns on reuse.
        /// </summary>
        private void serviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.serviceComboBox.SelectedIndex > -1)
                this.useExistingServiceCheckBox.Checked = true;
        }

        /// <summary>
        /// Leaving the connect string box, or the configuration file box, which shares this
        /// handler, forces a fresh version and charset query.
        /// </summary>
        private void dbConnectString_Leave(object sender, EventArgs e)
        {
            retrieveDatabaseInformation(this.dbConnectString.Text, _appUser, _appPwd, true);
        }

        private void dbConnectString_TextChanged(object sender, EventArgs e)
        {
        }

        private void memTargetTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the memory info box only when the value lies between 0.1 and 99.5 percent.
        /// </summary>
        private void memTargetNumericUpDown_Validated(object sender, EventArgs e)
        {
            decimal f;

            f = 0;
            if (memTargetNumericUpDown.Value > 0)
            {
                f = memTargetNumericUpDown.Value;
            }

            if (f >= 0.1m && f <= 99.5m)
            {
                setMemoryInfoTextBoxText(f);
            }
        }

        /// <summary>
        /// Shows total RAM and the Oracle share in MB, e.g. "% of 8192MB = 3277MB" beside 40.00.
        /// The share is recomputed from the control's current value rather than from the argument.
        /// </summary>
        private void setMemoryInfoTextBoxText(decimal percentage)
        {
            uint totalMemory = Utilities.GetSystemTotalPhysicalRamInKbytes();
            uint oracleMemoryInMBytes = calculateOracleTotalMemoryInMBytes();
            textBox2.Text = "% of " + (totalMemory / 1024) + "MB = " + oracleMemoryInMBytes + "MB";
        }

        /// <summary>
        /// Outside 0.1 to 99.5 percent it marks the box with a Norwegian range message and cancels
        /// validation, keeping focus on the box.
        /// </summary>
        private void memTargetNumericUpDown_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                decimal f = memTargetNumericUpDown.Value;
                if (f < 0.1m || f > 99.5m)
                {
                    errorProvider1.SetError(memTargetNumericUpDown, "Memory Target må ligge mellom 0.1% og 99.5%.");
                    e.Cancel = true;
                }
                else
                {
                    errorProvider1.SetError(memTargetNumericUpDown, "");
                }
            }
            catch (Exception)
            {
                errorProvider1.SetError(memTargetNumericUpDown, "Ikke en tallverdi.");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Updates the info text or the range mark on every change, then reruns the create checks
        /// so the Create button follows the new memory target.
        /// </summary>
        private void memTargetNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                decimal percentage = memTargetNumericUpDown.Value;
                if (percentage < 0.1m || percentage > 99.5m)
                {
                    errorProvider1.SetError(memTargetNumericUpDown, "Memory Target må ligge mellom 0.1% og 99.5%.");
                }
                else
                {
                    setMemoryInfoTextBoxText(percentage);

                    errorProvider1.SetError(memTargetNumericUpDown, "");
                }
                VerifyCreateParameters();
            }
            catch (Exception)
            {
                errorProvider1.SetError(memTargetNumericUpDown, "Ikke en tallverdi.");
            }
        }
    }
}
