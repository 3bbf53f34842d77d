/*
 * Connects the designer-built tip alignment controls to the view model passed to the constructor.
 * The four labels take their text from view model properties. The On/Off and detent radio buttons
 * are given the view model's commands. The strength input binds to the step's alignment strength
 * and its limits.
 */
using System.Windows.Data;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipAlign
{
    

    /// <summary>
    /// Create User Control for Tip Alignment with only 2 strength selections
    /// </summary>
    public partial class CustomProgramStepTipAlign2StrengthsControl : System.Windows.Forms.UserControl
    {
        public CustomProgramStepTipAlign2StrengthsControl(CustomProgramStepTipAlignControlViewModel dataContext)
        {
            // This must run first, because the fields used below are created inside it.
            InitializeComponent();

            // Binding property paths are plain strings, so the compiler does not check them
            // against the view model.
            this.lblPositionA.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "PositionAText"));

            this.rbtnPositionAOn.Command = dataContext.SwitchPositionAOnCommand;
            this.rbtnPositionAOff.Command = dataContext.SwitchPositionAOffCommand;

            this.lblPositionB.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "PositionBText"));

            this.rbtnPositionBOn.Command = dataContext.SwitchPositionBOnCommand;
            this.rbtnPositionBOff.Command = dataContext.SwitchPositionBOffCommand;

            this.lblColumnDetents.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "ColumnDetentText"));

            this.rbtnColumnDetentA.Command = dataContext.SwitchColumnDetentACommand;
            this.rbtnColumnDetentB.Command = dataContext.SwitchColumnDetentBCommand;
            this.rbtnColumnDetentsOff.Command = dataContext.SwitchColumnDetentOffCommand;

            this.lblAlignmentStrength.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "AlignmentStrengthText"));

            // OnPropertyChanged writes each new value straight back to Step.AlignmentStrength
            // rather than waiting for validation.
            this.iiAlignmentStrength.DataBindings.Add(new System.Windows.Forms.Binding("Value", dataContext, "Step.AlignmentStrength") { DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged });
            // With Never, the step's limits flow into the input but are not written back,
            // replacing the designer's 1 to 3 range.
            this.iiAlignmentStrength.DataBindings.Add(new System.Windows.Forms.Binding("MinValue", dataContext, "Step.MinAlignmentStrength") { DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never });
            this.iiAlignmentStrength.DataBindings.Add(new System.Windows.Forms.Binding("MaxValue", dataContext, "Step.MaxAlignmentStrength") { DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never });
        }

    }
}
