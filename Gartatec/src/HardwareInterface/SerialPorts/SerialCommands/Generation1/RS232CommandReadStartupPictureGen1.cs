/*
 * Reads a startup picture from the pipettor's flash in 256-byte pages and decompresses it into an
 * image. Page 0 is read first to find where the chosen picture is stored; after that, pages are
 * read in pairs. The odd-page handler starts a chunk, and the even-page handler appends to it and
 * feeds the joined data to ImageParser. If DecompressData returns true, the next pair is
 * requested; if it returns false, the command ends with the image. The page number, the shared
 * char buffer, its fill index and the byte count carry over between handler calls, so the handlers
 * rely on this order.
 */
using System;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using HardwareInterface.HelperClasses;
using BusinessObject;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.ReadStartupImage)]
    internal class RS232CommandReadStartupPictureGen1 : RS232CommandGen1
    {
        private readonly int _pictureId;

        /// <summary>
        /// Holds one odd page's data followed by the next even page's data, up to 1000 chars.
        /// </summary>
        private char[] _buffer;
        private int _bufferIndex;
        /// <summary>
        /// Byte count from the latest odd page, passed to DecompressData after the even page is
        /// appended.
        /// </summary>
        private int _numberOfBytes;
        private int _pageNo;

        /// <summary>
        /// True until the first picture page is handled; that page has resolution fields and a
        /// longer header.
        /// </summary>
        private bool _firstPage;
        private ImageParser _imageParser;

        public RS232CommandReadStartupPictureGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _pictureId = ((CommandReadStartupPicture)command).PictureId;
        }

        private void ReadFlashPage(int pageNo, EventHandler<RS232CommunicatorCompletedEventArgs> parser)
        {
            var cmdContent = string.Empty;
            // The page number is sent as two bytes built by ConvertToByteString.
            cmdContent += ParserMethods.ConvertToByteString(pageNo, 2);

            Add(SerialPortCommandType.Get256BytePage, cmdContent, parser);
        }

        private void OnGetPageCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var errorCode = GetErrorCode(e.Result);
            if (errorCode != 0)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Error code not 0 at even page.", errorCode)));
                return;
            }

            // Picture 1's address is at offset 48 of page 0; any other id uses offset 80.
            int apSvpFpAddr;
            if (_pictureId == 1)
            {
                apSvpFpAddr = ParserMethods.ParseIntValue(e.Result, 48, 2);
            }
            else
            {
                apSvpFpAddr = ParserMethods.ParseIntValue(e.Result, 80, 2);
            }
            
            var startAddress = ParserMethods.ParseIntValue(e.Result, 20, 2);
            // The address is taken relative to the start address at offset 20 and doubled to give
            // a page number; for example, address 300 with start 290 gives page 20.
            _pageNo = (apSvpFpAddr - startAddress) * 2; //only odd pages!


            // A new buffer and parser are created once the picture's location is known, before the
            // first picture page is requested.
            _buffer = new char[1000];
            _bufferIndex = 0;
            _numberOfBytes = 0;
            _firstPage = true;
            _imageParser = new ImageParser();

            ReadFlashPage(_pageNo, OnGetOddPageCompleted);
        }

        private void OnGetEvenPageCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var errorCode = GetErrorCode(e.Result);
            if (errorCode != 0)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Error code not 0 at even page.", errorCode)));
                return;
            }

            // Drops the four-char reply header and appends after the odd page's data, so the
            // parser sees both pages as one block.
            var buffer = e.Result.Remove(0, 4);


            if (buffer.Length > _buffer.Length)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Buffer overflow.", 0)));
                return;
            }

            for (var i = 0; i < buffer.Length; i++)
            {
                _buffer[_bufferIndex] = buffer[i];
                _bufferIndex++;
            }

            // True means compressed data remains, so the next odd page is requested and progress
            // is reported; false means the picture is complete.
            if (_imageParser.DecompressData(_numberOfBytes, _buffer))
            {
                _pageNo++;
                ReadFlashPage(_pageNo, OnGetOddPageCompleted);
                ReportProgressChanged(_imageParser.DecompressedProcent, null);
                return;
            }

            OnCompleted(new RS232CommandCompletedEventArgs(_imageParser.Image));

        }

        private void OnGetOddPageCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var errorCode = GetErrorCode(e.Result);
            if (errorCode != 0)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Error code not 0 at odd page.", errorCode)));
                return;
            }

            // Two chars at offset 15, stored for the DecompressData call that follows the even
            // page.
            _numberOfBytes = ParserMethods.ParseIntValue(e.Result, 15, 2);
            string buffer;
            if (_firstPage)
            {
                _firstPage = false;
                // The first picture page must report 128 by 128 at offsets 17 and 18.
                if (ParserMethods.ParseIntValue(e.Result, 17, 1) != 128 ||
                    ParserMethods.ParseIntValue(e.Result, 18, 1) != 128)
                {
                    OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Invalid resolution", 0)));
                    return;
                }

                // The first page drops 13 header chars and later odd pages drop 9, so only the
                // chunk data is copied.
                buffer = e.Result.Remove(0, 13);
            }
            else
            {
                buffer = e.Result.Remove(0, 9);
            }

            // Resetting the fill index makes each odd page start a new block in _buffer,
            // overwriting the previous pair.
            _bufferIndex = 0;
            if (buffer.Length > _buffer.Length)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Buffer overflow.", 0)));
                return;
            }

            for (int i = 0; i < buffer.Length; i++)
            {
                _buffer[_bufferIndex] = buffer[i];
                _bufferIndex++;
            }
            _pageNo++;
            ReadFlashPage(_pageNo, OnGetEvenPageCompleted);

        }

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            ReportProgressChanged(100, string.Format("Reading startup screen picture ({0}) completed!", _pictureId));

            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            // Id 0 is rejected before page 0 is read to locate the picture.
            if (_pictureId == 0)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Picture id could not be 0!", "_pictureId")));
                return;
            }

            ReportProgressChanged(0, string.Format("Reading startup screen picture ({0})...", _pictureId));

            ReadFlashPage(0, OnGetPageCompleted);
        }
    }
}
