/*
 * Command of type SetSlewingMode carrying a single SlewingModeEnabled flag, fixed at construction,
 * with an optional completion handler.
 */
namespace HardwareInterface.Commands
{
    public class CommandSetSlewingMode : Command
    {
        public bool SlewingModeEnabled { get; private set; }

        public CommandSetSlewingMode(bool slewingModeEnabled, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.SetSlewingMode, commandCompletedHandler)
        {
            this.SlewingModeEnabled = slewingModeEnabled;
        }
    }
}
