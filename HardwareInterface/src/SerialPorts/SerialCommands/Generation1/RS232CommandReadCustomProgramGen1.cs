/*
 * Reads one stored custom program from a generation 1 pipettor through a chain of serial requests.
 * ExecuteCommandInternal asks for step 0, and the reply gives the program number, step count and
 * name. OnReadCustomProgramNameCompleted builds the shared _customProgram from that reply and from
 * the pipettor's type, then requests steps starting at step 1. OnReadCustomProgramStepsCompleted
 * appends the parsed steps to the same object. When a reply holds fewer steps than declared, it
 * queues another request from the next missing step back to itself. The program is delivered only
 * once every declared step has been handled, and a reply for a different program number fails the
 * command.
 */
using System;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using HardwareInterface.Attributes;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.ReadCustomProgram)]
    internal class RS232CommandReadCustomProgramGen1 : RS232CommandGen1
    {
        private readonly int _programId;
        private readonly Pipette _pipettor;
        private CustomProgram _customProgram;

        public RS232CommandReadCustomProgramGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _programId = ((CommandReadCustomProgram)command).ProgramId;
            _pipettor = ((CommandReadCustomProgram)command).Pipettor;
        }

        private void OnReadCustomProgramNameCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            string result = e.Result;

            // A reply of four characters or fewer ends the command here without any parsing.
            if (result.Length<=4)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_customProgram));
                return;
            }

            // The program number is read at offset 10 with length 2 and must equal the requested
            // _programId.
            int sortId = ParserMethods.ParseIntValue(result, 10, 2);

            if (_programId != sortId)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception(string.Format("Wrong received program number. <expected> {0} <actual> {1}", _programId, sortId))));
                return;
            }

            // A step count of zero at offset 12 is reported as a null result rather than an empty
            // program.
            int numberOfSteps = ParserMethods.ParseIntValue(result, 12, 1);
            if (numberOfSteps == 0)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(null));
                return;
            }

            // The name length is at offset 15 and the name starts at index 16. ParseStringValue
            // advances index past the name, so the Viaflo 96 fields below are read directly after
            // it.
            var nameCharCount = ParserMethods.ParseIntValue(result, 15, 1);

            int index = 16;
            _customProgram = new CustomProgram
                            {
                                SortId = _programId,
                                PipetteId = _pipettor.Type.PipetteId,
                                Name = ParserMethods.ParseStringValue(result, ref index, nameCharCount)
                            };

            // Paired with the EndLoadData call in OnReadCustomProgramStepsCompleted, which runs
            // only after all steps are parsed.
            _customProgram.BeginLoadData();
            // Viaflo 96 replies carry a volume type code of length 2 and a mode of length 1 after
            // the name. Other pipettes always take the first volume type of their pipette type.
            if (_pipettor.IsViaflo96)
            {
                var volumeType = ParserMethods.ParseIntValue(result, ref index, 2);
                _customProgram.VolumeType = ParserMethods.GetVolumeTypeOfVialfo96Customprogram(volumeType, _pipettor.Type.VolumeTypes);
                _customProgram.Mode = (CustomProgramMode)ParserMethods.ParseIntValue(result, ref index, 1);
            }
            else
            {
                _customProgram.VolumeType = _pipettor.Type.VolumeTypes[0];
            }
            _customProgram.TipSpacingType = _pipettor.Type.TipSpacingType;

            // An empty name from the device is replaced, so program 3 becomes "Custom 3".
            if (string.IsNullOrEmpty(_customProgram.Name))
            {
                _customProgram.Name = string.Format("Custom {0}", _customProgram.SortId);
            }
            
            _customProgram.Owner = _pipettor;

            // Same layout as the first request, but the fourth character asks for step 1. The
            // steps reply therefore starts with the first step.
            string hexByteString = string.Empty;
            hexByteString += '\x000';
            hexByteString += (char)_programId;
            hexByteString += '\x000';
            hexByteString += '\x001';

            Add(SerialPortCommandType.NewReadCustomProgram, hexByteString, OnReadCustomProgramStepsCompleted);
        }

        private void OnReadCustomProgramStepsCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            string result = e.Result;
            // A short reply here also completes with null, so steps gathered from earlier replies
            // are not delivered.
            if (result.Length <= 4)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(null));
                return;
            }

            int sortId = ParserMethods.ParseIntValue(result, 10, 2);

            // The number is checked against the one stored by the name phase, so every follow-up
            // reply must belong to the same program.
            if (_customProgram.SortId != sortId)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception(string.Format("Wrong received program number. <expected> {0} <actual> {1}", _customProgram.SortId, sortId))));
                return;
            }

            int numberOfSteps = ParserMethods.ParseIntValue(result, 12, 1);
            if (numberOfSteps == 0)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(null));
                return;
            }

            // When the reply lacks some declared steps, the parser has already queued a follow-up
            // request to this handler and returns false. This reply then ends without completing,
            // and the next one keeps filling the same program.
            if(!ParseCustomProgramStepsFromResult(result,_customProgram))
                return;

            // Reached only once the loop has handled every declared step.
            _customProgram.EndLoadData();

            OnCompleted(new RS232CommandCompletedEventArgs(_customProgram));
        }

        private bool ParseCustomProgramStepsFromResult(string result, CustomProgram program)
        {
            // Here the step count is read at offset 15 with length 2, while the caller checked a
            // length 1 count at offset 12.
            int numberOfSteps = ParserMethods.ParseIntValue(result, 15, 2);
            int index = 17;
            // Starting at Steps.Count + 1 lets a follow-up reply continue after the steps already
            // kept. For example, with 10 declared and 4 kept, the loop covers steps 5 to 10. index
            // restarts at 17 because each reply carries its own step data from that offset.
            for (int i = program.Steps.Count + 1; i <= numberOfSteps; i++)
            {
                // If the reply ends before the current index, corrected by ReceiveDataOffset, the
                // rest is requested again. The request starts at step Steps.Count + 1 with the
                // same layout as the first steps request.
                if (i <= numberOfSteps && result.Length < index - ParserMethods.ReceiveDataOffset)
                {
                    var hexByteString = string.Empty;
                    hexByteString += '\x000';
                    hexByteString += (char)program.SortId;
                    hexByteString += '\x000';
                    hexByteString += (char)(program.Steps.Count + 1);
                    Add(SerialPortCommandType.NewReadCustomProgram, hexByteString, OnReadCustomProgramStepsCompleted);
                    return false;
                }

                // Each step record starts with its sort id of length 2. A step parsed as null is
                // skipped and not added, so it does not raise Steps.Count.
                var sortid = ParserMethods.ParseIntValue(result, ref index, 2);
                var step = ParseCustomProgramStepFromResult(result, ref index);
                if (step != null)
                {
                    step.SortId = sortid;
                    program.Steps.Add(step);
                }
            }
            return true;
        }

        private CustomProgramStep ParseCustomProgramStepFromResult(string result, ref int index)
        {
            // The action id of length 1 tells ParseCustomProgramStep how to read the rest of the
            // step. Volumes are scaled with the generation 1 write command's table, so reading and
            // writing use the same factors. A volume missing from that table throws
            // KeyNotFoundException.
            var actionId = ParserMethods.ParseIntValue(result, ref index, 1);

            return ParserMethods.ParseCustomProgramStep(result, ref index, (ActionId)actionId, 
                RS232CommandWriteCustomProgramGen1.VolumeStepsMultiplicatorMap[_customProgram.VolumeType.Volume], _customProgram.TipSpacingType);
        }


        protected override void ExecuteCommandInternal()
        {
            // The pipettor supplies the pipette id, volume types and tip spacing used when
            // parsing, so the command fails before any serial traffic if it is absent.
            if (_pipettor == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Pipettor not set to an instance of an object!", "_pipettor")));
                return;
            }
            
            // The request carries the program number in the second character and step 0 in the
            // fourth. Its reply goes to the name handler.
            string hexByteString = string.Empty;
            hexByteString += '\x000';
            hexByteString += (char)_programId;
            hexByteString += '\x000';
            hexByteString += '\x000';

            Add(SerialPortCommandType.NewReadCustomProgram, hexByteString, OnReadCustomProgramNameCompleted);
        }
    }
}
