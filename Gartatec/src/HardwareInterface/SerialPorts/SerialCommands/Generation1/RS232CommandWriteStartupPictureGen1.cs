/*
 * Writes a startup picture to the device's flash over the serial link. Execution first reads flash
 * block 0 to learn the first picture page and the start page for this picture id. It then scales
 * the picture to 128x128, packs each pixel into a 16-bit 5-6-5 value and run-length encodes the
 * pixels into page buffers, each closed once 500 bytes are filled. Pages are sent one at a time,
 * each as one or two 256-byte block writes followed by a stub command that triggers the next page.
 * Completion reports 100 percent.
 */
using System.Drawing;
using HardwareInterface.Commands;
using HardwareInterface.HelperClasses;
using System;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.WriteStartupImage)]
    class RS232CommandWriteStartupPictureGen1 : RS232CommandGen1
    {
        private const int PageSize = 512;
        private const int IconTypeIndex = 0;
        private const int IconBytesHighByteIndex = 1;
        private const int IconBytesLowByteIndex = 2;
        private const int IconHeightIndex = 3;
        private const int IconWidthIndex = 4;
        private const int IconUpperPadIndex = 5;
        private const int IconLowerPadIndex = 6;

        private readonly int _pictureId;
        private readonly Image _picture;

        /// <summary>
        /// Number of page buffers filled by the encoder; WritePageData stops when _currentPage
        /// reaches it.
        /// </summary>
        private int _pageCount;

        private int _currentPage;
        /// <summary>
        /// First picture page read from the device. Block numbers are counted from it, and a value
        /// of zero or less aborts the write.
        /// </summary>
        private int _flashPage1;
        /// <summary>
        /// One row of 524 chars per encoded page, for up to 100 pages; each char holds one byte
        /// value.
        /// </summary>
        private char[,] _outPixels;
        /// <summary>
        /// Device page number for each row of _outPixels.
        /// </summary>
        private char[] _outPages;

        public RS232CommandWriteStartupPictureGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            // The command must be a CommandWriteStartupPicture; any other type makes these casts
            // throw InvalidCastException.
            _pictureId = ((CommandWriteStartupPicture) command).PictureId;
            _picture = ((CommandWriteStartupPicture) command).Picture;
        }

        private void ReadFlashPage()
        {
            var parameter = string.Empty;
            // The parameter is block 0 encoded as two bytes; the reply is handled by
            // OnGetPageCompleted.
            parameter += ParserMethods.ConvertToByteString(0, 2);

            Add(SerialPortCommandType.Get256BytePage, parameter, OnGetPageCompleted, true);
        }

        #region GetPage1Completed Evevnt Handler
        private void OnGetPageCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            string results = e.Result;
            // Three two-byte values are taken from the reply at positions 20, 48 and 80; the first
            // must be positive for the picture to be written.
            _flashPage1 = ParserMethods.ParseIntValue(results, 20, 2);

            int noIdFlagPage = ParserMethods.ParseIntValue(results, 48, 2);
            int diluterFlagPage = ParserMethods.ParseIntValue(results, 80, 2);

            // save pic
            if (_flashPage1 > 0)
            {
                // The picture is scaled to a fixed 128x128, so pixelCount is 16384.
                var bmpNew = _picture.GetThumbnailImage(128, 128, null, default(IntPtr)) as Bitmap;

                FastBitmap new_bmp = new FastBitmap(bmpNew);
                new_bmp.LockBitmap();

                //create bgr565 buffer
                Point size = new_bmp.Size;
                int pixelCount = size.X * size.Y;

                char[] bgr565 = new char[pixelCount + 1];

                unsafe
                {
                    PixelData* pixelData;

                    for (int y = 0; y < size.Y; y++)
                    {
                        for (int x = 0; x < size.X; x++)
                        {
                            pixelData = new_bmp[x, y];
                            // Packs the top 5 bits of red into bits 11-15, the top 6 bits of green
                            // into bits 5-10 and the top 5 bits of blue into bits 0-4; for
                            // example, white (255,255,255) gives 0xFFFF.
                            bgr565[(y * size.X) + x] = (char)(((pixelData->red & 0xf8) << 8) | ((pixelData->green & 0xfc) << 3) | (pixelData->blue >> 3));
                        }
                    }
                }
                new_bmp.UnlockBitmap();

                // The first page's data starts at byte 9, after bytes 0-4 (page number, control
                // byte, payload length) and a four-byte image header in bytes 5-8; later pages
                // start at byte 5.
                int i = 9;
                int offset = i;
                int currPage = 0;
                int pixelIndex = 0;

                _outPixels = new char[100, 524];
                _outPages = new char[100];

                // Picture id 1 starts at the page read from position 48, and any other id starts
                // at the page read from position 80.
                int page = _pictureId == 1 ? noIdFlagPage : diluterFlagPage;

                // Header
                _outPixels[currPage, 5] = (char)size.Y;
                _outPixels[currPage, 6] = (char)size.X;
                _outPixels[currPage, 7] = '\0';
                _outPixels[currPage, 8] = '\0';

                // Two pixels are always held for comparison; they are written out by the records
                // below or by the footer.
                char nextPixel = bgr565[pixelIndex++];
                char nextNextPixel = bgr565[pixelIndex++];

                while (pixelIndex < pixelCount)
                {
                    // When a page reaches 500 bytes it is closed. Its header gets the page number,
                    // control byte 0x81 and the payload length, and four bytes starting with the
                    // next page number are appended. Encoding then resumes at byte 5 of the next
                    // row.
                    if (i >= 500)
                    {
                        _outPages[currPage] = (char)page;
                        _outPixels[currPage, 0] = (char)(page / 256);
                        _outPixels[currPage, 1] = (char)(page % 256);
                        _outPixels[currPage, 2] = (char)0x81;
                        _outPixels[currPage, 3] = (char)((i - offset) / 256);
                        _outPixels[currPage, 4] = (char)((i - offset) % 256);

                        _outPixels[currPage, i++] = (char)((page + 1) / 256);
                        _outPixels[currPage, i++] = (char)((page + 1) % 256);
                        _outPixels[currPage, i++] = (char)0x00;
                        _outPixels[currPage, i++] = (char)0x02;
                  
                        page++;
                        currPage++;

                        i = 5;
                        offset = 5;
                    }

                    // A run record covers linelength+1 equal pixels and is stored as
                    // linelength+128. For example, four equal pixels give linelength 3 and count
                    // byte 131, followed by the pixel's high and low byte.
                    int linelength = 0;
                    while (pixelIndex < pixelCount && (nextPixel == nextNextPixel && linelength < 126))
                    {
                        linelength++;
                        nextNextPixel = bgr565[pixelIndex++];
                    }

                    if (linelength > 0)
                    {
                        _outPixels[currPage, i++] = (char)(linelength + 128);
                        _outPixels[currPage, i++] = (char)(nextPixel / 256);
                        _outPixels[currPage, i++] = (char)(nextPixel % 256);
                        nextPixel = nextNextPixel;
                        if (pixelIndex < pixelCount)
                            nextNextPixel = bgr565[pixelIndex++];
                    }
                    else
                    {
                        // A literal record reserves its count byte first, then copies differing
                        // pixels until a repeat, 127 pixels or byte 500. The count is stored as
                        // the number of pixels minus one; for example, three pixels give 2.
                        int linelengthposition = i++;

                        while (pixelIndex < pixelCount && (nextPixel != nextNextPixel && linelength < 127 && i < 500))
                        {
                            _outPixels[currPage, i++] = (char)(nextPixel / 256);
                            _outPixels[currPage, i++] = (char)(nextPixel % 256);
                            nextPixel = nextNextPixel;
                            if (pixelIndex < pixelCount)
                                nextNextPixel = bgr565[pixelIndex++];
                            linelength++;
                        }
                        _outPixels[currPage, linelengthposition] = (char)(linelength - 1);
                    }
                }
                // The last page gets its page number here; its control byte is set to 1 below.
                _outPages[currPage] = (char)page;
                _outPixels[currPage, 0] = (char)(page / 256);
                _outPixels[currPage, 1] = (char)(page % 256);

                // Footer
                _outPixels[currPage, i++] = (char)1; // end of image
                _outPixels[currPage, i++] = (char)(nextPixel / 256);
                _outPixels[currPage, i++] = (char)(nextPixel % 256);
                _outPixels[currPage, i++] = (char)(nextNextPixel / 256);
                _outPixels[currPage, i++] = (char)(nextNextPixel % 256);

                _outPixels[currPage, 2] = (char)1; // add end of image in first byte of field control byte
                _outPixels[currPage, 3] = (char)((i - offset) / 256);
                _outPixels[currPage, 4] = (char)((i - offset) % 256);

                // For example, 3 filled rows give _pageCount 3, and sending starts from row 0.
                _pageCount = currPage + 1;
                _currentPage = 0;
                WritePageData();
            }
            else
            {
                OnFailed(new RS232ExceptionEventArgs(
                    new InvalidOperationException("Picture flash page not available on device!")));
            }
        }

        private void WritePageData()
        {
            if (_currentPage < _pageCount)
            {
                // Report page progress                
                int percentage = (100 / _pageCount) * _currentPage;
                ReportProgressChanged(percentage, null);

                // Send 256 byte blocks - 2 blocks per page, except the last one
                char page = _outPages[_currentPage];
                string pagedata = "";

                int bytesInPage = 0;

                // Each row is sent with its header and payload, sized from the length stored in
                // bytes 3 and 4. The final row adds 9 to that length; the others add 5 plus 8.
                if (_outPixels[_currentPage, 2] == 1) // check if field control flags has an end of picture indicator
                {
                    bytesInPage = 9 + ParserMethods.ParseIntValue(_outPixels[_currentPage, 3].ToString() + _outPixels[_currentPage, 4].ToString(), 0, 2, 0);
                } else
                {
                    bytesInPage = 5 + ParserMethods.ParseIntValue(_outPixels[_currentPage, 3].ToString() + _outPixels[_currentPage, 4].ToString(), 0, 2, 0) + 8;
                }

                // fill picture payload
                for (int i = 0; i < bytesInPage; i++)
                {
                    pagedata += _outPixels[_currentPage, i].ToString();
                }

                // Blocks are counted from _flashPage1, two per page; for example, page
                // _flashPage1+3 writes block 6 and, when the data exceeds 256 bytes, block 7.
                int blockNumber = ((page - _flashPage1) * 2); // these are the first two blocks in a page -> 256 bytes each, make correct pointer

                string parameter = string.Empty
                    + ParserMethods.ConvertToByteString(blockNumber, 2)
                    + pagedata.Substring(0, pagedata.Length >= 256 ? 256 : pagedata.Length);

                Add(SerialPortCommandType.Set256BytePage, parameter, null, true);

                //if bytes to write is greater tham 256, write another page to flash
                if (pagedata.Length > 256)
                {
                    blockNumber++;
                    parameter =
                        ParserMethods.ConvertToByteString(blockNumber, 2)
                        + pagedata.Substring(256);

                    Add(SerialPortCommandType.Set256BytePage, parameter, null, true);
                }

                _currentPage++;
                // The stub queued after the writes calls WritePageData again, so the next page is
                // built only when the stub runs.
                Add(new RS232CommandStub((sender, args) => WritePageData()));
            }
            else
            {
                // Reached after the last page; OnCompleted adds the final 100 percent report.
                OnCompleted(new RS232CommandCompletedEventArgs(null));
            }
        }

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            ReportProgressChanged(100, string.Format("Writing startup screen picture ({0}) completed!", _pictureId));
            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            // A missing picture fails before any serial traffic.
            if (_picture == null)
            {
                OnFailed(new RS232ExceptionEventArgs(
                    new ArgumentException("Picture not set to an instance of an object!", "_picture")));
                return;
            }

            ReportProgressChanged(0, string.Format("Writing startup screen picture ({0})...", _pictureId));
            ReadFlashPage();
        }
        #endregion
    }
}
