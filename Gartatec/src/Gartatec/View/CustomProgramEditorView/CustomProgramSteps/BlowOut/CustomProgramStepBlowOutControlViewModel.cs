/*
 * Editor entry for a blow-out step: it keeps the step, localizes its hint after the base language
 * settings, and shows a blank placeholder control in place of an editor.
 */
using BusinessObject.CustomProgram.Step.Type;

using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.BlowOut
{
    internal class CustomProgramStepBlowOutControlViewModel : CustomProgramStepViewModel
    {
        public CustomProgramStepBlowOut Step { get; private set; }

        #region Constructor

        public CustomProgramStepBlowOutControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepBlowOut step) : base(wrapper)
        {
            Step = step;
        }

        #endregion

        #region Methods

        public override void SetLanguage(LocalizationManager languageManager)
        {
            base.SetLanguage(languageManager);

            Hint = languageManager[LANGUAGE.TEXT.TEXT_VALVE_BLOWOUT];
        }

        #endregion

        #region [Property] View

        private Control _view;
        /// <summary>
        /// Created lazily and cached, so every read returns the same empty control with no child
        /// controls.
        /// </summary>
        public override Control View => _view ?? (_view = new Control());

        #endregion
    }
}
