using System.Windows.Forms;
using BusinessObject.CustomProgram.Step.Type;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Dispense
{
    /// <summary>
    /// Holds the localized labels and the dispense step shown by the dispense panel. The panel
    /// binds to these property names as strings, so renaming one breaks the binding without a
    /// compile error. An aspirate step has the same values (volume, speed, tracking) and is edited
    /// on the same panel.
    /// </summary>
    internal class CustomProgramStepDispenseControlViewModel : CustomProgramStepViewModel
    {
        private string _volumeText;
        public string VolumeText
        {
            get { return _volumeText; }
            set { Set(ref _volumeText, value); }
        }

        private string _speedText;
        public string SpeedText
        {
            get { return _speedText; }
            set { Set(ref _speedText, value); }
        }

        private string _stepFineText;
        public string StepFineText
        {
            get { return _stepFineText; }
            set { Set(ref _stepFineText, value); }
        }

        private string _stepCoarseText;
        public string StepCoarseText
        {
            get { return _stepCoarseText; }
            set { Set(ref _stepCoarseText, value); }
        }

        public CustomProgramStepLiquidHandling Step { get; private set; }

        public CustomProgramStepDispenseControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepLiquidHandling step)
            : base(wrapper)
        {
            Step = step;
        }

        private Control _view;
        public override Control View
        {
            get
            {
                if (_view == null)
                {
                    // Created on first access and kept, so each view model owns a single panel and
                    // its bindings are registered once.
                    _view = new CustomProgramStepDispenseControl(this);
                }
                return _view;
            }
        }

        public override void SetLanguage(LocalizationManager languageManager)
        {
            // The unit is appended to the translated word. For example, "Volume" becomes "Volume
            // (µl)".
            VolumeText = string.Format("{0} (µl)", languageManager[LanguageKeys.VolumeUl]);
            SpeedText = languageManager[LanguageKeys.Speed];
            StepFineText = languageManager[LanguageKeys.StepFine];
            StepCoarseText = languageManager[LanguageKeys.StepCoarse];

            // Unlike the empty step, this override does not call the base class, so only the texts
            // set here are updated.
            Hint = Step is CustomProgramStepAspirate
                ? languageManager[LANGUAGE.TEXT.TEXT_AspiratesTheSelectedVolume]
                : languageManager[LanguageKeys.DispenseStepHint];
        }
    }
}
