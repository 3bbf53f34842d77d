/*
 * Declares the blow-in step, which is limited to automatic mode. During validation it counts
 * itself in the shared validation data and checks that blow-in and blow-out steps stay paired,
 * then hands over to base validation.
 */
namespace BusinessObject.CustomProgram.Step.Type;

[CustomProgramStepAction(ActionId.BlowIn)]
[CustomProgramStepMode(CustomProgramMode.Automatic)]
public class CustomProgramStepBlowIn : CustomProgramStepLiquidHandling
{
    public override string Summary => string.Empty;

    protected override void ValidateInternal(ValidationData validationData)
    {
        if (CustomProgram != null)
        {
            // The counter lives in the shared validation data, so each blow-in step validated
            // earlier in the same pass has already added to it.
            validationData.BlowInAvailable++;

            // The counts are compared after this step is added. For example, one earlier blow-out
            // against this first blow-in gives 1 vs 1 and no error. Unequal counts report
            // whichever kind is ahead as lacking its partner.
            if (validationData.BlowOutAvailable > validationData.BlowInAvailable) validationData.AddError(StepErrorType.BlowOutWithoutBlowIn, this);
            if (validationData.BlowOutAvailable < validationData.BlowInAvailable) validationData.AddError(StepErrorType.BlowInWithoutBlowOut, this);
        }

        base.ValidateInternal(validationData);
    }
}
