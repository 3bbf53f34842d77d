/*
 * Switches a connected device into transparent mode over the serial port, using a blocking
 * byte-by-byte exchange. ExecuteCommandInternal calls EnterTransparentMode. That method first
 * polls the port for a ten-character ID starting with 'V'. If the ID matches the base-unit ID, it
 * sends 'T' and polls for a five-character reply starting with 'T', which must equal "TOK\r\n". A
 * matching reply or a cancellation raises OnCompleted. A wrong ID, a wrong reply or any other
 * exception raises OnFailed.
 */
using System;
using System.Text;
using System.Threading;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    /// <summary>
    /// Puts a base unit into pass-through mode with the 'T' command, but only when the first ID
    /// seen is the base-unit ID.
    /// </summary>
    [CommandGen2Mapping(Command.CommandType.EnterTransparentMode)]
    internal class RS232CommandEnterTransparentModeGen2 : RS232Command
    {
        public RS232CommandEnterTransparentModeGen2(InterfaceRS232 interfaceSerial, Command command,
             CommandCompletedHandler commandCompletedHandler = null): base( interfaceSerial, command, commandCompletedHandler)
        {
        }

        #region Private methods

        private void EnterTransparentMode()
        {
            try
            {
                // Stale input is dropped so that the 'V' search only sees bytes that arrive after
                // the command starts.
                SerialPort.DiscardInBuffer();
                int bytesToRead = 0;
                StringBuilder resultString = new StringBuilder();
                char charFromInterface = '0';
                bool receive = false;
                bool isBaseUnit = false;
                do
                {
                    // The ID wait has no timeout; only cancellation or a received ID ends it.
                    if (IsCancellationPanding) throw new CommandCanceledException("Command was canceled by user!");

                    Thread.Sleep(1);

                    // bytesToRead comes from the previous pass, so the first pass reads nothing.
                    // Each pass consumes at most one byte and drops everything before 'V'.
                    // Example: with "xxVIAFLO96\r\n" buffered, both x bytes are discarded and 'V'
                    // sets receive. The loop then exits once the nine bytes "IAFLO96\r\n" remain.
                    if ((bytesToRead > 0) && (receive == false))
                    {
                        charFromInterface = (char)SerialPort.ReadByte();
                        if (charFromInterface == 'V')
                            receive = true;
                    }
                    bytesToRead = SerialPort.BytesToRead;
                } while ((receive == false) || (bytesToRead < 9));

                // The 'V' already consumed is put back in front of the nine bytes, rebuilding the
                // full ten-character ID.
                resultString.Length = 0;
                resultString.Append(charFromInterface);
                for (var i = 0; i < 9; i++)
                {
                    charFromInterface = (char)SerialPort.ReadByte();
                    resultString.Append(charFromInterface);
                }
                // Any other ID leaves isBaseUnit false, and then no 'T' is sent.
                if (resultString.ToString().IndexOf("VIAFLO96\r\n", StringComparison.Ordinal) == 0)
                {
                    isBaseUnit = true;
                }

                // Waits 100 ms after the ID before sending, the same pause the bootloader entry
                // uses before 'U'.
                Thread.Sleep(100);

                if (isBaseUnit)
                {
                    // The buffer is cleared again so that the 'T' search cannot match leftover ID
                    // bytes.
                    SerialPort.DiscardInBuffer();
                    SerialPort.Write("T");
                    receive = false;
                    bytesToRead = 0;
                    // The 'TOK' wait has no counter, so only cancellation or a reply ends it.
                    do
                    {
                        if (IsCancellationPanding) throw new CommandCanceledException();

                        Thread.Sleep(1);

                        if ((bytesToRead > 0) && (receive == false))
                        {
                            charFromInterface = (char)SerialPort.ReadByte();
                            if (charFromInterface == 'T')
                                receive = true;
                        }
                        bytesToRead = SerialPort.BytesToRead;
                    } while ((receive == false) || (bytesToRead < 4));

                    // The 'T' plus four more bytes gives exactly five characters, so IndexOf at
                    // position 0 amounts to an exact match.
                    resultString.Length = 0;
                    resultString.Append(charFromInterface);
                    for (var i = 0; i < 4; i++)
                    {
                        charFromInterface = (char)SerialPort.ReadByte();
                        resultString.Append(charFromInterface);
                    }
                    if (resultString.ToString().IndexOf("TOK\r\n", StringComparison.Ordinal) == 0)
                    {
                        OnCompleted(new RS232CommandCompletedEventArgs());
                    }
                    else
                    {
                        throw new InvalidOperationException("Unexpected reply to transparent mode request.");
                    }
                }
                else
                {
                    throw new InvalidOperationException("Connected device is not a base unit.");
                }
            }
            catch (CommandCanceledException)
            {
                // Cancellation is reported as a normal completion.
                OnCompleted(new RS232CommandCompletedEventArgs());
            }
            catch (Exception exception)
            {
                // Both InvalidOperationException throws above end here, along with any error from
                // the port calls, and are reported as failures.
                OnFailed(new RS232ExceptionEventArgs(exception));
            }
        }

        #endregion
   
        /// <summary>
        /// The whole exchange blocks the calling thread. It returns only after OnCompleted or
        /// OnFailed has been raised.
        /// </summary>
        protected override void ExecuteCommandInternal()
        {
            EnterTransparentMode();
        }

    }
}
