/*
 * Command of type WriteServiceHistoryEntry carrying one history entry and its pipette. The
 * constructor takes the entry first, and both values are fixed once set.
 */
namespace HardwareInterface.Commands
{
    public class CommandWriteServiceHistoryEntry : Command
    {
        public BusinessObject.ServiceHistoryEntry Entry { get; private set; }
        public BusinessObject.Pipette Pipettor { get; private set; }

        public CommandWriteServiceHistoryEntry(BusinessObject.ServiceHistoryEntry entry, BusinessObject.Pipette pipettor, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.WriteServiceHistoryEntry, commandCompletedHandler)
        {
            Entry = entry;
            Pipettor = pipettor;
        }
    }
}
