/*
 * Supplies sets of images keyed by state for export, record and play/pause controls. Each property
 * is a getter that builds a new BitmapImage from a pack URI every time it is read, so nothing is
 * cached and two reads give two separate objects. The export and record classes offer an idle set
 * (off, mouse-over, pressed) and a running set under matching names. The play/pause class instead
 * offers one set for play and one for pause.
 */
using System.Windows.Media.Imaging;

namespace ZALTELIO.Player.ViewModel
{
    /// <summary>
    /// The three Run properties load the same file as PressImage, so the running states look like
    /// the pressed state.
    /// </summary>
    public class ExportImages
    {
        public BitmapImage OffImage
        {
            get
            {
                // UriSource is set between BeginInit and EndInit, the initialization block
                // BitmapImage uses; the settings take effect at EndInit.
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/file-export/file-off.png");
                img.EndInit();
                return img;
            }
        }
        public BitmapImage MouseImage
        {
            get
            {
                // A caller that needs the same image instance again must keep the first one it
                // read, since this getter makes another.
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/file-export/file-export-mouse.png");
                img.EndInit();
                return img;
            }
        }
        public BitmapImage PressImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/file-export/file-export-press.png");
                img.EndInit();
                return img;
            }
        }
        public BitmapImage RunOffImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/file-export/file-export-press.png");
                img.EndInit();
                return img;
            }
        }

        public BitmapImage RunMouseImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/file-export/file-export-press.png");
                img.EndInit();
                return img;
            }
        }

        public BitmapImage RunPressImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/file-export/file-export-press.png");
                img.EndInit();
                return img;
            }
        }
    }

    /// <summary>
    /// Unlike ExportImages, every state here has its own file under images/record.
    /// </summary>
    public class RecordImages
    {

        public BitmapImage OffImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/record/record-off.png");
                img.EndInit();
                return img;
            }
        }

        public BitmapImage MouseImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/record/record-on-mouse.png");
                img.EndInit();
                return img;
            }
        }

        public BitmapImage PressImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/record/record-on-press.png");
                img.EndInit();
                return img;
            }
        }

        /// <summary>
        /// Running-state images, each taken from a record-run file rather than the idle ones above.
        /// </summary>
        public BitmapImage RunOffImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/record/record-run.png");
                img.EndInit();
                return img;
            }
        }

        public BitmapImage RunMouseImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/record/record-run-mouse.png");
                img.EndInit();
                return img;
            }
        }

        public BitmapImage RunPressImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/record/record-run-press.png");
                img.EndInit();
                return img;
            }
        }
    }

    /// <summary>
    /// Play and pause each have an off, mouse-over and pressed image.
    /// </summary>
    public class PlayAndPauseImages
    {
        public BitmapImage PlayOffImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/player/player-off.png");
                img.EndInit();
                return img;
            }
        }

        public BitmapImage PlayOnMouseImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/player/player-on-mouse.png");
                img.EndInit();
                return img;
            }
        }

        public BitmapImage PlayPressImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                // File names are passed exactly as written, with their mixed letter case.
                img.UriSource = new System.Uri("pack://application:,,,/images/player/player-Press.png");
                img.EndInit();
                return img;
            }
        }

        /// <summary>
        /// The pause images come from a separate Pause folder and use the same three states as the
        /// play images above.
        /// </summary>
        public BitmapImage PauseOffImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/Pause/Pause-off.png");
                img.EndInit();
                return img;
            }
        }

        public BitmapImage PauseMouseImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/Pause/Pause-on-mouse.png");
                img.EndInit();
                return img;
            }
        }

        public BitmapImage PausePressImage
        {
            get
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new System.Uri("pack://application:,,,/images/Pause/Pause-Press.png");
                img.EndInit();
                return img;
            }
        }
    }
}
