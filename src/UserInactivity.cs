/*
 * Polls once a second for how long the session has gone without input. Once that reaches the
 * configured number of minutes, it stops polling and then logs off, restarts or shuts down as
 * configured.
 */
using System;
using System.Timers;
using System.Windows;
using Garralor.Kiosk.Sys;

namespace Garralor.Kiosk
{
    public class UserInactivity
    {
        private System.Timers.Timer InactivityPoller;
        /// <summary>
        /// Read once at construction, so later changes to InactivityTime do not affect a running
        /// poller.
        /// </summary>
        private int timeout_min;

        public UserInactivity()
        {
            timeout_min = App.rvm.kioskdata.InactivityTime;
            InactivityPoller = new System.Timers.Timer(1000);
            InactivityPoller.Elapsed += new ElapsedEventHandler(InactivityPoller_Elapsed);
            InactivityPoller.Start();
        }

        private void InactivityPoller_Elapsed(object sender, ElapsedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                // The limit is timeout_min times 60000, so 10 minutes gives 600000.
                if ((InactivityTimeout.GetIdleTickCount() >= timeout_min * 60000))
                {
                    InactivityPoller.Stop();

                    // Any other InactivityAction value leaves the poller stopped without acting.
                    switch (App.rvm.kioskdata.InactivityAction)
                    {
                        case Data.EventAction.LogoutUser:
                            SystemCommands.ForceLogOff();
                            break;
                        case Data.EventAction.RestartSystem:
                            SystemCommands.ForceReboot();
                            break;
                        case Data.EventAction.ShutdownSystem:
                            SystemCommands.ForceShutdown();
                            break;
                    }

                }
            }));
        }
    }
}
