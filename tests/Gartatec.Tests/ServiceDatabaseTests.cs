/*
 * Runs the whole program through RunningProgram to check the service screen's database jobs, batch
 * programming and the upkeep the database gets at start. Work on the controller and view models
 * goes through OnUi, and every dialog the program opens is answered ahead of time with
 * RunningProgram.Answer, whose returned wait shows that the dialog was met. Save and Programs fill
 * and read the Vision library, so stored programs compare as DatabaseTests.Describe strings in
 * name order. What remains after the program stops is read through a fresh GartatecDatabaseManager
 * on program.Database, and the firmware tests poll status texts against StandInPipette ports until
 * a deadline passes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using BusinessObject.CustomProgram;
using DevComponents.DotNetBar;
using GARTATEC;
using GARTATEC.Database;
using GARTATEC.Library;
using GARTATEC.View.ServiceView;
using Xunit;

namespace Gartatec.Tests
{
    // The service screen's database jobs and batch programming, and the database's upkeep at start, through the
    // running program (RunningProgram) and the service screen's view models.
    public class ServiceDatabaseTests
    {
        /// <summary>
        /// Single requires exactly one Vision library in the database.
        /// </summary>
        static LibraryVision Vision(IGartatecDatabaseManager db) => db.Libraries.OfType<LibraryVision>().Single();

        // Programs of the Vision library, each one step shorter than the one before.
        static CustomProgram[] Save(GartatecDatabaseManager db, params string[] names) => names.Select((name, i) =>
        {
            // Each program starts as DatabaseTests.Program builds it, and the program at index i
            // loses its first i steps: with three names the step counts differ by one, so swapped
            // programs or steps show in the comparison.
            var program = DatabaseTests.Program(db, Vision(db));
            program.Name = name;
            for (var n = 0; n < i; n++)
                program.Steps.RemoveAt(0);
            db.Persist(program);
            return program;
        }).ToArray();

        // The library's programs with their steps, in name order.
        static object[][] Programs(IGartatecDatabaseManager db)
        {
            var library = Vision(db);
            foreach (var program in library.CustomPrograms)
                db.LoadCustomProgramSteps(program);
            return library.CustomPrograms.OrderBy(p => p.Name).Select(DatabaseTests.Describe).ToArray();
        }

        [Fact]
        public void AReIndexAgreedToAtStartKeepsEveryProgramWithItsSteps()
        {
            using (var program = new RunningProgram())
            {
                // Steps saved after one with a high id get ids beyond 90 % of the smallint range: a re-index is due.
                var db = new GartatecDatabaseManager(program.Database);
                // A step row with id 30000 pushes the ids of the steps saved next above it; it is
                // removed again once the programs are saved, so only their steps keep the high
                // ids.
                db.ExecuteNonQuery(db.CreateNewCommand("INSERT INTO tblCustomProgramStep VALUES (30000, 0, 0, 0)"));
                var saved = Save(db, "Deleted", "Serial dilution", "Mix plate");
                // The first program is deleted, so the re-index has to cope with the gap its steps
                // leave, while the two others must come through with all their steps.
                db.Delete(saved[0]);
                db.ExecuteNonQuery(db.CreateNewCommand("DELETE FROM tblCustomProgramStep WHERE fldId = 30000"));

                // The answer is registered before Start, because the question whether to re-index
                // is asked while the program starts.
                var yes = RunningProgram.Answer("Yes");
                program.Start();
                Assert.True(yes.Wait(30000));

                program.OnUi(() =>
                {
                    var running = (GartatecDatabaseManager)program.Controller.DatabaseManager;
                    Assert.Equal(saved.Skip(1).OrderBy(p => p.Name).Select(DatabaseTests.Describe), Programs(running));
                    // Once the ids are renumbered, ReIndexNecessity reports that no re-index is
                    // due; its out value, checked as 11, is for the two programs left.
                    Assert.False(running.ReIndexNecessity(out var steps));
                    Assert.Equal(11, steps);
                });
            }
        }

        [Fact]
        public void AReIndexOfADatabaseWithoutProgramsSucceeds()
        {
            // Re-indexing a database that holds no programs must still report success.
            using (var program = new RunningProgram())
                Assert.True(new GartatecDatabaseManager(program.Database).ReindexingDatabase());
        }

        // Runs the command of the service screen while the next dialog is answered with the button (and file name).
        static void Run(RunningProgram program, Command command, string button, string fileName = null)
        {
            // The answer is registered before the command runs, so it is in place when the command
            // opens its dialog on the UI thread.
            var answer = RunningProgram.Answer(button, fileName);
            program.OnUi(() => command.Execute());
            // Each wait is bounded at 30 seconds, so a dialog that never opens fails the test
            // instead of hanging it.
            Assert.True(answer.Wait(30000));
        }

        [Fact]
        public void AnExportedDatabaseLoadsAndImportsAgainWithItsPrograms()
        {
            using (var program = new RunningProgram())
            {
                program.Start();
                var exported = Path.Combine(program.Folder, "Exported.db3");
                var service = program.OnUi(() => new ServiceViewModel(program.Controller));
                var db = (GartatecDatabaseManager)program.Controller.DatabaseManager;
                // Saving goes through OnUi, because the running program's database manager belongs
                // to the UI thread.
                var saved = program.OnUi(() => Save(db, "Serial dilution", "Mix plate"));

                // The file is there already: the export replaces it once the user agrees.
                File.WriteAllText(exported, "an older file");
                // Because the file already exists, two dialogs follow: the Save dialog, answered
                // with the path, and then the question whether to replace the file, which replace
                // answers and waits for.
                var replace = RunningProgram.Answer("OK");
                Run(program, service.ExportButtonCommand, "Save", exported);
                Assert.True(replace.Wait(30000));
                // The programs are deleted from the running database after the export, so any
                // programs found after the import must have come from the exported file.
                program.OnUi(() => saved.ToList().ForEach(db.Delete));
                Run(program, service.LoadDatabaseButtonCommand, "Open", exported);
                // Loading the exported file fills DatabaseProperties with its file name and its
                // version.
                Assert.Equal(new[] { "Filename " + exported, "Version 5.7.0.0" }, service.DatabaseProperties.Select(p => p.Name + " " + p.Value));
                // The import of the loaded database backs up the running one, copies and upgrades the loaded one and
                // restarts the program, which a test host cannot (it has no entry assembly).
                Assert.Throws<NotSupportedException>(() => program.OnUi(() => service.ImportButtonCommand.Execute()));
                // The program is stopped before its database file is read, and the .bak0 file is
                // the backup of the running database the import made.
                program.Stop();

                Assert.True(File.Exists(program.Database + ".bak0"));
                Assert.Equal(saved.OrderBy(p => p.Name).Select(DatabaseTests.Describe), Programs(new GartatecDatabaseManager(program.Database)));
            }
        }

        [Fact]
        public void AfterAResetTheNextStartHasTheDefaultDatabase()
        {
            using (var program = new RunningProgram())
            {
                program.Start();
                var service = program.OnUi(() => new ServiceViewModel(program.Controller));
                program.OnUi(() => Save((GartatecDatabaseManager)program.Controller.DatabaseManager, "Serial dilution"));

                Run(program, service.ResetDbButtonCommand, "Yes");
                Assert.True(program.Ended());

                // Opening and closing a manager on the file takes the place of the next start;
                // afterwards the file must equal the default database byte for byte.
                new GartatecDatabaseManager(program.Database).Dispose();
                Assert.Equal(File.ReadAllBytes(program.DefaultDatabase), File.ReadAllBytes(program.Database));
            }
        }

        [Fact]
        public void ADatabaseOfVersion569IsBroughtTo570AtStart()
        {
            using (var program = new RunningProgram())
            {
                // As the updaters up to 5.6.9 leave it: without the program columns and pipette tables of 5.7.0.
                var old = new GartatecDatabaseManager(program.Database, false);
                foreach (var sql in new[] { "UPDATE tblVersion SET fldMajor = 5, fldMinor = 6, fldBuild = 9, fldRevision = 0 WHERE fldId = 3",
                             "ALTER TABLE tblCustomProgram DROP COLUMN fldSortId", "ALTER TABLE tblCustomProgram DROP COLUMN fldExtendedVolume",
                             "ALTER TABLE tblCustomProgram DROP COLUMN fldPipetteId", "DROP TABLE tblServiceHistory", "DROP TABLE tblBackup" })
                    old.ExecuteNonQuery(old.CreateNewCommand(sql));

                // Start finds version 5.6.9, backs the file up to .bak0 and brings it to 5.7.0.
                program.Start();

                var db = (GartatecDatabaseManager)program.Controller.DatabaseManager;
                Assert.Equal(new Version(5, 7, 0, 0), db.Version);
                Assert.True(File.Exists(program.Database + ".bak0"));
                // A program saved after the upgrade is read back through a fresh manager, which
                // needs the columns and tables the upgrade restored.
                var saved = program.OnUi(() => Save(db, "Serial dilution"));
                Assert.Equal(saved.Select(DatabaseTests.Describe), Programs(new GartatecDatabaseManager(program.Database)));
            }
        }

        // The service screen, opened, with the port chosen.
        static ServiceViewModel ServiceScreenOn(RunningProgram program, string portName) => program.OnUi(() =>
        {
            var screen = new ServiceViewModel(program.Controller);
            // The screen is activated before the port is chosen, and Single fails if the port of
            // the StandInPipette is not among ComPorts.
            screen.Activate();
            screen.SelectedComPort = screen.ComPorts.Single(p => p.PortName == portName);
            return screen;
        });

        // A PIPETTE-III (type 10), or another type's, firmware 5.1 in the program's folder.
        static string Firmware(RunningProgram program, int type = 10) =>
            program.Firmware("5.1", type, "InternalRom", ":10000000000102030405060708090A0B0C0D0E0F78\n:00000001FF\n");

        [Fact]
        public void BatchProgrammingFlashesEveryTickedPipette()
        {
            using (var first = new StandInPipette(10, "3000000001"))
            using (var second = new StandInPipette(10, "3000000002"))
            using (var program = new RunningProgram())
            {
                // The program starts on the ports of both StandInPipette instances, so batch
                // programming can list them.
                program.Start(first.PortName, second.PortName);
                var firmware = Firmware(program);

                var batch = program.OnUi(() =>
                {
                    var service = new ServiceViewModel(program.Controller);
                    service.Activate();
                    return new BatchProgrammingVM(service);
                });
                // The answer for the Open dialog, with the firmware path, is registered before
                // OpenFirmwareCommand runs.
                var open = RunningProgram.Answer("Open", firmware);
                program.OnUi(() => batch.OpenFirmwareCommand.Execute(null));
                Assert.True(open.Wait(30000));
                program.OnUi(() =>
                {
                    foreach (var port in batch.AvailablePorts)
                        port.Use = port.PortName == first.PortName || port.PortName == second.PortName;
                    batch.StartBatchCommand.Execute(null);
                });

                var ticked = batch.AvailablePorts.Where(p => p.Use).ToArray();
                Assert.Equal(2, ticked.Length);
                const string done = "Firmware upgrade successfully completed!";
                // Polls every 200 ms for at most 60 seconds until every ticked port shows the
                // completion text; the assertion then also requires progress 100 on each.
                for (var deadline = DateTime.Now.AddSeconds(60); DateTime.Now < deadline && ticked.Any(p => p.StatusText != done); )
                    Thread.Sleep(200);
                Assert.All(ticked, p => Assert.Equal((100, done), (p.Progress, p.StatusText)));
            }
        }

        [Fact]
        public void ThePipetteFirmwareIsFlashedOnTheChosenPort()
        {
            using (var pipette = new StandInPipette(10))
            using (var program = new RunningProgram())
            {
                // The program uses no port: the stand-in's is chosen on the service screen.
                program.Start();
                var firmware = Firmware(program);
                var service = ServiceScreenOn(program, pipette.PortName);
                // The Open dialog of the pipette firmware command is answered with the firmware
                // file, which starts the flash on the chosen port.
                Run(program, service.FwPipettor, "Open", firmware);

                const string done = "The firmware update completed successfully.";
                for (var deadline = DateTime.Now.AddSeconds(60); DateTime.Now < deadline && service.MainProgressStatusText != done; )
                    Thread.Sleep(200);
                Assert.Equal(done, service.MainProgressStatusText);
                // After the update the pipette command can run again.
                Assert.True(service.PipettorCommand.CanExecute(null));
            }
        }

        [Fact]
        public void AnAssistFirmwareIsNotFlashedOntoAnAssistPlus()
        {
            using (var pipette = new StandInPipette(9))
            using (var program = new RunningProgram())
            {
                program.Start();
                // The firmware file is built for another type than the one StandInPipette was
                // created with, so the upgrade has to refuse it.
                var firmware = Firmware(program, 7);
                var service = ServiceScreenOn(program, pipette.PortName);
                // The error message dialog is answered OK; the answer is registered before the
                // upgrade starts.
                var error = RunningProgram.Answer("OK");
                Run(program, service.FwAssist, "Open", firmware);

                // The bootloader announces ASSIST_PLUS: the upgrade stops with the error message.
                Assert.True(error.Wait(60000));
                // The status text is read on the UI thread, where the view model sets it.
                Assert.Equal("An error occurred during the firmware update.", program.OnUi(() => service.MainProgressStatusText));
            }
        }
    }
}
