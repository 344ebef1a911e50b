using System;
using System.Collections.Generic;
using System.Windows.Forms;
using StudentLocalization;

/// <summary>
///     CD track list view: the tracks to rip, the output format, file name and folder.
/// </summary>
public sealed class CdTrackListControl : UserControl
{
    /// <summary>
    /// LoadDisc formats its items with this, so it stays the default until ApplyTextResources
    /// replaces it.
    /// </summary>
    private Localization localization = new Localization();
    private Label labelTracks;
    /// <summary>
    /// The tests look up listTracks, textFilename, checkDefault, checkCaption and the radios by
    /// these field names, so renaming them breaks the tests.
    /// </summary>
    private CheckedListBox listTracks;
    private GroupBox groupFormat;
    private RadioButton radioContent;
    private RadioButton radioWav;
    private RadioButton radioWma;
    private RadioButton radioMp3;
    private CheckBox checkDefault;
    private CheckBox checkCaption;
    private Label labelFilename;
    private TextBox textFilename;
    private Label labelFolder;
    private Label labelPath;
    /// <summary>
    /// False until SetFourthFormatEnabled is called.
    /// </summary>
    private bool fourthFormatEnabled;

    /// <summary>
    ///     Constructor; the folder starts at the user's Personal folder.
    /// </summary>
    public CdTrackListControl()
    {
        InitializeComponent();
        labelPath.Text = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
    }

    /// <summary>
    ///     Updates the view's language.
    /// </summary>
    public void ApplyTextResources( Localization loc )
    {
        // Kept for LoadDisc. Items already in the list keep their old language until the disc is
        // listed again.
        localization = loc;
        labelTracks.Text = loc.GetString( "labelTracks", "Tracks:" );
        groupFormat.Text = loc.GetString( "groupFormat", "Format" );
        radioContent.Text = loc.GetString( "radioContent", "Content" );
        radioWav.Text = loc.GetString( "radioWav", "WAV" );
        radioWma.Text = loc.GetString( "radioWma", "WMA" );
        radioMp3.Text = loc.GetString( "radioMp3", "MP3" );
        checkDefault.Text = loc.GetString( "checkDefault", "One file for all tracks" );
        checkCaption.Text = loc.GetString( "checkCaption", "A caption per track" );
        labelFilename.Text = loc.GetString( "labelFilename", "File name:" );
        labelFolder.Text = loc.GetString( "labelFolder", "Folder:" );
    }

    /// <summary>
    ///     Lists the tracks of the disc in the drive.
    /// </summary>
    public void LoadDisc( int index, char letter )
    {
        // Cleared first so that loading another disc replaces the list instead of adding to it.
        listTracks.Items.Clear();
        DiscData.SelectDrive( letter );
        DiscData.Open();
        for ( int i = 0; i < DiscData.GetTrackCount(); i++ )
        {
            int seconds = DiscData.GetTrackLength( i );
            // The item index is the 0-based track number and the label shows it plus one. {1:00}
            // pads the seconds to two digits, so 64 s gives "1:04".
            listTracks.Items.Add( localization.GetString( "trackItem", "Track [track]  [time]" ).Replace( "[track]", ( i + 1 ).ToString() ).Replace( "[time]", string.Format( "{0}:{1:00}", seconds / 60, seconds % 60 ) ) );
        }

        DiscData.Close();
        DiscData.Release();
    }

    /// <summary>
    ///     Sets the output folder.
    /// </summary>
    public void SetPath( string path )
    {
        labelPath.Text = path;
    }

    /// <summary>
    ///     The output folder, ending with a separator.
    /// </summary>
    public string GetPathWithSeparator()
    {
        // "C:\Music" becomes "C:\Music\". A text that already ends in a backslash is returned
        // unchanged.
        return labelPath.Text.EndsWith( "\\" ) ? labelPath.Text : labelPath.Text + "\\";
    }

    /// <summary>
    ///     The ticked tracks, 0-based.
    /// </summary>
    public List<int> GetSelectedTracks()
    {
        var tracks = new List<int>();
        // The indices match the track numbers used by LoadDisc, so index 0 is "Track 1".
        foreach ( int index in listTracks.CheckedIndices )
            tracks.Add( index );

        return tracks;
    }

    public string GetFilename()
    {
        return textFilename.Text;
    }

    /// <summary>
    ///     The chosen output format.
    /// </summary>
    public OutputFormat GetFormat()
    {
        // radioContent starts checked, so None comes back only if code unchecks every radio.
        if ( radioContent.Checked )
            return OutputFormat.Content;

        if ( radioWav.Checked )
            return OutputFormat.Wav;

        if ( radioWma.Checked )
            return OutputFormat.Wma;

        return radioMp3.Checked ? OutputFormat.Mp3 : OutputFormat.None;
    }

    /// <summary>
    ///     Whether all ticked tracks go into one file; content always does.
    /// </summary>
    public bool IsDefaultChecked()
    {
        // Content always makes one file, whatever the check box says.
        return checkDefault.Checked || radioContent.Checked;
    }

    /// <summary>
    ///     Whether content gets a caption per track.
    /// </summary>
    public bool IsFormatOptionChecked()
    {
        return checkCaption.Checked;
    }

