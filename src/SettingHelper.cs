/*
 * Keeps the language and speed unit in a serialized setting.config beside the running executable.
 * Every read first writes a default file with en-US and mile when none exists, then deserializes
 * the file. SaveSetting overwrites the whole file, so saved changes show on the next read.
 */
using ZALTELIO.Utilities.Helper;
using ZALTELIO.Utilities.Model;

namespace ZALTELIO.Player
{
    public class SettingHelper
    {
        public static string configPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName) + "\\setting.config";
        static void CheckSettingfile(string language, string speedUnit)
        {
            if (!System.IO.File.Exists(configPath))
            {
                SettingData setting = new SettingData() { Language = language, SpeedUnit = speedUnit };
                var settingData = Serializer.SerializeObject(setting);
                System.IO.File.WriteAllText(configPath, settingData);
            }
        }

        public static decimal GetSettingSpeedUnit()
        {
            decimal conversion = 1m;
            // Multiplier for speeds: 1 for km and 0.6214 for any other unit, so 100 becomes 62.14;
            // each call reads the file again.
            if (GetSettingData().SpeedUnit != "km")
            {
                conversion = 0.6214m;
            }

            return conversion;
        }

        public static SettingData GetSettingData()
        {
            CheckSettingfile("en-US", "mile");
            var setting = System.IO.File.ReadAllText(configPath);
            return (SettingData)Serializer.DeserializeObject<SettingData>(setting);
        }

        public static void SaveSetting(SettingData setting)
        {
            var settingData = Serializer.SerializeObject(setting);
            System.IO.File.WriteAllText(configPath, settingData);
        }
    }
}
