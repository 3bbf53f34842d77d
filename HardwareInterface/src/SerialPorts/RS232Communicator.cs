/*
 * Sends one framed request over a serial port and waits for the matching reply. The frame holds a
 * two-byte length, a checksum byte, a two-byte sequence number, a resend flag, a two-byte type and
 * the data, escaped and wrapped in STX and ETX. Replies are parsed byte by byte by a state machine
 * fed from both DataReceived and a 10 ms poll timer, all under one lock shared with the timeout
 * timer. Timeouts and framing errors resend until RetryOnError sends are used. Execute starts the
 * exchange, and the outcome goes out once, through the constructor's handler and Completed or
 * through Failed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using System.IO.Ports;
using HardwareInterface.Exceptions;
using HardwareInterface.HelperClasses;

namespace HardwareInterface.SerialPorts
{
    internal class RS232Communicator : IAsyncWorker
    {
        /// <summary>
        /// Framing bytes: STX opens a frame, ETX closes it, and ESC is sent before any inner byte
        /// equal to one of these three so the receiver reads it literally.
        /// </summary>
        private const int CharStx = 0x02;
        private const int CharEtx = 0x03;
        private const int CharEsc = 0x1B;
        /// <summary>
        /// Raised with RS232CommunicatorCompletedEventArgs carrying the reply data, after the
        /// handler passed to the constructor has run.
        /// </summary>
        public event EventHandler Completed;

        protected virtual void OnCompleted(RS232CommunicatorCompletedEventArgs e)
        {
            if (_completedHandler != null)
            {
                _completedHandler(this, e);
            }

            var handler = Completed;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<RS232ExceptionEventArgs> Failed;

        protected virtual void OnFailed(RS232ExceptionEventArgs e)
        {
            var handler = Failed;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// With ExpectAnswer false, the message is sent once and success with an empty result is
        /// reported right after the write. Timeout is the wait per send in milliseconds.
        /// RetryOnError is the total number of sends: with 3, a message goes out at most three
        /// times.
        /// </summary>
        internal bool ExpectAnswer { get; set; }
        internal int Timeout { get; set; }
        internal int RetryOnError { get; set; }

        /// <summary>
        /// Parser position within a reply frame, kept in a field because one frame may arrive
        /// across several DataReceived or poll calls.
        /// </summary>
        private enum ReceivedState
        {
            WaitForStx,
            WaitForLength,
            WaitForChecksum,
            WaitForSequenceNumber,
            WaitForResendFlag,
            WaitForMessageType,
            WaitForData,
            WaitForEtx
        };

        /// <summary>
        /// Protocol error codes; the numeric value becomes the RS232Exception code once sends run
        /// out.
        /// </summary>
        private enum ErrorStatus
        {
            NoError,
            ComStxInLength = 3,
            ComWrongLength,
            ComStxInChecksum,
            ComStxInSequenceNumber,
            ComWrongSequenceNumber,
            ComStxInResendFlag,
            ComStxInMessageType,
            ComWrongMessageType,
            ComStxInData,
            ComWrongChecksum,
            ComNoEtx
        }

        /// <summary>
        /// Guards the sequence counter shared by all instances.
        /// </summary>
        private static readonly object LockObject = new object();

        private SerialPort _serialPort;
        private readonly int _commandType;
        private readonly string _data;
        private readonly ParserMethods _parserMethods;
        private EventHandler<RS232CommunicatorCompletedEventArgs> _completedHandler;
        /// <summary>
        /// Sequence number of the latest send; a reply must echo it.
        /// </summary>
        private int _messageSequenceNumber;
        /// <summary>
        /// Static, so numbers keep rising across messages and instances.
        /// </summary>
        private static int _globalSequenceNumber;

        private Timer _timeoutTimer;
        private readonly Timer _pollTimer = new Timer { Interval = 10 };
        /// <summary>
        /// Sends made so far for this message, compared with RetryOnError.
        /// </summary>
        private int _repeatCount;
        /// <summary>
        /// True from the first send until CommunicationFinished; readers and timeout ticks do
        /// nothing while it is false, and SendMessage uses it to tell a first send from a resend.
        /// </summary>
        private bool _busyFlg;

        private ReceivedState _comState = ReceivedState.WaitForStx;
        private bool _lastCharWasEsc;

        /// <summary>
        /// Set at the start of each two-byte field (length, sequence number, type) so the next byte
        /// is taken as the high byte.
        /// </summary>
        private bool _readHighByteFlg = true;

        /// <summary>
        /// Collects reply data bytes and is also the lock that keeps polling, DataReceived and
        /// timeout ticks from running at the same time.
        /// </summary>
        private readonly StringBuilder _inBuffer = new StringBuilder();
        private int _receivedMessageType;
        private int _receivedChecksum;
        private int _sequenceNumber;
        private int _length;
        private int _calculatedChecksum;

        internal RS232Communicator(int commandType, string data, ParserMethods parserMethods, EventHandler<RS232CommunicatorCompletedEventArgs> completedHandler)
        {
            _commandType = commandType;
            _data = data;
            _parserMethods = parserMethods;
            _completedHandler = completedHandler;
            ExpectAnswer = true;
            Timeout = 2000;
            RetryOnError = 3;
        }

        /// <summary>
        /// Hooks the reader to the port event and the poll timer before sending, so a quick reply
        /// is not missed.
        /// </summary>
        public void Execute(SerialPort serialPort)
        {
            _serialPort = serialPort;
            _serialPort.DataReceived += OnDataArrived;
            _pollTimer.Elapsed += OnDataArrived;
            _pollTimer.Start();
            SendMessage();
        }

        private void CommunicationFinished(string result, RS232Exception exception = null)
        {
            // After this, handlers are cleared, so a late byte or timer tick cannot report a
            // second result, and nothing more is read for this message.
            _busyFlg = false;
            _pollTimer.Stop();
            _serialPort.DataReceived -= OnDataArrived;
            if (exception == null)
            {
                var ea = new RS232CommunicatorCompletedEventArgs(result);
                OnCompleted(ea);
            }
            else
            {
                OnFailed(new RS232ExceptionEventArgs(exception));
            }

            _completedHandler = null;
            Completed = null;
            Failed = null;
        }

        /// <summary>
        /// Returns 1, 2, ... 65000 and then wraps back to 1; it never returns 0.
        /// </summary>
        private static int GetNextSequenceNumber()
        {
            lock (LockObject)
            {
                _globalSequenceNumber++;
                if (_globalSequenceNumber > 65000)
                {
                    _globalSequenceNumber = 1;
                }
                return _globalSequenceNumber;
            }
        }

        /// <summary>
        /// Builds, escapes and writes one frame; called for the first send and for every resend,
        /// each time with a fresh sequence number. A failure while building or writing ends the
        /// exchange through Failed without a retry.
        /// </summary>
        private void SendMessage()
        {
            try
            {
                // Data starts at index 8, so ReceiveDataOffset must be at least 8; any slots
                // beyond the data stay zero chars.
                var messageLength = _data.Length + _parserMethods.ReceiveDataOffset;
                var message = new char[messageLength];
                var escapedMessage = new StringBuilder();

                // Only the first send resets the repeat count and creates the timeout timer;
                // resends reuse both.
                if (!_busyFlg)
                {
                    _busyFlg = true;
                    _repeatCount = 0;

                    if (ExpectAnswer)
                    {
                        _timeoutTimer = new Timer {Interval = Timeout};
                        _timeoutTimer.Elapsed += OnTimeoutTimerTick;
                    }
                }

                // A resend also gets a new number, so a late reply to an earlier attempt fails the
                // sequence check.
                _messageSequenceNumber = GetNextSequenceNumber();

                // Length
                message[0] = (char)(messageLength / 256);
                message[1] = (char)(messageLength % 256);

                // Sequence number
                message[2] = (char)0;
                // Values above 255 are split big-endian over two bytes, as with the length above:
                // 300 becomes 1 and 44. Slot 2 holds zero until the checksum is computed, so the
                // checksum does not count itself.
                message[3] = (char)(_messageSequenceNumber / 256);
                message[4] = (char)(_messageSequenceNumber % 256);

                // resend flag
                message[5] = (char)0;

                // message type
                message[6] = (char)(_commandType / 256);
                message[7] = (char)(_commandType % 256);

                // Data chars are copied as they are; each must fit in a byte, since the cast to
                // byte below keeps only the low 8 bits.
                for (var i = 0; i < _data.Length; i++)
                    message[8 + i] = _data[i];

                // Sums every header and data slot while slot 2 is still zero: a sum of 500 gives
                // 500 % 256 = 244, stored as 256 - 244 = 12.
                message[2] = (char)BuildCheckSum(message, messageLength);

                // Escaping comes after the checksum, so the checksum covers the unescaped bytes,
                // and the receiver removes escapes before summing.
                for (var i = 0; i < messageLength; i++)
                {
                    if (message[i] == CharStx || message[i] == CharEtx || message[i] == CharEsc)
                        escapedMessage.Append((char)CharEsc);
                    escapedMessage.Append(message[i]);
                }

                // STX and ETX are added unescaped, so only they mark the frame bounds.
                escapedMessage.Insert(0, (char)CharStx);
                escapedMessage.Append((char)CharEtx);

                var sendData = new byte[escapedMessage.Length];
                for (var i = 0; i < escapedMessage.Length; i++)
                {
                    sendData[i] = (byte)escapedMessage[i];
                }

                // Drops any bytes left from an earlier reply before writing.
                _serialPort.DiscardInBuffer();
                _serialPort.Write(sendData, 0, escapedMessage.Length);

                // Counted after a successful write; with RetryOnError 3, the timeout and error
                // paths resend after counts 1 and 2 and give up at 3.
                _repeatCount++;

                if (ExpectAnswer)
                {
                    _timeoutTimer.Start();
                }
                else
                {
                    CommunicationFinished(string.Empty);
                }
            }
            catch (Exception ex)
            {
                // The timer is still null if no answer is expected or the failure came before it
                // was created.
                if (_timeoutTimer != null)
                {
                    _timeoutTimer.Stop();
                }
                CommunicationFinished(string.Empty, new RS232Exception("See inner exception for more details.", ex, 0));
            }
        }

        /// <summary>
        /// The receiver checks this by summing the same bytes and applying (256 - sum) &amp; 0xff.
        /// </summary>
        private static int BuildCheckSum(IList<char> message, int messageLength)
        {
            var sum = 0;

            for (var i = 0; i < messageLength; i++)
            {
                sum += message[i];
            }

            return (256 - (sum % 256));
        }

        private void OnTimeoutTimerTick(object sender, System.EventArgs e)
        {
            // Taken with the reader's lock, so a tick never runs beside the parsing of a reply;
            // a tick that was queued before the exchange finished does nothing.
            lock (_inBuffer)
            {
                if (!_busyFlg) return;
                // Stopped here; SendMessage starts it again after the next write.
                _timeoutTimer.Stop();

                // Each tick counts as one failed send: resend while sends remain, otherwise fail
                // with a TimeoutException inside an RS232Exception.
                if (_repeatCount < RetryOnError)
                {
                    SendMessage();
                }
                else
                {
                    CommunicationFinished(string.Empty, new RS232Exception("See inner exception for more details.", new TimeoutException("Timeout"), 0));
                }
            }
        }

        /// <summary>
        /// SerialPort.DataReceived never fires under Mono, so what arrives is also polled; both feed
        /// OnDataReceived, one at a time.
        /// </summary>
        private void OnDataArrived(object sender, System.EventArgs e)
        {
            lock (_inBuffer)
            {
                // The busy and IsOpen checks make ticks or events after the finish, or on a closed
                // port, do nothing.
                if (_busyFlg && _serialPort.IsOpen && _serialPort.BytesToRead > 0)
                {
                    // OnDataReceived ignores both arguments, so null is passed for the event data.
                    OnDataReceived(sender, null);
                }
            }
        }

        /// <summary>
        /// Reads bytes until the frame is complete, an error is found, the exchange ends or the
        /// port has no more bytes. Progress stays in the parser fields, so the next call continues
        /// mid-frame. An error leads to a resend while sends remain, otherwise to failure; a
        /// complete reply ends the exchange.
        /// </summary>
        private void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (!ExpectAnswer) return;

            bool messageCompleted = false;
            ErrorStatus errorStatus = ErrorStatus.NoError;

            try
            {
                while (_busyFlg && errorStatus == ErrorStatus.NoError && !messageCompleted && _serialPort.BytesToRead > 0)
                {
                    var data = (char)_serialPort.ReadByte();
                    switch (_comState)
                    {
                        case ReceivedState.WaitForStx:
                            {
                                // Bytes before STX are skipped; STX resets the per-frame fields.
                                if (data == CharStx)
                                {
                                    _lastCharWasEsc = false;
                                    _readHighByteFlg = true;
                                    _calculatedChecksum = 0;
                                    _length = 0;
                                    _comState = ReceivedState.WaitForLength;
                                }
                            }
                            break;
                        case ReceivedState.WaitForLength:
                            {
                                // An ESC that is not itself escaped only marks the next byte as
                                // literal; the same pattern repeats in every state after STX.
                                if (data == (char)CharEsc && !_lastCharWasEsc)
                                {
                                    _lastCharWasEsc = true;
                                }
                                else
                                {
                                    // An unescaped STX inside a frame is an error, not a restart.
                                    if (!_lastCharWasEsc && data == (char)CharStx)
                                    {
                                        errorStatus = ErrorStatus.ComStxInLength;
                                    }
                                    else if (_readHighByteFlg)
                                    {
                                        // High byte first: high 0x01 then low 0x2C gives (1 << 8)
                                        // + 44 = 300.
                                        _readHighByteFlg = false;
                                        _length += data;
                                        _length <<= 8;
                                        _calculatedChecksum = UpdateReceivedCheckSum(_calculatedChecksum, data);
                                    }
                                    else
                                    {
                                        _length += data;
                                        _calculatedChecksum = UpdateReceivedCheckSum(_calculatedChecksum, data);
                                        // 8 is the header alone (length 2, checksum 1, sequence 2,
                                        // resend 1, type 2), so a reply may carry at most 4992
                                        // data bytes.
                                        if (_length < 8 || _length > 5000)
                                        {
                                            errorStatus = ErrorStatus.ComWrongLength;
                                        }
                                        else
                                        {
                                            _comState = ReceivedState.WaitForChecksum;
                                        }
                                    }
                                    _lastCharWasEsc = false;
                                }
                            }
                            break;
                        case ReceivedState.WaitForChecksum:
                            {
                                if (data == (char)CharEsc && !_lastCharWasEsc)
                                {
                                    _lastCharWasEsc = true;
                                }
                                else
                                {
                                    if (!_lastCharWasEsc && data == (char)CharStx)
                                    {
                                        errorStatus = ErrorStatus.ComStxInChecksum;
                                    }
                                    else
                                    {
                                        // The checksum byte is stored but not added to the running
                                        // sum.
                                        _receivedChecksum = data;
                                        _readHighByteFlg = true;
                                        _sequenceNumber = 0;
                                        _comState = ReceivedState.WaitForSequenceNumber;
                                    }
                                    _lastCharWasEsc = false;
                                }
                            }
                            break;
                        case ReceivedState.WaitForSequenceNumber:
                            {
                                if (data == (char)CharEsc && !_lastCharWasEsc)
                                {
                                    _lastCharWasEsc = true;
                                }
                                else
                                {
                                    if (!_lastCharWasEsc && data == (char)CharStx)
                                    {
                                        errorStatus = ErrorStatus.ComStxInSequenceNumber;
                                    }
                                    else if (_readHighByteFlg)
                                    {
                                        _readHighByteFlg = false;
                                        _sequenceNumber += data;
                                        _sequenceNumber <<= 8;
                                        _calculatedChecksum = UpdateReceivedCheckSum(_calculatedChecksum, data);
                                    }
                                    else
                                    {
                                        _sequenceNumber += data;
                                        _calculatedChecksum = UpdateReceivedCheckSum(_calculatedChecksum, data);
                                        // The reply must echo the number of the latest send; a
                                        // reply to an earlier attempt ends up here and causes a
                                        // resend.
                                        if (_sequenceNumber != _messageSequenceNumber)
                                        {
                                            errorStatus = ErrorStatus.ComWrongSequenceNumber;
                                        }
                                        else
                                        {
                                            _comState = ReceivedState.WaitForResendFlag;
                                        }
                                    }
                                    _lastCharWasEsc = false;
                                }
                            }
                            break;
                        case ReceivedState.WaitForResendFlag:
                            {
                                if (data == (char)CharEsc && !_lastCharWasEsc)
                                {
                                    _lastCharWasEsc = true;
                                }
                                else
                                {
                                    if (!_lastCharWasEsc && data == (char)CharStx)
                                    {
                                        errorStatus = ErrorStatus.ComStxInResendFlag;
                                    }
                                    else
                                    {
                                        // The resend flag is only counted in the checksum, never
                                        // examined.
                                        _calculatedChecksum = UpdateReceivedCheckSum(_calculatedChecksum, data);
                                        _readHighByteFlg = true;
                                        _receivedMessageType = 0;
                                        _comState = ReceivedState.WaitForMessageType;
                                    }
                                    _lastCharWasEsc = false;
                                }
                            }
                            break;
                        case ReceivedState.WaitForMessageType:
                            {
                                if (data == (char)CharEsc && !_lastCharWasEsc)
                                {
                                    _lastCharWasEsc = true;
                                }
                                else
                                {
                                    if (!_lastCharWasEsc && data == (char)CharStx)
                                    {
                                        errorStatus = ErrorStatus.ComStxInMessageType;
                                    }
                                    else if (_readHighByteFlg)
                                    {
                                        _readHighByteFlg = false;
                                        _receivedMessageType += data;
                                        _receivedMessageType <<= 8;
                                        _calculatedChecksum = UpdateReceivedCheckSum(_calculatedChecksum, data);
                                    }
                                    else
                                    {
                                        _receivedMessageType += data;
                                        _calculatedChecksum = UpdateReceivedCheckSum(_calculatedChecksum, data);
                                        // A reply whose type differs from the request's command
                                        // type is rejected as a protocol error.
                                        if (_receivedMessageType != _commandType)
                                        {
                                            errorStatus = ErrorStatus.ComWrongMessageType;
                                        }
                                        else
                                        {
                                            _inBuffer.Length = 0;
                                            // A header-only reply (length 8) has no data and goes
                                            // straight to the ETX check.
                                            _comState = _length == 8 ? ReceivedState.WaitForEtx : ReceivedState.WaitForData;
                                        }
                                    }
                                    _lastCharWasEsc = false;
                                }
                            }
                            break;
                        case ReceivedState.WaitForData:
                            {
                                if (data == (char)CharEsc && !_lastCharWasEsc)
                                {
                                    _lastCharWasEsc = true;
                                }
                                else
                                {
                                    if (!_lastCharWasEsc && data == (char)CharStx)
                                    {
                                        errorStatus = ErrorStatus.ComStxInData;
                                    }
                                    else
                                    {
                                        _inBuffer.Append(data.ToString(_parserMethods.CultureInfo));
                                        _calculatedChecksum = UpdateReceivedCheckSum(_calculatedChecksum, data);
                                        // The data count is the length minus the 8 header bytes: a
                                        // length of 12 means 4 data bytes.
                                        if (_inBuffer.Length >= _length - 8)
                                        {
                                            _comState = ReceivedState.WaitForEtx;
                                        }
                                    }
                                    _lastCharWasEsc = false;
                                }
                            }
                            break;
                        case ReceivedState.WaitForEtx:
                            {
                                if (data == (char)CharEsc && !_lastCharWasEsc)
                                {
                                    _lastCharWasEsc = true;
                                }
                                else
                                {
                                    // Only ETX may follow the data; any other unescaped-or-escaped
                                    // byte fails the frame.
                                    if (data == (char)CharEtx)
                                    {
                                        // A running sum of 244 gives (256 - 244) & 0xff = 12,
                                        // which must equal the received checksum byte.
                                        _calculatedChecksum = (256 - (_calculatedChecksum)) & 0xff;
                                        if (_receivedChecksum == _calculatedChecksum)
                                        {
                                            messageCompleted = true;
                                        }
                                        else
                                        {
                                            errorStatus = ErrorStatus.ComWrongChecksum;
                                        }
                                    }
                                    else
                                    {
                                        errorStatus = ErrorStatus.ComNoEtx;
                                    }
                                    _lastCharWasEsc = false;
                                }
                            }
                            break;
                        default:
                            throw new NotImplementedException("Invalid State.");
                    }
                }

                // On error the parser restarts at STX. SendMessage discards unread input before
                // resending. Once sends run out, the error code is thrown to the catch below and
                // reported through Failed.
                if (errorStatus != ErrorStatus.NoError)
                {
                    _timeoutTimer.Stop();

                    _comState = ReceivedState.WaitForStx;
                    if (_repeatCount < RetryOnError)
                    {
                        SendMessage();
                    }
                    else
                    {
                        throw new RS232Exception((int) errorStatus);
                    }
                }
                else if (messageCompleted)
                {
                    _timeoutTimer.Stop();
                    _comState = ReceivedState.WaitForStx;

                    // Holds only the data bytes, without the header.
                    var result = _inBuffer.ToString();

                    // An empty reply succeeds with an empty result and skips the status check.
                    if (string.IsNullOrEmpty(result))
                    {
                        CommunicationFinished(string.Empty);
                    }
                    else
                    {
                        // A status parsed from the data by the parser methods; a nonzero value
                        // fails the exchange with that value as the code, without a resend.
                        var hardwareStatus = _parserMethods.ParseIntValue(result, 8, 2, 0);
                        if (hardwareStatus != 0)
                        {
                            throw new RS232Exception(hardwareStatus);
                        }
                        CommunicationFinished(result);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure here, including the protocol and status errors thrown above, stops
                // the timer, resets the parser and reports through Failed; an RS232Exception
                // passes as it is, others are wrapped.
                _timeoutTimer.Stop();
                _comState = ReceivedState.WaitForStx;
                var communicatorException =
                    ex as RS232Exception ?? new RS232Exception("See inner exception for more details.", ex, 0);
                CommunicationFinished(string.Empty, communicatorException);
            }
        }

        /// <summary>
        /// Running sum mod 256 of the header and data bytes that count toward the checksum.
        /// </summary>
        private static int UpdateReceivedCheckSum(int checksum, char character)
        {
            checksum = (checksum + character) % 256;
            return checksum;
        }

    }
}
