/*
 * Puts the device into transparent mode by reading and writing SerialPort directly. It clears the
 * input, waits for a 10-character announcement that starts at 'V' and compares it. Only on a match
 * does it send "T" and wait for a 5-character answer that starts at 'T'. A correct answer raises
 * Completed, and a wrong answer or wrong announcement raises Failed with a plain Exception.
 * Cancellation raises Completed, and other exceptions reach OnFailed unwrapped. Unlike the
 * bootloader command, this leaves the port handshake unchanged, and neither wait has a pass limit.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.EnterTransparentMode)]
    class RS232CommandEnterTransparentModeGen3 : RS232Command
    {
        #region Constructors

        public RS232CommandEnterTransparentModeGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        #endregion Constructors

        #region Private Methods

        private void EnterTransparentMode()
        {
            try
            {
                // Stale input is discarded first so the 'V' search sees only new bytes.
                SerialPort.DiscardInBuffer();
                int byteAvailable = 0;
                StringBuilder buffer = new StringBuilder();
                var responseChar = '0';

                bool available = false;
                // If the announcement does not match, "T" is never sent and the command is
                // reported as failed.
                bool gotVerification = false;
                #region Wait for detection V

                // Bytes before the first 'V' are read and dropped, one per pass. The loop ends
                // only when 'V' is found with at least 9 more bytes waiting, or through
                // cancellation or a port exception.
                do
                {
                    if (IsCancellationPanding)
                    {
                        throw new CommandCanceledException("Command was canceled by user!");
                    }
                    Thread.Sleep(1);

                    if (byteAvailable > 0 && !available)
                    {
                        responseChar = (char)SerialPort.ReadByte();
                        if (responseChar == 'V')
                        {
                            available = true;
                        }
                    }

                    byteAvailable = SerialPort.BytesToRead;

                } while (!available || byteAvailable < 9);

                buffer.Length = 0;
                buffer.Append(responseChar);

                #endregion Wait for detection V

                #region Check for detection V

                // The 'V' that was found plus nine reads make the 10 characters, which must begin
                // the expected announcement at index 0.
                for (int index = 0; index < 9; index++)
                {
                    responseChar = (char)SerialPort.ReadByte();
                    buffer.Append(responseChar);
                }

                if (buffer.ToString().IndexOf("VIAFLO96\r\n", StringComparison.Ordinal) == 0)
                {
                    gotVerification = true;
                }

                #endregion Check for detection V

                // The pause lets trailing bytes arrive; on the match path they are then discarded
                // before "T" is sent.
                Thread.Sleep(100);

                if (gotVerification)    // don't need to wait for response from T if it is bad and in bootloader mode already.
                {
                    SerialPort.DiscardInBuffer();

                    #region Send command T

                    SerialPort.Write("T");

                    #endregion Send command T

                    #region Wait for detection T

                    available = false;
                    byteAvailable = 0;
                    // Same scan as the announcement wait, now for 'T' with at least 4 bytes after
                    // it waiting.
                    do
                    {
                        if (IsCancellationPanding)
                        {
                            throw new CommandCanceledException();
                        }
                        Thread.Sleep(1);
                        if (byteAvailable > 0 && !available)
                        {
                            responseChar = (char)SerialPort.ReadByte();
                            if (responseChar == 'T')
                            {
                                available = true;
                            }
                        }

                        byteAvailable = SerialPort.BytesToRead;

                    } while (!available || byteAvailable < 4);

                    buffer.Length = 0;
                    buffer.Append(responseChar);

                    #endregion Wait for detection T

                    #region Check for detection T

                    // The 'T' plus four reads make the 5 characters, which must begin with
                    // "TOK\r\n".
                    for (int index = 0; index < 4; index++)
                    {
                        responseChar = (char)SerialPort.ReadByte();
                        buffer.Append(responseChar);
                    }

                    if (buffer.ToString().IndexOf("TOK\r\n", StringComparison.Ordinal) == 0)
                    {
                        OnCompleted(new RS232CommandCompletedEventArgs(null));
                    }
                    else
                    {
                        OnFailed(new RS232ExceptionEventArgs(new Exception("Unexpected response to transparent mode request.")));
                    }


                    #endregion Check for detection T
                }
                else
                {
                    OnFailed(new RS232ExceptionEventArgs(new Exception("Unexpected device announcement.")));
                }
            }
            catch (CommandCanceledException)
            {
                // Cancellation during either wait is reported as Completed with a null result, the
                // same event as a success.
                OnCompleted(new RS232CommandCompletedEventArgs(null));
                return;
            }
            catch (Exception ex)
            {
                // Port errors and other exceptions reach the listener as thrown, without the
                // RS232Exception wrapper that the bootloader command adds.
                OnFailed(new RS232ExceptionEventArgs(ex));
                return;
            }
        }

        #endregion Private Methods

        #region Protected Methods

        protected override void ExecuteCommandInternal()
        {
            EnterTransparentMode();
        }

        #endregion Protected Methods
    }


}
