/*
 * Sends a ResetUncriticalError request with an empty payload and completes with a null result once
 * the reply arrives, with nothing parsed from it.
 */
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
	[CommandGen2Mapping(Command.CommandType.ResetUncriticalError)]
	class RS232CommandResetUncriticalErrorGen2 : RS232Command
	{
		public RS232CommandResetUncriticalErrorGen2(
			InterfaceRS232 interfaceSerial,
			Command command,
			CommandCompletedHandler commandCompletedHandler = null
			) : base(interfaceSerial, command, commandCompletedHandler)
		{
		}

		void OnResetUncriticalErrorCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
		{
			// The reply content is not checked; any completed reply counts as success.
			OnCompleted(new RS232CommandCompletedEventArgs(null));
		}

		protected override void ExecuteCommandInternal()
		{
			// No payload is sent, since the command object supplies no data for this request.
			Add(SerialPortCommandType.ResetUncriticalError, string.Empty, OnResetUncriticalErrorCompleted, true);
		}
	}
}
