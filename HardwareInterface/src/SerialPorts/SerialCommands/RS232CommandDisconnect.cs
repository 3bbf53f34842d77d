/*
 * Ends the session by sending TerminateHighLevelProtokoll with an empty parameter, and the reply
 * completes the command with a null result. The class carries the generation-independent
 * CommandMapping attribute rather than a Gen1 or Gen2 one.
 */
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands
{
    [CommandMapping(Command.CommandType.Disconnect)]
    internal class RS232CommandDisconnect : RS232Command
    {
        #region Consturctors

        public RS232CommandDisconnect(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        #endregion

        #region Methods

        private void OnDisconnectCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        protected override void ExecuteCommandInternal()
        {
            Add(SerialPortCommandType.TerminateHighLevelProtokoll, string.Empty, OnDisconnectCompleted, false, 2000, 0);
        }

        #endregion
    }
}
