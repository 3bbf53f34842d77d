/*
 * Sends one custom program to the device as a single write request and completes with a null
 * result when that request completes, without examining the reply. A null program fails the
 * command through OnFailed before anything is sent.
 */
using System;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
	[CommandGen2Mapping(Command.CommandType.WriteAssistCustomProgram)]
	class RS232CommandWriteAssistCustomProgramGen2 : RS232Command
	{
		readonly BusinessObject.CustomProgram.CustomProgram _customProgram;

		public RS232CommandWriteAssistCustomProgramGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
			: base(interfaceSerial, command, commandCompletedHandler)
		{
			_customProgram = ((CommandWriteAssistCustomProgram) command).CustomProgram;
		}

		void OnWriteCustomprogramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
		{
			OnCompleted(new RS232CommandCompletedEventArgs(null));
		}

		protected override void ExecuteCommandInternal()
		{
			if (_customProgram == null)
			{
				OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Custom program not set to an instance of an object!", "_customProgram")));
				return;
			}

			// Payload order: SortId (2 bytes), a constant 1 (1 byte), VolumeType.Id (2), Mode (1),
			// the name length (1) followed by the name chars as they are, then the step count (2).
			var str = string.Empty;
			// SortId from Param_Sortiernr
			str += ParserMethods.ConvertToByteString(_customProgram.SortId, 2);
				
			// Sortierstatus from Param_Sortiernr
			str += ParserMethods.ConvertToByteString(1, 1);

            // VolumeType
            str += ParserMethods.ConvertToByteString(_customProgram.VolumeType.Id, 2);

			// Modus = Mehrschrittprogramm?
			str += ParserMethods.ConvertToByteString((int)_customProgram.Mode, 1);

			// NameLength
			str += ParserMethods.ConvertToByteString(_customProgram.Name.Length, 1);
			// Name
			str += _customProgram.Name;
            
			// Number of Steps
			str += ParserMethods.ConvertToByteString(_customProgram.Steps.Count, 2);

			foreach (var step in _customProgram.Steps)
			{
				// Each step is appended to str through ref, in list order to match the count
				// above, using the volume type's Gen2 volume-to-steps factor and the tip spacing.
				ParserMethods.ParseCustomProgramStep(ref str, step, _customProgram.VolumeType.VolumeToStepsMultiplicatorGen2, _customProgram.TipSpacingType, BusinessObject.CustomProgram.CustomProgramGeneration.Generation2);
			}

			Add(SerialPortCommandType.WriteCustomProgram_Com, str, OnWriteCustomprogramCompleted, true);
		}
	}
}
