/*
 * Tries to put a first-generation device into communication mode. SendCommand(82) is tried first:
 * a false result leads to writing a two-byte sequence straight to the port and reporting success
 * with a null result, while a true result reports failure.
 */
using System;
using System.IO.Ports;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.EnterCommunicationMode)]
    internal class RS232CommandEnterCommunicationModeGen1 : RS232CommandGen1
    {
        #region Constructors

        public RS232CommandEnterCommunicationModeGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }
        
        #endregion

        #region Methods

        protected override void ExecuteCommandInternal()
        {
            // pipette communication mode is not enabled, try enabling it!
            var result = SendCommand(82);
            if (!result)
            {
                // writing has not been successful, try to set it
                var bytes = new byte[2]
                                {
                                    96,
                                    (byte) Controlcodes.Null
                                };

                // Written synchronously on the port rather than queued, so OnCompleted follows as
                // soon as Write returns.
                SerialPort.Write(bytes, 0, 2);
                
                OnCompleted(new RS232CommandCompletedEventArgs(null));
            }
            else
            {
                // Passes through the wrapping RS232ExceptionEventArgs constructor, so the reported
                // ErrorCode is 0.
                OnFailed(new RS232ExceptionEventArgs(new InvalidOperationException("Could not enter communication mode!")));
            }
        }

        #endregion
    }
}
