/*
 * Requests the device info block and completes with a WriteProtect built from the integer at reply
 * position 109. The version read parses other positions of the same GetInfo reply.
 */
using BusinessObject;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
	[CommandGen2Mapping(Command.CommandType.ReadWriteProtect)]
	class RS232CommandReadWriteProtectionGen2 : RS232Command
	{
		public RS232CommandReadWriteProtectionGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
			: base(interfaceSerial, command, commandCompletedHandler)
		{
		}

		void OnCmdCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
		{
			var writeProtectionState = new WriteProtect(ParserMethods.ParseIntValue(e.Result, 109));
			OnCompleted(new RS232CommandCompletedEventArgs(writeProtectionState));
		}

		protected override void ExecuteCommandInternal()
		{
			// The payload is empty; everything needed comes from the reply.
			Add(SerialPortCommandType.GetInfo, string.Empty, OnCmdCompleted, true);
		}
	}
}
