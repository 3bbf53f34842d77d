/*
 * Aspirate step of a custom program: it holds a volume, speed, tracking and Z position, each
 * bounded by a provider or by fixed limits. When the owning program's volume type changes, the
 * owner's PropertyChanging and PropertyChanged callbacks carry the old volume over to the new
 * range. Validation checks the values through the providers and adds the volume to the running
 * total in ValidationData. It reports an overload of that total, then hands on to the base class.
 */
using System.ComponentModel;
using BusinessObject.CustomProgram.Step.Provider;
using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Takes up liquid; the mirror of the dispense step. The volume rescales when the program's volume
/// type changes, and the running volume must stay within the program's maximum.
/// </summary>
[CustomProgramStepAction(ActionId.Aspirate)]
public class CustomProgramStepAspirate : CustomProgramStepLiquidHandling,
    ICustomProgramStepVolumeProvider, ICustomProgramStepSpeedProvider,
    ICustomProgramStepTrackingProvider, ICustomProgramStepPositionZProvider
{
    /// <summary>
    /// Sentinels meaning "not yet set"; the getters replace them with a default on first read.
    /// </summary>
    private const int _initSpeed = -9999;
    private const decimal _initZValue = -9999;

    /// <summary>
    /// Volume and maximum captured when VolumeType starts to change, used to rescale after the
    /// change.
    /// </summary>
    private decimal _lastVolume;
    private decimal _lastMaxVolume;
    /// <summary>
    /// One flag per owner notification; the rescale waits until all three have arrived, in any
    /// order, then clears them.
    /// </summary>
    private bool _minChangeDone, _maxChangeDone, _volumeTypeDone;

    public override void OnOwnerPropertyChanging(object sender, PropertyChangingEventArgs e)
    {
        if (e.PropertyName == "VolumeType")
        {
            _lastVolume = Volume;
            _lastMaxVolume = MaxVolume;
        }
    }

    public override void OnOwnerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "MaxVolume") _maxChangeDone = true;
        if (e.PropertyName == "MinVolume") _minChangeDone = true;
        if (e.PropertyName == "VolumeType") _volumeTypeDone = true;

        // Keeps the same share of the range once all three changes have arrived.
        if (_minChangeDone && _maxChangeDone && _volumeTypeDone)
        {
            _minChangeDone = _maxChangeDone = _volumeTypeDone = false;
            // A zero old maximum would divide by zero, and without a volume type there is no step
            // to round to. The flags are already cleared, so the next change starts fresh.
            if (_lastMaxVolume == 0 || CustomProgram.VolumeType == null)
                return;

            // Example: 50 out of an old maximum of 100, with a new maximum of 300, gives 150.
            decimal tmpVolume = _lastVolume / _lastMaxVolume * MaxVolume;
            // Rounding runs only when the value is off the coarse grid or the fine grid;
            // Math.Round is given StepFine as its second argument.
            if (tmpVolume % CustomProgram.VolumeType.StepCoarse != 0 ||
                tmpVolume % CustomProgram.VolumeType.StepFine != 0)
                tmpVolume = Math.Round(tmpVolume, CustomProgram.VolumeType.StepFine);

            Volume = tmpVolume;
        }
    }

    private decimal _volume;

    [Data(true)]
    public decimal Volume
    {
        get => _volume;
        set => Set(ref _volume, value);
    }

    public decimal MinVolume => CustomProgramStepVolumeProvider.GetMin(this);
    public decimal MaxVolume => CustomProgramStepVolumeProvider.GetMax(this);

    private int _speed = _initSpeed;

    [Data(false)]
    public int Speed
    {
        get
        {
            // The first read stores DefaultSpeed in the field directly, not through Set.
            if (_speed == _initSpeed)
                _speed = DefaultSpeed;
            return _speed;
        }
        set => Set(ref _speed, value);
    }

    /// <summary>
    /// Fixed speed limits (1 to 10, default 8) instead of the CustomProgramStepSpeedProvider values
    /// the purge step uses.
    /// </summary>
    public int MinSpeed => 1;
    public int MaxSpeed => 10;
    public int DefaultSpeed => 8;

    private decimal _tracking;

    [Data(false)]
    public decimal Tracking
    {
        get => _tracking;
        set => Set(ref _tracking, value);
    }

    public decimal MinTracking => 0.0M;
    public decimal MaxTracking => 40.0M;

    private decimal _positionZ = _initZValue;

    [Data(true)]
    public decimal PositionZ
    {
        get
        {
            // Until the step belongs to a program, the getter returns the sentinel -9999 and tries
            // again on the next read; the first read with a program stores the provider's default.
            if (_positionZ == _initZValue && CustomProgram != null)
                _positionZ = CustomProgramStepPositionZProvider.Default(this);
            return _positionZ;
        }
        set => Set(ref _positionZ, value);
    }

    public decimal MinPositionZ => CustomProgramStepPositionZProvider.Min(this);
    public decimal MaxPositionZ => CustomProgramStepPositionZProvider.Max(this);

    /// <summary>
    /// Without a volume type the volume is shown unformatted and tracking is left out; tracking,
    /// with one decimal, appears only for Assist programs.
    /// </summary>
    public override string Summary => CustomProgram?.VolumeType == null
        ? $"{Volume}\u00b5l"
        : $"{Volume.ToString("" + CustomProgram.VolumeType.Accuracy)}\u00b5l" +
          (CustomProgram.IsAssistCustomProgram ? $" / Track. {Tracking:f1}mm" : null);

    protected override void ValidateInternal(ValidationData validationData)
    {
        // The first step that finds the Z total uninitialised seeds it with its own PositionZ.
        if (!validationData.PosZInitialized)
            validationData.TotalPositionZ = PositionZ;

        CustomProgramStepVolumeProvider.Validate(this, validationData);
        CustomProgramStepSpeedProvider.Validate(this);
        CustomProgramStepTrackingProvider.Validate(this, validationData);
        CustomProgramStepPositionZProvider.Validate(this, validationData);

        // Added before the check, so an aspirate that overfills the tip reports the overload.
        validationData.TotalVolume += Volume;

        StepErrorType error = CustomProgramStepVolumeProvider.GetError(this, validationData.TotalVolume);
        if (error != StepErrorType.None)
            validationData.AddError(error, this);

        base.ValidateInternal(validationData);
    }
}
