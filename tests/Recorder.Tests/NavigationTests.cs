using System.Linq;
using Xunit;

/// <summary>
///     From the source view to the output views and back.
/// </summary>
public class NavigationTests
{
    [Fact]
    public void RunOnMicOpensTheOutputViewSelectFileGoesBackPreviewQuits()
    {
        var session = new Session();
        session.Run( () =>
        {
            var sources = session.Form.Controls.OfType<TrackSelectionControl>().Single();
            var output = session.Form.Controls.OfType<SettingsForm>().Single();
            Session.Check( sources, "radioMic" );
            session.Click( "_cButtonNextV" );
            Assert.Equal( RecorderState.Mic, session.Form.GetState() );
            Assert.True( output.Visible );
            Assert.False( sources.Visible );
            // The output path starts under the session's output folder.
            Assert.StartsWith( session.Out, output.GetOutputPath() );

            session.Click( "_cButtonOpenWindow" );
            Assert.Equal( RecorderState.SelectSource, session.Form.GetState() );
            Assert.True( sources.Visible );

            // Going back from the source view closes the form.
            session.Click( "_cButtonPreV" );
            Assert.True( session.Form.IsDisposed );
        } );
        Assert.Empty( session.Boxes );
    }

    [Theory]
    [InlineData( "", -1947833588 )]
    [InlineData( "no disc", -1947833447 )]
    [InlineData( "data disc", -1947833377 )]
    public void RunOnCdStopsAtEachDriveCheckWithItsOwnError( string drive, int error )
    {
        var session = new Session();
        // With "" there is no drive folder, "no disc" makes an empty one, and "data disc" puts a
        // file in it. Each case must keep the source view and show only its own error.
        if ( drive != "" )
            System.IO.Directory.CreateDirectory( System.IO.Path.Combine( session.Cd, "D" ) );

        if ( drive == "data disc" )
            System.IO.File.WriteAllText( System.IO.Path.Combine( session.Cd, "D", "readme.txt" ), "data" );

        session.Run( () =>
        {
            session.Click( "_cButtonNextV" );
            Assert.Equal( RecorderState.SelectSource, session.Form.GetState() );
        } );
        Assert.Equal( new[] { StringTable.Get( error ) }, session.Boxes );
    }
}
