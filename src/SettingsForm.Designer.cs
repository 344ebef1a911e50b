#pragma warning disable 1591

partial class SettingsForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.RadioButton radioBtnMP3;
    private System.Windows.Forms.RadioButton radioBtnWMA;
    private System.Windows.Forms.RadioButton radioBtnWAV;
    private System.Windows.Forms.RadioButton radioBtnContent;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Button btnDest;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label labelSelectedLocation;
    private System.Windows.Forms.ToolTip toolTip1;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if ( disposing && components != null )
            components.Dispose();

        base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SettingsForm ) );
        groupBox3 = new System.Windows.Forms.GroupBox();
        label15 = new System.Windows.Forms.Label();
        radioBtnMP3 = new System.Windows.Forms.RadioButton();
        radioBtnWMA = new System.Windows.Forms.RadioButton();
        radioBtnWAV = new System.Windows.Forms.RadioButton();
        radioBtnContent = new System.Windows.Forms.RadioButton();
        label7 = new System.Windows.Forms.Label();
        btnDest = new System.Windows.Forms.Button();
        labelSelectedLocation = new System.Windows.Forms.Label();
        label17 = new System.Windows.Forms.Label();
        toolTip1 = new System.Windows.Forms.ToolTip( components );
        groupBox3.SuspendLayout();
        SuspendLayout();
        //
        // groupBox3
        //
        groupBox3.BackColor = System.Drawing.Color.Transparent;
        groupBox3.Controls.Add( label15 );
        groupBox3.Controls.Add( radioBtnMP3 );
        groupBox3.Controls.Add( radioBtnWMA );
        groupBox3.Controls.Add( radioBtnWAV );
        groupBox3.Controls.Add( radioBtnContent );
        groupBox3.Controls.Add( label7 );
        groupBox3.Controls.Add( btnDest );
        groupBox3.Controls.Add( labelSelectedLocation );
        groupBox3.Controls.Add( label17 );
        groupBox3.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        groupBox3.Location = new System.Drawing.Point( 3, 3 );
        groupBox3.Name = StringTable.Get( -1947828491 );
        groupBox3.Size = new System.Drawing.Size( 327, 275 );
        groupBox3.TabIndex = 13;
        groupBox3.TabStop = false;
        groupBox3.Text = "Destination Directory";
        //
        // label15
        //
        label15.AutoSize = true;
        label15.BackColor = System.Drawing.Color.Transparent;
        label15.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        label15.Location = new System.Drawing.Point( 7, 16 );
        label15.Name = StringTable.Get( -1947828507 );
        label15.Size = new System.Drawing.Size( 262, 52 );
        label15.TabIndex = 14;
        label15.Text = resources.GetString( StringTable.Get( -1947829991 ) );
        //
        // radioBtnMP3
        //
        radioBtnMP3.AutoSize = true;
        radioBtnMP3.BackColor = System.Drawing.Color.Transparent;
        radioBtnMP3.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        radioBtnMP3.Location = new System.Drawing.Point( 10, 174 );
        radioBtnMP3.Name = StringTable.Get( -1947829128 );
        radioBtnMP3.Size = new System.Drawing.Size( 47, 17 );
        radioBtnMP3.TabIndex = 13;
        radioBtnMP3.Text = StringTable.Get( -1947834181 );
        radioBtnMP3.UseVisualStyleBackColor = false;
        radioBtnMP3.CheckedChanged += new System.EventHandler( OnRadioMp3 );
        //
        // radioBtnWMA
        //
        radioBtnWMA.AutoSize = true;
        radioBtnWMA.BackColor = System.Drawing.Color.Transparent;
        radioBtnWMA.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        radioBtnWMA.Location = new System.Drawing.Point( 10, 151 );
        radioBtnWMA.Name = StringTable.Get( -1947829137 );
        radioBtnWMA.Size = new System.Drawing.Size( 52, 17 );
        radioBtnWMA.TabIndex = 12;
        radioBtnWMA.Text = StringTable.Get( -1947829118 );
        radioBtnWMA.UseVisualStyleBackColor = false;
        radioBtnWMA.CheckedChanged += new System.EventHandler( OnRadioWma );
        //
        // radioBtnWAV
        //
        radioBtnWAV.AutoSize = true;
        radioBtnWAV.BackColor = System.Drawing.Color.Transparent;
        radioBtnWAV.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        radioBtnWAV.Location = new System.Drawing.Point( 10, 128 );
        radioBtnWAV.Name = StringTable.Get( -1947829108 );
        radioBtnWAV.Size = new System.Drawing.Size( 50, 17 );
        radioBtnWAV.TabIndex = 11;
        radioBtnWAV.Text = StringTable.Get( -1947829085 );
        radioBtnWAV.UseVisualStyleBackColor = false;
        radioBtnWAV.CheckedChanged += new System.EventHandler( OnRadioWav );
        //
        // radioBtnContent
        //
        radioBtnContent.AutoSize = true;
        radioBtnContent.BackColor = System.Drawing.Color.Transparent;
        radioBtnContent.Checked = true;
        radioBtnContent.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        radioBtnContent.Location = new System.Drawing.Point( 10, 105 );
        radioBtnContent.Name = StringTable.Get( -1947829075 );
        radioBtnContent.Size = new System.Drawing.Size( 46, 17 );
        radioBtnContent.TabIndex = 4;
        radioBtnContent.TabStop = true;
        radioBtnContent.Text = StringTable.Get( -1947829056 );
        radioBtnContent.UseVisualStyleBackColor = false;
        radioBtnContent.CheckedChanged += new System.EventHandler( OnRadioContent );
        //
        // label7
        //
        label7.AutoSize = true;
        label7.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        label7.Location = new System.Drawing.Point( 6, 89 );
        label7.Name = StringTable.Get( -1947829046 );
        label7.Size = new System.Drawing.Size( 64, 13 );
        label7.TabIndex = 4;
        label7.Text = "Convert audio to:";
        //
        // btnDest
        //
        btnDest.BackColor = System.Drawing.SystemColors.ButtonFace;
        btnDest.ForeColor = System.Drawing.Color.Black;
        btnDest.Location = new System.Drawing.Point( 10, 240 );
        btnDest.Name = StringTable.Get( -1947829968 );
        btnDest.Size = new System.Drawing.Size( 81, 24 );
        btnDest.TabIndex = 10;
        btnDest.Text = "Browse";
        btnDest.UseVisualStyleBackColor = false;
        btnDest.Click += new System.EventHandler( BrowseOutput_Click );
        //
        // labelSelectedLocation
        //
        labelSelectedLocation.AutoSize = true;
        labelSelectedLocation.BackColor = System.Drawing.Color.Transparent;
        labelSelectedLocation.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        labelSelectedLocation.Location = new System.Drawing.Point( 7, 224 );
        labelSelectedLocation.Name = StringTable.Get( -1947829979 );
        labelSelectedLocation.Size = new System.Drawing.Size( 112, 13 );
        labelSelectedLocation.TabIndex = 9;
        labelSelectedLocation.Text = StringTable.Get( -1947829925 );
        //
        // label17
        //
        label17.AutoSize = true;
        label17.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        label17.Location = new System.Drawing.Point( 7, 211 );
        label17.Name = StringTable.Get( -1947829900 );
        label17.Size = new System.Drawing.Size( 57, 13 );
        label17.TabIndex = 9;
        label17.Text = StringTable.Get( -1947829910 );
        //
        // SettingsForm
        //
        AutoScaleDimensions = new System.Drawing.SizeF( 96f, 96f );
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        BackColor = System.Drawing.Color.FromArgb( 35, 39, 43 );
        Controls.Add( groupBox3 );
        Name = StringTable.Get( -1947829860 );
        Size = new System.Drawing.Size( 337, 282 );
        groupBox3.ResumeLayout( false );
        groupBox3.PerformLayout();
        ResumeLayout( false );
    }
}

#pragma warning restore 1591
