/*
 * Shows a waiting window while a scheduled cleanup task runs, closing when the task sets Complete
 * to 1 in the registry or when a timeout passes. The constructor opens the cleanup key, applies
 * the configured background image if its file exists, starts a one-second timer and then launches
 * the task named cleanup. Close is marshalled to the UI thread because Timers.Timer ticks on a
 * pool thread.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Garralor.Kiosk.Localization;
using Garralor.Kiosk.Sys;
using System.IO;
using System.Timers;

namespace Garralor.Kiosk
{
    public partial class SecureLogOff : Window
    {
        private System.Timers.Timer cleanupTimer = new System.Timers.Timer();
        private RegistryKey myRegKey = Registry.LocalMachine;
        /// <summary>
        /// Seconds elapsed since the timer started, one per tick.
        /// </summary>
        private int timecount;
        public SecureLogOff()
        {
            InitializeComponent();
            myRegKey = myRegKey.OpenSubKey(@"SOFTWARE\Garralor\Cleanup");
            Closed += (s, e) => { if (myRegKey != null) myRegKey.Close(); };
            if (File.Exists(App.rvm.kioskdata.Background))
            {
                this.Background = new ImageBrush(new BitmapImage(new System.Uri(App.rvm.kioskdata.Background, UriKind.RelativeOrAbsolute)));
            }
            cleanupTimer.Interval = 1000;
            cleanupTimer.Elapsed += new ElapsedEventHandler(CleanupTimer_Elapsed);
            cleanupTimer.Start();
            SystemCommands.ExecuteCommandSync("schtasks", "/Run /TN cleanup");
        }
        private void CleanupTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            timecount = timecount + 1;
            // SecureLogOffTimeout is in minutes, so a value of 5 closes the window on the 300th
            // tick whether or not cleanup finished.
            if (timecount >= (App.rvm.kioskdata.SecureLogOffTimeout * 60))
            {
                cleanupTimer.Stop();
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    Close();
                }));
            }
            else
            {
                if ((int)myRegKey.GetValue("Complete") == 1)
                {
                    cleanupTimer.Stop();
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        Close();
                    }));
                }
            }
        }
    }
}
