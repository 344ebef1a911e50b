using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
///     One run of the recorder: its own material folder, CD folder and output folder, its
///     command line, and a UI thread of its own on which message boxes are answered.
/// </summary>
internal sealed class Session
{
    public readonly string Root = Path.Combine( Path.GetTempPath(), "recorder-test-" + Guid.NewGuid().ToString( "N" ) );
    public readonly List<string> Boxes = new List<string>();
    public RecorderForm Form;
    private readonly Dictionary<Form, long> firstSeen = new Dictionary<Form, long>();

    /// <summary>How long the recording dialog stays open, in milliseconds.</summary>
    public int RecordMilliseconds = 2500;

    /// <summary>When set, the rip dialog is closed by hand after this many milliseconds.</summary>
    public int CloseRipAfterMilliseconds = -1;

    [DllImport( "__Internal" )]
    private static extern void mono_runtime_set_main_args( int argc, string[] argv );

    /// <summary>
    ///     The test host keeps running past a worker thread's exception, so it is kept here.
    /// </summary>
    private static object workerFailure;

    static Session()
    {
        AppDomain.CurrentDomain.UnhandledException += ( sender, e ) => workerFailure = e.ExceptionObject;
    }

    public Session( params string[] devices )
    {
        workerFailure = null;
        Directory.CreateDirectory( Cd );
        Directory.CreateDirectory( Out );
        Directory.CreateDirectory( Material );
        if ( devices.Length == 0 )
            devices = new[] { "Line", "Mic", "Voip" };

        File.WriteAllText( Path.Combine( Material, "SoundAppConfig.xml" ), "<SoundAppConfig>" + string.Concat( devices.Select( d => "<Device type=\"" + d + "\" name=\"" + d + " device\" volume=\"50\"/>" ) ) + "</SoundAppConfig>" );
        Environment.SetEnvironmentVariable( "CDROM_DIR", Cd );
    }

    /// <summary>
    ///     Points the content folder at this session's output folder; gives back the user's own.
    /// </summary>
    private static object SetContentFolder( object folder )
    {
        using ( var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( CMCCommon.CMCCommonDefs.GetStudentRegistryRoot() + "\\V3_Student" ) )
        {
            object previous = key.GetValue( "DIRECTORY_PATH" );
            if ( folder == null )
                key.DeleteValue( "DIRECTORY_PATH", false );
            else
                key.SetValue( "DIRECTORY_PATH", folder );

            return previous;
        }
    }

    public string Cd { get { return Path.Combine( Root, "cd" ); } }

    public string Out { get { return Path.Combine( Root, "out" ); } }

    public string Material { get { return Path.Combine( Root, "material" ); } }

    /// <summary>
    ///     A drive folder with a PCM WAV track of each length in seconds.
    /// </summary>
    public void AddDrive( char letter, params int[] seconds )
    {
        string drive = Path.Combine( Cd, letter.ToString() );
        Directory.CreateDirectory( drive );
        for ( int i = 0; i < seconds.Length; i++ )
            WriteWave( Path.Combine( drive, "track" + ( i + 1 ) + ".wav" ), seconds[i] * 8000 );
    }

    /// <summary>
    ///     Runs the steps on a UI thread of their own with the recorder started with the arguments.
    /// </summary>
    public void Run( string[] args, Action steps )
    {
        Exception failure = null;
        object userFolder = SetContentFolder( Out );
        var ui = new Thread( () =>
        {
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            var watch = Stopwatch.StartNew();
            answer.Tick += ( s, e ) => Answer( watch );
            answer.Start();
            try
            {
                mono_runtime_set_main_args( args.Length + 1, new[] { "Recorder.exe" }.Concat( args ).ToArray() );
                Form = new RecorderForm();
                Form.Show();
                steps();
            }
            catch ( Exception e )
            {
                failure = e;
            }
            finally
            {
                answer.Dispose();
                if ( Form != null && !Form.IsDisposed )
                    Form.Dispose();
            }
        } );
        ui.SetApartmentState( ApartmentState.STA );
        ui.Start();
        bool ended = ui.Join( 60000 );
        SetContentFolder( userFolder );
        Assert.True( workerFailure == null, "a worker failed: " + workerFailure );
        Assert.True( ended, "the recorder hung" );
        if ( failure != null )
            throw new Exception( "the recorder failed", failure );
    }

    public void Run( Action steps )
    {
        Run( new[] { Material, "en-US" }, steps );
    }

    /// <summary>
    ///     Clicks one of the recorder's buttons: "_cButtonNextV", "_cButtonOpenWindow" or "_cButtonPreV".
    /// </summary>
    public void Click( string button )
    {
        Field<Button>( Form, button ).PerformClick();
    }

    /// <summary>
    ///     Ticks a radio button or a check box of a view.
    /// </summary>
    public static void Check( object view, string name )
    {
        var button = Field<ButtonBase>( view, name );
        if ( button is RadioButton )
            ( (RadioButton)button ).Checked = true;
        else
            ( (CheckBox)button ).Checked = true;
    }

    public static T Field<T>( object target, string name )
    {
        return (T)target.GetType().GetField( name, BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( target );
    }

    /// <summary>
    ///     The length in seconds and the container of a media file, as ffprobe reads them.
    /// </summary>
    public static Tuple<double, string> Probe( string path )
    {
        var start = new ProcessStartInfo( "ffprobe", "-v error -show_entries format=duration,format_name -of csv=p=0 \"" + path.Replace( '\\', '/' ) + "\"" ) { UseShellExecute = false, RedirectStandardOutput = true };
        using ( Process probe = Process.Start( start ) )
        {
            string[] fields = probe.StandardOutput.ReadToEnd().Trim().Split( ',' );
            probe.WaitForExit();
            Assert.Equal( 0, probe.ExitCode );
            return Tuple.Create( double.Parse( fields[1], System.Globalization.CultureInfo.InvariantCulture ), fields[0] );
        }
    }

    private void Answer( Stopwatch watch )
    {
        foreach ( Form open in Application.OpenForms.Cast<Form>().ToList() )
        {
            if ( !firstSeen.ContainsKey( open ) )
                firstSeen[open] = watch.ElapsedMilliseconds;

            long shown = watch.ElapsedMilliseconds - firstSeen[open];
            if ( open.GetType().Name == "MessageBoxForm" )
            {
                Boxes.Add( Field<string>( open, "msgbox_text" ) );
                open.Close();
            }
            else if ( open is CountdownForm && shown >= RecordMilliseconds )
                Field<Button>( open, "btnCancel" ).PerformClick();
            else if ( open is RipProgressForm && CloseRipAfterMilliseconds >= 0 && shown >= CloseRipAfterMilliseconds )
                open.Close();
        }
    }

    private static void WriteWave( string path, int samples )
    {
        using ( var writer = new BinaryWriter( File.Create( path ) ) )
        {
            writer.Write( "RIFF".ToCharArray() );
            writer.Write( 36 + samples * 2 );
            writer.Write( "WAVEfmt ".ToCharArray() );
            writer.Write( 16 );
            writer.Write( (short)1 );
            writer.Write( (short)1 );
            writer.Write( 8000 );
            writer.Write( 16000 );
            writer.Write( (short)2 );
            writer.Write( (short)16 );
            writer.Write( "data".ToCharArray() );
            writer.Write( samples * 2 );
            writer.Write( new byte[samples * 2] );
        }
    }
}
