/*
 * Wraps path helpers that strip a file name's directory or extension, and a pair of kernel32 calls
 * that turn WOW64 file-system redirection off and back on for the calling thread, sharing one
 * saved value between them.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Garralor.Kiosk
{
    class FileHelper
    {
        /// <summary>
        /// Filled by the disable call and handed back by the revert call, so DisableFSRedirection
        /// must run before RevertFSRedirection.
        /// </summary>
        private static IntPtr oldRedirectionValue;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr);

        public static string TrimExtension(string myfilename)
        {
            return Path.GetFileNameWithoutExtension(myfilename);
        }

        public static string TrimPath(string myfilename)
        {
            return Path.GetFileName(myfilename);
        }

        public static void DisableFSRedirection()
        {
            Wow64DisableWow64FsRedirection(ref oldRedirectionValue);
        }

        public static void RevertFSRedirection()
        {
            Wow64RevertWow64FsRedirection(oldRedirectionValue);
        }
    }
}
