using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step.Type;
using DatabaseInterface;
using DevComponents.DotNetBar;
using GARTATEC;
using GARTATEC.Database;
using GARTATEC.View.Navigation.Pipettor;
using GARTATEC.View.PipetteCustomProgramView;
using GARTATEC.View.PipetteView;
using LANGUAGE;
using Xunit;

namespace Gartatec.Tests
{
    // Pipette jobs as a user runs them from the main window: the program's own view models and
    // ApplicationController against a stand-in pipette of generation 3 (firmware id 10) or 2 (4), and the
    // tiles and views of a VIAFLO 96 (6), an ASSIST PLUS (9) and a D-ONE (13); the firmware upgrades of a
    // generation-1 pipette (1) and of a generation-1 VIAFLO 96's base unit (2).
    public class PipetteJobsTests
    {
        static string Describe(IEnumerable<CustomProgram> programs) =>
            string.Join(" | ", programs.Select(p => p.Name + ": " + string.Join("; ", p.Steps.Select(s => s.ActionId + " " + s.Summary))));

        [Theory, InlineData(10), InlineData(4)]
        public void ProgramsUploadedAreStoredByThePipetteAndDownloadEqual(int firmwareId)
        {
            using (var program = new ProgramWithPipette(firmwareId))
            {
                var programs = (PipetteCustomProgramViewModel)program.Pipette.ChildViewModel;
                var written = program.OnUi(() =>
                {
                    programs.AddCustomProgramCommand.Execute();
                    // A step added and saved, as the editor does.
                    var added = (CustomProgram)program.Element.CustomPrograms.Current;
                    added.Steps.Add(new CustomProgramStepMix { Volume = 50m, Cycles = 3, Speed = 5 });
                    program.Controller.DatabaseManager.Persist(added);
                    programs.CopyCustomProgramCommand.Execute();
                    return Describe(program.Element.Pipettor.CustomPrograms);
                });

                var warning = RunningProgram.Answer("Yes");
                program.OnUi(() => programs.UploadCustomProgramCommand.Execute());
                Assert.True(warning.Wait(30000), "no warning");
                program.Until(() => !program.Element.IsBusy);

                // Download reads what the pipette stored, once the user agrees to replace the programs shown.
                var replace = RunningProgram.Answer("OK");
                program.OnUi(() => programs.DownloadCustomProgramCommand.Execute());
                Assert.True(replace.Wait(30000), "no question");
                program.Until(() => !program.Element.IsBusy && program.Element.Pipettor.CustomPrograms.Count == 2);
                Assert.Equal(written, program.OnUi(() => Describe(program.Element.Pipettor.CustomPrograms)));
            }
        }

        [Fact]
        public void AnOwnerWrittenReadsBack()
        {
            using (var program = new ProgramWithPipette(10))
            {
                program.OnUi(() =>
                {
                    program.Pipette.CurrentOwner = "BENCH 7";
                    program.Pipette.InformationUploadCommand.Execute();
                });
                program.Until(() => !program.Element.IsBusy);

                var read = new TaskCompletionSource<string>();
                program.OnUi(() => program.Element.ReadOwner(owner => read.SetResult(owner)));
                Assert.True(read.Task.Wait(10000));
                Assert.Equal("BENCH 7", read.Task.Result);
            }
        }

        [Fact]
        public void AStartupPictureWrittenReadsBack()
        {
            using (var program = new ProgramWithPipette(10))
            {
                // A picture chosen in the startup picture library: red left, blue right.
                var picture = new Bitmap(128, 128);
                using (var graphics = Graphics.FromImage(picture))
                {
                    graphics.Clear(Color.Red);
                    graphics.FillRectangle(Brushes.Blue, 64, 0, 64, 128);
                }

                program.OnUi(() =>
                {
                    program.Pipette.SelectedImage = picture;
                    program.Pipette.Custom1ToPipettorCommand.Execute(new ButtonX { CommandParameter = "1" });
                    program.Pipette.StartupDisplayWriteCommand.Execute();
                });
                program.Until(() => !program.Element.IsBusy);
                program.OnUi(() =>
                {
                    program.Element.Custom1Image = null;
                    program.Pipette.StartupDisplayReadCommand.Execute();
                });
                program.Until(() => !program.Element.IsBusy && program.Element.Custom1Image != null);

                var read = program.OnUi(() => (Bitmap)program.Element.Custom1Image.Clone());
                // The pipette keeps 5 bits of red and blue.
                Assert.Equal((0xF8, 0, 0), (read.GetPixel(32, 64).R & 0xF8, read.GetPixel(32, 64).G, read.GetPixel(32, 64).B));
                Assert.Equal((0, 0, 0xF8), (read.GetPixel(96, 64).R, read.GetPixel(96, 64).G, read.GetPixel(96, 64).B & 0xF8));
            }
        }

