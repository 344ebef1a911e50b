sealed partial class RecorderForm
{
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        _cButtonPreV = new System.Windows.Forms.Button();
        _cButtonNextV = new System.Windows.Forms.Button();
        _cButtonOpenWindow = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // _cButtonCancel
        // 
        this._cButtonPreV.BackColor = System.Drawing.SystemColors.ButtonFace;
        this._cButtonPreV.ForeColor = System.Drawing.SystemColors.ControlText;
        this._cButtonPreV.Location = new System.Drawing.Point(256, 191);
        this._cButtonPreV.Name = "_cButtonCancel";
        this._cButtonPreV.Size = new System.Drawing.Size(79, 28);
        this._cButtonPreV.TabIndex = 11;
        this._cButtonPreV.Text = "Preview (P1)";
        this._cButtonPreV.UseVisualStyleBackColor = false;
        this._cButtonPreV.Click += new System.EventHandler(this.CancelEvent);
        //            
        // _cButtonWindow
        // 
        this._cButtonOpenWindow.BackColor = System.Drawing.SystemColors.ButtonFace;
        this._cButtonOpenWindow.ForeColor = System.Drawing.SystemColors.ControlText;
        this._cButtonOpenWindow.Location = new System.Drawing.Point(70, 191);
        this._cButtonOpenWindow.Name = "_cButtonWindow";
        this._cButtonOpenWindow.Size = new System.Drawing.Size(79, 28);
        this._cButtonOpenWindow.TabIndex = 14;
        this._cButtonOpenWindow.Text = "Select file(F1)";
        this._cButtonOpenWindow.UseVisualStyleBackColor = false;
        this._cButtonOpenWindow.Click += new System.EventHandler(this.OpenWindowEvent);
        // 
        // _cButtonSubmit
        // 
        this._cButtonNextV.BackColor = System.Drawing.SystemColors.ButtonFace;
        this._cButtonNextV.ForeColor = System.Drawing.SystemColors.ControlText;
        this._cButtonNextV.Location = new System.Drawing.Point(155, 191);
        this._cButtonNextV.Name = "_cButtonSubmit";
        this._cButtonNextV.Size = new System.Drawing.Size(79, 28);
        this._cButtonNextV.TabIndex = 13;
        this._cButtonNextV.Text = "Run(F2)";
        this._cButtonNextV.UseVisualStyleBackColor = false;
        this._cButtonNextV.Click += new System.EventHandler(this.SubmitEvent);
        // 
        // Application
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.Color.FromArgb(35, 39, 43);
        this.ClientSize = new System.Drawing.Size(349, 226);
        this.Controls.Add(this._cButtonOpenWindow);
        this.Controls.Add(this._cButtonNextV);
        this.Controls.Add(this._cButtonPreV);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Name = "Application";
        this.Text = "映像読込ツール";
        this.ResumeLayout(false);
    }
}
