namespace MideZa_Management_Suite.Forms.Wizards.CLWizard
{
    partial class frmCLWStep1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCommandLineWizardSet1Text = new System.Windows.Forms.Label();
            this.lblCommandLineWizardSet1Header = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCommandLineWizardSet1Text
            // 
            this.lblCommandLineWizardSet1Text.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCommandLineWizardSet1Text.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblCommandLineWizardSet1Text.Location = new System.Drawing.Point(11, 31);
            this.lblCommandLineWizardSet1Text.Name = "lblCommandLineWizardSet1Text";
            this.lblCommandLineWizardSet1Text.Size = new System.Drawing.Size(489, 314);
            this.lblCommandLineWizardSet1Text.TabIndex = 3;
            this.lblCommandLineWizardSet1Text.Text = "lblCommandLineWizardSet1Text";
            // 
            // lblCommandLineWizardSet1Header
            // 
            this.lblCommandLineWizardSet1Header.AutoSize = true;
            this.lblCommandLineWizardSet1Header.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCommandLineWizardSet1Header.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblCommandLineWizardSet1Header.Location = new System.Drawing.Point(11, 8);
            this.lblCommandLineWizardSet1Header.Name = "lblCommandLineWizardSet1Header";
            this.lblCommandLineWizardSet1Header.Size = new System.Drawing.Size(191, 13);
            this.lblCommandLineWizardSet1Header.TabIndex = 2;
            this.lblCommandLineWizardSet1Header.Text = "lblCommandLineWizardSet1Header";
            // 
            // frmCLWStep1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(511, 353);
            this.ControlBox = false;
            this.Controls.Add(this.lblCommandLineWizardSet1Text);
            this.Controls.Add(this.lblCommandLineWizardSet1Header);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCLWStep1";
            this.Shown += new System.EventHandler(this.frmCLWStep1_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCommandLineWizardSet1Text;
        private System.Windows.Forms.Label lblCommandLineWizardSet1Header;

    }
}
