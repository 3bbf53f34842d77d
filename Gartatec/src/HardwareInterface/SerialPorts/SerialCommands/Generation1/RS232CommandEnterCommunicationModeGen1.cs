/*
 * Puts the unit into communication mode by sending 'R' through the shared acknowledged four-byte
 * sequence. When that sequence is accepted, it writes a fixed two-byte frame and reports
 * completion. A rejected or unanswered sequence is reported as a failure.
 */
using System;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.EnterCommunicationMode)]
    internal class RS232CommandEnterCommunicationModeGen1 : RS232CommandGen1
    {
        public RS232CommandEnterCommunicationModeGen1(InterfaceRS232 interfaceSerial,
                                                      Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        protected override void ExecuteCommandInternal()
        {
            // SendCommand returns false when every byte was acknowledged, hence the negation.
            if (
                !SendCommand(Convert.ToByte(
                    "R".ToCharArray()[0])))
            {
                byte[] tCommand = new byte[2];

                tCommand[0] = 0x60;
                tCommand[1] = 0;

                SerialPort.Write(tCommand, 0, 2);
                OnCompleted(new RS232CommandCompletedEventArgs(null));
            }
            else
            {
                OnFailed(new RS232ExceptionEventArgs(new InvalidOperationException("Could not enter communication mode!")));
            }
        }
    }
}
