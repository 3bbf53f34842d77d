using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Type;
using BusinessObject.TextFormatter;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using GARTATEC.View.CustomProgramEditorView.CustomProgramSteps;
using GARTATEC.View.Navigation;
using LANGUAGE;

namespace GARTATEC.View.CustomProgramEditorView
{
    /// <summary>
    /// View model of the custom program editor. It edits a copy of the program, so Cancel leaves
    /// the stored program as it was; Save writes the copy's settings and steps back into the stored
    /// program and persists it. Settings that change the step types a program may hold (mode,
    /// ASSIST, generation, tip spacing) remove the steps that no longer fit, after the user agrees.
    /// </summary>
    public class CustomProgramEditorViewModel : ViewModel
    {
        private static readonly Dictionary<CustomProgramGeneration, TEXT> GenerationTexts = new()
        {
            { CustomProgramGeneration.Generation1, TEXT.TEXT_Generation1 },
            { CustomProgramGeneration.Generation2, TEXT.TEXT_Generation2 },
            { CustomProgramGeneration.Generation3, TEXT.TEXT_Generation3 },
        };

        /// <summary>
        /// Tip types in the order of the device's tip type number (PipetteType.Tips).
        /// </summary>
        private static readonly TEXT[] TipTypeTexts = { TEXT.TEXT_Standard, TEXT.TEXT_Long, TEXT.TEXT_Short };

        private readonly CustomProgram _storedProgram;
        private readonly List<CustomProgramGeneration> _generations;
        private string _savedState;
        private bool _active;
        private CustomProgramStepViewModel _shownStepViewModel;

        private string _lastChangedDateText;
        private string _allowedCharsText;
        private string _stepsTitleText;
        private decimal _totalVolume;
        private List<string> _hints;
        private Control _stepControl;
        private int _volumeBarMaxValue;
        private int _volumeBarValue;
        private bool _volumeBarEnabled;
        private string _toolTipTextExtendedVolume;
        private string _toolTipTextTipSpacing;
        private string _exclamationCommandToolTip;

        private DataGridViewColumn _numberColumn;
        private DataGridViewColumn _actionColumn;
        private DataGridViewColumn _summaryColumn;
        private DataGridViewColumn _errorColumn;

        private Command _saveCommand;
        private Command _cancelCommand;
        private Command _checkCommand;
        private Command _genHelpCommand;
        private Command _exclamationCommand;
        private Command _addStepCommand;
        private Command _removeStepCommand;
        private Command _copyStepCommand;
        private Command _moveStepUpCommand;
        private Command _moveStepDownCommand;
        private Command _changeVolumeCommand;
        private Command _changeAvailableTipTypesCommand;
        private Command _changeChannelsCommand;
        private Command _changeGenerationCommand;
        private Command _changeExtendedVolumeCommand;
        private Command _changeTipSpacingCommand;
        private Command _changeAssistPlusCommand;
        private Command _changeAssistCommand;
        private Command _changeModeCommand;
        private Command _changeStepComboboxCommand;
        private Command _changeTipTypeLabelCommand;
        private Command _programNameLabelCommand;
        private Command _programDescriptionLabelCommand;
        private Command _volumeRangeLabelCommand;
        private Command _liveVolumeLabelCommand;
        private Command _totalVolumeDescriptionLabelCommand;

        public CustomProgramEditorViewModel(CustomProgram customProgram, ICustomProgramEditorProvider owner, ApplicationController context)
            : base(context)
        {
            _storedProgram = customProgram;
            Owner = owner;

            context.DatabaseManager.LoadCustomProgramSteps(customProgram);
            CustomProgram = customProgram.Copy();
            _savedState = GetState(CustomProgram);

            // A library program may be of generation 2 or 3, except in the Mini96 library; a
            // pipette's program keeps the pipette's generation.
            _generations = IsLibrary && CustomProgram.PipetteId != PipetteId.Mini96
                ? new List<CustomProgramGeneration> { CustomProgramGeneration.Generation2, CustomProgramGeneration.Generation3 }
                : new List<CustomProgramGeneration> { CustomProgram.Generation };

            AvailableChannels.DataSource = Context.DatabaseManager.PipettorTypes.Select(type => type.TipSpacingType)
                .Where(type => type != null).GroupBy(type => type.Channels).Select(group => group.First())
                .OrderBy(type => type.Channels).ToList();
            RefreshAvailableVolumes();
            AvailableGenerations.DataSource = _generations.Select(generation => new ComboItem()).ToList();
            AvailableTipTypes.DataSource = TipTypeTexts.Select(text => new ComboItem()).ToList();

            Steps = new BindingSource(new CustomProgramStepWrapperCollection(CustomProgram, context, owner), null);
            Steps.CurrentChanged += (sender, e) => ShowSelectedStep();
            CustomProgram.PropertyChanged += OnCustomProgramPropertyChanged;
            CustomProgram.Validated += (sender, e) => RefreshState();

            RefreshAvailableSteps();
            ShowSettings();
            SetLanguage();
            ShowSelectedStep();
        }

