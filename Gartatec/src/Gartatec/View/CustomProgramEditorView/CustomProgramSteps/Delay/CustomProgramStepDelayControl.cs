/*
 * Binds the delay step editor to its view model: the two labels follow the localized texts, and
 * the numeric input edits the step's delay within the step's limits.
 */
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Delay
{
    partial class CustomProgramStepDelayControl : UserControl
    {
        public CustomProgramStepDelayControl(CustomProgramStepDelayControlViewModel dataContext)
        {
            InitializeComponent();

            lblDelay.DataBindings.Add("Text", dataContext, "DelayText");
            lblInfoText.DataBindings.Add("Text", dataContext, "InfoText");

            // OnPropertyChanged pushes each edit into the step at once; the limit bindings use
            // Never, so the input never writes the step's minimum or maximum.
            diDelay.DataBindings.Add(new Binding("Value", dataContext, "Step.Delay", true, DataSourceUpdateMode.OnPropertyChanged));
            diDelay.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinDelay", true, DataSourceUpdateMode.Never));
            diDelay.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxDelay", true, DataSourceUpdateMode.Never));
        }
    }
}
