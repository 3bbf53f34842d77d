/*
 * Command of type Backup carrying the pipette it applies to, fixed at construction, with an
 * optional completion handler.
 */
namespace HardwareInterface.Commands
{
    public class CommandBackup : Command
    {
        public BusinessObject.Pipette Pipettor { get; private set; }

        public CommandBackup(BusinessObject.Pipette pipettor, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.Backup, commandCompletedHandler)
        {
            Pipettor = pipettor;
        }
    }
}
