/*
 * Reads the slewing mode by sending the SetSlewingEnable command type with a one-byte payload and
 * reporting the reply as a boolean.
 */
using System;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.GetSlewingMode)]
    internal class RS232CommandGetSlewingModeGen2 : RS232Command
    {
        public RS232CommandGetSlewingModeGen2(InterfaceRS232 interfaceSerial, Command command,
              CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }


        private void OnGetSlewingModeCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // The characters after the first two are parsed as an integer; any nonzero value
            // becomes true, and non-numeric text makes Int32.Parse throw.
            OnCompleted(new RS232CommandCompletedEventArgs(Convert.ToBoolean(Int32.Parse(e.Result.Substring((2))))));
        }

        protected override void ExecuteCommandInternal()
        {
            var data = string.Empty;
            data += "\x02";
            Add(SerialPortCommandType.SetSlewingEnable, data, OnGetSlewingModeCompleted);
        }
    }
}
