// Stand-in for the maker's mixer library. The devices come from the material folder's
// SoundAppConfig.xml: <SoundAppConfig><Device type="Mic" name="..." volume="80"/>...;
// a device that it does not configure cannot be used (GetVolume throws).

using System;
using System.Collections.Generic;
using System.Xml;

namespace MixerControl
{
    /// <summary>
    ///     The study's audio devices.
    /// </summary>
    public enum StudyAudioDevice
    {
        Line = 1,
        Mic = 2,
        Voip = 3
    }

    /// <summary>
    ///     A configured capture device.
    /// </summary>
    public sealed class AudioDevice
    {
        public AudioDevice( string fullName, int volume )
        {
            FullName = fullName;
            Volume = volume;
        }

        public string FullName { get; private set; }

        public int Volume { get; private set; }
    }

    /// <summary>
    ///     The mixer: the configured devices and the active capture device.
    /// </summary>
    public sealed class Mixer
    {
        private readonly Dictionary<StudyAudioDevice, AudioDevice> devices = new Dictionary<StudyAudioDevice, AudioDevice>();
        private StudyAudioDevice? active;

        /// <summary>
        ///     Reads the configured devices.
        /// </summary>
        public void LoadConfiguration( string path )
        {
            devices.Clear();
            var doc = new XmlDocument();
            doc.Load( path );
            foreach ( XmlElement element in doc.DocumentElement.GetElementsByTagName( "Device" ) )
            {
                var device = (StudyAudioDevice)Enum.Parse( typeof( StudyAudioDevice ), element.GetAttribute( "type" ) );
                devices[device] = new AudioDevice( element.GetAttribute( "name" ), int.Parse( element.GetAttribute( "volume" ) ) );
            }
        }

        /// <summary>
        ///     The device's volume; throws when the device is not configured.
        /// </summary>
        public int GetVolume( StudyAudioDevice device )
        {
            return GetAssociatedDevice( device ).Volume;
        }

        /// <summary>
        ///     The configured device; throws when the device is not configured.
        /// </summary>
        public AudioDevice GetAssociatedDevice( StudyAudioDevice device )
        {
            AudioDevice found;
            if ( !devices.TryGetValue( device, out found ) )
                throw new InvalidOperationException( "Audio device not configured: " + device );

            return found;
        }

        /// <summary>
        ///     The active capture device, or the given one while none was selected.
        /// </summary>
        public StudyAudioDevice GetActiveCaptureDevice( Enum fallback )
        {
            return active ?? (StudyAudioDevice)fallback;
        }

        /// <summary>
        ///     Makes the device the active capture device.
        /// </summary>
        public void SelectActiveCaptureDevice( StudyAudioDevice device )
        {
            active = device;
        }
    }
}
