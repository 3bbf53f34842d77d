/*
 * Command of type ReadAssistCustomProgram carrying the program id, the target pipette and the
 * Assist version, all fixed at construction. Beyond CommandReadCustomProgram's data it adds only
 * the version, and it derives directly from Command.
 */
namespace HardwareInterface.Commands
{
    public class CommandReadAssistCustomProgram : Command
    {
        public int ProgramId { get; private set; }
        public BusinessObject.Pipette Pipettor { get; private set; }

        public BusinessObject.CustomProgram.CustomProgramAssistVersion AssistVersion { get; private set; }

        public CommandReadAssistCustomProgram(int programId, BusinessObject.Pipette pipettor, BusinessObject.CustomProgram.CustomProgramAssistVersion assistVersion, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.ReadAssistCustomProgram, commandCompletedHandler)
        {
            ProgramId = programId;
            Pipettor = pipettor;
            AssistVersion = assistVersion;
        }
    }
}
