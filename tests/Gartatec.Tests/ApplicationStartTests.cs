using System;
using System.IO;
using System.Linq;
using System.Threading;
using DevComponents.DotNetBar;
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
            using (var standIn = new StandInPipette(10, "3000000042", "Bench 3"))
            using (var program = new RunningProgram())
            {
                // Only the default database is there: the program makes its own from it.
                File.Delete(program.Database);
                program.Start(standIn.PortName);
                Assert.True(File.Exists(program.Database));

                var deadline = DateTime.Now.AddSeconds(30);
                while (!program.OnUi(() => program.Controller.MainViewModel.Pipettors.Any(p => p.Pipettor.SerialNumber == "3000000042")) && DateTime.Now < deadline)
                    Thread.Sleep(200);

                program.OnUi(() =>
                {
                    var controller = program.Controller;
                    MainViewModel main = controller.MainViewModel;
                    Assert.IsType<MainView>(controller.MainForm);
                    Assert.True(controller.MainForm.Visible);
                    Assert.IsType<HtmlContentViewModel>(main.ChildViewModel);
                    Assert.Same(controller.MainForm, main.ChildControl.FindForm());

                    var tile = main.Pipettors.Single(p => p.Pipettor.SerialNumber == "3000000042").NavigationControl;
                    Assert.Same(controller.MainForm, tile.FindForm());
                    Assert.Same(main.TabPipettorCommand, ((SuperTabControlPanel)tile.Parent.Parent).TabItem.Command);
                });
            }
        }
    }
}
