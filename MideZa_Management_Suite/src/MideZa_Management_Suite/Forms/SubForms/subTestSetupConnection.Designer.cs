namespace MideZa_Management_Suite.Forms.SubForms {
    partial class subTestSetupConnection {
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
            this.pnlNoLaunchers = new System.Windows.Forms.Panel();
            this.lblStartTestText = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblHdrCLBasedOn = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.btnStartWizard = new Login.ControlLibrary.Controls.FlatButton();
            this.lblCommandline = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblHdrCLConfig = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.tbCCL = new System.Windows.Forms.TextBox();
            this.cbEnableCSV = new System.Windows.Forms.CheckBox();
            this.lblCSVFile = new Login.ControlLibrary.Controls.FormattedLabel();
            this.tbCSVFile = new System.Windows.Forms.TextBox();
            this.btnBrowseCSVFile = new Login.ControlLibrary.Controls.FlatButton();
            this.lblHdrCLDetails = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.lblServer = new Login.ControlLibrary.Controls.FormattedLabel();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.tbDomain = new System.Windows.Forms.TextBox();
            this.btnPassword = new Login.ControlLibrary.Controls.FlatButton();
            this.lblUsername = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblPassword = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblDomain = new Login.ControlLibrary.Controls.FormattedLabel();
            this.mtbPassword = new System.Windows.Forms.TextBox();
            this.pnlNoLaunchers.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNoLaunchers
            // 
            this.pnlNoLaunchers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNoLaunchers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.pnlNoLaunchers.Controls.Add(this.lblStartTestText);
            this.pnlNoLaunchers.Controls.Add(this.lblHdrCLBasedOn);
            this.pnlNoLaunchers.Controls.Add(this.btnStartWizard);
            this.pnlNoLaunchers.Location = new System.Drawing.Point(12, 12);
            this.pnlNoLaunchers.Name = "pnlNoLaunchers";
            this.pnlNoLaunchers.Size = new System.Drawing.Size(792, 69);
            this.pnlNoLaunchers.TabIndex = 17;
            // 
            // lblStartTestText
            // 
            this.lblStartTestText.AutoSize = true;
            this.lblStartTestText.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblStartTestText.ForeColor = System.Drawing.Color.White;
            this.lblStartTestText.Location = new System.Drawing.Point(15, 42);
            this.lblStartTestText.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblStartTestText.Name = "lblStartTestText";
            this.lblStartTestText.Size = new System.Drawing.Size(35, 13);
            this.lblStartTestText.TabIndex = 0;
            this.lblStartTestText.Text = "None";
            // 
            // lblHdrCLBasedOn
            // 
            this.lblHdrCLBasedOn.AutoSize = true;
            this.lblHdrCLBasedOn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblHdrCLBasedOn.ForeColor = System.Drawing.Color.White;
            this.lblHdrCLBasedOn.Location = new System.Drawing.Point(15, 17);
            this.lblHdrCLBasedOn.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblHdrCLBasedOn.Name = "lblHdrCLBasedOn";
            this.lblHdrCLBasedOn.Size = new System.Drawing.Size(103, 15);
            this.lblHdrCLBasedOn.TabIndex = 1;
            this.lblHdrCLBasedOn.Text = "lblHdrCLBasedOn";
            // 
            // btnStartWizard
            // 
            this.btnStartWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartWizard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(186)))), ((int)(((byte)(212)))));
            this.btnStartWizard.Location = new System.Drawing.Point(671, 17);
            this.btnStartWizard.Name = "btnStartWizard";
            this.btnStartWizard.Size = new System.Drawing.Size(102, 38);
            this.btnStartWizard.TabIndex = 1;
            this.btnStartWizard.Text = "btnStartWizard";
            this.btnStartWizard.UseVisualStyleBackColor = false;
            this.btnStartWizard.Click += new System.EventHandler(this.startWizard_Click);
            // 
            // lblCommandline
            // 
            this.lblCommandline.AutoSize = true;
            this.lblCommandline.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblCommandline.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblCommandline.Location = new System.Drawing.Point(9, 129);
            this.lblCommandline.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblCommandline.Name = "lblCommandline";
            this.lblCommandline.Size = new System.Drawing.Size(91, 13);
            this.lblCommandline.TabIndex = 16;
            this.lblCommandline.Text = "lblCommandline";
            // 
            // lblHdrCLConfig
            // 
            this.lblHdrCLConfig.AutoSize = true;
            this.lblHdrCLConfig.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblHdrCLConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.lblHdrCLConfig.Location = new System.Drawing.Point(9, 104);
            this.lblHdrCLConfig.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblHdrCLConfig.Name = "lblHdrCLConfig";
            this.lblHdrCLConfig.Size = new System.Drawing.Size(90, 15);
            this.lblHdrCLConfig.TabIndex = 15;
            this.lblHdrCLConfig.Text = "lblHdrCLConfig";
            // 
            // tbCCL
            // 
            this.tbCCL.AcceptsReturn = true;
            this.tbCCL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCCL.Location = new System.Drawing.Point(141, 126);
            this.tbCCL.Multiline = true;
            this.tbCCL.Name = "tbCCL";
            this.tbCCL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbCCL.Size = new System.Drawing.Size(663, 70);
            this.tbCCL.TabIndex = 2;
            this.tbCCL.TextChanged += new System.EventHandler(this.tbCCL_TextChanged);
            this.tbCCL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCCL_KeyDown);
            // 
            // cbEnableCSV
            // 
            this.cbEnableCSV.AutoSize = true;
            this.cbEnableCSV.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEnableCSV.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.cbEnableCSV.Location = new System.Drawing.Point(141, 231);
            this.cbEnableCSV.Name = "cbEnableCSV";
            this.cbEnableCSV.Size = new System.Drawing.Size(93, 17);
            this.cbEnableCSV.TabIndex = 3;
            this.cbEnableCSV.Text = "cbEnableCSV";
            this.cbEnableCSV.UseVisualStyleBackColor = true;
            this.cbEnableCSV.CheckedChanged += new System.EventHandler(this.cbEnableCSV_CheckedChanged);
            // 
            // lblCSVFile
            // 
            this.lblCSVFile.AutoSize = true;
            this.lblCSVFile.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblCSVFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblCSVFile.Location = new System.Drawing.Point(9, 232);
            this.lblCSVFile.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblCSVFile.Name = "lblCSVFile";
            this.lblCSVFile.Size = new System.Drawing.Size(58, 13);
            this.lblCSVFile.TabIndex = 12;
            this.lblCSVFile.Text = "lblCSVFile";
            // 
            // tbCSVFile
            // 
            this.tbCSVFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCSVFile.Enabled = false;
            this.tbCSVFile.Location = new System.Drawing.Point(141, 254);
            this.tbCSVFile.Name = "tbCSVFile";
            this.tbCSVFile.Size = new System.Drawing.Size(582, 20);
            this.tbCSVFile.TabIndex = 4;
            this.tbCSVFile.TextChanged += new System.EventHandler(this.tbCSVFile_TextChanged);
            this.tbCSVFile.Leave += new System.EventHandler(this.tbCSVFile_Leave);
            // 
            // btnBrowseCSVFile
            // 
            this.btnBrowseCSVFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseCSVFile.Enabled = false;
            this.btnBrowseCSVFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnBrowseCSVFile.Location = new System.Drawing.Point(729, 252);
            this.btnBrowseCSVFile.Name = "btnBrowseCSVFile";
            this.btnBrowseCSVFile.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseCSVFile.TabIndex = 5;
            this.btnBrowseCSVFile.Text = "btnBrowseCSVFile";
            this.btnBrowseCSVFile.UseVisualStyleBackColor = true;
            this.btnBrowseCSVFile.Click += new System.EventHandler(this.btnBrowseCSVFile_Click);
            // 
            // lblHdrCLDetails
            // 
            this.lblHdrCLDetails.AutoSize = true;
            this.lblHdrCLDetails.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblHdrCLDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.lblHdrCLDetails.Location = new System.Drawing.Point(9, 297);
            this.lblHdrCLDetails.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblHdrCLDetails.Name = "lblHdrCLDetails";
            this.lblHdrCLDetails.Size = new System.Drawing.Size(92, 15);
            this.lblHdrCLDetails.TabIndex = 9;
            this.lblHdrCLDetails.Text = "lblHdrCLDetails";
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblServer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblServer.Location = new System.Drawing.Point(9, 327);
            this.lblServer.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(51, 13);
            this.lblServer.TabIndex = 8;
            this.lblServer.Text = "lblServer";
            // 
            // tbServer
            // 
            this.tbServer.Location = new System.Drawing.Point(141, 324);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(325, 20);
            this.tbServer.TabIndex = 6;
            this.tbServer.TextChanged += new System.EventHandler(this.tbServer_TextChanged);
            // 
            // tbUsername
            // 
            this.tbUsername.Location = new System.Drawing.Point(141, 360);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(325, 20);
            this.tbUsername.TabIndex = 7;
            this.tbUsername.TextChanged += new System.EventHandler(this.tbUsername_TextChanged);
            // 
            // tbDomain
            // 
            this.tbDomain.Location = new System.Drawing.Point(141, 432);
            this.tbDomain.Name = "tbDomain";
            this.tbDomain.Size = new System.Drawing.Size(325, 20);
            this.tbDomain.TabIndex = 10;
            this.tbDomain.TextChanged += new System.EventHandler(this.tbDomain_TextChanged);
            // 
            // btnPassword
            // 
            this.btnPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnPassword.Location = new System.Drawing.Point(391, 394);
            this.btnPassword.Name = "btnPassword";
            this.btnPassword.Size = new System.Drawing.Size(75, 23);
            this.btnPassword.TabIndex = 9;
            this.btnPassword.Text = "btnPassword";
            this.btnPassword.UseVisualStyleBackColor = true;
            this.btnPassword.Click += new System.EventHandler(this.btnPassword_Click);
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblUsername.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblUsername.Location = new System.Drawing.Point(9, 363);
            this.lblUsername.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(71, 13);
            this.lblUsername.TabIndex = 3;
            this.lblUsername.Text = "lblUsername";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblPassword.Location = new System.Drawing.Point(9, 399);
            this.lblPassword.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(69, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "lblPassword";
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblDomain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblDomain.Location = new System.Drawing.Point(9, 435);
            this.lblDomain.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(60, 13);
            this.lblDomain.TabIndex = 1;
            this.lblDomain.Text = "lblDomain";
            // 
            // mtbPassword
            // 
            this.mtbPassword.Enabled = false;
            this.mtbPassword.Location = new System.Drawing.Point(141, 396);
            this.mtbPassword.Name = "mtbPassword";
            this.mtbPassword.Size = new System.Drawing.Size(244, 20);
            this.mtbPassword.TabIndex = 8;
            this.mtbPassword.UseSystemPasswordChar = true;
            // 
            // subTestSetupConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(816, 619);
            this.Controls.Add(this.mtbPassword);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.btnPassword);
            this.Controls.Add(this.tbDomain);
            this.Controls.Add(this.tbUsername);
            this.Controls.Add(this.tbServer);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.lblHdrCLDetails);
            this.Controls.Add(this.btnBrowseCSVFile);
            this.Controls.Add(this.tbCSVFile);
            this.Controls.Add(this.lblCSVFile);
            this.Controls.Add(this.cbEnableCSV);
            this.Controls.Add(this.tbCCL);
            this.Controls.Add(this.lblHdrCLConfig);
            this.Controls.Add(this.lblCommandline);
            this.Controls.Add(this.pnlNoLaunchers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "subTestSetupConnection";
            this.Text = "subConfigLauncher";
            this.Load += new System.EventHandler(this.subTestSetupConnection_Load);
            this.Shown += new System.EventHandler(this.subTestSetupConnection_Shown);
            this.pnlNoLaunchers.ResumeLayout(false);
            this.pnlNoLaunchers.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlNoLaunchers;
        private Login.ControlLibrary.Controls.FormattedLabel lblStartTestText;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblHdrCLBasedOn;
        private Login.ControlLibrary.Controls.FlatButton btnStartWizard;
        private Login.ControlLibrary.Controls.FormattedLabel lblCommandline;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblHdrCLConfig;
        private System.Windows.Forms.TextBox tbCCL;
        private System.Windows.Forms.CheckBox cbEnableCSV;
        private Login.ControlLibrary.Controls.FormattedLabel lblCSVFile;
        private System.Windows.Forms.TextBox tbCSVFile;
        private Login.ControlLibrary.Controls.FlatButton btnBrowseCSVFile;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblHdrCLDetails;
        private Login.ControlLibrary.Controls.FormattedLabel lblServer;
        private System.Windows.Forms.TextBox tbServer;
        private System.Windows.Forms.TextBox tbUsername;
        private System.Windows.Forms.TextBox tbDomain;
        private Login.ControlLibrary.Controls.FlatButton btnPassword;
        private Login.ControlLibrary.Controls.FormattedLabel lblUsername;
        private Login.ControlLibrary.Controls.FormattedLabel lblPassword;
        private Login.ControlLibrary.Controls.FormattedLabel lblDomain;
        private System.Windows.Forms.TextBox mtbPassword;
    }
}
