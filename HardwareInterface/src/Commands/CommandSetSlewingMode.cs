/*
 * Request to switch slewing mode on or off, with the type fixed to SetSlewingMode. The flag is set
 * once in the constructor and is read-only to callers afterwards.
 */
namespace HardwareInterface.Commands
{
    public class CommandSetSlewingMode : Command
    {
        #region Inherited Properties

        private bool _slewingModeEnabled;
        public bool SlewingModeEnabled { get { return _slewingModeEnabled;} private set { _slewingModeEnabled = value; } }
        
        #endregion

        #region Constructors

        public CommandSetSlewingMode(bool slewingModeEnabled, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.SetSlewingMode, commandCompletedHandler)
        {
            SlewingModeEnabled = slewingModeEnabled;
        }

        #endregion
    }
}
