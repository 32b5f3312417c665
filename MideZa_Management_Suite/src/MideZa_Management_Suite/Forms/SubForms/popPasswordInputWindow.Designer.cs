namespace MideZa_Management_Suite.Forms.SubForms
{
    partial class popPasswordInputWindow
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
            this.mtbPassword = new System.Windows.Forms.MaskedTextBox();
            this.mtbRetype = new System.Windows.Forms.MaskedTextBox();
            this.btnSave = new Login.ControlLibrary.Controls.FlatButton();
            this.cbCommandLine = new System.Windows.Forms.CheckBox();
            this.lblAnotation = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblRetype = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mtbPassword
            // 
            this.mtbPassword.Location = new System.Drawing.Point(107, 76);
            this.mtbPassword.Name = "mtbPassword";
            this.mtbPassword.Size = new System.Drawing.Size(187, 20);
            this.mtbPassword.TabIndex = 0;
            this.mtbPassword.UseSystemPasswordChar = true;
            this.mtbPassword.TextChanged += new System.EventHandler(this.mtbPassword_TextChanged);
            // 
            // mtbRetype
            // 
            this.mtbRetype.Location = new System.Drawing.Point(107, 102);
            this.mtbRetype.Name = "mtbRetype";
            this.mtbRetype.Size = new System.Drawing.Size(187, 20);
            this.mtbRetype.TabIndex = 1;
            this.mtbRetype.UseSystemPasswordChar = true;
            this.mtbRetype.TextChanged += new System.EventHandler(this.mtbPassword_TextChanged);
            this.mtbRetype.Leave += new System.EventHandler(this.maskedTextBox2_Leave);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(219, 171);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.button1_Click);
            // 
            // cbCommandLine
            // 
            this.cbCommandLine.AutoSize = true;
            this.cbCommandLine.Location = new System.Drawing.Point(15, 130);
            this.cbCommandLine.Name = "cbCommandLine";
            this.cbCommandLine.Size = new System.Drawing.Size(255, 30);
            this.cbCommandLine.TabIndex = 3;
            this.cbCommandLine.Text = "Allow usage of the unencrypted password in the \r\nCustom Command Line";
            this.cbCommandLine.UseVisualStyleBackColor = true;
            this.cbCommandLine.Visible = false;
            this.cbCommandLine.CheckedChanged += new System.EventHandler(this.cbCommandLine_CheckedChanged);
            // 
            // lblAnotation
            // 
            this.lblAnotation.AutoSize = true;
            this.lblAnotation.Location = new System.Drawing.Point(12, 9);
            this.lblAnotation.Name = "lblAnotation";
            this.lblAnotation.Size = new System.Drawing.Size(261, 52);
            this.lblAnotation.TabIndex = 4;
            this.lblAnotation.Text = "VSI stores the passwords encrypted. To configure a \r\nnew password please specify " +
    "it below. Make sure the \r\npassword complies with the password complexity\r\nrules o" +
    "f your organisation.";
            this.lblAnotation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 79);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Password:";
            // 
            // lblRetype
            // 
            this.lblRetype.AutoSize = true;
            this.lblRetype.Location = new System.Drawing.Point(12, 105);
            this.lblRetype.Name = "lblRetype";
            this.lblRetype.Size = new System.Drawing.Size(92, 13);
            this.lblRetype.TabIndex = 6;
            this.lblRetype.Text = "Retype password:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(81, 176);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Passwords do not match!";
            this.label1.Visible = false;
            // 
            // popPasswordInputWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(310, 206);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblRetype);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblAnotation);
            this.Controls.Add(this.cbCommandLine);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.mtbRetype);
            this.Controls.Add(this.mtbPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "popPasswordInputWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Password Encryption";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MaskedTextBox mtbPassword;
        private System.Windows.Forms.MaskedTextBox mtbRetype;
        private ControlLibrary.Controls.FlatButton btnSave;
        private System.Windows.Forms.CheckBox cbCommandLine;
        private System.Windows.Forms.Label lblAnotation;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblRetype;
        private System.Windows.Forms.Label label1;

    }
}
