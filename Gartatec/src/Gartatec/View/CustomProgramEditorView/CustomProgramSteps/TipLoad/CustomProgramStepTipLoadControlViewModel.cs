/*
 * View model for the tip-load step. It stores the step, sets its localized hint after the base
 * language setup, and lazily returns a single empty Control as its editor.
 */
using System;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipLoad
{
    internal class CustomProgramStepTipLoadControlViewModel : CustomProgramStepViewModel
    {
        public BusinessObject.CustomProgram.Step.Type.CustomProgramStepTipLoad Step { get; private set; }

        public CustomProgramStepTipLoadControlViewModel(CustomProgramStepWrapper wrapper, BusinessObject.CustomProgram.Step.Type.CustomProgramStepTipLoad step) : base(wrapper)
        {
            Step = step;
        }

        public override void SetLanguage(LocalizationManager languageManager)
        {
            base.SetLanguage(languageManager);
            // Assigned after base.SetLanguage, so this tip-load hint takes effect over any Hint
            // the base sets.
            Hint = languageManager[LANGUAGE.TEXT.TEXT_Hint_TipLoad];
        }

        private Control _view;
        /// <summary>
        /// Created once on first access. The empty Control gives this step no editable fields.
        /// </summary>
        public override Control View => _view ?? (_view = new Control());
    }
}
