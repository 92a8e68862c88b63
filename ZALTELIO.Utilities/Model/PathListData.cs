namespace ZALTELIO.Utilities.Model
{
    /// <summary>
    /// One track drawn on the map.
    /// </summary>
    public class PathListData
    {
        public string Id { get; set; }
        public string ColorHex { get; set; }
        public VideoData VideoData { get; set; }
    }
}
