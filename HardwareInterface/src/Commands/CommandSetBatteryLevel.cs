namespace HardwareInterface.Commands
{
    /// <summary>
    /// Command to switch between high or low battery level
    /// </summary>
    public class CommandSetBatteryLevel : Command
    {

        /// <summary>
        /// Gets or sets the battery level
        /// </summary>
        public BatteryLevel Level { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="level">The battery level</param>
        /// <param name="commandCompletedHandler">The command completed handler</param>
        public CommandSetBatteryLevel(BatteryLevel level, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.SetBatteryLevel, commandCompletedHandler)
        {
            // The setter is private, so the level is fixed once constructed.
            Level = level;
        }

        /// <summary>
        /// Explicit values keep Low at 0 and High at 1 whatever the member order.
        /// </summary>
        public enum BatteryLevel{
            Low = 0,
            High = 1
        }
    }
}
