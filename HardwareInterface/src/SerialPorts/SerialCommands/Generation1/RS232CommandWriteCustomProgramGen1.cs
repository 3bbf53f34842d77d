/*
 * Writes a custom program to a generation 1 pipettor as a queued series of serial messages
 * prefixed 1, 2 and 3. Messages prefixed 1 carry one encoded step each, or a single fixed
 * placeholder when there are no steps. The message prefixed 2 carries the program number, name
 * and, for Viaflo 96, volume type and mode, and the bare 3 follows last. Only that last message
 * has a completion handler, so its reply completes the command. The static volume-to-multiplicator
 * table scales step volumes and is also used by the generation 1 read command.
 */
using System.Collections.Generic;
using BusinessObject.CustomProgram.Step;
using HardwareInterface.Commands;
using System;
using BusinessObject.CustomProgram;
using HardwareInterface.Attributes;


namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.WriteCustomProgram)]
    internal class RS232CommandWriteCustomProgramGen1 : RS232CommandGen1
    {

        /// <summary>
        /// Keyed by the program's volume type volume. For example, a 300 program scales step
        /// volumes by 2 and a 5000 program by 0.2. A lookup of any other volume throws
        /// KeyNotFoundException. The table is built on first access.
        /// </summary>
        private static Dictionary<decimal, decimal> _volumeStepsMultiplicatorMap;
        public static Dictionary<decimal, decimal> VolumeStepsMultiplicatorMap
        {
            get
            {
                if (_volumeStepsMultiplicatorMap == null)
                {
                    _volumeStepsMultiplicatorMap = new Dictionary<decimal, decimal>
                    {
                        {12.5m, 100},
                        {125m, 10},
                        {300m, 2},
                        {1250m, 1},
                        {5000m, 0.2m}
                    };
                }
                return _volumeStepsMultiplicatorMap;
            }
        }

        private readonly CustomProgram _customProgram;

        public RS232CommandWriteCustomProgramGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _customProgram = ((CommandWriteCustomProgram)command).CustomProgram;
        }

        private void OnWriteCustomProgramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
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

            string hexByteString;

            // A program with no steps still sends one step message with fixed content instead of
            // sending none.
            if (_customProgram.Steps.Count == 0)
            {
                hexByteString = string.Empty;
                hexByteString += '\x001';
                hexByteString += '\x000';
                hexByteString += '\x001';
                hexByteString += '\x000';

                Add(SerialPortCommandType.NewWriteCustomProgram, hexByteString, null);
            }
            else
            {
                //Write program steps
                foreach (var step in _customProgram.Steps)
                {
                    hexByteString = string.Empty;
                    hexByteString += '\x001';

                    // ParseCustomProgramStep appends the encoded step by ref after the leading 1,
                    // scaled by the multiplicator for this program's volume.
                    ParserMethods.ParseCustomProgramStep(ref hexByteString, step,VolumeStepsMultiplicatorMap[_customProgram.VolumeType.Volume],_customProgram.TipSpacingType);

                    Add(SerialPortCommandType.NewWriteCustomProgram, hexByteString, null);
                }
            }
            
            //Update custom program
            hexByteString = string.Empty;
            hexByteString += '\x002';
            hexByteString += '\x000';
            hexByteString += (char)_customProgram.SortId;
            // The name length goes out as one char ahead of the name itself.
            hexByteString += (char)_customProgram.Name.Length;
            hexByteString += _customProgram.Name;
            // Only Viaflo 96 programs append a zero, the volume type id and the mode. The read
            // command likewise parses volume type and mode after the name only for Viaflo 96.
            if (_customProgram.PipetteId==BusinessObject.PipetteId.Viaflo96)
            {
                hexByteString += '\0';
                hexByteString += (char)_customProgram.VolumeType.Id;
                hexByteString += (char)_customProgram.Mode;
            }
            Add(SerialPortCommandType.NewWriteCustomProgram, hexByteString, null, true, 120000);
            
            //Save custom program
            hexByteString = string.Empty;
            // No earlier message has a handler, so their replies are not inspected here. The reply
            // to this message alone completes the command.
            hexByteString += '\x003';
            Add(SerialPortCommandType.NewWriteCustomProgram, hexByteString, OnWriteCustomProgramCompleted);
        }
    }
}
