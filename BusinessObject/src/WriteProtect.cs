namespace BusinessObject
{
    /// <summary>
    /// Write protection flags of a device (non-zero = protected). Generation 1 reports them as six
    /// bytes; generation 2 and 3 as one bit field in the order of the properties, bit 0 first.
    /// </summary>
    public class WriteProtect
    {
        public WriteProtect()
        {
            Password = string.Empty;
        }

        public WriteProtect(int bits) : this()
        {
            PasswordProtect = bits & 1;
            StandardPrograms = (bits >> 1) & 1;
            CustomPrograms = (bits >> 2) & 1;
            Calibration = (bits >> 3) & 1;
            Toolbox = (bits >> 4) & 1;
            TipSpacing = (bits >> 5) & 1;
        }

        public int PasswordProtect { get; set; }
        public int StandardPrograms { get; set; }
        public int CustomPrograms { get; set; }
        public int Calibration { get; set; }
        public int Toolbox { get; set; }
        public int TipSpacing { get; set; }
        public string Password { get; set; }

        public bool CustomPrograms_b => CustomPrograms != 0;
    }
}
