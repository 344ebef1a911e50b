using System.Windows.Forms;
using StudentLocalization;

/// <summary>
///     CD rip progress: the current track and the whole rip. It closes itself with OK when the
///     total reaches its maximum; closing it by hand cancels the rip.
/// </summary>
public sealed class RipProgressForm : Form
{
    private Label labelTrack;
    private ProgressBar progressTrack;
    private Label labelTotal;
    private ProgressBar progressTotal;

    /// <summary>
    ///     Constructor
    /// </summary>
    /// <param name="min">the total's minimum</param>
    /// <param name="max">the total's maximum</param>
    public RipProgressForm( int min, int max )
    {
        InitializeComponent();
        progressTotal.Minimum = min;
        progressTotal.Maximum = max;
    }

    /// <summary>
    ///     Updates the form's language.
    /// </summary>
    public void ApplyLocalization( Localization loc )
    {
        Text = loc.GetString( "ripTitle", "Reading the CD" );
        labelTrack.Text = loc.GetString( "ripTrack", "Track" );
        labelTotal.Text = loc.GetString( "ripTotal", "Total" );
    }

    public void SetTrackValue( int value )
    {
        progressTrack.Value = value;
    }

    public void SetTrackCaption( string caption )
    {
        labelTrack.Text = caption;
    }

    /// <summary>
    ///     Sets the total; the form closes with OK when it reaches the maximum.
    /// </summary>
    public void SetTotalValue( int value )
    {
        progressTotal.Value = value;
        if ( value >= progressTotal.Maximum )
            DialogResult = DialogResult.OK;
    }

    public void SetTotalCaption( string caption )
    {
        labelTotal.Text = caption;
    }

    private void InitializeComponent()
    {
        labelTrack = new Label();
        progressTrack = new ProgressBar();
        labelTotal = new Label();
        progressTotal = new ProgressBar();
        SuspendLayout();
        //
        // labelTrack
        //
        labelTrack.AutoSize = true;
        labelTrack.Location = new System.Drawing.Point( 12, 9 );
        labelTrack.Name = "labelTrack";
        //
        // progressTrack
        //
        progressTrack.Location = new System.Drawing.Point( 12, 27 );
        progressTrack.Name = "progressTrack";
        progressTrack.Size = new System.Drawing.Size( 300, 20 );
        //
        // labelTotal
        //
        labelTotal.AutoSize = true;
        labelTotal.Location = new System.Drawing.Point( 12, 57 );
        labelTotal.Name = "labelTotal";
        //
        // progressTotal
        //
        progressTotal.Location = new System.Drawing.Point( 12, 75 );
        progressTotal.Name = "progressTotal";
        progressTotal.Size = new System.Drawing.Size( 300, 20 );
        //
        // RipProgressForm
        //
        BackColor = System.Drawing.Color.FromArgb( 35, 39, 43 );
        ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        ClientSize = new System.Drawing.Size( 324, 107 );
        Controls.Add( labelTrack );
        Controls.Add( progressTrack );
        Controls.Add( labelTotal );
        Controls.Add( progressTotal );
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "RipProgressForm";
        StartPosition = FormStartPosition.CenterParent;
        ResumeLayout( false );
        PerformLayout();
    }
}
