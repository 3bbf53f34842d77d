/*
 * Reads a startup picture out of pipette flash by requesting 256-byte pages one at a time and
 * feeding them to an ImageParser until it reports the image is complete. Page 0 yields the
 * starting page for the chosen picture. After that, two handlers alternate: the odd-page handler
 * loads one page into the buffer, and the even-page handler appends the following page and asks
 * the parser to decompress. Each handler queues the next read itself, so the fields carry state
 * between callbacks. A nonzero error code, an oversized payload or a wrong resolution fails the
 * command.
 */
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using HardwareInterface.HelperClasses;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.ReadStartupImage)]
    internal class RS232CommandReadStartupPictureGen1 : RS232CommandGen1
    {
        #region
        readonly int _pictureId;
        /// <summary>
        /// Holds one odd-page payload followed by the next even-page payload; each payload is
        /// checked against the 1000-character size.
        /// </summary>
        char[] _buffer;
        int _bufferIndex;
        /// <summary>
        /// Count taken from each odd-page header and passed to the parser together with the buffer.
        /// </summary>
        int _numberOfBytes;
        int _pageNo;
        /// <summary>
        /// True until the first image page is handled; that page has a longer header carrying the
        /// resolution bytes.
        /// </summary>
        bool _firstPage;
        ImageParser _imageParser;
        #endregion

        #region
        public RS232CommandReadStartupPictureGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial, command, commandCompletedHandler)
        {
            _pictureId = ((CommandReadStartupPicture)command).PictureId;
        }
        #endregion

        #region
        /// <summary>
        /// Encodes the page number as two bytes; the callback passed in decides which stage handles
        /// the reply.
        /// </summary>
        void ReadFlashPage(int pageNo, System.EventHandler<RS232CommunicatorCompletedEventArgs> parser)
        {
            var txRequest = string.Empty;
            txRequest += ParserMethods.ConvertToByteString(pageNo, 2);
            Add(SerialPortCommandType.Get256BytePage, txRequest, parser);
        }

        void OnGetPageCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            int errorCode = GetErrorCode(e.Result);

            if (errorCode != 0)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Error code not 0 at even page.", errorCode)));
                return;
            }

            // Picture 1 reads this value at offset 48, any other id at offset 80.
            int logoLen;
            if (_pictureId == 1)
            {
                logoLen = ParserMethods.ParseIntValue(e.Result, 48, 2, 0);
            }
            else
            {
                logoLen = ParserMethods.ParseIntValue(e.Result, 80, 2, 0);
            }
            int blockLength = ParserMethods.ParseIntValue(e.Result, 20, 2, 0);
            // Example: a value of 10 and a block length of 4 give start page (10 − 4) × 2 = 12.
            _pageNo = (logoLen - blockLength) * 2;
            // Resets all per-read state so the chain starts from an empty buffer and a fresh
            // parser.
            _buffer = new char[1000];
            _bufferIndex = 0;
            _numberOfBytes = 0;
            _firstPage = true;
            _imageParser = new ImageParser();

            ReadFlashPage(_pageNo, OnGetOddPageCompleted);
        }

        void OnGetEvenPageCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            int errorCode = (GetErrorCode(e.Result));
            if (errorCode != 0)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Error code not 0 at even page.", errorCode)));
                return;
            }
            // Drops the four-character prefix and appends after the odd page's data, since
            // _bufferIndex is not reset here.
            var result = e.Result.Remove(0, 4);
            if (result.Length > 1000)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Buffer overflow.", 0)));
                return;
            }

            for (int j = 0; j < result.Length; j++)
            {
                _buffer[_bufferIndex] = result[j];
                _bufferIndex++;
            }
            // While the parser returns true it needs more data, so the next page goes back to the
            // odd-page handler; false means the image is ready.
            if (_imageParser.DecompressData(_numberOfBytes, _buffer) == true)
            {
                _pageNo++;
                ReadFlashPage(_pageNo, OnGetOddPageCompleted);
                ReportProgressChanged(_imageParser.DecompressedProcent);
            }
            else
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_imageParser.Image));
            }
        }

        void OnGetOddPageCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            int errorCode = GetErrorCode(e.Result);
            if (errorCode != 0)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Error code not 0 at odd page.", errorCode)));
                return;
            }
            _numberOfBytes = ParserMethods.ParseIntValue(e.Result, 15, 2, 0);
            string result;
            if (_firstPage == true)
            {
                _firstPage = false;
                // The first page must carry 128 at both offsets 17 and 18, otherwise the picture
                // is rejected.
                if((ParserMethods.ParseIntValue(e.Result, 17, 1, 0)!=128)||(ParserMethods.ParseIntValue(e.Result, 18, 1, 0)!=128))
                {
                    OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Invalid resolution", 0)));
                    return;
                }
                result = e.Result.Remove(0, 13);
            }
            else
            {
                result = e.Result.Remove(0, 9);
            }
            // Each odd page restarts the buffer from position 0.
            _bufferIndex = 0;
            if (result.Length > 1000)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Buffer overflow.", 0)));
                return;

            }

            for (int j = 0; j < result.Length; j++)
            {
                _buffer[_bufferIndex] = result[j];
                _bufferIndex++;
            }

            _pageNo++;
            ReadFlashPage(_pageNo, OnGetEvenPageCompleted);
        }

        /// <summary>
        /// Reports 100% before raising completion.
        /// </summary>
        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            ReportProgressChanged(100, string.Format("Reading startup screen picture ({0}) completed!", _pictureId));
            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            // Id 0 is refused before any page is requested.
            if (_pictureId == 0)
            {
                OnFailed(new RS232ExceptionEventArgs(new System.ArgumentException("Picture id could not be 0!", "_pictureId")));
                return;
            }
            ReportProgressChanged(0, string.Format("Reading startup screen picture ({0})...", _pictureId));
            ReadFlashPage(0, OnGetPageCompleted);
        }
        #endregion
    }
}
