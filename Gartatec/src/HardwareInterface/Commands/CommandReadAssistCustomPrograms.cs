/*
 * Command of type ReadAssistCustomPrograms carrying the pipette and the Assist version but no
 * program id. Both values are fixed at construction.
 */
namespace HardwareInterface.Commands
{
    public class CommandReadAssistCustomPrograms : Command
    {
        public BusinessObject.Pipette Pipettor { get; private set; }

        public BusinessObject.CustomProgram.CustomProgramAssistVersion AssistVersion { get; private set; }

        public CommandReadAssistCustomPrograms(BusinessObject.Pipette pipettor, BusinessObject.CustomProgram.CustomProgramAssistVersion assistVersion, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.ReadAssistCustomPrograms, commandCompletedHandler)
        {
            Pipettor = pipettor;
            AssistVersion = assistVersion;
        }
    }
}
