/*
 * Backs the view of one library's custom programs: it builds the grid columns and toolbar commands
 * on first use, fills their texts from the language manager, and turns them on or off for the
 * current selection. Every command acts on LibraryElement.CustomPrograms: add, remove, copy under
 * a unique name, open the editor, export or import an XML file, and convert the selection into
 * another library. A change of the list's current item, a new SelectedCustomPrograms value and
 * Activate all lead to EnableCommands, which also hides the convert command and two columns for
 * Mini96 libraries. Import and convert can place programs in a different library, found through
 * Context.MainViewModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using GARTATEC.HelperClasses;
using GARTATEC.View.Navigation.Library;
using BusinessObject;


namespace GARTATEC.View.LibraryCustomProgramView
{
    internal class LibraryCustomProgramViewModel : ViewModel
    {
        /// <summary>
        /// Dialog filter in "description|pattern" form, shared by the export and import dialogs, so
        /// only *.xml files are listed.
        /// </summary>
        public const string XmlFileFilter = "xml files (*.xml)|*.xml";
        
        /// <summary>
        /// Stays null until the property getter first creates an empty list.
        /// </summary>
        private List<CustomProgram> _selectedCustomPrograms;
        
        #region column header texts

        /// <summary>
        /// Each column is created on the first read of its property below, and the same instance is
        /// returned afterwards, so SetLanguage and EnableCommands change that one instance.
        /// </summary>
        private DataGridViewColumn _libraryNameColumn;
        private DataGridViewColumn _libraryVolumeColumn;
        private DataGridViewColumn _libraryGenerationColumn;
        private DataGridViewColumn _libraryConstraintColumn;
        private DataGridViewColumn _libraryDescriptionColumn;
        private DataGridViewColumn _libraryIsAssistColumn;

        #endregion

        /// <summary>
        /// Each command is created on the first read of its property, with its handler attached
        /// once at that point.
        /// </summary>
        private Command _addCustomProgramCommand;
        private Command _removeCustomProgramCommand;
        private Command _copyCustomProgramCommand;
        private Command _editCustomProgramCommand;
        private Command _exportCommand;
        private Command _importCommand;
        private Command _convertCommand;

        /// <summary>
        /// The library whose program list every command works on; this class sets it only in the
        /// constructor.
        /// </summary>
        public LibraryElementCustomPrograms LibraryElement { get; protected set; }

        /// <summary>
        /// Holds the full file name of the last successful export; it is only checked for being
        /// empty, to decide whether the dialog starts in the custom program folder.
        /// </summary>
        private string _lastExportPath = "";
        /// <summary>
        /// Holds the folder of the last imported file, which becomes the next import dialog's
        /// starting folder.
        /// </summary>
        private string _lastImportPath = "";

        public LibraryCustomProgramViewModel(LibraryElementCustomPrograms libraryElement,
            ApplicationController context) : base(
            context)
        {
            LibraryElement = libraryElement;
            // With this subscription, moving the current row in the program list re-evaluates
            // which commands are enabled.
            LibraryElement.CustomPrograms.CurrentChanged += OnCustomProgramsCurrentChanged;

        }

        private void OnCustomProgramsCurrentChanged(object sender, EventArgs e)
        {
            EnableCommands();
        }

        #region view functions

        /// <summary>
        /// Reading the column and command properties here also creates them if they do not exist
        /// yet.
        /// </summary>
        public override void SetLanguage()
        {
            LibraryNameColumn.HeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Name];
            LibraryVolumeColumn.HeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Volume];
            LibraryConstraintColumn.HeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Constraint];
            LibraryDescriptionColumn.HeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Description];
            LibraryIsAssistColumn.HeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Assist];
            var generation = LanguageManager[LANGUAGE.TEXT.TEXT_Generation];
            // A long label is cut to three letters and a dot, e.g. "Generation" becomes "Gen.",
            // and the column then sizes itself to its cells instead of keeping its fixed width of
            // 40; a label of three letters or fewer is used as is and the width stays fixed.
            if (generation.Length > 3)
            {
                LibraryGenerationColumn.HeaderText = generation.Substring(0,3) + ".";
                LibraryGenerationColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
            else
            {
                LibraryGenerationColumn.HeaderText = generation;
            }

            AddCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_AddCustomProgram];
            CopyCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_CopyCustomProgram];
            RemoveCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_RemoveCustomProgram];
            EditCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_EditCustomProgram];
            ImportCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_ImportCustomProgram];
            ExportCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_ExportCustomProgram];
        }


        public List<CustomProgram> SelectedCustomPrograms
        {
            get
            {
                // Never returns null: a missing list, including one set to null, is replaced by an
                // empty list.
                if(_selectedCustomPrograms == null)
                    _selectedCustomPrograms = new List<CustomProgram>();
                return _selectedCustomPrograms;
            }
            set
            {
                
                // Any new selection, including null or an empty list, re-evaluates the commands at
                // once.
                _selectedCustomPrograms = value;
                EnableCommands();
            }
        }

        /// <summary>
        /// Returns the first library that is not this one and does not target the Mini96, or
        /// null when there is none. Every entry in Libraries is cast with "as", so each must be a
        /// LibraryElementCustomPrograms.
        /// </summary>
        private LibraryElementCustomPrograms GetOtherLibraryElement()
        {
            // Goes through the libraries in their list order and returns the first match, so with
            // several candidates the earliest one wins.
            foreach (var item in Context.MainViewModel.Libraries)
            {
                var libraryElement = item as LibraryElementCustomPrograms;
                if (libraryElement.Library != LibraryElement.Library)
                {
                    if (libraryElement.Library.SupportedPipetteId != PipetteId.Mini96)
                        return libraryElement;
                }
            }

            return null;
        }


        /// <summary>
        /// Derives every command's state from how many programs are selected: remove needs at least
        /// one, copy, edit and export need exactly one, and add and import are always on.
        /// </summary>
        private void EnableCommands()
        {
            RemoveCustomProgramCommand.Enabled = SelectedCustomPrograms.Count > 0;
            AddCustomProgramCommand.Enabled = true;
            CopyCustomProgramCommand.Enabled = SelectedCustomPrograms.Count == 1;
            EditCustomProgramCommand.Enabled = SelectedCustomPrograms.Count == 1;
            ImportCommand.Enabled = true;
            ExportCommand.Enabled = SelectedCustomPrograms.Count == 1;
            // Convert needs at least one selected program, and each of them must have a volume
            // other than 5000; for example, selecting a 300 and a 5000 program disables it, and an
            // empty selection disables it as well.
            var canConvert = SelectedCustomPrograms.Count > 0;
            foreach (var customProgram in SelectedCustomPrograms)
            {
                canConvert &= customProgram.VolumeType.Volume != 5000m;
            }
            ConvertCommand.Enabled = canConvert;
            // For Mini96 libraries the convert command and the generation and constraint
            // columns are hidden, not just disabled.
            ConvertCommand.Visible = !(LibraryElement.Library.SupportedPipetteId == PipetteId.Mini96);
            LibraryGenerationColumn.Visible = !(LibraryElement.Library.SupportedPipetteId == PipetteId.Mini96);
            LibraryConstraintColumn.Visible = !(LibraryElement.Library.SupportedPipetteId == PipetteId.Mini96);
        }

        #region column header texts

        /// <summary>
        /// Column factories come from LibraryElementCustomPrograms; only the widths and size modes
        /// are set here.
        /// </summary>
        public DataGridViewColumn LibraryNameColumn
        {
            get
            {
                if (_libraryNameColumn == null)
                {
                    _libraryNameColumn = Navigation.Library.LibraryElementCustomPrograms.GetNewNameColumn();
                    _libraryNameColumn.Width = 175;
                }

                return _libraryNameColumn;
            }
        }

        public DataGridViewColumn LibraryVolumeColumn
        {
            get
            {
                if (_libraryVolumeColumn == null)
                {
                    _libraryVolumeColumn = Navigation.Library.LibraryElementCustomPrograms.GetNewVolumeColumn();
                    _libraryVolumeColumn.Width = 60;
                }

                return _libraryVolumeColumn;
            }
        }

        public DataGridViewColumn LibraryGenerationColumn
        {
            get
            {
                if (_libraryGenerationColumn == null)
                {
                    _libraryGenerationColumn = Navigation.Library.LibraryElementCustomPrograms.GetNewGenerationColumn();
                    // Created with a fixed width of 40; SetLanguage switches it to sizing by cells
                    // when the label is shortened.
                    _libraryGenerationColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    _libraryGenerationColumn.Width = 40;
                }

                return _libraryGenerationColumn;
            }
        }

        public DataGridViewColumn LibraryConstraintColumn
        {
            get
            {
                if (_libraryConstraintColumn == null)
                {
                    _libraryConstraintColumn = Navigation.Library.LibraryElementCustomPrograms.GetNewConstraintColumn();
                    _libraryConstraintColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    _libraryConstraintColumn.Width = 60;
                }

                return _libraryConstraintColumn;
            }
        }

        public DataGridViewColumn LibraryDescriptionColumn
        {
            get
            {
                if (_libraryDescriptionColumn == null)
                {
                    _libraryDescriptionColumn = Navigation.Library.LibraryElementCustomPrograms.GetNewDescriptionColumn();
                    // The description column takes up the remaining width and wraps long text onto
                    // several lines.
                    _libraryDescriptionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    _libraryDescriptionColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                }

                return _libraryDescriptionColumn;
            }
        }

        public DataGridViewColumn LibraryIsAssistColumn
        {
            get
            {
                if (_libraryIsAssistColumn == null)
                {
                    _libraryIsAssistColumn = Navigation.Library.LibraryElementCustomPrograms.GetNewIsAssistColumn();
                    _libraryIsAssistColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    _libraryIsAssistColumn.Width = 50;
                }

                return _libraryIsAssistColumn;
            }
        }

        #endregion

        public Command AddCustomProgramCommand
        {
            get
            {
                if (_addCustomProgramCommand == null)
                {
                    _addCustomProgramCommand = new Command();
                    _addCustomProgramCommand.Image = Images.Resources.Add_16x16;
                    _addCustomProgramCommand.Executed += OnAddCustomProgramCommandExecuted;
                }

                return _addCustomProgramCommand;
            }
        }

        protected void OnAddCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            // Adds a new entry to the library's list; the list decides what the new program
            // contains.
            LibraryElement.CustomPrograms.AddNew();
        }

        public Command RemoveCustomProgramCommand
        {
            get
            {
                if (_removeCustomProgramCommand == null)
                {
                    _removeCustomProgramCommand = new Command();
                    _removeCustomProgramCommand.Image = Images.Resources.Remove_16x16;
                    _removeCustomProgramCommand.Executed += OnRemoveCustomProgramCommandExecuted;
                }

                return _removeCustomProgramCommand;
            }
        }

        protected void OnRemoveCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            // Passes the whole selection at once, so a multi-selection is removed in one call.
            LibraryElement.CustomPrograms.RemoveCustomPrograms(SelectedCustomPrograms);
        }

        public Command CopyCustomProgramCommand
        {
            get
            {
                if (_copyCustomProgramCommand == null)
                {
                    _copyCustomProgramCommand = new Command();
                    _copyCustomProgramCommand.Image = Images.Resources.Copy_16x16;
                    _copyCustomProgramCommand.Executed += OnCopyCustomProgramCommandExecuted;
                }

                return _copyCustomProgramCommand;
            }
        }

        protected void OnCopyCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            
            // The name is taken from Current, not from SelectedCustomPrograms; the command is
            // enabled only when exactly one program is selected.
            var newName = ((CustomProgram)LibraryElement.CustomPrograms.Current).Name;
            // The modifier runs at least once, so the copy never keeps the original name, and it
            // runs again while any program in the list already has the candidate name.
            do
            {
                newName = CustomProgramCopyNameModifier.ModifyNameConsideringMaximalLength(newName, CustomProgram.MAX_PROGRAM_NAME_LENGTH);
            } while ((LibraryElement.CustomPrograms.List as IList<CustomProgram>)
                .Any(c => c.Name == newName));
            
            // The copy is made from the current program under the unique name found above.
            LibraryElement.CustomPrograms.CopyCurrent(newName);
        }

        public Command EditCustomProgramCommand
        {
            get
            {
                if (_editCustomProgramCommand == null)
                {
                    _editCustomProgramCommand = new Command();
                    _editCustomProgramCommand.Executed += OnEditCustomProgramCommandExecuted;
                }

                return _editCustomProgramCommand;
            }
        }

        private void OnEditCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            LibraryElement.OpenCustomProgramEditor();
        }


        public Command ExportCommand
        {
            get
            {
                if (_exportCommand == null)
                {
                    _exportCommand = new Command();
                    _exportCommand.Image = Images.Resources.Export_16x16;
                    _exportCommand.Executed += OnExportCommandExecuted;
                }

                return _exportCommand;
            }
        }

        private void OnExportCommandExecuted(object sender, EventArgs e)
        {
            // Exports the current program; when there is none, nothing happens and no dialog
            // opens.
            var customProgram = LibraryElement.CustomPrograms.Current as CustomProgram;

            if (customProgram == null)
                return;

            // Steps are loaded from the database first so that the exported file includes them.
            Context.DatabaseManager.LoadCustomProgramSteps(customProgram);
            // The suggested file name is the program name, and the user is asked before an
            // existing file is replaced.
            var dialog = new SaveFileDialog {Filter = XmlFileFilter, FileName = customProgram.Name, OverwritePrompt = true};


            // The custom program folder is only used as the start folder until the first export
            // has succeeded.
            if (_lastExportPath == "")
            {
                dialog.InitialDirectory = ApplicationController.CustomProgramPath;
            }
            // A cancelled dialog ends the method before anything is written or remembered.
            if (dialog.ShowDialog() == DialogResult.Cancel)
                return;

            try
            {
                Context.ImportExportManager.ExportCustomProgram(dialog.FileName, customProgram);
                Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_ExportSuccessful],
                    ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Updated only after the export and its success message, so a failed export leaves
                // the previous value.
                _lastExportPath = dialog.FileName;
            }
            catch (Exception ex)
            {
                // Any export failure is logged and reported with the program name; nothing is
                // rethrown.
                Context.EventManager.LogException(ex, EventManager.Event.Exception);
                Context.Show(string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_ExportErrorProgramS], customProgram.Name),
                    ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public Command ImportCommand
        {
            get
            {
                if (_importCommand == null)
                {
                    _importCommand = new Command();
                    _importCommand.Image = Images.Resources.Import_16x16;
                    _importCommand.Executed += OnImportCommandExecuted;
                }

                return _importCommand;
            }
        }

        private void OnImportCommandExecuted(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = XmlFileFilter };

            // The first import starts in the custom program folder, and later ones start in the
            // folder of the last imported file.
            if (_lastImportPath == "")
            {
                var path = ApplicationController.CustomProgramPath;
                dialog.InitialDirectory = ApplicationController.CustomProgramPath;
            }
            else
            {
                dialog.InitialDirectory = _lastImportPath;
            }
            if (dialog.ShowDialog() == DialogResult.Cancel)
                return;

            try
            {
                var importedProgram = Context.ImportExportManager.ImportCustomProgram(dialog.FileName);
                // The folder is remembered as soon as the file is read, even if its generation is
                // then rejected.
                _lastImportPath = Path.GetDirectoryName(dialog.FileName);

                // Only generations 2 and 3 are accepted; any other generation offers to open
                // the product web page instead.
                if (importedProgram.Generation == CustomProgramGeneration.Generation2 || importedProgram.Generation == CustomProgramGeneration.Generation3)
                {
                    // Programs without errors are added directly; the warning listing the errors
                    // is shown only when errors exist, and the program is added only if the user
                    // answers Yes.
                    if (importedProgram.Errors.Count == 0 ||
                        MessageBoxEx.Show(
                            string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_ErrorInProgramPattern],
                                importedProgram.ErrorsList()),
                            ApplicationController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                        DialogResult.Yes)

                    {

                        // The program goes into this library unless its pipette id differs from
                        // this library's.
                        var libraryElement = LibraryElement;

                        // A program for another pipette goes to that pipette's library (else to the
                        // other library), and that library is selected first so the user sees where
                        // it landed. If no such library exists, the null result throws here and
                        // ends up in the file-error message.
                        if (libraryElement.Library.SupportedPipetteId != importedProgram.PipetteId)
                        {
                            libraryElement = Context.MainViewModel.GetLibraryOf(importedProgram.PipetteId) ?? GetOtherLibraryElement();
                            libraryElement.SelectCommand.Execute();
                        }

                        // The library that received the program, not always this one, is named in
                        // the message, with its line breaks turned into spaces.
                        libraryElement.CustomPrograms.Add(importedProgram);

                        MessageBoxEx.Show(string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_AddProgramInLibraryS3],
                                libraryElement.Library.Name.Replace(Environment.NewLine, " ")),
                            ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // This prompt uses the imported file's name as its caption.
                    if (MessageBox.Show(string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_WrongProgramGeneration]), Path.GetFileName(dialog.FileName), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start("https://www.pipette-vendor.example/en/pipette-management-software/gartatec");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading, routing or adding the program is logged, and only the
                // file name is shown to the user.
                Context.EventManager.LogException(ex, EventManager.Event.Exception);
                MessageBoxEx.Show(string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_ErrorInFileS],
                    Path.GetFileName(dialog.FileName)));
            }
        }

        public Command ConvertCommand
        {
            get
            {
                if (_convertCommand == null)
                {
                    _convertCommand = new Command();
                    // Before executing, the preview handler asks the user to confirm the
                    // conversion.
                    _convertCommand.PreviewExecuted += OnConvertCommandPreviewExecuted;
                    _convertCommand.Executed += OnConvertCommandExecuted;
                }

                return _convertCommand;
            }
        }

        private void OnConvertCommandPreviewExecuted(object sender, CancelEventArgs e)
        {
            var text = "";
            // The message names the target kind: a Pipette library gets the text about the
            // VIAFLO96 library, every other library gets the text about the pipette library.
            if (LibraryElement.Library.SupportedPipetteId == PipetteId.Pipette)
            {
                text = LanguageManager[LANGUAGE.TEXT.TEXT_ConvertProgramToViaflo96Library];
            }
            else
            {
                text = LanguageManager[LANGUAGE.TEXT.TEXT_ConvertProgramToPipetteLibrary];
            }
            // e.Cancel becomes true only when the user clicks Cancel.
            e.Cancel = Context.Show(text,
                    ApplicationController.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) ==
                DialogResult.Cancel;
        }

        private void OnConvertCommandExecuted(object sender, EventArgs e)
        {
            // When no other library qualifies, the conversion does nothing and shows no message.
            var libraryElement = GetOtherLibraryElement();

            if (libraryElement == null)
                return;


            foreach (var customProgram in SelectedCustomPrograms)
            {
                // Steps are loaded before copying so that the copy carries them into the target
                // library.
                Context.DatabaseManager.LoadCustomProgramSteps(customProgram);
                var copiedProgram = customProgram.Copy();
                // The edits between BeginLoadData and EndLoadData are made as one load, and the
                // copy is given its new owner and that library's pipette before it is added.
                copiedProgram.BeginLoadData();
                // Converted copies are never assist programs, whatever the original was.
                if (copiedProgram.IsAssistCustomProgram)
                {
                    copiedProgram.IsAssistCustomProgram = false;
                }
                // A VIAFLO96 target receives generation 3 programs downgraded to generation 2.
                if (libraryElement.Library.SupportedPipetteId == PipetteId.Viaflo96 && copiedProgram.Generation == CustomProgramGeneration.Generation3)
                {
                    copiedProgram.Generation = CustomProgramGeneration.Generation2;
                }

                // Owner and pipette id are both set to the target library, so the copy belongs
                // there rather than to this library.
                copiedProgram.Owner = libraryElement.Library;
                copiedProgram.PipetteId = libraryElement.Library.SupportedPipetteId;

                copiedProgram.EndLoadData();
                // Each program is added as soon as its copy is prepared, so the target library
                // keeps the copies made before any failure.
                libraryElement.CustomPrograms.Add(copiedProgram);
            }

            // The confirmation appears only when the handler is given a sender and event
            // arguments; a call with nulls converts silently.
            if (sender != null && e != null)
                Context.Show(string.Format(LanguageManager[LANGUAGE.TEXT.TEXT_CustomProgramsHaveBeenCopiedS], libraryElement.Library.Name),
                    ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        #endregion

        protected override Control CreateView()
        {
            // Each call builds a new view bound to this view model.
            return new LibraryCustomProgramView(this);
        }


        public override void Activate()
        {
            // Refreshes the command states whenever the view becomes active again, since another
            // view may have changed the libraries or the selection.
            EnableCommands();
        }
    }
}
