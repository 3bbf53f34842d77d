/*
 * View model for the tip-eject step. It keeps the step object and sets a localized hint. Its view
 * is a plain, empty Control created once on first access.
 */
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipEject
{
    internal class CustomProgramStepTipEjectControlViewModel : CustomProgramStepViewModel
    {
        public BusinessObject.CustomProgram.Step.Type.CustomProgramStepTipEject Step { get; private set; }

        public CustomProgramStepTipEjectControlViewModel(CustomProgramStepWrapper wrapper, BusinessObject.CustomProgram.Step.Type.CustomProgramStepTipEject step) : base(wrapper)
        {
            Step = step;
        }

        private Control _view;
        /// <summary>
        /// A bare Control is created on first access and reused, so this step shows no input
        /// fields.
        /// </summary>
        public override Control View => _view ?? (_view = new Control());

        public override void SetLanguage(LocalizationManager languageManager)
        {
            base.SetLanguage(languageManager);
            // Set after the base call, so this hint is the one that remains even if the base also
            // assigns Hint.
            Hint = languageManager[LANGUAGE.TEXT.TEXT_Hint_TipEject];
        }
    }
}
