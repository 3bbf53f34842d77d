/*
 * Supplies the localized label texts and hint for a mix step's editor control, and builds that
 * control on demand. SetLanguage is the only place the five label strings and the inherited Hint
 * are filled, so they stay null until it runs. Each text setter passes through the inherited Set
 * helper with its own property name.
 */
using BusinessObject;
using BusinessObject.CustomProgram.Step.Type;
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Mix
{
    class CustomProgramStepMixNBOControlViewModel : CustomProgramStepViewModel
    {
        private string _volumeText;
        private string _speedText;
        private string _cyclesText;
        private string _stepFineText;
        private string _stepCoarseText;
        /// <summary>
        /// Cached editor control. It is built on the first read of View and then reused for the
        /// life of this view model.
        /// </summary>
        private Control _view;

        public CustomProgramStepMixNBO Step { get; private set; }

        public CustomProgramStepMixNBOControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepMixNBO step)
            : base(wrapper)
        {
            // Kept for the control and callers. No member in this class reads it.
            Step = step;
        }

        public string VolumeText
        {
            get { return _volumeText; }
            set { Set(ref _volumeText, value, "VolumeText"); }
        }

        public string SpeedText
        {
            get { return _speedText; }
            set { Set(ref _speedText, value, "SpeedText"); }
        }

        public string CyclesText
        {
            get { return _cyclesText; }
            set { Set(ref _cyclesText, value, "CyclesText"); }
        }

        public string StepFineText
        {
            get { return _stepFineText; }
            set { Set(ref _stepFineText, value, "StepFineText"); }
        }
        public string StepCoarseText
        {
            get { return _stepCoarseText; }
            set { Set(ref _stepCoarseText, value, "StepCoarseText"); }
        }

        /// <summary>
        /// UIView
        /// </summary>
        public override Control View
        {
            get
            {
                // Lazy creation hands this view model to the control's constructor. Every read of
                // View therefore returns one and the same control instance.
                if (_view == null)
                {
                    _view = new CustomProgramStepMixNBOControl(this);
                }
                return _view;
            }
        }

        public override void SetLanguage(LocalizationManager languageManager)
        {
            // The localized word gets a fixed microlitre unit suffix. For example, a localized
            // "Volume" becomes "Volume (µl)".
            VolumeText = String.Format("{0} (µl)", languageManager[LANGUAGE.TEXT.TEXT_Volume]);
            SpeedText = languageManager[LANGUAGE.TEXT.TEXT_Speed];
            CyclesText = languageManager[LANGUAGE.TEXT.TEXT_Cycles];
            StepFineText = languageManager[LANGUAGE.TEXT.TEXT_Fine];
            StepCoarseText = languageManager[LANGUAGE.TEXT.TEXT_Coarse];
            // Hint is an inherited member, set here alongside the labels so that one language
            // switch updates all texts of the step.
            Hint = languageManager[LANGUAGE.TEXT.TEXT_MixesWithTheSelectedVolumeWithoutBlowoutStepFinishesWithTheSameVolumeInTipAsWhenItStarted];
        }

    }
}
