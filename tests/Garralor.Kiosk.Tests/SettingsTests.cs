/*
 * Loads the sample KioskData.xml copied beside the test binaries and checks the parsed values. It
 * also checks the defaults for an absent file and that the sample's stored PIN decrypts through
 * Security.
 */
using System;
using System.IO;
using Garralor.Kiosk.Data;
using Xunit;

namespace Garralor.Kiosk.Tests
{
    public class SettingsTests
    {
        private static readonly string SamplePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KioskData.xml");

        [Fact]
        public void SampleLoadsWithItsValues()
        {
            KioskData data = KioskData.Load(SamplePath);

            Assert.True(data.DailyReboot);
            Assert.Equal("03:00", data.DailyRebootTime);
            Assert.Equal(2, data.SecureLogOffTimeout);
            Assert.Equal(15, data.InactivityTime);
            // XmlSerializer matches enums by member name, so the sample must spell the value
            // LogoutUser.
            Assert.Equal(EventAction.LogoutUser, data.InactivityAction);
            Assert.Equal("#FF2D2D30", data.ThemeColor);
        }

        [Fact]
        public void MissingFileGivesDefaults()
        {
            KioskData data = KioskData.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "missing.xml"));

            // An absent file yields new KioskData(): false for bools, None as the enum's first
            // member, and the constructor's colours.
            Assert.False(data.DailyReboot);
            Assert.Equal(EventAction.None, data.InactivityAction);
            Assert.Equal("#FF0078D7", data.AccentColor);
        }

        [Fact]
        public void SamplePinDecryptsTo1234()
        {
            Assert.Equal("1234", Security.Decrypt(KioskData.Load(SamplePath).PinCode));
        }
    }
}
