/*
 * Checks that GetVideoData finds the $GPRMC sentences in binary data and returns only the
 * complete, parseable ones.
 */
using System;
using Xunit;
using ZALTELIO.Utilities.Dao;
using ZALTELIO.Utilities.Model;

namespace ZALTELIO.Player.Tests
{
    public class VideoDataDaoTests
    {
        [Fact]
        public void ReadsEverySentenceInTheBinaryData()
        {
            // The test expects two results from these four texts: the full sentence after a stray
            // "$GP" and the void-status sentence; the cut-off and bad-time ones are skipped.
            string path = TestVideo.Write(
                "$GP$GPRMC,081836.50,A,3751.65,S,14507.36,W,010.0,360.0,130998,011.3,E*62",
                "$GPRMC,081837,A,3751.65,S\r\n",
                "$GPRMC,08xx38,A,3751.65,S,14507.36,W,010.0,360.0,130998,011.3,E*62",
                "$GPRMC,081839,V,,,,,,,130998,,");

            VideoData videoData = VideoDataDao.GetVideoData(path);

            Assert.Equal(2, videoData.GPRMCs.Count);
            GPRMC fix = videoData.GPRMCs[0];
            Assert.Equal(new DateTime(1998, 9, 13, 8, 18, 36, 500, DateTimeKind.Utc), fix.Time);
            Assert.Equal(DateTimeKind.Utc, fix.Time.Kind);
            // 3751.65 means 37 degrees 51.65 minutes; S makes it negative, as W does for
            // longitude.
            Assert.Equal(-(37 + 51.65m / 60), fix.Latitude);
            Assert.Equal(-(145 + 7.36m / 60), fix.Longitude);
            // 10.0 knots times 1.852 gives 18.52.
            Assert.Equal(18.52m, fix.Speed);
            GPRMC noFix = videoData.GPRMCs[1];
            Assert.Equal(new DateTime(1998, 9, 13, 8, 18, 39, DateTimeKind.Utc), noFix.Time);
            Assert.Null(noFix.Latitude);
            Assert.Null(noFix.Longitude);
            Assert.Null(noFix.Speed);
        }
    }
}
