/*
 * Uploads a startup screen image to a Gen2 device. The picture is scaled to 128x128 and turned by
 * 180 degrees, and each pixel is packed into a 16-bit RGB 5-6-5 value in _pixels. WriteBlock then
 * sends 8 blocks of 2048 pixels. Each block is queued from the previous block's completion
 * callback, and the ninth call completes the command. Progress rises by 12 per block.
 */
using System.Drawing;
using HardwareInterface.Exceptions;
using HardwareInterface.Commands;
using HardwareInterface.HelperClasses;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{

  [CommandGen2Mapping(Command.CommandType.WriteStartupImage)]
  internal class RS232CommandWriteStartupScreenGen2 : RS232Command
  {
    private const int TotalNbrOfPixels = 16384;

    private readonly int _pictureId;
    private readonly Image _picture;
    private readonly char[] _pixels = new char[TotalNbrOfPixels+1];
    private int _blockNumber;

    /// <summary>
    /// Wireless ports get 8000 instead of 5000.
    /// </summary>
    protected override int DefaultTimeout
    {
      get
      {
        if (!InterfaceSerial.IsPortWireless)
          return 5000;

        return 8000;
      }
    }

    public RS232CommandWriteStartupScreenGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
      : base(interfaceSerial, command, commandCompletedHandler)
    {
      _pictureId = ((CommandWriteStartupPicture)command).PictureId;
      _picture = ((CommandWriteStartupPicture)command).Picture;
    }

    private unsafe void InitializePixelData()
    {
      // Scaled to the device's 128x128 screen.
      var bitmap = (Bitmap)_picture.GetThumbnailImage(128, 128, null, new System.IntPtr());
      bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
      var rectTemp = new FastBitmap(bitmap);

      rectTemp.LockBitmap();
      var size = rectTemp.Size;
      for (var y = 0; y < size.Y; y++)
      {
        for (var x = 0; x < size.X; x++)
        {
          PixelData* color = rectTemp[x, y];
          // Indexing by y*size.Y works because the image is square. Packing puts the top 5 bits of
          // red, 6 of green and 5 of blue into one value, so white (255,255,255) becomes 0xFFFF.
          _pixels[y * size.Y + x] = (char)(((color->red & 248) << 8) | ((color->green & 252) << 3) | ((color->blue & 248) >> 3));
        }
      }
      rectTemp.UnlockBitmap();
    }

    private void WriteBlock()
    {
      var progress = 12*_blockNumber;
      ReportProgressChanged(progress);

      // Block numbers 0 to 7 cover all 16384 pixels, since 8*2048 = 16384.
      if (_blockNumber < 8)
      {
        var parameter = string.Empty;
        parameter += ParserMethods.ConvertToByteString(_pictureId, 2);
        parameter += ParserMethods.ConvertToByteString(_blockNumber, 1);

        for (var i = (_blockNumber * (1024 * 2)); i < ((_blockNumber + 1) * (1024 * 2)); i++)
        {
          // Each pixel is sent low byte first, so one block carries 4096 bytes of pixel data after
          // the id and block number.
          parameter += ((char)(_pixels[i] % 256)).ToString();
          parameter += ((char)(_pixels[i] / 256)).ToString();
        }
        // Incremented before queuing, so the completion callback sends the next block.
        _blockNumber++;

        Add(SerialPortCommandType.WriteStartupScreen, parameter, OnWriteBlockCompleted, true, 0, 2);
      }
      else
      {
        // After the last block, progress is reported as 0 together with the completion message.
        ReportProgressChanged(0, string.Format("Writing startup screen picture ({0}) completed!", _pictureId));
        OnCompleted(new RS232CommandCompletedEventArgs());
      }
    }

    private void OnWriteBlockCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
    {
      // Sends the next block, or finishes once all 8 blocks have been sent.
      WriteBlock();
    }

    protected override void ExecuteCommandInternal()
    {
      if (_picture == null)
      {
        // A missing picture fails before any conversion or sending.
        OnFailed(new RS232ExceptionEventArgs(new System.ArgumentException("Picture not set to an instance of an object!", "_picture")));
        return;
      }

      ReportProgressChanged(0, string.Format("Writing startup screen picture ({0})...", _pictureId));

      InitializePixelData();
      WriteBlock();
    }
  }
}
