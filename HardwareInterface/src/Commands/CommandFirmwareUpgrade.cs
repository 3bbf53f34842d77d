/*
 * Describes a firmware upgrade request; the caller picks the command type, so one class can carry
 * the file name for more than one upgrade kind.
 */
namespace HardwareInterface.Commands
{
    public class CommandFirmwareUpgrade : Command
    {
        #region Inherited Properties

        private string _filename;
        public string Filename { get { return _filename;} private set { _filename = value; } }
        
        #endregion

        #region Constructors

        public CommandFirmwareUpgrade(CommandType type, string filename, CommandCompletedHandler commandCompletedHandler = null)
            : base(type, commandCompletedHandler)
        {
            Filename = filename;
        }

        #endregion
    }
}
