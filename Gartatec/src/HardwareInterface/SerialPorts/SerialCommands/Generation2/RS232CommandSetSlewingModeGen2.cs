/*
 * Turns the device's slewing mode on or off with one request and completes with the state the
 * reply reports, as a bool.
 */
using System;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
	[CommandGen2Mapping(Command.CommandType.SetSlewingMode)]
	class RS232CommandSetSlewingModeGen2 : RS232Command
	{
		private readonly bool _slewingModeEnabled;

		public RS232CommandSetSlewingModeGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
			: base(interfaceSerial, command, commandCompletedHandler)
		{
			_slewingModeEnabled = ((CommandSetSlewingMode)command).SlewingModeEnabled;
		}

		void OnSetSlewingModeCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
		{
			// The reply after its first two chars is parsed as an integer; any non-zero value maps
			// to true.
			OnCompleted(new RS232CommandCompletedEventArgs(Convert.ToBoolean(int.Parse(e.Result.Substring(2)))));
		}

		protected override void ExecuteCommandInternal()
		{
			var str = string.Empty;
			// The payload is one char of value 1 or 0.
			str += ((char) (_slewingModeEnabled ? 1 : 0)).ToString();
			Add(SerialPortCommandType.SetSlewingEnable, str, OnSetSlewingModeCompleted, true);
		}
	}
}
