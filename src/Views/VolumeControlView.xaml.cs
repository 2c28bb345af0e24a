/*
 * Volume panel that builds its own VolumeControlViewModel, assigns the accent and theme brushes
 * from App.rvm to it, and binds two colour dependency properties to that view model. A mouse-up on
 * the mute control toggles muting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Garralor.Kiosk.Data;

namespace Garralor.Kiosk.Views
{
    public partial class VolumeControlView : UserControl
    {
        public static readonly DependencyProperty AccentColorBrushProperty =
           DependencyProperty.Register("AccentColorBrush", typeof(SolidColorBrush),
               typeof(VolumeControlView), new PropertyMetadata(null));
        public static readonly DependencyProperty ThemeColorBrushProperty =
            DependencyProperty.Register("ThemeColorBrush", typeof(SolidColorBrush),
               typeof(VolumeControlView), new PropertyMetadata(null));
        /// <summary>
        /// Stays null if the view model constructor throws, because the exception is swallowed
        /// below.
        /// </summary>
        VolumeControlViewModel VolumeController;
        public VolumeControlView()
        {
            InitializeComponent();
            //Set the VolumeControlView
            //with the chosen accent and theme colors
            try
            {
                VolumeController = new VolumeControlViewModel();
                VolumeController.AccentColorBrush = App.rvm.AccentColorBrush;
                VolumeController.ThemeColorBrush = App.rvm.ThemeColorBrush;
                DataContext = VolumeController;
            }
            catch (Exception)
            {
            }
            // Resolved against the DataContext; if it was never set, the paths fall back to
            // whatever DataContext the control inherits from its parent.
            Binding themeColorbinding = new Binding("ThemeColorBrush") { Mode = BindingMode.OneWay };
            SetBinding(ThemeColorBrushProperty, themeColorbinding);
            Binding accentColorbinding = new Binding("AccentColorBrush") { Mode = BindingMode.OneWay };
            SetBinding(AccentColorBrushProperty, accentColorbinding);
        }

        private void MuteControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Exceptions from ToggleMute are swallowed, including the null case when construction
            // failed.
            try
            {
                VolumeController.ToggleMute();
            }
            catch (Exception)
            {
            }
        }
    }
}
