/*
 * Shows a numeric keypad dialog that checks an entered PIN against an encrypted code passed in by
 * the caller. Digit buttons append to the password box up to ten characters, and Clear empties it.
 * OK or the Return key decrypts the stored code and compares it: a match closes with DialogResult
 * true, and a mismatch empties the box and shows the failure label. Cancel closes with
 * DialogResult false, and focus returns to the password box on load and on each activation so
 * typed keys reach it.
 */
using System;
using System.Windows;
using System.Resources;
using System.Windows.Controls;
using System.Windows.Input;
using Garralor.Kiosk.Data;

namespace Garralor.Kiosk
{
    public partial class PinCodeWindow : Window
    {
        /// <summary>
        /// Encrypted form of the expected PIN, decrypted afresh at each check.
        /// </summary>
        private string mykey;

        public PinCodeWindow(string pincode)
        {
            InitializeComponent();
            mykey = pincode;
            txtPin.Focus();
        }

        private void Btn1_OnClick(object sender, RoutedEventArgs e)
        {
            // Caps entry at ten characters, so further presses are ignored rather than replacing
            // digits; every digit handler repeats this same check.
            if (txtPin.Password.Length == 10) return;
            txtPin.Password += "1";
        }

        private void Btn2_OnClick(object sender, RoutedEventArgs e)
        {
            if (txtPin.Password.Length == 10) return;
            txtPin.Password += "2";
        }

        private void Btn3_OnClick(object sender, RoutedEventArgs e)
        {
            if (txtPin.Password.Length == 10) return;
            txtPin.Password += "3";
        }

        private void BtnCancel_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Btn4_OnClick(object sender, RoutedEventArgs e)
        {
            if (txtPin.Password.Length == 10) return;
            txtPin.Password += "4";
        }

        private void Btn5_OnClick(object sender, RoutedEventArgs e)
        {
            if (txtPin.Password.Length == 10) return;
            txtPin.Password += "5";
        }

        private void Btn6_OnClick(object sender, RoutedEventArgs e)
        {
            if (txtPin.Password.Length == 10) return;
            txtPin.Password += "6";
        }

        private void BtnClear_OnClick(object sender, RoutedEventArgs e)
        {
            txtPin.Password = "";
        }

        private void Btn7_OnClick(object sender, RoutedEventArgs e)
        {
            if (txtPin.Password.Length == 10) return;
            txtPin.Password += "7";
        }

        private void Btn8_OnClick(object sender, RoutedEventArgs e)
        {
            if (txtPin.Password.Length == 10) return;
            txtPin.Password += "8";
        }

        private void Btn9_OnClick(object sender, RoutedEventArgs e)
        {
            if (txtPin.Password.Length == 10) return;
            txtPin.Password += "9";
        }

        private void BtnOK_OnClick(object sender, RoutedEventArgs e)
        {
            // The entry must equal the decrypted code exactly. On failure the box is emptied, so
            // the next attempt starts from zero digits.
            if (txtPin.Password == Garralor.Kiosk.Data.Security.Decrypt(mykey))
            {
                DialogResult = true;
                Close();
            }
            else
            {
                txtPin.Password = "";
                lblFail.Visibility = Visibility.Visible;
            }
        }

        private void Btn0_OnClick(object sender, RoutedEventArgs e)
        {
            if (txtPin.Password.Length == 10) return;
            txtPin.Password += "0";
        }

        /// <summary>
        /// Return runs the same check as OK, and any other released key hides the failure label, so
        /// it disappears once the user types again.
        /// </summary>
        private void txtPin_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (txtPin.Password == Garralor.Kiosk.Data.Security.Decrypt(mykey))
                {
                    DialogResult = true;
                    Close();
                }
                else
                {
                    txtPin.Password = "";
                    lblFail.Visibility = Visibility.Visible;
                }
            }
            else
            {
                lblFail.Visibility = Visibility.Hidden;
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtPin.Focus();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            txtPin.Focus();
        }
    }
}
