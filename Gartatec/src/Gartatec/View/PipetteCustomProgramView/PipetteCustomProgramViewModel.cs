/*
 * Backs the screen that shows a pipettor's custom programs next to a filtered list of library
 * programs for the same pipette type. The constructor subscribes to property changes on the
 * pipettor element and to position changes of its program list, and each of these re-runs
 * EnableCommands and VisibleCommands. Commands are built lazily in their getters, and their
 * handlers add, remove, copy, move, upload or download programs on PipettorElement, or copy
 * programs between the pipettor and LibraryElement. Capacity and name checks work per category
 * (normal, assist Standard, assist Plus), using lists rebuilt from Pipettor.CustomPrograms on
 * every read. Assigning either selection list also refreshes command states, and command-state
 * updates are marshalled to the view's UI thread.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.HelperClasses;
using GARTATEC.HelperClasses;
using GARTATEC.Images;
using GARTATEC.View.Navigation.Pipettor;
using DevComponents.DotNetBar;
using GARTATEC.View.Navigation.Library;

namespace GARTATEC.View.PipetteCustomProgramView
{
    /// <summary>
    /// This is the view model for a pipette custom program presenter. The view model holds reference to a
    /// specific pipette element's details.
    /// </summary>
    class PipetteCustomProgramViewModel : ViewModel
    {

        #region Properties

        /// <summary>
        /// The element being edited; its CustomPrograms list, with its current Position, is what
        /// the add, remove, copy, move and upload handlers act on.
        /// </summary>
        public PipetteElement PipettorElement { get; private set; }

        /// <summary>
        /// Library for this pipette type, looked up once in the constructor and never reassigned
        /// afterwards.
        /// </summary>
        public LibraryElementCustomPrograms LibraryElement { get; private set; }
        
        #endregion

        #region Constructor

        /// <summary>
        /// Subscribing here means every property change on the element and every change of current
        /// position re-evaluates which commands are enabled and visible.
        /// </summary>
        public PipetteCustomProgramViewModel(PipetteElement pipettorElement, ApplicationController context)
            : base(context)
        {
            PipettorElement = pipettorElement;
            PipettorElement.PropertyChanged += OnPipettorElementPropertyChanged;
            PipettorElement.CustomPrograms.PositionChanged += OnCustomProgramsPositionChanged;
            // May return null when no library exists for the pipette type.
            // RefreshAvailableCustomPrograms and the to-library command allow for that.
            LibraryElement = Context.MainViewModel.GetLibraryOf(pipettorElement.Pipettor.Type.PipetteId);
        }
        #endregion

        /// <summary>
        /// Holds only the latest snapshot built by NormalProgs; nothing else reads it.
        /// </summary>
        private CustomProgramCollection _normalProgs = null;
        /// <summary>
        /// Rebuilt from Pipettor.CustomPrograms on every read, so its Count always reflects the
        /// current programs, at the cost of a full pass each time. Only programs that are not
        /// assist programs are kept.
        /// </summary>
        private CustomProgramCollection NormalProgs
        {
            get
            {
                _normalProgs = null;
                _normalProgs = new CustomProgramCollection(PipettorElement.Pipettor);
                foreach (CustomProgram p in PipettorElement.Pipettor.CustomPrograms)
                {
                    if (!p.IsAssistCustomProgram) {_normalProgs.Add(p);}
                }
                return _normalProgs;
            }
        }

        private CustomProgramCollection _assistProgs = null;
        /// <summary>
        /// Rebuilt on every read; keeps assist programs whose AssistVersion is Standard. For
        /// programs [normal A, assist-Standard B, assist-Plus C], this yields [B], NormalProgs
        /// yields [A] and AssistPlusProgs yields [C].
        /// </summary>
        private CustomProgramCollection AssistProgs
        {
            get
            {
                _assistProgs = null;
                _assistProgs = new CustomProgramCollection(PipettorElement.Pipettor);
                foreach (CustomProgram p in PipettorElement.Pipettor.CustomPrograms)
                {
                    if (p.IsAssistCustomProgram && p.AssistVersion == CustomProgramAssistVersion.Standard) {_assistProgs.Add(p);}
                }
                return _assistProgs;
            }
        }

        private CustomProgramCollection _assistPlusProgs = null;
        /// <summary>
        /// Rebuilt on every read; keeps assist programs whose AssistVersion is Plus. An assist
        /// program with any other AssistVersion value lands in none of the three category lists.
        /// </summary>
        private CustomProgramCollection AssistPlusProgs
        {
            get
            {
                _assistPlusProgs = null;
                _assistPlusProgs = new CustomProgramCollection(PipettorElement.Pipettor);
                foreach (CustomProgram p in PipettorElement.Pipettor.CustomPrograms)
                {
                    if (p.IsAssistCustomProgram && p.AssistVersion == CustomProgramAssistVersion.Plus) {_assistPlusProgs.Add(p);}
                }
                return _assistPlusProgs;
            }
        }

        /// <summary>
        /// Rebuilds the displayed library list by running each library program through
        /// FilterPredicate.
        /// </summary>
        void RefreshAvailableCustomPrograms()
        {
            // Going through the property getter first guarantees that _libraryCustomPrograms
            // exists, so the loop below can add to the field directly.
            LibraryCustomPrograms.Clear();
            // With no library the list stays empty rather than failing.
            if (LibraryElement == null) return;
            foreach (CustomProgram customProgram in LibraryElement.CustomPrograms)
                if (FilterPredicate(customProgram)) _libraryCustomPrograms.Add(customProgram);
        }


        /// <summary>
        /// Decides whether a library program fits this pipettor. The tip-spacing channel count must
        /// match when the program has one; the program's volume type must equal one of the
        /// pipette's volume types; the generations must be equal; Standard assist programs need a
        /// multi-channel pipette; and a Viaflo384 rejects 50 volume programs unless its plugin
        /// supports them.
        /// </summary>
        bool FilterPredicate(CustomProgram customProgram)
        {
            // Programs without tip spacing skip the channel comparison entirely.
            if (customProgram.TipSpacingType != null)
            {
                // This could occur because a library entry was already created with data 
                // from the database counterpart before the upgrade.
                if (PipettorElement.Pipettor.Type.TipSpacingType == null) return false;
                if (PipettorElement.Pipettor.Type.TipSpacingType.Channels !=
                    customProgram.TipSpacingType.Channels)
                    return false;
            }
            bool volumeMatched = false;
            // OR-accumulates over all volume types, so an empty VolumeTypes list leaves
            // volumeMatched false.
            foreach (VolumeType pipetteVolumeType in PipettorElement.Pipettor.Type.VolumeTypes)
                volumeMatched |= customProgram.VolumeType == pipetteVolumeType;
            // AND-ing here means a generation mismatch overrides a volume match; for example, a
            // generation 2 program on a generation 3 pipette is rejected.
            volumeMatched &= (int) customProgram.Generation == PipettorElement.Pipettor.Type.Generation;
            // Only Standard assist programs need a multi-channel pipette; Plus programs pass this
            // step regardless.
            if (customProgram.IsAssistCustomProgram && customProgram.AssistVersion == CustomProgramAssistVersion.Standard)
                volumeMatched &= PipettorElement.Pipettor.Type.MultiChannel;

            //At least a 125ul tip is required for 384-pipetting
            if (PipettorElement.Pipettor.SupportedPipetteId == PipetteId.Viaflo384 && customProgram.VolumeType.Volume == 50m &&
                !((PipetteTypePluginViaflo96) PipettorElement.PipettePlugin).Supports50ul)
            {
                // Reached only for a Viaflo384 pipettor, a program whose volume is 50, and a
                // plugin reporting no 50 support. Because && short-circuits, the plugin cast runs
                // only after the first two conditions hold, and it throws InvalidCastException if
                // the plugin is not that type.
                volumeMatched = false;
            }

            return volumeMatched;
        }

        #region Available custom programs

        /// <summary>
        /// Wraps a SortableBindingList of library programs that fit this pipettor.
        /// </summary>
        private BindingSource _libraryCustomPrograms;

        /// <summary>
        /// The first read creates the binding source and fills it; later reads return the same
        /// instance, refreshed only through RefreshAvailableCustomPrograms.
        /// </summary>
        public BindingSource LibraryCustomPrograms
        {
            get 
            {
                if (_libraryCustomPrograms == null)
                {
                    _libraryCustomPrograms = new BindingSource {DataSource = new SortableBindingList<CustomProgram>()};
                    RefreshAvailableCustomPrograms();
                }
                return _libraryCustomPrograms;
            }
        }

        #endregion

        #region HMI custom programs

        private List<CustomProgram> _pipettorSelectedCustomPrograms;
        /// <summary>
        /// The getter never returns null: a null backing field is replaced with an empty list. The
        /// setter stores the new selection and then immediately re-evaluates command states, so
        /// selection-dependent buttons follow the grid.
        /// </summary>
        public List<CustomProgram> PipettorSelectedCustomPrograms
        {
            get 
            {
                if (_pipettorSelectedCustomPrograms == null)
                {
                    _pipettorSelectedCustomPrograms = new List<CustomProgram>();
                }
                return _pipettorSelectedCustomPrograms;
            }
            set
            {
                _pipettorSelectedCustomPrograms = value;
                EnableCommands();
                VisibleCommands();
            }
        }

        #endregion

        #region Library Interface

        private List<CustomProgram> _librarySelectedCustomPrograms;
        /// <summary>
        /// Same contract as PipettorSelectedCustomPrograms, but for the library grid; the
        /// ToPipettor command's enabled state depends on it.
        /// </summary>
        public List<CustomProgram> LibrarySelectedCustomPrograms
        {
            get 
            {
                if (_librarySelectedCustomPrograms == null)
                {
                    _librarySelectedCustomPrograms = new List<CustomProgram>();
                }
                return _librarySelectedCustomPrograms;
            }
            set
            {
                _librarySelectedCustomPrograms = value;
                EnableCommands();
                VisibleCommands();
            }
        }
        #endregion

        #region Language Support

        /// <summary>
        /// Reading the column and command properties here creates them on first use. ToLibrary and
        /// ToPipettor get empty text because those buttons show only the arrow images assigned in
        /// their getters.
        /// </summary>
        public override void SetLanguage()
        {
            PipettorNameColumn.HeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Name];
            PipettorVolumeColumn.HeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Volume];
            PipettorIsAssistCustomProgramColumn.HeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Assist];
            LibraryLabelCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Library];
            LibraryNameColumn.HeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Name];
            LibraryVolumeColumn.HeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Volume];
            LibraryDescriptionColumn.HeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Description];
            DownloadCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Refresh];
            UploadCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Save];
            ToLibraryCommand.Text = string.Empty;
            ToPipettorCommand.Text = string.Empty;
            AddCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_New];
            CopyCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Copy];
            RemoveCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Remove];
            MoveUpCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_MoveUp];
            MoveDownCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_MoveDown];
            EditCustomProgramCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_Open];
            // These setters go through Set, which raises a change notification so that bound
            // tooltips update.
            ToolTipTextToLibrary = LanguageManager[LANGUAGE.TEXT.TEXT_ToLibraryDescription];
            ToolTipTextToPipettor = LanguageManager[LANGUAGE.TEXT.TEXT_ToPipettorDescription];
            ToolTipTextWriteProtected = LanguageManager[LANGUAGE.TEXT.TEXT_WriteprotectionOnDeviceActive];
        }

        #endregion

        #region DataGridView

        /// <summary>
        /// Created on the first read of PipettorNameColumn; every later read returns this same
        /// instance.
        /// </summary>
        private DataGridViewColumn _pipettorNameColumn;

        /// <summary>
        /// Gets a new PipettorNameColumn-object.
        /// </summary>
        public DataGridViewColumn PipettorNameColumn
        {
            get
            {
                if (_pipettorNameColumn == null)
                {
                    _pipettorNameColumn = PipetteElement.GetNewNameColumn();
                    _pipettorNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                return _pipettorNameColumn;
            }
            // Assigning null makes the next read create a fresh column from the factory.
            set { _pipettorNameColumn = value; }
        }
 
        private DataGridViewColumn _pipettorisAssistCustomProgramColumn;

        /// <summary>
        /// Gets a new IsAssistCustomProgramColumn-object.
        /// </summary>
        public DataGridViewColumn PipettorIsAssistCustomProgramColumn
        {
            get
            {
                if (_pipettorisAssistCustomProgramColumn == null)
                {
                    _pipettorisAssistCustomProgramColumn = PipetteElement.GetNewIsAssistCustomProgramColumn();
                }
                return _pipettorisAssistCustomProgramColumn;
            }
        }

        private DataGridViewColumn _pipettorVolumeColumn;

        /// <summary>
        /// Gets a new VolumeColumn-object.
        /// </summary>
        public DataGridViewColumn PipettorVolumeColumn
        {
            get
            {
                if (_pipettorVolumeColumn == null)
                {
                    _pipettorVolumeColumn = PipetteElement.GetNewVolumeColumn();
                    // Fixed width, while the name column fills the remaining space.
                    _pipettorVolumeColumn.Width = 80;
                }
                return _pipettorVolumeColumn;
            }
        }

        private DataGridViewColumn _libraryNameColumn;

        /// <summary>
        /// Gets a new LibraryNameColumn-object.
        /// </summary>
        public DataGridViewColumn LibraryNameColumn
        {
            get
            {
                if (_libraryNameColumn == null)
                {
                    // Library columns come from the LibraryElementCustomPrograms factories, not
                    // the PipetteElement ones used for the pipettor grid.
                    _libraryNameColumn = LibraryElementCustomPrograms.GetNewNameColumn();
                    _libraryNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    // AllCells sizing follows the longest name, and this minimum keeps short names
                    // from collapsing the column.
                    _libraryNameColumn.MinimumWidth = 120;
                }
                return _libraryNameColumn;
            }
        }

        private DataGridViewColumn _libraryDescriptionColumn;

        /// <summary>
        /// Gets a new DescriptionColumn-object.
        /// </summary>
        public DataGridViewColumn LibraryDescriptionColumn
        {
            get
            {
                if (_libraryDescriptionColumn == null)
                {
                    _libraryDescriptionColumn = LibraryElementCustomPrograms.GetNewDescriptionColumn();
                    _libraryDescriptionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    // Wrapping lets long descriptions grow the row height inside the Fill-sized
                    // column.
                    _libraryDescriptionColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }
                return _libraryDescriptionColumn;
            }
        }

        private DataGridViewColumn _libraryVolumeColumn;

        /// <summary>
        /// Gets a new VolumeColumn-object.
        /// </summary>
        public DataGridViewColumn LibraryVolumeColumn
        {
            get
            {
                if (_libraryVolumeColumn == null)
                {
                    _libraryVolumeColumn = LibraryElementCustomPrograms.GetNewVolumeColumn();
                    _libraryVolumeColumn.Width = 80;
                }
                return _libraryVolumeColumn;
            }
        }

        #endregion

        #region CustomProgram Interface

        /// <summary>
        /// Each command is created once, and its Executed handler is attached in the same step, so
        /// the handler is never attached twice.
        /// </summary>
        private Command _addCustomProgramCommand;

        public Command AddCustomProgramCommand
        {
            get 
            {
                if (_addCustomProgramCommand == null)
                {
                    _addCustomProgramCommand = new Command {Image = Resources.Add_16x16};
                    _addCustomProgramCommand.Executed += OnAddCustomProgramCommandExecuted;
                }
                return _addCustomProgramCommand;
            }
        }

        /// <summary>
        /// AddNew inserts a new program; moving Position onto it makes it current, which can raise
        /// PositionChanged and so refresh command states.
        /// </summary>
        protected void OnAddCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            object programObject = PipettorElement.CustomPrograms.AddNew();
            PipettorElement.CustomPrograms.Position = PipettorElement.CustomPrograms.IndexOf(programObject);
        }

        private Command _removeCustomProgramCommand;

        public Command RemoveCustomProgramCommand
        {
            get 
            {
                if (_removeCustomProgramCommand == null)
                {
                    _removeCustomProgramCommand = new Command {Image = Resources.Remove_16x16};
                    _removeCustomProgramCommand.Executed += OnRemoveCustomProgramCommandExecuted;
                }
                return _removeCustomProgramCommand;
            }
        }

        /// <summary>
        /// Removes every selected program, not only the current one.
        /// </summary>
        protected void OnRemoveCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            PipettorElement.CustomPrograms.RemoveCustomPrograms(PipettorSelectedCustomPrograms);
        }

        private Command _copyCustomProgramCommand;

        public Command CopyCustomProgramCommand
        {
            get 
            {
                if (_copyCustomProgramCommand == null)
                {
                    _copyCustomProgramCommand = new Command {Image = Resources.Copy_16x16};
                    _copyCustomProgramCommand.Executed += OnCopyCustomProgramCommandExecuted;
                }
                return _copyCustomProgramCommand;
            }
        }

        /// <summary>
        /// Copies the current program after checking that its category has room. For generation 3
        /// pipettors the name is modified repeatedly until it is unique within the category. The
        /// Copy made here is never added itself: only its final name is passed to CopyCurrent,
        /// which produces the inserted program, and the current position then moves onto that
        /// program.
        /// </summary>
        protected void OnCopyCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            bool checkpassed = false;
            CustomProgram copiedCustomProgram;
            // Needs a current item; the cast assumes the list holds CustomProgram objects.
            CustomProgram currentCustomProgram = ((CustomProgram)PipettorElement.CustomPrograms.Current).Copy();

            if (this.CheckIfCustomProgramCanBeAdded(currentCustomProgram))
            {
                if (PipettorElement.Pipettor.Type.Generation == 3)
                {
                    // Modifiy custom program name as long as a custom program with this name exits, because they have to be unique
                    do
                    {
                        // Each pass modifies the name produced by the previous pass, keeping it
                        // within MAX_PROGRAM_NAME_LENGTH. The loop ends as soon as
                        // IsCustomProgramNameUnique returns true, which happens immediately for
                        // programs that are not generation 3.
                        currentCustomProgram.Name = CustomProgramCopyNameModifier.ModifyNameConsideringMaximalLength(currentCustomProgram.Name, CustomProgram.MAX_PROGRAM_NAME_LENGTH);
                    } while (!IsCustomProgramNameUnique(currentCustomProgram));
                    checkpassed = true;
                }
                else
                {
                    // Other pipettor generations copy without renaming.
                    checkpassed = true;
                }
            }
            if (checkpassed)
            {
                copiedCustomProgram = PipettorElement.CustomPrograms.CopyCurrent(currentCustomProgram.Name);
                //Reset Position
                PipettorElement.CustomPrograms.Position = PipettorElement.CustomPrograms.IndexOf(copiedCustomProgram);
            }
        }

        private Command _moveUpCustomProgramCommand;

        public Command MoveUpCustomProgramCommand
        {
            get 
            {
                if (_moveUpCustomProgramCommand == null)
                {
                    _moveUpCustomProgramCommand = new Command {Image = Resources.Up_16x16};
                    _moveUpCustomProgramCommand.Executed += OnMoveUpCustomProgramCommandExecuted;
                }
                return _moveUpCustomProgramCommand;
            }
        }

        protected void OnMoveUpCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            // Enabled only for a single selection that is not already first in the list.
            PipettorElement.CustomPrograms.MoveUpCurrent();
        }

        private Command _moveDownCustomProgramCommand;

        public Command MoveDownCustomProgramCommand
        {
            get 
            {
                if (_moveDownCustomProgramCommand == null)
                {
                    _moveDownCustomProgramCommand = new Command {Image = Resources.Down_16x16};
                    _moveDownCustomProgramCommand.Executed += OnMoveDownCustomProgramCommandExecuted;
                }
                return _moveDownCustomProgramCommand;
            }
        }

        protected void OnMoveDownCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            // Enabled only for a single selection that is not already last in the list.
            PipettorElement.CustomPrograms.MoveDownCurrent();
        }

        private Command _editCustomProgramCommand;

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

        /// <summary>
        /// Virtual so that derived view models can change what opening a program does; enabled only
        /// when exactly one program is selected.
        /// </summary>
        protected virtual void OnEditCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            PipettorElement.OpenCustomProgramEditor();
            
        }

        private Command _libraryLabelCommand;

        public Command LibraryLabelCommand
        {
            get 
            {
                if (_libraryLabelCommand == null)
                {
                    // Has no handler; it only carries the localized "Library" text set in
                    // SetLanguage.
                    _libraryLabelCommand = new Command();
                }
                return _libraryLabelCommand;
            }
        }

        private Command _toLibraryCommand;

        public Command ToLibraryCommand
        {
            get 
            {
                if (_toLibraryCommand == null)
                {
                    _toLibraryCommand = new Command {Image = Resources.Right_16x16};
                    _toLibraryCommand.Executed += OnToLibraryCommandExecuted;
                }
                return _toLibraryCommand;
            }
        }

        /// <summary>
        /// Copies each selected pipettor program into the library and into the displayed list. The
        /// displayed list receives copies directly, without FilterPredicate, until the next
        /// RefreshAvailableCustomPrograms rebuilds it from LibraryElement.
        /// </summary>
        private void OnToLibraryCommandExecuted(object sender, EventArgs e)
        {
            // Matches the enabled rule, which also requires a library.
            if (LibraryElement == null) return;
            foreach (CustomProgram program in PipettorSelectedCustomPrograms)
            {
                CustomProgram copy = program.Copy();
                LibraryElement.CustomPrograms.Add(copy);
                LibraryCustomPrograms.Add(copy);
            }
        }

        private Command _toPipettorCommand;

        public Command ToPipettorCommand
        {
            get 
            {
                if (_toPipettorCommand == null)
                {
                    _toPipettorCommand = new Command {Image = Resources.Left_16x16};
                    _toPipettorCommand.Executed += OnToPipettorCommandExecuted;
                }
                return _toPipettorCommand;
            }
        }

        /// <summary>
        /// Moves library selections onto the pipettor in order. A full category stops the whole
        /// loop, so after the count message later selections are not tried. A duplicate name only
        /// shows a message and moves on to the next selection. For example, with three selections
        /// and a category that fills after the first, the second shows the count message and the
        /// third is never considered.
        /// </summary>
        private void OnToPipettorCommandExecuted(object sender, EventArgs e)
        {
            foreach (CustomProgram program in LibrarySelectedCustomPrograms)
            {
                if (!CheckIfCustomProgramCanBeAdded(program)) break;

                if(IsCustomProgramNameUnique(program))
                {
                    // Steps are loaded into the library program before it is copied, so the copy
                    // is taken from the loaded program.
                    Context.DatabaseManager.LoadCustomProgramSteps(program);
                    PipettorElement.CustomPrograms.Add(program.Copy());
                }
                else
                {
                    Context.Show(LanguageManager[LANGUAGE.TEXT.TEXT_InThisCategoryACustomProgramWithTheSameNameAllreadyExists] + Environment.NewLine,
                        ApplicationController.ApplicationName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.None);
                }
            }
        }

        private Command _uploadCustomProgramCommand;

        public Command UploadCustomProgramCommand
        {
            get
            {
                if (_uploadCustomProgramCommand == null)
                {
                    _uploadCustomProgramCommand = new Command();
                    _uploadCustomProgramCommand.PreviewExecuted += OnUploadCustomProgramCommandPreviewExecuted;
                    _uploadCustomProgramCommand.Executed += OnUploadCustomProgramCommandExecuted;
                }
                return _uploadCustomProgramCommand;
            }
        }

        /// <summary>
        /// Runs before the upload; it warns that device data will be erased and asks for
        /// confirmation. Answering No sets Cancel, and answering Yes leaves it false.
        /// </summary>
        private void OnUploadCustomProgramCommandPreviewExecuted(object sender, CancelEventArgs e)
        {
            string message = LanguageManager[LANGUAGE.TEXT.TEXT_CareAllDataOnTheDeviceWillBeErased] + Environment.NewLine;
            message += LanguageManager[LANGUAGE.TEXT.TEXT_YouCanUpdateTheDeviceNameAndDeviceColorWithTheCurrentSettingsByNavigatinInThePipetteViewToTheOptionsMenu] + Environment.NewLine;
            message += LanguageManager[LANGUAGE.TEXT.TEXT_AfterSavingPleaseRestartTheDeviceBeforeUsingIt] + Environment.NewLine;
            message += Environment.NewLine;
            message += LanguageManager[LANGUAGE.TEXT.TEXT_Continue] + "?" + Environment.NewLine;
            message += Environment.NewLine;
            e.Cancel = (Context.Show(message,
                ApplicationController.ApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.None) == DialogResult.No);
        }

        /// <summary>
        /// Drops programs with no steps, then writes the remaining list to the device.
        /// </summary>
        private void OnUploadCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            //Exclude empty custom programs

            for (int i = (PipettorElement.CustomPrograms.Count - 1); i >= 0 ; i--)
            {
                // Iterating from the end keeps removals from shifting unvisited indices: with
                // three programs, removing index 2 leaves indices 1 and 0 unchanged.
                CustomProgram customProgram = (CustomProgram) PipettorElement.CustomPrograms[i];
                if(customProgram.Steps.Count == 0)
                {
                    PipettorElement.CustomPrograms.Remove(customProgram);
                }
            }

            PipettorElement.WriteCustomPrograms();
        }


        private Command _downloadCustomProgramCommand;

        public Command DownloadCustomProgramCommand
        {
            get
            {
                if(_downloadCustomProgramCommand == null)
                {
                    _downloadCustomProgramCommand = new Command();
                    _downloadCustomProgramCommand.Executed += OnDownloadCustomProgramCommandExecuted;
                }
                return _downloadCustomProgramCommand;
            }
        }

        /// <summary>
        /// Refreshes command states, then replaces the local programs with the device's programs.
        /// </summary>
        private void OnDownloadCustomProgramCommandExecuted(object sender, EventArgs e)
        {
            EnableCommands();
            VisibleCommands();

            // The confirmation appears only when programs already exist; with a count of 0, &&
            // skips the dialog and the read runs directly.
            if (PipettorElement.Pipettor.CustomPrograms.Count > 0 && Context.Show(
                LanguageManager[LANGUAGE.TEXT.TEXT_TheCurrentProgramsWillBeReplacedByTheDevicesCustomPrograms],
                ApplicationController.ApplicationName,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Asterisk) == DialogResult.Cancel)
            {
                return;
            }

            PipettorElement.ReadCustomPrograms();
        }

        private Command _protectedLabelCommand;

        public Command ProtectedLabelCommand
        {
            get 
            {
                if (_protectedLabelCommand == null)
                {
                    // Starts hidden; VisibleCommands shows it while custom programs are
                    // write-protected.
                    _protectedLabelCommand = new Command {Visible = false, Image = Resources.Protected_16x16};
                }
                return _protectedLabelCommand;
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Any element property change, such as the busy or loaded state, may change which commands
        /// apply.
        /// </summary>
        private void OnPipettorElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            EnableCommands();
            VisibleCommands();
        }

        private void OnCustomProgramsPositionChanged(object sender, EventArgs e)
        {
            EnableCommands();
            VisibleCommands();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Recomputes the enabled state of every command from selection, position, capacity, busy
        /// state and write protection. When called off the UI thread, it re-posts itself with
        /// BeginInvoke and returns, so the update then runs asynchronously.
        /// </summary>
        protected void EnableCommands()
        {
            if (View.InvokeRequired)
            {
                View.BeginInvoke(new GARTATEC.HelperClasses.Action(EnableCommands));
                return;
            }

            // The total capacity is the sum of the three category maximums; for example 10 + 5 + 5
            // = 20 programs.
            int maxProgramCount = PipettorElement.Pipettor.MaxCustomProgramCount+PipettorElement.Pipettor.MaxAssistCustomProgramCount + PipettorElement.Pipettor.MaxAssistPlusCustomProgramCount;

            // With a total of 20, Add turns off at the twentieth program, while Upload below uses
            // <= and stays enabled at exactly 20.
            AddCustomProgramCommand.Enabled = PipettorElement.CustomPrograms.Count < maxProgramCount && !PipettorElement.Pipettor.WriteProtected.CustomPrograms_b;

            MoveUpCustomProgramCommand.Enabled = PipettorSelectedCustomPrograms.Count == 1 && PipettorElement.CustomPrograms.Position > 0 && !PipettorElement.Pipettor.WriteProtected.CustomPrograms_b;

            MoveDownCustomProgramCommand.Enabled = PipettorSelectedCustomPrograms.Count == 1 && PipettorElement.CustomPrograms.Position < PipettorElement.CustomPrograms.Count - 1 && !PipettorElement.Pipettor.WriteProtected.CustomPrograms_b;

            RemoveCustomProgramCommand.Enabled = PipettorSelectedCustomPrograms.Count > 0 && !PipettorElement.Pipettor.WriteProtected.CustomPrograms_b;

            CopyCustomProgramCommand.Enabled = PipettorSelectedCustomPrograms.Count == 1
                && PipettorElement.CustomPrograms.Count < maxProgramCount 
                && !PipettorElement.Pipettor.WriteProtected.CustomPrograms_b;

            EditCustomProgramCommand.Enabled = PipettorSelectedCustomPrograms.Count == 1;

            // Unlike the pipettor-side edits, copying to the library ignores write protection and
            // busy state.
            ToLibraryCommand.Enabled = PipettorSelectedCustomPrograms.Count > 0 && LibraryElement != null;

            // Requires an idle element with loaded programs, room for at least one more program, a
            // library selection and no write protection.
            ToPipettorCommand.Enabled = !PipettorElement.IsBusy && PipettorElement.CustomProgramsLoaded 
                && PipettorElement.CustomPrograms.Count < maxProgramCount 
                && LibrarySelectedCustomPrograms.Count > 0 && !PipettorElement.Pipettor.WriteProtected.CustomPrograms_b;

            // Reading from the device needs only an idle element.
            DownloadCustomProgramCommand.Enabled = !PipettorElement.IsBusy;

            UploadCustomProgramCommand.Enabled = !PipettorElement.IsBusy && PipettorElement.CustomProgramsLoaded 
                && PipettorElement.CustomPrograms.Count <= maxProgramCount                 
                && !PipettorElement.Pipettor.WriteProtected.CustomPrograms_b;

        }

        /// <summary>
        /// Describes which commands should be Visible or not.
        /// </summary>
        protected void VisibleCommands()
        {
            // Same UI-thread marshalling as EnableCommands.
            if (View.InvokeRequired)
            {
                View.BeginInvoke(new GARTATEC.HelperClasses.Action(VisibleCommands));
                return;
            }

            ProtectedLabelCommand.Visible = PipettorElement.Pipettor.WriteProtected.CustomPrograms_b;

        }

        #endregion

        #region ModelView

        /// <summary>
        /// Create a PipetteCustomProgramView, assigns itself as ViewModel, and returns it.
        /// </summary>
        /// <returns> A new instance of PipetteCustomProgramView. </returns>
        protected override Control CreateView()
        {
            return new PipetteCustomProgramView(this);
        }

        /// <summary>
        /// This method is called by the framework when the ViewModel is activated, this is, when the
        /// presenter should be displayed.
        /// </summary>
        public override void Activate()
        {
            // Rebuilds the filtered library list each time the presenter is shown, then refreshes
            // command states.
            RefreshAvailableCustomPrograms();
            EnableCommands();
            VisibleCommands();
        }

        #endregion
        #region Private members

        private string _toolTipTextWriteProtected;
        public string ToolTipTextWriteProtected
        {
            get { return _toolTipTextWriteProtected; }
            set
            {
                // The name passed must match the property name so that bindings on it receive the
                // notification.
                this.Set(ref _toolTipTextWriteProtected, value, "ToolTipTextWriteProtected");
            }
        }

        private string _toolTipTextToLibrary;
        public string ToolTipTextToLibrary
        {
            get { return _toolTipTextToLibrary; }
            set
            {
                this.Set(ref _toolTipTextToLibrary, value, "ToolTipTextToLibrary");
            }
        }

        private string _toolTipTextToPipettor;
        public string ToolTipTextToPipettor
        {
            get { return _toolTipTextToPipettor; }
            set
            {
                this.Set(ref _toolTipTextToPipettor, value, "ToolTipTextToPipettor");
            }
        }

        #endregion
        #region Private methods
        #region PipettorCustomPrograms
        /// <summary>
        /// Category capacity check, applied only to generation 2 or 3 multi-channel pipettors that
        /// are not Viaflo96; all other pipettors always pass. Going over a limit throws into the
        /// catch block, which shows the maximum-count message and returns false once it is
        /// confirmed with OK. For example, with MaxAssistCustomProgramCount 5 and five Standard
        /// assist programs, 5 &gt;= 5 throws.
        /// </summary>
        private bool CheckIfCustomProgramCanBeAdded(CustomProgram progToAdd)
        {
            bool checkPassed = true;
            try
            {
                // This tests the pipettor type's generation, whereas IsCustomProgramNameUnique
                // tests the program's own generation.
                if (PipettorElement.Pipettor.Type.Generation == 2 ||
                    PipettorElement.Pipettor.Type.Generation == 3)
                {
                    if (!PipettorElement.Pipettor.IsViaflo96 &&
                        PipettorElement.Pipettor.Type.MultiChannel)
                    {
                        if (progToAdd.IsAssistCustomProgram && progToAdd.AssistVersion ==
                            CustomProgramAssistVersion.Standard)
                        {
                            if (AssistProgs.Count >=
                                PipettorElement.Pipettor.MaxAssistCustomProgramCount)
                            {
                                throw new Exception();
                            }
                        }
                        else if (progToAdd.IsAssistCustomProgram && progToAdd.AssistVersion ==
                            CustomProgramAssistVersion.Plus)
                        {
                            if (AssistPlusProgs.Count >=
                                PipettorElement.Pipettor.MaxAssistPlusCustomProgramCount)
                            {
                                throw new Exception();
                            }
                        }
                        else
                        {
                            // Anything that is neither a Standard nor a Plus assist program is
                            // counted against the normal limit.
                            if (NormalProgs.Count >=
                                PipettorElement.Pipettor.MaxCustomProgramCount)
                            {
                                throw new Exception();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (Context.Show(
                    LanguageManager[LANGUAGE.TEXT.TEXT_CustomProgramCountExceedsTheMaximum] + Environment.NewLine,
                    ApplicationController.ApplicationName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None) == DialogResult.OK)
                {
                    return false;
                }
            }
            return checkPassed;
        }

        /// <summary>
        /// Returns true when the name is free and false when a program with the same name already
        /// exists in the same category. The check applies only to generation
        /// 3 programs; for any other generation it always returns true. The comparison is an exact,
        /// case-sensitive string equality.
        /// </summary>
        private bool IsCustomProgramNameUnique(CustomProgram progToAdd)
        {
            bool checkPassed = true;

            // Names are compared only within the program's own category, so a normal program named
            // "X" does not conflict with an assist program named "X".
            if (progToAdd.Generation == CustomProgramGeneration.Generation3)
            {
                if (progToAdd.IsAssistCustomProgram && progToAdd.AssistVersion == CustomProgramAssistVersion.Standard)
                {
                    foreach (CustomProgram cp in AssistProgs)
                    {
                        if (cp.Name == progToAdd.Name)
                        {
                            checkPassed = false;
                            break;
                        }
                    }
                }
                else if (progToAdd.IsAssistCustomProgram && progToAdd.AssistVersion == CustomProgramAssistVersion.Plus)
                {
                    foreach (CustomProgram cp in AssistPlusProgs)
                    {
                        if (cp.Name == progToAdd.Name)
                        {
                            checkPassed = false;
                        }
                    }
                }
                else
                {
                    // Programs that are neither Standard nor Plus assist programs are checked
                    // against the normal category.
                    foreach (CustomProgram cp in NormalProgs)
                    {
                        if (cp.Name == progToAdd.Name)
                        {
                            checkPassed = false;
                        }
                    }
                }
            }
            return checkPassed;
        }
        #endregion
        #endregion
    }
}
