/*
 * A popup for the volume controls whose only code closes it from its close button.
 */
using System.Windows;

namespace Garralor.Kiosk
{
    public partial class VolumeControllerWindow : Window
    {
        public VolumeControllerWindow()
        {
            InitializeComponent();
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
