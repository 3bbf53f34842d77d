/*
 * Holds an empty program step and supplies its localized hint; its view is a blank Control,
 * created on first access and reused afterwards.
 */
using System.Windows.Forms;
using BusinessObject.CustomProgram.Step.Type;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Empty
{
    internal class CustomProgramStepEmptyControlViewModel : CustomProgramStepViewModel
    {
        public CustomProgramStepEmpty Step { get; private set; }

        public CustomProgramStepEmptyControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepEmpty step)
            : base(wrapper)
        {
            Step = step;
        }

        /// <summary>
        /// The base strings are set first, then the hint is added for this step.
        /// </summary>
        public override void SetLanguage(LocalizationManager languageManager)
        {
            base.SetLanguage(languageManager);

            Hint = languageManager[LanguageKeys.EmptyStepHint];
        }

        private Control _view;
        public override Control View
        {
            get
            {
                // Lazily creates the blank view once and returns the same instance on every later
                // read.
                return _view ?? (_view = new Control());
            }
        }
    }
}
