/*
 * Rebuilds a 128x128 image from run-length-compressed 16-bit pixels. DecompressData is fed buffers
 * in turn and adds to _pixelData, whose position stays between calls. It returns true to ask for
 * more data. It returns false on a terminator code or once all 16384 pixels are filled, and
 * filling them triggers CreateImage. Each pixel is stored as RGB 5-6-5 and expanded to 8-bit
 * channels.
 */
using System.Drawing;
using HardwareInterface.Exceptions;

namespace HardwareInterface.HelperClasses
{
  internal class ImageParser
  {
    public const int ReadBufferSize = 1000;
    private const int TotalNbrOfPixels = 16384;

    private readonly char[] _pixelData = new char[TotalNbrOfPixels];
    private int _pixelDataIndex;

    public Image Image { get; private set; }

    public bool DecompressData(int numberOfBytes, char[] buffer)
    {
      var index = 0;
      
      // Throws an RS232Exception when the count given is larger than ReadBufferSize (1000).
      if (numberOfBytes > ReadBufferSize)
        throw new RS232Exception("Buffer overflow.");

      while (index < numberOfBytes)
      {
        var res = buffer[index++];

        // A control code of 255 or more ends decoding.
        if ((int)res >= 255)
          return false;

        // A code below 128 means res+1 literal pixels follow, each as a high byte then a low byte.
        // For example, res=2 reads 3 pixels and 6 bytes.
        if ((int)res < 128)
        {
          for (var i = 0; i <= res; i++)
          {
            _pixelData[_pixelDataIndex++] = (char)(256 * buffer[index] + buffer[index + 1]);
            index += 2;
            if (_pixelDataIndex >= TotalNbrOfPixels)
            {
              CreateImage();
              return false;
            }
          }
        }
        else
        {
          // A code of 128 or more repeats the next pixel res-127 times and uses only its 2 bytes.
          // For example, res=130 writes 3 copies.
          for (var i = 0; i < res - 127; i++)
          {
            _pixelData[_pixelDataIndex++] = (char)(256 * buffer[index] + buffer[index + 1]);
            if (_pixelDataIndex >= TotalNbrOfPixels)
            {
              CreateImage();
              return false;
            }
          }
          index += 2;
        }
      }
      return true;
    }

    private void CreateImage()
    {
      // An image is built only when exactly every pixel has been filled.
      if (_pixelDataIndex == TotalNbrOfPixels)
      {
        var bitmap = new Bitmap(128, 128);

        var index = 0;
        for (var y = 0; y < bitmap.Height; y++)
        {
          for (var x = 0; x < bitmap.Width; x++)
          {
            // Red is the top 5 bits, moved to the top of a byte. Values above 16 get their low 3
            // bits set, so a full field of 0xF800 gives 0xF8|7 = 255.
            int red = (_pixelData[index] & 0xf800) >> 8;
            if (red > 16)
              red |= 0x7;

            var green = (_pixelData[index] & 0x7E0) >> 3;
            if (green > 8)
              green |= 0x3;

            var blue = (_pixelData[index] & 0x1f) << 3;
            if (blue > 16)
              blue |= 0x7;

            bitmap.SetPixel(x, y, Color.FromArgb(red, green, blue));
            index++;
          }
        }
        Image = bitmap;
      }
    }

    public int DecompressedProcent
    {
      // Integer percentage filled; for example, 8192 pixels gives 50.
      get { return (_pixelDataIndex*100) / TotalNbrOfPixels; }
    }
  }
}
