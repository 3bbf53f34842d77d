/*
 * Edits a move-to-absolute-position step and mirrors the live head position next to it. The base
 * class calls OnPositionChanged with each reported position, which fills ActualXPosition and
 * ActualZPosition. CopyActualPositionCommand later writes those two values into the step's
 * PositionX and PositionZ. The three label commands carry no handler and only hold text that
 * SetLanguage assigns. The editor control and the commands are created lazily on first access and
 * cached after that.
 */
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step.Type;
using DevComponents.DotNetBar;
using NLog;
using System;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveAbsolute
{
    /// <summary>
    /// ViewModel class of CustomProgramStepMoveAbsoluteControl
    /// </summary>
    public class CustomProgramStepMoveAbsoluteControlViewModel : CustomProgramStepWithPosition
    {
        /// <summary>
        /// Last reported head coordinates. They stay at the decimal default of 0 until
        /// OnPositionChanged first runs.
        /// </summary>
        private decimal _actualXPosition;
        private decimal _actualZPosition;
        private Command _copyActualPositionCommand;
        private Command _currentSettingLabelCommand;
        private Command _actualPositionLabelCommand;
        private Command _headMovingLabelCommand;
        private Control _view;

        public CustomProgramStepMoveAbsolute Step { get; private set; }

        public CustomProgramStepMoveAbsoluteControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepMoveAbsolute step)
            : base(wrapper)
        {
            Step = step;
        }

        public bool SupportPosition
        {
            get
            {
                // True only when connected over assist with a matching pair: version 0 with a
                // Standard program, or version 1 with a Plus program. Any other pairing returns
                // false, for example version 1 with a Standard program, as does having no assist
                // connection.
                if (IsConnectedOverAssist)
                {
                    if ((ConnectedAssistVersion == 0 && Step.CustomProgram.AssistVersion == CustomProgramAssistVersion.Standard) ||
                        (ConnectedAssistVersion == 1 && Step.CustomProgram.AssistVersion == CustomProgramAssistVersion.Plus))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public decimal ActualXPosition
        {
            get { return _actualXPosition; }
            set { Set(ref _actualXPosition, value, "ActualXPosition"); }
        }
        public decimal ActualZPosition
        {
            get { return _actualZPosition; }
            set { Set(ref _actualZPosition, value, "ActualZPosition"); }
        }


        /// <summary>
        /// This command copies the current position (x and z) to the command model
        /// </summary>
        public Command CopyActualPositionCommand
        {
            get
            {
                if (_copyActualPositionCommand == null)
                {
                    // SupportPosition is read only here, when the command is first requested. The
                    // command's visibility therefore reflects the connection state at that moment.
                    _copyActualPositionCommand = new Command { Visible = SupportPosition };
                    _copyActualPositionCommand.Executed += OnCopyActualPositionCommandExecuted;
                }
                return _copyActualPositionCommand;
            }
        }
        private void OnCopyActualPositionCommandExecuted(object sender, EventArgs e)
        {
            // Copies whatever was last reported. If no position has arrived yet, both step
            // coordinates become 0.
            Step.PositionX = ActualXPosition;
            Step.PositionZ = ActualZPosition;
        }

        /// <summary>
        /// This command only holds the text information for the 'Current setting'
        /// </summary>
        public Command CurrentSettingLabelCommand
        {
            // Created without an Executed handler, so only its Text is used.
            get { return _currentSettingLabelCommand ?? (_currentSettingLabelCommand = new Command()); }
        }
        /// <summary>
        /// This command only holds the text information for the 'Actual position'
        /// </summary>
        public Command ActualPositionLabelCommand
        {
            get { return _actualPositionLabelCommand ?? (_actualPositionLabelCommand = new Command()); }
        }

        /// <summary>
        /// This command only holds the text information for the 'Head moving enabled'
        /// </summary>
        public Command HeadMovingLabelCommand
        {
            get { return _headMovingLabelCommand ?? (_headMovingLabelCommand = new Command()); }
        }

        protected override void OnPositionChanged(Viaflo96Position position)
        {
            // Stores the report so the copy command always writes the most recent X and Z values.
            ActualXPosition = position.XPos;
            ActualZPosition = position.ZPos;
        }

        public override Control View
        {
            get
            {
                if (_view == null)
                {
                    // Built once with this view model and reused on every later read.
                    _view = new CustomProgramStepMoveAbsoluteControl(this);
                }
                return _view;
            }
        }

        public override void SetLanguage(LocalizationManager languageManager)
        {
            CurrentSettingLabelCommand.Text = languageManager[LANGUAGE.TEXT.TEXT_CurrentSetting];
            ActualPositionLabelCommand.Text = languageManager[LANGUAGE.TEXT.TEXT_ActualPosition];

            // This language must not displayed, when the pipette is the Micropump (NBO)
            if (Step.CustomProgram.PipetteId == BusinessObject.PipetteId.Viaflo96)
            {
                HeadMovingLabelCommand.Text = languageManager[LANGUAGE.TEXT.TEXT_HeadMovingEnabled];
            }
            else
            {
                // Any non-Viaflo96 pipette gets an explicit empty string. Without it, text set by
                // an earlier call would remain.
                HeadMovingLabelCommand.Text = String.Empty;
            }
            // Hint is assigned in every branch, after the labels, so each language change updates
            // it.
            Hint = languageManager[LANGUAGE.TEXT.TEXT_MovesToTheSelectedPositionXZPosition];
        }
    }
}
