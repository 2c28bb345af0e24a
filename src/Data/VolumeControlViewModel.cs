/*
 * Exposes the default playback device's master volume and mute through NAudio's endpoint volume.
 * Each get reads the device live, and PropertyChanged is raised only for changes made through this
 * object, so changes from elsewhere do not refresh bound controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using NAudio.CoreAudioApi;

namespace Garralor.Kiosk.Data
{
    /// <summary>
    /// The default playback device's volume and mute. Creating it throws where there is no audio
    /// device.
    /// </summary>
    public class VolumeControlViewModel : INotifyPropertyChanged
    {
        private readonly AudioEndpointVolume endpointVolume;

        public event PropertyChangedEventHandler PropertyChanged;

        public VolumeControlViewModel()
        {
            endpointVolume = new MMDeviceEnumerator()
                .GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia).AudioEndpointVolume;
        }

        public SolidColorBrush AccentColorBrush { get; set; }
        public SolidColorBrush ThemeColorBrush { get; set; }

        /// <summary>
        /// 0 to 100.
        /// </summary>
        public double Volume
        {
            // The device scalar runs from 0.0 to 1.0, so 0.37 reads back as 37. Math.Round rounds
            // halves to even, so 0.125 gives 12.5 and then 12.
            get { return Math.Round(endpointVolume.MasterVolumeLevelScalar * 100); }
            set
            {
                // 50 becomes 0.5f. Callers must stay within 0 to 100, or the scalar leaves 0 to 1.
                endpointVolume.MasterVolumeLevelScalar = (float)(value / 100);
                OnPropertyChanged("Volume");
            }
        }

        public bool IsMuted
        {
            get { return endpointVolume.Mute; }
        }

        public void ToggleMute()
        {
            endpointVolume.Mute = !endpointVolume.Mute;
            OnPropertyChanged("IsMuted");
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
