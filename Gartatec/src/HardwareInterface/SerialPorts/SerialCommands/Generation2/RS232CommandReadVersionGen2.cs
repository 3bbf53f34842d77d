/*
 * Reads three major and minor version pairs from one GetInfo reply and completes with them as a
 * Version array. ExecuteCommandInternal sends the request with no payload, and OnConnectCompleted
 * parses the reply and finishes the command.
 */
using System;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
	[CommandGen2Mapping(Command.CommandType.ReadVersion)]
	class RS232CommandReadVersionGen2 : RS232Command
	{
		public RS232CommandReadVersionGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
			: base(interfaceSerial, command, commandCompletedHandler)
		{
		}

		void OnConnectCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
		{
			// The slot order is fixed: index 0 is the server version, 1 the base, 2 the pipette,
			// so callers read them by position.
			var versions		= new Version[3]; // VersionCount = 3

			// Each version is a major and minor pair at fixed reply positions: 32 and 33, 34 and
			// 35, then 110 and 111.
			var serverMajorVersion	= ParserMethods.ParseIntValue(e.Result, 32);
			var serverMinorVersion	= ParserMethods.ParseIntValue(e.Result, 33);
			versions[0]			= new Version(serverMajorVersion, serverMinorVersion);

			var baseMajorVersion	= ParserMethods.ParseIntValue(e.Result, 34);
			var baseMinorVersion	= ParserMethods.ParseIntValue(e.Result, 35);
			versions[1]				= new Version(baseMajorVersion, baseMinorVersion);

			var pipetteMajorVersion	= ParserMethods.ParseIntValue(e.Result, 110);
			var pipetteMinorVersion	= ParserMethods.ParseIntValue(e.Result, 111);
			versions[2]				= new Version(pipetteMajorVersion, pipetteMinorVersion);

			OnCompleted(new RS232CommandCompletedEventArgs(versions));
		}

		protected override void ExecuteCommandInternal()
		{
			// The write-protection read sends the same GetInfo request but parses a different
			// reply position.
			Add(SerialPortCommandType.GetInfo, string.Empty, OnConnectCompleted, true);
		}
	}
}
