namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
    partial class wzdSTStep2
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbDesciption;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label1;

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
            this.tbDesciption = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbDesciption
            // 
            this.tbDesciption.AcceptsReturn = true;
            this.tbDesciption.Location = new System.Drawing.Point(15, 65);
            this.tbDesciption.Multiline = true;
            this.tbDesciption.Name = "tbDesciption";
            this.tbDesciption.Size = new System.Drawing.Size(462, 237);
            this.tbDesciption.TabIndex = 7;
            this.tbDesciption.TextChanged += new System.EventHandler(this.tbDesciption_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label2.Location = new System.Drawing.Point(12, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(446, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Optionally you can add a description that will be saved together with the test results.";
            // 
            // tbName
            // 
            this.tbName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbName.Location = new System.Drawing.Point(15, 26);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(462, 20);
            this.tbName.TabIndex = 5;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(433, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "To start a test please enter a test name, its recommended to use a describing name.";
            // 
            // wzdSTStep2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(489, 314);
            this.Controls.Add(this.tbDesciption);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdSTStep2";
            this.Text = "wzdSTStep1";
            this.WizardStepLoaded += new Login.ControlLibrary.Controls.WizardForm.WizardStepLoadedHandler(this.wzdSTStep2_WizardStepLoaded);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
