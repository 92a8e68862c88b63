// Stand-in for the screen-capturing library's COM Capturer, a screen recorder that can't be had
// here. It holds what Record sets and records nothing.
namespace BytescoutScreenCapturingLib
{
    public class Capturer
    {
        public string RegistrationKey { get; set; }
        public string RegistrationName { get; set; }
        public CaptureAreaType CapturingType { get; set; }
        public int CaptureRectLeft { get; set; }
        public int CaptureRectTop { get; set; }
        public int CaptureRectWidth { get; set; }
        public int CaptureRectHeight { get; set; }
        public string OutputFileName { get; set; }
        public int OutputWidth { get; set; }
        public int OutputHeight { get; set; }
        public bool ShowMouseHotSpot { get; set; }
        public CaptureAreaBorderType CaptureAreaBorderType { get; set; }
        public uint CaptureAreaBorderColor { get; set; }

        public void Run()
        {
        }

        public void Stop()
        {
        }
    }
}
