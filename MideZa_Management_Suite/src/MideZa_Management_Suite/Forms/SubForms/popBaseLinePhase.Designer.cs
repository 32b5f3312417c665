namespace MideZa_Management_Suite.Forms.SubForms
{
    partial class popBaseLinePhase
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
            this.btnPopBaseLineOk = new Login.ControlLibrary.Controls.FlatButton();
            this.btnPopBaseLineCancel = new Login.ControlLibrary.Controls.FlatButton();
            this.lblBaseLineSessions = new Login.ControlLibrary.Controls.FormattedLabel();
            this.nudSessions = new System.Windows.Forms.NumericUpDown();
            this.lblBaseLineSamples = new Login.ControlLibrary.Controls.FormattedLabel();
            this.nudSamples = new System.Windows.Forms.NumericUpDown();
            this.lblBaseLineLoginInterval = new Login.ControlLibrary.Controls.FormattedLabel();
            this.nudInterval = new System.Windows.Forms.NumericUpDown();
            this.lblBaselineSampleInterval = new Login.ControlLibrary.Controls.FormattedLabel();
            this.nudSampleInterval = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudSessions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSamples)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSampleInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPopBaseLineOk
            // 
            this.btnPopBaseLineOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnPopBaseLineOk.Location = new System.Drawing.Point(226, 132);
            this.btnPopBaseLineOk.Name = "btnPopBaseLineOk";
            this.btnPopBaseLineOk.Size = new System.Drawing.Size(102, 28);
            this.btnPopBaseLineOk.TabIndex = 9;
            this.btnPopBaseLineOk.Text = "btnPopBaseLineOk";
            this.btnPopBaseLineOk.UseVisualStyleBackColor = true;
            this.btnPopBaseLineOk.Click += new System.EventHandler(this.btnPopBaseLineOk_Click);
            // 
            // btnPopBaseLineCancel
            // 
            this.btnPopBaseLineCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnPopBaseLineCancel.Location = new System.Drawing.Point(334, 132);
            this.btnPopBaseLineCancel.Name = "btnPopBaseLineCancel";
            this.btnPopBaseLineCancel.Size = new System.Drawing.Size(102, 28);
            this.btnPopBaseLineCancel.TabIndex = 10;
            this.btnPopBaseLineCancel.Text = "btnPopBaseLineCancel";
            this.btnPopBaseLineCancel.UseVisualStyleBackColor = true;
            this.btnPopBaseLineCancel.Click += new System.EventHandler(this.btnPopBaseLineCancel_Click);
            // 
            // lblBaseLineSessions
            // 
            this.lblBaseLineSessions.AutoSize = true;
            this.lblBaseLineSessions.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBaseLineSessions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblBaseLineSessions.Location = new System.Drawing.Point(12, 9);
            this.lblBaseLineSessions.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblBaseLineSessions.Name = "lblBaseLineSessions";
            this.lblBaseLineSessions.Size = new System.Drawing.Size(109, 13);
            this.lblBaseLineSessions.TabIndex = 1;
            this.lblBaseLineSessions.Text = "lblBaseLineSessions";
            // 
            // nudSessions
            // 
            this.nudSessions.Location = new System.Drawing.Point(316, 7);
            this.nudSessions.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSessions.Name = "nudSessions";
            this.nudSessions.Size = new System.Drawing.Size(120, 20);
            this.nudSessions.TabIndex = 2;
            this.nudSessions.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // lblBaseLineSamples
            // 
            this.lblBaseLineSamples.AutoSize = true;
            this.lblBaseLineSamples.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBaseLineSamples.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblBaseLineSamples.Location = new System.Drawing.Point(12, 35);
            this.lblBaseLineSamples.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblBaseLineSamples.Name = "lblBaseLineSamples";
            this.lblBaseLineSamples.Size = new System.Drawing.Size(107, 13);
            this.lblBaseLineSamples.TabIndex = 3;
            this.lblBaseLineSamples.Text = "lblBaseLineSamples";
            // 
            // nudSamples
            // 
            this.nudSamples.Location = new System.Drawing.Point(316, 33);
            this.nudSamples.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudSamples.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSamples.Name = "nudSamples";
            this.nudSamples.Size = new System.Drawing.Size(120, 20);
            this.nudSamples.TabIndex = 4;
            this.nudSamples.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // lblBaseLineLoginInterval
            // 
            this.lblBaseLineLoginInterval.AutoSize = true;
            this.lblBaseLineLoginInterval.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBaseLineLoginInterval.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblBaseLineLoginInterval.Location = new System.Drawing.Point(12, 61);
            this.lblBaseLineLoginInterval.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblBaseLineLoginInterval.Name = "lblBaseLineLoginInterval";
            this.lblBaseLineLoginInterval.Size = new System.Drawing.Size(132, 13);
            this.lblBaseLineLoginInterval.TabIndex = 5;
            this.lblBaseLineLoginInterval.Text = "lblBaseLineLoginInterval";
            // 
            // nudInterval
            // 
            this.nudInterval.Location = new System.Drawing.Point(316, 59);
            this.nudInterval.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.nudInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudInterval.Name = "nudInterval";
            this.nudInterval.Size = new System.Drawing.Size(120, 20);
            this.nudInterval.TabIndex = 6;
            this.nudInterval.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // lblBaselineSampleInterval
            // 
            this.lblBaselineSampleInterval.AutoSize = true;
            this.lblBaselineSampleInterval.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBaselineSampleInterval.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblBaselineSampleInterval.Location = new System.Drawing.Point(12, 87);
            this.lblBaselineSampleInterval.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblBaselineSampleInterval.Name = "lblBaselineSampleInterval";
            this.lblBaselineSampleInterval.Size = new System.Drawing.Size(138, 13);
            this.lblBaselineSampleInterval.TabIndex = 7;
            this.lblBaselineSampleInterval.Text = "lblBaselineSampleInterval";
            // 
            // nudSampleInterval
            // 
            this.nudSampleInterval.Location = new System.Drawing.Point(316, 85);
            this.nudSampleInterval.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.nudSampleInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSampleInterval.Name = "nudSampleInterval";
            this.nudSampleInterval.Size = new System.Drawing.Size(120, 20);
            this.nudSampleInterval.TabIndex = 8;
            this.nudSampleInterval.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // popBaseLinePhase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(448, 172);
            this.Controls.Add(this.nudSampleInterval);
            this.Controls.Add(this.lblBaselineSampleInterval);
            this.Controls.Add(this.nudInterval);
            this.Controls.Add(this.lblBaseLineLoginInterval);
            this.Controls.Add(this.nudSamples);
            this.Controls.Add(this.lblBaseLineSamples);
            this.Controls.Add(this.nudSessions);
            this.Controls.Add(this.lblBaseLineSessions);
            this.Controls.Add(this.btnPopBaseLineCancel);
            this.Controls.Add(this.btnPopBaseLineOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "popBaseLinePhase";
            this.ShowIcon = false;
            this.Text = "popBaseLinePhase";
            ((System.ComponentModel.ISupportInitialize)(this.nudSessions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSamples)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSampleInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ControlLibrary.Controls.FlatButton btnPopBaseLineOk;
        private ControlLibrary.Controls.FlatButton btnPopBaseLineCancel;
        private ControlLibrary.Controls.FormattedLabel lblBaseLineSessions;
        private System.Windows.Forms.NumericUpDown nudSessions;
        private ControlLibrary.Controls.FormattedLabel lblBaseLineSamples;
        private System.Windows.Forms.NumericUpDown nudSamples;
        private ControlLibrary.Controls.FormattedLabel lblBaseLineLoginInterval;
        private System.Windows.Forms.NumericUpDown nudInterval;
        private ControlLibrary.Controls.FormattedLabel lblBaselineSampleInterval;
        private System.Windows.Forms.NumericUpDown nudSampleInterval;
        public int baseLineSessions = 0;
        public int baseLineSamples = 0;
        public int baseLineInterval = 0;
        public int baselineSampleInterval = 0;
    }
}
