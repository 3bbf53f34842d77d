/*
 * Carries a request for the actual position of one pipette: it fixes the command type to
 * GetActualPosition and keeps the pipette for whoever executes it.
 */
namespace HardwareInterface.Commands
{
    public class CommandGetPosition : Command
    {
        #region Properties

        public BusinessObject.Pipette Pipettor { get; private set; }

        #endregion

        #region Constructor

        public CommandGetPosition(BusinessObject.Pipette pipettor, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.GetActualPosition, commandCompletedHandler)
        {
            Pipettor = pipettor;
        }

        #endregion
    }
}
