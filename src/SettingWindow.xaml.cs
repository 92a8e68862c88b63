/*
 * Window for choosing the speed unit and language. The constructor fills both combo boxes, sets
 * its captions from the main window's resources and then selects the stored values. Save writes
 * the choices and has the main window reapply culture, speed label, speed figures and tooltips
 * before this window closes. It relies on the application's main window being a MainWindow.
 */
using ZALTELIO.Utilities.Model;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALTELIO.Player
{
    /// <summary>
    /// SettingWindow.xaml 的互動邏輯
    /// </summary>
    public partial class SettingWindow : Window
    {
        public SettingWindow()
        {
            InitializeComponent();
            // The lists must be filled first, since selecting by value only finds items that are
            // already in ItemsSource.
            init();
            UpdateCulture();
            ReadSetting();
        }

        void UpdateCulture()
        {
            // Text comes from the main window's resources, so it follows whatever culture the main
            // window has loaded.
            this.Title = Application.Current.MainWindow.FindResource("Setting") as string;
            Save.Content = Application.Current.MainWindow.FindResource("SaveButton") as string;
            SpeedUnitLabel.Content = Application.Current.MainWindow.FindResource("SpeedUnit") as string;
            LanguageLabel.Content = Application.Current.MainWindow.FindResource("Language") as string;
        }
        void init()
        {
            ArrayList speedUnitList = new ArrayList();
            // Each entry shows its Key and stores its Value, which is the string saved to the
            // settings file.
            speedUnitList.Add(new DictionaryEntry("km", "km"));
            speedUnitList.Add(new DictionaryEntry("mile", "mile"));
            SpeedUnit.DisplayMemberPath = "Key";
            SpeedUnit.SelectedValuePath = "Value";
            SpeedUnit.ItemsSource = speedUnitList;
            SpeedUnit.SelectedIndex = 0;

            ArrayList culture = new ArrayList();
            // The Chinese entry is stored as the zh-TW culture name.
            culture.Add(new DictionaryEntry("中文", "zh-TW"));
            culture.Add(new DictionaryEntry("English", "en-US"));
            Language.DisplayMemberPath = "Key";
            Language.SelectedValuePath = "Value";
            Language.ItemsSource = culture;
            Language.SelectedIndex = 0;
        }

        public void ReadSetting()
        {
            var setting = SettingHelper.GetSettingData();
            Language.SelectedValue = setting.Language;
            SpeedUnit.SelectedValue = setting.SpeedUnit;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            SettingData setting = new SettingData() { Language = Language.SelectedValue.ToString(), SpeedUnit = SpeedUnit.SelectedValue.ToString() };
            SettingHelper.SaveSetting(setting);
            (Application.Current.MainWindow as MainWindow).SetAppCulture();
            // Runs after SetAppCulture, so these captions are read from the main window's
            // resources as they stand after that call.
            UpdateCulture();
            (Application.Current.MainWindow as MainWindow).SetSpeedUnitLabel();
            (Application.Current.MainWindow as MainWindow).UpdateSpeedInfo();
            (Application.Current.MainWindow as MainWindow).SetToolTipLanguage(Language.SelectedValue.ToString());
            this.Close();
        }
    }
}
