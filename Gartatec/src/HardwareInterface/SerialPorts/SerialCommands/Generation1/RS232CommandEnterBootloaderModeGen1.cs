/*
 * Switches the base unit into bootloader mode over the serial port with a two-step exchange: it
 * waits for the unit's ten-character banner, sends 'U', and checks for the five-character reply
 * "UOK\r\n". XOn/XOff flow control is turned on for the exchange and switched off again in every
 * outcome. Cancellation is reported as a normal completion. A wrong banner, a missing or wrong
 * reply, or any serial error is wrapped in an RS232Exception and reported as a failure.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.EnterBaseUnitBootloaderMode)]
    internal class RS232CommandEnterBootloaderModeGen1 : RS232CommandGen1
    {
        public RS232CommandEnterBootloaderModeGen1(InterfaceRS232 interfaceSerial,
                                                   Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        private void EnterBaseUnitBootloaderMode()
        {
            try
            {
                int bytesAvailable = 0;
                StringBuilder sb = new StringBuilder();
                char c = '0';
                bool success = false;

                SerialPort.Handshake = Handshake.XOnXOff;

                // Dropping stale input makes the banner search start from bytes that arrive after
                // this point.
                SerialPort.DiscardInBuffer();

                // Polls about every millisecond and discards any bytes before the first 'V'.
                // BytesToRead is sampled after the read, so each read depends on the previous
                // iteration's count. The loop ends only when 'V' has been found and nine more
                // bytes are buffered, or when cancellation is requested.
                do
                {
                    if (IsCancellationPanding)
                        throw new CommandCanceledException();

                    Thread.Sleep(1);

                    if ((bytesAvailable > 0) && (!success))
                    {
                        c = (char)SerialPort.ReadByte();
                        if (c == 'V')
                            success = true;
                    }
                    bytesAvailable = SerialPort.BytesToRead;
                } while ((!success) || (bytesAvailable < 9));

                sb.Length = 0;
                sb.Append(c);

                for (int i = 0; i < 9; i++)
                {
                    c = (char)SerialPort.ReadByte();
                    sb.Append(c);
                }

                // The ten collected characters ('V' plus nine) must start with the banner; IndexOf
                // returning 0 means it matched at the very start.
                if (sb.ToString().IndexOf("VIAFLO96\r\n", StringComparison.Ordinal) != 0)
                    throw new FirmwareUpgradeException("Error 1: Incorrect detection");

                Thread.Sleep(100);

                SerialPort.DiscardInBuffer();

                SerialPort.Write("U");

                success = false;
                bytesAvailable = 0;
                int count = 0;

                do
                {
                    if (IsCancellationPanding)
                        throw new CommandCanceledException();

                    Thread.Sleep(1);

                    if ((bytesAvailable > 0) && (!success))
                    {
                        c = (char)SerialPort.ReadByte();
                        if (c == 'U')
                        {
                            success = true;
                        }
                    }
                    bytesAvailable = SerialPort.BytesToRead;
                    count++;
                    // Gives up after 2000 polls, each sleeping at least 1 ms, so after roughly two
                    // seconds or more without an acknowledging 'U' and four following bytes.
                    if (count > 2000)
                    {
                        throw new FirmwareUpgradeException("Error 2: Wrong answer to command 'U'");
                    }
                } while ((!success) || (bytesAvailable < 4));

                sb.Length = 0;
                sb.Append(c);

                for (int i = 0; i < 4; i++)
                {
                    c = (char)SerialPort.ReadByte();
                    sb.Append(c);
                }

                if (sb.ToString().IndexOf("UOK\r\n", StringComparison.Ordinal) == 0)
                {
                    OnCompleted(new RS232CommandCompletedEventArgs(null));
                }
                else
                {
                    throw new FirmwareUpgradeException("Error 2: Wrong answer to command 'U'");
                }
            }
            catch (CommandCanceledException)
            {
                // A canceled request is reported as completed with a null result, not as a
                // failure.
                OnCompleted(new RS232CommandCompletedEventArgs(null));
            }
            catch (Exception ex)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("See inner exception for more details!", ex)));
            }
            finally
            {
                // This runs after success and after both catch paths, so the port is never left in
                // XOn/XOff mode after this command.
                SerialPort.Handshake = Handshake.None;
            }
        }

        protected override void ExecuteCommandInternal()
        {
            EnterBaseUnitBootloaderMode();
        }
    }
}
