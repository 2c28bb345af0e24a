using System.Diagnostics;

namespace Garralor.Kiosk.Sys
{
    /// <summary>
    /// Forced sign-out, reboot and shutdown through Windows' shutdown command.
    /// </summary>
    public static class SystemCommands
    {
        public static void ForceLogOff()
        {
            ExecuteCommandSync("shutdown", "/l /f");
        }

        public static void ForceReboot()
        {
            ExecuteCommandSync("shutdown", "/r /f /t 0");
        }

        public static void ForceShutdown()
        {
            ExecuteCommandSync("shutdown", "/s /f /t 0");
        }

        /// <summary>
        /// Starts the command without a window and waits until it exits.
        /// </summary>
        public static void ExecuteCommandSync(string command, string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(command, arguments);
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
            }
        }
    }
}
