/*
 * Measures idle time by subtracting the tick count of the last input, as Windows reports it, from
 * the current tick count.
 */
using System;
using System.Runtime.InteropServices;

namespace Garralor.Kiosk.Sys
{
    public static class InactivityTimeout
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// Milliseconds since the last keyboard or mouse input.
        /// </summary>
        public static uint GetIdleTickCount()
        {
            LASTINPUTINFO lastInput = new LASTINPUTINFO();
            // GetLastInputInfo fails unless cbSize holds the struct size, which is 8 bytes.
            lastInput.cbSize = (uint)Marshal.SizeOf(lastInput);
            GetLastInputInfo(ref lastInput);
            // The uint cast and the unchecked subtraction survive tick-count wraparound: 5 minus
            // 4294967291 gives 10.
            return unchecked((uint)Environment.TickCount - lastInput.dwTime);
        }
    }
}
