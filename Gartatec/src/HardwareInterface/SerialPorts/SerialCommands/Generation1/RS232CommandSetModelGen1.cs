/*
 * Writes a model code to the pipette with one SetModels request, then completes with a null result
 * and ignores the reply content.
 */
namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    using HardwareInterface.Commands;

    [CommandGen1Mapping(Command.CommandType.SetModel)]
    internal class RS232CommandSetModelGen1 : RS232CommandGen1
    {
        private readonly int _modelCode;

        public RS232CommandSetModelGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial, command, commandCompletedHandler)
        {
            _modelCode = ((CommandSetModel) command).ModelCode;
        }

        private void OnCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        protected override void ExecuteCommandInternal()
        {
            string s = string.Empty;
            s += "\x00";
            // The payload is a zero byte followed by the code as one char, so model code 5 sends
            // the bytes 0 and 5.
            s += ((char) _modelCode);
            Add(SerialPortCommandType.SetModels,
                s,
                OnCompleted); 
        }
    }
}
