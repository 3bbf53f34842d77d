using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using GARTATEC;
using GARTATEC.Config;
using GARTATEC.Database;
using GARTATEC.View.MainView;
using GARTATEC.View.SettingsView;
using GARTATEC.View.UpdateView;
using HardwareInterface.SerialPorts;
using Xunit;

namespace Gartatec.Tests
{
    /// <summary>
    /// Settings, Help and Update from the main window, through the program's own view models on a
    /// new database made from the default one; the download server is stubs/update-server.
    /// </summary>
    public class SettingsUpdateTests
    {
        // A port switched off in the Settings port list is stored for the user and not connected.
        [Fact]
        public void APortSwitchedOffInSettingsIsNotConnected()
        {
            using (var standIn = new StandInPipette(10, "3000000043", "Bench 4"))
            {
                Run(main =>
                {
                    ApplicationController.Configuration.SerialPortBlackList = SerialPort.GetPortNames().Where(name => name != standIn.PortName).ToList();
                    main.MenuSettingsCommand.Execute();
                    var settings = (SettingsViewModel)main.ChildViewModel;
                    settings.RefreshCommand.Execute();
                    var connected = new ManualResetEventSlim();
                    main.Context.HardwareManager.PipettorConnected += (sender, e) => connected.Set();

                    // What unticking its box in the grid does.
                    settings.ComPorts.Cast<PortInformationRS232>().Single(p => p.PortName == standIn.PortName).InUse = false;
                    main.Context.ConnectPipettors();

                    Assert.Contains(standIn.PortName, ApplicationController.Configuration.SerialPortBlackList);
                    Assert.False(connected.Wait(3000), "the switched-off port was connected");
                });
            }
        }

        // The update check finds the server's firmware 5.1 for the generation-3 pipette (none is
        // downloaded yet) and Download fetches it into the firmware folder.
        [Fact]
        public void TheUpdateCheckFindsTheNewerFirmwareOnTheServerAndDownloadsIt()
        {
            string firmware = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(firmware);
            ApplicationController.FirmwarePath = firmware;
            try
            {
                RunWithServer(main =>
                {
                    main.MenuUpdateCommand.Execute();
                    var update = (UpdateViewModel)main.ChildViewModel;
                    Assert.True(Until(() => update.UpdateItemList.All(i => i.Version != null && !i.IsUpdateProgressWorking)), "the check did not end");
                    var item = update.UpdateItemPipetteIII;
                    Assert.Equal("V5.01", item.Version);
                    Assert.True(item.DownloadButtonVisible && item.DownloadButtonEnabled);

                    item.DownloadCommand.Execute(null);

                    Assert.True(Until(() => !item.DownloadButtonEnabled), "the download did not end: " + item.Version);
                    Assert.True(File.Exists(Path.Combine(firmware, "Pipette_5.1.0.vdl")));
                });
            }
            finally
            {
                ApplicationController.FirmwarePath = null;
                Directory.Delete(firmware, true);
            }
        }

        // Help downloads the manual that the server names into Manual and tries to open it (the
        // cursor comes back once it was opened or failed to open), each time, also over a file there.
        [Fact]
        public void HelpDownloadsTheManualIntoTheManualFolderAndTriesToOpenIt()
        {
            string manual = Path.Combine(ApplicationController.ManualPath, "GARTATEC_Manual_5.7_en.pdf");
            File.Delete(manual);
            try
            {
                RunWithServer(main =>
                {
                    main.MenuHelpCommand.Execute();
                    Assert.True(Until(() => main.Cursor == Cursors.Default), "Help did not end");
                    Assert.StartsWith("%PDF", File.ReadAllText(manual));

                    File.WriteAllText(manual, "old");
                    main.MenuHelpCommand.Execute();
                    Assert.True(Until(() => main.Cursor == Cursors.Default), "Help did not end");
                    Assert.StartsWith("%PDF", File.ReadAllText(manual));
                });
            }
            finally
            {
                File.Delete(manual);
            }
        }

