namespace ZALTELIO.Utilities
{
    public static class AppConfig
    {
        /// <summary>
        /// The map page's file name, resolved against the program's folder.
        /// </summary>
        public const string MapHtmlFile = "map.html";
    }
}
