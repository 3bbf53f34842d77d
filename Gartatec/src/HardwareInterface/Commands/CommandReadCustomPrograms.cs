/*
 * Command of type ReadCustomPrograms carrying only the pipette, with no program id. The value is
 * fixed at construction.
 */
namespace HardwareInterface.Commands
{
    public class CommandReadCustomPrograms : Command
    {
        public BusinessObject.Pipette Pipettor { get; private set; }

        public CommandReadCustomPrograms(BusinessObject.Pipette pipettor, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.ReadCustomPrograms, commandCompletedHandler)
        {
            Pipettor = pipettor;
        }
    }
}
