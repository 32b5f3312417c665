namespace NorreVan.Forms
{
    partial class frmAnalyzerProgress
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAnalyzerProgress));
            this.pbLoad = new System.Windows.Forms.ProgressBar();
            this.btnAbort = new System.Windows.Forms.Button();
            this.lblLogHdr = new System.Windows.Forms.Label();
            this.lblLogValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pbLoad
            // 
            this.pbLoad.Location = new System.Drawing.Point(12, 32);
            this.pbLoad.Maximum = 100000;
            this.pbLoad.Name = "pbLoad";
            this.pbLoad.Size = new System.Drawing.Size(360, 23);
            this.pbLoad.TabIndex = 1;
            // 
            // btnAbort
            // 
            this.btnAbort.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbort.Location = new System.Drawing.Point(297, 61);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.TabIndex = 2;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // lblLogHdr
            // 
            this.lblLogHdr.AutoSize = true;
            this.lblLogHdr.Location = new System.Drawing.Point(12, 16);
            this.lblLogHdr.Name = "lblLogHdr";
            this.lblLogHdr.Size = new System.Drawing.Size(65, 13);
            this.lblLogHdr.TabIndex = 4;
            this.lblLogHdr.Text = "Current Log:";
            // 
            // lblLogValue
            // 
            this.lblLogValue.AutoSize = true;
            this.lblLogValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogValue.Location = new System.Drawing.Point(83, 16);
            this.lblLogValue.Name = "lblLogValue";
            this.lblLogValue.Size = new System.Drawing.Size(54, 13);
            this.lblLogValue.TabIndex = 6;
            this.lblLogValue.Text = "Loading...";
            // 
            // frmAnalyzerProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAbort;
            this.ClientSize = new System.Drawing.Size(384, 100);
            this.Controls.Add(this.lblLogValue);
            this.Controls.Add(this.lblLogHdr);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.pbLoad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAnalyzerProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Analyzing Data";
            this.Shown += new System.EventHandler(this.frmAnalyzerProgress_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ProgressBar pbLoad;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Label lblLogHdr;
        private System.Windows.Forms.Label lblLogValue;
    }
}
