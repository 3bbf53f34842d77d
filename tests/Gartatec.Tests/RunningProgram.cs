using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GARTATEC;
using GARTATEC.Database;
using Ionic.Zip;
using Xunit;

namespace Gartatec.Tests
{
    /// <summary>
    /// The program started as ApplicationRunner starts it (its database manager, which brings the database up
    /// to date, an ApplicationController and ApplicationRunner.Run) on a UI thread of its own, in a folder laid
    /// out as the program's: Database/DefaultDatabase.db3 beside Database/GartatecDatabase.db3, and NLog.config.
    /// </summary>
    public sealed class RunningProgram : IDisposable
    {
        private readonly string _workingFolder = Environment.CurrentDirectory;
        private readonly ManualResetEventSlim _ended = new ManualResetEventSlim();
        private Thread _ui;
        private Exception _failure;

        public RunningProgram()
        {
            Folder = Path.Combine(Path.GetTempPath(), "gartatec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "Database"));
            foreach (var file in new[] { Path.Combine("Database", "DefaultDatabase.db3"), "NLog.config" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(Folder, file));
            File.Copy(DefaultDatabase, Database);
            Environment.CurrentDirectory = Folder;
            // The program's folder is the test runner's: its database is the one here.
            typeof(ApplicationController).GetField("_databaseFullFilename", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Database);
        }

        public string Folder { get; }
        public string Database => Path.Combine(Folder, "Database", "GartatecDatabase.db3");
        public string DefaultDatabase => Path.Combine(Folder, "Database", "DefaultDatabase.db3");
        public ApplicationController Controller { get; private set; }

        /// <summary>Starts the program; of the serial ports it uses only the given ones.</summary>
        public void Start(params string[] ports)
        {
            var started = new ManualResetEventSlim();
            ForgetControllers();
            // A program of another test whose message loop stayed ends it on its own thread: this one's exit
            // (Application.Exit closes the forms of every thread) would close its forms across threads.
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.IsHandleCreated && !f.IsDisposed && f.InvokeRequired).ToArray())
                form.BeginInvoke((Action)Application.ExitThread);
            _ui = new Thread(() =>
            {
                try
                {
                    // Mono's WindowsFormsSynchronizationContext sends through one control, made on the first UI
                    // thread of the process; each program here has a UI thread of its own and the control with it.
                    var invokeControl = new Control();
                    invokeControl.CreateControl();
                    RuntimeHelpers.RunClassConstructor(typeof(WindowsFormsSynchronizationContext).TypeHandle);
                    typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, invokeControl);
                    // As ApplicationRunner.Main: one manager brings the database up to date, a fresh one serves.
                    new GartatecDatabaseManager(Database).Dispose();
                    Controller = new ApplicationController(new GartatecDatabaseManager(Database));
                    ApplicationController.Configuration.SerialPortBlackList = SerialPort.GetPortNames().Except(ports).ToList();
                    started.Set();
                    ApplicationRunner.Run(Controller);
                }
                catch (Exception e)
                {
                    _failure = e;
                }
                started.Set();
                _ended.Set();
            }) { IsBackground = true };
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.Start();
            Assert.True(started.Wait(60000), "the program did not start");
            Assert.Null(_failure);
        }

        /// <summary>
        /// Every controller handles the (static) ApplicationExit of its process: those of programs that have ended
        /// would run, and fail, at the exit of any later program in this test process.
        /// </summary>
        private static void ForgetControllers() =>
            typeof(Application).GetField("ApplicationExit", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, null);

        /// <summary>True once ApplicationRunner.Run has returned; fails if it threw.</summary>
        public bool Ended(int milliseconds = 10000)
        {
            var ended = _ended.Wait(milliseconds);
            Assert.Null(_failure);
            return ended;
        }

        public T OnUi<T>(Func<T> read)
        {
            try { return (T)Controller.MainForm.Invoke(read); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public void OnUi(Action action) => OnUi(() => { action(); return true; });

        /// <summary>
        /// Waits for the next modal dialog (a message box or a file dialog) that has the button, types the
        /// file name into its file name box, if any, clicks the button and gives the dialog's texts.
        /// </summary>
        public static Task<string> Answer(string button, string fileName = null)
        {
            // Mono's file dialogs open in the folder last used (~/.mono/mwf_config); one that is gone (an earlier
            // test's) makes them refuse every name. This one opens in the file's folder.
            if (fileName != null)
                typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig")?.GetMethod("SetValue")?.Invoke(null, new object[] { "FileDialog", "LastFolder", Path.GetDirectoryName(fileName) });
            return Task.Run(() => AnswerDialog(button, fileName));
        }

        private static string AnswerDialog(string button, string fileName)
        {
            for (var deadline = DateTime.Now.AddSeconds(60); DateTime.Now < deadline; Thread.Sleep(100))
            {
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                foreach (var form in forms.Where(f => f.Modal && f.Visible && f.IsHandleCreated && !f.IsDisposed))
                {
                    // A form left by an earlier program whose UI thread has ended never answers.
                    var asked = form.BeginInvoke((Func<string>)(() =>
                    {
                        var target = Find<Button>(form, b => b.Text == button);
                        if (target == null)
                            return null;
                        if (fileName != null)
                            Find<ComboBox>(form, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                        var shown = string.Join(Environment.NewLine, All<Label>(form).Select(l => l.Text));
                        target.PerformClick();
                        return shown;
                    }));
                    if (asked.AsyncWaitHandle.WaitOne(1000) && form.EndInvoke(asked) is string texts)
                        return texts;
                }
            }
            throw new TimeoutException("no dialog with the button " + button);
        }

        private static IEnumerable<T> All<T>(Control control) where T : Control =>
            (control is T found ? new[] { found } : Enumerable.Empty<T>()).Concat(control.Controls.Cast<Control>().SelectMany(All<T>));

        private static T Find<T>(Control control, Func<T, bool> match) where T : Control => All<T>(control).FirstOrDefault(match);

        /// <summary>Ends the program as a user closes it.</summary>
        public void Stop()
        {
            Exit();
            Assert.True(Ended());
        }

        private void Exit()
        {
            if (Controller?.MainForm != null && Controller.MainForm.IsHandleCreated && !_ended.IsSet)
                Controller.MainForm.Invoke((Action)Application.Exit);
            _ended.Wait(3000);
            ForgetControllers();
        }

        /// <summary>
        /// A firmware file in this folder, as the program opens it: a zip of Firmware.xml (the version, the device
        /// type and the image, under the element that names its kind) and the image. The program's firmware folder
        /// is this one.
        /// </summary>
        public string Firmware(string version, int type, string romElement, string image)
        {
            var file = Path.Combine(Folder, "Pipette.vdl");
            using (var zip = new ZipFile())
            {
                zip.AddEntry("Firmware.xml", $"<Firmware><Version>{version}</Version><Type>{type}</Type><{romElement}>Image.txt</{romElement}></Firmware>");
                zip.AddEntry("Image.txt", image);
                zip.Save(file);
            }
            ApplicationController.FirmwarePath = Folder;
            return file;
        }

        public void Dispose()
        {
            Exit();
            Controller?.DatabaseManager.Dispose();
            Environment.CurrentDirectory = _workingFolder;
            // A firmware folder that a test pointed into this folder goes with it.
            if (ApplicationController.FirmwarePath.StartsWith(Folder))
                ApplicationController.FirmwarePath = null;
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
