/*
 * Writes a custom program to a generation 2 pipettor as a single serial message. The message holds
 * the program number, fixed zero fields, mode, name length and name, then the step count followed
 * by each encoded step. Unlike generation 1, no separate header or save message is sent. The reply
 * to this one message completes the command through OnWriteCustomprogramCompleted.
 */
using System.Collections.Generic;
using HardwareInterface.Commands;
using System;
using BusinessObject.CustomProgram;
using HardwareInterface.Attributes;


namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.WriteCustomProgram)]
    internal class RS232CommandWriteCustomProgramGen2 : RS232Command
    {
        /// <summary>
        /// Generation 2 scaling: 12.5 maps to 100 and every larger listed volume to 10, unlike the
        /// generation 1 table. A volume not listed throws KeyNotFoundException inside the step
        /// loop.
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
                        {300m, 10},
                        {1250m, 10},
                        {5000m, 10}
                    };
                }
                return _volumeStepsMultiplicatorMap;
            }
        }


        private readonly CustomProgram _customProgram;

        public RS232CommandWriteCustomProgramGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _customProgram = ((CommandWriteCustomProgram)command).CustomProgram;
        }

        private void OnWriteCustomprogramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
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

            string hexByteString = string.Empty;
            // The program number takes width 2 and is followed by zero fields of widths 1 and 2.
            // The mode and the name length take width 1 each.
            hexByteString += ParserMethods.ConvertToByteString(_customProgram.SortId, 2);
            hexByteString += ParserMethods.ConvertToByteString(0,1);
            hexByteString += ParserMethods.ConvertToByteString(0, 2);
            hexByteString += ParserMethods.ConvertToByteString((int)_customProgram.Mode, 1);
            hexByteString += ParserMethods.ConvertToByteString(_customProgram.Name.Length, 1);
            hexByteString += _customProgram.Name;
            // The step count precedes the step records. ParseCustomProgramStep appends those
            // records to the same string in list order, each scaled by the multiplicator for the
            // program's volume.
            hexByteString += ParserMethods.ConvertToByteString(_customProgram.Steps.Count, 2);

            foreach (var step in _customProgram.Steps)
            {
                ParserMethods.ParseCustomProgramStep(ref hexByteString, step, VolumeStepsMultiplicatorMap[_customProgram.VolumeType.Volume], _customProgram.TipSpacingType);
            }

            Add(SerialPortCommandType.WriteCustomProgramGen2, hexByteString, OnWriteCustomprogramCompleted);
        }
    }
}
