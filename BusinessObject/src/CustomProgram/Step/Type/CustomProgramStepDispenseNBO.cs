/*
 * Defines the DispenseNBO liquid-handling step, which has the same volume, speed, tracking and
 * Z-position settings and rules as the plain dispense step. Volume and Z limits come from the
 * provider classes. When the owner changes volume type, the two owner handlers rescale Volume once
 * MinVolume, MaxVolume and VolumeType have all reported a change. Validation runs each provider's
 * checks, draws this volume from the shared running total and records any volume error.
 */
using System.ComponentModel;
using BusinessObject.CustomProgram.Step.Provider;
using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Type;

[CustomProgramStepAction(ActionId.DispenseNBO)]
public class CustomProgramStepDispenseNBO : CustomProgramStepLiquidHandling,
    ICustomProgramStepVolumeProvider, ICustomProgramStepProvider, ICustomProgramStepSpeedProvider,
    ICustomProgramStepTrackingProvider, ICustomProgramStepPositionZProvider
{
    /// <summary>
    /// These are sentinels meaning "not set yet". The getters swap them for a default on the first
    /// read.
    /// </summary>
    private const int _initSpeed = -9999;
    private const int _initTracking = -9999;
    private const decimal _initZValue = -9999;

    private decimal _lastVolume;
    private decimal _lastMaxVolume;

    private bool _minChangeDone;
    private bool _maxChangeDone;
    private bool _volumeTypeDone;

    /// <summary>
    /// Captures the volume and maximum under the old volume type, for the proportional rescale in
    /// the changed handler.
    /// </summary>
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
        if (e.PropertyName == "MaxVolume")
            _maxChangeDone = true;
        if (e.PropertyName == "MinVolume")
            _minChangeDone = true;
        if (e.PropertyName == "VolumeType")
            _volumeTypeDone = true;

        // All three notifications must arrive, in any order, before rescaling. The flags are then
        // reset for the next change.
        if (_minChangeDone && _maxChangeDone && _volumeTypeDone)
        {
            _minChangeDone = _maxChangeDone = _volumeTypeDone = false;
            // With a zero old maximum there is no ratio to keep, so the volume stays unchanged.
            if (_lastMaxVolume == 0)
                return;

            // For example, 30 of an old maximum of 100, with a current maximum of 300, becomes 90.
            decimal tmpVolume = _lastVolume / _lastMaxVolume * MaxVolume;
            // A result that is not a multiple of both step sizes goes to Math.Round, with StepFine
            // as the decimals argument.
            if (tmpVolume % CustomProgram.VolumeType.StepCoarse != 0 ||
                tmpVolume % CustomProgram.VolumeType.StepFine != 0)
                tmpVolume = Math.Round(tmpVolume, CustomProgram.VolumeType.StepFine);

            // The setter raises the change notifications only if the value actually differs.
            Volume = tmpVolume;
        }
    }

    private decimal _volume;

    [Data(true)]
    public decimal Volume
    {
        get => _volume;
        set
        {
            if (_volume == value) return;

            RaisePropertyChanging("Volume");
            _volume = value;
            RaisePropertyChanged("Volume");
        }
    }

    public decimal MinVolume => CustomProgramStepVolumeProvider.GetMin(this);

    public decimal MaxVolume => CustomProgramStepVolumeProvider.GetMax(this);

    private int _speed = _initSpeed;

    [Data(false)]
    public int Speed
    {
        get
        {
            // The first read stores DefaultSpeed (8), which lies inside the fixed range of 1 to
            // 10.
            if (_speed == _initSpeed)
                _speed = DefaultSpeed;
            return _speed;
        }
        set
        {
            if (_speed == value) return;

            RaisePropertyChanging("Speed");
            _speed = value;
            RaisePropertyChanged("Speed");
        }
    }

    public int MinSpeed => 1;

    public int MaxSpeed => 10;

    public int DefaultSpeed => 8;

    private decimal _tracking = _initTracking;

    [Data(false)]
    public decimal Tracking
    {
        get
        {
            // Unset tracking becomes 0.1, which is the minimum allowed.
            if (_tracking == _initTracking)
                _tracking = 0.1M;
            return _tracking;
        }
        set
        {
            if (_tracking == value) return;

            RaisePropertyChanging("Tracking");
            _tracking = value;
            RaisePropertyChanged("Tracking");
        }
    }

    public decimal MinTracking => 0.1M;

    public decimal MaxTracking => 40.0M;

    private decimal _positionZ = _initZValue;

    [Data(true)]
    public decimal PositionZ
    {
        get
        {
            // The Z default requires an owning program. Until one exists, the sentinel is returned
            // and the field stays unset.
            if (_positionZ == _initZValue && CustomProgram != null)
                _positionZ = CustomProgramStepPositionZProvider.Default(this);

            return _positionZ;
        }
        set
        {
            if (_positionZ == value) return;

            RaisePropertyChanging("PositionZ");
            _positionZ = value;
            RaisePropertyChanged("PositionZ");
        }
    }

    public decimal MinPositionZ => CustomProgramStepPositionZProvider.Min(this);

    public decimal MaxPositionZ => CustomProgramStepPositionZProvider.Max(this);
    /// <summary>
    /// With an owner, the volume is formatted by the volume type's Accuracy, and assist programs
    /// append the tracking with one decimal.
    /// </summary>
    public override string Summary => CustomProgram == null
        ? $"{Volume}\u00b5l"
        : $"{Volume.ToString("" + CustomProgram.VolumeType.Accuracy)}\u00b5l" +
          (CustomProgram.IsAssistCustomProgram ? $" / Track. {Tracking:f1}mm" : null);

    protected override void ValidateInternal(ValidationData validationData)
    {
        // This step's PositionZ seeds the running Z total only when that total is not yet
        // initialized.
        if (!validationData.PosZInitialized)
            validationData.TotalPositionZ = PositionZ;

        CustomProgramStepVolumeProvider.Validate(this, validationData);
        CustomProgramStepSpeedProvider.Validate(this);
        CustomProgramStepTrackingProvider.Validate(this, validationData);
        CustomProgramStepPositionZProvider.Validate(this, validationData);

        // The subtraction happens after the provider checks, so GetError below judges the total
        // remaining after this step.
        validationData.TotalVolume -= Volume;

        StepErrorType error = CustomProgramStepVolumeProvider.GetError(this, validationData.TotalVolume);
        if (error != StepErrorType.None)
            validationData.AddError(error, this);

        // Base validation runs last, after this step's own checks.
        base.ValidateInternal(validationData);
    }
}
