/*
 * Writes small video files of $GPRMC sentences, parses them with VideoDataDao and checks what
 * SetSpeedInfo puts on the model through its image and label properties; it also checks GetGPRMC's
 * lookup by playback position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZALTELIO.Player.ViewModel;
using ZALTELIO.Utilities.Dao;
using ZALTELIO.Utilities.Model;

namespace ZALTELIO.Player.Tests
{
    public class SpeedInfoHelperTests
    {
        [Fact]
        public void DashboardOfATrackThatReaches100FromAStop()
        {
            // km/h: 0, 0, 55.56, 100.008, 120.38, 0, 100.008 over 3' of latitude (5.56 km).
            string path = TestVideo.Write(
                TestVideo.Sentence("120000", "0.0", "2500.0000"),
                TestVideo.Sentence("120001", "0.0", "2500.0000"),
                TestVideo.Sentence("120003", "30.0", "2500.5000"),
                TestVideo.Sentence("120008", "54.0", "2501.0000"),
                TestVideo.Sentence("120010", "65.0", "2502.0000"),
                TestVideo.Sentence("120020", "0.0", "2502.5000"),
                TestVideo.Sentence("120025", "54.0", "2503.0000"));
            var model = new PlayerModel();

            // Max: 65 knots is 120.38, giving digits 1, 2, 0. Average: 375.956 / 7 = 53.708, which
            // rounds to 54. Distance: 0.05° of latitude is 5.5597 km, which rounds to 5.6. Zero to
            // 100: 7 s from the 12:00:01 stop, then 5 s from the 12:00:20 stop, and the shorter
            // wins. Zero to max: 120.38 comes 9 s after the 12:00:01 stop.
            SpeedInfoHelper.SetSpeedInfo(model, VideoDataDao.GetVideoData(path), 1m);

            // Name reduces each path to its file name, so the digit images compare without folders
            // or extensions.
            Assert.Equal(new[] { "speed-1", "speed-2", "speed-0" }, new[] { model.MaxSpeedImagePath2, model.MaxSpeedImagePath1, model.MaxSpeedImagePath0 }.Select(Name));
            Assert.Equal(new[] { "speed-", "speed-5", "speed-4" }, new[] { model.AverageSpeedImagePath2, model.AverageSpeedImagePath1, model.AverageSpeedImagePath0 }.Select(Name));
            Assert.Equal(new[] { "speed-", "speed-", "speed-5", "speed-6" }, new[] { model.TotalDistanceImagePath3, model.TotalDistanceImagePath2, model.TotalDistanceImagePath1, model.TotalDistanceImagePath0 }.Select(Name));
            // The second run, 5 s, is the shorter; the highest speed came 9 s after its stop.
            Assert.Equal("5.0", model.ZeroTo100TimeLabel);
            Assert.Equal("9.0", model.ZeroToMaxSpeedTimeLabel);
            Assert.Equal(120m, model.ZeroToMaxSpeed);
        }

        [Fact]
        public void DashboardInMilesOfATrackThatNeverReaches100()
        {
            string path = TestVideo.Write(
                TestVideo.Sentence("120000", "0.0", "2500.0000"),
                TestVideo.Sentence("120004", "48.6", "2500.1000"),
                TestVideo.Sentence("120006", "40.0", "2500.2000"));
            var model = new PlayerModel();

            // Only 90.0072 km/h is the top speed; 40 knots is 74.08. It came 4 s after the stop,
            // and nothing reaches 100, so that time is N/A.
            SpeedInfoHelper.SetSpeedInfo(model, VideoDataDao.GetVideoData(path), 0.6214m);

            // 90.0072 km/h is 56 mph.
            Assert.Equal(56m, model.MaxSpeed);
            Assert.Equal("N/A", model.ZeroTo100TimeLabel);
            Assert.Equal("4.0", model.ZeroToMaxSpeedTimeLabel);
        }

        [Fact]
        public void WithoutSentencesTheFiguresAreZeroAndTimesNA()
        {
            var model = new PlayerModel();

            // With no sentence there is nothing with a speed, so each speed and the distance are 0
            // and both times stay at the not-found value.
            SpeedInfoHelper.SetSpeedInfo(model, new VideoData(), 1m);

            Assert.Equal(0m, model.MaxSpeed);
            Assert.Equal(0m, model.AverageSpeed);
            Assert.Equal(0m, model.TotalDistance);
            Assert.Equal("N/A", model.ZeroTo100TimeLabel);
            Assert.Equal("N/A", model.ZeroToMaxSpeedTimeLabel);
        }

        [Fact]
        public void GPRMCShownAtAPlaybackPosition()
        {
            var start = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);
            var videoData = new VideoData()
            {
                GPRMCs = new List<GPRMC>()
                {
                    new GPRMC() { Time = start },
                    new GPRMC() { Time = start.AddSeconds(2) },
                    new GPRMC() { Time = start.AddSeconds(5) },
                },
            };

            // 0 s matches only the first sentence, 3 s passes the one at 2 s but not the one at 5
            // s, and a minute passes all three.
            Assert.Same(videoData.GPRMCs[0], SpeedInfoHelper.GetGPRMC(videoData, TimeSpan.Zero));
            Assert.Same(videoData.GPRMCs[1], SpeedInfoHelper.GetGPRMC(videoData, TimeSpan.FromSeconds(3)));
            Assert.Same(videoData.GPRMCs[2], SpeedInfoHelper.GetGPRMC(videoData, TimeSpan.FromMinutes(1)));
            // On an empty list LastOrDefault never runs its predicate, so GPRMCs[0] is not read
            // and the result is null.
            Assert.Null(SpeedInfoHelper.GetGPRMC(new VideoData(), TimeSpan.Zero));
        }

        static string Name(string imagePath)
        {
            return System.IO.Path.GetFileNameWithoutExtension(imagePath);
        }
    }
}
