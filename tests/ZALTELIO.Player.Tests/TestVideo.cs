using System.IO;
using System.Linq;
using System.Text;

namespace ZALTELIO.Player.Tests
{
    /// <summary>
    /// Writes a video-like file: binary bytes with the given text after each run of them.
    /// </summary>
    static class TestVideo
    {
        public static string Write(params string[] texts)
        {
            byte[] binary = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();
            string path = Path.GetTempFileName();
            using (var stream = File.Create(path))
            {
                foreach (string text in texts)
                {
                    stream.Write(binary, 0, binary.Length);
                    byte[] bytes = Encoding.ASCII.GetBytes(text);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            return path;
        }

        /// <summary>
        /// A $GPRMC sentence with a fix on 13 September 1998, heading north along 121°30'E.
        /// </summary>
        public static string Sentence(string time, string knots, string latitude)
        {
            return "$GPRMC," + time + ",A," + latitude + ",N,12130.0000,E," + knots + ",0.0,130998,,*00\n";
        }
    }
}
