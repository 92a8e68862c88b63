/*
 * A window whose code only loads its XAML-defined layout and adds no behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALTELIO.Player
{
    /// <summary>
    /// Loading.xaml 的互動邏輯
    /// </summary>
    public partial class Loading : Window
    {
        public Loading()
        {
            InitializeComponent();
        }
    }
}
