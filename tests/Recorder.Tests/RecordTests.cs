using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

/// <summary>
///     Recording the microphone or VoIP through the output panel.
/// </summary>
public class RecordTests
{
    /// <summary>
    ///     Chooses the source and the panel's format, records, and answers the output path.
    /// </summary>
    private static string Record( Session session, string source, string format, params string[] extra )
    {
        string path = null;
        session.Run( new[] { session.Material, "en-US" }.Concat( extra ).ToArray(), () =>
        {
            Session.Check( session.Form.Controls.OfType<TrackSelectionControl>().Single(), source );
            session.Click( "_cButtonNextV" );
            var output = session.Form.Controls.OfType<SettingsForm>().Single();
            Session.Check( output, format );
            path = output.GetOutputPath();
            session.Click( "_cButtonNextV" );
            Assert.True( session.Form.IsDisposed );
        } );
        // A recording that completes shows exactly one box.
        Assert.Single( session.Boxes );
        // Backslashes become forward slashes so the path opens on Unix, where these tests run
        // under Mono.
        return path.Replace( '\\', '/' );
    }

    [Theory]
    [InlineData( "radioMic", "radioBtnWAV", "wav" )]
    [InlineData( "radioVoip", "radioBtnWMA", "asf" )]
    [InlineData( "radioMic", "radioBtnMP3", "mp3" )]
    public void TheRecordingIsWrittenAtThePanelsPathInItsFormat( string source, string format, string container )
    {
        var session = new Session();
        // "-m" is needed for the MP3 row.
        var written = Session.Probe( Record( session, source, format, "-m" ) );
        Assert.Equal( container, written.Item2 );
        // The length depends on timing, so the test checks a range in seconds and not an exact
        // value.
        Assert.InRange( written.Item1, 2.0, 4.5 );
    }

    [Fact]
    public void ContentOfARecordingHasItsLengthAndMedia()
    {
        var session = new Session();
        string path = Record( session, "radioMic", "radioBtnContent" );
        var content = new XmlDocument();
        content.Load( path );
        var media = (XmlElement)content.SelectSingleNode( "//annotation[@type='1']" );
        // The period is in milliseconds, and it is also checked as a range because of timing.
        Assert.InRange( int.Parse( media.GetAttribute( "period" ) ), 3000, 5000 );
        Assert.True( File.Exists( Path.Combine( Path.GetDirectoryName( path ), media.GetAttribute( "file" ) ) ) );
    }

    [Fact]
    public void VoipWithoutTheDeviceIsRefused()
    {
        // This device list has no VoIP device. Checking the radio through the field still selects
        // it, so Next must refuse.
        var session = new Session( "Line", "Mic" );
        session.Run( () =>
        {
            Session.Check( session.Form.Controls.OfType<TrackSelectionControl>().Single(), "radioVoip" );
            session.Click( "_cButtonNextV" );
            Assert.Equal( RecorderState.SelectSource, session.Form.GetState() );
        } );
        Assert.Equal( new[] { StringTable.Get( -1947833759 ) }, session.Boxes );
    }

    [Fact]
    public void EachFormatRewritesThePathsSuffix()
    {
        var panel = new SettingsForm();
        panel.SetOutputPath( "/tmp/out" );
        var formats = new[] { "radioBtnWAV", "radioBtnWMA", "radioBtnMP3", "radioBtnContent" };
        var expected = new[] { OutputFormat.Wav, OutputFormat.Wma, OutputFormat.Mp3, OutputFormat.Content };
        var suffixes = new[] { StringTable.Get( -1947835227 ), ".wma", ".mp3", StringTable.Get( -1947834388 ) };
        for ( int i = 0; i < formats.Length; i++ )
        {
            // All formats are checked in turn on one panel, so each must rewrite the suffix left
            // by the one before.
            Session.Check( panel, formats[i] );
            Assert.Equal( expected[i], panel.GetSelectedFormat() );
            Assert.EndsWith( suffixes[i], panel.GetOutputPath() );
        }
    }
}
