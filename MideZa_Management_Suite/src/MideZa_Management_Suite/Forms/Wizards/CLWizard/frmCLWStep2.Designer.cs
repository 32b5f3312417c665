namespace MideZa_Management_Suite.Forms.Wizards.CLWizard
{
    partial class frmCLWStep2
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
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.lblCLWizardConectionType = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblCLWizardCTDescription = new Login.ControlLibrary.Controls.FormattedLabel();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(197, 22);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(304, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // lblCLWizardConectionType
            // 
            this.lblCLWizardConectionType.AutoSize = true;
            this.lblCLWizardConectionType.Location = new System.Drawing.Point(12, 25);
            this.lblCLWizardConectionType.Name = "lblCLWizardConectionType";
            this.lblCLWizardConectionType.Size = new System.Drawing.Size(135, 13);
            this.lblCLWizardConectionType.TabIndex = 1;
            this.lblCLWizardConectionType.Text = "lblCLWizardConectionType";
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.lblCLWizardConectionType, this);
            // 
            // lblCLWizardCTDescription
            // 
            this.lblCLWizardCTDescription.Location = new System.Drawing.Point(194, 63);
            this.lblCLWizardCTDescription.Name = "lblCLWizardCTDescription";
            this.lblCLWizardCTDescription.Size = new System.Drawing.Size(307, 283);
            this.lblCLWizardCTDescription.TabIndex = 2;
            this.lblCLWizardCTDescription.Text = "lblCLWizardCTDescription";
            Login.Libraries.VSIRoamingData.DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.lblCLWizardCTDescription, this);
            // 
            // frmCLWStep2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(513, 355);
            this.ControlBox = false;
            this.Controls.Add(this.lblCLWizardCTDescription);
            this.Controls.Add(this.lblCLWizardConectionType);
            this.Controls.Add(this.comboBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmCLWStep2";
            this.Shown += new System.EventHandler(this.frmCLWStep2_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox comboBox1;
        private Login.ControlLibrary.Controls.FormattedLabel lblCLWizardConectionType;
        private Login.ControlLibrary.Controls.FormattedLabel lblCLWizardCTDescription;
    }
}
