namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Blows out what is left in the tip; a blow-in must follow before the next liquid step.
/// </summary>
[CustomProgramStepAction(ActionId.BlowOut)]
[CustomProgramStepMode(CustomProgramMode.Automatic)]
public class CustomProgramStepBlowOut : CustomProgramStepLiquidHandling
{
    public override string Summary => string.Empty;

    protected override void ValidateInternal(ValidationData validationData)
    {
        // Checked before counting, so a second blow-out without a blow-in in between is reported.
        base.ValidateInternal(validationData);

        validationData.BlowOutAvailable++;
        validationData.TotalVolume = 0;
    }
}