        #region program

        public CustomProgram CustomProgram { get; }

        /// <summary>
        /// The library or pipette element that opened the editor and closes it again.
        /// </summary>
        public ICustomProgramEditorProvider Owner { get; }

        public bool IsLibrary => CustomProgram.Owner == null || CustomProgram.Owner.IsLibrary;

        private bool IsWriteProtected => !IsLibrary && ((Pipette)CustomProgram.Owner).WriteProtected.CustomPrograms_b;

        /// <summary>
        /// The name, cut to the allowed length and cleared of characters the device cannot show.
        /// </summary>
        public string CurrentCustomProgramName
        {
            get { return CustomProgram.Name; }
            set
            {
                var name = new TextFormatterBase().RemoveUnallowedChars(value);
                CustomProgram.Name = name.Substring(0, Math.Min(name.Length, CustomProgram.MAX_PROGRAM_NAME_LENGTH));
                OnPropertyChanged();
            }
        }

        public string LastChangedDateText
        {
            get { return _lastChangedDateText; }
            set { Set(ref _lastChangedDateText, value); }
        }

        public string AllowedCharsText
        {
            get { return _allowedCharsText; }
            set { Set(ref _allowedCharsText, value); }
        }

        public string ToolTipTextExtendedVolume
        {
            get { return _toolTipTextExtendedVolume; }
            set { Set(ref _toolTipTextExtendedVolume, value); }
        }

        public string ToolTipTextTipSpacing
        {
            get { return _toolTipTextTipSpacing; }
            set { Set(ref _toolTipTextTipSpacing, value); }
        }

        /// <summary>
        /// The errors of the program, one line per step with errors; empty without errors.
        /// </summary>
        public string ExclamationCommandToolTip
        {
            get { return _exclamationCommandToolTip; }
            set { Set(ref _exclamationCommandToolTip, value); }
        }

        #endregion

        #region settings

        public BindingSource AvailableVolumes { get; } = new BindingSource();
        public BindingSource AvailableChannels { get; } = new BindingSource();
        public BindingSource AvailableGenerations { get; } = new BindingSource();
        public BindingSource AvailableTipTypes { get; } = new BindingSource();

        /// <summary>
        /// A combo box command runs with the combo box as its source; without one (a direct call)
        /// the item is taken from the list's current position.
        /// </summary>
        private static object GetSelectedItem(object sender, BindingSource items)
        {
            return sender is ComboBoxEx comboBox ? comboBox.SelectedItem : items.Current;
        }

        private void RefreshAvailableVolumes()
        {
            var volumeTypes = CustomProgram.Owner.GetDependentVolumeTypes(CustomProgram);
            AvailableVolumes.DataSource = volumeTypes;
            AvailableVolumes.Position = volumeTypes.FindIndex(volumeType => volumeType.Id == CustomProgram.VolumeType?.Id);
        }

        /// <summary>
        /// Shows the program's settings in the check boxes and lists.
        /// </summary>
        private void ShowSettings()
        {
            ChangeExtendedVolumeCommand.Checked = CustomProgram.ExtendedVolume;
            ChangeTipSpacingCommand.Checked = CustomProgram.TipSpacingType != null;
            ChangeAssistCommand.Checked = CustomProgram.IsAssistCustomProgram;
            ChangeAssistPlusCommand.Checked = CustomProgram.AssistVersion == CustomProgramAssistVersion.Plus;
            ChangeModeCommand.Checked = CustomProgram.Mode == CustomProgramMode.Automatic;
            AvailableGenerations.Position = _generations.IndexOf(CustomProgram.Generation);
            AvailableChannels.Position = ((List<TipSpacingType>)AvailableChannels.DataSource)
                .FindIndex(type => type.Channels == CustomProgram.TipSpacingType?.Channels);
            AvailableVolumes.Position = ((List<VolumeType>)AvailableVolumes.DataSource)
                .FindIndex(volumeType => volumeType.Id == CustomProgram.VolumeType?.Id);
        }

