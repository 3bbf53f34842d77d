/*
 * Turns a request to delete an assist program into one serial DeleteCustomProgram exchange. The
 * constructor copies the program id and assist version from the command. ExecuteCommandInternal
 * packs them into the parameter string and queues the request, and the reply handler reports
 * completion with no result.
 */
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.DeleteAssistCustomProgram)]
    class RS232CommandDeleteAssistCustomProgramGen3 : RS232Command
    {
        #region Private Fields

        private readonly int _programId;
        private readonly CustomProgramAssistVersion _assistVersion;

        #endregion Private Fields

        #region Constructor

        public RS232CommandDeleteAssistCustomProgramGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            // The cast requires the passed command to be a CommandDeleteAssistCustomProgram; any
            // other command type throws InvalidCastException here.
            _programId = ((CommandDeleteAssistCustomProgram)command).ProgramId;
            _assistVersion = ((CommandDeleteAssistCustomProgram)command).AssistVersion;
        }

        #endregion Constructor

        #region Private Methods

        private void OnDeleteCustomProgramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // The reply content is not examined; any completed exchange counts as success.
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        #endregion Private Methods

        #region Protected Methods

        protected override void ExecuteCommandInternal()
        {
            var param = string.Empty;
            param += ParserMethods.ConvertToByteString(_programId, 2); // Program Id requested to be deleted.
            // The third field carries the assist version as its integer value, where the plain
            // delete command sends 0 in the same position.
            param += ParserMethods.ConvertToByteString((int)_assistVersion, 1);
            Add(SerialPortCommandType.DeleteCustomProgram, param, OnDeleteCustomProgramCompleted, true, 30000, 2);  // Pipettor will NegAck if this is not a valid Program Id.
        }

        #endregion Protected Methods
    }
}
