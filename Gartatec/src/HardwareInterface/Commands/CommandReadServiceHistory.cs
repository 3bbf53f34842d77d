/*
 * Command of type ReadServiceHistory carrying one pipette. The property is named Pipette, not
 * Pipettor as in sibling commands.
 */
namespace HardwareInterface.Commands
{
    public class CommandReadServiceHistory : Command
    {
        public BusinessObject.Pipette Pipette { get; private set; }

        public CommandReadServiceHistory(BusinessObject.Pipette pipette, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.ReadServiceHistory, commandCompletedHandler)
        {
            Pipette = pipette;
        }
    }
}
