using BusinessObject.CustomProgram.Step.Type;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Purge
{
    /// <summary>
    /// Custom program step purge control view model for creating/editing a purge
    /// step
    /// </summary>
    internal class CustomProgramStepPurgeControlViewModel : CustomProgramStepViewModel
    {
        #region Members
        private string _speedText;
        private Control _view;
        #endregion // Members

        #region Properties
        /// <summary>
        /// Gets the wrapped step
        /// </summary>
        public CustomProgramStepPurge Step { get; private set; }
        #endregion // Properties

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public CustomProgramStepPurgeControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepPurge step)
            : base(wrapper)
        {
            // Step is set only here, and the control's bindings read Step.Speed, Step.MinSpeed and
            // Step.MaxSpeed through it.
            this.Step = step;
        } // CustomProgramStepPurgeControlViewModel

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the text for the speed
        /// </summary>
        public string SpeedText
        {
            get { return this._speedText; }
            set { this.Set(ref this._speedText, value, "SpeedText"); }
        } // SpeedText

        #endregion Properties

        #region Methods

        /// <summary>
        /// Method to set the language strings
        /// </summary>
        /// <param name="languageManager">Reference to the language manager</param>
        public override void SetLanguage(LocalizationManager languageManager)
        {
            // The label text and the hint are both read from the current language, so calling this
            // again after a language switch refreshes the label through its binding.
            this.SpeedText = languageManager[(int)TranslationId.Speed];
            this.Hint = languageManager[(int)TranslationId.PURGE_HINT];
        }// SetLanguage

        #region IViewModel Members

        /// <summary>
        /// Gets the actual visible User Control of the step. Override this
        /// property and instantiate the usercontrol when this property is called
        /// for the first time.
        /// </summary>
        public override Control View
        {
            get
            {
                // The control is created once, on first access, and then reused. It binds to this
                // view model, so the same instance is returned for the lifetime of the view model.
                if (this._view == null)
                {
                    this._view = new CustomProgramStepPurgeControl(this);
                }
                return _view;
            }
        }

        #endregion

        #endregion // Methods
    } // CustomProgramStepPurgeControlViewModel

} // GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Purge
