/*
 * Holds a mix step and the localized captions for its volume, speed, cycles, fine and coarse
 * fields, and lazily creates the mix editor control bound to itself. The captions and the hint
 * come from SetLanguage, which reads each one from the localization manager by its text resource
 * index.
 */
using GARTATEC.Properties;
using BusinessObject.CustomProgram.Step.Type;
using System.Windows.Forms;
using BusinessObject.CustomProgram;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Mix
{
    class CustomProgramStepMixControlViewModel : CustomProgramStepViewModel
    {
        private string _volumeText;
        private string _speedText;
        private string _cyclesText;

        private string _stepFineText;
        private string _stepCoarseText;

        public CustomProgramStepMix Step { get; private set; }

        private Control _view;

        public CustomProgramStepMixControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepMix step)
            : base(wrapper)
        {
            Step = step;
        }

        public string VolumeText
        {
            get { return _volumeText; }
            set { Set(ref _volumeText, value); }
        }

        public string SpeedText
        {
            get { return _speedText; }
            set { Set(ref _speedText, value); }
        }

        public string CyclesText
        {
            get { return _cyclesText; }
            set { Set(ref _cyclesText, value); }
        }

        public string StepFineText
        {
            get { return _stepFineText; }
            set { Set(ref _stepFineText, value); }
        }

        public string StepCoarseText
        {
            get { return _stepCoarseText; }
            set { Set(ref _stepCoarseText, value); }
        }

        /// <summary>
        /// Created only when first requested, then reused for every later access.
        /// </summary>
        public override Control View
        {
            get
            {
                if (_view == null)
                    _view = new CustomProgramStepMixControl(this);

                return _view;
            }
        }

        /// <summary>
        /// Each call reassigns all five captions and the hint from the given manager.
        /// </summary>
        public override void SetLanguage(LocalizationManager languageManager)
        {
            // Only the volume caption gets a unit, because the format string wraps the localized
            // word, so a text of Volume becomes Volume (µl).
            VolumeText = string.Format("{0} (µl)", languageManager[(int)TextResources.Volume]);
            SpeedText = languageManager[(int)TextResources.Speed];
            CyclesText = languageManager[(int)TextResources.Cycles];
            StepFineText = languageManager[(int)TextResources.Fine];
            StepCoarseText = languageManager[(int)TextResources.Coarse];
            Hint = languageManager[(int)TextResources.MixStepHint];
        }
    }
}
