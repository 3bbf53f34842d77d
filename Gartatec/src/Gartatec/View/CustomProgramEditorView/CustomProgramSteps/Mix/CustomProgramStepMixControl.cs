/*
 * Edits one mix step of a custom program in a WinForms panel made of DotNetBar labels, numeric
 * inputs and a volume control. The constructor first builds the child controls, then binds each
 * caption to a text property of the view model and each editor's value and limits to paths under
 * its Step. Edits therefore go straight into the step. Volume limits and step sizes come from the
 * step's program, while speed, cycles and tracking ranges come from the step itself. Finally it
 * subscribes to the program's PropertyChanged, so program changes switch the tracking row on or
 * off, and calls that handler once itself.
 */
using System;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Mix
{
    /// <summary>
    /// Editor panel for a mix step; all values are bound to the view model's Step, and the tracking
    /// row shows only for one program kind.
    /// </summary>
    class CustomProgramStepMixControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX lblVolume;
        private DevComponents.DotNetBar.LabelX lblCycles;
        /// <summary>
        /// Holds Step.Volume, its range, the fine and coarse step sizes and the accuracy, all taken
        /// from the program's volume type, and its button captions from the view model.
        /// </summary>
        private GARTATEC.View.HelperClasses.VolumeControl volumeControl;
        private DevComponents.DotNetBar.LabelX lblSpeed;
        private DevComponents.Editors.IntegerInput iiSpeed;
        private DevComponents.Editors.IntegerInput iiCycles;
        private DevComponents.DotNetBar.LabelX lblTracking;
        /// <summary>
        /// Starts hidden together with lblTracking; only OnPropertyChanged makes the pair visible.
        /// </summary>
        private DevComponents.Editors.DoubleInput diTracking;

        /// <summary>
        /// Bindings are added after InitializeComponent, so the designer defaults below are
        /// overwritten by the step's values as soon as the handle binds.
        /// </summary>
        public CustomProgramStepMixControl(CustomProgramStepMixControlViewModel dataContext)
        {
            // Must run first: the fields stay null until InitializeComponent creates them, and
            // calling DataBindings.Add on a null field would throw a NullReferenceException.
            InitializeComponent();

            // The captions come from the view model, so designer texts such as "Volume (µl)" last
            // only until these bindings apply.
            this.lblVolume.DataBindings.Add("Text", dataContext, "VolumeText");
            // The trailing true turns formatting on, matching the explicit Binding objects below.
            this.volumeControl.DataBindings.Add("StepFineText", dataContext, "StepFineText", true);
            this.volumeControl.DataBindings.Add("StepCoarseText", dataContext, "StepCoarseText", true);
            this.lblSpeed.DataBindings.Add("Text", dataContext, "SpeedText");
            this.lblCycles.DataBindings.Add("Text", dataContext, "CyclesText");

            // OnPropertyChanged pushes each edit into the step at once instead of waiting for
            // focus to leave the control.
            this.volumeControl.DataBindings.Add(new Binding("Value", dataContext, "Step.Volume")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged
            });
            // Limits come from the program and are read only; Never keeps the control from writing
            // a clamped limit back.
            this.volumeControl.DataBindings.Add(new Binding("MinValue", dataContext, "Step.CustomProgram.MinVolume")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            this.volumeControl.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.CustomProgram.MaxVolume")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            // StepFine, StepCoarse and Accuracy keep the default update mode, OnValidation, so
            // unlike MinValue and MaxValue a value held by the control may be written back into
            // the program's volume type when the control validates.
            this.volumeControl.DataBindings.Add(new Binding("StepFine", dataContext, "Step.CustomProgram.VolumeType.StepFine")
            {
                FormattingEnabled = true
            });
            this.volumeControl.DataBindings.Add(new Binding("StepCoarse", dataContext, "Step.CustomProgram.VolumeType.StepCoarse")
            {
                FormattingEnabled = true
            });
            this.volumeControl.DataBindings.Add(new Binding("Accuracy", dataContext, "Step.CustomProgram.VolumeType.Accuracy")
            {
                FormattingEnabled = true
            });

            // Speed and cycles take their ranges from Step.MinSpeed/MaxSpeed and
            // Step.MinCycles/MaxCycles. These replace the designer ranges of 1 to 10 and 1 to 30.
            this.iiSpeed.DataBindings.Add(new Binding("Value", dataContext, "Step.Speed")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged
            });
            this.iiSpeed.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinSpeed")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            this.iiSpeed.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxSpeed")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            // Unlike the other limits, the tracking limits use OnPropertyChanged, so a change to
            // the control's MinValue or MaxValue is written back into the step.
            this.diTracking.DataBindings.Add(new Binding("Value", dataContext, "Step.Tracking")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged
            });
            this.diTracking.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxTracking")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged
            });
            this.diTracking.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinTracking")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged
            });
            this.iiCycles.DataBindings.Add(new Binding("Value", dataContext, "Step.Cycles")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged
            });
            this.iiCycles.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinCycles")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            this.iiCycles.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxCycles")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });

            // The handler is attached to the program, not the step, and is never detached here, so
            // the program keeps this control alive while the program lives.
            dataContext.Step.CustomProgram.PropertyChanged += OnPropertyChanged;
            // Run once by hand so the tracking row starts in the right state before any program
            // change is raised.
            OnPropertyChanged(dataContext.Step.CustomProgram, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the tracking editor only for an assist program on the left pipette; every other
        /// program hides it.
        /// </summary>
        public void OnPropertyChanged(object sender, EventArgs e)
        {
            // Property changes may arrive on another thread; controls may only be touched on the
            // UI thread, so the call is marshalled there and returns at once.
            if (this.InvokeRequired)
                this.BeginInvoke(
                     new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged),
                     new object[] { sender, e });
            else
            {
                // The direct cast throws if sender is not a CustomProgram; a null sender passes
                // the cast and is skipped by the check below.
                BusinessObject.CustomProgram.CustomProgram customProgram = (BusinessObject.CustomProgram.CustomProgram)sender;

                // If the check fails nothing is changed, so the row keeps its current visibility,
                // which is hidden after InitializeComponent.
                if (customProgram != null)
                {
                    // Label and editor must get the same condition so they are never shown apart.
                    this.diTracking.Visible = customProgram.IsAssistCustomProgram && customProgram.PipetteId == BusinessObject.PipetteId.Pipette;
                    // Example: an assist program whose PipetteId is Pipette sets both controls to
                    // true. A non-assist program, or an assist program with any other PipetteId,
                    // sets both to false.
                    this.lblTracking.Visible = customProgram.IsAssistCustomProgram && customProgram.PipetteId == BusinessObject.PipetteId.Pipette;
                }
            }
        }

        /// <summary>
        /// Disposes the designer's container only when disposing is true, meaning an explicit
        /// Dispose call rather than the finalizer path. The base class then disposes the child
        /// controls added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the eight child controls. BeginInit/EndInit around the three numeric
        /// inputs and SuspendLayout/ResumeLayout around the whole block delay their initialization
        /// and layout until every property is set. The values set here hold only until the
        /// constructor's bindings apply, except the tracking row's hidden state, which stays until
        /// the handler changes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVolume = new DevComponents.DotNetBar.LabelX();
            this.lblCycles = new DevComponents.DotNetBar.LabelX();
            this.lblSpeed = new DevComponents.DotNetBar.LabelX();
            this.volumeControl = new GARTATEC.View.HelperClasses.VolumeControl();
            this.iiSpeed = new DevComponents.Editors.IntegerInput();
            this.iiCycles = new DevComponents.Editors.IntegerInput();
            this.lblTracking = new DevComponents.DotNetBar.LabelX();
            this.diTracking = new DevComponents.Editors.DoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.iiSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiCycles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diTracking)).BeginInit();
            this.SuspendLayout();

            this.lblVolume.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblVolume.AutoSize = true;
            this.lblVolume.BackgroundStyle.Class = "";
            this.lblVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVolume.Location = new System.Drawing.Point(12, 3);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(64, 16);
            this.lblVolume.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblVolume.TabIndex = 0;
            this.lblVolume.Text = "Volume (µl)";

            this.lblCycles.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCycles.AutoSize = true;
            this.lblCycles.BackgroundStyle.Class = "";
            this.lblCycles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCycles.Location = new System.Drawing.Point(108, 122);
            this.lblCycles.Name = "lblCycles";
            this.lblCycles.Size = new System.Drawing.Size(39, 16);
            this.lblCycles.TabIndex = 4;
            this.lblCycles.Text = "Cycles";

            this.lblSpeed.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.BackgroundStyle.Class = "";
            this.lblSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSpeed.Location = new System.Drawing.Point(12, 122);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(37, 16);
            this.lblSpeed.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblSpeed.TabIndex = 2;
            this.lblSpeed.Text = "Speed";

            this.volumeControl.Accuracy = "";
            this.volumeControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.volumeControl.BackColor = System.Drawing.Color.Transparent;
            this.volumeControl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.volumeControl.Location = new System.Drawing.Point(12, 23);
            this.volumeControl.Margin = new System.Windows.Forms.Padding(3, 1, 10, 3);
            this.volumeControl.MaxValue = 4294967296D;
            this.volumeControl.MinValue = 0D;
            this.volumeControl.Name = "volumeControl";
            this.volumeControl.Scale = GARTATEC.View.HelperClasses.VolumeControl.ScaleType.Coarse;
            this.volumeControl.ShowScale = true;
            this.volumeControl.ShowValue = true;
            this.volumeControl.Size = new System.Drawing.Size(181, 90);
            this.volumeControl.StepCoarse = 1D;
            this.volumeControl.StepCoarseText = "Coarse";
            this.volumeControl.StepFine = 0.1D;
            this.volumeControl.StepFineText = "Fine";
            this.volumeControl.TabIndex = 5;
            this.volumeControl.Value = 1D;
            this.volumeControl.VolumeBackColor = System.Drawing.Color.Transparent;

            this.iiSpeed.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.iiSpeed.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiSpeed.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiSpeed.Location = new System.Drawing.Point(55, 117);
            this.iiSpeed.MaxValue = 10;
            this.iiSpeed.MinValue = 1;
            this.iiSpeed.Name = "iiSpeed";
            this.iiSpeed.ShowUpDown = true;
            this.iiSpeed.Size = new System.Drawing.Size(40, 21);
            this.iiSpeed.TabIndex = 6;
            this.iiSpeed.Value = 1;

            this.iiCycles.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.iiCycles.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiCycles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiCycles.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiCycles.Location = new System.Drawing.Point(153, 117);
            this.iiCycles.MaxValue = 30;
            this.iiCycles.MinValue = 1;
            this.iiCycles.Name = "iiCycles";
            this.iiCycles.ShowUpDown = true;
            this.iiCycles.Size = new System.Drawing.Size(40, 21);
            this.iiCycles.TabIndex = 7;
            this.iiCycles.Value = 1;

            this.lblTracking.BackgroundStyle.Class = "";
            this.lblTracking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTracking.Location = new System.Drawing.Point(12, 142);
            this.lblTracking.Name = "lblTracking";
            this.lblTracking.Size = new System.Drawing.Size(107, 23);
            this.lblTracking.TabIndex = 9;
            this.lblTracking.Text = "Tracking [mm]";
            this.lblTracking.Visible = false;

            this.diTracking.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.diTracking.AutoOverwrite = true;
            this.diTracking.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diTracking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diTracking.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diTracking.DisplayFormat = "0.0";
            this.diTracking.ForeColor = System.Drawing.Color.Black;
            this.diTracking.Increment = 0.1D;
            this.diTracking.Location = new System.Drawing.Point(135, 144);
            this.diTracking.MaxValue = 4294967296D;
            this.diTracking.MinValue = 0D;
            this.diTracking.Name = "diTracking";
            this.diTracking.ShowUpDown = true;
            this.diTracking.Size = new System.Drawing.Size(58, 21);
            this.diTracking.TabIndex = 10;
            this.diTracking.Value = 1D;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.diTracking);
            this.Controls.Add(this.lblTracking);
            this.Controls.Add(this.iiCycles);
            this.Controls.Add(this.iiSpeed);
            this.Controls.Add(this.lblCycles);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.lblVolume);
            this.Controls.Add(this.volumeControl);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CustomProgramStepMixControl";
            this.Size = new System.Drawing.Size(205, 168);
            ((System.ComponentModel.ISupportInitialize)(this.iiSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiCycles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diTracking)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
