using System;

namespace BusinessObject.HelperClasses
{
    /// <summary>
    /// Rounds to the nearest multiple of a step width (halves away from zero), e.g. 12.37 with step
    /// 0.05 gives 12.35 and 7 with step 2 gives 8. A step of 0 leaves the value as it is.
    /// </summary>
    public static class Math
    {
        public static decimal Round(decimal value, decimal step)
        {
            if (step == 0) return value;
            return System.Math.Round(value / step, MidpointRounding.AwayFromZero) * step;
        }

        public static double Round(double value, double step)
        {
            if (step == 0) return value;
            return System.Math.Round(value / step, MidpointRounding.AwayFromZero) * step;
        }
    }
}
