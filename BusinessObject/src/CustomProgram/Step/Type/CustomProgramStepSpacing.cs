/*
 * Tip spacing step: one distance in mm that validation clamps to the program's tip spacing range
 * and rounds by its spacing step.
 */
using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Sets the tip spacing in mm, within the program's tip spacing type.
/// </summary>
[CustomProgramStepAction(ActionId.Spacing)]
public class CustomProgramStepSpacing : CustomProgramStep
{
    private decimal _spacing;

    [Data(true)]
    public decimal Spacing
    {
        get => _spacing;
        set => Set(ref _spacing, value);
    }

    public override string Summary => $"{Spacing}mm";

    protected override void ValidateInternal(ValidationData validationData)
    {
        var tipSpacingType = CustomProgram.TipSpacingType;
        // If the program has no tip spacing type, the value is left as entered.
        if (tipSpacingType != null)
        {
            // Example: with a range of 9 to 20, a value of 25 is clamped to 20 before Math.Round
            // is applied with SpacingStep.
            Spacing = Math.Round(
                MinMaxValidator.ValidateMinMaxValue(Spacing, tipSpacingType.SpacingMin, tipSpacingType.SpacingMax),
                tipSpacingType.SpacingStep);
        }

        base.ValidateInternal(validationData);
    }
}
