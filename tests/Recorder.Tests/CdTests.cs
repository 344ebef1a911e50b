using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

/// <summary>
///     CD tracks to files and to content.
/// </summary>
public class CdTests
{
    /// <summary>
    ///     Chooses drive D's tracks, the format and the file name, and runs the extraction.
    /// </summary>
    private static void Extract( Session session, string[] args, string format, string name, params int[] tracks )
    {
        // The first Next opens the track page from the source view. The second Next starts the
        // rip.
        session.Run( args, () =>
        {
            session.Click( "_cButtonNextV" );
            Assert.Equal( RecorderState.CdTracks, session.Form.GetState() );
            CdTrackListControl list = session.Form.GetSelectionPage();
            // Tracks are 0-based indices into listTracks.
            foreach ( int track in tracks )
                Session.Field<CheckedListBox>( list, "listTracks" ).SetItemChecked( track, true );

            Session.Check( list, format );
            Session.Field<TextBox>( list, "textFilename" ).Text = name;
            session.Click( "_cButtonNextV" );
        } );
    }

    [Fact]
    public void ListsTheDiscsTracksWithTheirLengths()
    {
        var session = new Session();
        // The track lengths are in seconds, so 64 is listed as 1:04.
        session.AddDrive( 'D', 2, 3, 64 );
        session.Run( () =>
        {
            session.Click( "_cButtonNextV" );
            var items = Session.Field<CheckedListBox>( session.Form.GetSelectionPage(), "listTracks" ).Items.Cast<string>();
            Assert.Equal( new[] { "Track 1  0:02", "Track 2  0:03", "Track 3  1:04" }, items );
        } );
    }

    [Theory]
    [InlineData( "radioWav", false, "wav" )]
    [InlineData( "radioWav", true, "wav" )]
    [InlineData( "radioWma", false, "asf" )]
    [InlineData( "radioWma", true, "asf" )]
    [InlineData( "radioMp3", false, "mp3" )]
    [InlineData( "radioMp3", true, "mp3" )]
    public void TickedTracksBecomeFilesOfTheirLength( string format, bool oneFile, string container )
    {
        var session = new Session();
        session.AddDrive( 'D', 2, 3, 4 );
        string name = "song" + Guid.NewGuid().ToString( "N" );
        // "-m" turns on the fourth format, which the radioMp3 rows need.
        session.Run( new[] { session.Material, "en-US", "-m" }, () =>
        {
            session.Click( "_cButtonNextV" );
            CdTrackListControl list = session.Form.GetSelectionPage();
            Session.Field<CheckedListBox>( list, "listTracks" ).SetItemChecked( 0, true );
            Session.Field<CheckedListBox>( list, "listTracks" ).SetItemChecked( 2, true );
            Session.Check( list, format );
            Session.Field<CheckBox>( list, "checkDefault" ).Checked = oneFile;
            Session.Field<TextBox>( list, "textFilename" ).Text = name;
            session.Click( "_cButtonNextV" );
            Assert.True( session.Form.IsDisposed );
        } );

        // Sorting by name keeps the per-track files in track order. Ticking tracks 1 and 3 of 2, 3
        // and 4 s gives {2, 4}, and one file gives 2 + 4 = 6.
        var files = Directory.GetFiles( session.Out ).OrderBy( file => file, StringComparer.Ordinal ).Select( Session.Probe ).ToList();
        Assert.All( Directory.GetFiles( session.Out ), file => Assert.StartsWith( name, Path.GetFileName( file ) ) );
        // Probe gives (seconds, container). WMA is written in an ASF container.
        Assert.All( files, file => Assert.Equal( container, file.Item2 ) );
        double[] expected = oneFile ? new[] { 6.0 } : new[] { 2.0, 4.0 };
        Assert.Equal( expected, files.Select( file => Math.Round( file.Item1 ) ) );
        Assert.Single( session.Boxes );
    }

    [Theory]
    [InlineData( false )]
    [InlineData( true )]
    public void TheFourthFormatIsOnlyOnWithM( bool m )
    {
        var session = new Session();
        session.Run( m ? new[] { session.Material, "en-US", "-m" } : new[] { session.Material, "en-US" }, () =>
        {
            Assert.Equal( m, session.Form.GetSelectionPage().IsFourthFormatEnabled() );
            Assert.Equal( m, session.Form.Controls.OfType<SettingsForm>().Single().IsFormatEnabled() );
        } );
    }

