/*
 * Sends a single GetWriteProtect request and copies six one-digit fields, at offsets 10 to 15 of
 * the reply, into a WriteProtect result. That result is returned through OnCompleted.
 */
namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    using BusinessObject;
    using HardwareInterface.Commands;
    using HardwareInterface.SerialPorts;

    [CommandGen1Mapping(Command.CommandType.ReadWriteProtect)]
    internal class RS232CommandReadWriteProtectionGen1 : RS232Command
    {
        public RS232CommandReadWriteProtectionGen1(InterfaceRS232 interfaceSerial, Command command,
            CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        private void OnCmdCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            WriteProtect result = new WriteProtect();
            // Each flag is one character long and they are read in order: offset 10 is password
            // protection and offset 15 is tip spacing.
            result.PasswordProtect = this.ParserMethods.ParseIntValue(e.Result, 10, 1);
            result.StandardPrograms = this.ParserMethods.ParseIntValue(e.Result, 11, 1);
            result.CustomPrograms = this.ParserMethods.ParseIntValue(e.Result, 12, 1);
            result.Calibration = this.ParserMethods.ParseIntValue(e.Result, 13, 1);
            result.Toolbox = this.ParserMethods.ParseIntValue(e.Result, 14, 1);
            result.TipSpacing = this.ParserMethods.ParseIntValue(e.Result, 15, 1);

            this.OnCompleted(new RS232CommandCompletedEventArgs(result));
        }

        protected override void ExecuteCommandInternal()
        {
            // The request has no argument, and its reply goes straight to OnCmdCompleted.
            this.Add(SerialPortCommandType.GetWriteProtect, string.Empty, this.OnCmdCompleted, true, sendCountMaximum: 3);
        }
    }
}
