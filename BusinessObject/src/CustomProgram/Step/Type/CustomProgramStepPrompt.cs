namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Shows up to three lines of text on the device and waits for the user. Each line holds at most
/// MaxCharsPerLine characters and all lines together at most MaxCharsTotal (the _MINI96 limits
/// apply to Mini96 programs).
/// </summary>
[CustomProgramStepAction(ActionId.Prompt)]
public class CustomProgramStepPrompt : CustomProgramStep
{
    private string _line1 = string.Empty;
    private string _line2 = string.Empty;
    private string _line3 = string.Empty;

    [Data(true)]
    public string Line1
    {
        get => _line1;
        set => Set(ref _line1, value ?? string.Empty);
    }

    [Data(true)]
    public string Line2
    {
        get => _line2;
        set => Set(ref _line2, value ?? string.Empty);
    }

    [Data(true)]
    public string Line3
    {
        get => _line3;
        set => Set(ref _line3, value ?? string.Empty);
    }

    public int MaxCharsPerLine => 15;
    public int MaxCharsTotal => 30;
    public int MaxCharsPerLine_MINI96 => 15;
    public int MaxCharsTotal_MINI96 => 30;

    public override string Summary => string.Join(" ", Line1, Line2, Line3).Trim();

    protected override void ValidateInternal(ValidationData validationData)
    {
        var mini96 = CustomProgram.PipetteId == PipetteId.Mini96;
        var maxPerLine = mini96 ? MaxCharsPerLine_MINI96 : MaxCharsPerLine;
        var maxTotal = mini96 ? MaxCharsTotal_MINI96 : MaxCharsTotal;

        if (Line1.Length > maxPerLine || Line2.Length > maxPerLine || Line3.Length > maxPerLine ||
            Line1.Length + Line2.Length + Line3.Length > maxTotal)
        {
            validationData.AddError(StepErrorType.PromptOverload, this);
        }

        base.ValidateInternal(validationData);
    }
}
