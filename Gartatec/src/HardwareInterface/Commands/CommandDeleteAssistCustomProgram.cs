/*
 * Command of type DeleteAssistCustomProgram carrying a program id and an Assist version. Both
 * values are fixed at construction, and the completion handler is optional.
 */
namespace HardwareInterface.Commands
{
    public class CommandDeleteAssistCustomProgram : Command
    {
        public int ProgramId { get; private set; }

        public BusinessObject.CustomProgram.CustomProgramAssistVersion AssistVersion { get; private set; }

        public CommandDeleteAssistCustomProgram(int programId, BusinessObject.CustomProgram.CustomProgramAssistVersion assistVersion, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.DeleteAssistCustomProgram, commandCompletedHandler)
        {
            ProgramId = programId;
            AssistVersion = assistVersion;
        }
    }
}
