using BusinessObject.CustomProgram.Step.StepData;
using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Moves the head by MoveX mm along X (negative to the left). One move may cross the whole X range
/// of the Viaflo96 (±94.4), so it lies within ±188.8; the position after the move must stay within
/// the range.
/// </summary>
[CustomProgramStepAction(ActionId.MoveX)]
[CustomProgramStepMode(CustomProgramMode.Automatic)]
public class CustomProgramStepMoveX : CustomProgramStep
{
    private static readonly CustomProgramStepPositionXData PositionXData = new CustomProgramStepPositionXData();

    private decimal _moveX;

    [Data(true)]
    public decimal MoveX
    {
        get => _moveX;
        set => Set(ref _moveX, value);
    }

    public decimal MinMoveX => PositionXData.MinPositionX - PositionXData.MaxPositionX;
    public decimal MaxMoveX => PositionXData.MaxPositionX - PositionXData.MinPositionX;

    public decimal Well24Plate => PositionXData.Well24Plate;
    public decimal Well96Plate => PositionXData.Well96Plate;
    public decimal Well384Plate => PositionXData.Well384Plate;
    public decimal NestAToNestB => PositionXData.NestAToNestB;

    public override string Summary => $"X: {MoveX}mm";

    protected override void ValidateInternal(ValidationData validationData)
    {
        MoveX = Math.Round(MinMaxValidator.ValidateMinMaxValue(MoveX, MinMoveX, MaxMoveX), 0.01m);
        validationData.TotalPositionX += MoveX;

        if (CustomProgram.PipetteId == PipetteId.Viaflo96)
        {
            if (validationData.TotalPositionX < PositionXData.MinPositionX)
                validationData.AddError(StepErrorType.XPositionUnderload, this);
            if (validationData.TotalPositionX > PositionXData.MaxPositionX)
                validationData.AddError(StepErrorType.XPositionOverload, this);
        }

        base.ValidateInternal(validationData);
    }
}
