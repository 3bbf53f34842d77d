/*
 * Sends one SetBatteryLevel serial request carrying the requested level, then finishes the command
 * with a null result when the request completes.
 */
namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    using HardwareInterface.Commands;

    [CommandGen1Mapping(Command.CommandType.SetBatteryLevel)]
    internal class RS232CommandSetBatteryLevelGen1 : RS232CommandGen1
    {
        private readonly CommandSetBatteryLevel.BatteryLevel _level;

        public RS232CommandSetBatteryLevelGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial, command, commandCompletedHandler)
        {
            _level = ((CommandSetBatteryLevel)command).Level;
        }

        private void OnSetBatteryLevelCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // The reply content is ignored.
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        protected override void ExecuteCommandInternal()
        {
            string s = string.Empty;
            // The BatteryLevel enum is sent as a single char whose value is the enum's underlying
            // number.
            s += ((char) _level);
            Add(SerialPortCommandType.SetBatteryLevel,
                s,
                OnSetBatteryLevelCompleted,true,0,3);
        }
    }

}
