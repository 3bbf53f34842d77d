/*
 * Bundles the backup and the pipettor that a recovery command needs, and passes the Recovery
 * command type and the optional completion handler to the base Command.
 */
using BusinessObject;

namespace HardwareInterface.Commands
{
    public class CommandRecovery : Command
    {
        public Backup Backup { get; private set; }

        public Pipette Pipettor { get; private set; }

        public CommandRecovery(Backup backup, Pipette pipettor, CommandCompletedHandler commandCompletedHandler = null ) : base (CommandType.Recovery, commandCompletedHandler)
        {
            Backup = backup;
            Pipettor = pipettor;
        }
    }
}
