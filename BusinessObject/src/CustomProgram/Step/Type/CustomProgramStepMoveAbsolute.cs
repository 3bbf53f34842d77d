/*
 * Models a step that moves to an absolute X and Z position. The X range depends on the program's
 * pipette and assist version, and Z defaults lazily to the top of its range. Validation bounds X
 * and rounds it to 0.1, checks Z, and then writes both positions into the shared ValidationData.
 * Steps validated afterwards therefore see this step as the current position.
 */
namespace BusinessObject.CustomProgram.Step.Type;

using ActionId = BusinessObject.CustomProgram.Step.ActionId;
using BusinessObject.CustomProgram.Step.Provider;
using BusinessObject.HelperClasses;

[CustomProgramStepAction(ActionId.MoveAbsolute)]
[CustomProgramStepMode(CustomProgramMode.Automatic)]
public class CustomProgramStepMoveAbsolute : CustomProgramStep,
    ICustomProgramStepPositionZProvider,
    ICustomProgramStepProvider {
    /// <summary>
    /// X limits per device: Viaflo96 is -94.4..94.4, a standard assist is 0..179.3, and a Plus
    /// assist is 0..556.5.
    /// </summary>
    private readonly decimal _MinValue = -94.4m;
    private readonly decimal _MaxValue = 94.4m;
    private readonly decimal _MinValue_ASSIST = 0m;
    private readonly decimal _MaxValue_ASSIST = 179.3m;
    private readonly decimal _MinValue_ASSIST_PLUS = 0m;
    private readonly decimal _MaxValue_ASSIST_PLUS = 556.5m;

    /// <summary>
    /// The X range properties simply expose MinValue and MaxValue.
    /// </summary>
    public decimal MinPositionX => MinValue;
    public decimal MaxPositionX => MaxValue;

    public decimal MinValue {
        get {
            // CustomProgram must be set; the null-forgiving access throws NullReferenceException
            // otherwise.
            if (CustomProgram!.PipetteId == PipetteId.Viaflo96) {
                return _MinValue;
            }

            if (CustomProgram.PipetteId == PipetteId.Pipette) {
                if (CustomProgram.AssistVersion == CustomProgramAssistVersion.Standard) {
                    return _MinValue_ASSIST;
                }

                if (CustomProgram.AssistVersion == CustomProgramAssistVersion.Plus) {
                    return _MinValue_ASSIST_PLUS;
                }
            }

            // Any other pipette or assist version combination yields 0, so the range collapses to
            // 0..0.
            return 0m;
        }
    }

    public decimal MaxValue {
        get {
            if (CustomProgram!.PipetteId == PipetteId.Viaflo96) {
                return _MaxValue;
            }

            if (CustomProgram.PipetteId == PipetteId.Pipette) {
                if (CustomProgram.AssistVersion == CustomProgramAssistVersion.Standard) {
                    return _MaxValue_ASSIST;
                }

                if (CustomProgram.AssistVersion == CustomProgramAssistVersion.Plus) {
                    return _MaxValue_ASSIST_PLUS;
                }
            }

            return 0m;
        }
    }

    #region X-Position

    private decimal _positionX;

    [Data(true)]
    public decimal PositionX {
        get {
            return _positionX;
        }

        set {
            if (_positionX == value) {
                return;
            }

            this.RaisePropertyChanging("PositionX");
            _positionX = value;
            this.RaisePropertyChanged("PositionX");
        }
    }

    /// <summary>
    /// The raw positions are plain auto-properties without change notifications, persisted through
    /// Data(true), with -9999 as their initial value.
    /// </summary>
    [Data(true)]
    public int ReceivedRawPositionX { get; set; } = -9999;

    [Data(true)]
    public int SentRawPositionX { get; set; } = -9999;

    #endregion X-Position
    #region Z-Position

    private const decimal _initZValue = -9999m;
    private decimal _positionZ = _initZValue;

    [Data(true)]
    public decimal PositionZ {
        get {
            // Unlike the mix step, the default Z is the provider's maximum rather than its
            // Default.
            if (_positionZ == _initZValue && CustomProgram != null) {
                _positionZ = CustomProgramStepPositionZProvider.Max(this);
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

    [Data(true)]
    public int ReceivedRawPositionZ { get; set; } = -9999;

    [Data(true)]
    public int SentRawPositionZ { get; set; } = -9999;

    public decimal MinPositionZ => CustomProgramStepPositionZProvider.Min(this);
    public decimal MaxPositionZ => CustomProgramStepPositionZProvider.Max(this);

    #endregion Z-Position
    public override string Summary => $"X: {PositionX}mm Z: {PositionZ}mm";

    protected override void ValidateInternal(ValidationData validationData) {
        // X is first passed through ValidateMinMaxValue against the device range and then rounded
        // to 0.1 steps.
        PositionX = BusinessObject.HelperClasses.Math.Round(
            MinMaxValidator.ValidateMinMaxValue(PositionX, MinValue, MaxValue),
            0.1m);

        CustomProgramStepPositionZProvider.Validate(this);
        // The totals are written after this step's own validation, so following steps read the
        // validated positions.
        validationData.TotalPositionX = PositionX;
        validationData.TotalPositionZ = PositionZ;

        base.ValidateInternal(validationData);
    }
}
