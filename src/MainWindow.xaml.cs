/*
 * Its only code is a hidden exit: Ctrl+Alt+K opens the PIN dialog, and a confirmed dialog shuts
 * the whole application down.
 */
using System.Windows;
using System.Windows.Input;

namespace Garralor.Kiosk
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ctrl+Alt+K asks for the PIN; the right one ends the shell.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // While Alt is held, WPF reports Key.System and puts the real key in SystemKey.
            // Without this line, K would never match.
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            if (key == Key.K && Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Alt))
            {
                PinCodeWindow pinCode = new PinCodeWindow(App.rvm.kioskdata.PinCode);
                if (pinCode.ShowDialog() == true)
                {
                    Application.Current.Shutdown();
                }
            }
        }
    }
}
