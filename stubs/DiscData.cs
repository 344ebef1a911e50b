// Stand-in for the CD drive and ripper library. The setting CDROM_DIR (an environment
// variable) names a folder: each one-letter subfolder is a drive, a drive folder that holds
// no file has no disc, and its *.wav files (PCM), in name order, are the disc's tracks.
// Rips copy the tracks' audio into WAV files on a worker thread.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

/// <summary>
///     The CD drive and ripper.
/// </summary>
public static class DiscData
{
    /// <summary>
    ///     Rip progress: the track and a value from 0 to 100.
    /// </summary>
    public delegate void ProgressCallback( int iTrack, int iValue );

    private static readonly object sync = new object();
    private static char drive;
    private static string[] tracks = new string[0];
    private static ProgressCallback progressCallback;
    private static ProgressCallback trackCallback;
    private static volatile bool finished = true;
    private static volatile bool aborted;
    private static Thread worker;

    /// <summary>
    ///     The drive letters under CDROM_DIR.
    /// </summary>
    public static char[] GetDrives()
    {
        string root = Environment.GetEnvironmentVariable( "CDROM_DIR" );
        if ( string.IsNullOrEmpty( root ) || !Directory.Exists( root ) )
            return new char[0];

        return Directory.GetDirectories( root ).Select( Path.GetFileName ).Where( name => name.Length == 1 ).Select( name => name[0] ).OrderBy( letter => letter ).ToArray();
    }

    public static void SelectDrive( char letter )
    {
        drive = letter;
    }

    /// <summary>
    ///     Whether the selected drive holds a disc.
    /// </summary>
    public static bool IsDiscInserted()
    {
        string folder = DriveFolder();
        return Directory.Exists( folder ) && Directory.EnumerateFileSystemEntries( folder ).Any();
    }

    /// <summary>
    ///     Reads the table of contents of the selected drive's disc.
    /// </summary>
    public static void Open()
    {
        string folder = DriveFolder();
        string[] found = Directory.Exists( folder ) ? Directory.GetFiles( folder, "*.wav" ) : new string[0];
        Array.Sort( found, StringComparer.Ordinal );
        tracks = found;
    }

    public static void Close()
    {
        tracks = new string[0];
    }

    public static void Release()
    {
        progressCallback = null;
        trackCallback = null;
    }

    public static int GetTrackCount()
    {
        return tracks.Length;
    }

    /// <summary>
    ///     The track's length in seconds.
    /// </summary>
    public static int GetTrackLength( int track )
    {
        byte[] format;
        long offset, length;
        ReadWave( tracks[track], out format, out offset, out length );
        return (int)Math.Round( (double)length / BitConverter.ToInt32( format, 8 ) );
    }

    public static void SetProgressCallback( ProgressCallback callback )
    {
        progressCallback = callback;
    }

    /// <summary>
    ///     Called as each track of a one-file rip goes on.
    /// </summary>
    public static void SetTrackCallback( ProgressCallback callback )
    {
        trackCallback = callback;
    }

    /// <summary>
    ///     Rips one track into a WAV file.
    /// </summary>
    public static void RipTrack( int track, string path )
    {
        StartRip( new[] { track }, path );
    }

    /// <summary>
    ///     Rips the first count of the tracks into one WAV file.
    /// </summary>
    public static void RipTracksToFile( int[] selected, int count, string path )
    {
        StartRip( selected.Take( count ).ToArray(), path );
    }

    public static bool IsFinished()
    {
        return finished;
    }

    /// <summary>
    ///     Stops the running rip and waits for it, so that it goes on with no later rip; what was
    ///     read stays in its file.
    /// </summary>
    public static void Abort()
    {
        aborted = true;
        if ( worker != null )
            worker.Join();
    }

    private static string DriveFolder()
    {
        return Path.Combine( Environment.GetEnvironmentVariable( "CDROM_DIR" ) ?? string.Empty, drive.ToString() );
    }

