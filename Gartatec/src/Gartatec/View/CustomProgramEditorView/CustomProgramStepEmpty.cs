using BusinessObject.CustomProgram.Step;

namespace GARTATEC.View.CustomProgramEditorView
{
    /// <summary>
    /// Registered for ActionId.None through its attribute; an empty step has nothing to summarise,
    /// so the summary is always blank.
    /// </summary>
    [CustomProgramStepAction(ActionId.None)]
    public class CustomProgramStepEmpty : CustomProgramStep
    {
        public override string Summary
        {
            get { return string.Empty; }
        }
    }
}
