/*
 * Holds a dispense step together with four localized captions, for volume, speed and the fine and
 * coarse step sizes, for its editor control. SetLanguage fills the captions and sets the hint, and
 * View creates the editor on first access, passing this object in as its data source. Each caption
 * is a separate property, so it can be updated on its own.
 */
using BusinessObject.CustomProgram.Step.Type;

using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.DispenseNBO
{
    internal class CustomProgramStepDispenseNBOControlViewModel : CustomProgramStepViewModel
    {
        public CustomProgramStepDispenseNBO Step { get; private set; }

        #region Constructor

        public CustomProgramStepDispenseNBOControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepDispenseNBO step) : base(wrapper)
        {
            Step = step;
        }

        #endregion

        #region [Property] VolumeText

        private string _volumeText;
        public string VolumeText
        {
            get => _volumeText;
            set => Set(ref _volumeText, value);
        }

        #endregion

        #region [Property] SpeedText

        private string _speedText;
        public string SpeedText
        {
            get => _speedText;
            set => Set(ref _speedText, value);
        }

        #endregion

        #region [Property] StepFineText

        private string _stepFineText;
        public string StepFineText
        {
            get => _stepFineText;
            set => Set(ref _stepFineText, value);
        }

        #endregion

        #region [Property] StepCoarseText

        private string _stepCoarseText;
        public string StepCoarseText
        {
            get => _stepCoarseText;
            set => Set(ref _stepCoarseText, value);
        }

        #endregion

        #region [Property] View

        private Control _view;
        /// <summary>
        /// The editor is built once and reused on later reads.
        /// </summary>
        public override Control View => _view ?? (_view = new CustomProgramStepDispenseNBOControl(this));

        #endregion

        #region Methods

        public override void SetLanguage(LocalizationManager languageManager)
        {
            // The volume caption is the localized word followed by a fixed microlitre unit that is
            // not translated; for example, a localized "Volume" becomes "Volume (µl)".
            VolumeText = $"{languageManager[LANGUAGE.TEXT.TEXT_VOLUME]} (µl)";
            SpeedText = languageManager[LANGUAGE.TEXT.TEXT_CST_SPEED];
            StepFineText = languageManager[LANGUAGE.TEXT.TEXT_CST_STEP_FINE];
            StepCoarseText = languageManager[LANGUAGE.TEXT.TEXT_CST_STEP_COARSE];

            // The hint is the localized text for none, and the base SetLanguage is not called.
            Hint = languageManager[LANGUAGE.TEXT.TEXT_None];
        }

        #endregion
    }
}