    private static void StartRip( int[] selected, string path )
    {
        lock ( sync )
        {
            finished = false;
            aborted = false;
            string[] files = selected.Select( track => tracks[track] ).ToArray();
            worker = new Thread( () => Rip( selected, files, path, progressCallback, trackCallback ) );
            worker.IsBackground = true;
            worker.Start();
        }
    }

    private static void Rip( int[] selected, string[] files, string path, ProgressCallback progress, ProgressCallback trackStarted )
    {
        // The file takes the first track's format.
        byte[] format = null;
        var offsets = new List<long>();
        var lengths = new List<long>();
        foreach ( string file in files )
        {
            byte[] trackFormat;
            long offset, length;
            ReadWave( file, out trackFormat, out offset, out length );
            format = format ?? trackFormat;
            offsets.Add( offset );
            lengths.Add( length );
        }

        long total = lengths.Sum(), written = 0;
        using ( var output = new FileStream( path, FileMode.Create, FileAccess.Write ) )
        {
            WriteHeader( output, format, total );
            var buffer = new byte[Math.Max( 4096, total / 20 + 1 )];
            for ( int i = 0; i < files.Length && !aborted; i++ )
            {
                using ( var input = File.OpenRead( files[i] ) )
                {
                    input.Position = offsets[i];
                    long left = lengths[i];
                    while ( left > 0 && !aborted )
                    {
                        int read = input.Read( buffer, 0, (int)Math.Min( buffer.Length, left ) );
                        if ( read <= 0 )
                            break;

                        output.Write( buffer, 0, read );
                        left -= read;
                        written += read;
                        int percent = (int)( written * 100 / Math.Max( 1, total ) );
                        if ( trackStarted != null )
                            trackStarted( selected[i], (int)( ( lengths[i] - left ) * 100 / Math.Max( 1, lengths[i] ) ) );

                        if ( progress != null && percent < 100 )
                            progress( selected[i], percent );

                        Thread.Sleep( 20 );
                    }
                }
            }

            if ( written != total )
            {
                output.Position = 0;
                WriteHeader( output, format, written );
            }
        }

        finished = true;
        if ( progress != null && !aborted )
            progress( selected[selected.Length - 1], 100 );
    }

    /// <summary>
    ///     Finds the format and the audio data of a WAV file.
    /// </summary>
    private static void ReadWave( string path, out byte[] format, out long dataOffset, out long dataLength )
    {
        format = null;
        using ( var reader = new BinaryReader( File.OpenRead( path ) ) )
        {
            reader.BaseStream.Position = 12;
            while ( reader.BaseStream.Position + 8 <= reader.BaseStream.Length )
            {
                string id = new string( reader.ReadChars( 4 ) );
                long size = reader.ReadUInt32();
                if ( id == "fmt " )
                    format = reader.ReadBytes( (int)size );
                else if ( id == "data" && format != null )
                {
                    dataOffset = reader.BaseStream.Position;
                    dataLength = Math.Min( size, reader.BaseStream.Length - dataOffset );
                    return;
                }
                else
                    reader.BaseStream.Position += size;

                reader.BaseStream.Position += size & 1;
            }
        }

        throw new InvalidDataException( "Not a PCM WAV track: " + path );
    }

    /// <summary>
    ///     Writes a WAV header for the format and the data length.
    /// </summary>
    internal static void WriteHeader( Stream stream, byte[] format, long dataLength )
    {
        var writer = new BinaryWriter( stream );
        writer.Write( "RIFF".ToCharArray() );
        writer.Write( (uint)( 20 + format.Length + dataLength ) );
        writer.Write( "WAVEfmt ".ToCharArray() );
        writer.Write( format.Length );
        writer.Write( format );
        writer.Write( "data".ToCharArray() );
        writer.Write( (uint)dataLength );
        writer.Flush();
    }
}
