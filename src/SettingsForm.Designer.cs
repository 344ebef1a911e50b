#pragma warning disable 1591

partial class SettingsForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.RadioButton radioBtnWAV;
    private System.Windows.Forms.RadioButton radioBtnSUB;
    private System.Windows.Forms.RadioButton radioBtnFRAMES;
    private System.Windows.Forms.RadioButton radioBtnMP4;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Button bTtnFileNameFilePath;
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
        radioBtnWAV = new System.Windows.Forms.RadioButton();
        radioBtnSUB = new System.Windows.Forms.RadioButton();
        radioBtnFRAMES = new System.Windows.Forms.RadioButton();
        radioBtnMP4 = new System.Windows.Forms.RadioButton();
        label7 = new System.Windows.Forms.Label();
        bTtnFileNameFilePath = new System.Windows.Forms.Button();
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
        groupBox3.Controls.Add( radioBtnWAV );
        groupBox3.Controls.Add( radioBtnSUB );
        groupBox3.Controls.Add( radioBtnFRAMES );
        groupBox3.Controls.Add( radioBtnMP4 );
        groupBox3.Controls.Add( label7 );
        groupBox3.Controls.Add( bTtnFileNameFilePath );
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
        // radioBtnWAV
        //
        radioBtnWAV.AutoSize = true;
        radioBtnWAV.BackColor = System.Drawing.Color.Transparent;
        radioBtnWAV.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        radioBtnWAV.Location = new System.Drawing.Point( 10, 174 );
        radioBtnWAV.Name = StringTable.Get( -1947829128 );
        radioBtnWAV.Size = new System.Drawing.Size( 47, 17 );
        radioBtnWAV.TabIndex = 13;
        radioBtnWAV.Text = StringTable.Get( -1947834181 );
        radioBtnWAV.UseVisualStyleBackColor = false;
        radioBtnWAV.CheckedChanged += new System.EventHandler( OnRadioWav );
        //
        // radioBtnSUB
        //
        radioBtnSUB.AutoSize = true;
        radioBtnSUB.BackColor = System.Drawing.Color.Transparent;
        radioBtnSUB.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        radioBtnSUB.Location = new System.Drawing.Point( 10, 151 );
        radioBtnSUB.Name = StringTable.Get( -1947829137 );
        radioBtnSUB.Size = new System.Drawing.Size( 52, 17 );
        radioBtnSUB.TabIndex = 12;
        radioBtnSUB.Text = StringTable.Get( -1947829118 );
        radioBtnSUB.UseVisualStyleBackColor = false;
        radioBtnSUB.CheckedChanged += new System.EventHandler( OnRadioSub );
        //
        // radioBtnFRAMES
        //
        radioBtnFRAMES.AutoSize = true;
        radioBtnFRAMES.BackColor = System.Drawing.Color.Transparent;
        radioBtnFRAMES.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        radioBtnFRAMES.Location = new System.Drawing.Point( 10, 128 );
        radioBtnFRAMES.Name = StringTable.Get( -1947829108 );
        radioBtnFRAMES.Size = new System.Drawing.Size( 50, 17 );
        radioBtnFRAMES.TabIndex = 11;
        radioBtnFRAMES.Text = StringTable.Get( -1947829085 );
        radioBtnFRAMES.UseVisualStyleBackColor = false;
        radioBtnFRAMES.CheckedChanged += new System.EventHandler( OnRadioTif );
        //
        // radioBtnMP4
        //
        radioBtnMP4.AutoSize = true;
        radioBtnMP4.BackColor = System.Drawing.Color.Transparent;
        radioBtnMP4.Checked = true;
        radioBtnMP4.ForeColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
        radioBtnMP4.Location = new System.Drawing.Point( 10, 105 );
        radioBtnMP4.Name = StringTable.Get( -1947829075 );
        radioBtnMP4.Size = new System.Drawing.Size( 46, 17 );
        radioBtnMP4.TabIndex = 4;
        radioBtnMP4.TabStop = true;
        radioBtnMP4.Text = StringTable.Get( -1947829056 );
        radioBtnMP4.UseVisualStyleBackColor = false;
        radioBtnMP4.CheckedChanged += new System.EventHandler( OnMP4 );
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
        // bTtnFileNameFilePath
        //
        bTtnFileNameFilePath.BackColor = System.Drawing.SystemColors.ButtonFace;
        bTtnFileNameFilePath.ForeColor = System.Drawing.Color.Black;
        bTtnFileNameFilePath.Location = new System.Drawing.Point( 10, 240 );
        bTtnFileNameFilePath.Name = StringTable.Get( -1947829968 );
        bTtnFileNameFilePath.Size = new System.Drawing.Size( 81, 24 );
        bTtnFileNameFilePath.TabIndex = 10;
        bTtnFileNameFilePath.Text = "Browse";
        bTtnFileNameFilePath.UseVisualStyleBackColor = false;
        bTtnFileNameFilePath.Click += new System.EventHandler( BrowseOutput_Click );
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
