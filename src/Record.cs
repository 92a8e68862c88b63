/*
 * Records a rectangular screen area to an AVI file through the Bytescout screen capturing
 * component. DoJob builds a new Capturer and makes sure the Snapshot folder under the user profile
 * exists. It then sets the area and an output of the same size, marks the area with a dashed red
 * border and starts capturing. EndJob stops that same Capturer, releases the COM object and clears
 * the field, so it has to follow a DoJob.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;

using BytescoutScreenCapturingLib;

using ZALTELIO.Utilities;
using System.Windows.Forms;
using ZALTELIO.Utilities.Dao;
using ZALTELIO.Utilities.Model;
using ZALTELIO.Utilities.Helper;
using System.Windows;

namespace ZALTELIO.Player
{
    public class Record
    {
        Capturer Capturer;

        /// <summary>
        /// Folder under the user's profile directory, ending in a separator so a file name can be
        /// appended directly.
        /// </summary>
        private string snapShotFoler = System.Environment.GetEnvironmentVariable("userprofile") + "\\ZALTELIO Player\\Snapshot\\";

        /// <summary>
        /// Takes top before left. A failure to start is thrown on to the caller.
        /// </summary>
        public void DoJob(int top, int left, int width, int height)
        {
            try
            {
                Capturer = new Capturer();
                Capturer.RegistrationKey = "YOUR_REGISTRATION_KEY";
                Capturer.RegistrationName = "YOUR_REGISTRATION_NAME";
                Capturer.CapturingType = CaptureAreaType.catRegion;

                //create folder
                if (!Directory.Exists(snapShotFoler))
                {
                    Directory.CreateDirectory(snapShotFoler);
                }

                Capturer.CaptureRectLeft = left;
                Capturer.CaptureRectTop = top;
                Capturer.CaptureRectWidth = width;
                Capturer.CaptureRectHeight = height;

                // Files are named by local time to the second, as yyyyMMddHHmmss, so two
                // recordings started in the same second get the same name.
                Capturer.OutputFileName = snapShotFoler + DateTime.Now.ToString("yyyyMMddHHmmss") + ".avi";

                // Output size matches the captured area, so frames are not scaled.
                Capturer.OutputWidth = width;
                Capturer.OutputHeight = height;

                Capturer.ShowMouseHotSpot = false;

                if (Capturer.CapturingType != CaptureAreaType.catScreen && Capturer.CapturingType != CaptureAreaType.catWebcamFullScreen)
                {
                    Capturer.CaptureAreaBorderType = CaptureAreaBorderType.cabtDashed;
                    Capturer.CaptureAreaBorderColor = (uint)ColorTranslator.ToOle(System.Drawing.Color.Red);
                }

                Capturer.CaptureAreaBorderType = CaptureAreaBorderType.cabtDashed;
                Capturer.CaptureAreaBorderColor = (uint)ColorTranslator.ToOle(System.Drawing.Color.Red);
                Capturer.Run();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void EndJob()
        {
            try
            {
                // Any failure here, including no capture having been started, is discarded.
                Capturer.Stop();
                Marshal.ReleaseComObject(Capturer);
                Capturer = null;
            }
            catch (Exception)
            {
            }
        }
    }
}
