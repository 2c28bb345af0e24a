/*
 * Checks that the loader yields English texts under both English and French UI cultures. The fr-FR
 * case passes only when no fr.txt sits in the Languages folder, so it exercises the English
 * fallback.
 */
using System.Globalization;
using System.Threading;
using Garralor.Kiosk.Localization;
using Xunit;

namespace Garralor.Kiosk.Tests
{
    public class LanguagesTests
    {
        [Theory]
        [InlineData("en-US")]
        [InlineData("fr-FR")]
        public void GivesEnglishTexts(string culture)
        {
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            // Languages reads CurrentUICulture from this thread, and the finally block restores it
            // for later tests.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            try
            {
                Languages languages = new Languages();

                Assert.Equal("Sign out", languages.CurrentLanguage["SIGNOUT"]);
                Assert.Equal("Reboot", languages.CurrentLanguage["REBOOT"]);
                Assert.Equal("Shut down", languages.CurrentLanguage["SHUTDOWN"]);
                Assert.Equal("End session", languages.CurrentLanguage["ENDSESSION"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }
    }
}
