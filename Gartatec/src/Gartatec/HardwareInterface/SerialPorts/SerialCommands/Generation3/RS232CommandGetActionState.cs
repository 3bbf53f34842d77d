/*
 * Sends the generation-3 GetActionState serial command; the mapping attribute binds it to
 * Command.CommandType.GetActionState. Both a reply and a failure end as a completion event rather
 * than a failure.
 */
using HardwareInterface.Commands;
using HardwareInterface.SerialPorts;
using HardwareInterface.SerialPorts.SerialCommands;
using HardwareInterface.SerialPorts.SerialCommands.Generation3;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.GetActionState)]
    internal class RS232CommandGetActionState : RS232Command
    {
        public RS232CommandGetActionState(InterfaceRS232 interfaceSerial, Command command,
                                          CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        private void OnCommandCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(true));
        }

        /// <summary>
        /// Every failure becomes a completion. The argument is false only when the error code
        /// equals WrongCommunicationMode; any other error code, like a normal reply, reports true.
        /// </summary>
        override protected void OnFailed(RS232ExceptionEventArgs e)
        {
            if (e.Exception.ErrorCode == (int)Command.ResponseTypes.WrongCommunicationMode)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(false));
            }
            else
            {
                OnCompleted(new RS232CommandCompletedEventArgs(true));
            }
        }

        override protected void ExecuteCommandInternal()
        {
            // The command is sent with an empty payload, and its reply is handled by
            // OnCommandCompleted.
            Add(SerialPortCommandType.GetActionState, string.Empty, OnCommandCompleted);
        }
    }
}
