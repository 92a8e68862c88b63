/*
 * Wraps VlcControl members as extension methods that convert VLC's millisecond values to and from
 * TimeSpan. Except for Length, each one turns any exception into a default result or a silent
 * no-op. The Time getter keeps its interpolation state in two static fields, so every control in
 * the process shares one clock.
 */
using System;
using Vlc.DotNet.Forms;

namespace ZALTELIO.Player.Extensions
{
    using System.Windows.Forms;

    public static class VlcControlExtension
    {
        /// <summary>
        /// These hold the last raw VLC time seen and the value last returned, both in milliseconds;
        /// reading a second control's time resets them.
        /// </summary>
        private static long lastControlTime = 0;
        private static long lastTimeValue = 0;

        public static bool IsPlaying(this VlcControl control)
        {
            try
            {
                return control.IsPlaying;
            }
            catch
            {
                return false;
            }
        }

        public static TimeSpan Time(this VlcControl control)
        {
            try
            {

                // VLC's time only changes in coarse steps. Between steps, each call adds 10 ms so
                // the position keeps moving. VLC reports milliseconds.
                if (control.Time != lastControlTime)
                {
                    lastControlTime = control.Time;
                    lastTimeValue = lastControlTime;
                }
                else
                {
                    lastTimeValue += 10;
                }
                // For example, VLC reporting 5000 on three calls gives 5.000 s, 5.010 s and 5.020
                // s; a new raw value of 5250 then jumps to 5.250 s.
                return new TimeSpan(lastTimeValue * TimeSpan.TicksPerMillisecond);
            }
            catch
            {
                return TimeSpan.Zero;
            }
        }

        public static void Time(this VlcControl control, TimeSpan ts)
        {
            try
            {
                control.Time = ts.Ticks / TimeSpan.TicksPerMillisecond;
            }
            catch
            {

            }
        }

        public static TimeSpan Length(this VlcControl control)
        {
            return new TimeSpan(control.Length * TimeSpan.TicksPerMillisecond);
        }

        public static void Volume(this VlcControl control, int v)
        {
            try
            {
                control.Audio.Volume = v;
            }
            catch
            {
            }
        }
    }
}
