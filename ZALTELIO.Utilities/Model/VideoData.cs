using System.Collections.Generic;

namespace ZALTELIO.Utilities.Model
{
    public class VideoData
    {
        /// <summary>
        /// The video's sentences in their order.
        /// </summary>
        public List<GPRMC> GPRMCs { get; set; } = new List<GPRMC>();
    }
}
