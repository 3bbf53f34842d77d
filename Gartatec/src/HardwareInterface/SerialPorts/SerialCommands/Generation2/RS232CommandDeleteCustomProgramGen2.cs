/*
 * Asks the device to delete one custom program by id; the id comes from the command at
 * construction, and completion is signalled once the serial request finishes, with the reply
 * content ignored.
 */
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.DeleteCustomProgram)]
    internal class RS232CommandDeleteCustomProgramGen2 : RS232Command
    {

        private readonly int _programId;

        public RS232CommandDeleteCustomProgramGen2(InterfaceRS232 interfaceSerial, Command command,
                                  CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _programId = ((CommandDeleteCustomProgram)command).ProgramId;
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
            data += ParserMethods.ConvertToByteString(_programId, 2);
            // The third byte is the assist version slot, fixed at zero here; the assist delete
            // command fills it from its command instead.
            data += ParserMethods.ConvertToByteString(0, 1);
            Add(SerialPortCommandType.DeleteCustomProgram, data, OnDeleteCustomProgramCompleted);
        }

        #endregion
    }
}
