/*
 * Builds the timer-step editor and ties its controls to the view model with WinForms data
 * bindings. The two labels take their localized text from the view model. The delay input is bound
 * two-way to the step's delay and to its minimum and maximum. The minute radio button writes the
 * step's unit flag back as soon as it changes.
 */
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Timer
{
    internal partial class CustomProgramStepTimerControl : UserControl
    {
        public CustomProgramStepTimerControl(CustomProgramStepTimerControlViewModel dataContext)
        {
            InitializeComponent();

            lblDelay.DataBindings.Add("Text", dataContext, "DelayText");
            lblInfoText.DataBindings.Add("Text", dataContext, "InfoText");

            // The current delay is pushed into the input by hand first, then the two-way binding
            // keeps Value and Step.Delay in step from here on.
            diDelay.Value = dataContext.Step.Delay;
            diDelay.DataBindings.Add(new Binding("Value", dataContext, "Step.Delay") { FormattingEnabled = true, DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged });
            // These bindings take the limits from the step, so the designer's fixed 0–60 range
            // holds only until binding.
            diDelay.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinDelay") { FormattingEnabled = true, DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged });
            diDelay.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxDelay") { FormattingEnabled = true, DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged });

            // The seconds button gets no binding of its own: it only starts as the inverse of
            // Unit. Only ckbMin writes Unit, so Unit true means minutes.
            ckbSek.Checked = !dataContext.Step.Unit;
            // The data source here is the step object itself, not a "Step." path on the view
            // model.
            ckbMin.DataBindings.Add(new Binding("Checked", dataContext.Step, "Unit") { FormattingEnabled = true, DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged });
        }
    }
}
