/*
 * Declares the beep step, which has an empty summary and adds no validation of its own beyond the
 * base class.
 */
namespace BusinessObject.CustomProgram.Step.Type;

[CustomProgramStepAction(ActionId.Beep)]
public class CustomProgramStepBeep : CustomProgramStep
{
    public override string Summary => string.Empty;

    protected override void ValidateInternal(ValidationData validationData)
    {
        base.ValidateInternal(validationData);
    }
}
