/*
 * View model for a tip-change step. It keeps the typed tip-change step next to the wrapper and
 * sets its hint to a localized prompt telling the user to change the tips. It offers a plain,
 * empty control as its view.
 */
using System.Windows.Forms;
using BusinessObject.CustomProgram.Step.Type;
using LANGUAGE;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipChange
{
    internal class CustomProgramStepTipChangeControlViewModel : CustomProgramStepViewModel
    {
        #region Private Members

        private Control _view;

        #endregion Private Members

        #region Public Properties

        public CustomProgramStepTipChange Step { get; }

        #endregion Public Properties

        #region Constructor

        public CustomProgramStepTipChangeControlViewModel(
            CustomProgramStepWrapper wrapper,
            CustomProgramStepTipChange step) : base(wrapper)
        {
            Step = step;
        }

        public override void SetLanguage(LocalizationManager languageManager)
        {
            base.SetLanguage(languageManager);

            Hint = languageManager[TEXT.TEXT_PromptsTheUserToChangeTheTips];
        }

        #endregion Constructor
        
        /// <summary>
        /// Created on first access and reused afterwards, so the base Dispose releases this same
        /// instance.
        /// </summary>
        public override Control View => _view ?? (_view = new Control());
    }
}
