/*
 * Command of type Recovery carrying a Backup and the pipette it applies to, both fixed at
 * construction. The BusinessObject import lets both types appear unqualified.
 */
using BusinessObject;

namespace HardwareInterface.Commands
{
    public class CommandRecovery : Command
    {
        public Backup Backup { get; private set; }
        public Pipette Pipettor { get; private set; }
        
        public CommandRecovery(Backup backup, Pipette pipettor, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.Recovery, commandCompletedHandler)
        {
            Backup = backup;
            Pipettor = pipettor;
        }
    }
}
