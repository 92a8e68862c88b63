/*
 * Shows a video's GPS track on an HTML map hosted in a WebBrowser, placed to the right of the main
 * window. When the grid loads, it navigates to the map page. When that page finishes loading, it
 * turns off script error dialogs, takes VideoData from the main window and draws it. Each public
 * drawing method forwards to a JavaScript function of the page through InvokeScript, which
 * discards any exception, so a call the page cannot take does nothing. A window hook drops system
 * move commands, and closing only collapses the window, so one instance stays in place and can be
 * shown again.
 */
using ZALTELIO.Utilities;
using ZALTELIO.Utilities.Dao;
using ZALTELIO.Utilities.Helper;
using ZALTELIO.Utilities.Model;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Navigation;

namespace ZALTELIO.Player
{
    /// <summary>
    /// MapWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MapWindow : Window
    {
        public VideoData VideoMetaData;
        /// <summary>
        /// Full path of the map page, made of the application base directory joined with the
        /// configured file name; Grid_Loaded navigates to it.
        /// </summary>
        private string mapLocation = System.AppDomain.CurrentDomain.BaseDirectory + AppConfig.MapHtmlFile;
        /// <summary>
        /// Win32 system-command message and its move command, compared in WndProc.
        /// </summary>
        const int WM_SYSCOMMAND = 0x112;
        const int SC_MOVE = 0xF010;

        public MapWindow()
        {
           // Aligns this window's left edge with the main window's right edge and its top with the
           // main window's top, so Application.Current.MainWindow must already exist.
           this.Left = Application.Current.MainWindow.Left + Application.Current.MainWindow.ActualWidth;
           this.Top = Application.Current.MainWindow.Top;
            InitializeComponent();

            // The hook can only be added once the native window handle exists, which is when
            // SourceInitialized fires.
            SourceInitialized += MapWindow_SourceInitialized;
        }

        void MapWindow_SourceInitialized(object sender, EventArgs e)
        {
            WindowInteropHelper windowHelper = new WindowInteropHelper(this);
            HwndSource source = HwndSource.FromHwnd(windowHelper.Handle);
            source.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)//MapWindow事件处理
        {
            switch (msg)
            {
                case WM_SYSCOMMAND:
                    // The low four bits of a system command are used by the system, so they are
                    // masked off before comparing; for example 0xF012 & 0xFFF0 = 0xF010, which
                    // still counts as a move.
                    int command = wParam.ToInt32() & 0xfff0;
                    if (command == SC_MOVE)
                    {
                        // Marking the move as handled stops default processing, so the window
                        // cannot be dragged or moved from its system menu.
                        handled = true;
                    }
                    break;
                default:
                    break;
            }
            return IntPtr.Zero;
        }
      
        public void setHideAllPath()
        {
            InvokeScript("setHideAllPath");
        }

        public void SetVisible(string visibleId)
        {
            InvokeScript("setVisibleById", new object[] { visibleId });
        }

        public void SetHide(string itemId)
        {
            InvokeScript("setHideById", new object[] { itemId });
        }

        public void DrawMapPath(PathListData pathData)
        {
            // Creates a polyline with this id and colour on the page, then appends points in list
            // order; a fix missing either coordinate is skipped.
            InvokeScript("newPoly", new object[] { pathData.Id, pathData.ColorHex });
            foreach (GPRMC item in pathData.VideoData.GPRMCs)
            {
                if (item.Latitude.HasValue && item.Longitude.HasValue)
                {
                    InvokeScript("addPathData", new object[] { item.Latitude, item.Longitude, "", pathData.Id });
                }
            }
        }

        public void SetMapCenter(VideoData videoMetaData)
        {
            // Centres on the first fix that has both coordinates and stops there; with no such fix
            // the map centre is left as it is.
            foreach (var item in videoMetaData.GPRMCs)
            {
                if (item.Latitude.HasValue && item.Longitude.HasValue)
                {
                    InvokeScript("setMapCenter", new object[] { item.Latitude.Value, item.Longitude.Value, "" });
                    break;
                }
            }
        }

        public void SetMapZoom(int zoomValue)
        {
            InvokeScript("setMapZoom", new object[] { zoomValue });
        }

        public void SetMarker(decimal? latitude, decimal? longitude)
        {
            try
            {
                // A position with either coordinate null leaves the marker where it is.
                if (latitude.HasValue && longitude.HasValue)
                {
                    InvokeScript("setMarker", new object[] { latitude.Value, longitude.Value, "" });
                }
            }
            catch (Exception)
            {
            }
        }

        private void InvokeScript(string scriptName, params object[] args)
        {
            try
            {
                // Every exception is discarded, so callers get no sign that a script call failed.
                webBrowser1.InvokeScript(scriptName, args);
            }
            catch (Exception)
            {
            }
        }

        private void GetMainWindowVideoMetaData()
        {
            // Reads the data the main window holds; the cast needs the application's main window
            // to be a MainWindow.
            VideoMetaData = (System.Windows.Application.Current.MainWindow as MainWindow).VideoMetaData;
        }


        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            webBrowser1.Navigate(new Uri(mapLocation));
            // Moves the window to one unit from the top of the screen, replacing the top taken
            // from the main window in the constructor.
            Top = 1d;
        }

        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("6D5140C1-7436-11CE-8034-00AA006009FA")]
        interface IOleServiceProvider
        {
            [PreserveSig]
            int QueryService([In] ref Guid guidService, [In] ref Guid riid,
                [MarshalAs(UnmanagedType.IDispatch)] out object ppvObject);
        }

        /// <summary>
        /// Reaches the native browser behind the document through IServiceProvider.QueryService and
        /// sets its Silent property by late-bound dispatch, which turns off script error dialogs.
        /// If the document does not expose the interface, nothing happens. The QueryService result
        /// code is not checked, only whether an object came back.
        /// </summary>
        public static void SetSilent(WebBrowser browser, bool silent)
        {
            if (browser == null)
                throw new ArgumentNullException("browser");

            // get an IWebBrowser2 from the document
            IOleServiceProvider sp = browser.Document as IOleServiceProvider;
            if (sp != null)
            {
                Guid IID_IWebBrowserApp = new Guid("0002DF05-0000-0000-C000-000000000046");
                Guid IID_IWebBrowser2 = new Guid("D30C1661-CDAF-11d0-8A3E-00C04FC9E26E");

                object webBrowser;
                sp.QueryService(ref IID_IWebBrowserApp, ref IID_IWebBrowser2, out webBrowser);
                if (webBrowser != null)
                {
                    webBrowser.GetType().InvokeMember("Silent", BindingFlags.Instance | BindingFlags.Public | BindingFlags.PutDispProperty, null, webBrowser, new object[] { silent });
                }
            }
        }

        private void AddCoordinatesToMap(string lat, string lon, string time)
        {
        }

        /// <summary>
        /// Hides the tracks drawn before and draws this one, centred.
        /// </summary>
        public void SetMapData(VideoData videoData)
        {
            // With null data the map is left unchanged.
            if (videoData == null)
            {
                return;
            }
            setHideAllPath();
            // Each call gets a fresh id, so earlier tracks stay on the page, hidden by the call
            // above, rather than being replaced.
            DrawMapPath(new PathListData() { Id = Guid.NewGuid().ToString(), ColorHex = "#FF0000", VideoData = videoData });
            SetMapCenter(videoData);
            SetMapZoom(15);
        }

        private void webBrowser1_LoadCompleted(object sender, NavigationEventArgs e)
        {
            // The document only exists once the page has loaded.
            SetSilent(webBrowser1, true);
            // Data is fetched only now, so what gets drawn is the main window's VideoData at the
            // moment loading completes.
            GetMainWindowVideoMetaData();
            SetMapData(VideoMetaData);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled and the window is collapsed instead, so the instance and its
            // loaded page survive to be shown again.
            e.Cancel = true;
            this.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
