namespace BusinessObject
{
    /// <summary>
    /// Tip spacing range of a spacing (Voyager) pipette with the given number of channels.
    /// </summary>
    public class TipSpacingType
    {
        public int Channels { get; set; }
        public decimal SpacingMin { get; set; }
        public decimal SpacingMax { get; set; }
        public decimal SpacingStep { get; set; }
        public decimal DefaultFirst { get; set; }
        public decimal DefaultMiddle { get; set; }
        public decimal DefaultLast { get; set; }

        /// <summary>
        /// Number format of the spacing values, e.g. "0.0".
        /// </summary>
        public string Accuracy { get; set; }
    }
}
