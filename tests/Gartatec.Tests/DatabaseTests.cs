/*
 * Integration tests of the SQLite manager and the XML import and export, run against real database
 * files. The constructor puts a fresh copy of the default database into a random temporary folder,
 * and Dispose removes that folder. Program builds a program with a broad mix of step types.
 * Describe flattens a program's settings and each step's type and [Data] values into one array, so
 * Assert.Equal on two descriptions compares them value by value in step order. The tests then
 * persist, reload, delete, export and import through SqLiteDatabaseManager and
 * ImportExportManager.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Type;
using DatabaseInterface;
using Xunit;

namespace Gartatec.Tests
{
    // Each test works on its own copy of Database/DefaultDatabase.db3, which the build makes from DefaultDatabase.sql.
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// This is the owner id of every Library, so a new Library loads the programs that were
        /// persisted under an earlier one.
        /// </summary>
        const int VisionLibraryId = 21;

        /// <summary>
        /// The Library only fixes the owner id, so separate instances stand for the same stored
        /// library.
        /// </summary>
        class Library : CustomProgramOwner
        {
            public Library() : base(VisionLibraryId) { }
        }

        /// <summary>
        /// The random folder name gives each test instance its own file and export path.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string _file;

        public DatabaseTests()
        {
            Directory.CreateDirectory(_folder);
            _file = Path.Combine(_folder, "GartatecDatabase.db3");
            // The default database is found beside the test assembly, not in the working
            // directory, so the build must place the Database folder there.
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(DatabaseTests).Assembly.Location), "Database", "DefaultDatabase.db3"), _file);
        }

        /// <summary>
        /// The recursive delete also removes program.xml, which the export test writes into the
        /// same folder.
        /// </summary>
        public void Dispose() => Directory.Delete(_folder, true);

        // The program's settings and every step's type and [Data] values, in step order.
        internal static object[] Describe(CustomProgram p) => new object[] { p.Name, p.VolumeType.Volume, p.TipSpacingType?.Channels, p.Generation, p.Mode, p.PipetteId }
            .Concat(p.Steps.SelectMany(s => new object[] { s.GetType() }.Concat(s.GetType().GetProperties()
                .Where(d => d.IsDefined(typeof(DataAttribute), true)).SelectMany(d => new[] { d.Name, d.GetValue(s) })))).ToArray();

        /// <summary>
        /// The owner only hands out the new program; Program names it, gives it seven steps, and
        /// takes the 300 µl volume type from this database's list, so a reload can be compared by
        /// reference.
        /// </summary>
        internal static CustomProgram Program(SqLiteDatabaseManager db, CustomProgramOwner owner)
        {
            var program = owner.GetNewCustomProgram();
            program.Name = "Serial dilution";
            // Single throws unless the database holds exactly one 300 µl volume type.
            program.VolumeType = db.VolumeTypes.Single(v => v.Volume == 300m);
            foreach (var step in new CustomProgramStep[]
                     {
                         new CustomProgramStepAspirate { Volume = 250m, Speed = 4 },
                         new CustomProgramStepDispense { Volume = 50m, Speed = 6, Tracking = 2.5m },
                         new CustomProgramStepMix { Volume = 100m, Cycles = 5 },
                         new CustomProgramStepTipAlign2Strengths { PositionA = true, ColumnDetent = ColumnDetent.B, AlignmentStrengthA = 2, AlignmentStrengthB = 3 },
                         new CustomProgramStepTimer { Unit = true, Delay = 12 },
                         new CustomProgramStepPrompt { Line1 = "Change plate" },
                         new CustomProgramStepBlowOut()
                     })
                program.Steps.Add(step);
            return program;
        }

        [Fact]
        public void AProgramPersistedIntoALibraryLoadsAgainAsSaved()
        {
            var library = new Library();
            var saved = Program(new SqLiteDatabaseManager(_file), library);
            // Saving through a second manager and loading through a third shows that the data
            // comes from the file, not from one manager's memory.
            new SqLiteDatabaseManager(_file).Persist(saved);

            var db = new SqLiteDatabaseManager(_file);
            var reloaded = new Library();
            // LoadCustomPrograms fills the programs without their steps; LoadCustomProgramSteps
            // brings the steps in later.
            db.LoadCustomPrograms(reloaded);
            var loaded = Assert.Single(reloaded.CustomPrograms);
            // Saving a program whose steps were not loaded (e.g. renamed or moved) keeps its steps.
            loaded.Name = saved.Name = "Renamed";
            db.Persist(loaded);
            db.LoadCustomProgramSteps(loaded);

            Assert.Equal(Describe(saved), Describe(loaded));
            // The loaded volume type is the same instance as the one in db.VolumeTypes.
            Assert.Same(db.VolumeTypes.Single(v => v.Volume == 300m), loaded.VolumeType);
        }

        [Fact]
        public void ADeletedProgramIsGoneWithItsSteps()
        {
            var db = new SqLiteDatabaseManager(_file);
            var library = new Library();
            var kept = Program(db, library);
            var deleted = Program(db, library);
            db.Persist(kept);
            db.Persist(deleted);

            db.Delete(deleted);

            var reloaded = new Library();
            db.LoadCustomPrograms(reloaded);
            Assert.Equal(kept.Id, Assert.Single(reloaded.CustomPrograms).Id);
            // Traced: each Program has seven steps, one of them a timer, so after the delete the
            // step table holds 7 rows and the timer table holds 1.
            Assert.Equal(kept.Steps.Count, db.GetDbValue<int>(db.CreateNewCommand("SELECT COUNT(*) FROM tblCustomProgramStep")));
            Assert.Equal(1, db.GetDbValue<int>(db.CreateNewCommand("SELECT COUNT(*) FROM tblCustomProgramStepTimer")));
        }

        [Fact]
        public void APipetteWithItsServiceHistoryPersistsAndLoads()
        {
            var db = new SqLiteDatabaseManager(_file);
            var pipette = new Pipette(db.GetPipettorType(300m, false, 1, (int)GetInfoFirmwareIdTyp.PipetteIII, false))
            {
                Owner = "Lab 2", SerialNumber = "10042", PipetteVersion = new Version(4, 15)
            };
            db.Persist(pipette);
            db.Persist(new ServiceHistoryEntry { Date = new DateTime(2024, 3, 1, 9, 30, 0), Entry = "Calibrated" }, pipette);
            db.Persist(new ServiceHistoryEntry { Date = new DateTime(2024, 9, 2, 14, 0, 0), Entry = "Seals replaced" }, pipette);

            // A fresh manager reads the pipette back from the file; its service entries return in
            // the order they were persisted.
            var loaded = Assert.Single(new SqLiteDatabaseManager(_file).Pipettors);
            Assert.Equal(("Lab 2", "10042", new Version(4, 15), 3, PipetteId.Pipette), (loaded.Owner, loaded.SerialNumber, loaded.PipetteVersion, loaded.Type.Generation, loaded.Type.PipetteId));
            Assert.Equal(new[] { "Calibrated", "Seals replaced" }, loaded.ServiceHistory.Select(e => e.Entry));
            // Comparing the full DateTime checks that the time of day survives the round trip, not
            // only the day.
            Assert.Equal(new DateTime(2024, 3, 1, 9, 30, 0), loaded.ServiceHistory[0].Date);
        }

        [Fact]
        public void AnExportedProgramImportsEqualAndAMalformedFileIsRefused()
        {
            var db = new SqLiteDatabaseManager(_file);
            var voyager = new Pipette(db.GetPipettorType(300m, true, 8, (int)GetInfoFirmwareIdTyp.VoyagerIII, true));
            var program = Program(db, voyager);
            // Spacing and MoveY steps are added for the Voyager pipette, and the import must bring
            // them back in place.
            program.Steps.Insert(2, new CustomProgramStepSpacing { Spacing = 9m });
            program.Steps.Add(new CustomProgramStepMoveY { PositionY = 5000 });
            // Given the database's volume and pipettor types, the import maps a file back to those
            // same instances, as the Assert.Same on TipSpacingType shows.
            var manager = new ImportExportManager(db.VolumeTypes, db.PipettorTypes);
            var path = Path.Combine(_folder, "program.xml");

            manager.ExportCustomProgram(path, program);
            var imported = manager.ImportCustomProgram(path);

            Assert.Equal(Describe(program), Describe(imported));
            Assert.Same(voyager.Type.TipSpacingType, imported.TipSpacingType);
            // Replacing the quoted "Timer" with an unknown name makes the import throw
            // InvalidDataException; cutting the file to its first 300 characters leaves broken
            // XML, which throws XmlException.
            File.WriteAllText(path, File.ReadAllText(path).Replace("\"Timer\"", "\"Nap\""));
            Assert.Throws<InvalidDataException>(() => manager.ImportCustomProgram(path));
            File.WriteAllText(path, File.ReadAllText(path).Substring(0, 300));
            Assert.Throws<XmlException>(() => manager.ImportCustomProgram(path));
        }
    }
}