        // The Update view's "Update summary (PDF)" link downloads the summary that the server names into Manual.
        [Fact]
        public void TheUpdateSummaryLinkDownloadsTheSummaryIntoTheManualFolder()
        {
            string summary = Path.Combine(ApplicationController.ManualPath, "Update_Summary_5.7_en.pdf");
            File.Delete(summary);
            try
            {
                RunWithServer(main =>
                {
                    main.MenuUpdateCommand.Execute();
                    var update = (UpdateViewModel)main.ChildViewModel;
                    update.UpdateSummaryCommand.Execute(null);
                    // The view's own update check ends too, so that nothing of it reaches a later test.
                    Assert.True(Until(() => !update.IsUpdateSummaryProgressWorking && update.UpdateItemList.All(i => i.Version != null && !i.IsUpdateProgressWorking)), "the link did not end");
                    Assert.StartsWith("%PDF", File.ReadAllText(summary));
                });
            }
            finally
            {
                File.Delete(summary);
            }
        }

        /// <summary>
        /// Starts the program's ApplicationController on a new database, without auto-connect, and
        /// hands its main view model to the test.
        /// </summary>
        internal static void Run(Action<MainViewModel> test)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "DefaultDatabase.db3"), Path.Combine(folder, "DefaultDatabase.db3"));
            // Mono's WindowsFormsSynchronizationContext posts through one control of the first thread
            // that made a control; in a test run that thread may be gone, so this thread gets one.
            var invokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);
            RuntimeHelpers.RunClassConstructor(typeof(WindowsFormsSynchronizationContext).TypeHandle);
            object previous = invokeControl?.GetValue(null);
            var control = new Control();
            control.CreateControl();
            invokeControl?.SetValue(null, control);
            var controller = new ApplicationController(new GartatecDatabaseManager(Path.Combine(folder, "GartatecDatabase.db3")));
            controller.AutoConnectDisable();
            try
            {
                test(controller.MainViewModel);
            }
            finally
            {
                invokeControl?.SetValue(null, previous);
                control.Dispose();
                controller.Dispose();
                controller.DatabaseManager.Dispose();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Runs a command on this thread; a file dialog it opens gets the file name typed and Open/Save
        /// clicked, any other dialog is closed with the answer and gives its texts.
        /// </summary>
        internal static string Answering(DialogResult answer, string file, Action command)
        {
            string texts = null;
            using (new System.Threading.Timer(_ =>
            {
                try
                {
                    var dialog = Application.OpenForms.Cast<Form>().ToList().LastOrDefault(form => form.Modal && form.Visible);
                    dialog?.BeginInvoke((Action)(() =>
                    {
                        var fileName = Controls(dialog).OfType<ComboBox>().FirstOrDefault(box => box.DropDownStyle == ComboBoxStyle.DropDown);
                        if (fileName == null)
                        {
                            texts = string.Join(Environment.NewLine, dialog.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                                .Where(field => field.FieldType == typeof(string)).Select(field => (string)field.GetValue(dialog)));
                            dialog.DialogResult = answer;
                            return;
                        }

                        fileName.Text = file;
                        Controls(dialog).OfType<Button>().First(button => button.Text == "Open" || button.Text == "Save").PerformClick();
                    }));
                }
                catch (InvalidOperationException)
                {
                }
            }, null, 500, 500))
            {
                command();
            }
            return texts;
        }

        private static IEnumerable<Control> Controls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));

        /// <summary>
        /// Serves stubs/update-server with python3's http.server on a free port and points the
        /// program at it, as --set-update-url does.
        /// </summary>
        private static void RunWithServer(Action<MainViewModel> test)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/update-server"));
            using (var server = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1 --directory \"{folder}\"")
                       { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true }))
            {
                server.ErrorDataReceived += (sender, e) => { };
                server.BeginErrorReadLine();
                Assert.True(Until(() =>
                {
                    try { new TcpClient("127.0.0.1", port).Close(); return true; }
                    catch (SocketException) { return false; }
                }), "the update server did not start");
                try
                {
                    Run(main =>
                    {
                        ((GartatecConfigDb)ApplicationController.Configuration).SetGartatecUpdateUri($"http://127.0.0.1:{port}/");
                        test(main);
                    });
                }
                finally
                {
                    server.Kill();
                }
            }
        }

        /// <summary>
        /// Runs the test thread's messages (the managers post their results to it) until done, for
        /// at most 20 seconds.
        /// </summary>
        private static bool Until(Func<bool> done)
        {
            var deadline = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return done();
        }
    }
}
