/*
 * Holds the loop step being edited along with the localized label texts its editor control shows.
 * It creates that control on demand, with itself as the binding source. SetLanguage fills the
 * label texts and the hint from the localization manager.
 */
using GARTATEC.Properties;
using BusinessObject.CustomProgram.Step.Type;
using System.Windows.Forms;
using BusinessObject.CustomProgram;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Loop
{
    class CustomProgramStepLoopControlViewModel : CustomProgramStepViewModel
    {
        private string _loopToStepText;
        private string _loopCountText;

        public CustomProgramStepLoop Step { get; private set; }

        private Control _view;

        public CustomProgramStepLoopControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepLoop step)
            : base(wrapper)
        {
            Step = step;
        }

        public string LoopToStepText
        {
            get { return _loopToStepText; }
            set { Set(ref _loopToStepText, value); }
        }

        public string LoopCountText
        {
            get { return _loopCountText; }
            set { Set(ref _loopCountText, value); }
        }

        /// <summary>
        /// The control is built on first access and cached, so every later read returns the same
        /// instance bound to this view model.
        /// </summary>
        public override Control View
        {
            get
            {
                if (_view == null)
                    _view = new CustomProgramStepLoopControl(this);

                return _view;
            }
        }

        public override void SetLanguage(LocalizationManager languageManager)
        {
            LoopToStepText = languageManager[(int)TextResources.LoopToStep];
            LoopCountText = languageManager[(int)TextResources.LoopCount];
            Hint = languageManager[(int)TextResources.LoopStepHint];
        }
    }
}
