/*
 * View model for the tip-alignment step with two strengths. It turns the step's PositionA,
 * PositionB and ColumnDetent values into Command objects whose Checked flags the view shows. It
 * also supplies localized captions. Data runs in a loop. When a command is executed, its handler
 * copies the Checked states back into the step. The step's PropertyChanged then sets the commands'
 * Checked flags again to match. Each command is created lazily on first access, with its starting
 * Checked state read from the step at that moment.
 */
using BusinessObject.CustomProgram.Step.Type;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipAlign2Strengths
{
    public class CustomProgramStepTipAlign2StrengthsControlViewModel : CustomProgramStepViewModel
    {
        public BusinessObject.CustomProgram.Step.Type.CustomProgramStepTipAlign2Strengths Step { get; private set; }

        public CustomProgramStepTipAlign2StrengthsControlViewModel(CustomProgramStepWrapper wrapper, BusinessObject.CustomProgram.Step.Type.CustomProgramStepTipAlign2Strengths step) : base(wrapper)
        {
            Step = step;
            // Step changes from any source, not only from these commands, are passed on to the
            // commands' Checked flags through this handler.
            Step.PropertyChanged += OnCustomProgramStepPropertyChanged;
        }

        /// <summary>
        /// Removes the subscription added in the constructor when this object is finalized.
        /// </summary>
        ~CustomProgramStepTipAlign2StrengthsControlViewModel()
        {
            Step.PropertyChanged -= OnCustomProgramStepPropertyChanged;
        }

        private string _positionAText;
        public string PositionAText
        {
            get { return _positionAText; }
            set { Set(ref _positionAText, value, "PositionAText"); }
        }

        private string _positionBText;
        public string PositionBText
        {
            get { return _positionBText; }
            set { Set(ref _positionBText, value, "PositionBText"); }
        }

        private string _columnDetentText;
        public string ColumnDetentText
        {
            get { return _columnDetentText; }
            set { Set(ref _columnDetentText, value, "ColumnDetentText"); }
        }

        private string _alignmentStrengthAText;
        public string AlignmentStrengthAText
        {
            get { return _alignmentStrengthAText; }
            set { Set(ref _alignmentStrengthAText, value, "AlignmentStrengthAText"); }
        }

        private string _alignmentStrengthBText;
        public string AlignmentStrengthBText
        {
            get { return _alignmentStrengthBText; }
            set { Set(ref _alignmentStrengthBText, value, "AlignmentStrengthBText"); }
        }

        /// <summary>
        /// Each position pair is set so the On and Off commands are always opposite. For the
        /// detent, exactly one of the three commands ends up checked. Reading a command property
        /// here creates that command if it did not exist yet.
        /// </summary>
        private void OnCustomProgramStepPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PositionA")
            {
                SwitchPositionAOnCommand.Checked = Step.PositionA;
                SwitchPositionAOffCommand.Checked = !Step.PositionA;
            }
            if (e.PropertyName == "PositionB")
            {
                SwitchPositionBOnCommand.Checked = Step.PositionB;
                SwitchPositionBOffCommand.Checked = !Step.PositionB;
            }
            if (e.PropertyName == "ColumnDetent")
            {
                SwitchColumnDetentACommand.Checked = Step.ColumnDetent == ColumnDetent.A;
                SwitchColumnDetentBCommand.Checked = Step.ColumnDetent == ColumnDetent.B;
                SwitchColumnDetentOffCommand.Checked = Step.ColumnDetent == ColumnDetent.Off;
            }
        }

        #region Commands

        private Command _switchPositionAOnCommand;
        /// <summary>
        /// The On and Off commands for both positions share one Executed handler. That handler
        /// rebuilds both position flags, so firing any one of them can rewrite PositionA and
        /// PositionB alike.
        /// </summary>
        public Command SwitchPositionAOnCommand
        {
            get
            {
                if (_switchPositionAOnCommand == null)
                {
                    // The starting Checked state is taken from PositionA when the getter first
                    // runs. After that it changes only through the PropertyChanged handler or the
                    // command itself.
                    _switchPositionAOnCommand = new Command { Checked = Step.PositionA };
                    _switchPositionAOnCommand.Executed += OnSwitchPositionCommandExecuted;
                }

                return _switchPositionAOnCommand;
            }
        }

        private Command _switchPositionAOffCommand;
        public Command SwitchPositionAOffCommand
        {
            get
            {
                if (_switchPositionAOffCommand == null)
                {
                    _switchPositionAOffCommand = new Command { Checked = !Step.PositionA };
                    _switchPositionAOffCommand.Executed += OnSwitchPositionCommandExecuted;
                }

                return _switchPositionAOffCommand;
            }
        }

        private Command _switchPositionBOnCommand;
        public Command SwitchPositionBOnCommand
        {
            get
            {
                if (_switchPositionBOnCommand == null)
                {
                    _switchPositionBOnCommand = new Command { Checked = Step.PositionB };
                    _switchPositionBOnCommand.Executed += OnSwitchPositionCommandExecuted;
                }

                return _switchPositionBOnCommand;
            }
        }

        private Command _switchPositionBOffCommand;
        public Command SwitchPositionBOffCommand
        {
            get
            {
                if (_switchPositionBOffCommand == null)
                {
                    _switchPositionBOffCommand = new Command { Checked = !Step.PositionB };
                    _switchPositionBOffCommand.Executed += OnSwitchPositionCommandExecuted;
                }

                return _switchPositionBOffCommand;
            }
        }

        /// <summary>
        /// Both flags come from the On commands alone. The Checked state of the Off commands is
        /// never read here. For example, if A-On is unchecked and B-On is checked, PositionA
        /// becomes false and PositionB true, whichever command fired.
        /// </summary>
        private void OnSwitchPositionCommandExecuted(object sender, EventArgs e)
        {
            Step.PositionA = SwitchPositionAOnCommand.Checked;
            Step.PositionB = SwitchPositionBOnCommand.Checked;
        }

        private Command _switchColumnDetentACommand;
        public Command SwitchColumnDetentACommand
        {
            get
            {
                if (_switchColumnDetentACommand == null)
                {
                    // True only while the step's detent is A when first accessed; B and Off below
                    // follow the same pattern for their own value.
                    _switchColumnDetentACommand = new Command() { Checked = Step.ColumnDetent == ColumnDetent.A };
                    _switchColumnDetentACommand.Executed += OnSwitchColumnDetentCommandExecuted;
                }

                return _switchColumnDetentACommand;
            }
        }

        private Command _switchColumnDetentBCommand;
        public Command SwitchColumnDetentBCommand
        {
            get
            {
                if (_switchColumnDetentBCommand == null)
                {
                    _switchColumnDetentBCommand = new Command() { Checked = Step.ColumnDetent == ColumnDetent.B };
                    _switchColumnDetentBCommand.Executed += OnSwitchColumnDetentCommandExecuted;
                }

                return _switchColumnDetentBCommand;
            }
        }

        private Command _switchColumnDetentOffCommand;
        public Command SwitchColumnDetentOffCommand
        {
            get
            {
                if (_switchColumnDetentOffCommand == null)
                {
                    _switchColumnDetentOffCommand = new Command() { Checked = Step.ColumnDetent == ColumnDetent.Off };
                    _switchColumnDetentOffCommand.Executed += OnSwitchColumnDetentCommandExecuted;
                }

                return _switchColumnDetentOffCommand;
            }
        }

        /// <summary>
        /// The checked commands are tried in order A, B, Off, and the first one found wins. If A
        /// and B were both checked, the result is A. If none is checked, ColumnDetent is left
        /// unchanged.
        /// </summary>
        private void OnSwitchColumnDetentCommandExecuted(object sender, EventArgs e)
        {
            if (SwitchColumnDetentACommand.Checked) Step.ColumnDetent = ColumnDetent.A;
            else if (SwitchColumnDetentBCommand.Checked) Step.ColumnDetent = ColumnDetent.B;
            else if (SwitchColumnDetentOffCommand.Checked) Step.ColumnDetent = ColumnDetent.Off;
        }

        #endregion

        private Control _view;
        /// <summary>
        /// The editor control is created once with this view model as its data context, and then
        /// reused.
        /// </summary>
        public override Control View => _view ?? (_view = new CustomProgramStepTipAlign2StrengthsControl(this));

        public override void SetLanguage(LocalizationManager languageManager)
        {
            PositionAText = languageManager[LANGUAGE.TEXT.TEXT_PositionA];
            PositionBText = languageManager[LANGUAGE.TEXT.TEXT_PositionB];
            ColumnDetentText = languageManager[LANGUAGE.TEXT.TEXT_ColumnDetents];
            // Both strength captions come from the same localized text, with " A" or " B" appended
            // to tell them apart.
            AlignmentStrengthAText = languageManager[LANGUAGE.TEXT.TEXT_AlignmentStrength] + " A";
            AlignmentStrengthBText = languageManager[LANGUAGE.TEXT.TEXT_AlignmentStrength] + " B";
            Hint = languageManager[LANGUAGE.TEXT.TEXT_PositioningAidToAlignThePipettingHeadToA96384WellGridOrToAlignByColumn];
        }
    }
}
