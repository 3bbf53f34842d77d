/*
 * Edits a prompt step's three text lines and shows a running character count against a total
 * limit. The constructor binds each textbox two-way to Step.Line1, Step.Line2 and Step.Line3 on
 * the view model, and binds the labels to localized strings. It then picks the per-line and total
 * limits once, based on whether the owning program's pipette is Mini96. When a textbox gains
 * focus, its handler sizes that line's limit from the other two lines and then refreshes the
 * counter. Every text change rewrites the counter, and Dispose strips bindings from the whole
 * control tree before releasing components.
 */
using BusinessObject;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Type;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARTATEC.View.HelperClasses;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Prompt
{
    /// <summary>
    /// Custom program step prompt control for creating/editing a prompt step
    /// </summary>
    internal class CustomProgramStepPromptControl : UserControl
    {
        #region Members
        private LabelX lblLine3;
        private LabelX lblLine1;
        private IContainer components;
        private LabelX lblCharacters;
        private HelperClasses.TextboxEx txtLine1;
        private HelperClasses.TextboxEx txtLine2;
        private HelperClasses.TextboxEx txtLine3;
        private LabelX lblLine2;
        private LabelX lblCharCount;
        #endregion // Members

        #region Properties
        /// <summary>
        /// Gets the view model for the step that this control is visualizing
        /// </summary>
        private CustomProgramStepPromptControlViewModel ViewModel { get; set; }

        /// <summary>
        /// Gets the number of chars allowed per line
        /// </summary>
        private Int32 MaxCharsAllowedPerLine { get; }

        /// <summary>
        /// Gets the total number of chars allowed
        /// </summary>
        private Int32 MaxCharsAllowed { get; }
        #endregion // Properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CustomProgramStepPromptControl(CustomProgramStepPromptControlViewModel dataContext)
        {
            this.InitializeComponent();

            // Stored before the limit calculation at the end of the constructor, which reads the
            // step through ViewModel.
            this.ViewModel = dataContext;

            // Setup data bindings
            this.lblLine1.DataBindings.Add("Text", dataContext, "Line1Text");
            this.lblLine2.DataBindings.Add("Text", dataContext, "Line2Text");
            this.lblLine3.DataBindings.Add("Text", dataContext, "Line3Text");
            this.lblCharacters.DataBindings.Add("Text", dataContext, "CharactersText");

            // OnPropertyChanged writes each keystroke into Step.Line1 immediately instead of
            // waiting for validation, so the step always matches what is typed.
            this.txtLine1.DataBindings.Add(new Binding("Text", dataContext, "Step.Line1", true, DataSourceUpdateMode.OnPropertyChanged));
            this.txtLine1.AllowedChars = BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            // AllowedCharsText stays empty until SetLanguage runs on the view model, so the
            // balloon tip has no text before then.
            this.txtLine1.DataBindings.Add(new Binding("BalloonTipText", dataContext, "AllowedCharsText"));
            // TextChanged only refreshes the counter, while GotFocus sets this line's limits, so
            // the limits reflect the other lines as they were when focus arrived.
            this.txtLine1.TextChanged += this.OnTextChanged;
            this.txtLine1.GotFocus += this.txtLine1_GotFocus;

            this.txtLine2.DataBindings.Add(new Binding("Text", dataContext, "Step.Line2", true, DataSourceUpdateMode.OnPropertyChanged));
            this.txtLine2.AllowedChars = BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtLine2.DataBindings.Add(new Binding("BalloonTipText", dataContext, "AllowedCharsText"));
            this.txtLine2.TextChanged += this.OnTextChanged;
            this.txtLine2.GotFocus += this.txtLine2_GotFocus;

            this.txtLine3.DataBindings.Add(new Binding("Text", dataContext, "Step.Line3", true, DataSourceUpdateMode.OnPropertyChanged));
            this.txtLine3.AllowedChars = BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtLine3.DataBindings.Add(new Binding("BalloonTipText", dataContext, "AllowedCharsText"));
            this.txtLine3.TextChanged += this.OnTextChanged;
            this.txtLine3.GotFocus += this.txtLine3_GotFocus;

            // This binding first shows only the total; OnTextChanged later overwrites the label
            // with "used/total".
            this.lblCharCount.DataBindings.Add("Text", dataContext, "TotalMaxCharsAllowed");

            // Both limits are read once here, so a later change to the owner's pipette is not
            // picked up by this control.
            this.MaxCharsAllowedPerLine = this.ViewModel.Step.CustomProgram.Owner.SupportedPipetteId == PipetteId.Mini96 ? this.ViewModel.Step.MaxCharsPerLine_MINI96 : this.ViewModel.Step.MaxCharsPerLine;
            this.MaxCharsAllowed = this.ViewModel.Step.CustomProgram.Owner.SupportedPipetteId == PipetteId.Mini96 ? this.ViewModel.Step.MaxCharsTotal_MINI96 : this.ViewModel.Step.MaxCharsTotal;

        } // CustomProgramStepPromptControl

        #endregion // Constructors
        #region Methods
        private void OnTextChanged(object sender, EventArgs e)
        {
            // The count covers all three boxes, e.g. lengths 5, 0 and 7 with a total of 30 show
            // "12/30".
            Int32 totalCharsUsed = this.txtLine1.TextLength + this.txtLine2.TextLength + this.txtLine3.TextLength;
            this.lblCharCount.Text = string.Format("{0}/{1}", totalCharsUsed, this.MaxCharsAllowed);
        }
        /// <summary>
        /// Method to handle when the first line gets focus, update the max number of chars
        /// that can be entered
        /// </summary>
        private void txtLine1_GotFocus(object sender, EventArgs e)
        {
            // Room for this line is the total minus the other two lines, capped at the per-line
            // limit. For example, with a total of 30 and 15 per line, other lines of 10 and 12
            // leave 8; with both empty, 30 is capped to 15.
            Int32 charsRemaining = this.MaxCharsAllowed - this.txtLine2.TextLength - this.txtLine3.TextLength;
            if (charsRemaining > this.MaxCharsAllowedPerLine)
            {
                charsRemaining = this.MaxCharsAllowedPerLine;
            }
            // Read-only only when there is no room and the box is empty, so a box that already
            // holds text stays editable and can be shortened.
            this.txtLine1.ReadOnly = charsRemaining <= 0 && this.txtLine1.TextLength == 0;
            // Math.Max keeps MaxLength at least the current length, so existing text is never over
            // the limit, and a negative remainder never reaches MaxLength.
            this.txtLine1.MaxLength = Math.Max(charsRemaining, this.txtLine1.TextLength);
            // Refreshes the counter on focus, so it shows "used/total" even before any edit.
            this.OnTextChanged(this, new EventArgs());
        }
        /// <summary>
        /// Method to handle when the second line gets focus, update the max number of chars
        /// that can be entered
        /// </summary>
        private void txtLine2_GotFocus(object sender, EventArgs e)
        {
            Int32 charsRemaining = this.MaxCharsAllowed - this.txtLine1.TextLength - this.txtLine3.TextLength;
            if (charsRemaining > this.MaxCharsAllowedPerLine)
            {
                charsRemaining = this.MaxCharsAllowedPerLine;
            }
            this.txtLine2.ReadOnly = charsRemaining <= 0 && this.txtLine2.TextLength == 0;
            this.txtLine2.MaxLength = Math.Max(charsRemaining, this.txtLine2.TextLength);
            this.OnTextChanged(this, new EventArgs());
        }
        /// <summary>
        /// Method to handle when the third line gets focus, update the max number of chars
        /// that can be entered
        /// </summary>
        private void txtLine3_GotFocus(object sender, EventArgs e)
        {
            Int32 charsRemaining = this.MaxCharsAllowed - this.txtLine1.TextLength - this.txtLine2.TextLength;
            if (charsRemaining > this.MaxCharsAllowedPerLine)
            {
                charsRemaining = this.MaxCharsAllowedPerLine;
            }
            this.txtLine3.ReadOnly = charsRemaining <= 0 && this.txtLine3.TextLength == 0;
            this.txtLine3.MaxLength = Math.Max(charsRemaining, this.txtLine3.TextLength);
            this.OnTextChanged(this, new EventArgs());
        }
        /// <summary>
        /// Method to clear all databindings
        /// </summary>
        /// <param name="control">Control to clear databindings from</param>
        private void ClearDatabindings(Control control)
        {
            control.DataBindings.Clear();
            // Recurses into every nested control, so bindings are removed at any depth.
            foreach (Control c in control.Controls)
            {
                this.ClearDatabindings(c);
            }
        }
        #endregion // Methods

        #region Event Delegates
        #endregion // Event Delegates


        protected override void Dispose(bool disposing)
        {
            // Runs on every Dispose call, including disposing == false, so the view model is
            // detached from all controls before components and the base are disposed.
            this.ClearDatabindings(this);

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);

        } // Dispose


        /// <summary>
        /// The designer's MaxLength of 15 on each textbox applies only until that box first gains
        /// focus, when its GotFocus handler replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomProgramStepPromptControl));
            this.lblLine3 = new DevComponents.DotNetBar.LabelX();
            this.lblLine1 = new DevComponents.DotNetBar.LabelX();
            this.txtLine1 = new GARTATEC.View.HelperClasses.TextboxEx();
            this.txtLine2 = new GARTATEC.View.HelperClasses.TextboxEx();
            this.txtLine3 = new GARTATEC.View.HelperClasses.TextboxEx();
            this.lblLine2 = new DevComponents.DotNetBar.LabelX();
            this.lblCharacters = new DevComponents.DotNetBar.LabelX();
            this.lblCharCount = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // lblLine3
            // 
            this.lblLine3.AutoSize = true;
            // 
            // 
            // 
            this.lblLine3.BackgroundStyle.Class = "";
            this.lblLine3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLine3.Location = new System.Drawing.Point(3, 58);
            this.lblLine3.Name = "lblLine3";
            this.lblLine3.Size = new System.Drawing.Size(35, 16);
            this.lblLine3.TabIndex = 5;
            this.lblLine3.Text = "Line 3";
            // 
            // lblLine1
            // 
            this.lblLine1.AutoSize = true;
            // 
            // 
            // 
            this.lblLine1.BackgroundStyle.Class = "";
            this.lblLine1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLine1.Location = new System.Drawing.Point(3, 4);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(35, 16);
            this.lblLine1.TabIndex = 0;
            this.lblLine1.Text = "Line 1";
            // 
            // txtLine1
            // 
            // 
            // 
            // 
            this.txtLine1.AllowedChars = global::BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtLine1.AlwaysUpper = true;
            this.txtLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLine1.BalloonTipText = null;
            this.txtLine1.Border.Class = "TextBoxBorder";
            this.txtLine1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLine1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLine1.Location = new System.Drawing.Point(62, 3);
            this.txtLine1.MaxLength = 15;
            this.txtLine1.Name = "txtLine1";
            this.txtLine1.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtLine1.Size = new System.Drawing.Size(140, 21);
            this.txtLine1.TabIndex = 1;
            // 
            // txtLine2
            // 
            // 
            // 
            // 
            this.txtLine2.AllowedChars = global::BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtLine2.AlwaysUpper = true;
            this.txtLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLine2.BalloonTipText = null;
            this.txtLine2.Border.Class = "TextBoxBorder";
            this.txtLine2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLine2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLine2.Location = new System.Drawing.Point(62, 30);
            this.txtLine2.MaxLength = 15;
            this.txtLine2.Name = "txtLine2";
            this.txtLine2.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtLine2.Size = new System.Drawing.Size(140, 21);
            this.txtLine2.TabIndex = 3;
            // 
            // txtLine3
            // 
            // 
            // 
            // 
            this.txtLine3.AllowedChars = global::BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtLine3.AlwaysUpper = true;
            this.txtLine3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLine3.BalloonTipText = null;
            this.txtLine3.Border.Class = "TextBoxBorder";
            this.txtLine3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLine3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLine3.Location = new System.Drawing.Point(62, 57);
            this.txtLine3.MaxLength = 15;
            this.txtLine3.Name = "txtLine3";
            this.txtLine3.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtLine3.Size = new System.Drawing.Size(140, 21);
            this.txtLine3.TabIndex = 4;
            // 
            // lblLine2
            // 
            this.lblLine2.AutoSize = true;
            // 
            // 
            // 
            this.lblLine2.BackgroundStyle.Class = "";
            this.lblLine2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLine2.Location = new System.Drawing.Point(3, 31);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Size = new System.Drawing.Size(35, 16);
            this.lblLine2.TabIndex = 2;
            this.lblLine2.Text = "Line 2";
            // 
            // lblCharacters
            // 
            this.lblCharacters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCharacters.AutoSize = true;
            // 
            // 
            // 
            this.lblCharacters.BackgroundStyle.Class = "";
            this.lblCharacters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCharacters.Location = new System.Drawing.Point(25, 84);
            this.lblCharacters.Name = "lblCharacters";
            this.lblCharacters.Size = new System.Drawing.Size(61, 16);
            this.lblCharacters.TabIndex = 7;
            this.lblCharacters.Text = "Characters";
            // 
            // lblCharCount
            // 
            this.lblCharCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblCharCount.BackgroundStyle.Class = "";
            this.lblCharCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCharCount.Location = new System.Drawing.Point(152, 84);
            this.lblCharCount.Name = "lblCharCount";
            this.lblCharCount.Size = new System.Drawing.Size(50, 16);
            this.lblCharCount.TabIndex = 6;
            this.lblCharCount.Text = "0/30";
            this.lblCharCount.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // CustomProgramStepPromptControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblCharCount);
            this.Controls.Add(this.txtLine1);
            this.Controls.Add(this.lblLine3);
            this.Controls.Add(this.txtLine2);
            this.Controls.Add(this.txtLine3);
            this.Controls.Add(this.lblCharacters);
            this.Controls.Add(this.lblLine1);
            this.Controls.Add(this.lblLine2);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CustomProgramStepPromptControl";
            this.Size = new System.Drawing.Size(205, 168);
            this.ResumeLayout(false);
            this.PerformLayout();

        } // InitializeComponent
    } // CustomProgramStepPromptControl

} // GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Prompt
