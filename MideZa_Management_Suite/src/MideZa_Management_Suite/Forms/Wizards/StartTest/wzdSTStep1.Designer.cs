namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
    partial class wzdSTStep1
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox cbAutoLogoff;
        private Login.ControlLibrary.Controls.FormattedLabel lblLogoffStart;
        private System.Windows.Forms.NumericUpDown nrAutlogoffTimeout;
        private Login.ControlLibrary.Controls.FormattedLabel lblSeconds;
        private System.Windows.Forms.CheckBox cbProfileCreate;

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
            this.cbAutoLogoff = new System.Windows.Forms.CheckBox();
            this.lblLogoffStart = new Login.ControlLibrary.Controls.FormattedLabel();
            this.nrAutlogoffTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblSeconds = new Login.ControlLibrary.Controls.FormattedLabel();
            this.cbProfileCreate = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nrAutlogoffTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // cbAutoLogoff
            // 
            this.cbAutoLogoff.AutoSize = true;
            this.cbAutoLogoff.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAutoLogoff.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cbAutoLogoff.Location = new System.Drawing.Point(12, 12);
            this.cbAutoLogoff.Name = "cbAutoLogoff";
            this.cbAutoLogoff.Size = new System.Drawing.Size(97, 17);
            this.cbAutoLogoff.TabIndex = 0;
            this.cbAutoLogoff.Text = "cbAutoLogoff";
            this.cbAutoLogoff.UseVisualStyleBackColor = true;
            this.cbAutoLogoff.CheckedChanged += new System.EventHandler(this.cbAutoLogoff_CheckedChanged);
            // 
            // lblLogoffStart
            // 
            this.lblLogoffStart.AutoSize = true;
            this.lblLogoffStart.Enabled = false;
            this.lblLogoffStart.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblLogoffStart.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblLogoffStart.Location = new System.Drawing.Point(28, 37);
            this.lblLogoffStart.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblLogoffStart.Name = "lblLogoffStart";
            this.lblLogoffStart.Size = new System.Drawing.Size(78, 13);
            this.lblLogoffStart.TabIndex = 1;
            this.lblLogoffStart.Text = "lblLogoffStart";
            // 
            // nrAutlogoffTimeout
            // 
            this.nrAutlogoffTimeout.Enabled = false;
            this.nrAutlogoffTimeout.Location = new System.Drawing.Point(197, 32);
            this.nrAutlogoffTimeout.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nrAutlogoffTimeout.Name = "nrAutlogoffTimeout";
            this.nrAutlogoffTimeout.Size = new System.Drawing.Size(50, 20);
            this.nrAutlogoffTimeout.TabIndex = 2;
            // 
            // lblSeconds
            // 
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Enabled = false;
            this.lblSeconds.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSeconds.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblSeconds.Location = new System.Drawing.Point(262, 34);
            this.lblSeconds.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(63, 13);
            this.lblSeconds.TabIndex = 3;
            this.lblSeconds.Text = "lblSeconds";
            // 
            // cbProfileCreate
            // 
            this.cbProfileCreate.AutoSize = true;
            this.cbProfileCreate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbProfileCreate.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cbProfileCreate.Location = new System.Drawing.Point(12, 81);
            this.cbProfileCreate.Name = "cbProfileCreate";
            this.cbProfileCreate.Size = new System.Drawing.Size(104, 17);
            this.cbProfileCreate.TabIndex = 4;
            this.cbProfileCreate.Text = "cbProfileCreate";
            this.cbProfileCreate.UseVisualStyleBackColor = true;
            this.cbProfileCreate.CheckedChanged += new System.EventHandler(this.cbProfileCreate_CheckedChanged);
            // 
            // wzdSTStep1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(489, 314);
            this.Controls.Add(this.cbProfileCreate);
            this.Controls.Add(this.lblSeconds);
            this.Controls.Add(this.nrAutlogoffTimeout);
            this.Controls.Add(this.lblLogoffStart);
            this.Controls.Add(this.cbAutoLogoff);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdSTStep1";
            this.Text = "wzdSTStep2";
            this.WizardStepLoaded += new Login.ControlLibrary.Controls.WizardForm.WizardStepLoadedHandler(this.wzdSTStep1_WizardStepLoaded);
            ((System.ComponentModel.ISupportInitialize)(this.nrAutlogoffTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
