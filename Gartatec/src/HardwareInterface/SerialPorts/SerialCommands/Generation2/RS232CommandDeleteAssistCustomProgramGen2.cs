/*
 * Sends the device a request to delete one custom program for a given assist version. The program
 * id and version are read from the incoming command at construction. The command completes as soon
 * as the serial layer reports the request done, without examining the reply.
 */
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.DeleteAssistCustomProgram)]
    internal class RS232CommandDeleteAssistCustomProgramGen2 : RS232Command
    {

        private readonly int _programId;
        private readonly CustomProgramAssistVersion _assistVersion;

        public RS232CommandDeleteAssistCustomProgramGen2(InterfaceRS232 interfaceSerial, Command command,
                                  CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _programId = ((CommandDeleteAssistCustomProgram)command).ProgramId;
            _assistVersion = ((CommandDeleteAssistCustomProgram) command).AssistVersion;
        }


        #region On..Completed Eventhandling

        private void OnDeleteCustomProgramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs());
        }
        #endregion

        #region Public methods

        protected override void ExecuteCommandInternal()
        {
            var data = string.Empty;
            // The payload is the program id in two bytes followed by the assist version as one
            // byte; the plain delete command sends the same layout with a zero version byte.
            data += ParserMethods.ConvertToByteString(_programId, 2);
            data += ParserMethods.ConvertToByteString((int) _assistVersion, 1);
            Add(SerialPortCommandType.DeleteCustomProgram, data, OnDeleteCustomProgramCompleted, true, 0,2);
        }

        #endregion
    }
}
