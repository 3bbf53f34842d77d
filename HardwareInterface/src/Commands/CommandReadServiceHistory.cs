/*
 * Request to read a pipette's service history, with the type fixed to ReadServiceHistory. The
 * pipette is kept for the serial command, which uses its text formatter on each entry.
 */
using BusinessObject;

namespace HardwareInterface.Commands
{
    public class CommandReadServiceHistory : Command
    {
        #region Inherited Properties

        private Pipette _pipette;
        public Pipette Pipette { get { return _pipette; } private set { _pipette = value; } }
        
        #endregion

        #region Constructors

        public CommandReadServiceHistory(Pipette pipette, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.ReadServiceHistory, commandCompletedHandler)
        {
            Pipette = pipette;
        }
        
        #endregion
    }
}
