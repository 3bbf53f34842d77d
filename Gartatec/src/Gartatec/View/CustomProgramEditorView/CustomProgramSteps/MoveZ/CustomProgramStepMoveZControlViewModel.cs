using System;
using System.Windows.Forms;
using BusinessObject;
using BusinessObject.CustomProgram.Step.Type;
using DevComponents.DotNetBar;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveZ
{
    /// <summary>
    /// View model of a move-Z step: the Z position to move to and, while a device is connected over
    /// an ASSIST, its live Z position, which the copy command takes over into the step.
    /// </summary>
    public class CustomProgramStepMoveZControlViewModel : CustomProgramStepWithPosition
    {
        private decimal _actualZPosition;
        private Command _copyActualPositionCommand;
        private Command _currentSettingLabelCommand;
        private Command _actualPositionLabelCommand;
        private Command _headMovingLabelCommand;
        private Control _view;

        public CustomProgramStepMoveZ Step { get; private set; }

        public CustomProgramStepMoveZControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepMoveZ step)
            : base(wrapper)
        {
            Step = step;
        }

        public decimal ActualZPosition
        {
            get { return _actualZPosition; }
            set { Set(ref _actualZPosition, value, "ActualZPosition"); }
        }

        /// <summary>
        /// Copies the last reported Z position into the step.
        /// </summary>
        public Command CopyActualPositionCommand
        {
            get
            {
                if (_copyActualPositionCommand == null)
                {
                    _copyActualPositionCommand = new Command();
                    _copyActualPositionCommand.Executed += OnCopyActualPositionCommandExecuted;
                }
                return _copyActualPositionCommand;
            }
        }

        private void OnCopyActualPositionCommandExecuted(object sender, EventArgs e)
        {
            Step.PositionZ = ActualZPosition;
        }

        /// <summary>
        /// This command only holds the text information for the 'Current setting'
        /// </summary>
        public Command CurrentSettingLabelCommand
        {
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
            ActualZPosition = position.ZPos;
        }

        public override Control View
        {
            get { return _view ?? (_view = new CustomProgramStepMoveZControl(this)); }
        }

        public override void SetLanguage(LocalizationManager languageManager)
        {
            CurrentSettingLabelCommand.Text = languageManager[LANGUAGE.TEXT.TEXT_CurrentSetting];
            ActualPositionLabelCommand.Text = languageManager[LANGUAGE.TEXT.TEXT_ActualPosition];
            HeadMovingLabelCommand.Text = languageManager[LANGUAGE.TEXT.TEXT_HeadMovingEnabled];
            Hint = languageManager[LANGUAGE.TEXT.TEXT_MovesToTheSelectedZheight];
        }
    }
}
