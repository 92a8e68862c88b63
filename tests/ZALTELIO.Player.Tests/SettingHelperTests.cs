/*
 * Points SettingHelper at a fresh temporary file name. With no file there, it checks the defaults:
 * en-US, mile and 0.6214. It then saves a km setting and reads it back, with a conversion of 1.
 */
using System.IO;
using Xunit;
using ZALTELIO.Utilities.Model;

namespace ZALTELIO.Player.Tests
{
    public class SettingHelperTests
    {
        [Fact]
        public void DefaultsToMilesThenReadsBackSavedKilometres()
        {
            SettingHelper.configPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            SettingData defaults = SettingHelper.GetSettingData();
            Assert.Equal("en-US", defaults.Language);
            Assert.Equal("mile", defaults.SpeedUnit);
            Assert.Equal(0.6214m, SettingHelper.GetSettingSpeedUnit());

            SettingHelper.SaveSetting(new SettingData() { Language = "zh-TW", SpeedUnit = "km" });
            SettingData saved = SettingHelper.GetSettingData();
            Assert.Equal("zh-TW", saved.Language);
            Assert.Equal("km", saved.SpeedUnit);
            Assert.Equal(1m, SettingHelper.GetSettingSpeedUnit());
        }
    }
}
