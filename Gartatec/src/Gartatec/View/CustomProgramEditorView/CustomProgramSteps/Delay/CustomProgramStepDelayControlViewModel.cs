/*
 * Supplies the delay step editor with the step and two localized texts: the delay label and the
 * note shown below it. SetLanguage fills both texts and the hint. The control created by View
 * binds to these properties by name, so renaming them would break that binding without a compile
 * error.
 */
using BusinessObject.CustomProgram.Step.Type;

using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Delay
{
    internal class CustomProgramStepDelayControlViewModel : CustomProgramStepViewModel
    {
        public CustomProgramStepDelay Step { get; private set; }

        #region Constructor

        public CustomProgramStepDelayControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepDelay step) : base(wrapper)
        {
            Step = step;
        }

        #endregion

        #region [Property] DelayText

        private string _delayText;
        public string DelayText
        {
            get => _delayText;
            set => Set(ref _delayText, value);
        }

        #endregion

        #region [Property] InfoText

        private string _infoText;
        public string InfoText
        {
            get => _infoText;
            set => Set(ref _infoText, value);
        }

        #endregion

        #region [Property] View

        private Control _view;
        /// <summary>
        /// Created on first read with this object as data context; the control binds to DelayText,
        /// InfoText, Step.Delay and the step's limits.
        /// </summary>
        public override Control View => _view ?? (_view = new CustomProgramStepDelayControl(this));

        #endregion

        #region Methods

        /// <summary>
        /// The base SetLanguage is not called; only these three texts are set.
        /// </summary>
        public override void SetLanguage(LocalizationManager languageManager)
        {
            DelayText = languageManager[LANGUAGE.TEXT.TEXT_WAIT_TIME_DELAY];
            InfoText = languageManager[LANGUAGE.TEXT.TEXT_DELAY_INFO];

            Hint = languageManager[LANGUAGE.TEXT.TEXT_DELAY];
        }

        #endregion
    }
}
