using System;

namespace ZALTELIO.Utilities.Model
{
    /// <summary>
    /// One $GPRMC sentence. Latitude, Longitude and Speed are null when the receiver had no fix.
    /// </summary>
    public class GPRMC
    {
        /// <summary>
        /// UTC, from the sentence's time and date fields.
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// Signed degrees; south is negative.
        /// </summary>
        public decimal? Latitude { get; set; }

        /// <summary>
        /// Signed degrees; west is negative.
        /// </summary>
        public decimal? Longitude { get; set; }

        /// <summary>
        /// km/h.
        /// </summary>
        public decimal? Speed { get; set; }
    }
}
