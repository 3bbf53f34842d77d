using System.Collections.Generic;
using System.Drawing;

namespace BusinessObject
{
    /// <summary>
    /// A kind of device (a row of tblpipettetype): its firmware id, family, channels and the tip
    /// volumes it takes. Id 0 stands for a device type the database does not know.
    /// </summary>
    public class PipetteType
    {
        public PipetteType(int id, List<VolumeType> volumeTypes, TipSpacingType tipSpacingType)
        {
            Id = id;
            VolumeTypes = volumeTypes ?? new List<VolumeType>();
            TipSpacingType = tipSpacingType;
        }

        public int Id { get; set; }
        public int FirmwareId { get; set; }
        public int Generation { get; set; }
        public PipetteId PipetteId { get; set; }
        public int ModelCode { get; set; }
        public Image Image { get; set; }
        public bool MultiChannel { get; set; }
        public int NrOfChannels { get; set; }
        public bool Voyager { get; set; }
        public TipTypes Tips { get; set; }
        public string VolumeDescription { get; set; }
        public List<VolumeType> VolumeTypes { get; private set; }
        public TipSpacingType TipSpacingType { get; set; }

        public bool TipSpacingAvailable => TipSpacingType != null;
    }
}
