/*
 * Writes one custom program to the device. The program taken from the command is checked for null,
 * encoded into a byte-string payload by ConvertCustomProgramToString, and sent as a single
 * WriteCustomProgram_Com request whose completion ends the command.
 */
using System;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;
using HardwareInterface.HelperClasses;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.WriteCustomProgram)]
    internal class RS232CommandWriteCustomProgramGen3 : RS232Command
    {

        #region Fields

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Null when the command itself was null. ExecuteCommandInternal turns that into a failure
        /// instead of sending.
        /// </summary>
        private readonly CustomProgram _customProgram;
        public RS232CommandWriteCustomProgramGen3(InterfaceRS232 interfaceSerial, Command command, 
                                              CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            // The null-conditional only guards a null command. A command of another type still
            // throws on the cast.
            _customProgram = ((CommandWriteCustomProgram)command)?.CustomProgram;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Completion is raised without inspecting the reply arguments.
        /// </summary>
        private void OnWriteCustomprogramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs());
        }

        /// <summary>
        /// Same layout as the Assist write, except the assist version byte is always 0.
        /// </summary>
        internal string ConvertCustomProgramToString(CustomProgram prog)
        {
            string commandStr = string.Empty;
         
            // Each field is appended as a fixed-width byte string of the given size: sort id 2, a
            // zero byte, volume type id 2, mode 1, name length 1, then the raw name, then step
            // count 2.
            commandStr += ParserMethods.ConvertToByteString(prog.SortId, 2);
            commandStr += ParserMethods.ConvertToByteString(0, 1);
            commandStr += ParserMethods.ConvertToByteString(prog.VolumeType.Id, 2);
            commandStr += ParserMethods.ConvertToByteString((int)prog.Mode, 1);
            // The name follows as text with no terminator. This length byte is what delimits it in
            // the payload.
            commandStr += ParserMethods.ConvertToByteString(prog.Name.Length, 1);
            commandStr += prog.Name;
            commandStr += ParserMethods.ConvertToByteString(prog.Steps.Count, 2);

            foreach (var step in prog.Steps)
            {
                // Each step is appended in place through the ref string, in list order, using Gen2
                // encoding and the volume type's Gen2 multiplier.
                ParserMethods.ParseCustomProgramStep(ref commandStr, step, prog.VolumeType.VolumeToStepsMultiplicatorGen2,
                                                     prog.TipSpacingType, CustomProgramGeneration.Generation2);
            }
            return commandStr;
        }

        protected override void ExecuteCommandInternal()
        {
            if (_customProgram == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Custom program not set to an instance of an object!", nameof(_customProgram))));
                return;
            }

            string commandStr = ConvertCustomProgramToString(_customProgram);
            

            Add(SerialPortCommandType.WriteCustomProgram_Com, commandStr, OnWriteCustomprogramCompleted, true, 0);
        }

        #endregion Methods
    }
}
