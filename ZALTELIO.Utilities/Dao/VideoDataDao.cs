/*
 * Scans a video file's raw bytes for "$GPRMC" NMEA sentences and turns each one into a GPRMC in
 * file order. GetVideoData reads the file in 64 KiB chunks and matches the marker one byte at a
 * time. The match counter and the open sentence survive across chunks, so a sentence split by a
 * chunk boundary is still read whole. Each finished sentence goes to AddGPRMC, which splits it on
 * commas and parses the UTC time. For a valid fix it also converts the coordinates with
 * ParseDegrees and turns knots into km/h. All numbers go through ParseNumber with the invariant
 * culture, so "." is the decimal point whatever the machine's locale.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using ZALTELIO.Utilities.Model;

namespace ZALTELIO.Utilities.Dao
{
    /// <summary>
    /// The car camera records its GPS as NMEA text inside the video file.
    /// </summary>
    public static class VideoDataDao
    {
        const string SentenceStart = "$GPRMC";

        /// <summary>
        /// Every $GPRMC sentence in the file, in its order. A sentence ends at its checksum's '*',
        /// a line end or the end of the data.
        /// </summary>
        public static VideoData GetVideoData(string fileFullname)
        {
            var videoData = new VideoData();
            // sentence and matched are declared outside the read loop because their state has to
            // carry over from one chunk into the next.
            var buffer = new byte[65536];
            StringBuilder sentence = null;
            // Counts how many leading characters of SentenceStart the latest bytes have matched,
            // from 0 up to 5; reaching 6 opens a sentence and resets it.
            int matched = 0;
            using (var stream = File.OpenRead(fileFullname))
            {
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        // One char per byte, which is enough because NMEA text is ASCII; other
                        // bytes in the video just fail to match.
                        char c = (char)buffer[i];
                        // While a sentence is open, marker matching is paused, so a "$GPRMC"
                        // inside an unterminated sentence becomes part of its text.
                        if (sentence != null)
                        {
                            // Stopping at '*' keeps the checksum digits out of the last field; the
                            // checksum itself is never checked.
                            if (c == '*' || c == '\r' || c == '\n')
                            {
                                AddGPRMC(videoData, sentence.ToString());
                                sentence = null;
                            }
                            else
                            {
                                sentence.Append(c);
                            }
                        }
                        else if (c == SentenceStart[matched])
                        {
                            if (++matched == SentenceStart.Length)
                            {
                                // The builder starts with the marker, so after Split field 0 is
                                // "$GPRMC" and the other indexes follow the sentence layout.
                                sentence = new StringBuilder(SentenceStart);
                                matched = 0;
                            }
                        }
                        else
                        {
                            // On a mismatch, a '$' restarts the match at 1, so "$$GPRMC" is still
                            // found: the second '$' fails against 'G' but counts as a fresh start.
                            matched = c == SentenceStart[0] ? 1 : 0;
                        }
                    }
                }
            }
            // A sentence still open at the end of the data has no terminator, so it is added here.
            if (sentence != null)
            {
                AddGPRMC(videoData, sentence.ToString());
            }
            return videoData;
        }

        /// <summary>
        /// $GPRMC,hhmmss.ss,status,ddmm.mmmm,N/S,dddmm.mmmm,E/W,knots,course,ddmmyy,...
        /// Skips a sentence with too few fields, or whose time or date does not parse.
        /// </summary>
        static void AddGPRMC(VideoData videoData, string sentence)
        {
            string[] fields = sentence.Split(',');
            DateTime time;
            // The date field comes first, then the time field, to fit the formats. "hhmmss" fits
            // the first format and "hhmmss.ss" fits the second, where FFFFFFF accepts any number
            // of fraction digits. AssumeUniversal together with AdjustToUniversal yields a UTC
            // DateTime.
            if (fields.Length < 10 || !DateTime.TryParseExact(fields[9] + fields[1], new[] { "ddMMyyHHmmss", "ddMMyyHHmmss.FFFFFFF" },
                CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time))
            {
                return;
            }
            var gprmc = new GPRMC() { Time = time };
            // A sentence that is not "A", such as "V", is still added with its time and null
            // position, so playback lookup by time stays in step.
            if (fields[2] == "A")
            {
                gprmc.Latitude = ParseDegrees(fields[3], fields[4] == "S");
                gprmc.Longitude = ParseDegrees(fields[5], fields[6] == "W");
                // 1.852 km per nautical mile, so 54.0 knots gives 100.008 km/h; an unparsable
                // field stays null through the lifted multiply.
                gprmc.Speed = ParseNumber(fields[7]) * 1.852m;
            }
            videoData.GPRMCs.Add(gprmc);
        }

        /// <summary>
        /// ddmm.mmmm (dddmm.mmmm for longitude) gives dd + mm.mmmm / 60.
        /// </summary>
        static decimal? ParseDegrees(string value, bool negative)
        {
            decimal? number = ParseNumber(value);
            if (!number.HasValue)
            {
                return null;
            }
            // For 2502.5000: 2502.5 / 100 truncates to 25, and (2502.5 − 2500) / 60 adds
            // 0.041666…, giving 25.041666…. For 12130.0000 the same steps give 121.5.
            decimal degrees = decimal.Truncate(number.Value / 100);
            decimal result = degrees + (number.Value - degrees * 100) / 60;
            return negative ? -result : result;
        }

        static decimal? ParseNumber(string value)
        {
            decimal number;
            // NumberStyles.Float accepts a sign, a decimal point and an exponent; an empty field
            // fails to parse and gives null.
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : (decimal?)null;
        }
    }
}
