namespace MideZa_Management_Suite.Forms.Wizards.AddLauncher
{
    partial class wzdALStep4_1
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
            this.fgvLauncherEdit = new Login.ControlLibrary.Controls.FormattedGridView();
            this.clLauncherName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clLauncherCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clLauncherEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.fgvLauncherEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // fgvLauncherEdit
            // 
            this.fgvLauncherEdit.AllowUserToAddRows = false;
            this.fgvLauncherEdit.AllowUserToDeleteRows = false;
            this.fgvLauncherEdit.AllowUserToResizeColumns = false;
            this.fgvLauncherEdit.AllowUserToResizeRows = false;
            this.fgvLauncherEdit.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.fgvLauncherEdit.BackgroundColor = System.Drawing.Color.White;
            this.fgvLauncherEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fgvLauncherEdit.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.fgvLauncherEdit.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.fgvLauncherEdit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.fgvLauncherEdit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clLauncherName,
            this.clLauncherCapacity,
            this.clLauncherEnabled});
            this.fgvLauncherEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fgvLauncherEdit.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.fgvLauncherEdit.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.fgvLauncherEdit.HeadersVisible = false;
            this.fgvLauncherEdit.Location = new System.Drawing.Point(0, 0);
            this.fgvLauncherEdit.Name = "fgvLauncherEdit";
            this.fgvLauncherEdit.RowHeadersVisible = false;
            this.fgvLauncherEdit.RowTemplate.Height = 28;
            this.fgvLauncherEdit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.fgvLauncherEdit.Size = new System.Drawing.Size(513, 355);
            this.fgvLauncherEdit.TabIndex = 0;
            // 
            // clLauncherName
            // 
            this.clLauncherName.HeaderText = "clLauncherName";
            this.clLauncherName.Name = "clLauncherName";
            // 
            // clLauncherCapacity
            // 
            this.clLauncherCapacity.HeaderText = "clLauncherCapacity";
            this.clLauncherCapacity.Name = "clLauncherCapacity";
            // 
            // clLauncherEnabled
            // 
            this.clLauncherEnabled.HeaderText = "clLauncherEnabled";
            this.clLauncherEnabled.Name = "clLauncherEnabled";
            this.clLauncherEnabled.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clLauncherEnabled.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // wzdALStep4_1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(513, 355);
            this.Controls.Add(this.fgvLauncherEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdALStep4_1";
            this.Text = "wzdALStep4_1";
            this.Shown += new System.EventHandler(this.wzdALStep4_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.fgvLauncherEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Login.ControlLibrary.Controls.FormattedGridView fgvLauncherEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn clLauncherName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clLauncherCapacity;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clLauncherEnabled;
    }
}
