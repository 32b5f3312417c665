namespace NorreVan.Forms
{
    partial class frmMergeExternalTo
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
            this.scSpliter = new System.Windows.Forms.SplitContainer();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.scSpliter.Panel2.SuspendLayout();
            this.scSpliter.SuspendLayout();
            this.SuspendLayout();
            // 
            // scSpliter
            // 
            this.scSpliter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scSpliter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scSpliter.IsSplitterFixed = true;
            this.scSpliter.Location = new System.Drawing.Point(0, 0);
            this.scSpliter.Name = "scSpliter";
            this.scSpliter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scSpliter.Panel1
            // 
            this.scSpliter.Panel1.AutoScroll = true;
            // 
            // scSpliter.Panel2
            // 
            this.scSpliter.Panel2.Controls.Add(this.btnOpen);
            this.scSpliter.Panel2.Controls.Add(this.btnCancel);
            this.scSpliter.Size = new System.Drawing.Size(364, 162);
            this.scSpliter.SplitterDistance = 122;
            this.scSpliter.TabIndex = 0;
            this.scSpliter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMergeExternalTo_KeyPress);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(3, 10);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = "Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(286, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmMergeExternalTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(364, 162);
            this.ControlBox = false;
            this.Controls.Add(this.scSpliter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmMergeExternalTo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add external data to Tab";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMergeExternalTo_KeyPress);
            this.scSpliter.Panel2.ResumeLayout(false);
            this.scSpliter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer scSpliter;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnCancel;
    }
}
