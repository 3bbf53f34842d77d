/*
 * Command of type GetActualYPosition carrying the pipette to query. The pipette is fixed at
 * construction, and the completion handler is optional.
 */
using BusinessObject;

namespace HardwareInterface.Commands
{
    public class CommandGetActualYPosition : Command
    {
        public BusinessObject.Pipette Pipettor { get; private set; }

        public CommandGetActualYPosition(BusinessObject.Pipette pipettor, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.GetActualYPosition, commandCompletedHandler)
        {
            Pipettor = pipettor;
        }
    }
}
