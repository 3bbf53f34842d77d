/*
 * Purge step: it has only a speed, with limits from CustomProgramStepSpeedProvider, and its
 * validation empties the running volume.
 */
using BusinessObject.CustomProgram.Step.Provider;

namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Dispenses everything left in the tip at the given speed.
/// </summary>
[CustomProgramStepAction(ActionId.Purge)]
public class CustomProgramStepPurge : CustomProgramStepLiquidHandling, ICustomProgramStepSpeedProvider
{
    private const int _initSpeed = -9999;
    private int _speed = _initSpeed;

    [Data(false)]
    public int Speed
    {
        get
        {
            // -9999 means unset; the first read stores the provider's default directly in the
            // field.
            if (_speed == _initSpeed)
                _speed = DefaultSpeed;
            return _speed;
        }
        set => Set(ref _speed, value);
    }

    public int MinSpeed => CustomProgramStepSpeedProvider.Min;
    public int MaxSpeed => CustomProgramStepSpeedProvider.Max;
    public int DefaultSpeed => CustomProgramStepSpeedProvider.Default;

    public override string Summary => $"Speed {Speed}";

    protected override void ValidateInternal(ValidationData validationData)
    {
        CustomProgramStepSpeedProvider.Validate(this);
        // The tip is empty after a purge, so later steps count their volume from zero again.
        validationData.TotalVolume = 0;

        base.ValidateInternal(validationData);
    }
}
