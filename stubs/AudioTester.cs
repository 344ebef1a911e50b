// Stand-in for the maker's capture library. No sound device is opened: the file written is
// a PCM WAV of silence (22050 Hz, mono, 16 bit) as long as the recording ran unpaused.

using System.Diagnostics;
using System.IO;

namespace AudioTester
{
    /// <summary>
    ///     Records a capture device, optionally mixed with a line device, into a WAV file.
    /// </summary>
    public sealed class Tester
    {
        private const int SampleRate = 22050;

        private readonly Stopwatch recorded = new Stopwatch();
        private string device;
        private string line;
        private bool mix;
        private string path;

        public void StartRecord( string device )
        {
            StartRecord( device, null, false );
        }

        public void StartRecord( string device, string line, bool mix )
        {
            this.device = device;
            this.line = line;
            this.mix = mix;
            recorded.Reset();
            recorded.Start();
        }

        public void StartFileWrite( string path )
        {
            this.path = path;
        }

        /// <summary>
        ///     Pauses the recording, or goes on with it when it is paused.
        /// </summary>
        public void PauseRecord()
        {
            if ( recorded.IsRunning )
                recorded.Stop();
            else
                recorded.Start();
        }

        public void StopRecord()
        {
            recorded.Stop();
        }

        /// <summary>
        ///     Writes the recording of the device (and the mixed line) to the file.
        /// </summary>
        public void StopFileWrite()
        {
            Trace.WriteLine( "Recorded " + device + ( mix ? " mixed with " + line : string.Empty ) + " to " + path );
            long samples = recorded.ElapsedMilliseconds * SampleRate / 1000;
            var format = new MemoryStream();
            var writer = new BinaryWriter( format );
            writer.Write( (short)1 );
            writer.Write( (short)1 );
            writer.Write( SampleRate );
            writer.Write( SampleRate * 2 );
            writer.Write( (short)2 );
            writer.Write( (short)16 );
            using ( var output = new FileStream( path, FileMode.Create, FileAccess.Write ) )
            {
                DiscData.WriteHeader( output, format.ToArray(), samples * 2 );
                output.SetLength( output.Length + samples * 2 );
            }
        }
    }
}
