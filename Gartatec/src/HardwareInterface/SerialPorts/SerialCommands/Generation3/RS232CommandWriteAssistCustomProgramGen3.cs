/*
 * Serializes one custom program into a single command string and queues it as a
 * WriteCustomProgram_Com serial command. When that serial command finishes, completion is raised
 * for this command.
 */
using System;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;
using HardwareInterface.HelperClasses;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.WriteAssistCustomProgram)]
    internal class RS232CommandWriteAssistCustomProgramGen3 : RS232Command
    {
        #region Constructors

        private readonly CustomProgram _customProgram;

        public RS232CommandWriteAssistCustomProgramGen3(InterfaceRS232 interfaceSerial, Command command, 
                                                    CommandCompletedHandler commandCompletedHandler = null) 
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            // The cast throws InvalidCastException if the command is not a
            // CommandWriteAssistCustomProgram.
            _customProgram = ((CommandWriteAssistCustomProgram)command).CustomProgram;
        }

        #endregion Constructors

        #region Methods

        private void OnWriteCustomprogramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Completion is raised without inspecting the serial command's event arguments.
            OnCompleted(new RS232CommandCompletedEventArgs());
        }

        protected override void ExecuteCommandInternal()
        {
            if (_customProgram == null)
            {
                // A null program is reported through OnFailed; nothing is queued.
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Custom program not set to an instance of an object!", nameof(_customProgram))));
                return;
            }

            string commandStr = string.Empty;


            // Header field order, with the width passed to ConvertToByteString as the second
            // argument: SortId 2, AssistVersion 1, VolumeType.Id 2, Mode 1, name length 1, the raw
            // name characters, then step count 2.
            commandStr += ParserMethods.ConvertToByteString(_customProgram.SortId, 2);
            commandStr += ParserMethods.ConvertToByteString((int)_customProgram.AssistVersion, 1);
            commandStr += ParserMethods.ConvertToByteString(_customProgram.VolumeType.Id, 2);
            commandStr += ParserMethods.ConvertToByteString((int)_customProgram.Mode, 1);
            // The length is the name's character count and is followed by the name text unencoded.
            commandStr += ParserMethods.ConvertToByteString(_customProgram.Name.Length, 1);
            commandStr += _customProgram.Name;
            commandStr += ParserMethods.ConvertToByteString(_customProgram.Steps.Count, 2);

            foreach (var step in _customProgram.Steps)
            {
                // Each step is appended to commandStr through the ref argument, using the Gen2
                // volume multiplier and the Generation2 step format.
                ParserMethods.ParseCustomProgramStep(ref commandStr, step, _customProgram.VolumeType.VolumeToStepsMultiplicatorGen2,
                                                     _customProgram.TipSpacingType, CustomProgramGeneration.Generation2);
            }

            Add(SerialPortCommandType.WriteCustomProgram_Com, commandStr, OnWriteCustomprogramCompleted, true, 0);
        }

        #endregion Methods
    }
}
