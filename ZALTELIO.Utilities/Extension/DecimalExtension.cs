using System;
using System.Globalization;

namespace ZALTELIO.Utilities.Extension
{
    public static class DecimalExtension
    {
        /// <summary>
        /// Degrees, minutes and seconds: 25.033964 gives 25°02'02.27".
        /// </summary>
        public static string ToCoordinateToString(this decimal degrees)
        {
            // Rounded to hundredths of a second first, so the seconds never show 60.
            decimal seconds = Math.Round(degrees * 3600, 2);
            decimal wholeDegrees = decimal.Truncate(seconds / 3600);
            seconds -= wholeDegrees * 3600;
            decimal minutes = decimal.Truncate(seconds / 60);
            seconds -= minutes * 60;
            return string.Format(CultureInfo.InvariantCulture, "{0}°{1:00}'{2:00.00}\"", wholeDegrees, minutes, seconds);
        }
    }
}
