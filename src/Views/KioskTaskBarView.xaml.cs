/*
 * Code-behind for the kiosk task bar, which shows or hides its buttons according to the kiosk
 * settings in App.rvm.kioskdata and runs the exit action those settings pick. The constructor sets
 * App.rvm as the DataContext, labels the log-off button, and toggles the visibility of the TDP,
 * on-screen keyboard and volume buttons. It then binds four colour dependency properties to
 * same-named properties on App.rvm. The log-off click follows the same OneClickExitOption mapping
 * as the label, with the secure log-off dialog and the exit script taking precedence over the
 * direct system command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Forms = System.Windows.Forms;
using Garralor.Kiosk.Sys;
using System.Diagnostics;
using Garralor.Kiosk.Data;

namespace Garralor.Kiosk.Views
{
    public partial class KioskTaskBarView : UserControl
    {
        /// <summary>
        /// Colour brushes the XAML can bind to; their values come from the bindings set at the end
        /// of the constructor, and they stay null until then.
        /// </summary>
        public static readonly DependencyProperty AccentColorBrushProperty =
           DependencyProperty.Register("AccentColorBrush", typeof(SolidColorBrush),
               typeof(KioskTaskBarView), new PropertyMetadata(null));
        public static readonly DependencyProperty ThemeColorBrushProperty =
            DependencyProperty.Register("ThemeColorBrush", typeof(SolidColorBrush),
               typeof(KioskTaskBarView), new PropertyMetadata(null));
        public static readonly DependencyProperty AccentTextColorBrushProperty =
           DependencyProperty.Register("AccentTextColorBrush", typeof(SolidColorBrush),
               typeof(KioskTaskBarView), new PropertyMetadata(null));
        public static readonly DependencyProperty ThemeTextColorBrushProperty =
            DependencyProperty.Register("ThemeTextColorBrush", typeof(SolidColorBrush),
               typeof(KioskTaskBarView), new PropertyMetadata(null));
        public KioskTaskBarView()
        {
            InitializeComponent();
            // Set before the bindings below so that their paths resolve against App.rvm.
            DataContext = App.rvm;
            //Set content of Log Off button
            if (App.rvm.kioskdata.OneClickExit)
            {
                // Option 0 labels the button sign out, 1 reboot and 2 shut down; any other value
                // leaves the button with whatever content the XAML gave it.
                switch (App.rvm.kioskdata.OneClickExitOption)
                {
                    case 0:
                        btn_LogOff.Content = App.Languages.CurrentLanguage["SIGNOUT"];
                        break;
                    case 1:
                        btn_LogOff.Content = App.Languages.CurrentLanguage["REBOOT"];
                        break;
                    case 2:
                        btn_LogOff.Content = App.Languages.CurrentLanguage["SHUTDOWN"];
                        break;
                }
            }
            else
            {
                btn_LogOff.Content = App.Languages.CurrentLanguage["ENDSESSION"];
            }
            //Display TDP Button
            if (App.rvm.kioskdata.TDP)
            {
                // TDPStatus is a nullable flag: true shows the locked button, false shows the
                // unlocked one, and null hides both. Hidden rather than Collapsed keeps their
                // layout space.
                if (App.TDPStatus != null)
                {
                    if ((bool)App.TDPStatus)
                    {
                        btn_TDPLocked.Visibility = Visibility.Visible;
                        btn_TDPUnlocked.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        btn_TDPLocked.Visibility = Visibility.Hidden;
                        btn_TDPUnlocked.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    btn_TDPLocked.Visibility = Visibility.Hidden;
                    btn_TDPUnlocked.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                btn_TDPLocked.Visibility = Visibility.Hidden;
                btn_TDPUnlocked.Visibility = Visibility.Hidden;
            }
            //Display OSK Button
            if (App.rvm.kioskdata.OSK)
            {
                btn_KBControl.Visibility = Visibility.Visible;
            }
            else
            {
                btn_KBControl.Visibility = Visibility.Hidden;
            }
            //Display VolumeControlButton
            if (App.rvm.kioskdata.ShowVolume)
            {
                btn_VolumeControl.Visibility = Visibility.Visible;
            }
            else
            {
                btn_VolumeControl.Visibility = Visibility.Hidden;
            }

            // One-way, so changes on App.rvm flow into the control but the control never writes
            // back.
            Binding themeColorbinding = new Binding("ThemeColorBrush") { Mode = BindingMode.OneWay };
            SetBinding(ThemeColorBrushProperty, themeColorbinding);

            Binding accentColorbinding = new Binding("AccentColorBrush") { Mode = BindingMode.OneWay };
            SetBinding(AccentColorBrushProperty, accentColorbinding);

            Binding textAccentColorbinding = new Binding("AccentTextColorBrush") { Mode = BindingMode.OneWay };
            SetBinding(AccentTextColorBrushProperty, textAccentColorbinding);

            Binding textThemeColorbinding = new Binding("ThemeTextColorBrush") { Mode = BindingMode.OneWay };
            SetBinding(ThemeTextColorBrushProperty, textThemeColorbinding);
        }


        /// <summary>
        /// Each case mirrors its label: the secure dialog wins if enabled, then the exit script on
        /// its own, and only when neither is on does the matching forced log-off, reboot or
        /// shutdown run. Options outside 0 to 2 do nothing.
        /// </summary>
        private void btn_LogOff_Click(object sender, RoutedEventArgs e)
        {
            if (App.rvm.kioskdata.OneClickExit)
            {
                switch (App.rvm.kioskdata.OneClickExitOption)
                {
                    case 0:
                        if (App.rvm.kioskdata.SecureLogOff)
                        { ShowSecureLogOff(); }
                        else if (App.rvm.kioskdata.ExitScriptEnable)
                        { RunExitScript(); }
                        else
                        { SystemCommands.ForceLogOff(); }
                        break;
                    case 1:
                        if (App.rvm.kioskdata.SecureLogOff)
                        { ShowSecureLogOff(); }
                        else if (App.rvm.kioskdata.ExitScriptEnable)
                        { RunExitScript(); }
                        else
                        { SystemCommands.ForceReboot(); }
                        break;
                    case 2:
                        if (App.rvm.kioskdata.SecureLogOff)
                        { ShowSecureLogOff(); }
                        else if (App.rvm.kioskdata.ExitScriptEnable)
                        { RunExitScript(); }
                        else
                        { SystemCommands.ForceShutdown(); }
                        break;
                }
            }
            else
            {
                // Without one-click exit, the choice of action is left to the modal end-session
                // window.
                EndSessionWindow endSession = new EndSessionWindow();
                endSession.ShowDialog();
            }
        }

        private void btn_VolumeControl_Click(object sender, RoutedEventArgs e)
        {
            // Any failure creating or showing the volume window is ignored, so the task bar stays
            // usable.
            try
            {
                VolumeControllerWindow volumeControlW = new VolumeControllerWindow();
                volumeControlW.ShowDialog();
            }
            catch (Exception) { }
        }

        private void btn_TDP_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Starts the TDP manager executable from the application's base directory; a
                // missing file raises Win32Exception, which is ignored.
                Process process = new Process();
                process.StartInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + @"\Garralor.TDPManager.exe";
                process.Start();
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Whichever option triggered it, once the dialog closes the exit script runs if enabled
        /// and the machine is then rebooted, so options 0 and 2 also end in a reboot on this path.
        /// </summary>
        private void ShowSecureLogOff()
        {
            SecureLogOff sl = new SecureLogOff();
            sl.ShowDialog();
            if(App.rvm.kioskdata.ExitScriptEnable)
            { RunExitScript(); }
            SystemCommands.ForceReboot();
        }
        /// <summary>
        /// Starts ExitScriptPath without waiting for it to finish; launch errors are swallowed.
        /// </summary>
        private void RunExitScript()
        {
            try
            {
                Process oneClickExit = new Process();
                oneClickExit.StartInfo.FileName = App.rvm.kioskdata.ExitScriptPath;
                oneClickExit.Start();
            }
            catch (System.ComponentModel.Win32Exception) { }
            catch (Exception) { }
        }

        private void btn_KBControl_Click(object sender, RoutedEventArgs e)
        {
            // Reached only when the OSK setting has made this button visible.
            TabTip.Toggle();
        }
    }
}
