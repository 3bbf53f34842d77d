/*
 * Turns slewing mode on or off with one SetSlewingEnable request, then completes with the state
 * parsed from the device reply.
 */
namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    using HardwareInterface.Commands;
    using System;

    [CommandGen1Mapping(Command.CommandType.SetSlewingMode)]
    internal class RS232CommandSetSlewingModeGen1 : RS232CommandGen1
    {
        private readonly bool _slewingModeEnabled;

        public RS232CommandSetSlewingModeGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial, command, commandCompletedHandler)
        {
            _slewingModeEnabled = ((CommandSetSlewingMode) command).SlewingModeEnabled;
        }

        private void OnSetSlewingModeCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // The first two reply characters are skipped and the rest is parsed as an integer,
            // with any nonzero value becoming true. A reply shorter than two characters, or with
            // non-numeric text after them, throws.
            OnCompleted(new RS232CommandCompletedEventArgs(Convert.ToBoolean(int.Parse(e.Result.Substring(2)))));
        }

        protected override void ExecuteCommandInternal()
        {
            string s = string.Empty;

            // The flag is sent as one byte, either 1 or 0.
            s += ((char) (_slewingModeEnabled ? 1 : 0));
            Add(SerialPortCommandType.SetSlewingEnable,
                s,
                OnSetSlewingModeCompleted,true,0,3);
        }
    }

}
