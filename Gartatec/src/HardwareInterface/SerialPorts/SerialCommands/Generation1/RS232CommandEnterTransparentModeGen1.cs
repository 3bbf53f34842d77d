/*
 * Switches the unit into transparent mode with the same banner-then-command exchange as the
 * bootloader command, but it sends 'T' and expects "TOK\r\n". It first waits for the ten-character
 * banner, and only on a match sends 'T' and waits for the five-character reply. Results go through
 * the completion and failure callbacks: cancellation counts as completion, while a wrong banner, a
 * wrong reply or a serial error counts as failure. Unlike the bootloader command, it leaves the
 * port's handshake setting unchanged and passes caught exceptions on without wrapping them.
 */
using System;
using System.Text;
using System.Threading;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.EnterTransparentMode)]
    internal class RS232CommandEnterTransparentModeGen1 : RS232CommandGen1
    {
        public RS232CommandEnterTransparentModeGen1(InterfaceRS232 interfaceSerial,
                                                    Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        private void EnterTransparentMode()
        {
            try
            {
                // Because input is cleared first, only bytes arriving after this call can be taken
                // as the banner.
                SerialPort.DiscardInBuffer();
                int bytesAvailable = 0;
                StringBuilder sb = new StringBuilder();
                char c = '0';
                bool success = false;
                bool startConfig = false;

                // Skips bytes before the first 'V' and keeps polling until nine more bytes are
                // buffered. There is no poll limit here, so a silent wait ends only on
                // cancellation or a serial error.
                do
                {
                    if (IsCancellationPanding)
                        throw new CommandCanceledException("Command was canceled by user!");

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
                // A mismatched banner is not thrown here; the 'T' step is skipped and a failure
                // is reported below.
                if (sb.ToString().IndexOf("VIAFLO96\r\n", StringComparison.Ordinal) == 0)
                    startConfig = true;

                // Any bytes that arrive during this pause are dropped by the DiscardInBuffer
                // below, before 'T' is written.
                Thread.Sleep(100);

                if (startConfig)
                {
                    SerialPort.DiscardInBuffer();

                    SerialPort.Write("T");

                    success = false;
                    bytesAvailable = 0;

                    // Works like the banner wait: bytes before the returned 'T' are dropped, then
                    // four more are required, giving five characters to compare.
                    do
                    {
                        if (IsCancellationPanding)
                            throw new CommandCanceledException();

                        Thread.Sleep(1);

                        if ((bytesAvailable > 0) && (!success))
                        {
                            c = (char)SerialPort.ReadByte();
                            if (c == 'T')
                                success = true;
                        }
                        bytesAvailable = SerialPort.BytesToRead;
                    } while ((!success) || (bytesAvailable < 4));

                    sb.Length = 0;
                    sb.Append(c);

                    for (int i = 0; i < 4; i++)
                    {
                        c = (char)SerialPort.ReadByte();
                        sb.Append(c);
                    }

                    if (sb.ToString().IndexOf("TOK\r\n", StringComparison.Ordinal) == 0)
                    {
                        OnCompleted(new RS232CommandCompletedEventArgs(null));
                    }
                    else
                    {
                        OnFailed(new RS232ExceptionEventArgs(new Exception("Unexpected reply to transparent mode request.")));
                    }
                }
                else
                {
                    OnFailed(new RS232ExceptionEventArgs(new Exception("Unexpected device banner.")));
                }
            }
            catch (CommandCanceledException)
            {
                // Cancellation from either wait loop ends up here and is reported as a completion
                // with no result.
                OnCompleted(new RS232CommandCompletedEventArgs(null));
            }
            catch (Exception ex)
            {
                OnFailed(new RS232ExceptionEventArgs(ex));
            }
        }

        protected override void ExecuteCommandInternal()
        {
            EnterTransparentMode();
        }
    }
}
