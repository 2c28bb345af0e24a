/*
 * Holds the kiosk settings as a plain object that XmlSerializer fills from a file, which is why it
 * has public get/set properties and a parameterless constructor. Load returns a fresh default
 * object when the file is absent. Colours then come from the constructor, while the other values
 * stay at their type defaults (false, 0, null, None).
 */
using System.IO;
using System.Xml.Serialization;

namespace Garralor.Kiosk.Data
{
    /// <summary>
    /// What the inactivity watcher does once the user has been idle for InactivityTime minutes.
    /// </summary>
    public enum EventAction
    {
        None,
        LogoutUser,
        RestartSystem,
        ShutdownSystem
    }

    /// <summary>
    /// The kiosk's settings, read from KioskData.xml beside the exe.
    /// </summary>
    public class KioskData
    {
        public bool DailyReboot { get; set; }
        public string DailyRebootTime { get; set; }
        public bool SecureLogOff { get; set; }
        public int SecureLogOffTimeout { get; set; }
        public bool ExitScriptEnable { get; set; }
        public string ExitScriptPath { get; set; }
        public int InactivityTime { get; set; }
        public EventAction InactivityAction { get; set; }
        public bool OneClickExit { get; set; }
        public int OneClickExitOption { get; set; }
        public bool TDP { get; set; }
        public bool OSK { get; set; }
        public bool ShowVolume { get; set; }
        public string Background { get; set; }
        public string AccentColor { get; set; }
        public string ThemeColor { get; set; }
        public string AccentTextColor { get; set; }
        public string ThemeTextColor { get; set; }
        public string PinCode { get; set; }

        public KioskData()
        {
            // The serializer runs this constructor before reading elements, so any colour missing
            // from the XML keeps these ARGB hex values, which RootViewModel later parses.
            AccentColor = "#FF0078D7";
            ThemeColor = "#FF1F1F1F";
            AccentTextColor = "#FFFFFFFF";
            ThemeTextColor = "#FFFFFFFF";
        }

        /// <summary>
        /// A missing file gives the defaults.
        /// </summary>
        public static KioskData Load(string path)
        {
            if (!File.Exists(path)) return new KioskData();
            using (FileStream stream = File.OpenRead(path))
            {
                // A file that exists but does not match the class makes Deserialize throw
                // InvalidOperationException instead of returning defaults.
                return (KioskData)new XmlSerializer(typeof(KioskData)).Deserialize(stream);
            }
        }
    }
}
