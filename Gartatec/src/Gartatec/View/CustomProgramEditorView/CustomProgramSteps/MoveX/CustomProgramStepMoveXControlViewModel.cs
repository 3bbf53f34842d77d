/*
 * Acts as the view model for a relative X move step. It holds the CustomProgramStepMoveX being
 * edited, the localized label texts that the control binds by name, and the commands behind the
 * control's buttons. SetLanguage fills the texts, and View creates and caches the control on first
 * access. The command handlers change Step.MoveX either by flipping its sign or by copying a
 * preset value from the clicked button's CommandParameter.
 */
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Type;
using DevComponents.DotNetBar;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveX
{
    public class CustomProgramStepMoveXControlViewModel : CustomProgramStepViewModel
    {
        #region Properties

        /// <summary>
        /// The step whose MoveX, limits and preset distances the control binds to; it is set once
        /// in the constructor.
        /// </summary>
        public CustomProgramStepMoveX Step { get; private set; }

        private string _positionXText;
        private string _positionXLessZeroText;
        private string _positionXGreaterZeroText;
        
        private string _defaultValuesText;
        private string _well24Text;
        private string _well96Text;
        private string _well384Text;
        private string _nestText;
        
        /// <summary>
        /// Each text setter goes through the base Set with the property name as a string, and that
        /// name must match the binding name used in the control.
        /// </summary>
        public string PositionXText
        {
            get { return _positionXText; }
            set { Set(ref _positionXText, value, "PositionXText"); }
        }

        public string PositionXLessZeroText
        {
            get { return _positionXLessZeroText; }
            set { Set(ref _positionXLessZeroText, value, "PositionXLessZeroText"); }
        }

        public string PositionXGreaterZeroText
        {
            get { return _positionXGreaterZeroText; }
            set { Set(ref _positionXGreaterZeroText, value, "PositionXGreaterZeroText"); }
        }

        public string DefaultValuesText
        {
            get { return _defaultValuesText; }
            set { Set(ref _defaultValuesText, value, "DefaultValuesText"); }
        }

        public string Well24Text
        {
            get { return _well24Text; }
            set { Set(ref _well24Text, value, "Well24Text"); }
        }

        public string Well96Text
        {
            get { return _well96Text; }
            set { Set(ref _well96Text, value, "Well96Text"); }
        }

        public string Well384Text
        {
            get { return _well384Text; }
            set { Set(ref _well384Text, value, "Well384Text"); }
        }

        public string NestText
        {
            get { return _nestText; }
            set { Set(ref _nestText, value, "NestText"); }
        }

        private Command _positiveNegativeCommand;
        /// <summary>
        /// Created on first access and reused afterwards, so the Executed handler is attached only
        /// once however often the property is read.
        /// </summary>
        public Command PositiveNegativeCommand
        {
            get
            {
                if (_positiveNegativeCommand == null)
                {
                    _positiveNegativeCommand = new Command
                    {
                        Text = "±"
                    };
                    _positiveNegativeCommand.Executed += OnPositiveNegativeCommandExecuted;
                }
                return _positiveNegativeCommand;
            }
        }
        
        private System.Windows.Forms.Control _view;

        #endregion

        #region Constructors

        public CustomProgramStepMoveXControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepMoveX step)
            : base(wrapper)
        {
            Step = step;
        }

        #endregion

        #region Overrides

        public override System.Windows.Forms.Control View
        {
            // The control is built on first access and then cached. Its constructor reads this
            // view model, so Step must already be set by then.
            get { return _view ?? (_view = new CustomProgramStepMoveXControl(this)); }
        }

        public override void SetLanguage(LocalizationManager languageManager)
        {
            PositionXText = languageManager[LANGUAGE.TEXT.TEXT_TravelDistance]; // travel distance
            PositionXLessZeroText = languageManager[LANGUAGE.TEXT.TEXT_Distance0MoveToTheLeft]; // distance < 0: move to the left
            PositionXGreaterZeroText = languageManager[LANGUAGE.TEXT.TEXT_Distance0MoveToTheRight]; // distance > 0: move to the right
            DefaultValuesText = languageManager[LANGUAGE.TEXT.TEXT_DefaultValues]; // default values
            // The well plate text is a format pattern with the plate size inserted as argument 0,
            // giving one label each for 24, 96 and 384 wells.
            Well24Text = string.Format(languageManager[LANGUAGE.TEXT.TEXT_0WellPlate], 24); // well plate format
            Well96Text = string.Format(languageManager[LANGUAGE.TEXT.TEXT_0WellPlate], 96); // well plate format
            Well384Text = string.Format(languageManager[LANGUAGE.TEXT.TEXT_0WellPlate], 384); // well plate format
            NestText = languageManager[LANGUAGE.TEXT.TEXT_NestAToNestB]; // nest A to nest B
            Hint = languageManager[LANGUAGE.TEXT.TEXT_TravelsTheSetDistanceInXdirectionRelativeToTheCurrentPosition];
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Event handler called when the sign command has been executed
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">empty event args</param>
        private void OnPositiveNegativeCommandExecuted(object sender, System.EventArgs e)
        {
            // Flips the sign of the distance, so 9.0 becomes -9.0 and -9.0 becomes 9.0; zero stays
            // zero.
            Step.MoveX = -Step.MoveX;
        }

        /// <summary>
        /// Command to set a specific value as default
        /// </summary>
        /// <returns></returns>
        public Command GetDefaultValueCommand()
        {
            // Returns a new command on every call, so each preset button has its own, yet all of
            // them run the same handler.
            Command appCommand = new Command();
            appCommand.Executed += OnDefaultValueCommandExecuted;
            return appCommand;
        }

        /// <summary>
        /// Event handler called when a default value command has been executed
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">empty event args</param>
        private void OnDefaultValueCommandExecuted(object sender, System.EventArgs e)
        {
            // The preset comes from the sender's CommandParameter; a sender that is not an
            // ICommandSource leaves MoveX unchanged.
            ICommandSource commandSource = sender as ICommandSource;
            if (commandSource == null)
            {
                return;
            }

            // Any parameter that is not a boxed decimal, such as null or a string, falls back to 0
            // and sets MoveX to zero. A parameter of 4.5m sets MoveX to 4.5.
            decimal value = 0.0m;
            if (commandSource.CommandParameter is decimal)
            {
                value = (decimal)commandSource.CommandParameter;
            }

            Step.MoveX = value;
        }

        #endregion

    }
}
