using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Garralor.Kiosk.Localization
{
    /// <summary>
    /// The UI texts of the current UI language, from Languages\xx.txt beside the exe (KEY=Text
    /// lines); English when no file fits the language.
    /// </summary>
    public class Languages
    {
        public Dictionary<string, string> CurrentLanguage { get; private set; }

        public Languages()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
            string file = Path.Combine(folder, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName + ".txt");
            if (!File.Exists(file))
            {
                file = Path.Combine(folder, "en.txt");
            }
            CurrentLanguage = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(file))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    CurrentLanguage[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
        }
    }
}
