/*
 * Backs the set-Z-height step editor. It holds the step being edited, the live height and A/B side
 * received through OnPositionChanged, and the DotNetBar commands the view attaches to its
 * controls. Each command is created on first read, which also fixes its initial state. Commands
 * with handlers write into Step, while label commands only carry text set by SetLanguage.
 */
namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.SetZHeight {
    public class CustomProgramStepSetZHeightControlViewModel : CustomProgramStepWithPosition {
        /// <summary>
        /// Last A/B side reported with a position; its text is mirrored onto ZHeightPosCommand.
        /// </summary>
        private BusinessObject.ZHeightPos _actualZHeightPos;
        private decimal _actualZHeight;
        private DevComponents.DotNetBar.Command _aCommand;
        private DevComponents.DotNetBar.Command _bCommand;
        private DevComponents.DotNetBar.Command _zHeightPosCommand;
        private DevComponents.DotNetBar.Command _copyActualPositionCommand;
        private DevComponents.DotNetBar.Command _resetValueCommand;
        private DevComponents.DotNetBar.Command _currentSettingLabelCommand;
        private DevComponents.DotNetBar.Command _actualHeightLabelCommand;
        private DevComponents.DotNetBar.Command _headMovingLabelCommand;
        private System.Windows.Forms.Control _view;

        /// <summary>
        /// The business step being edited. The view binds to its ZHeight, MinZHeight and
        /// MaxZHeight.
        /// </summary>
        public BusinessObject.CustomProgram.Step.Type.CustomProgramStepSetZHeight Step { get; private set; }

        public CustomProgramStepSetZHeightControlViewModel(CustomProgramStepWrapper wrapper, BusinessObject.CustomProgram.Step.Type.CustomProgramStepSetZHeight step)
            : base(wrapper) {
            this.Step = step;
        }

        public BusinessObject.ZHeightPos ActualZHeightPos {
            get {
                return _actualZHeightPos;
            }
            set {
                // The label text is rewritten only when Set returns true, so repeating the same
                // side leaves it alone.
                if (this.Set<BusinessObject.ZHeightPos>(ref _actualZHeightPos, value, "ActualZHeightPos")) {
                    this.ZHeightPosCommand.Text = _actualZHeightPos.ToString();
                }
            }
        }

        /// <summary>
        /// The view binds diActualHeight to this property by the name "ActualZHeight", so that is
        /// the name passed to Set.
        /// </summary>
        public decimal ActualZHeight {
            get {
                return _actualZHeight;
            }
            set {
                this.Set<decimal>(ref _actualZHeight, value, "ActualZHeight");
            }
        }

        public DevComponents.DotNetBar.Command ACommand {
            get {
                if (_aCommand == null) {
                    // Checked is read from Step.ZHeightPos only when the command is first created.
                    // Afterwards it changes only through the radio or the copy handler.
                    _aCommand = new DevComponents.DotNetBar.Command() { Checked = (this.Step.ZHeightPos == BusinessObject.ZHeightPos.A) };
                    _aCommand.Executed += this.OnACommandExecuted;
                }
                return _aCommand;
            }
        }

        private void OnACommandExecuted(object sender, System.EventArgs e) {
            // If this runs while A is unchecked, Step is left unchanged; only a checked A writes
            // A.
            if (this.ACommand.Checked) {
                this.Step.ZHeightPos = BusinessObject.ZHeightPos.A;
            }
        }

        public DevComponents.DotNetBar.Command BCommand {
            get {
                if (_bCommand == null) {
                    _bCommand = new DevComponents.DotNetBar.Command() { Checked = (this.Step.ZHeightPos == BusinessObject.ZHeightPos.B) };
                    _bCommand.Executed += this.OnBCommandExecuted;
                }
                return _bCommand;
            }
        }

        private void OnBCommandExecuted(object sender, System.EventArgs e) {
            if (this.BCommand.Checked) {
                this.Step.ZHeightPos = BusinessObject.ZHeightPos.B;
            }
        }

        /// <summary>
        /// Has no handler; it only carries the text of ActualZHeightPos for lblZHeightPos.
        /// </summary>
        public DevComponents.DotNetBar.Command ZHeightPosCommand {
            get {
                if (_zHeightPosCommand == null) {
                    _zHeightPosCommand = new DevComponents.DotNetBar.Command();
                }
                return _zHeightPosCommand;
            }
        }

        public DevComponents.DotNetBar.Command CopyActualPositionCommand {
            get {
                if (_copyActualPositionCommand == null) {
                    _copyActualPositionCommand = new DevComponents.DotNetBar.Command();
                    _copyActualPositionCommand.Executed += this.OnCopyActualPositionCommandExecuted;
                }
                return _copyActualPositionCommand;
            }
        }

        /// <summary>
        /// Copies the live height and reflects the live A or B in the radios; the radios' own
        /// handlers are not run here, so the step's position is written directly by this method.
        /// </summary>
        private void OnCopyActualPositionCommandExecuted(object sender, System.EventArgs e) {
            this.Step.ZHeight = this.ActualZHeight;
            this.Step.ZHeightPos = this.ActualZHeightPos;
            this.ACommand.Checked = (this.ActualZHeightPos == BusinessObject.ZHeightPos.A);
            this.BCommand.Checked = (this.ActualZHeightPos == BusinessObject.ZHeightPos.B);
        }

        public DevComponents.DotNetBar.Command ResetValueCommand {
            get {
                if (_resetValueCommand == null) {
                    _resetValueCommand = new DevComponents.DotNetBar.Command();
                    _resetValueCommand.Executed += this.OnResetValueCommandExecuted;
                }
                return _resetValueCommand;
            }
        }

        /// <summary>
        /// Reached from the 0.0mm link in the view's clear-value label. 0 is the value that label
        /// describes as clearing.
        /// </summary>
        private void OnResetValueCommandExecuted(object sender, System.EventArgs e) {
            this.Step.ZHeight = 0;
        }

        /// <summary>
        /// Label-only commands with no handler; they exist so that SetLanguage can give the labels
        /// their text.
        /// </summary>
        public DevComponents.DotNetBar.Command CurrentSettingLabelCommand {
            get {
                if (_currentSettingLabelCommand == null) {
                    _currentSettingLabelCommand = new DevComponents.DotNetBar.Command();
                }
                return _currentSettingLabelCommand;
            }
        }
        public DevComponents.DotNetBar.Command ActualHeightLabelCommand {
            get {
                if (_actualHeightLabelCommand == null) {
                    _actualHeightLabelCommand = new DevComponents.DotNetBar.Command();
                }
                return _actualHeightLabelCommand;
            }
        }

        public DevComponents.DotNetBar.Command HeadMovingLabelCommand {
            get {
                if (_headMovingLabelCommand == null) {
                    _headMovingLabelCommand = new DevComponents.DotNetBar.Command();
                }
                return _headMovingLabelCommand;
            }
        }

        /// <summary>
        /// Built on first read and reused. The control's constructor reads every command property,
        /// so reading View creates any command not yet made.
        /// </summary>
        public override System.Windows.Forms.Control View {
            get {
                if (_view == null) {
                    _view = new CustomProgramStepSetZHeightControl(this);
                }
                return _view;
            }
        }

        /// <summary>
        /// Sets the texts of the label commands and the step hint from the localization manager.
        /// ZHeightPosCommand is left out; its text follows ActualZHeightPos.
        /// </summary>
        public override void SetLanguage(LocalizationManager languageManager) {
            this.ResetValueCommand.Text = languageManager[LANGUAGE.TEXT.TEXT_ToClearTheZHeightSetValueToAfontColor00000000mmfonta];
            this.CurrentSettingLabelCommand.Text = languageManager[LANGUAGE.TEXT.TEXT_CurrentSetting];
            this.ActualHeightLabelCommand.Text = languageManager[LANGUAGE.TEXT.TEXT_ActualHeight];
            this.HeadMovingLabelCommand.Text = languageManager[LANGUAGE.TEXT.TEXT_HeadMovingEnabled];
            this.Hint = languageManager[LANGUAGE.TEXT.TEXT_LimitsVerticalMovementToSetZheight];
        }

        /// <summary>
        /// Stores each new position's Z height and A/B side. The copy handler later writes these
        /// into Step.
        /// </summary>
        protected override void OnPositionChanged(BusinessObject.Viaflo96Position position) {
            this.ActualZHeight = position.ZPos;
            this.ActualZHeightPos = position.ZHeightPos;
        }
    }
}
