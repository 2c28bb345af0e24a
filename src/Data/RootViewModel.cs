/*
 * Wraps the loaded settings and builds the four colour brushes once, in the constructor. Later
 * changes to the colour strings in kioskdata do not reach the brushes.
 */
using System.Windows.Media;

namespace Garralor.Kiosk.Data
{
    /// <summary>
    /// The settings and the brushes made from their colours, shared by the views as App.rvm.
    /// </summary>
    public class RootViewModel
    {
        public KioskData kioskdata;

        public RootViewModel(KioskData data)
        {
            kioskdata = data;
            AccentColorBrush = MakeBrush(data.AccentColor);
            ThemeColorBrush = MakeBrush(data.ThemeColor);
            AccentTextColorBrush = MakeBrush(data.AccentTextColor);
            ThemeTextColorBrush = MakeBrush(data.ThemeTextColor);
        }

        public SolidColorBrush AccentColorBrush { get; private set; }
        public SolidColorBrush ThemeColorBrush { get; private set; }
        public SolidColorBrush AccentTextColorBrush { get; private set; }
        public SolidColorBrush ThemeTextColorBrush { get; private set; }

        private static SolidColorBrush MakeBrush(string color)
        {
            // ConvertFromString takes named colours and hex forms such as #AARRGGBB. A string it
            // cannot parse throws, and that stops App.OnStartup.
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
        }
    }
}
