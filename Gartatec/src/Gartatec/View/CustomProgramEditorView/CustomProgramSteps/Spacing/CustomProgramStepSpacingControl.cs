/*
 * Builds the editing panel for one spacing step and wires every on-screen value to a
 * CustomProgramStepSpacingControlViewModel through WinForms data bindings. Only the distance input
 * writes back, pushing its value into the step's Spacing. The limits, increment, display format
 * and default-value links read from the program's TipSpacingType and never update it. Each of the
 * three default links carries its value as a CommandParameter and runs a command from the view
 * model, which copies that value into the step. Caption texts come from the view model's localized
 * properties, so they follow whatever SetLanguage last set.
 */
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Spacing
{
    internal partial class CustomProgramStepSpacingControl : UserControl
    {
        /// <summary>
        /// The passed view model is the data source of every binding below; its View property
        /// creates this control by passing itself.
        /// </summary>
        public CustomProgramStepSpacingControl(CustomProgramStepSpacingControlViewModel dataContext)
        {
            // Must run first, because it creates the controls the bindings attach to; design-time
            // texts it sets, such as the default-link captions, are overwritten by the bound
            // values.
            InitializeComponent();

            lblDistance.DataBindings.Add("Text", dataContext, "DistanceText");
            lblDefaultValues.DataBindings.Add("Text", dataContext, "DefaultValuesText");

            // OnPropertyChanged pushes each change of the input's Value into Step.Spacing at once,
            // instead of only when the control is validated.
            diDistance.DataBindings.Add(new Binding("Value", dataContext, "Step.Spacing")
            {
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged
            });
            // DataSourceUpdateMode.Never keeps these bindings one-way, so edits in the control
            // never write to the tip spacing type; the dotted path walks Step, then CustomProgram,
            // then TipSpacingType.
            diDistance.DataBindings.Add(new Binding("MinValue", dataContext, "Step.CustomProgram.TipSpacingType.SpacingMin")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            diDistance.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.CustomProgram.TipSpacingType.SpacingMax")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            diDistance.DataBindings.Add(new Binding("Increment", dataContext, "Step.CustomProgram.TipSpacingType.SpacingStep")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            diDistance.DataBindings.Add(new Binding("DisplayFormat", dataContext, "Step.CustomProgram.TipSpacingType.Accuracy")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });

            // The same limits are also shown as text with one decimal, so a minimum of 12.34
            // appears as 12.3.
            lblMinValue.DataBindings.Add(new Binding("Text", dataContext, "Step.CustomProgram.TipSpacingType.SpacingMin")
            {
                FormattingEnabled = true,
                FormatString = "0.0",
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            lblMaxValue.DataBindings.Add(new Binding("Text", dataContext, "Step.CustomProgram.TipSpacingType.SpacingMax")
            {
                FormattingEnabled = true,
                FormatString = "0.0",
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });

            // Text and CommandParameter bind to the same default, so the caption shows it, for
            // example 9 as 9.0 mm, and a click hands that number to the command handler.
            btnDefaultFirst.DataBindings.Add(new Binding("Text", dataContext, "Step.CustomProgram.TipSpacingType.DefaultFirst")
            {
                FormattingEnabled = true,
                FormatString = "0.0 mm",
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            btnDefaultFirst.DataBindings.Add(new Binding("CommandParameter", dataContext, "Step.CustomProgram.TipSpacingType.DefaultFirst")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            // Each link gets its own command instance; the handler reads the value from the
            // sender's CommandParameter, not from which command fired.
            btnDefaultFirst.Command = dataContext.GetDefaultValueCommand();

            btnDefaultMiddle.DataBindings.Add(new Binding("Text", dataContext, "Step.CustomProgram.TipSpacingType.DefaultMiddle")
            {
                FormattingEnabled = true,
                FormatString = "0.0 mm",
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            btnDefaultMiddle.DataBindings.Add(new Binding("CommandParameter", dataContext, "Step.CustomProgram.TipSpacingType.DefaultMiddle")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            btnDefaultMiddle.Command = dataContext.GetDefaultValueCommand();

            btnDefaultLast.DataBindings.Add(new Binding("Text", dataContext, "Step.CustomProgram.TipSpacingType.DefaultLast")
            {
                FormattingEnabled = true,
                FormatString = "0.0 mm",
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            btnDefaultLast.DataBindings.Add(new Binding("CommandParameter", dataContext, "Step.CustomProgram.TipSpacingType.DefaultLast")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            btnDefaultLast.Command = dataContext.GetDefaultValueCommand();
        }
    }
}
