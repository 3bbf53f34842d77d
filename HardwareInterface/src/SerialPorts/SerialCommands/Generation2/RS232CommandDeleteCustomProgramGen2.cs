/*
 * Deletes one custom program on a generation-2 device. The program id is encoded as a two-byte
 * field followed by a one-byte zero and sent as DeleteCustomProgramGen2, and the reply completes
 * the command with a null result.
 */
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.DeleteCustomProgram)]
    internal class RS232CommandDeleteCustomProgramGen2 : RS232Command
    {
        private readonly int _programId;

        #region Constructors

        public RS232CommandDeleteCustomProgramGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _programId = ((CommandDeleteCustomProgram)command).ProgramId;    
        }

        #endregion

        #region Methods

        /// <summary>
        /// The reply content is not inspected; any reply reaching this handler counts as success.
        /// </summary>
        private void OnDeleteCustomProgramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        #endregion

        #region Overrides

        protected override void ExecuteCommandInternal()
        {
            var parameter = string.Empty;
            parameter += ParserMethods.ConvertToByteString(_programId, 2);
            parameter += ParserMethods.ConvertToByteString(0, 1);
            Add(SerialPortCommandType.DeleteCustomProgramGen2, parameter, OnDeleteCustomProgramCompleted);
        }

        #endregion
    }
}
