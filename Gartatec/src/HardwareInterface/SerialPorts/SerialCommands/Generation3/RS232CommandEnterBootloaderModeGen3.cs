/*
 * Switches the base unit into bootloader mode by reading and writing SerialPort directly instead
 * of queuing a request with Add. With XON/XOFF handshake on, it waits for a 10-character
 * announcement that starts at 'V' and checks it. It then clears the input, sends "U" and waits for
 * a 5-character answer that starts at 'U'. A matching answer raises Completed, and so does
 * cancellation; any other outcome, including the FirmwareUpgradeException cases thrown inside the
 * try, is caught and reported through OnFailed.
 */
using System;
using System.IO.Ports;
using System.Text;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.EnterBaseUnitBootloaderMode)]
    class RS232CommandEnterBootloaderModeGen3 : RS232Command
    {
        public RS232CommandEnterBootloaderModeGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        #region Private Methods

        private void EnterBaseUnitBootloaderMode()
        {
            try
            {
                int byteAvailable = 0;
                StringBuilder buffer = new StringBuilder();
                int length;
                var responseChar = '0';

                // Set before reading, and set back to None in the finally block on every exit
                // path, including the returns and the caught exceptions.
                SerialPort.Handshake = Handshake.XOnXOff;

                // Dropping stale input makes the search start with bytes received after this
                // point.
                SerialPort.DiscardInBuffer();

                bool available = false;
                #region Wait for detection V

                // A byte is read only if the previous pass saw data and 'V' has not been found
                // yet, so bytes before 'V' are consumed and dropped. The loop ends once 'V' is
                // found and at least 9 more bytes are waiting. It has no pass limit, so a silent
                // device is waited for until cancellation or a port exception.
                do
                {
                    if (IsCancellationPanding)
                    {
                        throw new CommandCanceledException();
                    }
                    System.Threading.Thread.Sleep(1);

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

                // The buffer restarts with the 'V' that was found; the 9 reads below bring it to
                // the 10 characters compared next.
                buffer.Length = 0;
                buffer.Append(responseChar);

                #endregion Wait for detection V

                #region Check for detection V

                for (int index = 0; index < 9; index++)
                {
                    responseChar = (char)SerialPort.ReadByte();
                    buffer.Append(responseChar);
                }

                // IndexOf must return 0, so the expected announcement has to begin exactly at the
                // 'V' that was found.
                if (buffer.ToString().IndexOf("VIAFLO96\r\n", StringComparison.Ordinal) != 0)
                {
                    throw new FirmwareUpgradeException("Error 1: Incorrect detection");
                }



                #endregion Check for detection V
                // The pause and the discard drop any bytes still arriving after the announcement
                // before "U" is sent.
                System.Threading.Thread.Sleep(100);
                SerialPort.DiscardInBuffer();
                #region Send command U

                SerialPort.Write("U");

                #endregion Send command U

                #region Wait for detection U
                available = false;
                byteAvailable = 0;
                // length counts loop passes. With a 1 ms sleep per pass, 2000 passes give the
                // device at least about two seconds to answer before Error 2 is thrown.
                length = 0;
                do
                {
                    if (IsCancellationPanding)
                    {
                        throw new CommandCanceledException();
                    }
                    System.Threading.Thread.Sleep(1);
                    if (byteAvailable > 0 && !available)
                    {
                        responseChar = (char)SerialPort.ReadByte();
                        if (responseChar == 'U')
                        {
                            available = true;
                        }
                    }

                    byteAvailable = SerialPort.BytesToRead;
                    length++;
                    if (length > 2000)
                        throw new FirmwareUpgradeException("Error 2: Wrong answer to command 'U'");
                } while (!available || byteAvailable < 4);

                buffer.Length = 0;
                buffer.Append(responseChar);

                #endregion Wait for detection U

                #region Check for detection U

                // Four reads after the 'U' give the 5 characters compared below.
                for (int index = 0; index < 4; index++)
                {
                    responseChar = (char)SerialPort.ReadByte();
                    buffer.Append(responseChar);
                }

                // Completed is raised only on an exact "UOK\r\n". Any other reply is reported as
                // Failed.
                if (buffer.ToString().IndexOf("UOK\r\n", StringComparison.Ordinal) == 0)
                {
                    OnCompleted(new RS232CommandCompletedEventArgs(null));
                    return;
                }
                throw new FirmwareUpgradeException("Error 2: Wrong answer to command 'U'");


                #endregion Check for detection U
            }
            catch (CommandCanceledException)
            {
                // A cancelled attempt raises Completed with a null result, the same event as a
                // success.
                OnCompleted(new RS232CommandCompletedEventArgs(null));
                return;
            }
            catch (Exception ex)
            {
                // All other exceptions, including both FirmwareUpgradeException cases above, are
                // wrapped in an RS232Exception with code 0, so the original error stays reachable
                // as the inner exception.
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("See inner exception for more details!", ex, 0)));
                return;
            }
            finally
            {
                SerialPort.Handshake = Handshake.None;
            }
        }

        #endregion Private Methods

        #region Protected Methods

        protected override void ExecuteCommandInternal()
        {
            EnterBaseUnitBootloaderMode();
        }

        #endregion Protected Methods
    }
}
