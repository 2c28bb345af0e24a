/*
 * Keeps the displayed date and time strings current and performs a scheduled daily restart. A
 * dispatcher timer started in the constructor fires about once a minute. Each tick raises
 * PropertyChanged for all four time properties so that bindings re-read DateTime.Now. It then
 * compares the short time with the configured reboot time in App.rvm.kioskdata. On a match it
 * picks the secure log-off dialog, the exit script or a forced reboot, in that order of
 * precedence.
 */
namespace Garralor.Kiosk.Helpers
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Threading;
    using Garralor.Kiosk.Sys;

    /// <summary>
    /// Exposes the current time as bindable strings; each getter formats DateTime.Now when it is
    /// read, so nothing is cached between ticks.
    /// </summary>
    public class Clock : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        
        public Clock()
        {
            // A DispatcherTimer ticks on the creating thread's dispatcher, which a tick needs
            // because it may open the secure log-off dialog. The first tick comes 60 seconds after
            // start; each tick then sets the interval to the next minute boundary, so a slow tick
            // cannot step over a minute (and miss the daily reboot time).
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 60);            
            timer.Tick += timer_Elapsed;
            timer.Start();
        }        

        public string LongDate
        {
            get { return System.DateTime.Now.ToLongDateString(); }
        }

        public string LongTime
        {
            get { return System.DateTime.Now.ToLongTimeString(); }
        }

        public string ShortDate
        {
            get { return System.DateTime.Now.ToShortDateString(); }
        }

        public string ShortTime
        {
            get { return System.DateTime.Now.ToShortTimeString(); }
        }

        private void timer_Elapsed(object sender, EventArgs e)
        {            
            ((DispatcherTimer)sender).Interval = new TimeSpan(0, 0, 0, 60 - DateTime.Now.Second);
            // A null handler means no binding is listening, so the notifications are skipped but
            // the reboot check below still runs.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("ShortTime"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("LongDate"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("ShortDate"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("LongTime"));
            }
            
            //Daily Reboot
            if (App.rvm.kioskdata.DailyReboot)
            {
                // This is a plain string comparison against the current culture's short time
                // format, so DailyRebootTime must be written in that same format, such as "03:00"
                // or "3:00 AM" depending on the locale.
                if (ShortTime == App.rvm.kioskdata.DailyRebootTime)
                {
                    if (App.rvm.kioskdata.SecureLogOff)
                    { ShowSecureLogOff(); }
                    else if (App.rvm.kioskdata.ExitScriptEnable)
                    { RunExitScript(); }
                    else
                    { SystemCommands.ForceReboot(); }
                }
            }
        }

        /// <summary>
        /// ShowDialog blocks the tick until the dialog closes, and the reboot then happens whatever
        /// the dialog returned.
        /// </summary>
        private void ShowSecureLogOff()
        {
            SecureLogOff sl = new SecureLogOff();
            sl.ShowDialog();
            if (App.rvm.kioskdata.ExitScriptEnable)
            { RunExitScript(); }
            SystemCommands.ForceReboot();
        }
        /// <summary>
        /// Launch failures, such as a missing script path, are swallowed so that the tick still
        /// finishes.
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
                
    }
}
