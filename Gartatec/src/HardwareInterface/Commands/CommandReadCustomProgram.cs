/*
 * Command of type ReadCustomProgram carrying a program id and the pipette to read from. Both are
 * set once in the constructor, and the handler is optional.
 */
namespace HardwareInterface.Commands
{
    public class CommandReadCustomProgram : Command
    {
        public int ProgramId { get; private set; }
        public BusinessObject.Pipette Pipettor { get; private set; }

        public CommandReadCustomProgram(int programId, BusinessObject.Pipette pipettor, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.ReadCustomProgram, commandCompletedHandler)
        {
            ProgramId = programId;
            Pipettor = pipettor;
        }
    }


}