        [Theory, InlineData(10), InlineData(4)]
        public void AFirmwareUpgradeCompletesAndThePipetteConnectsAgain(int firmwareId)
        {
            using (var program = new ProgramWithPipette(firmwareId))
            {
                program.UpgradeFirmware(firmwareId, "InternalRom", ":10000000000102030405060708090A0B0C0D0E0F78\n:00000001FF\n",
                    program.OnUi(() => program.Controller.LanguageManager[TEXT.TEXT_TheFirmwareUpdateCompletedSuccessfully]));
            }
        }

        [Fact]
        public void AGenerationOnePipettesFirmwareUpgradeCompletes()
        {
            // Selecting the tile of a pipette the program calls incompatible asks twice about a firmware update.
            var questions = Task.Run(() => RunningProgram.Answer("No").Result + RunningProgram.Answer("No").Result);
            using (var program = new ProgramWithPipette(1))
            {
                Assert.True(questions.Wait(30000));
                // A generation-1 image: "@" address lines and lines of hex bytes, at least 2000 lines, ended by "q".
                var image = "@4000\n" + string.Concat(Enumerable.Range(0, 2000).Select(i =>
                    string.Join(" ", Enumerable.Range(i * 16, 16).Select(n => (n * 7 % 256).ToString("X2"))) + "\n")) + "q\n";
                program.UpgradeFirmware(1, "InternalRom", image, program.OnUi(() => program.Controller.LanguageManager[TEXT.TEXT_TheFirmwareUpdateCompletedSuccessfully]));
            }
        }

        [Fact]
        public void AGenerationOneViaflo96sBaseUnitUpgradeCompletes()
        {
            // As for the generation-1 pipette above, selecting its tile asks twice about a firmware update.
            var questions = Task.Run(() => RunningProgram.Answer("No").Result + RunningProgram.Answer("No").Result);
            using (var program = new ProgramWithPipette(2, 96))
            {
                Assert.True(questions.Wait(30000));
                // A generation-1 VIAFLO 96 base-unit firmware (type 3): the lines its bootloader takes.
                program.UpgradeFirmware(3, "BaseUnitRom", "S113000000000000000000000000000000000000EC\nS9030000FC\n",
                    program.OnUi(() => program.Controller.LanguageManager[TEXT.TEXT_DOWNLOAD_COMPLETE_PLEASE_RESTART_YOUR_PC_AND_OR_PIPETTE]), baseUnit: true);
            }
        }

        [Fact]
        public void APipetteThatStopsAnsweringMidReadEndsInTheErrorMessageWithItsTileKept()
        {
            using (var program = new ProgramWithPipette(10))
            {
                var programs = (PipetteCustomProgramViewModel)program.Pipette.ChildViewModel;
                program.StandIn.Silence();

                var error = RunningProgram.Answer("OK");
                program.OnUi(() => programs.DownloadCustomProgramCommand.Execute());
                Assert.True(error.Wait(60000));
                Assert.Contains(program.OnUi(() => program.Controller.LanguageManager[TEXT.TEXT_CommunicationErrorConnectDeviceAndTryAgain]), error.Result);
                program.OnUi(() =>
                {
                    Assert.Contains(program.Element, program.Controller.MainViewModel.Pipettors);
                    Assert.False(program.Element.IsConnected);
                });
            }
        }

        // The Service history tab: Refresh reads the pipette's entries, New adds one, typed in, and Upload writes it.
        [Fact]
        public void AServiceHistoryEntryAddedAndUploadedReadsBackOnRefresh()
        {
            using (var program = new ProgramWithPipette(10))
            {
                var history = program.OnUi(() => new ServiceHistoryViewModel(program.Controller, program.Pipette));
                program.OnUi(() => history.RefreshCommand.Execute(null));
                program.Until(() => program.Element.ServiceHistoryLoaded && !program.Element.IsBusy);
                program.OnUi(() =>
                {
                    history.NewCommand.Execute(null);
                    history.CurrentServiceHistoryItem.Entry = "SEALS REPLACED";
                    Assert.True(history.UploadCommand.CanExecute(null));
                    history.UploadCommand.Execute(null);
                });
                program.Until(() => !program.Element.IsBusy);

                program.OnUi(() => history.RefreshCommand.Execute(null));
                program.Until(() => program.Element.ServiceHistoryLoaded && !program.Element.IsBusy);
                Assert.Equal(new[] { "SEALS REPLACED" }, program.OnUi(() => history.ServiceHistoryList.Select(e => e.Entry).ToArray()));
            }
        }

