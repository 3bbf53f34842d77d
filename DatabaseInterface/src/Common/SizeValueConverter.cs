using System;
using System.Globalization;

namespace Common
{
    /// <summary>
    /// Generic class for converting size units from bytes to a more convenient coarse granularity.
    /// </summary>
    public static class SizeValueConverter
    {
        /// <summary>
        /// Convert bytes to a format which is easier to read by human beings.
        /// </summary>
        /// <param name="length">Number of bytes to convert.</param>
        /// <returns>Normalized string.</returns>
        public static string ConvertSizeFromBytes(long length)
        {
            const long CB_IN_KB = 1024;
            const long CB_IN_MB = CB_IN_KB * 1024;
            const long CB_IN_GB = CB_IN_MB * 1024;
            const long CB_IN_TB = CB_IN_GB * 1024;
            // The value is widened to double so the divisions below keep fractions; a negative
            // length matches no branch and prints in bytes.
            double val = length;
            string outUnit = "B";

            // Units are checked from largest down, so the first threshold met wins; for example
            // 1536 gives "1.5 KB" and 1023 gives "1023 B".
            if (val >= CB_IN_TB)
            {
                val = Math.Round(val / CB_IN_TB, 2);
                outUnit = "TB";
            }
            else if (val >= CB_IN_GB)
            {
                val = Math.Round(val / CB_IN_GB, 2);
                outUnit = "GB";
            }
            else if (val >= CB_IN_MB)
            {
                val = Math.Round(val / CB_IN_MB, 2);
                outUnit = "MB";
            }
            else if (val >= CB_IN_KB)
            {
                val = Math.Round(val / CB_IN_KB, 2);
                outUnit = "KB";
            }

            // Invariant culture keeps the decimal separator a dot whatever the machine's regional
            // settings.
            return val.ToString(CultureInfo.InvariantCulture) + " " + outUnit;
        }
    }
}
