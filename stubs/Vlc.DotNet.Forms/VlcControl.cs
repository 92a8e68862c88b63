// Stand-in for Vlc.DotNet.Forms' VlcControl, which no package registry here serves: a Windows
// Forms control that hands the playing on to LibVLCSharp's MediaPlayer, drawing into its Handle.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LibVLCSharp.Shared;

namespace Vlc.DotNet.Forms
{
    public class VlcControl : Control
    {
        LibVLC libVLC;
        MediaPlayer player;

        /// <summary>
        /// The folder of an installed VLC.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string VlcLibDirectory { get; set; }

        public event EventHandler EndReached;

        public bool IsPlaying
        {
            get { return player.IsPlaying; }
        }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long Time
        {
            get { return player.Time; }
            set { player.Time = value; }
        }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public long Length
        {
            get { return player.Length; }
        }

        /// <summary>
        /// Its Volume is the audio volume, 0 to 100.
        /// </summary>
        public MediaPlayer Audio
        {
            get { return player; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Core.Initialize(VlcLibDirectory);
            libVLC = new LibVLC();
            player = new MediaPlayer(libVLC);
            player.EndReached += (sender, e) => EndReached?.Invoke(this, e);
        }

        public void Play(FileInfo file)
        {
            player.Hwnd = Handle;
            using (var media = new Media(libVLC, file.FullName))
            {
                player.Play(media);
            }
        }

        public void Play()
        {
            player.Play();
        }

        public void Pause()
        {
            player.SetPause(true);
        }
    }
}
