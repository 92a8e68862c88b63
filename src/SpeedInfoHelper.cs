using System;
using System.Collections.Generic;
using System.Linq;
using ZALTELIO.Player.ViewModel;
using ZALTELIO.Utilities.Model;

namespace ZALTELIO.Player
{
    /// <summary>
    /// The dashboard's figures from a video's GPS sentences.
    /// </summary>
    public static class SpeedInfoHelper
    {
        /// <summary>
        /// A time that can't be found; PlayerModel shows it as "N/A".
        /// </summary>
        static readonly TimeSpan NotFound = new TimeSpan(1, 0, 0);
        const double EarthRadiusKm = 6371;

        /// <summary>
        /// Speeds and distance are km based; conversion is SettingHelper.GetSettingSpeedUnit().
        /// </summary>
        public static void SetSpeedInfo(PlayerModel model, VideoData videoData, decimal conversion)
        {
            List<GPRMC> withSpeed = videoData.GPRMCs.Where(item => item.Speed.HasValue).ToList();
            model.MaxSpeed = withSpeed.Count == 0 ? 0 : Math.Round(withSpeed.Max(item => item.Speed.Value) * conversion);
            model.AverageSpeed = withSpeed.Count == 0 ? 0 : Math.Round(withSpeed.Average(item => item.Speed.Value) * conversion);
            model.TotalDistance = Math.Round(GetDistanceKm(videoData) * conversion, 1);
            model.ZeroTo100Time = GetZeroTo100Time(withSpeed);
            MaxTime maxTime = GetZeroToMaxSpeed(withSpeed);
            model.ZeroToMaxSpeed = Math.Round(maxTime.Speed * conversion);
            model.ZeroToMaxSpeedTime = maxTime.Time;
        }

        /// <summary>
        /// The sentence shown at a playback position: the last one whose Time, less the first
        /// sentence's Time, is not past the position.
        /// </summary>
        public static GPRMC GetGPRMC(VideoData videoData, TimeSpan position)
        {
            return videoData.GPRMCs.LastOrDefault(item => item.Time - videoData.GPRMCs[0].Time <= position);
        }

        /// <summary>
        /// Great-circle distance along consecutive sentences with coordinates.
        /// </summary>
        static decimal GetDistanceKm(VideoData videoData)
        {
            double distance = 0;
            GPRMC last = null;
            foreach (GPRMC item in videoData.GPRMCs.Where(item => item.Latitude.HasValue && item.Longitude.HasValue))
            {
                if (last != null)
                {
                    double lat1 = ToRadians(last.Latitude.Value), lat2 = ToRadians(item.Latitude.Value);
                    double dLat = lat2 - lat1, dLng = ToRadians(item.Longitude.Value - last.Longitude.Value);
                    double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLng / 2), 2);
                    distance += 2 * EarthRadiusKm * Math.Asin(Math.Min(1, Math.Sqrt(a)));
                }
                last = item;
            }
            return (decimal)distance;
        }

        static double ToRadians(decimal degrees)
        {
            return (double)degrees * Math.PI / 180;
        }

        /// <summary>
        /// The shortest time from a stop to the first later sentence at 100 km/h or more.
        /// </summary>
        static TimeSpan GetZeroTo100Time(List<GPRMC> withSpeed)
        {
            TimeSpan best = NotFound;
            DateTime? lastStop = null;
            foreach (GPRMC item in withSpeed)
            {
                if (item.Speed == 0)
                {
                    lastStop = item.Time;
                }
                else if (item.Speed >= 100 && lastStop.HasValue)
                {
                    if (item.Time - lastStop.Value < best)
                    {
                        best = item.Time - lastStop.Value;
                    }
                    lastStop = null;
                }
            }
            return best;
        }

        /// <summary>
        /// The highest speed, and the time from the last stop before its first sentence to it.
        /// </summary>
        static MaxTime GetZeroToMaxSpeed(List<GPRMC> withSpeed)
        {
            var maxTime = new MaxTime() { Speed = 0, Time = NotFound };
            DateTime? lastStop = null;
            foreach (GPRMC item in withSpeed)
            {
                if (item.Speed == 0)
                {
                    lastStop = item.Time;
                }
                else if (item.Speed > maxTime.Speed)
                {
                    maxTime.Speed = item.Speed.Value;
                    maxTime.Time = lastStop.HasValue ? item.Time - lastStop.Value : NotFound;
                }
            }
            return maxTime;
        }
    }
}
