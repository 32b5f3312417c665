namespace Login.Libraries.VSIRoamingData.Forms
{
  partial class frmSplashScreen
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplashScreen));
      this.lblTitle = new System.Windows.Forms.Label();
      this.lblLicensedToHdr = new System.Windows.Forms.Label();
      this.lblLicenseName = new System.Windows.Forms.Label();
      this.lblLicenseEmail = new System.Windows.Forms.Label();
      this.lblLicenseExpires = new System.Windows.Forms.Label();
      this.lblExpiresHeader = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // lblTitle
      // 
      this.lblTitle.AutoSize = true;
      this.lblTitle.BackColor = System.Drawing.Color.Transparent;
      this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTitle.Location = new System.Drawing.Point(35, 33);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(125, 13);
      this.lblTitle.TabIndex = 0;
      this.lblTitle.Text = "MideZa Analyzer 4";
      // 
      // lblLicensedToHdr
      // 
      this.lblLicensedToHdr.AutoSize = true;
      this.lblLicensedToHdr.BackColor = System.Drawing.Color.Transparent;
      this.lblLicensedToHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblLicensedToHdr.Location = new System.Drawing.Point(35, 57);
      this.lblLicensedToHdr.Name = "lblLicensedToHdr";
      this.lblLicensedToHdr.Size = new System.Drawing.Size(64, 13);
      this.lblLicensedToHdr.TabIndex = 1;
      this.lblLicensedToHdr.Text = "Licensed to:";
      // 
      // lblLicenseName
      // 
      this.lblLicenseName.AutoSize = true;
      this.lblLicenseName.BackColor = System.Drawing.Color.Transparent;
      this.lblLicenseName.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblLicenseName.Location = new System.Drawing.Point(106, 57);
      this.lblLicenseName.Name = "lblLicenseName";
      this.lblLicenseName.Size = new System.Drawing.Size(113, 13);
      this.lblLicenseName.TabIndex = 2;
      this.lblLicenseName.Text = "No license file selected";
      // 
      // lblLicenseEmail
      // 
      this.lblLicenseEmail.AutoSize = true;
      this.lblLicenseEmail.BackColor = System.Drawing.Color.Transparent;
      this.lblLicenseEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblLicenseEmail.Location = new System.Drawing.Point(106, 78);
      this.lblLicenseEmail.Name = "lblLicenseEmail";
      this.lblLicenseEmail.Size = new System.Drawing.Size(0, 13);
      this.lblLicenseEmail.TabIndex = 4;
      // 
      // lblLicenseExpires
      // 
      this.lblLicenseExpires.AutoSize = true;
      this.lblLicenseExpires.BackColor = System.Drawing.Color.Transparent;
      this.lblLicenseExpires.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblLicenseExpires.Location = new System.Drawing.Point(106, 99);
      this.lblLicenseExpires.Name = "lblLicenseExpires";
      this.lblLicenseExpires.Size = new System.Drawing.Size(0, 13);
      this.lblLicenseExpires.TabIndex = 5;
      // 
      // lblExpiresHeader
      // 
      this.lblExpiresHeader.AutoSize = true;
      this.lblExpiresHeader.BackColor = System.Drawing.Color.Transparent;
      this.lblExpiresHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblExpiresHeader.Location = new System.Drawing.Point(35, 99);
      this.lblExpiresHeader.Name = "lblExpiresHeader";
      this.lblExpiresHeader.Size = new System.Drawing.Size(44, 13);
      this.lblExpiresHeader.TabIndex = 6;
      this.lblExpiresHeader.Text = "Expires:";
      this.lblExpiresHeader.Visible = false;
      // 
      // frmSplashScreen
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.ClientSize = new System.Drawing.Size(450, 300);
      this.Controls.Add(this.lblExpiresHeader);
      this.Controls.Add(this.lblLicenseExpires);
      this.Controls.Add(this.lblLicenseEmail);
      this.Controls.Add(this.lblLicenseName);
      this.Controls.Add(this.lblLicensedToHdr);
      this.Controls.Add(this.lblTitle);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmSplashScreen";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "VSI Analyzer";
      this.Load += new System.EventHandler(this.frmSplashScreen_Load);
      this.Shown += new System.EventHandler(this.frmSplashScreen_Shown);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Label lblLicensedToHdr;
    private System.Windows.Forms.Label lblLicenseName;
    private System.Windows.Forms.Label lblLicenseEmail;
    private System.Windows.Forms.Label lblLicenseExpires;
    private System.Windows.Forms.Label lblExpiresHeader;
  }
}
