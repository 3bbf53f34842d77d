using System.Drawing;
using System.Globalization;

namespace BusinessObject
{
    /// <summary>
    /// One tip volume (a row of tblVolumeType): the allowed volume range, the step widths of the
    /// volume inputs and the factors that turn a volume into motor steps.
    /// </summary>
    public class VolumeType
    {
        public short Id { get; set; }
        public decimal Volume { get; set; }
        public Color ColorCode { get; set; }

        /// <summary>
        /// Number format of the volumes of this type, e.g. "0.00".
        /// </summary>
        public string Accuracy { get; set; }

        public decimal Min { get; set; }
        public decimal Max { get; set; }
        public decimal ExtendedMin { get; set; }
        public decimal ExtendedMax { get; set; }
        public decimal StepCoarse { get; set; }
        public decimal StepFine { get; set; }
        public decimal VolumeToStepsMultiplicator { get; set; }
        public decimal VolumeToStepsMultiplicatorGen2 { get; set; }

        public string VolumeWithUnit => Volume.ToString("0.###", CultureInfo.InvariantCulture) + "\u00b5l";

        public override string ToString() => VolumeWithUnit;
    }
}
