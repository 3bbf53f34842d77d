/*
 * Reads one standard custom program by id and converts the reply into a CustomProgram. The request
 * sends the id with a zero version byte. The reply handler checks the echoed id, then passes the
 * whole reply to ConvertToCustomProgram, which reads header fields at fixed offsets and then the
 * variable-length step list. Loading is bracketed by BeginLoadData and EndLoadData on the program.
 * Device errors for an out-of-range or unavailable program number complete without a program;
 * other failures are reported with the program id in the message.
 */
using System;
using System.Linq;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Provider;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.ReadCustomProgram)]
    internal class RS232CommandReadCustomProgramGen2 : RS232Command
    {

        private readonly int _programId;
        private readonly Pipette _pipettor;

        public RS232CommandReadCustomProgramGen2(InterfaceRS232 interfaceSerial, Command command,
             CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _programId = ((CommandReadCustomProgram) command).ProgramId;
            _pipettor = ((CommandReadCustomProgram) command).Pipettor;
        }

        internal BusinessObject.CustomProgram.CustomProgram ConvertToCustomProgram(string data)
        {
            // The header after the echoed id at offset 10 holds volume info in two bytes at 12,
            // the mode in one byte at 14, the name length at 15 and the name from 16.
            int volumeInfo = ParserMethods.ParseIntValue(data, 12, 2);


            var mode = ParserMethods.ParseIntValue(data, 14, 1);
            var nameLength = ParserMethods.ParseIntValue(data, 15, 1);
            var programName = ParserMethods.ParseStringValue(data, 16, nameLength);

            BusinessObject.CustomProgram.CustomProgram customprogram = new BusinessObject.CustomProgram.CustomProgram
              {
                  SortId = _programId,
                  PipetteId = _pipettor.Type.PipetteId,
                  Generation=(CustomProgramGeneration)_pipettor.Type.Generation,
                  Name = string.IsNullOrEmpty(programName) ? $"Custom {_programId}" : programName
              };
            customprogram.BeginLoadData();

            // When the pipettor's IsViaflo96 flag is set, the volume type comes from the volume
            // info and the mode from the reply; otherwise the pipettor's first volume type is used
            // and Mode is not set here.
            if (_pipettor.IsViaflo96)
            {
                customprogram.VolumeType = ParserMethods.GetVolumeTypeOfVialfo96Customprogram(volumeInfo, _pipettor.Type.VolumeTypes);
                customprogram.Mode = (CustomProgramMode)mode;
            }
            else
            {
                customprogram.VolumeType = _pipettor.Type.VolumeTypes[0];
            }

            customprogram.TipSpacingType = _pipettor.Type.TipSpacingType;
            customprogram.Owner = _pipettor;


            // This overwrites the generation set in the initializer: generation 3 maps to Generation3 and
            // everything else to Generation2.
            if (_pipettor.Type.Generation == 3)
            {
                customprogram.Generation = CustomProgramGeneration.Generation3;
            }
            else{
                customprogram.Generation = CustomProgramGeneration.Generation2;
            }

            // The step count follows the name; index moves by ref through each step's sort id,
            // action id and the step body parsed by ParserMethods.
            int index = 16 + nameLength;
            var stepsCount = ParserMethods.ParseIntValue(data, ref index, 2);
            for (var i = 0; i < stepsCount; i++)
            {
                var sortId = ParserMethods.ParseIntValue(data, ref index, 2);
                var actionId = ParserMethods.ParseIntValue(data, ref index, 1);
                decimal stepFactor = 0;

                // The steps multiplier is taken from the available volume matching the program's
                // volume; if none matches it stays 0.
                foreach (VolumeType volume in _pipettor.AvailableVolumes)
                {
                    if (volume.Volume == customprogram.VolumeType.Volume)
                    {
                        stepFactor = volume.VolumeToStepsMultiplicatorGen2;
                        break;
                    }
                }

                CustomProgramStep step = ParserMethods.ParseCustomProgramStep(data, ref index, (ActionId)actionId, stepFactor, customprogram);
                if (step != null)
                {
                    ICustomProgramStepVolumeProvider volumeProvider = step as ICustomProgramStepVolumeProvider;
                    if (volumeProvider != null)
                    {
                        // Any step volume outside the volume type's range marks the whole program
                        // as extended; for a range of 5 to 125, a step of 150 sets ExtendedVolume.
                        if ((volumeProvider.Volume < customprogram.VolumeType.Min) || (volumeProvider.Volume > customprogram.VolumeType.Max))
                        {
                            customprogram.ExtendedVolume = true;
                        }
                    }

                    step.SortId = sortId;
                    customprogram.Steps.Add(step);
                }
        }

            customprogram.EndLoadData();
            return customprogram;
        }

        #region On..Completed Eventhandling

        private void OnReadCustomProgramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var programId = ParserMethods.ParseIntValue(e.Result, 10, 2);

            // A reply for a different program id becomes a failure, which then passes through the
            // OnFailed override below.
            if (_programId != programId)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception($"Wrong received program number. <expected> {_programId} <actual> {programId}")));
                return;
            }

            BusinessObject.CustomProgram.CustomProgram customprogram = ConvertToCustomProgram(e.Result);
            OnCompleted(new RS232CommandCompletedEventArgs(customprogram));
        }

        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            RS232Exception ex = e.Exception;
            // The reported exception has the program id as its message and carries the incoming
            // exception's inner exception.
            RS232Exception newExc = new RS232Exception($"ProgramId: {_programId}", e.Exception.InnerException);
            if (ex != null)
            {
                // These two error codes end the command as completed without a program instead of
                // failed.
                if ((ex.ErrorCode == (int)Command.ResponseTypes.ValueOutOfRange) || (ex.ErrorCode == (int)Command.ResponseTypes.ProgramNumberNotInRangeOrNotAvailable))
                {
                    OnCompleted(new RS232CommandCompletedEventArgs());
                    return;
                }
            }
            base.OnFailed(new RS232ExceptionEventArgs(newExc));
        }

        #endregion

        #region Public methods

        protected override void ExecuteCommandInternal()
        {
            if (_pipettor == null)
            {
                // Conversion needs the pipettor's type and volumes, so a missing pipettor fails
                // the command before the request is sent.
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Pipettor not set to an instance of an object!", nameof(_pipettor))));
                return;
            }

            var data = string.Empty;
            data += ParserMethods.ConvertToByteString(_programId, 2);
            // Zero fills the assist version byte that the assist variant of this request sets from
            // its command.
            data += ParserMethods.ConvertToByteString(0, 1);
            Add(SerialPortCommandType.ReadCustomProgram_Com, data, OnReadCustomProgramCompleted);

        }

        #endregion
    }
}
