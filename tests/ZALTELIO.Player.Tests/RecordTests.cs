/*
 * Checks that a Record start which fails reaches the caller as an IOException, so MainWindow's
 * record button can show the message and stay off.
 */
using System;
using System.IO;
using Xunit;

namespace ZALTELIO.Player.Tests
{
    public class RecordTests
    {
        [Fact]
        public void FailedStartReachesTheCaller()
        {
            // The snapshot folder would have to be made under a file.
            string file = Path.GetTempFileName();
            // The trailing "/" puts the snapshot folder under a file, which cannot be created; the
            // variable is unset again in finally.
            Environment.SetEnvironmentVariable("userprofile", file + "/");
            try
            {
                Assert.ThrowsAny<IOException>(() => new Record().DoJob(0, 0, 640, 480));
            }
            finally
            {
                Environment.SetEnvironmentVariable("userprofile", null);
                File.Delete(file);
            }
        }
    }
}
