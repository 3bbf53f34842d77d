/*
 * Command of type DeleteCustomProgram carrying only a program id, fixed at construction. Unlike
 * the Assist variant, it has no version.
 */
namespace HardwareInterface.Commands
{
    public class CommandDeleteCustomProgram : Command
    {
        public int ProgramId { get; private set; }

        public CommandDeleteCustomProgram(int programId, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.DeleteCustomProgram, commandCompletedHandler)
        {
            ProgramId = programId;
        }
    }
}
