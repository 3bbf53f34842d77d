/*
 * Gives the three pipettor states explicit integer values, so reordering the members keeps their
 * numbers.
 */
namespace HardwareInterface
{
    public enum PipettorState
    {
        Idle = 0,

        Disconnected = 1,

        Busy = 2
    }
}
