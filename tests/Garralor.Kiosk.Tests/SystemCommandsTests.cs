/*
 * Runs the three forced commands with a stubs folder placed first on PATH, so the shutdown found
 * there is used before the system one. The test expects that shutdown to write each argument
 * string as a line in the file named by SHUTDOWN_LOG.
 */
using System;
using System.IO;
using Garralor.Kiosk.Sys;
using Xunit;

namespace Garralor.Kiosk.Tests
{
    public class SystemCommandsTests
    {
        [Fact]
        public void ForcedCommandsRunShutdownWithTheirArguments()
        {
            // The stubs folder is five levels up from the test output folder, so this depends on
            // the build output layout.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
            string log = Path.GetTempFileName();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("SHUTDOWN_LOG", log);
            try
            {
                SystemCommands.ForceLogOff();
                // Checking after the first call shows that each run appends a line rather than
                // overwriting. Because ExecuteCommandSync waits for exit, the log is complete
                // before it is read.
                Assert.Equal(new[] { "/l /f" }, File.ReadAllLines(log));
                SystemCommands.ForceReboot();
                SystemCommands.ForceShutdown();
                Assert.Equal(new[] { "/l /f", "/r /f /t 0", "/s /f /t 0" }, File.ReadAllLines(log));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                File.Delete(log);
            }
        }
    }
}
