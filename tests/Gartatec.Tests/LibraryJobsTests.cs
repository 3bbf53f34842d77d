/*
 * Checks each Library job by executing the custom-program view model's commands directly and
 * answering the dialog they open with SettingsUpdateTests.Answering, given the button and, for
 * file dialogs, the path. Results are checked twice: against the in-memory library collections
 * and, through StoredNames, against a second database connection on the same file, so a change
 * counts only once it has been persisted. All files the tests write go into the database's own
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BusinessObject;
using BusinessObject.CustomProgram;
using GARTATEC;
using GARTATEC.Database;
using GARTATEC.Library;
using GARTATEC.View.LibraryCustomProgramView;
using GARTATEC.View.LibraryStartupPicturesView;
using GARTATEC.View.LibraryView;
using GARTATEC.View.MainView;
using GARTATEC.View.Navigation.Library;
using Xunit;

namespace Gartatec.Tests
{
    /// <summary>
    /// The Library tab's jobs through the library view models of a program started on a new database
    /// (SettingsUpdateTests.Run); the dialogs they open are answered as a user would.
    /// </summary>
    public class LibraryJobsTests
    {
        /// <summary>
        /// The library element's workspace is a LibraryViewModel whose child is the custom-program
        /// view model that holds the commands; the casts throw if the element shows another view.
        /// </summary>
        private static LibraryCustomProgramViewModel Programs(LibraryElementCustomPrograms library) =>
            (LibraryCustomProgramViewModel)((LibraryViewModel)library.WorkspaceViewModel).ChildViewModel;

        private static string Folder(MainViewModel main) => Path.GetDirectoryName(main.Context.DatabaseManager.Filename);

        private static List<string> StoredNames(MainViewModel main, PipetteId pipetteId)
        {
            // Opens its own connection on the database file, so the names come from what was
            // stored rather than from the open library; the startup-picture library is left out,
            // and Single requires exactly one program library for the pipette id.
            using (var database = new GartatecDatabaseManager(main.Context.DatabaseManager.Filename))
                return database.Libraries.Single(l => l.SupportedPipetteId == pipetteId && !(l is LibraryStartupPictures))
                    .CustomPrograms.Select(p => p.Name).ToList();
        }

        /// <summary>
        /// The library of the pipette's programs, with the export and import dialogs opening in the
        /// program's folder (which holds no pictures).
        /// </summary>
        private static LibraryElementCustomPrograms PipetteLibrary(MainViewModel main)
        {
            // CustomProgramPath is static, so each test sets it again to its own database folder
            // before any dialog opens.
            ApplicationController.CustomProgramPath = Folder(main);
            return main.GetLibraryOf(PipetteId.Pipette);
        }

        [Fact]
        public void AddCopyAndRemoveChangeTheLibraryAndPersist() => SettingsUpdateTests.Run(main =>
        {
            var library = PipetteLibrary(main);
            var programs = Programs(library);

            // A new program gets the smallest of the library's available volumes; the first
            // program is named "Custom 1" and its copy "Custom 2", as the stored names show.
            programs.AddCustomProgramCommand.Execute();
            var added = (CustomProgram)library.CustomPrograms.Current;
            Assert.Equal(library.Library.AvailableVolumes.Min(v => v.Volume), added.VolumeType.Volume);
            // Copy works on SelectedCustomPrograms, so the new program is selected first.
            programs.SelectedCustomPrograms = new List<CustomProgram> { added };
            programs.CopyCustomProgramCommand.Execute();
            Assert.Equal(new[] { "Custom 1", "Custom 2" }, StoredNames(main, PipetteId.Pipette));

            // The copy is the library's current program; the user selects it and removes it.
            programs.SelectedCustomPrograms = new List<CustomProgram> { (CustomProgram)library.CustomPrograms.Current };
            // Answering No to the confirmation must leave both programs; only the Yes answer below
            // removes the copy.
            SettingsUpdateTests.Answering(DialogResult.No, null, programs.RemoveCustomProgramCommand.Execute);
            Assert.Equal(2, library.CustomPrograms.Count);
            SettingsUpdateTests.Answering(DialogResult.Yes, null, programs.RemoveCustomProgramCommand.Execute);

            // After the removal the library holds only the program added first, and the stored
            // names agree.
            Assert.Equal(new[] { added }, library.CustomPrograms.Cast<CustomProgram>());
            Assert.Equal(new[] { "Custom 1" }, StoredNames(main, PipetteId.Pipette));
        });

        [Fact]
        public void AnExportedProgramImportsEqualAndOneOfAnOlderGenerationIsRefused() => SettingsUpdateTests.Run(main =>
        {
            var library = PipetteLibrary(main);
            var programs = Programs(library);
            programs.AddCustomProgramCommand.Execute();
            var exported = Path.Combine(Folder(main), "exported.xml");
            // The save dialog is answered OK with exported.xml, so the added program is written to
            // that file.
            SettingsUpdateTests.Answering(DialogResult.OK, exported, programs.ExportCommand.Execute);

            // Importing the same file adds a second program to the library.
            SettingsUpdateTests.Answering(DialogResult.OK, exported, programs.ImportCommand.Execute);
            Assert.Equal(2, library.CustomPrograms.Count);
            var again = Path.Combine(Folder(main), "again.xml");
            SettingsUpdateTests.Answering(DialogResult.OK, again, programs.ExportCommand.Execute);
            // A second export must give exactly the text of the first, which shows the import kept
            // everything the export writes.
            Assert.Equal(File.ReadAllText(exported), File.ReadAllText(again));

            var older = Path.Combine(Folder(main), "older.xml");
            // Replacing the generation text makes the file one of an older generation; the dialog
            // the import raises is answered No, and both the library and the stored programs stay
            // at two.
            File.WriteAllText(older, File.ReadAllText(exported).Replace("Generation3", "Generation1"));
            SettingsUpdateTests.Answering(DialogResult.No, older, programs.ImportCommand.Execute);
            Assert.Equal(2, library.CustomPrograms.Count);
            Assert.Equal(2, StoredNames(main, PipetteId.Pipette).Count);
        });

        [Fact]
        public void ConvertPutsACopyIntoTheOtherLibrary() => SettingsUpdateTests.Run(main =>
        {
            var library = PipetteLibrary(main);
            var programs = Programs(library);
            programs.AddCustomProgramCommand.Execute();
            // Convert works on the selected program, so the new one is selected before the command
            // runs.
            programs.SelectedCustomPrograms = new List<CustomProgram> { (CustomProgram)library.CustomPrograms.Current };

            SettingsUpdateTests.Answering(DialogResult.OK, null, programs.ConvertCommand.Execute);

            // The converted copy is the only program of the Viaflo96 library: same name,
            // generation 2 and the Viaflo96 pipette id, while the original library still holds
            // just the one program.
            var copy = main.GetLibraryOf(PipetteId.Viaflo96).CustomPrograms.Cast<CustomProgram>().Single();
            Assert.Equal(("Custom 1", CustomProgramGeneration.Generation2, PipetteId.Viaflo96), (copy.Name, copy.Generation, copy.PipetteId));
            Assert.Single(library.CustomPrograms);
            Assert.Equal(new[] { "Custom 1" }, StoredNames(main, PipetteId.Viaflo96));
        });

        [Fact]
        public void APictureAddedToTheStartupLibraryIsListedAndRemovedAgain() => SettingsUpdateTests.Run(main =>
        {
            // The current directory is process-wide, so it is moved to the database folder for the
            // picture work and restored in finally even when an assertion fails.
            string workingFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Folder(main);
            try
            {
                Directory.CreateDirectory(ApplicationController.ImagePath);
                var element = main.Libraries.OfType<LibraryElementStartupPictures>().Single();
                var pictures = (LibraryStartupPicturesViewModel)element.WorkspaceViewModel;

                // Adding a bitmap to Images saves it as a numbered jpg in the image folder; the
                // first picture gets number 000001, which the path below expects.
                element.Library.Images.Add(new Bitmap(200, 150));
                var file = Path.Combine(Folder(main), ApplicationController.ImagePath, "CustomStartupPicture_000001.jpg");
                Assert.True(File.Exists(file));
                // A StartupPictureCollection built on the image folder finds exactly that one
                // picture.
                Assert.Single(new GARTATEC.HelperClasses.StartupPictureCollection(ApplicationController.ImagePath));

                // Remove works on SelectedImage; it must empty the list and delete the file as
                // well.
                pictures.SelectedImage = element.Library.Images.Single();
                pictures.RemoveCommand.Execute();
                Assert.Empty(element.Library.Images);
                Assert.False(File.Exists(file));
            }
            finally
            {
                Environment.CurrentDirectory = workingFolder;
            }
        });
    }
}
