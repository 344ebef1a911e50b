using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
///     Output destination and format panel.
/// </summary>
public sealed partial class SettingsForm : UserControl
{
    private StudentLocalization.Localization localization;
    private bool formatEnabled;

    /// <summary>
    ///     Constructor
    /// </summary>
    public SettingsForm()
    {
        // Controls exist only after InitializeComponent, so the label and tooltip below must be
        // set after it.
        InitializeComponent();

        // Until a path is chosen, the default is the user's Personal folder plus a table suffix.
        // The tooltip repeats the label so a long, clipped path can still be read in full.
        labelSelectedLocation.Text = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + StringTable.Get( -1947828370 );
        toolTip1.SetToolTip( labelSelectedLocation, labelSelectedLocation.Text );
    }

    /// <summary>
    ///     Sets the output directory.
    /// </summary>
    /// <param name="path"></param>
    public void SetOutputPath( string path )
    {
        labelSelectedLocation.Text = path;

        // The separator is added only when missing, so "C:\out" and "C:\out\" both give "C:\out\"
        // before the suffix.
        if ( !labelSelectedLocation.Text.EndsWith( "\\" ) )
            labelSelectedLocation.Text += "\\";

        labelSelectedLocation.Text += StringTable.Get( -1947828351 );
        toolTip1.SetToolTip( labelSelectedLocation, labelSelectedLocation.Text );
    }

    /// <summary>
    ///     Enables or disables the MP3 option.
    /// </summary>
    /// <param name="enabled"></param>
    public void SetFormatEnabled( bool enabled )
    {
        formatEnabled = enabled;
        radioBtnMP3.Enabled = enabled;
    }

    /// <summary>
    ///     Whether the MP3 option is enabled, as last set; a modal dialog makes Mono report
    ///     every radio disabled.
    /// </summary>
    /// <returns></returns>
    public bool IsFormatEnabled()
    {
        return formatEnabled;
    }

    /// <summary>
    ///     The selected output path.
    /// </summary>
    /// <returns></returns>
    public string GetOutputPath()
    {
        // The label text is the only store of the path, including the file name written by Browse
        // and the format handlers.
        return labelSelectedLocation.Text;
    }

    /// <summary>
    ///     The selected output format.
    /// </summary>
    /// <returns></returns>
    public OutputFormat GetSelectedFormat()
    {
        // Buttons in one group box are mutually exclusive, so at most one branch matches. None is
        // returned only when no button is checked.
        if ( radioBtnContent.Checked )
            return OutputFormat.Content;

        if ( radioBtnMP3.Checked )
            return OutputFormat.Mp3;

        if ( radioBtnWMA.Checked )
            return OutputFormat.Wma;

        if ( radioBtnWAV.Checked )
            return OutputFormat.Wav;

        return OutputFormat.None;
    }

    /// <summary>
    ///     Updates the form's language.
    /// </summary>
    /// <param name="loc"></param>
    public void ApplyLocalization( StudentLocalization.Localization loc )
    {
        // Only fixed captions are replaced. The radio texts and the chosen path are left as they
        // are, so a language change keeps the selection.
        localization = loc;

        label15.Text = localization.GetString( "label15", "Destination Directory (.wav)" );
        label7.Text = localization.GetString( "label7", "Convert audio to:" );

        label17.Text = localization.GetString( "label17", "Selected Directory:" );
        btnDest.Text = localization.GetString( "btnDest", "Browse" );

        groupBox3.Text = localization.GetString( "groupBox3", "Destination Directory" );
    }

    /// <summary></summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BrowseOutput_Click( object sender, EventArgs e )
    {
        using ( var dest = new SaveFileDialog() )
        {
            dest.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );

            // The dialog proposes the current file name. The directory always starts at Personal,
            // whatever folder the label holds.
            var current = new FileInfo( labelSelectedLocation.Text );
            dest.FileName = current.Name;

            if ( radioBtnContent.Checked )
                dest.Filter = StringTable.Get( -1947828675 );
            else if ( radioBtnMP3.Checked )
                dest.Filter = StringTable.Get( -1947828664 );
            else if ( radioBtnWAV.Checked )
                dest.Filter = StringTable.Get( -1947828589 );
            else if ( radioBtnWMA.Checked )
                dest.Filter = StringTable.Get( -1947828576 );

            // On cancel the previous path stays unchanged.
            if ( dest.ShowDialog( this ) != DialogResult.OK )
                return;

            // FileName is the full path picked in the dialog.
            labelSelectedLocation.Text = dest.FileName;
            toolTip1.SetToolTip( labelSelectedLocation, labelSelectedLocation.Text );
        }
    }

    /// <summary></summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnRadioContent( object sender, EventArgs e )
    {
        // CheckedChanged fires on both the button losing the check and the one gaining it. Only
        // the newly checked one rewrites the path.
        if ( !radioBtnContent.Checked )
            return;

        var fi = new FileInfo( labelSelectedLocation.Text );

        // The last four characters are taken as the extension and replaced by the content suffix.
        // A name shorter than four characters makes Substring throw.
        labelSelectedLocation.Text = fi.DirectoryName + "\\" + fi.Name.Substring( 0, fi.Name.Length - 4 ) + StringTable.Get( -1947834388 );
        toolTip1.SetToolTip( labelSelectedLocation, labelSelectedLocation.Text );
    }

    /// <summary></summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnRadioMp3( object sender, EventArgs e )
    {
        if ( !radioBtnMP3.Checked )
            return;

        var fi = new FileInfo( labelSelectedLocation.Text );

        labelSelectedLocation.Text = fi.DirectoryName + "\\" + fi.Name.Substring( 0, fi.Name.Length - 4 ) + ".mp3";
        toolTip1.SetToolTip( labelSelectedLocation, labelSelectedLocation.Text );
    }

    /// <summary></summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnRadioWav( object sender, EventArgs e )
    {
        if ( !radioBtnWAV.Checked )
            return;

        var fi = new FileInfo( labelSelectedLocation.Text );

        // The suffix comes from the table rather than a literal extension.
        labelSelectedLocation.Text = fi.DirectoryName + "\\" + fi.Name.Substring( 0, fi.Name.Length - 4 ) + StringTable.Get( -1947835227 );
        toolTip1.SetToolTip( labelSelectedLocation, labelSelectedLocation.Text );
    }

    /// <summary></summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnRadioWma( object sender, EventArgs e )
    {
        if ( !radioBtnWMA.Checked )
            return;

        var fi = new FileInfo( labelSelectedLocation.Text );

        labelSelectedLocation.Text = fi.DirectoryName + "\\" + fi.Name.Substring( 0, fi.Name.Length - 4 )
            + ".wma";

        toolTip1.SetToolTip( labelSelectedLocation, labelSelectedLocation.Text );
    }
}
