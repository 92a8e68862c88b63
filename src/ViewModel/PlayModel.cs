/*
 * Holds the player screen's state for WPF data binding. PlayerModel keeps speed, GPS position,
 * distance, acceleration times and volume, and VideoItemList holds VideoItem playlist entries.
 * Derived properties compute image paths and labels from the backing fields on each read and store
 * nothing, so each writable property's setter raises PropertyChanged for every derived name the
 * view should re-read. Numbers are drawn as separate digit images: the value's text is split into
 * ones, tens and hundreds characters, and an empty name is used where a leading digit is absent.
 * VideoItem likewise turns its playing flag into a background image.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace ZALTELIO.Player.ViewModel
{
    using ZALTELIO.Utilities.Extension;
    using System.Collections.ObjectModel;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;

    /// <summary>
    /// 播放器介面資料模型
    /// </summary>
    public class PlayerModel : IPlayerModel, INotifyPropertyChanged
    {
        //事件定義
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Created empty in the constructor; assigning a new collection raises no PropertyChanged,
        /// so bound views keep the old one.
        /// </summary>
        public ObservableCollection<VideoItem> VideoItemList { get; set; }

        public PlayerModel()
        {
            this.VideoItemList = new ObservableCollection<VideoItem>();
        }
        #region 屬性設定
        bool _SpeedUnitIsKM;
        /// <summary>
        /// 速度是否為公里
        /// </summary>
        public bool SpeedUnitIsKM
        {
            get
            {
                return _SpeedUnitIsKM;
            }
            set
            {
                // Only the unit image name is announced; a binding to SpeedUnitIsKM itself is not
                // refreshed by this setter.
                this._SpeedUnitIsKM = value;
                this.OnPropertyChanged("SpeedometerUnitPath");
            }
        }

        decimal _NowSpeed;
        public decimal NowSpeed
        {
            get
            {
                return this._NowSpeed;
            }
            set
            {
                // Every property computed from the speed must be announced here, because those
                // getters only read _NowSpeed when the view asks again.
                this._NowSpeed = value;
                this.OnPropertyChanged("NowSpeed");
                this.OnPropertyChanged("SpeedometerPath");
                this.OnPropertyChanged("NowSpeedImagePath0");
                this.OnPropertyChanged("NowSpeedImagePath1");
                this.OnPropertyChanged("NowSpeedImagePath2");
            }
        }

        decimal _Latitude;
        /// <summary>
        /// 緯度
        /// </summary>
        public decimal Latitude
        {
            get
            {
                return this._Latitude;
            }
            set
            {
                this._Latitude = value;
                this.OnPropertyChanged("LatitudeLabel");
                this.OnPropertyChanged("LatitudeImagePath");
                this.OnPropertyChanged("SpeedometerPath");
            }
        }
        /// <summary>
        /// 經度
        /// </summary>
        decimal _Longitude;

        public string LatitudeLabel
        {
            get
            {
                // The sign is dropped from the text because the hemisphere is shown separately by
                // LatitudeImagePath's N or S image.
                return Math.Abs(this._Latitude).ToCoordinateToString();
            }
        }

        public decimal Longitude
        {
            get
            {
                return this._Longitude;
            }
            set
            {
                this._Longitude = value;
                // The image property is named LongitudeImage, without Path, and the notified name
                // must match it exactly.
                this.OnPropertyChanged("LongitudeLabel");
                this.OnPropertyChanged("LongitudeImage");
            }
        }

        public string LongitudeLabel
        {
            get
            {
                return Math.Abs(this._Longitude).ToCoordinateToString();
            }
        }

        /// <summary>
        /// 緯度圖示
        /// </summary>
        public string LatitudeImagePath
        {
            get
            {
                // Zero counts as north; likewise, zero longitude counts as east below.
                return string.Format("images/GPS/{0}.png", this._Latitude >= 0 ? "N" : "S");
            }
        }
        /// <summary>
        /// 經度圖示
        /// </summary>
        public string LongitudeImage
        {
            get
            {
                return string.Format("images/GPS/{0}.png", this._Longitude >= 0 ? "E" : "W");
            }
        }

        public string SpeedometerPath
        {
            get
            {
                // Speeds from 204 up use the last dial image, 17.
                if (_NowSpeed >= 204)
                {
                    return "images/Speedometer/Speed-17.png";
                }

                // Rounds to the nearest integer (ties to even) and divides by 12, so each image
                // covers 12 units: 100 gives 8 and Speed-08.png, and 0 to 11 give Speed-00.png.
                return string.Format("images/Speedometer/Speed-{0}.png", (Convert.ToInt32(_NowSpeed) / 12).ToString("D2"));
            }
        }

        public string SpeedometerUnitPath
        {
            get
            {
                if (_SpeedUnitIsKM)
                {
                    return "images/KM-H.png";
                }
                else
                {
                    return "images/MH.png";
                }
            }
        }
        #endregion

        #region 現在時速
        public string NowSpeedImagePath0
        {
            get
            {
                // The ones digit is the last character of the decimal's text, so 87 gives
                // kmh-7.png; a value carrying a fraction or trailing zeros, such as 87.50, yields
                // its last fractional digit instead.
                return string.Format("images/kmh-number/kmh-{0}.png", NowSpeed.ToString().ToList().Last());
            }
        }

        public string NowSpeedImagePath1
        {
            get
            {
                // From 100 up, the tens digit is the text's second character (123 gives 2); from
                // 10 to 99 it is the first (87 gives 8).
                if (NowSpeed >= 100)
                {
                    return string.Format("images/kmh-number/kmh-{0}.png", NowSpeed.ToString()[1]);
                }
                else if (NowSpeed >= 10)
                {
                    return string.Format("images/kmh-number/kmh-{0}.png", NowSpeed.ToString()[0]);
                }
                // Below 10 there is no tens digit, so the path names kmh-.png with an empty digit.
                return string.Format("images/kmh-number/kmh-{0}.png", "");
            }
        }

        public string NowSpeedImagePath2
        {
            get
            {
                if (NowSpeed >= 100)
                {
                    // The hundreds digit is the first character from 100 up; below that, the same
                    // empty name is used.
                    return string.Format("images/kmh-number/kmh-{0}.png", NowSpeed.ToString()[0]);
                }
                return string.Format("images/kmh-number/kmh-{0}.png", "");
            }
        }
        #endregion

        #region 最高時速
        /// <summary>
        /// Private auto-property used as the backing store; the public MaxSpeed setter does the
        /// notifying.
        /// </summary>
        decimal _MaxSpeed { get; set; }
        public decimal MaxSpeed
        {
            get
            {
                return this._MaxSpeed;
            }
            set
            {
                this._MaxSpeed = value;
                this.OnPropertyChanged("MaxSpeedLabel");
                this.OnPropertyChanged("MaxSpeedImagePath0");
                this.OnPropertyChanged("MaxSpeedImagePath1");
                this.OnPropertyChanged("MaxSpeedImagePath2");
            }
        }

        public string MaxSpeedImagePath0
        {
            get
            {
                // Max and average speed follow the same ones, tens and hundreds scheme as the
                // current speed, but draw from the speed--number images.
                return string.Format("images/speed--number/speed-{0}.png", MaxSpeed.ToString().ToList().Last());
            }
        }

        public string MaxSpeedImagePath1
        {
            get
            {
                if (MaxSpeed >= 100)
                {
                    return string.Format("images/speed--number/speed-{0}.png", MaxSpeed.ToString()[1]);
                }
                else if (MaxSpeed >= 10)
                {
                    return string.Format("images/speed--number/speed-{0}.png", MaxSpeed.ToString()[0]);
                }
                return string.Format("images/speed--number/speed-{0}.png", "");
            }
        }

        public string MaxSpeedImagePath2
        {
            get
            {
                if (MaxSpeed >= 100)
                {
                    return string.Format("images/speed--number/speed-{0}.png", MaxSpeed.ToString()[0]);
                }
                return string.Format("images/speed--number/speed-{0}.png", "");
            }
        }
        #endregion

        #region 平均時速
        /// <summary>
        /// Backing store for AverageSpeed, in the same pattern as _MaxSpeed.
        /// </summary>
        decimal _AverageSpeed { get; set; }
        public decimal AverageSpeed
        {
            get
            {
                return this._AverageSpeed;
            }
            set
            {
                this._AverageSpeed = value;
                this.OnPropertyChanged("AverageSpeedLabel");
                this.OnPropertyChanged("AverageSpeedImagePath0");
                this.OnPropertyChanged("AverageSpeedImagePath1");
                this.OnPropertyChanged("AverageSpeedImagePath2");
            }
        }

        public string AverageSpeedImagePath0
        {
            get
            {
                return string.Format("images/speed--number/speed-{0}.png", AverageSpeed.ToString().ToList().Last());
            }
        }

        public string AverageSpeedImagePath1
        {
            get
            {
                if (AverageSpeed >= 100)
                {
                    return string.Format("images/speed--number/speed-{0}.png", AverageSpeed.ToString()[1]);
                }
                else if (AverageSpeed >= 10)
                {
                    return string.Format("images/speed--number/speed-{0}.png", AverageSpeed.ToString()[0]);
                }
                return string.Format("images/speed--number/speed-{0}.png", "");
            }
        }

        public string AverageSpeedImagePath2
        {
            get
            {
                if (AverageSpeed >= 100)
                {
                    return string.Format("images/speed--number/speed-{0}.png", AverageSpeed.ToString()[0]);
                }
                return string.Format("images/speed--number/speed-{0}.png", "");
            }
        }
        #endregion

        #region 總行車距離
        /// <summary>
        /// Distance is drawn as up to three integer digits and one tenths digit: 123.46 shows as 1,
        /// 2, 3 and 5.
        /// </summary>
        decimal _TotalDistance { get; set; }

        public decimal TotalDistance
        {
            get
            {
                return this._TotalDistance;
            }
            set
            {
                this._TotalDistance = value;
                this.OnPropertyChanged("TotalDistanceLabel");
                this.OnPropertyChanged("TotalDistanceImagePath0");
                this.OnPropertyChanged("TotalDistanceImagePath1");
                this.OnPropertyChanged("TotalDistanceImagePath2");
                this.OnPropertyChanged("TotalDistanceImagePath3");
            }
        }

        public string TotalDistanceImagePath0
        {
            get
            {
                // The 0.0 format rounds to one decimal, so the last character is the tenths digit:
                // 7.04 becomes 7.0 and gives speed-0.png.
                var text = this._TotalDistance.ToString("0.0");
                if (text == string.Empty)
                {
                    return string.Format("images/speed--number/speed-0.png");
                }
                return string.Format("images/speed--number/speed-{0}.png", text.Last());
            }
        }

        public string TotalDistanceImagePath1
        {
            get
            {
                // Negative distances show 0 here; otherwise the cast truncates toward zero and the
                // last character is the ones digit.
                if (this._TotalDistance < 0)
                {
                    return string.Format("images/speed--number/speed-0.png");
                }
                return string.Format("images/speed--number/speed-{0}.png", ((int)this._TotalDistance).ToString().Last());
            }
        }

        public string TotalDistanceImagePath2
        {
            get
            {
                // This is the truncated integer part; its tens digit sits at index 1 from 100 up
                // and at index 0 from 10 to 99, with the empty name below 10.
                int wholeDistance = (int)this._TotalDistance;
                if (wholeDistance >= 100)
                {
                    return string.Format("images/speed--number/speed-{0}.png", wholeDistance.ToString()[1]);
                }
                else if (wholeDistance >= 10)
                {
                    return string.Format("images/speed--number/speed-{0}.png", wholeDistance.ToString()[0]);
                }
                return string.Format("images/speed--number/speed-{0}.png", "");
            }
        }

        public string TotalDistanceImagePath3
        {
            get
            {
                if (this._TotalDistance >= 100)
                {
                    // From 100 up, the hundreds digit is the first character of the untruncated
                    // decimal's text, which matches the integer part's first character.
                    return string.Format("images/speed--number/speed-{0}.png", this._TotalDistance.ToString().ToList().First());
                }
                return string.Format("images/speed--number/speed-{0}.png", "");
            }
        }
        #endregion

        #region PropertyChanged
        protected void OnPropertyChanged(string name)
        {
            // Copies the delegate to a local first, so a subscriber removed between the null check
            // and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
            
            
        }
        #endregion

        #region 0到100時間
        TimeSpan? _ZeroToMaxSpeedTime { get; set; }

        public TimeSpan? ZeroToMaxSpeedTime
        {
            get
            {
                return this._ZeroToMaxSpeedTime;
            }
            set
            {
                this._ZeroToMaxSpeedTime = value;
                this.OnPropertyChanged("ZeroToMaxSpeedTimeLabel");
            }
        }

        public string ZeroToMaxSpeedTimeLabel
        {
            get
            {
                // Null and exactly one hour both show N/A; any other time is shown in seconds with
                // one decimal, so 8.46 s gives 8.5.
                return _ZeroToMaxSpeedTime.HasValue ? _ZeroToMaxSpeedTime.Value == new TimeSpan(1, 0, 0) ? "N/A" : _ZeroToMaxSpeedTime.Value.TotalSeconds.ToString("F1") : "N/A";
            }
        }

        TimeSpan? _ZeroTo100Time { get; set; }

        public TimeSpan? ZeroTo100Time
        {
            get
            {
                return this._ZeroTo100Time;
            }
            set
            {
                this._ZeroTo100Time = value;
                this.OnPropertyChanged("ZeroTo100TimeLabel");
            }
        }

        public string ZeroTo100TimeLabel
        {
            get
            {
                return this._ZeroTo100Time.HasValue ? _ZeroTo100Time.Value == new TimeSpan(1, 0, 0) ? "N/A" : _ZeroTo100Time.Value.TotalSeconds.ToString("F1") : "N/A";
            }
        }


        /// <summary>
        /// Plain auto-property: changing it raises no PropertyChanged, so the view only sees a new
        /// value when it reads again.
        /// </summary>
        public decimal ZeroToMaxSpeed
        {
            get;
            set;
        }
        #endregion
        #region 音量控制
        private int _Volumn { get; set; }
        /// <summary>
        /// 播放器音量
        /// </summary>
        public int Volumn
        {
            get
            {
                return _Volumn;
            }
            set
            {
                _Volumn = value;
                OnPropertyChanged("Volumn");
                OnPropertyChanged("VolumnImagePath");
            }
        }
        /// <summary>
        /// 音量icon path
        /// </summary>
        public string VolumnImagePath
        {
            get
            {
                try
                {
                    // D2 pads to two digits, so 5 gives Volume-05.png and 100 gives
                    // Volume-100.png; unlike the other paths, this one is rooted at /Resources.
                    return string.Format("/Resources/Volume/Volume-{0}.png", _Volumn.ToString("D2"));
                }
                catch
                {
                    return string.Format("/Resources/Volume/Volume-05.png");
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// 播放清單 list
    /// </summary>
    public class VideoItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Directory of the running process's executable, computed once per item and joined to the
        /// image name to build an absolute file URI for BackgroundImage.
        /// </summary>
        string exePath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
        string _guid;
        public string guid
        {
            get { return _guid; }
            set { _guid = value; OnPropertyChanged("guid"); }
        }
        string _Name;
        public string Name
        {
            get { return _Name; }
            // Unlike the other setters, Name raises no PropertyChanged.
            set { _Name = value; }
        }
        string _FileFullname;
        public string FileFullname
        {
            get { return _FileFullname; }
            set { _FileFullname = value; OnPropertyChanged("FileFullname"); }
        }
        bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; OnPropertyChanged("IsSelected"); }
        }
        bool _IsPlaying;
        public bool IsPlaying
        {
            get { return _IsPlaying; }
            // Announces only BackgroundImage, the name the view re-reads to show the playing
            // highlight; IsPlaying itself is not announced.
            set { _IsPlaying = value; OnPropertyChanged("BackgroundImage"); }
        }
        public BitmapImage BackgroundImage
        {
            get
            {
                // Each read while playing builds a new BitmapImage from select-on.png next to the
                // executable; when not playing it returns null, so no background is shown.
                if (_IsPlaying)
                    return new BitmapImage(new Uri(exePath + @"/images/select-on.png"));
                else
                    return null;
            }
        }
        /// <summary>
        /// The default empty name makes WPF treat the notification as a change to all properties of
        /// the item.
        /// </summary>
        protected void OnPropertyChanged(string name = "")
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }
    }
}
