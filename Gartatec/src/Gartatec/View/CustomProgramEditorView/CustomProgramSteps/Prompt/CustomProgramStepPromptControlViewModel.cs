using BusinessObject.TextFormatter;
using BusinessObject.CustomProgram.Step.Type;
using System.Windows.Forms;
using GARTATEC.View.CustomProgramEditorView;
using System;
using BusinessObject;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Prompt
{
    /// <summary>
    /// Custom program step prompt control view model for creating/editing a prompt
    /// step
    /// </summary>
    internal class CustomProgramStepPromptControlViewModel : CustomProgramStepViewModel
    {
        #region Members
        private string _line1Text;
        private string _line2Text;
        private string _line3Text;
        private string _charactersText;
        private string _allowedCharsText;
        private Control _view;
        #endregion // Members

        #region Properties
        /// <summary>
        /// Gets the wrapped step
        /// </summary>
        public CustomProgramStepPrompt Step { get; private set; }
        #endregion // Properties

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrapper">Step wrapper</param>
        /// <param name="step">Prompt step</param>
        public CustomProgramStepPromptControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepPrompt step)
            : base(wrapper)
        {
            // The control's bindings and limits read through Step, so it must be set before View
            // is accessed.
            this.Step = step;
        } // CustomProgramStepPromptControlViewModel

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the text for the first line title
        /// </summary>
        public string Line1Text
        {
            get { return this._line1Text; }
            set { this.Set(ref this._line1Text, value, "Line1Text"); }
        } // Line1Text

        /// <summary>
        /// Gets or sets the text for the second line title
        /// </summary>
        public string Line2Text
        {
            get { return this._line2Text; }
            set { this.Set(ref this._line2Text, value, "Line2Text"); }
        } // Line2Text

        /// <summary>
        /// Gets or sets the text for the third line title
        /// </summary>
        public string Line3Text
        {
            get { return this._line3Text; }
            set { this.Set(ref this._line3Text, value, "Line3Text"); }
        } // Line3Text

        /// <summary>
        /// Gets or sets the text for characters string
        /// </summary>
        public string CharactersText
        {
            get { return this._charactersText; }
            set { this.Set(ref this._charactersText, value, "CharactersText"); }
        } // CharactersText

        /// <summary>
        /// Gets or sets the text for allowed chars string
        /// </summary>
        public string AllowedCharsText
        {
            get { return this._allowedCharsText; }
            set { this.Set(ref this._allowedCharsText, value, "AllowedCharsText"); }
        } // AllowedCharsText

        /// <summary>
        /// Gets the total number of chars allowed
        /// </summary>
        public Int32 TotalMaxCharsAllowed
        {
            get
            {
                // This must match the rule the control uses for MaxCharsAllowed, or the initial
                // count label and the live "used/total" text will disagree.
                if (this.Step.CustomProgram.Owner.SupportedPipetteId == PipetteId.Mini96)
                {
                    return this.Step.MaxCharsTotal_MINI96;
                }
                return this.Step.MaxCharsTotal;
            }
        } // TotalMaxCharsAllowed

        #endregion Properties

        #region Methods

        /// <summary>
        /// Method to set the language strings
        /// </summary>
        /// <param name="languageManager">Reference to the language manager</param>
        public override void SetLanguage(LocalizationManager languageManager)
        {
            // Each title is the localized word for "line" followed by a fixed number.
            this.Line1Text = string.Format("{0} 1", languageManager[(int)TranslationId.Line]);
            this.Line2Text = string.Format("{0} 2", languageManager[(int)TranslationId.Line]);
            this.Line3Text = string.Format("{0} 3", languageManager[(int)TranslationId.Line]);
            this.CharactersText = languageManager[(int)TranslationId.Characters];
            // The character list is fixed text and is not translated. Only the tooltip prefix
            // comes from the language manager.
            this.AllowedCharsText = string.Format("{0}: {1}", languageManager[(int)TranslationId.Allowed_Chars_Toolip],
                                                                "[A-Z], [0-9], [ ], [_], [-], [µ]");
            // The hint is localized in the same way as the labels, so calling this again after a
            // language switch updates it too.
            this.Hint = languageManager[(int)TranslationId.PROMPT_HINT];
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
                // The control is built once on first access and reused. Its constructor reads
                // Step.CustomProgram.Owner, so those must be set before View is first read.
                if (this._view == null)
                {
                    this._view = new CustomProgramStepPromptControl(this);
                }
                return _view;
            }
        }

        #endregion
        #endregion // Methods
    } // CustomProgramStepPromptControlViewModel

} // GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Prompt
