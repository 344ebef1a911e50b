/*
 * Shows a small fixed dialog whose label counts seconds up from 0, driven by a one second timer
 * started in the constructor. Each tick writes the current count into a localized template and
 * then increments it, and GetNextInterval derives milliseconds from that count. Callers add or
 * remove handlers that the confirm button raises; cancel only closes.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;
using StudentLocalization;

/// <summary>
///     CountdownForm
/// </summary>
public sealed class CountdownForm : Form
{
    public delegate void ConfirmHandler();

    /// <summary>
    /// Tick count, starting at 0; it is shown before being incremented, so the first tick displays
    /// 0.
    /// </summary>
    private int secs;

    /// <summary>
    ///     Raised by the confirm button.
    /// </summary>
    private event ConfirmHandler OnConfirm;

    private System.ComponentModel.IContainer components;
    private Button btnConfirm;
    private Label labelSecondsLeft;
    private Button btnCancel;
    private Timer timer = new Timer();
    /// <summary>
    /// Template holding a [seconds] placeholder; it stays empty until ApplyLocalization runs, so
    /// earlier ticks blank the label.
    /// </summary>
    private string strSeconds = string.Empty;

    /// <summary>
    ///     Constructor; starts the one second timer.
    /// </summary>
    public CountdownForm()
    {
        InitializeComponent();

        timer.Interval = 1000;
        timer.Tick += new EventHandler( OnTick );
        timer.Start();
    }

    public void AddConfirmHandler( ConfirmHandler handler )
    {
        OnConfirm += handler;
    }

    public void RemoveConfirmHandler( ConfirmHandler handler )
    {
        OnConfirm -= handler;
    }

    /// <summary>
    ///     Updates the form's language.
    /// </summary>
    public void ApplyLocalization( Localization loc )
    {
        labelSecondsLeft.Text = loc.GetString( "labelConfirm1", "Seconds Left: 5" );
        btnConfirm.Text = loc.GetString( "btnCheck", "Check" );
        btnCancel.Text = loc.GetString( "btnCancel", "Cancel" );
        strSeconds = loc.GetString( "closeConnection", "Seconds: [seconds]" );
    }

    /// <summary>
    ///     <para>GetNextInterval.</para>
    /// </summary>
    /// <returns>a int.</returns>
    public int GetNextInterval()
    {
        // For example, after three ticks secs is 3, which gives 4000.
        return ( secs + 1 ) * 1000;
    }

    /// <summary>
    ///     OnTick.
    /// </summary>
    private void OnTick( object sender, EventArgs e )
    {
        labelSecondsLeft.Text = strSeconds.Replace( "[seconds]", secs.ToString() );
        ++secs;
    }

    /// <summary>
    ///     OnBtnConfirm - 'Confirm' button.
    /// </summary>
    private void OnBtnConfirm( object sender, EventArgs e )
    {
        // The event is null when no handler has been added.
        if ( OnConfirm != null )
            OnConfirm();
    }

    /// <summary>
    ///     OnBtnCancel.
    /// </summary>
    private void OnBtnCancel( object sender, EventArgs e )
    {
        // Cancel closes the dialog without raising the confirm handlers. The caller disposes it
        // after reading the recorded time.
        Close();
    }

    protected override void Dispose( bool disposing )
    {
        if ( disposing && components != null )
            components.Dispose();

        // The timer is a field rather than part of components, so it is disposed here on its own.
        if ( disposing )
            timer.Dispose();

        base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
        labelSecondsLeft = new Label();
        btnConfirm = new Button();
        btnCancel = new Button();
        SuspendLayout();
        //
        // labelSecondsLeft
        //
        labelSecondsLeft.AutoSize = true;
        labelSecondsLeft.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        labelSecondsLeft.Location = new System.Drawing.Point( 12, 9 );
        labelSecondsLeft.Name = StringTable.Get( -1947832528 );
        labelSecondsLeft.Size = new System.Drawing.Size( 65, 13 );
        labelSecondsLeft.TabIndex = 22;
        labelSecondsLeft.Text = "Seconds Left: 5";
        //
        // btnConfirm
        //
        btnConfirm.BackColor = System.Drawing.SystemColors.ButtonFace;
        btnConfirm.Location = new System.Drawing.Point( 113, 26 );
        btnConfirm.Name = StringTable.Get( -1947832538 );
        btnConfirm.Size = new System.Drawing.Size( 75, 23 );
        btnConfirm.TabIndex = 23;
        btnConfirm.Text = StringTable.Get( -1947832509 );
        btnConfirm.UseVisualStyleBackColor = false;
        btnConfirm.Visible = false;
        btnConfirm.Click += new EventHandler( OnBtnConfirm );
        //
        // btnCancel
        //
        btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
        btnCancel.Location = new System.Drawing.Point( 194, 26 );
        btnCancel.Name = StringTable.Get( -1947832498 );
        btnCancel.Size = new System.Drawing.Size( 75, 23 );
        btnCancel.TabIndex = 23;
        btnCancel.Text = StringTable.Get( -1947832471 );
        btnCancel.UseVisualStyleBackColor = false;
        btnCancel.Click += new EventHandler( OnBtnCancel );
        //
        // CountdownForm
        //
        AutoScaleDimensions = new System.Drawing.SizeF( 96f, 96f );
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = System.Drawing.Color.FromArgb( 35, 39, 43 );
        ClientSize = new System.Drawing.Size( 297, 54 );
        Controls.Add( btnCancel );
        Controls.Add( btnConfirm );
        Controls.Add( labelSecondsLeft );
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringTable.Get( -1947832427 );
        Text = StringTable.Get( -1947833277 );
        ResumeLayout( false );
        PerformLayout();
    }
}

#pragma warning restore 1591
