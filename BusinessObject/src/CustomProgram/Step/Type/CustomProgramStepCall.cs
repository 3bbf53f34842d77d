namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Runs another program of the same owner, named by NameSubProgram; StringSize is the length of
/// that name as stored with the step.
/// </summary>
[CustomProgramStepAction(ActionId.Call)]
public class CustomProgramStepCall : CustomProgramStep
{
    private string _nameSubProgram = string.Empty;
    private int _stringSize;

    [Data(true)]
    public string NameSubProgram
    {
        get => _nameSubProgram;
        set => Set(ref _nameSubProgram, value ?? string.Empty);
    }

    [Data(true)]
    public int StringSize
    {
        get => _stringSize;
        set => Set(ref _stringSize, value);
    }

    public override string Summary => NameSubProgram;

    protected override void ValidateInternal(ValidationData validationData)
    {
        // A called program has to exist among the owner's programs; a called program may not call
        // again.
        var owner = CustomProgram?.Owner;
        if (owner != null)
        {
            CustomProgram subProgram = null;
            foreach (var program in owner.CustomPrograms)
            {
                if (program.Name == NameSubProgram)
                {
                    subProgram = program;
                    break;
                }
            }

            if (subProgram == null)
            {
                validationData.AddError(StepErrorType.SubProgramNotExistent, this);
            }
            else
            {
                foreach (var step in subProgram.Steps)
                {
                    if (step.ActionId == ActionId.Call)
                    {
                        validationData.AddError(StepErrorType.SubProgramShouldNotHaveCalls, this);
                        break;
                    }
                }
            }
        }

        base.ValidateInternal(validationData);
    }
}
