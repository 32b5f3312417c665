namespace VSIFakeInstaller
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.ProgressBar prgInstallProgress;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblExplain;
        private System.Windows.Forms.Button btnFinish;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.btnNext = new System.Windows.Forms.Button();
            this.prgInstallProgress = new System.Windows.Forms.ProgressBar();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblExplain = new System.Windows.Forms.Label();
            this.btnFinish = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(370, 249);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "Next (3)";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // prgInstallProgress
            // 
            this.prgInstallProgress.Location = new System.Drawing.Point(54, 179);
            this.prgInstallProgress.Name = "prgInstallProgress";
            this.prgInstallProgress.Size = new System.Drawing.Size(391, 23);
            this.prgInstallProgress.TabIndex = 1;
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Location = new System.Drawing.Point(54, 61);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(169, 13);
            this.lblWelcome.TabIndex = 2;
            this.lblWelcome.Text = "This is the MideZa Fake installer.";
            // 
            // lblExplain
            // 
            this.lblExplain.AutoSize = true;
            this.lblExplain.Location = new System.Drawing.Point(54, 87);
            this.lblExplain.Name = "lblExplain";
            this.lblExplain.Size = new System.Drawing.Size(193, 13);
            this.lblExplain.TabIndex = 3;
            this.lblExplain.Text = "We simulate an install of an application.";
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(370, 249);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 4;
            this.btnFinish.Text = "Finish (3)";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Visible = false;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 284);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.lblExplain);
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.prgInstallProgress);
            this.Controls.Add(this.btnNext);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MideZa Fake Installer";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
