/*
 * Clamping helpers for the step validators, for decimal and int; they either return the result or
 * write it back through ref.
 */
namespace BusinessObject.HelperClasses
{
    /// <summary>
    /// Clamps a value into min..max; a value below min becomes min, above max becomes max.
    /// </summary>
    public static class MinMaxValidator
    {
        public static decimal ValidateMinMaxValue(decimal value, decimal min, decimal max)
        {
            // min is tested first, so if min is greater than max, a low value gets min and any
            // other value gets max. Example: 5 within 1..3 gives 3.
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        public static int ValidateMinMaxValue(int value, int min, int max)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        public static void ValidateMinMaxValue(ref decimal value, decimal min, decimal max)
        {
            // The ref overloads overwrite the caller's variable with the clamped value.
            value = ValidateMinMaxValue(value, min, max);
        }

        public static void ValidateMinMaxValue(ref int value, int min, int max)
        {
            value = ValidateMinMaxValue(value, min, max);
        }
    }
}
