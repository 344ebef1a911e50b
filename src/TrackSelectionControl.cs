using System;
using System.Windows.Forms;
using StudentLocalization;

/// <summary>
///     Source selection view: CD, VoIP or microphone, and the CD drive.
/// </summary>
public sealed class TrackSelectionControl : UserControl
{
    private GroupBox groupSource;
    private RadioButton radioCd;
    private RadioButton radioVoip;
    private RadioButton radioMic;
    private Label labelDrive;
    private ListBox listDrives;

    /// <summary>
    ///     Constructor; lists the CD drives.
    /// </summary>
    public TrackSelectionControl()
    {
        InitializeComponent();

        char[] drives = DiscData.GetDrives();
        for ( int i = 0; i < drives.Length; i++ )
            listDrives.Items.Add( new TrackItem( i, drives[i] ) );

        if ( listDrives.Items.Count > 0 )
            listDrives.SelectedIndex = 0;
    }

    /// <summary>
    ///     Updates the view's language.
    /// </summary>
    public void ApplyLocalization( Localization loc )
    {
        groupSource.Text = loc.GetString( "groupSource", "Source" );
        radioCd.Text = loc.GetString( "radioCd", "Audio CD" );
        radioVoip.Text = loc.GetString( "radioVoip", "VoIP" );
        radioMic.Text = loc.GetString( "radioMic", "Microphone" );
        labelDrive.Text = loc.GetString( "labelDrive", "CD drive:" );
    }

    /// <summary>
    ///     Enables or disables the VoIP option.
    /// </summary>
    public void SetSecondOptionEnabled( bool enabled )
    {
        radioVoip.Enabled = enabled;
    }

    /// <summary>
    ///     Enables or disables the microphone option.
    /// </summary>
    public void SetThirdOptionEnabled( bool enabled )
    {
        radioMic.Enabled = enabled;
    }

    /// <summary>
    ///     The chosen source.
    /// </summary>
    public SourceChoice GetSelectedMode()
    {
        if ( radioVoip.Checked )
            return SourceChoice.Voip;

        return radioMic.Checked ? SourceChoice.Mic : SourceChoice.Cd;
    }

    /// <summary>
    ///     Whether a drive is chosen.
    /// </summary>
    public bool HasSelection()
    {
        return listDrives.SelectedItem != null;
    }

    /// <summary>
    ///     Whether the chosen drive holds a disc.
    /// </summary>
    public bool HasTracks()
    {
        DiscData.SelectDrive( GetSelectedTrackCharThreadSafe() );
        return DiscData.IsDiscInserted();
    }

    /// <summary>
    ///     Whether the disc in the chosen drive holds audio tracks.
    /// </summary>
    public bool CanSelectTrack()
    {
        DiscData.SelectDrive( GetSelectedTrackCharThreadSafe() );
        DiscData.Open();
        int count = DiscData.GetTrackCount();
        DiscData.Close();
        DiscData.Release();
        return count > 0;
    }

    /// <summary>
    ///     The index of the chosen drive.
    /// </summary>
    public int GetSelectedTrackNumber()
    {
        return ( (TrackItem)listDrives.SelectedItem ).GetIndex();
    }

    /// <summary>
    ///     The letter of the chosen drive; may be called from any thread.
    /// </summary>
    public char GetSelectedTrackCharThreadSafe()
    {
        if ( InvokeRequired )
            return (char)Invoke( new Func<char>( GetSelectedTrackCharThreadSafe ) );

        return ( (TrackItem)listDrives.SelectedItem ).GetLetter();
    }

    private void InitializeComponent()
    {
        groupSource = new GroupBox();
        radioCd = new RadioButton();
        radioVoip = new RadioButton();
        radioMic = new RadioButton();
        labelDrive = new Label();
        listDrives = new ListBox();
        groupSource.SuspendLayout();
        SuspendLayout();
        //
        // groupSource
        //
        groupSource.Controls.Add( radioCd );
        groupSource.Controls.Add( radioVoip );
        groupSource.Controls.Add( radioMic );
        groupSource.Controls.Add( labelDrive );
        groupSource.Controls.Add( listDrives );
        groupSource.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        groupSource.Location = new System.Drawing.Point( 3, 3 );
        groupSource.Name = "groupSource";
        groupSource.Size = new System.Drawing.Size( 343, 180 );
        groupSource.Text = "Source";
        //
        // radioCd
        //
        radioCd.AutoSize = true;
        radioCd.Checked = true;
        radioCd.Location = new System.Drawing.Point( 10, 22 );
        radioCd.Name = "radioCd";
        radioCd.TabStop = true;
        radioCd.Text = "Audio CD";
        //
        // radioVoip
        //
        radioVoip.AutoSize = true;
        radioVoip.Location = new System.Drawing.Point( 10, 45 );
        radioVoip.Name = "radioVoip";
        radioVoip.Text = "VoIP";
        //
        // radioMic
        //
        radioMic.AutoSize = true;
        radioMic.Location = new System.Drawing.Point( 10, 68 );
        radioMic.Name = "radioMic";
        radioMic.Text = "Microphone";
        //
        // labelDrive
        //
        labelDrive.AutoSize = true;
        labelDrive.Location = new System.Drawing.Point( 170, 22 );
        labelDrive.Name = "labelDrive";
        labelDrive.Text = "CD drive:";
        //
        // listDrives
        //
        listDrives.Location = new System.Drawing.Point( 173, 42 );
        listDrives.Name = "listDrives";
        listDrives.Size = new System.Drawing.Size( 160, 124 );
        //
        // TrackSelectionControl
        //
        BackColor = System.Drawing.Color.FromArgb( 35, 39, 43 );
        Controls.Add( groupSource );
        Name = "TrackSelectionControl";
        Size = new System.Drawing.Size( 349, 186 );
        groupSource.ResumeLayout( false );
        groupSource.PerformLayout();
        ResumeLayout( false );
    }
}
