/*
 * Reads one custom program from a generation-1 pipettor over the serial link as a chain of
 * requests. ExecuteCommandInternal sends a header request, and OnReadCustomProgramNameCompleted
 * checks the echoed program number, builds the CustomProgram with its name, volume type and mode,
 * then asks for steps from step 1. OnReadCustomProgramStepsCompleted parses as many steps as each
 * reply holds; through ParseCustomProgramStepsFromResult it requests more from the next missing
 * step until all are read. _customProgram is shared across the replies, and the command completes
 * only after EndLoadData.
 */
using System;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.ReadCustomProgram)]
    internal class RS232CommandReadCustomProgramGen1 : RS232CommandGen1
    {
        private readonly int _programId;
        private readonly Pipette _pipettor;
        /// <summary>
        /// Built from the header reply and filled with steps over later replies; unassigned until
        /// the header reply has been parsed.
        /// </summary>
        private CustomProgram _customProgram;


        public RS232CommandReadCustomProgramGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _programId = ((CommandReadCustomProgram)command).ProgramId;
            _pipettor = ((CommandReadCustomProgram)command).Pipettor;
        }

        private void OnReadCustomProgramNameCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var result = e.Result;
            // A reply of four chars or fewer carries no program data, so the command completes
            // with _customProgram, which this header handler has not assigned yet.
            if (result.Length <= 4)  //min received answer 
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_customProgram));
                return;
            }

            // The device echoes the program number at offset 10 (two chars); a mismatch means the
            // reply belongs to another program, so the command fails.
            var receivedProgramId = ParserMethods.ParseIntValue(result, 10, 2);
            if (_programId != receivedProgramId)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception(String.Format("Wrong received program number. <expected> {0} <actual> {1}", _programId, receivedProgramId), 0)));
                return;
            }

            var isProgramModified = ParserMethods.ParseIntValue(result, 12, 1);
            // A flag of 0 at offset 12 marks an unmodified slot; completing with null lets
            // RS232CommandReadCustomProgramsGen1 skip it.
            if (isProgramModified == 0)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(null));
                return;
            }

            // The name length is one char at offset 15 and the name starts at 16; ParseStringValue
            // moves index past the name, so the Viaflo96 fields that follow are read from the
            // right position.
            var nameLength = ParserMethods.ParseIntValue(result, 15, 1);
            var index = 16;

            _customProgram = new CustomProgram
                                 {
                                     SortId = _programId,
                                     PipetteId = _pipettor.Type.PipetteId,
                                     Generation = (CustomProgramGeneration) _pipettor.Type.Generation,
                                     Name = ParserMethods.ParseStringValue(result, ref index, nameLength)
                                 };
            // Opens the load phase that EndLoadData closes only after the last step has been
            // parsed.
            _customProgram.BeginLoadData();

            // Only the Viaflo96 header has a two-char volume type id and a one-char mode after the
            // name; other pipettors take the first volume type of their type.
            if (_pipettor.IsViaflo96)
            {
                var volumeTypeId = ParserMethods.ParseIntValue(result, ref index, 2);
                _customProgram.VolumeType = ParserMethods.GetVolumeTypeOfVialfo96Customprogram(volumeTypeId, _pipettor.Type.VolumeTypes);
                _customProgram.Mode = (CustomProgramMode) ParserMethods.ParseIntValue(result, ref index, 1);
            }
            else
            {
                _customProgram.VolumeType = _pipettor.Type.VolumeTypes[0];
            }

            _customProgram.TipSpacingType = _pipettor.Type.TipSpacingType;

            // An empty name gets a default; for example, SortId 3 gives "Custom 3".
            if (String.IsNullOrEmpty(_customProgram.Name))
                _customProgram.Name = String.Format("Custom {0}", _customProgram.SortId);

            _customProgram.Owner = _pipettor;

            // Same layout as the header request, but the last char 0x01 asks for data starting at
            // step 1.
            var cmdContent = string.Empty;
            cmdContent += ((char)0x00).ToString();
            cmdContent += ((char)_programId).ToString();
            cmdContent += ((char)0x00).ToString();
            cmdContent += ((char)0x01).ToString();


            Add(SerialPortCommandType.NewReadCustomProgram, cmdContent, OnReadCustomProgramStepsCompleted);
        }

        private void OnReadCustomProgramStepsCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var result = e.Result;
            if (result.Length <= 4)  //min received answer 
            {
                OnCompleted(new RS232CommandCompletedEventArgs(null));
                return;
            }

            var receivedProgramId = ParserMethods.ParseIntValue(result, 10, 2);
            if (_customProgram.SortId != receivedProgramId)
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception(String.Format("Wrong received program number. <expected> {0} <actual> {1}", _customProgram.SortId, receivedProgramId), 0)));
                return;
            }

            var isProgramModified = ParserMethods.ParseIntValue(result, 12, 1);
            if (isProgramModified == 0)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(null));
                return;
            }

            if (!ParseCustomProgramStepsFromResult(result, _customProgram)) return;

            _customProgram.EndLoadData();
            OnCompleted(new RS232CommandCompletedEventArgs(_customProgram));
        }

        /// <summary>
        /// Reads the step count (offset 15, two chars) and walks the step records from index 17,
        /// resuming at Steps.Count + 1 so steps from earlier replies are not added again. If the
        /// reply runs out before numberOfSteps, it requests the block starting at the next step and
        /// returns false, so the caller neither calls EndLoadData nor completes; the next reply
        /// re-enters OnReadCustomProgramStepsCompleted. Example: with 5 steps and 3 in the first
        /// reply, steps 1 to 3 are parsed and step 4 is requested; the second reply loops from 4 to
        /// 5 and returns true.
        /// </summary>
        private bool ParseCustomProgramStepsFromResult(string result, CustomProgram program)
        {
            var numberOfSteps = ParserMethods.ParseIntValue(result, 15, 2);
            var index = 17;

            for (var i = (program.Steps.Count + 1); i <= numberOfSteps; i++)
            {
                // index is adjusted by ReceiveDataOffset before it is compared with the string
                // length, to detect that this reply holds no further step record.
                if (i <= numberOfSteps && result.Length <= (index - ParserMethods.ReceiveDataOffset))
                {
                    var cmdContent = string.Empty;
                    cmdContent += ((char)0x00).ToString();
                    cmdContent += ((char)program.SortId).ToString();
                    cmdContent += ((char)0x00).ToString();
                    cmdContent += ((char)(program.Steps.Count + 1)).ToString();

                    Add(SerialPortCommandType.NewReadCustomProgram, cmdContent, OnReadCustomProgramStepsCompleted);
                    return false; //break recursive call
                }

                // Each step record starts with a two-char step number, followed by the one-char
                // action id read in ParseCustomProgramStepFromResult; both calls advance index,
                // and a step that parses to null is not added.
                var stepNumber = ParserMethods.ParseIntValue(result, ref index, 2);
                var step = ParseCustomProgramStepFromResult(result, ref index);

                if (step != null)
                {
                    step.SortId = stepNumber;
                    program.Steps.Add(step);
                } 
            }

            return true;
        }

        /// <summary>
        /// Looks up the volume multiplier in the write command's VolumeStepsMultiplicatorMap by the
        /// program's volume, so VolumeType must already have been set from the header.
        /// </summary>
        private CustomProgramStep ParseCustomProgramStepFromResult (string result, ref int index)
        {
            var actionId = ParserMethods.ParseIntValue(result, ref index, 1);
            
            return ParserMethods.ParseCustomProgramStep(result, ref index, (ActionId) actionId, RS232CommandWriteCustomProgramGen1.VolumeStepsMultiplicatorMap[_customProgram.VolumeType.Volume], _customProgram);
        }

        

        /// <summary>
        /// Fails early without a pipettor, since the header handler reads its type, its volume
        /// types and its Viaflo96 flag.
        /// </summary>
        protected override void ExecuteCommandInternal()
        {
            if (_pipettor == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Pipettor not set to an instance of an object!", "_pipettor")));
                return;
            }


            // Four chars: 0, the program id, 0, and a step selector of 0 that asks for the header
            // with the name.
            var cmdContent = string.Empty;
            cmdContent += ((char)0x00).ToString();
            cmdContent += ((char)_programId).ToString();
            cmdContent += ((char)0x00).ToString();
            cmdContent += ((char)0x00).ToString();

            Add(SerialPortCommandType.NewReadCustomProgram, cmdContent, OnReadCustomProgramNameCompleted);
        }
    }
}
