/*
 * Gen1 serial command that asks the device for its slewing mode and completes with a boolean taken
 * from the reply.
 */
using System;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    /// <summary>
    /// Maps this class to Command.CommandType.GetSlewingMode.
    /// </summary>
    [CommandGen1Mapping(Command.CommandType.GetSlewingMode)]
    internal class RS232CommandGetSlewingModeGen1 : RS232CommandGen1
    {
        public RS232CommandGetSlewingModeGen1(InterfaceRS232 interfaceSerial,
                                              Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        /// <summary>
        /// Example: a reply "ab1" gives "1", so the result is true; a reply "ab0" gives false.
        /// </summary>
        private void OnGetSlewingModeCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // The text after the two-character prefix must be an integer, or int.Parse throws; any
            // nonzero value means true.
            OnCompleted(new RS232CommandCompletedEventArgs(Convert.ToBoolean(int.Parse(e.Result.Substring(2)))));
        }

        protected override void ExecuteCommandInternal()
        {
            string command = string.Empty;

            command += "\x02";

            // The reply to this request goes to OnGetSlewingModeCompleted, which raises completion
            // with the parsed result.
            Add(SerialPortCommandType.SetSlewingEnable, command, OnGetSlewingModeCompleted, true);
        }
    }
}
