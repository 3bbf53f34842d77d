/*
 * Edits a mix step through a volume selector, speed and cycle inputs and a tracking input, with
 * the inputs and most labels bound to the view model's texts or to values and limits on the step
 * and its program. The constructor builds the child controls and adds the bindings. It then
 * subscribes to the program's PropertyChanged and runs the handler once. The handler moves itself
 * onto the UI thread when needed, and shows the tracking label and input only for an Assist
 * program whose pipette id is Pipette.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Mix
{
    class CustomProgramStepMixNBOControl : UserControl
    {
        public CustomProgramStepMixNBOControl(CustomProgramStepMixNBOControlViewModel dataContext)
        {
            InitializeComponent();

            // Bindings are added after InitializeComponent, so bound values override the designer
            // defaults such as the Volume value of 1 and the Speed range 1 to 10.
            lblVolume.DataBindings.Add(new Binding("Text", dataContext, "VolumeText"));
            volumeControl.DataBindings.Add(new Binding("StepFineText", dataContext, "StepFineText") { FormattingEnabled = true });
            volumeControl.DataBindings.Add(new Binding("StepCoarseText", dataContext, "StepCoarseText") { FormattingEnabled = true });
            lblSpeed.DataBindings.Add(new Binding("Text", dataContext, "SpeedText"));
            lblCycles.DataBindings.Add(new Binding("Text", dataContext, "CyclesText"));
            // OnPropertyChanged writes Step.Volume on every change of the control's Value instead
            // of waiting for validation, which is the WinForms default. The speed, tracking and
            // cycle Value bindings below do the same.
            volumeControl.DataBindings.Add(new Binding("Value", dataContext, "Step.Volume") { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged, FormattingEnabled = true });
            // Limits flow only from the program to the control; Never keeps the control from
            // writing a clamped limit back.
            volumeControl.DataBindings.Add(new Binding("MinValue", dataContext, "Step.CustomProgram.MinVolume") { DataSourceUpdateMode = DataSourceUpdateMode.Never, FormattingEnabled = true });
            volumeControl.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.CustomProgram.MaxVolume") { DataSourceUpdateMode = DataSourceUpdateMode.Never, FormattingEnabled = true });
            // StepFine, StepCoarse and Accuracy set no update mode, so they keep the default
            // OnValidation and can write back to the program's volume type when the control
            // validates.
            volumeControl.DataBindings.Add(new Binding("StepFine", dataContext, "Step.CustomProgram.VolumeType.StepFine") { FormattingEnabled = true });
            volumeControl.DataBindings.Add(new Binding("StepCoarse", dataContext, "Step.CustomProgram.VolumeType.StepCoarse") { FormattingEnabled = true });
            volumeControl.DataBindings.Add(new Binding("Accuracy", dataContext, "Step.CustomProgram.VolumeType.Accuracy") { FormattingEnabled = true });
            iiSpeed.DataBindings.Add(new Binding("Value", dataContext, "Step.Speed") { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged, FormattingEnabled = true });
            iiSpeed.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinSpeed") { DataSourceUpdateMode = DataSourceUpdateMode.Never, FormattingEnabled = true });
            iiSpeed.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxSpeed") { DataSourceUpdateMode = DataSourceUpdateMode.Never, FormattingEnabled = true });
            diTracking.DataBindings.Add(new Binding("Value", dataContext, "Step.Tracking") { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged, FormattingEnabled = true });
            // Unlike the other limit bindings, the tracking limits use OnPropertyChanged, so the
            // control may write them back to the step.
            diTracking.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxTracking") { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged, FormattingEnabled = true });
            diTracking.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinTracking") { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged, FormattingEnabled = true });
            iiCycles.DataBindings.Add(new Binding("Value", dataContext, "Step.Cycles") { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged, FormattingEnabled = true });
            // Cycle limits come from the step in one direction only, as speed's do, and replace
            // the designer range of 1 to 30.
            iiCycles.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinCycles") { DataSourceUpdateMode = DataSourceUpdateMode.Never, FormattingEnabled = true });
            iiCycles.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxCycles") { DataSourceUpdateMode = DataSourceUpdateMode.Never, FormattingEnabled = true });

            // The handler stays subscribed to the program and is never removed when the control is
            // disposed.
            dataContext.Step.CustomProgram.PropertyChanged += OnPropertyChanged;
            // Run once right away so tracking visibility is correct before the program raises its
            // first change.
            OnPropertyChanged(dataContext.Step.CustomProgram, new EventArgs());
        }

        /// <summary>
        /// The program can raise PropertyChanged from another thread; the call is then marshalled
        /// to the UI thread, because controls may only be changed there.
        /// </summary>
        public void OnPropertyChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so the raising
                // thread is not blocked. The queued call then finds InvokeRequired false and takes
                // the normal path.
                BeginInvoke(new PropertyChangedEventHandler(OnPropertyChanged), new object[] { sender, e });
                return;
            }

            var customProgram = (BusinessObject.CustomProgram.CustomProgram)sender;
            // The cast yields null only for a null sender; any other type throws instead.
            if (customProgram != null)
            {
                // Show Tracking control only in the case: NBO and Assist custom program
                diTracking.Visible = customProgram.IsAssistCustomProgram && customProgram.PipetteId == BusinessObject.PipetteId.Pipette;
                // Both use the same test, so the label and input appear and hide together. For
                // example, an Assist program with PipetteId.Viaflo96 hides both, and so does a
                // non-Assist program with Pipette.
                lblTracking.Visible = customProgram.IsAssistCustomProgram && customProgram.PipetteId == BusinessObject.PipetteId.Pipette;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this branch only runs if it
            // is set elsewhere.
            if (disposing && (components != null))
                components.Dispose();
            // The base call runs in both modes and, when disposing, also disposes the child
            // controls held in Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit bracket the three input controls so their properties are applied
        /// as one batch. SuspendLayout, then ResumeLayout(false) and PerformLayout, hold off layout
        /// until every child has been added and then lay out once.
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
            // 
            // lblVolume
            // 
            this.lblVolume.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblVolume.AutoSize = true;
            // 
            // 
            // 
            this.lblVolume.BackgroundStyle.Class = "";
            this.lblVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVolume.Location = new System.Drawing.Point(12, 3);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(64, 16);
            this.lblVolume.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblVolume.TabIndex = 0;
            this.lblVolume.Text = "Volume (µl)";
            // 
            // lblCycles
            // 
            this.lblCycles.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCycles.AutoSize = true;
            // 
            // 
            // 
            this.lblCycles.BackgroundStyle.Class = "";
            this.lblCycles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCycles.Location = new System.Drawing.Point(108, 122);
            this.lblCycles.Name = "lblCycles";
            this.lblCycles.Size = new System.Drawing.Size(39, 16);
            this.lblCycles.TabIndex = 4;
            this.lblCycles.Text = "Cycles";
            // 
            // lblSpeed
            // 
            this.lblSpeed.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSpeed.AutoSize = true;
            // 
            // 
            // 
            this.lblSpeed.BackgroundStyle.Class = "";
            this.lblSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSpeed.Location = new System.Drawing.Point(12, 122);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(37, 16);
            this.lblSpeed.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblSpeed.TabIndex = 2;
            this.lblSpeed.Text = "Speed";
            // 
            // volumeControl
            // 
            this.volumeControl.Accuracy = "";
            this.volumeControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.volumeControl.BackColor = System.Drawing.Color.Transparent;
            this.volumeControl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.volumeControl.Location = new System.Drawing.Point(12, 23);
            this.volumeControl.Margin = new System.Windows.Forms.Padding(3, 1, 10, 3);
            this.volumeControl.MaxValue = 4294967296;
            this.volumeControl.MinValue = 0D;
            this.volumeControl.Name = "volumeControl";
            this.volumeControl.Scale = HelperClasses.VolumeControl.ScaleType.Coarse;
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
            // 
            // iiSpeed
            // 
            this.iiSpeed.Anchor = System.Windows.Forms.AnchorStyles.Top;
            // 
            // 
            // 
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
            // 
            // iiCycles
            // 
            this.iiCycles.Anchor = System.Windows.Forms.AnchorStyles.Top;
            // 
            // 
            // 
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
            // 
            // lblTracking
            // 
            // 
            // 
            // 
            this.lblTracking.BackgroundStyle.Class = "";
            this.lblTracking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTracking.Location = new System.Drawing.Point(12, 142);
            this.lblTracking.Name = "lblTracking";
            this.lblTracking.Size = new System.Drawing.Size(107, 23);
            this.lblTracking.TabIndex = 9;
            this.lblTracking.Text = "Tracking [mm]";
            this.lblTracking.Visible = false;
            // 
            // diTracking
            // 
            this.diTracking.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            // 
            // 
            // 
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
            // 
            // CustomProgramStepMixNBOControl
            // 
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

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblVolume;
        private DevComponents.DotNetBar.LabelX lblCycles;
        private GARTATEC.View.HelperClasses.VolumeControl volumeControl;
        private DevComponents.DotNetBar.LabelX lblSpeed;
        private DevComponents.Editors.IntegerInput iiSpeed;
        private DevComponents.Editors.IntegerInput iiCycles;
        /// <summary>
        /// The designer starts lblTracking hidden but leaves diTracking visible. The constructor's
        /// first call to OnPropertyChanged sets both from the program.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblTracking;
        private DevComponents.Editors.DoubleInput diTracking;
    }
}
