namespace ZALTELIO.Utilities.Model
{
    public class SettingData
    {
        /// <summary>
        /// A culture name: "en-US" or "zh-TW".
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// "km" or "mile".
        /// </summary>
        public string SpeedUnit { get; set; }
    }
}
