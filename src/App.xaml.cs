/*
 * Builds the app-wide state at startup: the settings from KioskData.xml beside the exe, wrapped in
 * a root view model, then the UI texts, the TDP lock flag from the registry and an inactivity
 * watcher. These statics are set before base.OnStartup, so any window opened afterwards can read
 * them.
 */
using System;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using Garralor.Kiosk.Data;
using Garralor.Kiosk.Localization;

namespace Garralor.Kiosk
{
    public partial class App : Application
    {
        public static RootViewModel rvm;
        public static Languages Languages;
        /// <summary>
        /// Whether TDP is locked; null when the registry does not say.
        /// </summary>
        public static bool? TDPStatus;
        private UserInactivity userInactivity;

        protected override void OnStartup(StartupEventArgs e)
        {
            rvm = new RootViewModel(KioskData.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KioskData.xml")));
            Languages = new Languages();
            using (RegistryKey tdpKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Garralor\TDP"))
            {
                object locked = tdpKey == null ? null : tdpKey.GetValue("Locked");
                // A missing key or value leaves null, and only 1 counts as locked. A value not
                // stored as an int fails the unboxing cast.
                TDPStatus = locked == null ? (bool?)null : (int)locked == 1;
            }
            userInactivity = new UserInactivity();
            base.OnStartup(e);
        }
    }
}
