/*
 * Holds one spacing step for the custom program editor and is the data source of the spacing
 * control it creates. Localized captions live in notifying properties that the control's labels
 * bind to, and SetLanguage fills them. Default-value links run commands from this class that copy
 * the clicked link's parameter into the step's Spacing.
 */
using BusinessObject.CustomProgram.Step.Type;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using GARTATEC.View.HelperClasses;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Spacing
{
    internal class CustomProgramStepSpacingControlViewModel : CustomProgramStepViewModel
    {
        public CustomProgramStepSpacingControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepSpacing step) : base(wrapper)
        {
            Step = step;
        }

        public CustomProgramStepSpacing Step { get; private set; }

        private string _distanceText;
        public string DistanceText { get { return _distanceText; } set { Set(ref _distanceText, value, nameof(DistanceText)); } }

        private string _defaultValuesText;
        public string DefaultValuesText { get { return _defaultValuesText; } set { Set(ref _defaultValuesText, value, nameof(DefaultValuesText)); } }

        /// <summary>
        /// Returns a new command on each call, all wired to the same handler, so each default link
        /// can hold its own instance.
        /// </summary>
        public Command GetDefaultValueCommand ()
        {
            Command wait = new Command();
            wait.Executed += OnDefaultValueCommandExecuted;
            return wait;
        }

        private void OnDefaultValueCommandExecuted(object sender, System.EventArgs e)
        {
            ICommandSource commandSource = sender as ICommandSource;
            if (commandSource == null)
            {
                return; 
            }
            // A parameter that is not a decimal, such as null or a boxed double, leaves this at
            // zero, so Spacing becomes 0; a decimal 10.0 sets Spacing to 10.0.
            decimal defaultValue = 0.0M;
            if (commandSource.CommandParameter is decimal)
            {
                defaultValue = (decimal)commandSource.CommandParameter;
            }
            Step.Spacing = defaultValue;
        }

        private Control _view;
        public override Control View
        {
            get
            {
                // Created once and reused, so the control's bindings are set up only a single time
                // per view model.
                if (_view == null)
                {
                    _view = new CustomProgramStepSpacingControl(this);
                }
                return _view;
            }
        }

        public override void SetLanguage(LocalizationManager languageManager)
        {
            DistanceText = languageManager[LanguageData.Distance];
            DefaultValuesText = languageManager[LanguageData.DefaultValuesText];
            Hint = languageManager[LanguageData.ModificationOfTipSpacingMayTakeMinutes];
        }
    }
}
