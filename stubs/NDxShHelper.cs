// Stand-in for the maker's DirectShow encoder: it hands on to ffmpeg, naming the container,
// since the recorder's file suffixes are hidden ids. It waits for ffmpeg and throws when
// ffmpeg fails.

using System.Diagnostics;
using System.IO;
using NCommon;

namespace NDxShHelper
{
    /// <summary>
    ///     Encodes audio files.
    /// </summary>
    public sealed class CDxShHelper
    {
        public CDxShHelper( IPlayerApi player )
        {
        }

        /// <summary>
        ///     Encodes the source into a WMA (ASF) file.
        /// </summary>
        public void wmaconv( string iSourceFile, string iOutputFile )
        {
            Encode( iSourceFile, iOutputFile, "-f asf -c:a wmav2" );
        }

        /// <summary>
        ///     Encodes the source into an MP3 file.
        /// </summary>
        public void GenerateMp3( string iSourceFile, string iOutputFile )
        {
            Encode( iSourceFile, iOutputFile, "-f mp3 -c:a libmp3lame" );
        }

        private static void Encode( string source, string output, string format )
        {
            var start = new ProcessStartInfo( "ffmpeg", "-nostdin -v error -y -i \"" + ToLocalPath( source ) + "\" " + format + " \"" + ToLocalPath( output ) + "\"" );
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            using ( Process ffmpeg = Process.Start( start ) )
            {
                string errors = ffmpeg.StandardError.ReadToEnd();
                ffmpeg.WaitForExit();
                if ( ffmpeg.ExitCode != 0 )
                    throw new IOException( "ffmpeg could not encode " + source + ": " + errors );
            }
        }

        /// <summary>
        ///     The path with the recorder's backslashes as this system's separators.
        /// </summary>
        private static string ToLocalPath( string path )
        {
            return Path.GetFullPath( path.Replace( '\\', Path.DirectorySeparatorChar ) );
        }
    }
}
