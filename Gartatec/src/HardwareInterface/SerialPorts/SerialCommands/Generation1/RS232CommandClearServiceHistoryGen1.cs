/*
 * Clears the device's maintenance log by queuing one serial request with an empty parameter, then
 * reports completion with no result once that request's callback fires; nothing in the reply is
 * inspected.
 */
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.ClearServiceHistory)]
    internal class RS232CommandClearServiceHistoryGen1 : RS232CommandGen1
    {
        public RS232CommandClearServiceHistoryGen1(InterfaceRS232 interfaceSerial,
                                                   Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        /// <summary>
        /// The reply in e is ignored, so any completed request counts as success.
        /// </summary>
        private void OnClearServiceHistoryCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        protected override void ExecuteCommandInternal()
        {
            Add(SerialPortCommandType.ClearMaintenanceLog, string.Empty,
                OnClearServiceHistoryCompleted, false);
        }
    }
}
