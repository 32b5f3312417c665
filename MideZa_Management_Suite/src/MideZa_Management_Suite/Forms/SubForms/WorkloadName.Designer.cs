namespace MideZa_Management_Suite.Forms.SubForms
{
    partial class WorkloadName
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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnOkWorkloadName = new Login.ControlLibrary.Controls.FlatButton();
            this.btnNoWorkloadName = new Login.ControlLibrary.Controls.FlatButton();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(382, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // btnOkWorkloadName
            // 
            this.btnOkWorkloadName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnOkWorkloadName.Location = new System.Drawing.Point(176, 38);
            this.btnOkWorkloadName.Name = "btnOkWorkloadName";
            this.btnOkWorkloadName.Size = new System.Drawing.Size(106, 23);
            this.btnOkWorkloadName.TabIndex = 1;
            this.btnOkWorkloadName.Text = "btnOkWorkloadName";
            this.btnOkWorkloadName.UseVisualStyleBackColor = true;
            this.btnOkWorkloadName.Click += new System.EventHandler(this.btnOkWorkloadName_Click);
            // 
            // btnNoWorkloadName
            // 
            this.btnNoWorkloadName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnNoWorkloadName.Location = new System.Drawing.Point(288, 38);
            this.btnNoWorkloadName.Name = "btnNoWorkloadName";
            this.btnNoWorkloadName.Size = new System.Drawing.Size(106, 23);
            this.btnNoWorkloadName.TabIndex = 2;
            this.btnNoWorkloadName.Text = "btnNoWorkloadName";
            this.btnNoWorkloadName.UseVisualStyleBackColor = true;
            this.btnNoWorkloadName.Click += new System.EventHandler(this.btnNoWorkloadName_Click);
            // 
            // WorkloadName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(406, 77);
            this.Controls.Add(this.btnNoWorkloadName);
            this.Controls.Add(this.btnOkWorkloadName);
            this.Controls.Add(this.textBox1);
            this.Name = "WorkloadName";
            this.ShowIcon = false;
            this.Text = "frmWorkloadName";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox textBox1;
        private ControlLibrary.Controls.FlatButton btnOkWorkloadName;
        private ControlLibrary.Controls.FlatButton btnNoWorkloadName;
    }
}
