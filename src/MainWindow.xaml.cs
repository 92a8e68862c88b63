/*
 * Runs the main player window: a playlist, a VLC video control and a GPS dashboard bound to a
 * PlayerModel. Opening files adds playlist items. PlayItem parses the chosen file's GPS off the UI
 * thread, recomputes the trip figures with SpeedInfoHelper, hands the track to the map window and
 * starts playback. A 10 ms DispatcherTimer polls the player, moves the position slider and shows
 * the sentence at the playback position on the model and the map marker. When a video ends, the
 * next playlist item plays. VideoMetaData, shownGPRMC and conversion are shared between these
 * paths, and the public methods re-read the settings when called.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using ZALTELIO.Player.Extensions;
using ZALTELIO.Player.ViewModel;
using ZALTELIO.Utilities.Dao;
using ZALTELIO.Utilities.Model;

namespace ZALTELIO.Player
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The GPS track of the video playing; MapWindow copies it.
        /// </summary>
        public VideoData VideoMetaData;

        /// <summary>
        /// Set as DataContext, so its property changes drive the window's bindings.
        /// </summary>
        PlayerModel model = new PlayerModel();
        Record record = new Record();
        /// <summary>
        /// A DispatcherTimer ticks on the UI thread, so Timer_Tick can touch controls directly.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(10) };
        /// <summary>
        /// Created on the first map button click and reused; while it is null, ShowGPRMC and
        /// PlayItem skip the map.
        /// </summary>
        MapWindow mapWindow;
        /// <summary>
        /// Null until the first PlayItem; PlayButton_Click uses it to resume rather than start a
        /// new item.
        /// </summary>
        VideoItem playingItem;
        /// <summary>
        /// Kept so UpdateSpeedInfo can redraw the current speed in a new unit without waiting for a
        /// tick.
        /// </summary>
        GPRMC shownGPRMC;
        bool isRecording;
        /// <summary>
        /// True while the slider thumb is dragged, so Timer_Tick stops overwriting the value the
        /// user is moving.
        /// </summary>
        bool isSeeking;
        /// <summary>
        /// SettingHelper.GetSettingSpeedUnit() reads the file on each call, so it is kept here.
        /// </summary>
        decimal conversion;

        public MainWindow()
        {
            InitializeComponent();
            SetAppCulture();
            SetSpeedUnitLabel();
            SetToolTipLanguage(SettingHelper.GetSettingData().Language);

            // VlcLibDirectory must be set between BeginInit and EndInit, because EndInit
            // initializes the player from that folder; VLC has to be installed there.
            vlcControl.BeginInit();
            vlcControl.VlcLibDirectory = @"C:\Program Files\VideoLAN\VLC";
            vlcControl.EndInit();
            // VLC raises the event on its own thread and must not be called back from it.
            vlcControl.EndReached += (sender, e) => Dispatcher.BeginInvoke(new Action(() => PlayItem(model.VideoItemList.NextOf(playingItem))));

            model.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "Volumn")
                {
                    vlcControl.Volume(model.Volumn * 10);
                }
            };
            // Set after the handler is attached so that, when the model raises the change, the
            // starting volume reaches the player: 5 becomes 50.
            model.Volumn = 5;
            DataContext = model;

            timer.Tick += Timer_Tick;
            timer.Start();
        }

        public void SetAppCulture()
        {
            // Clearing first drops the previous language so its keys stop resolving; this also
            // removes any other merged dictionary.
            Resources.MergedDictionaries.Clear();
            Resources.MergedDictionaries.Add(GetLanguageDictionary(SettingHelper.GetSettingData().Language));
        }

        public void SetSpeedUnitLabel()
        {
            conversion = SettingHelper.GetSettingSpeedUnit();
            // A conversion of 1 means km; miles use 0.6214.
            model.SpeedUnitIsKM = conversion == 1m;
        }

        /// <summary>
        /// The trip figures and the current speed again, in the saved unit.
        /// </summary>
        public void UpdateSpeedInfo()
        {
            // Nothing has been played yet, so there is no track to recompute.
            if (VideoMetaData == null)
            {
                return;
            }
            conversion = SettingHelper.GetSettingSpeedUnit();
            SpeedInfoHelper.SetSpeedInfo(model, VideoMetaData, conversion);
            if (shownGPRMC != null)
            {
                ShowGPRMC(shownGPRMC);
            }
        }

        public void SetToolTipLanguage(string language)
        {
            ResourceDictionary strings = GetLanguageDictionary(language);
            OpenButton.ToolTip = strings["Open"];
            PlayButton.ToolTip = strings["PlayAndPause"];
            RecordButton.ToolTip = strings["Record"];
            SettingButton.ToolTip = strings["Setting"];
            MapButton.ToolTip = strings["Map"];
        }

        static ResourceDictionary GetLanguageDictionary(string language)
        {
            // "zh-TW" gives the relative URI "/Lang/zh-TW.xaml".
            return new ResourceDictionary() { Source = new Uri("/Lang/" + language + ".xaml", UriKind.Relative) };
        }

        void Timer_Tick(object sender, EventArgs e)
        {
            bool isPlaying = vlcControl.IsPlaying();
            // "Run" marks the button as active; null when paused or stopped.
            PlayButton.Tag = isPlaying ? "Run" : null;
            if (!isPlaying)
            {
                return;
            }
            // Time() moves 10 ms a call between VLC's steps, so it is read once a tick.
            TimeSpan position = vlcControl.Time();
            if (!isSeeking)
            {
                // Both values are in milliseconds and are refreshed each tick because the length
                // can change once the media has loaded.
                PositionSlider.Maximum = vlcControl.Length().TotalMilliseconds;
                PositionSlider.Value = position.TotalMilliseconds;
            }
            // With sentences 0, 2 and 5 s after the first and a position of 3 s, the second
            // sentence is shown. An empty track gives null, and the last shown figures then stay.
            GPRMC gprmc = SpeedInfoHelper.GetGPRMC(VideoMetaData, position);
            if (gprmc != null)
            {
                ShowGPRMC(gprmc);
            }
        }

        void ShowGPRMC(GPRMC gprmc)
        {
            shownGPRMC = gprmc;
            // A sentence without a fix shows 0. A speed of 100.008 km/h in miles is 62.145, which
            // rounds to 62.
            model.NowSpeed = Math.Round(gprmc.Speed.GetValueOrDefault() * conversion);
            // Missing coordinates keep the last known ones on the dashboard, though the map marker
            // still receives the nulls.
            if (gprmc.Latitude.HasValue)
            {
                model.Latitude = gprmc.Latitude.Value;
            }
            if (gprmc.Longitude.HasValue)
            {
                model.Longitude = gprmc.Longitude.Value;
            }
            if (mapWindow != null)
            {
                mapWindow.SetMarker(gprmc.Latitude, gprmc.Longitude);
            }
        }

        async void PlayItem(VideoItem item)
        {
            foreach (VideoItem video in model.VideoItemList)
            {
                // Every other item is cleared, so only the chosen item shows as playing.
                video.IsPlaying = video == item;
            }
            playingItem = item;
            // Cleared so UpdateSpeedInfo does not redraw a sentence from the previous video.
            shownGPRMC = null;
            var loading = new Loading() { Owner = this };
            loading.Show();
            // The whole file is scanned on the thread pool; the await resumes on the UI thread, so
            // the lines after it can touch controls.
            VideoMetaData = await Task.Run(() => VideoDataDao.GetVideoData(item.FileFullname));
            loading.Close();
            // The figures and the map are ready before playback starts.
            UpdateSpeedInfo();
            if (mapWindow != null)
            {
                mapWindow.SetMapData(VideoMetaData);
            }
            vlcControl.Play(new FileInfo(item.FileFullname));
        }

        private void OpenButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog() { Multiselect = true };
            if (dialog.ShowDialog(this) == true)
            {
                foreach (string file in dialog.FileNames)
                {
                    // Each add gets a new random guid, so the same file added twice becomes two
                    // separate items.
                    model.VideoItemList.Add(new VideoItem() { guid = Guid.NewGuid().ToString(), Name = Path.GetFileName(file), FileFullname = file });
                }
            }
        }

        private void Playlist_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = Playlist.SelectedItem as VideoItem;
            if (item != null)
            {
                PlayItem(item);
            }
        }

        private void PlayButton_Click(object sender, RoutedEventArgs e)
        {
            if (vlcControl.IsPlaying())
            {
                vlcControl.Pause();
            }
            else if (playingItem != null)
            {
                // Resumes the current item without parsing its GPS again.
                vlcControl.Play();
            }
            else if (Playlist.SelectedItem != null)
            {
                PlayItem((VideoItem)Playlist.SelectedItem);
            }
        }

        private void PositionSlider_DragStarted(object sender, DragStartedEventArgs e)
        {
            isSeeking = true;
        }

        private void PositionSlider_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // The seek is applied only when the drag ends; isSeeking is cleared afterwards so the
            // next tick reads the new position.
            vlcControl.Time(TimeSpan.FromMilliseconds(PositionSlider.Value));
            isSeeking = false;
        }

        private void RecordButton_Click(object sender, RoutedEventArgs e)
        {
            if (isRecording)
            {
                record.EndJob();
            }
            else
            {
                try
                {
                    // The window's position and size are device-independent units, truncated to
                    // ints.
                    record.DoJob((int)Top, (int)Left, (int)ActualWidth, (int)ActualHeight);
                }
                catch (Exception ex)
                {
                    // The flag and the button stay unchanged, because the start failed.
                    MessageBox.Show(this, ex.Message);
                    return;
                }
            }
            // Flipped only after DoJob or EndJob returned without an exception.
            isRecording = !isRecording;
            RecordButton.Tag = isRecording ? "Run" : null;
        }

        private void SettingButton_Click(object sender, RoutedEventArgs e)
        {
            // Modal: this call returns only when the setting window closes.
            new SettingWindow() { Owner = this }.ShowDialog();
        }

        private void MapButton_Click(object sender, RoutedEventArgs e)
        {
            if (mapWindow == null)
            {
                // Kept after the first click, so later clicks show the same window again.
                mapWindow = new MapWindow();
            }
            mapWindow.Show();
        }
    }
}
