/*
 * Reads one custom program stored for a given assist version and builds a CustomProgram from the
 * reply. The request carries the program id and assist version. The reply must echo the same id,
 * then supplies a name and a list of steps, which are decoded in order with a shared moving index.
 * Volume settings, tip spacing and owner come from the pipettor, not from the reply. An
 * out-of-range or unavailable program number is treated as a completion without a program rather
 * than a failure.
 */
using System;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.ReadAssistCustomProgram)]
    internal class RS232CommandReadAssistCustomProgramGen2 : RS232Command
    {

        private readonly int _programId;
        private readonly Pipette _pipettor;
        private readonly CustomProgramAssistVersion _assistVersion;

        public RS232CommandReadAssistCustomProgramGen2(InterfaceRS232 interfaceSerial, Command command,
             CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _programId = ((CommandReadAssistCustomProgram) command).ProgramId;
            _pipettor = ((CommandReadAssistCustomProgram) command).Pipettor;
            _assistVersion = ((CommandReadAssistCustomProgram) command).AssistVersion;
        }

        #region On..Completed Eventhandling

        private void OnReadCustomProgramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var programId = ParserMethods.ParseIntValue(e.Result, 10, 2);

            // The echoed id at offset 10 must match the requested one; a mismatch fails the
            // command rather than returning a different program.
            if (_programId != programId)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception($"Wrong received program number. <expected> {_programId} <actual> {programId}")));
                return;
            }

            ParserMethods.ParseIntValue(e.Result, 12, 2);
            ParserMethods.ParseIntValue(e.Result, 14, 1);
            var nameLength = ParserMethods.ParseIntValue(e.Result, 15, 1);
            // The name starts at offset 16 and runs for the length given by the byte at offset 15;
            // an empty name becomes "Custom 5" for id 5.
            var programName = ParserMethods.ParseStringValue(e.Result, 16, nameLength);

            BusinessObject.CustomProgram.CustomProgram customprogram = new BusinessObject.CustomProgram.CustomProgram
              {
                  SortId = _programId,
                  PipetteId = _pipettor.Type.PipetteId,
                  Generation = (CustomProgramGeneration)_pipettor.Type.Generation,
                  Name = string.IsNullOrEmpty(programName) ? $"Custom {_programId}" : programName
              };

            customprogram.VolumeType = _pipettor.Type.VolumeTypes[0];
            customprogram.IsAssistCustomProgram = true;
            customprogram.AssistVersion = _assistVersion;
            customprogram.TipSpacingType = _pipettor.Type.TipSpacingType;
            customprogram.Owner = _pipettor;

            // Steps begin right after the name; index is passed by ref so each parse call moves it
            // past the bytes it read.
            int index = 16 + nameLength;
            var stepsCount = ParserMethods.ParseIntValue(e.Result, ref index, 2);
            for (var i = 0; i < stepsCount; i++)
            {
                var sortId = ParserMethods.ParseIntValue(e.Result, ref index, 2);
                var actionId = ParserMethods.ParseIntValue(e.Result, ref index, 1);
                decimal stepFactor = 0;

                // The steps multiplier comes from the available volume whose Volume equals the
                // program's volume type; with no match it stays 0.
                foreach (VolumeType volume in _pipettor.AvailableVolumes)
                {
                    if (volume.Volume == customprogram.VolumeType.Volume)
                    {
                        stepFactor = volume.VolumeToStepsMultiplicatorGen2;
                        break;
                    }
                }

                // Only non-null steps are added, each taking the sort id read just before its
                // action id.
                CustomProgramStep step = ParserMethods.ParseCustomProgramStep(e.Result, ref index, (ActionId)actionId, stepFactor, customprogram);
                if (step != null)
                {
                    step.SortId = sortId;
                    customprogram.Steps.Add(step);
                }
            }

            OnCompleted(new RS232CommandCompletedEventArgs(customprogram));
        }

        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            RS232Exception ex = e.Exception;
            if (ex != null)
            {
                // These two device error codes end the command as completed with no program
                // instead of failed; any other error, or a null exception, goes to the base
                // failure path.
                if ((ex.ErrorCode == (int)Command.ResponseTypes.ValueOutOfRange) || (ex.ErrorCode == (int)Command.ResponseTypes.ProgramNumberNotInRangeOrNotAvailable))
                {
                    OnCompleted(new RS232CommandCompletedEventArgs());
                    return;
                }
            }
            base.OnFailed(e);
        }

        #endregion

        #region Public methods

        protected override void ExecuteCommandInternal()
        {
            // The reply handler needs the pipettor's type and volumes, so a missing pipettor fails
            // the command before anything is sent.
            if (_pipettor == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Pipettor not set to an instance of an object!", nameof(_pipettor))));
                return;
            }

            var data = string.Empty;
            data += ParserMethods.ConvertToByteString(_programId, 2);
            data += ParserMethods.ConvertToByteString((int) _assistVersion, 1);
            Add(SerialPortCommandType.ReadCustomProgram_Com, data, OnReadCustomProgramCompleted);
        }

        #endregion
    }
}
