/*
 * Set-Z-height step: it picks position A or B and a height, which validation clamps to 0 to 192.5
 * mm and rounds.
 */
using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Stores the Z height A or B (ZHeightPos) the head moves to, 0 to 192.5 mm.
/// </summary>
[CustomProgramStepAction(ActionId.SetZHeight)]
public class CustomProgramStepSetZHeight : CustomProgramStep
{
    private decimal _zHeight;
    private ZHeightPos _zHeightPos = ZHeightPos.A;

    [Data(true)]
    public ZHeightPos ZHeightPos
    {
        get => _zHeightPos;
        set => Set(ref _zHeightPos, value);
    }

    [Data(true)]
    public decimal ZHeight
    {
        get => _zHeight;
        set => Set(ref _zHeight, value);
    }

    public decimal MinZHeight => 0.0m;
    public decimal MaxZHeight => 192.5m;

    public override string Summary => $"{ZHeightPos}: {ZHeight}mm";

    protected override void ValidateInternal(ValidationData validationData)
    {
        // Clamping comes first and turns 200 into 192.5 and -3 into 0; Math.Round is then applied
        // with 0.1.
        ZHeight = Math.Round(MinMaxValidator.ValidateMinMaxValue(ZHeight, MinZHeight, MaxZHeight), 0.1m);

        base.ValidateInternal(validationData);
    }
}
