/*
 * Builds the editor panel for a relative X move step by binding the designer-created controls to a
 * CustomProgramStepMoveXControlViewModel and its Step. The distance box writes straight into the
 * step, while the limits, labels and default-value buttons only read from it. The buttons are
 * wired to commands from the view model, and those commands make the actual changes to Step.MoveX.
 * The control also subscribes to the step's custom program and switches the distance box between
 * two decimal places for the Plus assist version and one for the other versions.
 */
using System;
using System.ComponentModel;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step.Type;
using DevComponents.Editors;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveX
{
    public partial class CustomProgramStepMoveXControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// InitializeComponent must run first, because every binding below attaches to controls it
        /// creates. Binding paths are strings, so they must match the view model's property names
        /// exactly.
        /// </summary>
        public CustomProgramStepMoveXControl(CustomProgramStepMoveXControlViewModel dataContext)
        {
            InitializeComponent();

            btnPosNeg.Command = dataContext.PositiveNegativeCommand;

            // Two-way binding that pushes each edit to Step.MoveX while the value changes, not
            // only when the box loses focus.
            diXPosition.DataBindings.Add(new System.Windows.Forms.Binding("Value", dataContext, "Step.MoveX")
            {
                DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
            });
            // The step supplies the allowed range, replacing the designer's ±94.4 limits; Never
            // keeps the control from writing the limits back.
            diXPosition.DataBindings.Add(new System.Windows.Forms.Binding("MinValue", dataContext, "Step.MinMoveX")
            {
                DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never
            });
            diXPosition.DataBindings.Add(new System.Windows.Forms.Binding("MaxValue", dataContext, "Step.MaxMoveX")
            {
                DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never
            });

            lblXPosition.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "PositionXText"));

            lblPositionXLessZero.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "PositionXLessZeroText"));
            lblPositionXGreaterZero.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "PositionXGreaterZeroText"));

            lblDefaultValues.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "DefaultValuesText"));

            lblWell24.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "Well24Text"));
            // The same step value is bound twice: once formatted as the link text, so 9 shows as
            // "9.0 mm", and once raw as the CommandParameter that the view model's default-value
            // handler copies into MoveX. That handler uses the parameter only when it is a decimal
            // and otherwise sets 0.
            btnWell24.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "Step.Well24Plate")
            {
                FormattingEnabled = true,
                FormatString = "0.0 mm",
                DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never
            });
            btnWell24.DataBindings.Add(new System.Windows.Forms.Binding("CommandParameter", dataContext, "Step.Well24Plate")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never
            });
            // Each button gets its own command instance, but all of them share one handler, which
            // tells the buttons apart by the sender's CommandParameter.
            btnWell24.Command = dataContext.GetDefaultValueCommand();

            lblWell96.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "Well96Text"));
            btnWell96.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "Step.Well96Plate")
            {
                FormattingEnabled = true,
                FormatString = "0.0 mm",
                DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never
            });
            btnWell96.DataBindings.Add(new System.Windows.Forms.Binding("CommandParameter", dataContext, "Step.Well96Plate")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never
            });
            btnWell96.Command = dataContext.GetDefaultValueCommand();

            lblWell384.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "Well384Text"));
            btnWell384.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "Step.Well384Plate")
            {
                FormattingEnabled = true,
                FormatString = "0.0 mm",
                DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never
            });
            btnWell384.DataBindings.Add(new System.Windows.Forms.Binding("CommandParameter", dataContext, "Step.Well384Plate")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never
            });
            btnWell384.Command = dataContext.GetDefaultValueCommand();

            // The nest distance preset is offered only for programs that are not assist programs;
            // for assist programs its label and button are hidden.
            if (dataContext.Step.CustomProgram != null)
            {
                if (!dataContext.Step.CustomProgram.IsAssistCustomProgram)
                {
                    lblNest.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "NestText"));
                    btnNest.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "Step.NestAToNestB")
                    {
                        FormattingEnabled = true,
                        FormatString = "0.0 mm",
                        DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never
                    });
                    btnNest.DataBindings.Add(new System.Windows.Forms.Binding("CommandParameter", dataContext, "Step.NestAToNestB")
                    {
                        FormattingEnabled = true,
                        DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never
                    });
                    btnNest.Command = dataContext.GetDefaultValueCommand();
                }
                else
                {
                    lblNest.Visible = false;
                    btnNest.Visible = false;
                }
            }

            // Subscribe for later changes, then run the handler once so the initial step size and
            // format match the program's current assist version.
            dataContext.Step.CustomProgram.PropertyChanged += OnPropertyChanged;
            OnPropertyChanged(dataContext.Step.CustomProgram, new EventArgs());
        }

        /// <summary>
        /// Reacts to any change the program reports, without checking which property changed. A
        /// call from another thread is re-posted to the UI thread with BeginInvoke and returns at
        /// once, because the control's properties may only be touched on that thread.
        /// </summary>
        public void OnPropertyChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(OnPropertyChanged), new Object[] { sender, e });
                return;
            }

            CustomProgram customProgram = (CustomProgram)sender;
            if (customProgram != null)
            {
                // The Plus version uses steps of 0.01 shown with two decimals, such as 1.25; other
                // versions use steps of 0.1 shown with one decimal, such as 1.3.
                if (customProgram.AssistVersion == CustomProgramAssistVersion.Plus)
                {
                    diXPosition.Increment = 0.01;
                    diXPosition.DisplayFormat = "0.00";
                }
                else
                {
                    diXPosition.Increment = 0.1;
                    diXPosition.DisplayFormat = "0.0";
                }
            }
        }
    }
}
