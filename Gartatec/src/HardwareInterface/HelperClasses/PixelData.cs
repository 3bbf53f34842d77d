namespace HardwareInterface.HelperClasses
{
    /// <summary>
    /// One pixel as three colour bytes, laid out in blue, green, red order. Code that reads raw
    /// bitmap memory depends on this field order, so do not reorder the fields.
    /// </summary>
    public struct PixelData
    {
        /// <summary>
        /// The color of the blue pixel
        /// </summary>
        public byte blue;
        
        /// <summary>
        /// The color of the green pixel
        /// </summary>
        public byte green;
        
        /// <summary>
        /// The color of the red pixel
        /// </summary>
        public byte red;
    }
}
