/*
 * Holds one pixel's colour as three bytes, declared blue, green, red.
 */
namespace HardwareInterface.HelperClasses
{
    public struct PixelData
    {
        public byte blue;
        public byte green;
        public byte red;
    }
}
