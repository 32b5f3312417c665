namespace Login.Libraries.VSIRoamingData.Forms
{
  partial class frmFirstUse
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.panel1 = new System.Windows.Forms.Panel();
      this.lblError = new System.Windows.Forms.Label();
      this.lblText = new System.Windows.Forms.Label();
      this.lblHdr = new System.Windows.Forms.Label();
      this.lblHdrVSIShare = new System.Windows.Forms.Label();
      this.txtVSIShare = new System.Windows.Forms.TextBox();
      this.cbLicenseLocation = new System.Windows.Forms.CheckBox();
      this.txtLicenseLocation = new System.Windows.Forms.TextBox();
      this.btnBrowseShare = new System.Windows.Forms.Button();
      this.btnBrowseLicense = new System.Windows.Forms.Button();
      this.lblHdrLicenseLocation = new System.Windows.Forms.Label();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnSave = new System.Windows.Forms.Button();
      this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
      this.dlgLicense = new System.Windows.Forms.OpenFileDialog();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.panel1.BackColor = System.Drawing.Color.White;
      this.panel1.Controls.Add(this.lblError);
      this.panel1.Controls.Add(this.lblText);
      this.panel1.Controls.Add(this.lblHdr);
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(494, 124);
      this.panel1.TabIndex = 0;
      // 
      // lblError
      // 
      this.lblError.Location = new System.Drawing.Point(11, 69);
      this.lblError.Name = "lblError";
      this.lblError.Size = new System.Drawing.Size(471, 46);
      this.lblError.TabIndex = 3;
      this.lblError.Visible = false;
      // 
      // lblText
      // 
      this.lblText.Location = new System.Drawing.Point(11, 26);
      this.lblText.Name = "lblText";
      this.lblText.Size = new System.Drawing.Size(471, 39);
      this.lblText.TabIndex = 1;
      this.lblText.Text = "This is the first time you launched the VSI Management Console. Please supply the information stated below and press \"Save\".";
      // 
      // lblHdr
      // 
      this.lblHdr.AutoSize = true;
      this.lblHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblHdr.Location = new System.Drawing.Point(12, 9);
      this.lblHdr.Name = "lblHdr";
      this.lblHdr.Size = new System.Drawing.Size(161, 13);
      this.lblHdr.TabIndex = 0;
      this.lblHdr.Text = "VSI Management Console first run";
      // 
      // lblHdrVSIShare
      // 
      this.lblHdrVSIShare.AutoSize = true;
      this.lblHdrVSIShare.Location = new System.Drawing.Point(14, 138);
      this.lblHdrVSIShare.Name = "lblHdrVSIShare";
      this.lblHdrVSIShare.Size = new System.Drawing.Size(53, 13);
      this.lblHdrVSIShare.TabIndex = 4;
      this.lblHdrVSIShare.Text = "VSIshare:";
      // 
      // txtVSIShare
      // 
      this.txtVSIShare.Location = new System.Drawing.Point(132, 135);
      this.txtVSIShare.Name = "txtVSIShare";
      this.txtVSIShare.Size = new System.Drawing.Size(269, 20);
      this.txtVSIShare.TabIndex = 5;
      this.txtVSIShare.TextChanged += new System.EventHandler(this.txtVSIShare_TextChanged);
      // 
      // cbLicenseLocation
      // 
      this.cbLicenseLocation.AutoSize = true;
      this.cbLicenseLocation.Checked = true;
      this.cbLicenseLocation.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbLicenseLocation.Location = new System.Drawing.Point(132, 161);
      this.cbLicenseLocation.Name = "cbLicenseLocation";
      this.cbLicenseLocation.Size = new System.Drawing.Size(207, 17);
      this.cbLicenseLocation.TabIndex = 7;
      this.cbLicenseLocation.Text = "MideZa license is stored in VSIshare";
      this.cbLicenseLocation.UseVisualStyleBackColor = true;
      this.cbLicenseLocation.CheckedChanged += new System.EventHandler(this.cbLicenseLocation_CheckedChanged);
      // 
      // txtLicenseLocation
      // 
      this.txtLicenseLocation.Enabled = false;
      this.txtLicenseLocation.Location = new System.Drawing.Point(132, 184);
      this.txtLicenseLocation.Name = "txtLicenseLocation";
      this.txtLicenseLocation.Size = new System.Drawing.Size(269, 20);
      this.txtLicenseLocation.TabIndex = 9;
      this.txtLicenseLocation.TextChanged += new System.EventHandler(this.txtVSIShare_TextChanged);
      // 
      // btnBrowseShare
      // 
      this.btnBrowseShare.Location = new System.Drawing.Point(407, 133);
      this.btnBrowseShare.Name = "btnBrowseShare";
      this.btnBrowseShare.Size = new System.Drawing.Size(75, 23);
      this.btnBrowseShare.TabIndex = 6;
      this.btnBrowseShare.Text = "&Browse";
      this.btnBrowseShare.UseVisualStyleBackColor = true;
      this.btnBrowseShare.Click += new System.EventHandler(this.btnBrowseShare_Click);
      // 
      // btnBrowseLicense
      // 
      this.btnBrowseLicense.Enabled = false;
      this.btnBrowseLicense.Location = new System.Drawing.Point(407, 182);
      this.btnBrowseLicense.Name = "btnBrowseLicense";
      this.btnBrowseLicense.Size = new System.Drawing.Size(75, 23);
      this.btnBrowseLicense.TabIndex = 10;
      this.btnBrowseLicense.Text = "&Browse";
      this.btnBrowseLicense.UseVisualStyleBackColor = true;
      this.btnBrowseLicense.Click += new System.EventHandler(this.btnBrowseLicense_Click);
      // 
      // lblHdrLicenseLocation
      // 
      this.lblHdrLicenseLocation.AutoSize = true;
      this.lblHdrLicenseLocation.Enabled = false;
      this.lblHdrLicenseLocation.Location = new System.Drawing.Point(14, 187);
      this.lblHdrLicenseLocation.Name = "lblHdrLicenseLocation";
      this.lblHdrLicenseLocation.Size = new System.Drawing.Size(63, 13);
      this.lblHdrLicenseLocation.TabIndex = 8;
      this.lblHdrLicenseLocation.Text = "License file:";
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(407, 243);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 11;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnSave
      // 
      this.btnSave.Enabled = false;
      this.btnSave.Location = new System.Drawing.Point(326, 243);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(75, 23);
      this.btnSave.TabIndex = 12;
      this.btnSave.Text = "&Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // dlgLicense
      // 
      this.dlgLicense.Filter = "VSI License File|*.lic";
      // 
      // frmFirstUse
      // 
      this.AcceptButton = this.btnSave;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(494, 273);
      this.Controls.Add(this.btnSave);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.lblHdrLicenseLocation);
      this.Controls.Add(this.btnBrowseLicense);
      this.Controls.Add(this.btnBrowseShare);
      this.Controls.Add(this.txtLicenseLocation);
      this.Controls.Add(this.cbLicenseLocation);
      this.Controls.Add(this.txtVSIShare);
      this.Controls.Add(this.lblHdrVSIShare);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmFirstUse";
      this.ShowIcon = false;
      this.Text = "VSI Management Console";
      this.Load += new System.EventHandler(this.frmFirstUse_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.Label lblHdr;
    private System.Windows.Forms.Label lblHdrVSIShare;
    private System.Windows.Forms.TextBox txtVSIShare;
    private System.Windows.Forms.CheckBox cbLicenseLocation;
    private System.Windows.Forms.TextBox txtLicenseLocation;
    private System.Windows.Forms.Button btnBrowseShare;
    private System.Windows.Forms.Button btnBrowseLicense;
    private System.Windows.Forms.Label lblHdrLicenseLocation;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.FolderBrowserDialog dlgFolder;
    private System.Windows.Forms.OpenFileDialog dlgLicense;
    public System.Windows.Forms.Label lblError;
  }
}
