/*
 * Pairs a pipetting-height step with the Windows Forms control that displays it, and holds an
 * editable ActualValue.
 */
using BusinessObject.CustomProgram.Step.Type;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.PipettingHeight
{
    public class CustomProgramStepPipettingHeightControlViewModel : CustomProgramStepViewModel
    {
        private decimal _actualValue;
        public override Control View
        {
            get
            {
                // Each read of View builds a new control bound to this view model, so callers get
                // a fresh instance on every access.
                return new CustomProgramStepPipettingHeightControl(this);
            }
        }
        public CustomProgramStepPipettingHeight Step { get; set; }

        public CustomProgramStepPipettingHeightControlViewModel(CustomProgramStepWrapper wrapper, CustomProgramStepPipettingHeight step) : base(wrapper)
        {
            this.Step = step;
        }

        public decimal ActualValue
        {
            get { return _actualValue; }
            // The value goes through the base Set helper with the literal name "ActualValue",
            // which has to be updated if the property is renamed.
            set { Set(ref _actualValue, value, "ActualValue"); }
        }

    }
}
