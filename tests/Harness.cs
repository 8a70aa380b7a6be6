using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using VALVIVEX.PdWixTest;
using VALVIVEX.Teltevo.VALVIVEXVision;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PVDBUtility.Tests
{
    /// <summary>
    /// Runs the program as its start script does: the stand-in Oracle home registered, its bin
    /// first in PATH, the stand-in's databases in a folder of the test run's own. Message boxes
    /// and prompts are answered as they appear, and their texts kept in Messages.
    /// </summary>
    static class Harness
    {
        public static readonly string Repo = FindRepo(AppDomain.CurrentDomain.BaseDirectory);
        public static readonly string Home = Path.Combine(Repo, "stubs", "oracle");
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "pvdb-tests-" + Process.GetCurrentProcess().Id);
        public static readonly string Data = Path.Combine(Root, "oradata");

        public static readonly ConcurrentQueue<string> Messages = new ConcurrentQueue<string>();
        /// <summary>The answer to a message box by its text; null takes Yes or OK.</summary>
        public static Func<string, DialogResult?> Answer = text => null;
        public static string PromptValue = "";
        private static readonly System.Threading.Timer dialogWatch;
        /// <summary>An exception that a handler of the window let out.</summary>
        private static Exception uiError;
        /// <summary>Set on a file or folder dialog before OK is pressed on it.</summary>
        public static string ChosenPath;

        /// <summary>A database of the stand-in that the program can upgrade, on version 4.6.11226.</summary>
        public const string UpgradeableRows =
            "CREATE TABLE sys_info(si_id INTEGER, si_section TEXT, si_entry TEXT, si_subentry TEXT, si_value TEXT);" +
            "INSERT INTO sys_info VALUES(2, 'Program', 'Variant', NULL, 'GPS');" +
            "CREATE TABLE v_install_log(type TEXT, version TEXT, media_ts TEXT);" +
            "INSERT INTO v_install_log VALUES('Upgrade', '4.0B.363', '01.02.2019'), ('Upgrade', '4.6.11226', '01.02.2020');";

        static Harness()
        {
            Environment.SetEnvironmentVariable("ORACLE_STANDIN_DATA", Data);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("FONTCONFIG_FILE", Path.Combine(Repo, "stubs", "fonts", "fonts.conf"));
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Home, "bin") + ";:" + Environment.GetEnvironmentVariable("PATH"));
            Run("sh", Path.Combine(Home, "register.sh"));
            dialogWatch = new System.Threading.Timer(_ => AnswerDialogs(), null, 100, 100);
            Application.ThreadException += (sender, e) => uiError = e.Exception;
        }

        private static string FindRepo(string dir)
        {
            return Directory.Exists(Path.Combine(dir, "stubs", "oracle")) ? dir : FindRepo(Path.GetDirectoryName(dir.TrimEnd('/')));
        }

        public static string Run(string file, string args, string input = null)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true };
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(input ?? "");
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, file + " " + args + ": " + output);
                return output;
            }
        }

        /// <summary>Makes a stand-in database through the stand-in's dbca, with the rows given.</summary>
        public static void MakeDatabase(string sid, string sql = UpgradeableRows)
        {
            File.Delete(Path.Combine(Data, sid + ".db"));
            Run(Path.Combine(Home, "bin", "dbca.bat"), "-silent -createDatabase -sid " + sid);
            Run("sqlite3", Path.Combine(Data, sid + ".db"), sql);
        }

        public static readonly string ProductXml = Path.Combine(Repo, "example", "product.xml");

        /// <summary>The command line that starts the window on this ini and the example's product.xml.</summary>
        public static string[] StartArgs(string ini, params string[] more)
        {
            return new[] { "/ini", ini, "/productxml", ProductXml }.Concat(more).ToArray();
        }

        /// <summary>A path under the test run's own folder that nothing uses yet.</summary>
        public static string NewPath(string prefix)
        {
            return Path.Combine(Root, prefix + Guid.NewGuid().ToString("N").Substring(0, 8));
        }

        /// <summary>A fresh copy of the example media folder.</summary>
        public static string CopyExample()
        {
            string media = NewPath("media");
            Run("cp", "-r \"" + Path.Combine(Repo, "example") + "\" \"" + media + "\"");
            return media;
        }

        /// <summary>A pvision.ini naming the database, with the encrypted default credentials.</summary>
        public static string WriteIni(string alias)
        {
            string ini = NewPath("pvision") + ".ini";
            File.WriteAllText(ini, "[TeltevoVision]\nDatabaseAlias=" + alias + "\nUID=" + LegacyVisionCrypto.Encrypt("interfaceversion001") + "\nPWD=" + LegacyVisionCrypto.Encrypt("secret") + "\n");
            return ini;
        }

        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// Starts the main window as Main does, with the command line given, on a UI thread of
        /// its own; runs the steps there, then closes it.
        /// </summary>
        public static void WithForm(string[] args, Action<Form1> steps)
        {
            string[] commandLine = new[] { "PVDBUtility.exe" }.Concat(args).ToArray();
            mono_runtime_set_main_args(commandLine.Length, commandLine);
            ClearMessages();
            Exception error = uiError = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    // Mono's WindowsFormsSynchronizationContext posts every callback (a
                    // BackgroundWorker's completion) to one control, made on the first thread that
                    // used it: the program has one UI thread, the tests one per window.
                    Control poster = new Control();
                    poster.CreateControl();
                    typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, poster);
                    using (Form1 form = new Form1())
                    {
                        PaintWithoutDoubleBuffer(form);
                        form.Show();
                        if (uiError != null) ExceptionDispatchInfo.Capture(uiError).Throw();
                        steps(form);
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromMinutes(3)), "the window did not finish");
            Answer = text => null;
            error = error ?? uiError;
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// The program shows message boxes from its worker threads, and Mono's ShowDialog disables,
        /// and so invalidates, every open window from that thread; libgdiplus fails or crashes when
        /// a double-buffered control's invalid region changes there while the window's thread
        /// paints it. Without double buffering, the window keeps no such region.
        /// </summary>
        private static void PaintWithoutDoubleBuffer(Control control)
        {
            typeof(Control).GetMethod("SetStyle", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer, false });
            foreach (Control child in control.Controls) PaintWithoutDoubleBuffer(child);
        }

        public static void ClearMessages()
        {
            while (Messages.TryDequeue(out _)) { }
        }

        /// <summary>A new folder under the test run's own, with these files and their text.</summary>
        public static string Folder(params string[] namesAndTexts)
        {
            string folder = NewPath("f");
            for (int i = 0; i < namesAndTexts.Length; i += 2)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, namesAndTexts[i])));
                File.WriteAllText(Path.Combine(folder, namesAndTexts[i]), namesAndTexts[i + 1]);
            }
            return folder;
        }

        /// <summary>Keeps the window running until the condition holds.</summary>
        public static void PumpUntil(Func<bool> condition)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromMinutes(2), "timed out; messages: " + string.Join(" | ", Messages));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Waits for a message box with this text.</summary>
        public static void WaitForMessage(string text)
        {
            PumpUntil(() => Messages.Any(m => m.Contains(text)));
        }

        public static T Get<T>(object target, string name)
        {
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(target);
            }
        }

        /// <summary>Raises the control's event as a user does: Click, Leave.</summary>
        public static void Raise(object control, string eventName)
        {
            typeof(Control).GetMethod("On" + eventName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Clicks the named button or menu item.</summary>
        public static void Click(Form1 form, string name)
        {
            object control = Get<object>(form, name);
            if (control is ToolStripItem item) item.PerformClick();
            else Raise(control, "Click");
        }

        private static readonly ConcurrentDictionary<Form, bool> answered = new ConcurrentDictionary<Form, bool>();

        private static void AnswerDialogs()
        {
            Form[] forms;
            try
            {
                forms = Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return;
            }
            foreach (Form form in forms.Where(f => f.IsHandleCreated && f.Visible && f.Modal && answered.TryAdd(f, true)))
            {
                // A dialog shown again is answered again.
                form.VisibleChanged += (sender, e) => { if (!form.Visible) answered.TryRemove(form, out _); };
                Type type = form.GetType();
                if (type.Name == "MessageBoxForm")
                {
                    string text = Get<string>(form, "msgbox_text");
                    MessageBoxButtons buttons = Get<MessageBoxButtons>(form, "msgbox_buttons");
                    DialogResult answer = Answer(text) ?? (buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK);
                    Messages.Enqueue(text);
                    form.BeginInvoke((Action)(() => form.DialogResult = answer));
                }
                else if (form is TextPromptBox prompt)
                {
                    form.BeginInvoke((Action)(() => { prompt.Controls.OfType<TextBox>().First().Text = PromptValue; prompt.DialogResult = DialogResult.OK; }));
                }
                else if (type.Name == "DialogForm")
                {
                    object owner = Get<object>(form, "owner");
                    form.BeginInvoke((Action)(() =>
                    {
                        if (owner is FileDialog file)
                        {
                            Messages.Enqueue(file.FileName);
                            Get<ComboBox>(file, "fileNameComboBox").Text = ChosenPath;
                            Get<Button>(file, "openSaveButton").PerformClick();
                        }
                        else
                        {
                            ((FolderBrowserDialog)owner).SelectedPath = ChosenPath;
                            Raise(Get<Button>(owner, "okButton"), "Click");
                        }
                    }));
                }
            }
        }
    }
}
