/*
 * Command of type GetActualPosition carrying the pipette to query, set once at construction, plus
 * an optional completion handler.
 */
namespace HardwareInterface.Commands
{
    public class CommandGetActualPosition : Command
    {
        public BusinessObject.Pipette Pipettor { get; private set; }

        public CommandGetActualPosition(BusinessObject.Pipette pipettor, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.GetActualPosition, commandCompletedHandler)
        {
            Pipettor = pipettor;
        }
    }
}
