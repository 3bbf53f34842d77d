/*
 * Queues the serial packets that write one custom program to a first-generation device. It adds
 * one step packet per program step (each starting with 0x01), then a description packet (0x02)
 * carrying sort id and name, then an end packet (0x03). Only the end packet carries a callback,
 * and that callback raises this command's completion. Step data is built by ParserMethods using a
 * multiplier looked up from the program's volume.
 */
using System.Collections.Generic;
using BusinessObject;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;
using CommandType = HardwareInterface.Commands.Command.CommandType;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    #region WriteCustomProgramCommand

    [CommandGen1Mapping(CommandType.WriteCustomProgram)]
    internal class RS232CommandWriteCustomProgramGen1 : RS232CommandGen1
    {
        /// <summary>
        /// Shared by all instances and built on first access to VolumeStepsMultiplicatorMap.
        /// </summary>
        private static Dictionary<decimal, decimal> _volumeStepsMultiplicatorMap;
        private readonly CustomProgram _customProgram;

        /// <summary>
        /// Maps a volume type's volume to the multiplier passed to the step parser. For example, a
        /// 125 volume gives 10 and a 5000 volume gives 0.2. A volume missing from the table makes
        /// the lookup at the step loop throw KeyNotFoundException.
        /// </summary>
        public static Dictionary<decimal, decimal> VolumeStepsMultiplicatorMap
        {
            get
            {
                if (_volumeStepsMultiplicatorMap == null)
                {
                    _volumeStepsMultiplicatorMap = new Dictionary<decimal, decimal>
                                                       {
                                                           { 12.5M, 100M }, 
                                                           { 125M, 10M }, 
                                                           { 300M, 2 },  
                                                           { 1250M, 1M }, 
                                                           { 5000M, 0.2M } 
                                                       };
                }

                return _volumeStepsMultiplicatorMap;
            }
        }

        public RS232CommandWriteCustomProgramGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : 
            base(interfaceSerial, command, commandCompletedHandler)
        {
            _customProgram = ((CommandWriteCustomProgram)command).CustomProgram;
        }

        /// <summary>
        /// Converts the end packet's communicator completion into this command's completion.
        /// </summary>
        private void OnWriteCustomProgramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs());
        }

        protected override void ExecuteCommandInternal()
        {
            if (_customProgram == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new System.ArgumentException("Custom program not set to an instance of an object!", "_customProgram")));
                return;
            }

            string parameters;
            // A program with no steps still sends one step-type packet, using the fixed bytes 0x01
            // 0x00 0x01 0x00 instead of parsed step data.
            if (_customProgram.Steps.Count == 0)
            {
                parameters = string.Empty;
                parameters += (char) 0x01;
                parameters += (char) 0x00;
                parameters += (char) 0x01;
                parameters += (char) 0x00;
                Add(SerialPortCommandType.NewWriteCustomProgram, parameters);
            }
            else
            {
                #region write on step command
                foreach (var customProgramStep in _customProgram.Steps)
                {
                    parameters = string.Empty;
                    parameters += (char) 0x01;
                    // The parser appends the step's encoded data to parameters through the ref
                    // argument, after the 0x01 prefix.
                    ParserMethods.ParseCustomProgramStep(ref parameters, customProgramStep, VolumeStepsMultiplicatorMap[_customProgram.VolumeType.Volume], _customProgram.TipSpacingType, CustomProgramGeneration.Generation1);
                    Add(SerialPortCommandType.NewWriteCustomProgram, parameters);
                }
                #endregion  
            }

            #region write on description command
            parameters = string.Empty;
            parameters += (char)0x02;
            parameters += (char)0x00;
            // SortId and the name length are each sent as a single char. For example, the name
            // "Mix" becomes 0x03 followed by "Mix".
            parameters += (char)_customProgram.SortId;
            parameters += (char)_customProgram.Name.Length;
            parameters += _customProgram.Name;
            // Viaflo96 pipettes take three extra bytes after the name: a 0x00, the volume type id
            // and the mode.
            if (_customProgram.PipetteId == PipetteId.Viaflo96)
            {
                parameters += (char)0x00;
                parameters += (char)_customProgram.VolumeType.Id;
                parameters += (char)(int)_customProgram.Mode;
            }
            // This is the only packet added with the extra arguments true and 120000, and it has
            // no callback of its own.
            Add(SerialPortCommandType.NewWriteCustomProgram, parameters, null, true, 120000);
            #endregion  

            #region write end command
            parameters = string.Empty;
            parameters += (char) 0x03;
            // Because this callback is attached only to the last packet, completion is reported
            // after the end packet finishes.
            Add(SerialPortCommandType.NewWriteCustomProgram, parameters, OnWriteCustomProgramCompleted);
            #endregion
        }
    }

    #endregion
}
