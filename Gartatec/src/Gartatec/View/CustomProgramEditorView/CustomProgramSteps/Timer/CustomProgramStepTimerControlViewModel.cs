/*
 * View model for the timer step. It holds the step object and two localized captions, raised
 * through Set so bound labels refresh. It builds its editor control once, on first request.
 */
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Timer
{
    internal class CustomProgramStepTimerControlViewModel : CustomProgramStepViewModel
    {
        public BusinessObject.CustomProgram.Step.Type.CustomProgramStepTimer Step { get; private set; }

        public CustomProgramStepTimerControlViewModel(CustomProgramStepWrapper wrapper, BusinessObject.CustomProgram.Step.Type.CustomProgramStepTimer step) : base(wrapper)
        {
            Step = step;
        }

        private string _delayText;
        public string DelayText
        {
            get { return _delayText; }
            set { Set(ref _delayText, value, "DelayText"); }
        }

        private string _infoText;
        public string InfoText
        {
            get { return _infoText; }
            set { Set(ref _infoText, value, "InfoText"); }
        }

        private Control _view;
        /// <summary>
        /// The control is created on first access with this instance as its data context, and every
        /// later call returns that same control.
        /// </summary>
        public override Control View => _view ?? (_view = new CustomProgramStepTimerControl(this));

        public override void SetLanguage(LocalizationManager languageManager)
        {
            // This localization indexer call passes the text id cast to int.
            DelayText = languageManager[(int)LANGUAGE.TEXT.TEXT_DelayTime];
            InfoText = languageManager[(int)LANGUAGE.TEXT.TEXT_Note_TimerWaitForStart];
            Hint = languageManager[(int)LANGUAGE.TEXT.TEXT_Hint_Timer];
        }
    }
}
