/*
 * Checks PlayerModel's derived display properties: the coordinate label and hemisphere image, the
 * per-digit speed images with blanks for leading zeros, the dial image at the top of its range,
 * the dial's change notice, and NextOf wrapping the playlist.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xunit;
using ZALTELIO.Player.Extensions;
using ZALTELIO.Player.ViewModel;

namespace ZALTELIO.Player.Tests
{
    public class PlayerModelTests
    {
        [Fact]
        public void SouthernLatitudeShowsDegreesMinutesSecondsAndS()
        {
            // 25.033964 × 3600 rounds to 90122.27 s. That is 25°, leaving 122.27 s, which is 2'
            // and 2.27". The label shows no sign, and the hemisphere goes to the image.
            var model = new PlayerModel() { Latitude = -25.033964m };

            Assert.Equal("25°02'02.27\"", model.LatitudeLabel);
            Assert.Equal("images/GPS/S.png", model.LatitudeImagePath);
        }

        /// <summary>
        /// Digits absent from a shorter number use the blank image "kmh-.png": 45 has no hundreds
        /// digit.
        /// </summary>
        [Theory]
        [InlineData(7, "", "", "7")]
        [InlineData(45, "", "4", "5")]
        [InlineData(123, "1", "2", "3")]
        public void NowSpeedDigitImages(int speed, string hundreds, string tens, string ones)
        {
            var model = new PlayerModel() { NowSpeed = speed };

            Assert.Equal("images/kmh-number/kmh-" + hundreds + ".png", model.NowSpeedImagePath2);
            Assert.Equal("images/kmh-number/kmh-" + tens + ".png", model.NowSpeedImagePath1);
            Assert.Equal("images/kmh-number/kmh-" + ones + ".png", model.NowSpeedImagePath0);
        }

        /// <summary>
        /// 203 still maps to image 16, and 204 reaches 17, which faster speeds keep.
        /// </summary>
        [Theory]
        [InlineData(203, "16")]
        [InlineData(204, "17")]
        public void DialKeepsItsLastImageFrom204Up(int speed, string image)
        {
            var model = new PlayerModel() { NowSpeed = speed };

            Assert.Equal("images/Speedometer/Speed-" + image + ".png", model.SpeedometerPath);
        }

        [Fact]
        public void NewSpeedRefreshesTheDial()
        {
            var model = new PlayerModel();
            var raised = new List<string>();
            model.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            model.NowSpeed = 130;

            Assert.Contains("SpeedometerPath", raised);
        }

        [Fact]
        public void NextPlaylistItemWrapsToTheFirst()
        {
            var list = new ObservableCollection<VideoItem>() { new VideoItem(), new VideoItem(), new VideoItem() };

            // The item after the last is the first.
            Assert.Same(list[1], list.NextOf(list[0]));
            Assert.Same(list[0], list.NextOf(list[2]));
        }
    }
}
