namespace MideZa_Management_Suite.Forms.Wizards.CLWizard
{
    partial class frmCLWStepFinish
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
            this.lblCommandLineWizard = new Login.ControlLibrary.Controls.FormattedLabel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblCommandLineWizard
            // 
            this.lblCommandLineWizard.AutoSize = true;
            this.lblCommandLineWizard.Location = new System.Drawing.Point(12, 86);
            this.lblCommandLineWizard.Name = "lblCommandLineWizard";
            this.lblCommandLineWizard.Size = new System.Drawing.Size(84, 13);
            this.lblCommandLineWizard.TabIndex = 0;
            this.lblCommandLineWizard.Text = "lblCommandLineWizard";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(15, 102);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(484, 20);
            this.textBox1.TabIndex = 1;
            // 
            // frmCLWStepFinish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(511, 353);
            this.ControlBox = false;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lblCommandLineWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCLWStepFinish";
            this.Shown += new System.EventHandler(this.frmCLWStepFinish_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Login.ControlLibrary.Controls.FormattedLabel lblCommandLineWizard;
        private System.Windows.Forms.TextBox textBox1;
    }
}
