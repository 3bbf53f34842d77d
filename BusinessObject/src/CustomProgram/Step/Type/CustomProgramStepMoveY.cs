namespace BusinessObject.CustomProgram.Step.Type;

using System;
using System.Xml;
using ActionId = BusinessObject.CustomProgram.Step.ActionId;
using BusinessObject.CustomProgram.Step.Provider;

[CustomProgramStepAction(ActionId.MoveY)]
[CustomProgramStepMode(CustomProgramMode.Automatic)]
public class CustomProgramStepMoveY : CustomProgramStep,
    ICustomProgramStepPositionYProvider {
    private const int _initYValue = -9999;

    /// <summary>
    /// Returns the -9999 sentinel itself rather than the provider default.
    /// </summary>
    public int DefaultPositionY => _initYValue;

    #region PositionY

    private int _positionY = _initYValue;

    [Data(true)]
    public int PositionY {
        get {
            // The lazy default is only resolved once a CustomProgram exists; until then the
            // sentinel is returned.
            if (_positionY == _initYValue && CustomProgram != null) {
                _positionY = CustomProgramStepPositionYProvider.Default(this);
            }

            return _positionY;
        }

        set {
            if (_positionY == value) {
                return;
            }

            this.RaisePropertyChanging("PositionY");
            _positionY = value;
            this.RaisePropertyChanged("PositionY");
        }
    }

    public int ReceivedRawPositionY { get; set; } = -9999;

    public int SentRawPositionY { get; set; } = -9999;

    public int MinPositionY => CustomProgramStepPositionYProvider.Min(this);
    public int MaxPositionY => CustomProgramStepPositionYProvider.Max(this);

    #endregion
    /// <summary>
    /// Example: a PositionY of 12345 shows as "Y: 12.35mm".
    /// </summary>
    public override string Summary => $"Y: {PositionY / 1000m:0.00}mm";

    protected override void ValidateInternal(ValidationData validationData) {
        CustomProgramStepPositionYProvider.Validate(this);
        validationData.TotalPositionY = PositionY;

        base.ValidateInternal(validationData);
    }

    public override void ReadXml(XmlReader reader, Version fileversion) {
        ReadXml(reader);
        if (fileversion < new Version(1, 0, 0, 0)) {
            // Older files store smaller values, so 123 becomes 12300; the change goes through the
            // setter and raises change events.
            PositionY *= 100;
        }
    }
}
