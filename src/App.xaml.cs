/*
 * Holds the empty application class and an internal type pairing a decimal speed with a time span.
 */
using System;
using System.Windows;

namespace ZALTELIO.Player
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
    }

    internal class MaxTime
    {
        public decimal Speed { get; set; }
        public TimeSpan Time { get; set; }

    }
}