        [Fact]
        public void APipetteRemovedFromItsTileIsGoneFromTheTilesAndTheDatabase()
        {
            using (var program = new ProgramWithPipette(10))
            {
                var database = Path.Combine(program.Folder, "Database", "GartatecDatabase.db3");
                Assert.Contains(new SqLiteDatabaseManager(database).Pipettors, p => p.SerialNumber == "3000000001");

                var question = RunningProgram.Answer("Yes");
                // What a click on the tile's remove button runs.
                program.OnUi(() => ((PipetteControlView)program.Element.NavigationControl).CloseCommand.Execute());
                Assert.True(question.Wait(30000), "no question");
                program.Until(() => !program.Controller.MainViewModel.Pipettors.Contains(program.Element) && program.Element.NavigationControl.Parent == null);
                Assert.DoesNotContain(new SqLiteDatabaseManager(database).Pipettors, p => p.SerialNumber == "3000000001");
            }
        }

        [Theory, InlineData(6, 96), InlineData(9, 0), InlineData(13, 1)]
        public void AViaflo96AnAssistPlusAndADOneGetTheirTileAndTheirViewOpens(int firmwareId, int channels)
        {
            // Neither an ASSIST PLUS nor a D-ONE reads programs: its tile is ready once its version is read.
            using (var program = new ProgramWithPipette(firmwareId, channels, p => !string.IsNullOrEmpty(p.Version)))
                Assert.Same(program.Pipette.View, program.OnUi(() => program.Controller.MainViewModel.ChildControl));
        }

        /// <summary>
        /// The program (RunningProgram) with a stand-in pipette on its one port, whose tile the user has
        /// selected once the pipette was identified and its programs read (or, where the program calls the
        /// pipette incompatible and reads none, once it was identified; or once ready holds).
        /// </summary>
        sealed class ProgramWithPipette : IDisposable
        {
            private readonly RunningProgram _program = new RunningProgram();

            public ProgramWithPipette(int firmwareId, int channels = 8, Func<PipetteElement, bool> ready = null)
            {
                // The program keeps its startup pictures in the folder it starts from.
                Directory.CreateDirectory(Path.Combine(Folder, "DefaultStartupPictures"));
                StandIn = new StandInPipette(firmwareId, channels: channels);
                _program.Start(StandIn.PortName);

                ready = ready ?? (p => p.CustomProgramsLoaded || !p.IsPipetteCompatible);
                Until(() => (Element = Controller.MainViewModel.Pipettors.FirstOrDefault(p => p.IsConnected && ready(p) && !p.IsBusy)) != null);
                OnUi(() => ((ICommandSource)Element.NavigationControl).Command.Execute(Element.NavigationControl));
            }

            public string Folder => _program.Folder;
            public StandInPipette StandIn { get; }
            public ApplicationController Controller => _program.Controller;
            public PipetteElement Element { get; private set; }
            public PipetteViewModel Pipette => Element.PipettorWorkspace;

            public T OnUi<T>(Func<T> read) => _program.OnUi(read);

            public void OnUi(Action action) => _program.OnUi(action);

            /// <summary>
            /// Opens a firmware of version 9.0 on the Firmware tab (of the base unit, where asked), checks the version
            /// it shows, starts the update (connecting the base unit's charger to power, as the program asks) and waits
            /// until it ends in the given text and the pipette answers again.
            /// </summary>
            public void UpgradeFirmware(int type, string romElement, string image, string completed, bool baseUnit = false)
            {
                var open = RunningProgram.Answer("Open", _program.Firmware("9.0", type, romElement, image));
                OnUi(() =>
                {
                    if (baseUnit)
                        Pipette.BaseUnit = true;
                    Pipette.FirmwareOpenCommand.Execute();
                });
                Assert.True(open.Wait(30000));
                Assert.Equal(new Version(9, 0), OnUi(() => Pipette.NewVersion));

                OnUi(() => Pipette.FirmwareStartUpgradeCommand.Execute());
                if (baseUnit)
                    StandIn.ConnectCharger();
                Until(() => Pipette.MainProgressStatusText == completed && Pipette.MainProgressValue == 100);
                // Auto-connect resumes and finds the pipette again.
                Until(() => Element.IsConnected && !Element.IsBusy);
            }

            public void Until(Func<bool> condition)
            {
                for (var deadline = DateTime.Now.AddSeconds(60); !OnUi(condition); Thread.Sleep(200))
                    Assert.True(DateTime.Now < deadline, "the program did not get there in time");
            }

            public void Dispose()
            {
                try
                {
                    _program.Dispose();
                }
                finally
                {
                    StandIn.Dispose();
                }
            }
        }
    }
}
