namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
    partial class wzdSTStep0
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblHdr1;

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
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblHdr1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcome.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblWelcome.Location = new System.Drawing.Point(12, 32);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(489, 22);
            this.lblWelcome.TabIndex = 3;
            this.lblWelcome.Text = "This wizard allows you to easily start a test.";
            // 
            // lblHdr1
            // 
            this.lblHdr1.AutoSize = true;
            this.lblHdr1.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblHdr1.Location = new System.Drawing.Point(12, 9);
            this.lblHdr1.Name = "lblHdr1";
            this.lblHdr1.Size = new System.Drawing.Size(174, 13);
            this.lblHdr1.TabIndex = 2;
            this.lblHdr1.Text = "Welcome to the start test wizard";
            // 
            // wzdSTStep0
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(513, 355);
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.lblHdr1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdSTStep0";
            this.Text = "wzdSTStep0";
            this.Shown += new System.EventHandler(this.wzdTSStep1_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
