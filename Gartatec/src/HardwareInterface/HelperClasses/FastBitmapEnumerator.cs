/*
 * Gives direct pointer access to the pixels of a Bitmap. FastBitmap locks the bitmap as 24-bit RGB
 * and turns x,y into addresses using a row stride padded to 4 bytes. Pixels can be walked in two
 * ways. FastBitmapEnumerator locks on construction and unlocks on Dispose. InitCurrentPixel and
 * GetNextPixel lock first and unlock themselves after the last row. The indexer works only while
 * the bitmap is locked, because _pBase is null otherwise.
 */
using System;
using System.Drawing;

namespace HardwareInterface.HelperClasses
{

  public class FastBitmapEnumerator : IDisposable
  {
    private int _x;
    private int _y;
    private readonly FastBitmap _fastBitmap;
    private unsafe PixelData* _pCurrentPixel;

    private readonly bool _locked;

    public unsafe FastBitmapEnumerator(FastBitmap fastBitmap)
    {
      fastBitmap.LockBitmap();
      _locked = true;

      _fastBitmap = fastBitmap;
      // Starts one column before the first pixel, so the first MoveNext lands on (0,0).
      _x = -1;
      _y = 0;
      _pCurrentPixel = fastBitmap[_x, _y];
    }

    public void Dispose()
    {
      if (_locked)
        _fastBitmap.UnlockBitmap();
    }

    public unsafe bool MoveNext()
    {
      _x++;
      _pCurrentPixel++;
      // At the end of a row the pointer is moved to the next row through the indexer rather than
      // by incrementing, so row padding is skipped.
      if (_x == _fastBitmap.Size.X)
      {
        _y++;
        // Returns false once past the last row; the bitmap stays locked until Dispose.
        if (_y == _fastBitmap.Size.Y)
          return false;

        _x = 0;
        _pCurrentPixel = _fastBitmap[0, _y];
      }
      return true;
    }

    public unsafe PixelData* Current
    {
      get
      {
        return _pCurrentPixel;
      }
    }
  }

  
  public class FastBitmap
  {
    private readonly Bitmap _bitmap;
    private int _width;
    private unsafe byte* _pBase = null;
    private unsafe PixelData* _pCurrentPixel = null;
    private System.Drawing.Imaging.BitmapData _bitmapData;
    private int _xLocation;
    private int _yLocation;
    private Point _size;
    internal bool Locked;

    public unsafe FastBitmap(Bitmap bitmap)
    {
      _bitmap = bitmap;
      var unit = GraphicsUnit.Pixel;
      var bounds = bitmap.GetBounds(ref unit);
      // Size is taken in pixels from GetBounds and is fixed at construction.
      _size = new Point((int)bounds.Width, (int)bounds.Height);
    }

    public void Save(string filename)
    {
      // Always writes JPEG data, whatever the file name's extension.
      _bitmap.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);
    }

    public Point Size
    {
      get
      {
        return _size;
      }
    }

    public Bitmap Bitmap
    {
      get
      {
        return _bitmap;
      }
    }

    public unsafe void InitCurrentPixel()
    {
      LockBitmap();
      _xLocation = 0;
      _yLocation = 0;
      _pCurrentPixel = (PixelData*)_pBase;
    }

    /// <summary>
    /// Returns the pixel at the current position and then advances. It returns null, and unlocks,
    /// once the position is past the last row.
    /// </summary>
    public unsafe PixelData* GetNextPixel()
    {
      var res = _pCurrentPixel;

      if (_yLocation == _size.Y)
      {
        UnlockBitmap();
        return null;
      }

      _xLocation++;
      _pCurrentPixel++;
      if (_xLocation == _size.X)
      {
        _xLocation = 0;
        _yLocation++;
        // After the last pixel, _yLocation equals _size.Y, so the next call takes the null branch
        // above.
        if (_yLocation < _size.Y)
          _pCurrentPixel = this[0, _yLocation];
      }

      return res;
    }

    

    public unsafe PixelData* this[int x, int y]
    {
      get
      {
        // Address is base + y*stride + x*pixel size. With a 3-byte PixelData and a stride of 32,
        // pixel (2,1) is at base+32+6=38.
        return (PixelData*)(_pBase + y * _width + x * sizeof(PixelData));
      }
    }

    public FastBitmapEnumerator GetEnumerator()
    {
      return new FastBitmapEnumerator(this);
    }

    /// <summary>
    /// Disposes the Bitmap passed into the constructor.
    /// </summary>
    public void Dispose()
    {
      _bitmap.Dispose();
    }

    public unsafe void LockBitmap()
    {
      var unit = GraphicsUnit.Pixel;

      var bounds = _bitmap.GetBounds(ref unit);

      var rect = new Rectangle((int)bounds.X, (int)bounds.Y,
        (int)bounds.Width, (int)bounds.Height);

      //Figure out the number of bytes in a row
      //This is rounded up to be a multiple of 4
      //bytes, since a scan line in an image must always be a multiple of 4 bytes
      //in length. 
      _width = (int)bounds.Width * sizeof(PixelData);
      // Rounds up to a multiple of 4. For example, a 10-pixel row of 3-byte pixels is 30 bytes,
      // and 4*(30/4+1) = 32.
      if (_width % 4 != 0)
      {
        _width = 4 * (_width / 4 + 1);
      }

      //Lock the bitmap
      _bitmapData = _bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

      //Get the starting pixel
      _pBase = (byte*)_bitmapData.Scan0.ToPointer();
      Locked = true;
    }

    public unsafe void UnlockBitmap()
    {
      _bitmap.UnlockBits(_bitmapData);
      _bitmapData = null;
      _pBase = null;
      Locked = false;
    }

  }
}