    /// <summary>
    ///     Enables or disables the fourth format (MP3).
    /// </summary>
    public void SetFourthFormatEnabled( bool enabled )
    {
        // Kept apart from radioMp3.Enabled because IsFourthFormatEnabled reads this field and not
        // the control.
        fourthFormatEnabled = enabled;
        radioMp3.Enabled = enabled;
    }

    /// <summary>
    ///     The value last set; a modal dialog makes Mono report every radio disabled.
    /// </summary>
    public bool IsFourthFormatEnabled()
    {
        return fourthFormatEnabled;
    }

    private void InitializeComponent()
    {
        labelTracks = new Label();
        listTracks = new CheckedListBox();
        groupFormat = new GroupBox();
        radioContent = new RadioButton();
        radioWav = new RadioButton();
        radioWma = new RadioButton();
        radioMp3 = new RadioButton();
        checkDefault = new CheckBox();
        checkCaption = new CheckBox();
        labelFilename = new Label();
        textFilename = new TextBox();
        labelFolder = new Label();
        labelPath = new Label();
        groupFormat.SuspendLayout();
        SuspendLayout();
        //
        // labelTracks
        //
        labelTracks.AutoSize = true;
        labelTracks.Location = new System.Drawing.Point( 7, 8 );
        labelTracks.Name = "labelTracks";
        labelTracks.Text = "Tracks:";
        //
        // listTracks
        //
        listTracks.CheckOnClick = true;
        listTracks.Location = new System.Drawing.Point( 10, 26 );
        listTracks.Name = "listTracks";
        listTracks.Size = new System.Drawing.Size( 160, 154 );
        //
        // groupFormat
        //
        groupFormat.Controls.Add( radioContent );
        groupFormat.Controls.Add( radioWav );
        groupFormat.Controls.Add( radioWma );
        groupFormat.Controls.Add( radioMp3 );
        groupFormat.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        groupFormat.Location = new System.Drawing.Point( 180, 20 );
        groupFormat.Name = "groupFormat";
        groupFormat.Size = new System.Drawing.Size( 160, 115 );
        groupFormat.Text = "Format";
        //
        // radioContent
        //
        radioContent.AutoSize = true;
        radioContent.Checked = true;
        radioContent.Location = new System.Drawing.Point( 10, 20 );
        radioContent.Name = "radioContent";
        radioContent.TabStop = true;
        radioContent.Text = "Content";
        //
        // radioWav
        //
        radioWav.AutoSize = true;
        radioWav.Location = new System.Drawing.Point( 10, 43 );
        radioWav.Name = "radioWav";
        radioWav.Text = "WAV";
        //
        // radioWma
        //
        radioWma.AutoSize = true;
        radioWma.Location = new System.Drawing.Point( 10, 66 );
        radioWma.Name = "radioWma";
        radioWma.Text = "WMA";
        //
        // radioMp3
        //
        radioMp3.AutoSize = true;
        radioMp3.Location = new System.Drawing.Point( 10, 89 );
        radioMp3.Name = "radioMp3";
        radioMp3.Text = "MP3";
        //
        // checkDefault
        //
        checkDefault.AutoSize = true;
        checkDefault.Location = new System.Drawing.Point( 180, 140 );
        checkDefault.Name = "checkDefault";
        checkDefault.Text = "One file for all tracks";
        //
        // checkCaption
        //
        checkCaption.AutoSize = true;
        checkCaption.Location = new System.Drawing.Point( 180, 162 );
        checkCaption.Name = "checkCaption";
        checkCaption.Text = "A caption per track";
        //
        // labelFilename
        //
        labelFilename.AutoSize = true;
        labelFilename.Location = new System.Drawing.Point( 7, 192 );
        labelFilename.Name = "labelFilename";
        labelFilename.Text = "File name:";
        //
        // textFilename
        //
        textFilename.Location = new System.Drawing.Point( 90, 189 );
        textFilename.Name = "textFilename";
        textFilename.Size = new System.Drawing.Size( 250, 20 );
        textFilename.Text = "track";
        //
        // labelFolder
        //
        labelFolder.AutoSize = true;
        labelFolder.Location = new System.Drawing.Point( 7, 218 );
        labelFolder.Name = "labelFolder";
        labelFolder.Text = "Folder:";
        //
        // labelPath
        //
        labelPath.AutoEllipsis = true;
        labelPath.Location = new System.Drawing.Point( 90, 218 );
        labelPath.Name = "labelPath";
        labelPath.Size = new System.Drawing.Size( 250, 16 );
        //
        // CdTrackListControl
        //
        BackColor = System.Drawing.Color.FromArgb( 35, 39, 43 );
        ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        Controls.Add( labelTracks );
        Controls.Add( listTracks );
        Controls.Add( groupFormat );
        Controls.Add( checkDefault );
        Controls.Add( checkCaption );
        Controls.Add( labelFilename );
        Controls.Add( textFilename );
        Controls.Add( labelFolder );
        Controls.Add( labelPath );
        Name = "CdTrackListControl";
        Size = new System.Drawing.Size( 349, 240 );
        groupFormat.ResumeLayout( false );
        groupFormat.PerformLayout();
        ResumeLayout( false );
        PerformLayout();
    }
}
