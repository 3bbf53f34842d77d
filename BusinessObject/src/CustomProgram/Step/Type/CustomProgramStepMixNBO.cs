/*
 * Models a mixing step whose cycles, volume, speed, tracking and Z position are edited through
 * change-notifying properties and range-checked during validation. Cycles, speed, tracking and Z
 * start at a -9999 sentinel and take their default on first read. When the owner switches volume
 * type, the step rescales its volume so that it keeps the same fraction of the maximum. The owner
 * callbacks share snapshot and flag fields to do this, and the rescale runs only after the
 * MinVolume, MaxVolume and VolumeType notifications have all arrived.
 */
namespace BusinessObject.CustomProgram.Step.Type;

using System.ComponentModel;
using ActionId = BusinessObject.CustomProgram.Step.ActionId;
using BusinessObject.CustomProgram.Step.Provider;
using BusinessObject.HelperClasses;

[CustomProgramStepAction(ActionId.MixNBO)]
public class CustomProgramStepMixNBO : CustomProgramStepLiquidHandling,
    ICustomProgramStepVolumeProvider,
    ICustomProgramStepSpeedProvider,
    ICustomProgramStepTrackingProvider,
    ICustomProgramStepPositionZProvider {
    #region Cycles
    /// <summary>
    /// Sentinel meaning "never set"; the Cycles getter swaps it for DefaultCycles on first read.
    /// </summary>
    private const int _initCycles = -9999;

    private int _cycles = _initCycles;

    public int MaxCycles => 30;
    public int MinCycles => 1;

    public int DefaultCycles => 3;

    [Data(false)]
    public int Cycles {
        get {
            // The lazy default is written directly to the field, so no change events fire for it.
            if (_cycles == _initCycles) {
                _cycles = DefaultCycles;
            }

            return _cycles;
        }

        set {
            // An equal value returns early, so listeners get no change notifications for no-op
            // assignments.
            if (_cycles == value) {
                return;
            }

            this.RaisePropertyChanging("Cycles");
            _cycles = value;
            this.RaisePropertyChanged("Cycles");
        }
    }

    #endregion Cycles
    #region Volume

    /// <summary>
    /// Volume and MaxVolume as they were just before VolumeType changed; used as the base for
    /// proportional rescaling.
    /// </summary>
    private decimal _lastVolume;
    private decimal _lastMaxVolume;
    /// <summary>
    /// Each flag records one owner notification, so the rescale waits for all three whatever order
    /// they arrive in.
    /// </summary>
    private bool _minChangeDone, _maxChangeDone, _volumeTypeDone;

    public override void OnOwnerPropertyChanging(object? sender, PropertyChangingEventArgs e) {
        // Taken in the changing callback so the snapshot still reflects the old volume type.
        if (e.PropertyName == "VolumeType") {
            _lastVolume = Volume;
            _lastMaxVolume = MaxVolume;
        }
    }

    public override void OnOwnerPropertyChanged(object? sender, PropertyChangedEventArgs e) {
        if (e.PropertyName == "MaxVolume") {
            _maxChangeDone = true;
        }

        if (e.PropertyName == "MinVolume") {
            _minChangeDone = true;
        }

        if (e.PropertyName == "VolumeType") {
            _volumeTypeDone = true;
        }

        if (_minChangeDone && _maxChangeDone && _volumeTypeDone) {
            // The flags are cleared before rescaling so the next volume-type switch must again
            // collect all three notifications.
            _minChangeDone = _maxChangeDone = _volumeTypeDone = false;
            // A zero old maximum would divide by zero, so Volume is left unchanged.
            if (_lastMaxVolume == 0m) {
                return;
            }

            // Keeps the same share of the range: old volume 50 with old max 100 and new max 300
            // gives 150.
            var newVolume = _lastVolume / _lastMaxVolume * MaxVolume;
            // A value that is not a multiple of both the coarse and the fine step is rounded using
            // StepFine.
            if (newVolume % CustomProgram!.VolumeType.StepCoarse != 0m ||
                newVolume % CustomProgram.VolumeType.StepFine != 0m) {
                newVolume = BusinessObject.HelperClasses.Math.Round(newVolume, CustomProgram.VolumeType.StepFine);
            }

            Volume = newVolume;
        }
    }

    /// <summary>
    /// Z sentinel shared with PositionZ below; -9999 means no Z has been resolved yet.
    /// </summary>
    private const decimal _initZValue = -9999m;

    private decimal _volume;

    [Data(false)]
    public decimal Volume {
        get {
            return _volume;
        }
        set {
            if (_volume == value) {
                return;
            }

            this.RaisePropertyChanging("Volume");
            _volume = value;
            this.RaisePropertyChanged("Volume");
        }
    }

    public decimal MinVolume => CustomProgramStepVolumeProvider.GetMin(this);

    public decimal MaxVolume => CustomProgramStepVolumeProvider.GetMax(this);

    #endregion Volume
    #region Speed

    private const int _initSpeed = -9999;
    private int _speed = _initSpeed;

    [Data(false)]
    public int Speed {
        get {
            if (_speed == _initSpeed) {
                _speed = DefaultSpeed;
            }

            return _speed;
        }

        set {
            if (_speed == value) {
                return;
            }

            this.RaisePropertyChanging("Speed");
            _speed = value;
            this.RaisePropertyChanged("Speed");
        }
    }

    public int MinSpeed => 1;
    public int MaxSpeed => 10;
    public int DefaultSpeed => 8;

    #endregion Speed
    #region Tracking

    private const int _initTracking = -9999;
    /// <summary>
    /// The int sentinel is stored in a decimal field and compares equal as -9999m.
    /// </summary>
    private decimal _tracking = _initTracking;

    [Data(false)]
    public decimal Tracking {
        get {
            // Tracking defaults to 0 mm on first read.
            if (_tracking == _initTracking) {
                _tracking = 0.0m;
            }

            return _tracking;
        }

        set {
            if (_tracking == value) {
                return;
            }

            this.RaisePropertyChanging("Tracking");
            _tracking = value;
            this.RaisePropertyChanged("Tracking");
        }
    }

    public decimal MinTracking => 0.0m;
    public decimal MaxTracking => 40.0m;

    #endregion Tracking
    #region Z-Position

    private decimal _positionZ = _initZValue;

    [Data(true)]
    public decimal PositionZ {
        get {
            // Without a CustomProgram the sentinel is returned and kept, so the default is
            // resolved on a later read.
            if (_positionZ == _initZValue && CustomProgram != null) {
                _positionZ = CustomProgramStepPositionZProvider.Default(this);
            }

            return _positionZ;
        }

        set {
            if (_positionZ == value) {
                return;
            }

            this.RaisePropertyChanging("PositionZ");
            _positionZ = value;
            this.RaisePropertyChanged("PositionZ");
        }
    }

    public decimal MinPositionZ => CustomProgramStepPositionZProvider.Min(this);
    public decimal MaxPositionZ => CustomProgramStepPositionZProvider.Max(this);

    #endregion Z-Position
    public override string Summary {
        get {
            if (CustomProgram == null) {
                // Without a program, default decimal formatting is used, e.g. Cycles 3 and Volume
                // 50 give "3x 50µl".
                return $"{Cycles}x {Volume}µl";
            }

            // VolumeType.Accuracy is spliced in as the format specifier for Volume.
            var retVal =
                string.Format("{0}x {1:" + CustomProgram.VolumeType.Accuracy + "}µl", Cycles, Volume);

            // Tracking is shown only for assist programs, with one decimal, e.g. " / Track.
            // 2.5mm".
            if (CustomProgram.IsAssistCustomProgram) {
                retVal += $" / Track. {Tracking:f1}mm";
            }

            return retVal;
        }
    }

    protected override void ValidateInternal(ValidationData validationData) {
        // If no earlier step has initialized Z, this step's own PositionZ seeds the running total.
        if (!validationData.PosZInitialized) {
            validationData.TotalPositionZ = PositionZ;
        }

        CustomProgramStepVolumeProvider.Validate(this, validationData);
        CustomProgramStepSpeedProvider.Validate(this);
        CustomProgramStepTrackingProvider.Validate(this, validationData);
        CustomProgramStepPositionZProvider.Validate(this, validationData);

        // Cycles is replaced by what ValidateMinMaxValue returns for the range 1..30.
        Cycles = MinMaxValidator.ValidateMinMaxValue(Cycles, MinCycles, MaxCycles);

        // Tracking lowers Z during the mix: a total Z of 10 with tracking 5 against a minimum of 6
        // gives 5 < 6, which is an underload error.
        if (validationData.TotalPositionZ - Tracking < MinPositionZ) {
            validationData.AddError(StepErrorType.ZPositionUnderload, this);
        }

        base.ValidateInternal(validationData);
    }
}
