/*
 * Sends a startup picture to the device. The image is scaled and rotated, then packed into one
 * 16-bit RGB565 value per pixel in _pixels. It is sent as eight 2048-pixel blocks, each prefixed
 * with the picture id and block number. Blocks go out one at a time, each queued from the previous
 * block's completion, with _blockNumber as the shared cursor. Once it reaches 8 the command
 * completes. InitializePixelData must run before the first WriteBlock, because the blocks read
 * from _pixels.
 */
using System;
using System.Drawing;
using HardwareInterface.Commands;
using HardwareInterface.HelperClasses;
using ParserMethods = HardwareInterface.HelperClasses.ParserMethods;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.WriteStartupImage)]
    internal class RS232CommandWriteStartupScreenGen3 : RS232Command
    {
        #region Constructors

        /// <summary>
        /// Holds 128x128 pixels, sent as 8 blocks of 2048 pixels at 2 bytes each.
        /// </summary>
        private const int TotalNbrOfPixels = 128 * 128;

        /// <summary>
        /// Sent as two bytes at the head of every block.
        /// </summary>
        private readonly int _pictureId;
        private readonly Image _picture;

        /// <summary>
        /// Index of the next block to send, from 0 to 8. It is incremented before that block's
        /// request is queued.
        /// </summary>
        private int _blockNumber;

        /// <summary>
        /// Each char holds one 16-bit RGB565 pixel, stored row by row.
        /// </summary>
        private readonly char[] _pixels = new char[TotalNbrOfPixels + 1];

        public RS232CommandWriteStartupScreenGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) 
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _pictureId = ((CommandWriteStartupPicture)command).PictureId;
            _picture = ((CommandWriteStartupPicture)command).Picture;
        }

        #endregion Constructors  

        #region Methods

        private unsafe void InitializePixelData()
        {
            // Scales to 128x128, then rotates 180°, which the device expects in this orientation.
            var bmp = (Bitmap)_picture.GetThumbnailImage(128, 128, null, IntPtr.Zero);
            bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);

            var fastBmp = new FastBitmap(bmp);
            {
                // Locks the bitmap bits so the loop can read pixels through pointers. UnlockBitmap
                // below releases them.
                fastBmp.LockBitmap();
                var size = fastBmp.Size;

                // Rows run outer and columns inner, so pixels are stored row by row. Example:
                // pixel x 5, y 2 goes to index 2*128+5 = 261.
                for (int y = 0; y < size.Y; y++)
                {
                    for (int x = 0; x < size.X; x++)
                    {
                        // px points at the pixel's color components, hence the -> access and the
                        // unsafe method.
                        var px = fastBmp[x, y];
                        // Packs the pixel into RGB565: 5 bits red, 6 green, 5 blue. Example: white
                        // 255,255,255 gives 0xF800|0x07E0|0x1F = 0xFFFF.
                        _pixels[(y * size.Y) + x] = (char)((((px->red & 0xf8) << 8) | ((px->green & 0xfc) << 3) | (px->blue >> 3)));
                    }
                }
            }
            fastBmp.UnlockBitmap();
        }

        private void WriteBlock()
        {
            // 12% per block, so 7 blocks give 84 and the 8th call reports 96.
            int progress = 12 * _blockNumber;

            ReportProgressChanged(progress);

            if (_blockNumber < 8)
            {
                string commandStr = string.Empty;
                // Block header: picture id in 2 bytes and block number in 1 byte, then 2048 pixels
                // at 2 bytes each, which is 4096 payload bytes.
                commandStr += ParserMethods.ConvertToByteString(_pictureId, 2);
                commandStr += ParserMethods.ConvertToByteString(_blockNumber, 1);

                // Block n covers pixels n*2048 through n*2048+2047, so block 7 ends at 16383, the
                // last pixel of the image.
                for (int px = _blockNumber*2048;px < (_blockNumber+1) * 2048;px++)
                {
                    // Each pixel is sent low byte first, then high byte.
                    commandStr += ((char)(_pixels[px] % 256)).ToString();
                    // Example: 0xF81F is sent as 0x1F, then 0xF8.
                    commandStr += ((char)(_pixels[px] / 256)).ToString();
                }

                _blockNumber++;

                // Each block's completion triggers the next, until _blockNumber reaches 8.
                Add(SerialPortCommandType.WriteStartupScreen, commandStr, OnWriteBlockCompleted, true, 0);
            }
            else
            {
                ReportProgressChanged(0, $"Writing startup screen picture ({_pictureId}) completed!");

                OnCompleted(new RS232CommandCompletedEventArgs());
            }
        }

        private void OnWriteBlockCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // The reply arguments are not checked. Every completion moves on to the next block.
            WriteBlock();
        }

        protected override void ExecuteCommandInternal()
        {
            if (_picture == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Picture not set to an instance of an object!", nameof(_picture))));
                return;
            }

            // InitializePixelData runs synchronously here, before the first block is queued.
            ReportProgressChanged(0, $"Writing startup screen picture ({_pictureId})...");
            InitializePixelData();
            WriteBlock();
        }

        #endregion Methods
    }
}
