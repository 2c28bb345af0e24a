using System;
using System.Diagnostics;
using System.Windows;
using Garralor.Kiosk.Sys;

namespace Garralor.Kiosk
{
    /// <summary>
    /// The taskbar's end-session choice when one-click exit is off.
    /// </summary>
    public partial class EndSessionWindow : Window
    {
        public EndSessionWindow()
        {
            InitializeComponent();
            btnSignOut.Content = App.Languages.CurrentLanguage["SIGNOUT"];
            btnReboot.Content = App.Languages.CurrentLanguage["REBOOT"];
            btnShutdown.Content = App.Languages.CurrentLanguage["SHUTDOWN"];
        }

        private void BtnSignOut_OnClick(object sender, RoutedEventArgs e)
        {
            EndSession(SystemCommands.ForceLogOff);
        }

        private void BtnReboot_OnClick(object sender, RoutedEventArgs e)
        {
            EndSession(SystemCommands.ForceReboot);
        }

        private void BtnShutdown_OnClick(object sender, RoutedEventArgs e)
        {
            EndSession(SystemCommands.ForceShutdown);
        }

        private void BtnCancel_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// As the taskbar's one-click exit: the secure log-off, then the exit script when enabled,
        /// then a reboot; else the exit script alone when enabled; else the forced command.
        /// </summary>
        private void EndSession(Action forcedCommand)
        {
            Close();
            if (App.rvm.kioskdata.SecureLogOff)
            {
                new SecureLogOff().ShowDialog();
                if (App.rvm.kioskdata.ExitScriptEnable)
                { RunExitScript(); }
                SystemCommands.ForceReboot();
            }
            else if (App.rvm.kioskdata.ExitScriptEnable)
            { RunExitScript(); }
            else
            { forcedCommand(); }
        }

        private void RunExitScript()
        {
            try
            {
                Process.Start(App.rvm.kioskdata.ExitScriptPath);
            }
            catch (Exception) { }
        }
    }
}