    [Fact]
    public void RunWithNoTrackTickedShowsTheErrorAndRipsNothing()
    {
        var session = new Session();
        session.AddDrive( 'D', 2 );
        // No track indices are passed, so nothing is ticked.
        Extract( session, new[] { session.Material, "en-US" }, "radioWav", "none" );
        Assert.Equal( new[] { StringTable.Get( -1947835363 ) }, session.Boxes );
        Assert.Empty( Directory.GetFiles( session.Out ) );
    }

    [Theory]
    [InlineData( false )]
    [InlineData( true )]
    public void ClosingTheRipDialogCancelsTheExtractionAndRunStartsItAgain( bool oneFile )
    {
        var session = new Session();
        session.AddDrive( 'D', 20, 20 );
        // 0 closes the rip dialog at once, which cancels the rip. -1 on the second Next lets it
        // finish.
        session.CloseRipAfterMilliseconds = 0;
        session.Run( () =>
        {
            session.Click( "_cButtonNextV" );
            CdTrackListControl list = session.Form.GetSelectionPage();
            Session.Field<CheckedListBox>( list, "listTracks" ).SetItemChecked( 0, true );
            Session.Field<CheckedListBox>( list, "listTracks" ).SetItemChecked( 1, true );
            Session.Check( list, "radioWav" );
            Session.Field<CheckBox>( list, "checkDefault" ).Checked = oneFile;
            Session.Field<TextBox>( list, "textFilename" ).Text = "cancelled" + Guid.NewGuid().ToString( "N" );
            session.Click( "_cButtonNextV" );
            // After the cancel the view stays on the tracks, with no file and no box.
            Assert.Equal( RecorderState.CdTracks, session.Form.GetState() );
            Assert.Empty( Directory.GetFiles( session.Out ) );
            Assert.Empty( session.Boxes );

            session.CloseRipAfterMilliseconds = -1;
            session.Click( "_cButtonNextV" );
        } );

        // Two 20 s tracks make one 40 s file or two 20 s files.
        Assert.Equal( oneFile ? new[] { 40.0 } : new[] { 20.0, 20.0 }, Directory.GetFiles( session.Out ).Select( file => Math.Round( Session.Probe( file ).Item1 ) ) );
        Assert.Single( session.Boxes );
    }

    [Theory]
    [InlineData( true, false )]
    [InlineData( false, false )]
    [InlineData( true, true )]
    public void ContentHasTheEncodedMediaAndACaptionPerTrack( bool captions, bool m )
    {
        var session = new Session();
        session.AddDrive( 'D', 1, 2, 3 );
        string name = "lesson" + Guid.NewGuid().ToString( "N" );
        session.Run( m ? new[] { session.Material, "en-US", "-m" } : new[] { session.Material, "en-US" }, () =>
        {
            session.Click( "_cButtonNextV" );
            CdTrackListControl list = session.Form.GetSelectionPage();
            // Content is the default format, so no radio is checked. Tracks 2 and 3 last 2 s and 3
            // s.
            Session.Field<CheckedListBox>( list, "listTracks" ).SetItemChecked( 1, true );
            Session.Field<CheckedListBox>( list, "listTracks" ).SetItemChecked( 2, true );
            Session.Field<CheckBox>( list, "checkCaption" ).Checked = captions;
            Session.Field<TextBox>( list, "textFilename" ).Text = name;
            session.Click( "_cButtonNextV" );
        } );

        var content = new XmlDocument();
        content.Load( Path.Combine( session.Out, name + StringTable.Get( -1947834388 ) ) );
        var media = (XmlElement)content.SelectSingleNode( "//annotation[@type='1']" );
        // 2 s + 3 s gives a 5000 ms media period.
        Assert.Equal( "5000", media.GetAttribute( "period" ) );
        Assert.Equal( m ? "mp3" : "asf", Session.Probe( Path.Combine( session.Out, media.GetAttribute( "file" ) ) ).Item2 );
        // The encoded media must not be left behind in the temp folder.
        Assert.False( File.Exists( Path.Combine( Path.GetTempPath(), media.GetAttribute( "file" ) ) ) );
        var starts = content.SelectNodes( "//annotation[@type='3']" ).Cast<XmlElement>().Select( caption => caption.GetAttribute( "start" ) );
        // The second caption starts where the 2 s first track ends, at 2000 ms.
        Assert.Equal( captions ? new[] { "0", "2000" } : new string[0], starts );
    }
}
