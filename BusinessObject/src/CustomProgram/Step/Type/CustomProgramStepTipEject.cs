namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Ejects the tips; liquid still in them is reported, and a new tip may be loaded afterwards.
/// </summary>
[CustomProgramStepAction(ActionId.TipEject)]
[CustomProgramStepMode(CustomProgramMode.Automatic)]
public class CustomProgramStepTipEject : CustomProgramStep
{
    public override string Summary => string.Empty;

    protected override void ValidateInternal(ValidationData validationData)
    {
        if (validationData.TotalVolume > 0)
        {
            validationData.AddError(StepErrorType.BlowOutWithVolume, this);
        }
        validationData.TipLoaded = false;
        validationData.TotalVolume = 0;

        base.ValidateInternal(validationData);
    }
}
