/*
 * Command of type SetBatteryLevel carrying a two-value level. Low is 0 and High is 1, so a cast to
 * int gives those numbers.
 */
namespace HardwareInterface.Commands
{
    public class CommandSetBatteryLevel : Command
    {
        public enum BatteryLevel { Low = 0, High = 1 }
        public BatteryLevel Level { get; private set; }

        public CommandSetBatteryLevel(BatteryLevel level, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.SetBatteryLevel, commandCompletedHandler)
        {
            Level = level;
        }
    }
}
