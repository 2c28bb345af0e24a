/*
 * Toggles the touch keyboard. If its window exists, the window is asked to close; otherwise
 * TabTip.exe is started from Common Program Files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Garralor.Kiosk.Sys
{
    /// <summary>
    /// Shows or closes the Windows touch keyboard.
    /// </summary>
    public static class TabTip
    {
        private const uint WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        public static void Toggle()
        {
            IntPtr keyboard = FindWindow("IPTip_Main_Window", null);
            if (keyboard != IntPtr.Zero)
            {
                // PostMessage does not wait for the close to happen. The return stops the same
                // call from starting the keyboard again.
                PostMessage(keyboard, WM_SYSCOMMAND, new IntPtr(SC_CLOSE), IntPtr.Zero);
                return;
            }
            try
            {
                // A missing or unstartable exe raises Win32Exception, which is swallowed, so the
                // toggle does nothing. Other exceptions still propagate.
                Process.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles),
                    @"microsoft shared\ink\TabTip.exe"));
            }
            catch (System.ComponentModel.Win32Exception) { }
        }
    }
}
