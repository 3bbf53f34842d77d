using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Waits 0 to 10 s, in steps of 0.1 s (the device stores tenths of a second).
/// </summary>
[CustomProgramStepAction(ActionId.Delay)]
public class CustomProgramStepDelay : CustomProgramStep
{
    private decimal _delay;

    [Data(true)]
    public decimal Delay
    {
        get => _delay;
        set => Set(ref _delay, value);
    }

    public decimal MinDelay => 0.0m;
    public decimal MaxDelay => 10.0m;

    public override string Summary => $"{Delay:0.0} sec";

    protected override void ValidateInternal(ValidationData validationData)
    {
        Delay = Math.Round(MinMaxValidator.ValidateMinMaxValue(Delay, MinDelay, MaxDelay), 0.1m);

        base.ValidateInternal(validationData);
    }
}
