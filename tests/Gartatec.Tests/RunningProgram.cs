using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GARTATEC;
using GARTATEC.Database;
using Xunit;

namespace Gartatec.Tests
{
    /// <summary>
    /// The program's ApplicationController running its message loop on a thread of its own, on a new
    /// database made from the default one in the program's folder layout, with no serial port (as
    /// ApplicationStartTests starts it). Shared by the tests of a class as their fixture.
    /// </summary>
    public sealed class RunningProgram : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "gartatec-" + Guid.NewGuid().ToString("N"));
        private readonly string _workingFolder = Environment.CurrentDirectory;
        private readonly Thread _ui;

        public RunningProgram()
        {
            string database = Path.Combine(_folder, "Database", "GartatecDatabase.db3");
            Directory.CreateDirectory(Path.GetDirectoryName(database));
            foreach (var file in new[] { Path.Combine("Database", "DefaultDatabase.db3"), "NLog.config" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(_folder, file));
            Environment.CurrentDirectory = _folder;

            Exception failure = null;
            var started = new ManualResetEventSlim();
            _ui = new Thread(() =>
            {
                try
                {
                    // Under Mono every WindowsFormsSynchronizationContext sends to one control, made on
                    // the first thread that used one (an earlier test's program, whose thread may have
                    // ended): it is made again on this thread, which runs the message loop.
                    var invoker = new Control();
                    invoker.CreateControl();
                    typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic)?.SetValue(null, invoker);
                    Controller = new ApplicationController(new GartatecDatabaseManager(database));
                    ApplicationController.Configuration.SerialPortBlackList = SerialPort.GetPortNames().ToList();
                    started.Set();
                    Application.Run(Controller);
                }
                catch (Exception e)
                {
                    failure = e;
                    started.Set();
                }
            }) { IsBackground = true };
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.Start();
            Assert.True(started.Wait(60000), "the program did not start");
            Assert.Null(failure);
        }

        public ApplicationController Controller { get; private set; }

        public T OnUi<T>(Func<T> read) => (T)Controller.MainForm.Invoke(read);

        public void OnUi(Action action) => Controller.MainForm.Invoke(action);

        /// <summary>
        /// Runs the action on the program's thread, closes the message box it shows there and returns
        /// the box's texts.
        /// </summary>
        public string CloseMessageBox(Action action)
        {
            var done = Controller.MainForm.BeginInvoke(action);
            var deadline = DateTime.Now.AddSeconds(20);
            string text = null;
            // A box closed while it is still being shown may stay: it is closed until the action ends.
            while (!done.IsCompleted && DateTime.Now < deadline)
            {
                Thread.Sleep(100);
                text = OnUi(() =>
                {
                    var box = Application.OpenForms.Cast<Form>().LastOrDefault(form => form != Controller.MainForm && form.Modal && !form.InvokeRequired);
                    if (box == null)
                        return text;
                    var texts = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                        .Where(field => field.FieldType == typeof(string)).Select(field => (string)field.GetValue(box));
                    box.Close();
                    return box.Text + Environment.NewLine + string.Join(Environment.NewLine, texts);
                });
            }
            Assert.True(done.IsCompleted, "the message box did not close");
            return text;
        }

        public void Dispose()
        {
            // The program's thread ends with its windows and timers (it opened no port). Application.Exit
            // would also close the windows of other threads, and under Mono leave this one running.
            if (Controller?.MainForm != null && Controller.MainForm.IsHandleCreated)
                Controller.MainForm.Invoke((Action)Application.ExitThread);
            _ui.Join(3000);
            Controller?.DatabaseManager.Dispose();
            Environment.CurrentDirectory = _workingFolder;
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }
    }
}
