/*
 * A user control with no code-behind logic beyond loading its XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Garralor.Kiosk.Sys;
using Garralor.Kiosk.Data;
namespace Garralor.Kiosk.Views
{
    public partial class SessionTimerView : UserControl
    {
        public SessionTimerView()
        {
            InitializeComponent();
        }
    }
}
