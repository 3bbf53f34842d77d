/*
 * Switches the base unit into its bootloader through a short serial handshake: wait for an ID
 * string starting with 'V' and check it, pause, send 'U', then wait for the 'UOK' reply. XOnXOff
 * flow control is on for the whole exchange and is set back to none in the finally block on every
 * path. A cancellation ends the command as completed. Any other exception, including the
 * FirmwareUpgradeExceptions thrown for a wrong ID or answer, is wrapped in an RS232Exception and
 * reported through OnFailed.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.EnterBaseUnitBootloaderMode)]
    internal class RS232CommandEnterBootloaderModeGen2 : RS232Command
    {
        public RS232CommandEnterBootloaderModeGen2(InterfaceRS232 interfaceSerial, Command command,
            CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        #region Private methods

        private void EnterBaseUnitBootloaderMode()
        {
            int bytesToRead;
            StringBuilder resultString = new StringBuilder();
            char charFromInterface = '0';
            bool receive = false;

            try
            {
                bytesToRead = 0;
                SerialPort.Handshake = Handshake.XOnXOff;
                // Stale input is dropped so the search for 'V' only sees bytes that arrive after
                // this point.
                SerialPort.DiscardInBuffer();
                // Wait for the ID - string to be returned to the Client
                do
                {
                    if (IsCancellationPanding) throw new CommandCanceledException();

                    Thread.Sleep(1);

                    // bytesToRead is refreshed at the end of each pass, so the first pass only
                    // samples the buffer; bytes before the first 'V' are read and discarded one by
                    // one.
                    if ((bytesToRead > 0) && (receive == false))
                    {
                        charFromInterface = (char)SerialPort.ReadByte();
                        if (charFromInterface == 'V')
                            receive = true;
                    }
                    // After 'V' is found the loop keeps polling until at least nine more bytes are
                    // buffered; there is no pass limit, so only the ID arriving or a cancellation
                    // ends it.
                    bytesToRead = SerialPort.BytesToRead;
                } while ((receive == false) || (bytesToRead < 9));

                resultString.Length = 0;
                resultString.Append(charFromInterface);
                // The 'V' plus nine more bytes gives the ten characters compared against the
                // expected ID string below.
                for (var i = 0; i < 9; i++)
                {
                    charFromInterface = (char)SerialPort.ReadByte();
                    resultString.Append(charFromInterface);
                }

                // Ensure we got the correct ID - string and not something else
                if (resultString.ToString().IndexOf("VIAFLO96\r\n", StringComparison.Ordinal) != 0)
                {
                    throw new FirmwareUpgradeException("Error 1: Incorrect detection");
                }

                // After reception of an ID - string (like VIAFLO96) the Client waits
                // 100ms and then sends the upper case letter 'U'
                Thread.Sleep(100);
                // Discarding here drops anything the unit sent after the ID, so the reply search
                // starts with an empty buffer once 'U' is written.
                SerialPort.DiscardInBuffer();
                SerialPort.Write("U");

                receive = false;
                bytesToRead = 0;
                //Wait for the reponse of 'UOK'
                int stopCounter = 0;
                do
                {
                    if (IsCancellationPanding) throw new CommandCanceledException();

                    Thread.Sleep(1);

                    if ((bytesToRead > 0) && (receive == false))
                    {
                        charFromInterface = (char)SerialPort.ReadByte();
                        if (charFromInterface == 'U')
                            receive = true;
                    }
                    bytesToRead = SerialPort.BytesToRead;

                    // Counts polling passes; each pass sleeps at least 1 ms, so 2000 passes is a
                    // lower bound on the wait rather than an exact time.
                    stopCounter++;
                    if (stopCounter > 2000)  //Threshold, try to get to the bootloader within 2000ms
                    {
                        throw new FirmwareUpgradeException("Error 2: Wrong answer to command 'U'");
                    }
                } while ((receive == false) || (bytesToRead < 4));

                resultString.Length = 0;
                resultString.Append(charFromInterface);
                // The 'U' plus four more bytes gives the five characters compared against the
                // expected reply below.
                for (var i = 0; i < 4; i++)
                {
                    charFromInterface = (char)SerialPort.ReadByte();
                    resultString.Append(charFromInterface);
                }
                // Ensure we got the correct Entering programming mode - string and not something else
                if (resultString.ToString().IndexOf("UOK\r\n", StringComparison.Ordinal) == 0)
                {
                    OnCompleted(new RS232CommandCompletedEventArgs());
                }
                else
                {
                    throw new FirmwareUpgradeException("Error 2: Wrong answer to command 'U'");
                }
                return;
            }
            catch (CommandCanceledException)
            {
                // Cancellation is reported as a normal completion, not as a failure.
                OnCompleted(new RS232CommandCompletedEventArgs());
                return;
            }
            catch (Exception exception)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("See inner exception for more details!", exception)));
                return;
            }
            finally
            {
                SerialPort.Handshake = Handshake.None;
            }

        }

        #endregion

        protected override void ExecuteCommandInternal()
        {
            EnterBaseUnitBootloaderMode();
        }
    }
}
