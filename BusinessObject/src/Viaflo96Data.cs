using System.Collections.Generic;

namespace BusinessObject
{
    /// <summary>
    /// General settings of a Viaflo96 and the settings of each of its heads.
    /// </summary>
    public class Viaflo96Data
    {
        public Viaflo96Data()
        {
            HeadData = new List<Viaflo96DataHead>();
        }

        public List<Viaflo96DataHead> HeadData { get; private set; }

        public int DeckBrightness { get; set; }
        public int Handlesensitivity { get; set; }
        public int DetentAOnOff { get; set; }
        public int DetentAPosition { get; set; }
        public int DetentBOnOff { get; set; }
        public int DetentBPosition { get; set; }
        public int DetentingStrength { get; set; }
        public int ColumnDetent { get; set; }
    }
}
