using System;
using System.Windows.Forms;

/// <summary>
///     Conversion progress. SetValue and Finish may be called from any thread, also before the
///     dialog is shown; Finish ends its ShowDialog.
/// </summary>
public sealed class ConvertProgressForm : Form
{
    private volatile int value;
    private volatile bool finished;
    private ProgressBar progressConvert;
    private Timer timer = new Timer();

    /// <summary>
    ///     Constructor
    /// </summary>
    /// <param name="min">the minimum</param>
    /// <param name="max">the maximum</param>
    public ConvertProgressForm( int min, int max )
    {
        InitializeComponent();
        progressConvert.Minimum = min;
        progressConvert.Maximum = max;
        value = min;

        // The shown dialog takes the values that the worker leaves here.
        timer.Interval = 100;
        timer.Tick += new EventHandler( OnTick );
    }

    public void SetValue( int value )
    {
        this.value = value;
    }

    /// <summary>
    ///     Ends the dialog once it is shown.
    /// </summary>
    public void Finish()
    {
        finished = true;
    }

    protected override void OnShown( EventArgs e )
    {
        base.OnShown( e );
        timer.Start();
    }

    private void OnTick( object sender, EventArgs e )
    {
        progressConvert.Value = Math.Max( progressConvert.Minimum, Math.Min( value, progressConvert.Maximum ) );
        if ( !finished )
            return;

        timer.Stop();
        Close();
    }

    protected override void Dispose( bool disposing )
    {
        if ( disposing )
            timer.Dispose();

        base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
        progressConvert = new ProgressBar();
        SuspendLayout();
        //
        // progressConvert
        //
        progressConvert.Location = new System.Drawing.Point( 12, 12 );
        progressConvert.Name = "progressConvert";
        progressConvert.Size = new System.Drawing.Size( 300, 20 );
        //
        // ConvertProgressForm
        //
        BackColor = System.Drawing.Color.FromArgb( 35, 39, 43 );
        ClientSize = new System.Drawing.Size( 324, 44 );
        Controls.Add( progressConvert );
        ControlBox = false;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Name = "ConvertProgressForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Converting";
        ResumeLayout( false );
    }
}
