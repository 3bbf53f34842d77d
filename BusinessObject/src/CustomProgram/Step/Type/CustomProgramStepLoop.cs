using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Jumps back to step LoopToStep (a step number from 1, before this step) LoopCount times. Loops
/// may not nest.
/// </summary>
[CustomProgramStepAction(ActionId.Loop)]
public class CustomProgramStepLoop : CustomProgramStep
{
    private int _loopToStep = 1;
    private int _loopCount = 1;

    [Data(true)]
    public int LoopToStep
    {
        get => _loopToStep;
        set => Set(ref _loopToStep, value);
    }

    [Data(true)]
    public int LoopCount
    {
        get => _loopCount;
        set => Set(ref _loopCount, value);
    }

    public int MinLoopCount => 1;
    public int MaxLoopCount => 99;

    public int MinLoopToStepValue => 1;

    /// <summary>
    /// The step before this one; a loop that is the first step has no step to jump to.
    /// </summary>
    public int MaxLoopToStepValue => System.Math.Max(MinLoopToStepValue, (CustomProgram?.Steps.IndexOf(this) ?? 0));

    public override string Summary => $"{LoopToStep} / {LoopCount}x";

    protected override void ValidateInternal(ValidationData validationData)
    {
        LoopCount = MinMaxValidator.ValidateMinMaxValue(LoopCount, MinLoopCount, MaxLoopCount);

        var index = CustomProgram.Steps.IndexOf(this);
        if (index < 1)
        {
            validationData.AddError(StepErrorType.ChooseFirstStepBeforeLoopIt, this);
        }
        else if (LoopToStep < MinLoopToStepValue || LoopToStep > MaxLoopToStepValue)
        {
            validationData.AddError(StepErrorType.WrongLoopArguments, this);
        }
        else
        {
            // Another loop between the target and this step would nest in this one.
            for (var i = 0; i < index; i++)
            {
                if (CustomProgram.Steps[i] is CustomProgramStepLoop && i + 1 >= LoopToStep)
                {
                    validationData.AddError(StepErrorType.NestedLoop, this);
                    break;
                }
            }
        }

        base.ValidateInternal(validationData);
    }
}