        /// <summary>
        /// A change of the generation changes the volume types the program may use; a volume type
        /// that is no longer among them is replaced by the first one.
        /// </summary>
        private void OnCustomProgramPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CustomProgram.Generation))
            {
                RefreshAvailableVolumes();
                var volumeTypes = (List<VolumeType>)AvailableVolumes.DataSource;
                if (volumeTypes.Count > 0 && volumeTypes.All(volumeType => volumeType.Id != CustomProgram.VolumeType?.Id))
                    CustomProgram.VolumeType = volumeTypes[0];
            }
        }

        /// <summary>
        /// Applies a setting; steps of a type the program may no longer hold are removed after the
        /// user agrees to the question, otherwise the setting is undone.
        /// </summary>
        private void ChangeSetting(Action apply, TEXT question)
        {
            var generation = CustomProgram.Generation;
            var mode = CustomProgram.Mode;
            var isAssist = CustomProgram.IsAssistCustomProgram;
            var assistVersion = CustomProgram.AssistVersion;
            var tipSpacingType = CustomProgram.TipSpacingType;

            apply();
            var unfitSteps = CustomProgram.Steps.Where(step => !IsOffered(step)).ToList();
            if (unfitSteps.Count > 0 && Context.Show(LanguageManager[question], ApplicationController.ApplicationName,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
            {
                CustomProgram.Generation = generation;
                CustomProgram.Mode = mode;
                CustomProgram.IsAssistCustomProgram = isAssist;
                CustomProgram.AssistVersion = assistVersion;
                CustomProgram.TipSpacingType = tipSpacingType;
            }
            else
            {
                foreach (var step in unfitSteps)
                    CustomProgram.Steps.Remove(step);
            }

            ShowSettings();
            RefreshAvailableSteps();
            RefreshState();
        }

        /// <summary>
        /// Whether the program, with its generation, mode, device and tip spacing, may hold a step
        /// of this type. A step class with a mode attribute fits that mode only.
        /// </summary>
        private bool IsOffered(CustomProgramStep step)
        {
            var mode = (CustomProgramStepModeAttribute)Attribute.GetCustomAttribute(step.GetType(), typeof(CustomProgramStepModeAttribute));
            if (mode != null && mode.Mode != CustomProgram.Mode)
                return false;

            var generation3 = CustomProgram.Generation == CustomProgramGeneration.Generation3;
            var pipette = CustomProgram.PipetteId == PipetteId.Pipette;
            switch (step.ActionId)
            {
                case ActionId.Spacing:
                    return CustomProgram.TipSpacingType != null;
                case ActionId.DispenseNBO:
                case ActionId.MixNBO:
                case ActionId.Beep:
                case ActionId.Timer:
                case ActionId.Call:
                    return generation3;
                case ActionId.SetZHeight:
                    return !pipette;
                case ActionId.TipAlign:
                    return !pipette && !generation3;
                case ActionId.TipAlign2Strengths:
                case ActionId.PipettingHeight:
                    return !pipette && generation3;
                default:
                    return true;
            }
        }

        /// <summary>
        /// A command that runs the action while it is enabled (the view's keys run commands
        /// directly); the action gets the command's source.
        /// </summary>
        private static Command NewCommand(Action<object> execute)
        {
            var command = new Command();
            command.Executed += (sender, e) =>
            {
                if (command.Enabled)
                    execute(sender);
            };
            return command;
        }

        public Command ChangeVolumeCommand => _changeVolumeCommand ??= NewCommand(sender =>
        {
            if (GetSelectedItem(sender, AvailableVolumes) is VolumeType volumeType)
                CustomProgram.VolumeType = volumeType;
        });

        public Command ChangeExtendedVolumeCommand => _changeExtendedVolumeCommand ??= NewCommand(sender =>
            CustomProgram.ExtendedVolume = ChangeExtendedVolumeCommand.Checked);

        /// <summary>
        /// Shows the tip type of the pipette; it cannot be changed.
        /// </summary>
        public Command ChangeAvailableTipTypesCommand
        {
            get { return _changeAvailableTipTypesCommand ?? (_changeAvailableTipTypesCommand = new Command { Enabled = false }); }
        }

        /// <summary>
        /// Switches tip spacing on (with the channels chosen in the list) or off; switching it off
        /// removes the spacing steps.
        /// </summary>
        public Command ChangeTipSpacingCommand => _changeTipSpacingCommand ??= NewCommand(sender =>
        {
            var tipSpacingType = ChangeTipSpacingCommand.Checked ? (TipSpacingType)AvailableChannels.Current : null;
            ChangeSetting(() => CustomProgram.TipSpacingType = tipSpacingType, TEXT.TEXT_AllStepsWithTipSpacingWillBeRemoved);
        });

        public Command ChangeChannelsCommand => _changeChannelsCommand ??= NewCommand(sender =>
        {
            if (GetSelectedItem(sender, AvailableChannels) is TipSpacingType tipSpacingType)
                CustomProgram.TipSpacingType = tipSpacingType;
        });

        public Command ChangeGenerationCommand => _changeGenerationCommand ??= NewCommand(sender =>
        {
            var index = sender is ComboBoxEx comboBox ? comboBox.SelectedIndex : AvailableGenerations.Position;
            if (index >= 0 && _generations[index] != CustomProgram.Generation)
                ChangeSetting(() => CustomProgram.Generation = _generations[index], TEXT.TEXT_AllIncompatibleStepsWillBeRemoved);
        });

        /// <summary>
        /// Automatic mode of a VIAFLO 96/384 or Mini96 program.
        /// </summary>
        public Command ChangeModeCommand => _changeModeCommand ??= NewCommand(sender =>
        {
            var automatic = ChangeModeCommand.Checked;
            ChangeSetting(() => CustomProgram.Mode = automatic ? CustomProgramMode.Automatic : CustomProgramMode.Manual,
                automatic ? TEXT.TEXT_AllStepsUnavailableInAutomaticModeWillBeRemoved : TEXT.TEXT_AllStepsUnavailableInManualModeWillBeRemoved);
        });

        /// <summary>
        /// A pipette program for the ASSIST runs in automatic mode; without the ASSIST it is a
        /// manual program of the standard ASSIST version.
        /// </summary>
        public Command ChangeAssistCommand => _changeAssistCommand ??= NewCommand(sender =>
        {
            var assist = ChangeAssistCommand.Checked;
            ChangeSetting(() =>
                {
                    CustomProgram.IsAssistCustomProgram = assist;
                    CustomProgram.Mode = assist ? CustomProgramMode.Automatic : CustomProgramMode.Manual;
                    if (!assist)
                        CustomProgram.AssistVersion = CustomProgramAssistVersion.Standard;
                },
                assist ? TEXT.TEXT_AllStepsUnavailableInAutomaticModeWillBeRemoved : TEXT.TEXT_AllStepsUnavailableInManualModeWillBeRemoved);
        });

        public Command ChangeAssistPlusCommand => _changeAssistPlusCommand ??= NewCommand(sender =>
            CustomProgram.AssistVersion = ChangeAssistPlusCommand.Checked ? CustomProgramAssistVersion.Plus : CustomProgramAssistVersion.Standard);

        public Command GenHelpCommand => _genHelpCommand ??= NewCommand(sender => Context.Show(LanguageManager[TEXT.TEXT_GenerationDescription],
            ApplicationController.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information));

        public Command ChangeTipTypeLabelCommand => _changeTipTypeLabelCommand ?? (_changeTipTypeLabelCommand = new Command());
        public Command ProgramNameLabelCommand => _programNameLabelCommand ?? (_programNameLabelCommand = new Command());
        public Command ProgramDescriptionLabelCommand => _programDescriptionLabelCommand ?? (_programDescriptionLabelCommand = new Command());
        public Command VolumeRangeLabelCommand => _volumeRangeLabelCommand ?? (_volumeRangeLabelCommand = new Command());
        public Command LiveVolumeLabelCommand => _liveVolumeLabelCommand ?? (_liveVolumeLabelCommand = new Command());
        public Command TotalVolumeDescriptionLabelCommand => _totalVolumeDescriptionLabelCommand ?? (_totalVolumeDescriptionLabelCommand = new Command());

        /// <summary>
        /// Visible while the program has errors; its tool tip lists them.
        /// </summary>
        public Command ExclamationCommand => _exclamationCommand ?? (_exclamationCommand = new Command());

        #endregion

        #region steps

        /// <summary>
        /// The program's steps, one CustomProgramStepWrapper each; Current is the selected step.
        /// </summary>
        public BindingSource Steps { get; }

        public CustomProgramStepWrapper SelectedStep => Steps.Current as CustomProgramStepWrapper;

        /// <summary>
        /// The step types the program may hold, each as a wrapper of a new step; the first entry, an
        /// empty step, stands for "no action chosen".
        /// </summary>
        public BindingSource AvailableSteps { get; } = new BindingSource();

        public DataGridViewColumn NumberColumn => _numberColumn ?? (_numberColumn = NewColumn("Number", DataGridViewAutoSizeColumnMode.AllCells));
        public DataGridViewColumn ActionColumn => _actionColumn ?? (_actionColumn = NewColumn("ActionText", DataGridViewAutoSizeColumnMode.AllCells));
        public DataGridViewColumn SummaryColumn => _summaryColumn ?? (_summaryColumn = NewColumn("Summary", DataGridViewAutoSizeColumnMode.Fill));
        public DataGridViewColumn ErrorColumn => _errorColumn ?? (_errorColumn = NewColumn("ErrorText", DataGridViewAutoSizeColumnMode.AllCells));

        /// <summary>
        /// The columns cannot sort: the rows keep the order of the steps.
        /// </summary>
        private static DataGridViewColumn NewColumn(string dataPropertyName, DataGridViewAutoSizeColumnMode sizeMode)
        {
            return new DataGridViewTextBoxColumn
            {
                DataPropertyName = dataPropertyName,
                AutoSizeMode = sizeMode,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
        }

        /// <summary>
        /// The panel that edits the selected step; null when no step is selected or its type has
        /// no panel.
        /// </summary>
        public Control StepControl
        {
            get { return _stepControl; }
            set { Set(ref _stepControl, value); }
        }

        public string StepsTitleText
        {
            get { return _stepsTitleText; }
            set { Set(ref _stepsTitleText, value); }
        }

        /// <summary>
        /// The hint of the selected step and its errors, or what to do when no step is selected.
        /// </summary>
        public List<string> Hints
        {
            get { return _hints; }
            set { Set(ref _hints, value); }
        }

        private void RefreshAvailableSteps()
        {
            AvailableSteps.DataSource = CustomProgramStepWrapper.EditableStepTypes
                .Select(type => new CustomProgramStepWrapper(Context, Owner, (CustomProgramStep)Activator.CreateInstance(type)))
                .Where(wrapper => IsOffered(wrapper.Step))
                .OrderBy(wrapper => wrapper.Step.ActionId).ToList();
            ShowSelectedStepType();
        }

        private void ShowSelectedStepType()
        {
            var type = SelectedStep?.Step.GetType();
            AvailableSteps.Position = Math.Max(0, ((List<CustomProgramStepWrapper>)AvailableSteps.DataSource)
                .FindIndex(wrapper => wrapper.Step.GetType() == type));
        }

        /// <summary>
        /// Shows the panel of the selected step; the panel shown before is deactivated.
        /// </summary>
        private void ShowSelectedStep()
        {
            var viewModel = SelectedStep?.ViewModel;
            if (viewModel != _shownStepViewModel)
            {
                var cancel = false;
                if (_active)
                    _shownStepViewModel?.Deactivate(ref cancel);
                _shownStepViewModel = viewModel;
                viewModel?.SetLanguage(LanguageManager);
                if (_active)
                    viewModel?.Activate();
                StepControl = viewModel?.View;
            }

            ShowSelectedStepType();
            RefreshState();
        }

        /// <summary>
        /// Selects the step at the index and shows it.
        /// </summary>
        private void SelectStep(int index)
        {
            Steps.Position = index;
            ShowSelectedStep();
        }

        /// <summary>
        /// Inserts an empty step after the selected one (or at the end); its action is then chosen
        /// from the step list.
        /// </summary>
        public Command AddStepCommand => _addStepCommand ??= NewCommand(sender =>
        {
            var index = SelectedStep == null ? CustomProgram.Steps.Count : Steps.Position + 1;
            CustomProgram.Steps.Insert(index, new CustomProgramStepEmpty());
            SelectStep(index);
        });

        public Command RemoveStepCommand => _removeStepCommand ??= NewCommand(sender =>
        {
            var index = Steps.Position;
            CustomProgram.Steps.Remove(SelectedStep.Step);
            SelectStep(Math.Min(index, CustomProgram.Steps.Count - 1));
        });

        /// <summary>
        /// Inserts an independent copy of the selected step after it.
        /// </summary>
        public Command CopyStepCommand => _copyStepCommand ??= NewCommand(sender =>
        {
            var index = Steps.Position + 1;
            CustomProgram.Steps.Insert(index, SelectedStep.Step.Copy());
            SelectStep(index);
        });

        public Command MoveStepUpCommand => _moveStepUpCommand ??= NewCommand(sender => MoveSelectedStep(-1));

        public Command MoveStepDownCommand => _moveStepDownCommand ??= NewCommand(sender => MoveSelectedStep(1));

        private void MoveSelectedStep(int offset)
        {
            var index = Steps.Position;
            CustomProgram.Steps.Move(index, index + offset);
            SelectStep(index + offset);
        }

        /// <summary>
        /// Replaces the selected step by a new step of the type chosen in the step list.
        /// </summary>
        public Command ChangeStepComboboxCommand => _changeStepComboboxCommand ??= NewCommand(sender =>
        {
            var type = (GetSelectedItem(sender, AvailableSteps) as CustomProgramStepWrapper)?.Step.GetType();
            if (type == null || SelectedStep.Step.GetType() == type)
                return;
            SelectedStep.Step = (CustomProgramStep)Activator.CreateInstance(type);
            ShowSelectedStep();
        });

        #endregion

        #region volume

        /// <summary>
        /// Liquid in the tip after the selected step (after the last step when none is selected).
        /// </summary>
        public decimal TotalVolume
        {
            get { return _totalVolume; }
            set { Set(ref _totalVolume, value); }
        }

        public int VolumeBarMaxValue
        {
            get { return _volumeBarMaxValue; }
            set { Set(ref _volumeBarMaxValue, value); }
        }

        public int VolumeBarValue
        {
            get { return _volumeBarValue; }
            set { Set(ref _volumeBarValue, value); }
        }

        public bool VolumeBarEnabled
        {
            get { return _volumeBarEnabled; }
            set { Set(ref _volumeBarEnabled, value); }
        }

        /// <summary>
        /// Adds up aspirated and dispensed volumes up to and including the selected step; purge,
        /// blow-out and the tip steps empty the tip. Behind a loop or a call the volume depends on
        /// the run, so the live indicator is off there (Check still checks the volumes).
        /// </summary>
        private void RefreshVolume()
        {
            decimal total = 0;
            var live = true;
            var selected = SelectedStep?.Step;
            foreach (var step in CustomProgram.Steps)
            {
                switch (step)
                {
                    case CustomProgramStepAspirate aspirate:
                        total += aspirate.Volume;
                        break;
                    case CustomProgramStepDispense dispense:
                        total -= dispense.Volume;
                        break;
                    case CustomProgramStepDispenseNBO dispense:
                        total -= dispense.Volume;
                        break;
                    case CustomProgramStepPurge _:
                    case CustomProgramStepBlowOut _:
                    case CustomProgramStepTipLoad _:
                    case CustomProgramStepTipEject _:
                        total = 0;
                        break;
                    case CustomProgramStepLoop _:
                    case CustomProgramStepCall _:
                        live = false;
                        break;
                }

                if (step == selected)
                    break;
            }

            LiveVolumeLabelCommand.Visible = !live;
            VolumeBarEnabled = live;
            TotalVolume = live ? Math.Max(total, 0) : 0;
            VolumeBarMaxValue = (int)(CustomProgram.MaxVolume * 100);
            VolumeBarValue = (int)(Math.Min(TotalVolume, CustomProgram.MaxVolume) * 100);
            var accuracy = CustomProgram.VolumeType?.Accuracy;
            VolumeRangeLabelCommand.Text = $"{LanguageManager[TEXT.TEXT_Volumerange]}: " +
                                           $"{CustomProgram.MinVolume.ToString(accuracy)} - {CustomProgram.MaxVolume.ToString(accuracy)} µl";
        }

        #endregion

        #region check, save, cancel

        /// <summary>
        /// Brings the step texts, errors, volume, hints and commands up to date after a change.
        /// </summary>
        private void RefreshState()
        {
            var errors = Steps.Cast<CustomProgramStepWrapper>().Where(wrapper => wrapper.Step.HasErrors)
                .Select(wrapper => $"{wrapper.Number} {wrapper.ActionText}: {wrapper.ErrorText.Replace(Environment.NewLine, ", ")}");
            ExclamationCommandToolTip = string.Join(Environment.NewLine, errors);
            ExclamationCommand.Visible = ExclamationCommandToolTip.Length > 0;
            StepsTitleText = $"{LanguageManager[TEXT.TEXT_ProgramSteps]} ({CustomProgram.Steps.Count})";

            var hints = new List<string>();
            var selected = SelectedStep;
            if (selected == null)
            {
                hints.Add(LanguageManager[CustomProgram.Steps.Count == 0
                    ? TEXT.TEXT_ClickAddToInsertANewStep
                    : TEXT.TEXT_ClickAddToAddANewStepOrSelectAStepInTheListAboveToEditIt]);
            }
            else
            {
                if (!string.IsNullOrEmpty(selected.ViewModel?.Hint))
                    hints.Add(selected.ViewModel.Hint);
                if (selected.Step.HasErrors)
                    hints.Add(selected.ErrorText);
            }
            Hints = hints;

            RefreshVolume();
            EnableCommands();
        }

        /// <summary>
        /// Nothing of a program that the pipette write-protects can be changed. The check boxes
        /// and lists show only what fits the program's device.
        /// </summary>
        private void EnableCommands()
        {
            var editable = !IsWriteProtected;
            var selected = SelectedStep != null;
            var pipetteProgram = CustomProgram.PipetteId == PipetteId.Pipette;
            var pipette = CustomProgram.Owner as Pipette;
            var volumeType = CustomProgram.VolumeType;

            AddStepCommand.Enabled = editable;
            RemoveStepCommand.Enabled = editable && selected;
            CopyStepCommand.Enabled = editable && selected && SelectedStep.Step.ActionId != ActionId.None;
            MoveStepUpCommand.Enabled = editable && selected && Steps.Position > 0;
            MoveStepDownCommand.Enabled = editable && selected && Steps.Position < Steps.Count - 1;
            ChangeStepComboboxCommand.Enabled = editable && selected;

            ChangeVolumeCommand.Enabled = editable;
            ChangeExtendedVolumeCommand.Enabled = editable;
            ChangeExtendedVolumeCommand.Visible = volumeType != null && (volumeType.ExtendedMin != volumeType.Min || volumeType.ExtendedMax != volumeType.Max);
            ChangeTipSpacingCommand.Enabled = editable;
            ChangeTipSpacingCommand.Visible = IsLibrary && pipetteProgram;
            ChangeChannelsCommand.Enabled = editable && CustomProgram.TipSpacingType != null;
            ChangeChannelsCommand.Visible = IsLibrary && pipetteProgram;
            ChangeGenerationCommand.Enabled = editable;
            ChangeGenerationCommand.Visible = GenHelpCommand.Visible = _generations.Count > 1;
            ChangeAssistCommand.Enabled = editable;
            ChangeAssistCommand.Visible = pipetteProgram && (pipette == null || pipette.MaxAssistCustomProgramCount > 0);
            ChangeAssistPlusCommand.Enabled = editable && CustomProgram.IsAssistCustomProgram;
            ChangeAssistPlusCommand.Visible = pipetteProgram && CustomProgram.Generation == CustomProgramGeneration.Generation3
                                              && (pipette == null || pipette.MaxAssistPlusCustomProgramCount > 0);
            ChangeModeCommand.Enabled = editable;
            ChangeModeCommand.Visible = !pipetteProgram;
            ChangeAvailableTipTypesCommand.Visible = ChangeTipTypeLabelCommand.Visible = pipette != null
                && (CustomProgram.Generation == CustomProgramGeneration.Generation2 || CustomProgram.Generation == CustomProgramGeneration.Generation3);
            ProgramDescriptionLabelCommand.Visible = IsLibrary;
            SaveCommand.Enabled = editable;
        }

        /// <summary>
        /// Shows the program's errors, one line per step.
        /// </summary>
        public Command CheckCommand => _checkCommand ??= NewCommand(sender =>
        {
            RefreshState();
            var ok = CustomProgram.Errors.Count == 0;
            Context.Show(ok ? LanguageManager[TEXT.TEXT_Checked]
                    : LanguageManager[TEXT.TEXT_ERROR_CustomProgramFaultDetectedPleaseCheckMarkedProgramSteps] +
                      Environment.NewLine + Environment.NewLine + ExclamationCommandToolTip,
                ApplicationController.ApplicationName, MessageBoxButtons.OK, ok ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        });

        /// <summary>
        /// Writes the edited settings and steps (without steps that have no action) into the
        /// stored program, persists it (adding it to its owner when it is new) and closes the
        /// editor. A program with errors is saved only when the user agrees.
        /// </summary>
        public Command SaveCommand => _saveCommand ??= NewCommand(sender =>
        {
            if (CustomProgram.Errors.Count > 0 && Context.Show(LanguageManager[TEXT.TEXT_CustomprogramHasAtLeastOneErrorSaveAnyway],
                    ApplicationController.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            var stored = _storedProgram;
            stored.BeginLoadData();
            foreach (var step in stored.Steps)
                step.CustomProgram = null;
            stored.Steps.Clear();
            stored.Name = CustomProgram.Name;
            stored.Description = CustomProgram.Description;
            stored.VolumeType = CustomProgram.VolumeType;
            stored.TipSpacingType = CustomProgram.TipSpacingType;
            stored.Generation = CustomProgram.Generation;
            stored.Mode = CustomProgram.Mode;
            stored.AssistVersion = CustomProgram.AssistVersion;
            stored.IsAssistCustomProgram = CustomProgram.IsAssistCustomProgram;
            stored.ExtendedVolume = CustomProgram.ExtendedVolume;
            foreach (var step in CustomProgram.Steps.Where(step => step.ActionId != ActionId.None))
                stored.Steps.Add(step.Copy());
            stored.LastChangedDate = DateTime.Now;
            stored.EndLoadData();

            if (!stored.Owner.CustomPrograms.Contains(stored))
                stored.Owner.CustomPrograms.Add(stored);
            Context.DatabaseManager.Persist(stored);
            _savedState = GetState(CustomProgram);
            Owner.CloseCustomProgramEditor();
        });

        /// <summary>
        /// Closes the editor without saving; the stored program stays as it was.
        /// </summary>
        public Command CancelCommand => _cancelCommand ??= NewCommand(sender => Owner.CloseCustomProgramEditor());

        /// <summary>
        /// The program's settings and steps as text, to tell whether it was changed.
        /// </summary>
        private static string GetState(CustomProgram program)
        {
            var state = new StringBuilder(string.Join("|", program.Name, program.Description, program.VolumeType?.Id,
                program.TipSpacingType?.Channels, program.Generation, program.Mode, program.AssistVersion,
                program.IsAssistCustomProgram, program.ExtendedVolume));
            using (var writer = XmlWriter.Create(state, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
            {
                foreach (var step in program.Steps)
                {
                    writer.WriteStartElement(step.ActionId.ToString());
                    step.WriteXml(writer);
                    writer.WriteEndElement();
                }
            }
            return state.ToString();
        }

        #endregion

        #region view model

        public override void SetLanguage()
        {
            SaveCommand.Text = LanguageManager[TEXT.TEXT_Save];
            CancelCommand.Text = LanguageManager[TEXT.TEXT_Cancel];
            CheckCommand.Text = LanguageManager[TEXT.TEXT_Check];
            AddStepCommand.Text = LanguageManager[TEXT.TEXT_Add];
            RemoveStepCommand.Text = LanguageManager[TEXT.TEXT_Remove];
            CopyStepCommand.Text = LanguageManager[TEXT.TEXT_Copy];
            MoveStepUpCommand.Text = LanguageManager[TEXT.TEXT_MoveUp];
            MoveStepDownCommand.Text = LanguageManager[TEXT.TEXT_MoveDown];
            ProgramNameLabelCommand.Text = LanguageManager[TEXT.TEXT_ProgramName];
            ProgramDescriptionLabelCommand.Text = LanguageManager[TEXT.TEXT_Description];
            ChangeTipTypeLabelCommand.Text = LanguageManager[TEXT.TEXT_TipType];
            ChangeExtendedVolumeCommand.Text = LanguageManager[TEXT.TEXT_ExtendedVolume];
            ChangeTipSpacingCommand.Text = LanguageManager[TEXT.TEXT_VOYAGER];
            ChangeAssistPlusCommand.Text = LanguageManager[TEXT.TEXT_ASSISTPLUS];
            ChangeAssistCommand.Text = LanguageManager[TEXT.TEXT_Assist];
            ChangeModeCommand.Text = LanguageManager[TEXT.TEXT_AutomaticMode];
            LiveVolumeLabelCommand.Text = LanguageManager[TEXT.TEXT_LiveVolumeIndicatorUnavailableUseCheckFunction];
            TotalVolumeDescriptionLabelCommand.Text = LanguageManager[TEXT.TEXT_TotalLiquidVolumeUpToAndIncludingThisStep];
            NumberColumn.HeaderText = "#";
            ActionColumn.HeaderText = LanguageManager[TEXT.TEXT_Action];
            SummaryColumn.HeaderText = LanguageManager[TEXT.TEXT_Summary];
            LastChangedDateText = LanguageManager[TEXT.TEXT_LastChange];
            AllowedCharsText = string.Format("{0}: {1}", LanguageManager[TEXT.TEXT_AllowedChars], @"[A-Z], [0-9], [ ], [_], [-], [µ]");
            ToolTipTextExtendedVolume = LanguageManager[TEXT.TEXT_UseExtendedVolumeRange];
            ToolTipTextTipSpacing = LanguageManager[TEXT.TEXT_IncludeTipSpacing];

            // The list items get their texts in place: a new list would lose the combo boxes'
            // selection.
            for (var i = 0; i < _generations.Count; i++)
                ((ComboItem)AvailableGenerations[i]).Text = LanguageManager[GenerationTexts[_generations[i]]];
            for (var i = 0; i < TipTypeTexts.Length; i++)
                ((ComboItem)AvailableTipTypes[i]).Text = LanguageManager[TipTypeTexts[i]];
            _shownStepViewModel?.SetLanguage(LanguageManager);
            RefreshState();
        }

        protected override Control CreateView()
        {
            return new CustomProgramEditorView(this);
        }

        public override void Activate()
        {
            _active = true;
            _shownStepViewModel?.Activate();
        }

        public override void Deactivate(ref bool cancel)
        {
            if (_active)
                _shownStepViewModel?.Deactivate(ref cancel);
            _active = false;
        }

        /// <summary>
        /// Leaving the editor with unsaved changes asks first; when the user agrees, the changes
        /// are dropped and the editor closes.
        /// </summary>
        public override bool CanDeactivate()
        {
            if (!Owner.IsEditorOpen || GetState(CustomProgram) == _savedState)
                return true;

            if (Context.Show(LanguageManager[TEXT.TEXT_ChangesWillNotBeSaved], ApplicationController.ApplicationName,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return false;

            Owner.CloseCustomProgramEditor();
            return true;
        }

        #endregion
    }
}
