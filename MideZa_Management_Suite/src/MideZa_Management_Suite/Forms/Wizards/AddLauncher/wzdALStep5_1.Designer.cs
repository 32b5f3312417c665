namespace MideZa_Management_Suite.Forms.Wizards.AddLauncher
{
    partial class wzdALStep5_1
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
            this.fgvReview = new Login.ControlLibrary.Controls.FormattedGridView();
            this.clNameReview = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clCapasityReview = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clEnabledReview = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.fgvReview)).BeginInit();
            this.SuspendLayout();
            // 
            // fgvReview
            // 
            this.fgvReview.AllowUserToAddRows = false;
            this.fgvReview.AllowUserToDeleteRows = false;
            this.fgvReview.AllowUserToResizeColumns = false;
            this.fgvReview.AllowUserToResizeRows = false;
            this.fgvReview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.fgvReview.BackgroundColor = System.Drawing.Color.White;
            this.fgvReview.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fgvReview.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.fgvReview.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.fgvReview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.fgvReview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNameReview,
            this.clCapasityReview,
            this.clEnabledReview});
            this.fgvReview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fgvReview.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.fgvReview.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.fgvReview.HeadersVisible = false;
            this.fgvReview.Location = new System.Drawing.Point(0, 0);
            this.fgvReview.Name = "fgvReview";
            this.fgvReview.ReadOnly = true;
            this.fgvReview.RowHeadersVisible = false;
            this.fgvReview.RowTemplate.Height = 28;
            this.fgvReview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.fgvReview.Size = new System.Drawing.Size(513, 355);
            this.fgvReview.TabIndex = 0;
            // 
            // clNameReview
            // 
            this.clNameReview.HeaderText = "clNameReview";
            this.clNameReview.Name = "clNameReview";
            this.clNameReview.ReadOnly = true;
            // 
            // clCapasityReview
            // 
            this.clCapasityReview.HeaderText = "clCapasityReview";
            this.clCapasityReview.Name = "clCapasityReview";
            this.clCapasityReview.ReadOnly = true;
            // 
            // clEnabledReview
            // 
            this.clEnabledReview.HeaderText = "clEnabledReview";
            this.clEnabledReview.Name = "clEnabledReview";
            this.clEnabledReview.ReadOnly = true;
            this.clEnabledReview.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clEnabledReview.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // wzdALStep5_1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(513, 355);
            this.Controls.Add(this.fgvReview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdALStep5_1";
            this.Text = "wzdALStep5_1";
            this.Shown += new System.EventHandler(this.wzdALStep5_1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.fgvReview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Login.ControlLibrary.Controls.FormattedGridView fgvReview;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNameReview;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCapasityReview;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clEnabledReview;
    }
}
