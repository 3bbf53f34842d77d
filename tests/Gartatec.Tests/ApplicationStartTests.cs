using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GARTATEC;
using GARTATEC.Database;
using GARTATEC.View.HtmlContentView;
using GARTATEC.View.MainView;
using Xunit;

namespace Gartatec.Tests
{
    public class ApplicationStartTests
    {
        // The program's ApplicationController starts on a new database, made from the default one in
        // the program's folder layout, and runs its message loop; its main window shows Home, and the
        // stand-in pipette, found by the program's own auto-connect, is listed in the Pipettor tab.
        [Fact]
        public void TheProgramStartsToItsMainWindowWithHomeAndListsTheConnectedPipette()
        {
            string folder = Path.Combine(Path.GetTempPath(), "gartatec-" + Guid.NewGuid().ToString("N"));
            string database = Path.Combine(folder, "Database", "GartatecDatabase.db3");
            Directory.CreateDirectory(Path.GetDirectoryName(database));
            foreach (var file in new[] { Path.Combine("Database", "DefaultDatabase.db3"), "NLog.config" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file));
            string workingFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;

            ApplicationController controller = null;
            Exception failure = null;
            var started = new ManualResetEventSlim();
            using (var standIn = new StandInPipette(10, "3000000042", "Bench 3"))
            {
                var ui = new Thread(() =>
                {
                    try
                    {
                        // Mono's WindowsFormsSynchronizationContext sends through one control (see
                        // PipetteJobsTests); the program's is made here, so the program never waits
                        // for the test's thread, nor leaves work queued there.
                        var invokeControl = new Control();
                        invokeControl.CreateControl();
                        RuntimeHelpers.RunClassConstructor(typeof(WindowsFormsSynchronizationContext).TypeHandle);
                        typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, invokeControl);
                        controller = new ApplicationController(new GartatecDatabaseManager(database));
                        // Only the stand-in's port: the program would try every port it finds.
                        ApplicationController.Configuration.SerialPortBlackList = SerialPort.GetPortNames().Where(name => name != standIn.PortName).ToList();
                        started.Set();
                        Application.Run(controller);
                    }
                    catch (Exception e)
                    {
                        failure = e;
                        started.Set();
                    }
                }) { IsBackground = true };
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();

                try
                {
                    Assert.True(started.Wait(60000), "the program did not start");
                    Assert.Null(failure);
                    Assert.True(File.Exists(database));

                    T OnUi<T>(Func<T> read) => (T)controller.MainForm.Invoke(read);
                    var deadline = DateTime.Now.AddSeconds(30);
                    while (!OnUi(() => controller.MainViewModel.Pipettors.Any(p => p.Pipettor.SerialNumber == "3000000042")) && DateTime.Now < deadline)
                        Thread.Sleep(200);

                    OnUi(() =>
                    {
                        MainViewModel main = controller.MainViewModel;
                        Assert.IsType<MainView>(controller.MainForm);
                        Assert.True(controller.MainForm.Visible);
                        Assert.IsType<HtmlContentViewModel>(main.ChildViewModel);
                        Assert.Same(controller.MainForm, main.ChildControl.FindForm());

                        var tile = main.Pipettors.Single(p => p.Pipettor.SerialNumber == "3000000042").NavigationControl;
                        Assert.Same(controller.MainForm, tile.FindForm());
                        Assert.Same(main.TabPipettorCommand, ((SuperTabControlPanel)tile.Parent.Parent).TabItem.Command);
                        return true;
                    });
                }
                finally
                {
                    // Disposing the program releases its ports and timers, so it does not use its
                    // database after the test; under Mono the message loop of this second thread
                    // may stay, as a background thread.
                    if (controller?.MainForm != null && controller.MainForm.IsHandleCreated)
                        controller.MainForm.Invoke((Action)controller.Dispose);
                    ui.Join(3000);
                    controller?.DatabaseManager.Dispose();
                    Environment.CurrentDirectory = workingFolder;
                    try { Directory.Delete(folder, true); } catch (IOException) { }
                }
            }
        }
    }
}
