/*
 * Edits a purge step's speed with an integer spinner. The constructor binds the label to the
 * localized SpeedText and the spinner's value two-way to Step.Speed, which is written on each
 * change. The spinner's lower and upper bounds come one-way from Step.MinSpeed and Step.MaxSpeed.
 * The designer's 1 to 10 range and value of 1 apply only until these bindings supply the step's
 * values.
 */
using BusinessObject.CustomProgram.Step.Type;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARTATEC.View.HelperClasses;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Purge
{
    /// <summary>
    /// Custom program step purge control for creating/editing a purge step
    /// </summary>
    internal class CustomProgramStepPurgeControl : UserControl
    {
        #region Members
        private IContainer components;
        private LabelX lblSpeed;
        private DevComponents.Editors.IntegerInput iiSpeed;
        #endregion // Members

        #region Properties

        #endregion // Properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataContext">Step view model</param>
        public CustomProgramStepPurgeControl(CustomProgramStepPurgeControlViewModel dataContext)
        {
            this.InitializeComponent();

            // Setup data bindings
            this.lblSpeed.DataBindings.Add("Text", dataContext, "SpeedText");
            // OnPropertyChanged pushes each spinner change into Step.Speed at once rather than on
            // validation.
            this.iiSpeed.DataBindings.Add(new Binding("Value", dataContext, "Step.Speed", true, DataSourceUpdateMode.OnPropertyChanged));
            // DataSourceUpdateMode.Never makes the bound limits read-only from the control's side,
            // so the spinner never writes MinSpeed or MaxSpeed back to the step.
            this.iiSpeed.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinSpeed", true, DataSourceUpdateMode.Never));
            this.iiSpeed.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxSpeed", true, DataSourceUpdateMode.Never));
        } // CustomProgramStepPurgeControl

        #endregion // Constructors

        #region Methods

        /// <summary>
        /// Override onDispose() to release resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose (disposing true), not
            // from a finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);

        } // Dispose

        /// <summary>
        /// Method to initialize the control's components
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSpeed = new DevComponents.DotNetBar.LabelX();
            this.iiSpeed = new DevComponents.Editors.IntegerInput();
            ((System.ComponentModel.ISupportInitialize)(this.iiSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            // 
            // 
            // 
            this.lblSpeed.BackgroundStyle.Class = "";
            this.lblSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSpeed.Location = new System.Drawing.Point(3, 3);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(37, 16);
            this.lblSpeed.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblSpeed.TabIndex = 7;
            this.lblSpeed.Text = "Speed";
            // 
            // iiSpeed
            // 
            this.iiSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.iiSpeed.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiSpeed.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiSpeed.Location = new System.Drawing.Point(162, 3);
            this.iiSpeed.MaxValue = 10;
            this.iiSpeed.MinValue = 1;
            this.iiSpeed.Name = "iiSpeed";
            this.iiSpeed.ShowUpDown = true;
            this.iiSpeed.Size = new System.Drawing.Size(40, 21);
            this.iiSpeed.TabIndex = 8;
            this.iiSpeed.Value = 1;
            // 
            // CustomProgramStepPurgeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.iiSpeed);
            this.Controls.Add(this.lblSpeed);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CustomProgramStepPurgeControl";
            this.Size = new System.Drawing.Size(205, 168);
            ((System.ComponentModel.ISupportInitialize)(this.iiSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        } // InitializeComponent

        #endregion // Methods

    } // CustomProgramStepPurgeControl

} // GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Purge
