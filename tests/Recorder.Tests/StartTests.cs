using System.Diagnostics;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
///     The start.
/// </summary>
public class StartTests
{
    [Fact]
    public void ShowsTheSourceViewInTheCultureWithTheDevicesAndDrives()
    {
        var session = new Session();
        session.AddDrive( 'D', 2 );
        session.AddDrive( 'E', 3 );
        session.Run( () =>
        {
            Assert.Equal( "Audio Extraction Tool", session.Form.Text );
            Assert.NotNull( session.Form.Icon );
            Assert.Equal( RecorderState.SelectSource, session.Form.GetState() );
            var sources = session.Form.Controls.OfType<TrackSelectionControl>().Single();
            Assert.True( sources.Visible );
            Assert.True( Session.Field<RadioButton>( sources, "radioVoip" ).Enabled );
            Assert.True( Session.Field<RadioButton>( sources, "radioMic" ).Enabled );
            // The drives are listed in the order they were added.
            Assert.Equal( new[] { "D", "E" }, Session.Field<ListBox>( sources, "listDrives" ).Items.Cast<object>().Select( item => item.ToString() ) );
            Assert.StartsWith( session.Out, session.Form.Controls.OfType<SettingsForm>().Single().GetOutputPath() );
        } );
        Assert.Empty( session.Boxes );
    }

    [Fact]
    public void WithoutTheVoipDeviceVoipIsDisabled()
    {
        var session = new Session( "Line", "Mic" );
        session.Run( () =>
        {
            var sources = session.Form.Controls.OfType<TrackSelectionControl>().Single();
            Assert.False( Session.Field<RadioButton>( sources, "radioVoip" ).Enabled );
            Assert.True( Session.Field<RadioButton>( sources, "radioMic" ).Enabled );
        } );
    }

    [Theory]
    [InlineData( "" )]
    [InlineData( "material en-US -m extra" )]
    public void WithTheWrongArgumentCountShowsTheErrorAndExits( string args )
    {
        // Run as a user runs it: the box is answered with the keyboard, then the program must end.
        var start = new ProcessStartInfo( "mono", "\"" + typeof( RecorderForm ).Assembly.Location + "\" " + args ) { UseShellExecute = false };
        using ( Process recorder = Process.Start( start ) )
        {
            var watch = Stopwatch.StartNew();
            bool shown;
            // Polls every 200 ms for up to 20 s. xdotool exits with 0 once a visible window named
            // exactly "OK" exists.
            while ( !( shown = Xdotool( "search --onlyvisible --name ^OK$" ) == 0 ) && watch.ElapsedMilliseconds < 20000 )
                Thread.Sleep( 200 );

            // The box must be up while the recorder is still running, otherwise the program ended
            // without it.
            Assert.True( shown && !recorder.HasExited, "no error box" );
            Assert.Equal( 0, Xdotool( "key Return" ) );
            bool exited = recorder.WaitForExit( 10000 );
            // Killed so that a recorder that hangs does not outlive the test.
            if ( !exited )
                recorder.Kill();

            Assert.True( exited, "the recorder did not exit" );
        }
    }

    private static int Xdotool( string args )
    {
        using ( Process xdotool = Process.Start( new ProcessStartInfo( "xdotool", args ) { UseShellExecute = false, RedirectStandardOutput = true } ) )
        {
            // Output is read to the end before WaitForExit so that a full pipe cannot stall
            // xdotool.
            xdotool.StandardOutput.ReadToEnd();
            xdotool.WaitForExit();
            return xdotool.ExitCode;
        }
    }
}
