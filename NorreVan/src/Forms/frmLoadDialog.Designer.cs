namespace NorreVan.Forms
{
	partial class frmLoadDialog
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoadDialog));
			this.lblShare = new System.Windows.Forms.Label();
			this.txtShare = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.dgLogs = new System.Windows.Forms.DataGridView();
			this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
			this.colCB = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colLog = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LogVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnReload = new System.Windows.Forms.Button();
			this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.cbShowatStartup = new System.Windows.Forms.CheckBox();
			this.cbLoadRecursive = new System.Windows.Forms.CheckBox();
			this.btnCompare = new System.Windows.Forms.Button();
			this.btnCreateAvarage = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgLogs)).BeginInit();
			this.SuspendLayout();
			// 
			// lblShare
			// 
			this.lblShare.AutoSize = true;
			this.lblShare.Location = new System.Drawing.Point(13, 13);
			this.lblShare.Name = "lblShare";
			this.lblShare.Size = new System.Drawing.Size(53, 13);
			this.lblShare.TabIndex = 0;
			this.lblShare.Text = "VSIshare:";
			// 
			// txtShare
			// 
			this.txtShare.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtShare.Location = new System.Drawing.Point(77, 10);
			this.txtShare.Name = "txtShare";
			this.txtShare.Size = new System.Drawing.Size(508, 20);
			this.txtShare.TabIndex = 1;
			this.txtShare.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShare_KeyUp);
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowse.Location = new System.Drawing.Point(591, 8);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "&Browse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// dgLogs
			// 
			this.dgLogs.AllowUserToAddRows = false;
			this.dgLogs.AllowUserToDeleteRows = false;
			this.dgLogs.AllowUserToResizeColumns = false;
			this.dgLogs.AllowUserToResizeRows = false;
			this.dgLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgLogs.BackgroundColor = System.Drawing.Color.White;
			this.dgLogs.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
			this.dgLogs.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dgLogs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgLogs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colIcon,
			this.colCB,
			this.colLog,
			this.colDateTime,
			this.LogVersion});
			this.dgLogs.Location = new System.Drawing.Point(12, 59);
			this.dgLogs.Name = "dgLogs";
			this.dgLogs.RowHeadersVisible = false;
			this.dgLogs.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgLogs.RowTemplate.Height = 28;
			this.dgLogs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgLogs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgLogs.ShowCellErrors = false;
			this.dgLogs.ShowCellToolTips = false;
			this.dgLogs.ShowEditingIcon = false;
			this.dgLogs.ShowRowErrors = false;
			this.dgLogs.Size = new System.Drawing.Size(735, 261);
			this.dgLogs.TabIndex = 3;
			this.dgLogs.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgLogs_CellDoubleClick);
			this.dgLogs.SelectionChanged += new System.EventHandler(this.dgLogs_SelectionChanged);
			this.dgLogs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgLogs_KeyDown);
			this.dgLogs.MouseEnter += new System.EventHandler(this.dgLogs_MouseEnter);
			// 
			// colIcon
			// 
			this.colIcon.FillWeight = 16.66667F;
			this.colIcon.HeaderText = "";
			this.colIcon.Name = "colIcon";
			this.colIcon.ReadOnly = true;
			this.colIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colIcon.Width = 30;
			// 
			// colCB
			// 
			this.colCB.HeaderText = "";
			this.colCB.Name = "colCB";
			this.colCB.Width = 30;
			// 
			// colLog
			// 
			this.colLog.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colLog.FillWeight = 184.6538F;
			this.colLog.HeaderText = "Log Name";
			this.colLog.MinimumWidth = 90;
			this.colLog.Name = "colLog";
			this.colLog.ReadOnly = true;
			this.colLog.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// colDateTime
			// 
			dataGridViewCellStyle1.Format = "M/d/yyyy h:mm tt";
			dataGridViewCellStyle1.NullValue = null;
			this.colDateTime.DefaultCellStyle = dataGridViewCellStyle1;
			this.colDateTime.FillWeight = 41.35962F;
			this.colDateTime.HeaderText = "Date";
			this.colDateTime.MinimumWidth = 120;
			this.colDateTime.Name = "colDateTime";
			this.colDateTime.ReadOnly = true;
			this.colDateTime.Width = 120;
			// 
			// LogVersion
			// 
			this.LogVersion.FillWeight = 67.31991F;
			this.LogVersion.HeaderText = "Log Version";
			this.LogVersion.MinimumWidth = 90;
			this.LogVersion.Name = "LogVersion";
			this.LogVersion.ReadOnly = true;
			this.LogVersion.Width = 121;
			// 
			// btnOpen
			// 
			this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOpen.Enabled = false;
			this.btnOpen.Location = new System.Drawing.Point(591, 326);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(75, 23);
			this.btnOpen.TabIndex = 4;
			this.btnOpen.Text = "&Open";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(672, 326);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnReload
			// 
			this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnReload.Location = new System.Drawing.Point(672, 8);
			this.btnReload.Name = "btnReload";
			this.btnReload.Size = new System.Drawing.Size(75, 23);
			this.btnReload.TabIndex = 6;
			this.btnReload.Text = "&Reload";
			this.btnReload.UseVisualStyleBackColor = true;
			this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
			// 
			// dlgFolder
			// 
			this.dlgFolder.Description = "Please select the root folder which contains the log files. The MideZa Analyzer will search for valid log folders.";
			// 
			// cbShowatStartup
			// 
			this.cbShowatStartup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbShowatStartup.AutoSize = true;
			this.cbShowatStartup.Checked = true;
			this.cbShowatStartup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbShowatStartup.Location = new System.Drawing.Point(12, 330);
			this.cbShowatStartup.Name = "cbShowatStartup";
			this.cbShowatStartup.Size = new System.Drawing.Size(153, 17);
			this.cbShowatStartup.TabIndex = 7;
			this.cbShowatStartup.Text = "&Show this dialog on startup";
			this.cbShowatStartup.UseVisualStyleBackColor = true;
			this.cbShowatStartup.CheckedChanged += new System.EventHandler(this.cbShowatStartup_CheckedChanged);
			// 
			// cbLoadRecursive
			// 
			this.cbLoadRecursive.AutoSize = true;
			this.cbLoadRecursive.Location = new System.Drawing.Point(77, 36);
			this.cbLoadRecursive.Name = "cbLoadRecursive";
			this.cbLoadRecursive.Size = new System.Drawing.Size(112, 17);
			this.cbLoadRecursive.TabIndex = 8;
			this.cbLoadRecursive.Text = "&Recurse VSIshare";
			this.cbLoadRecursive.UseVisualStyleBackColor = true;
			this.cbLoadRecursive.CheckedChanged += new System.EventHandler(this.cbLoadRecursive_CheckedChanged);
			// 
			// btnCompare
			// 
			this.btnCompare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCompare.Location = new System.Drawing.Point(478, 326);
			this.btnCompare.Name = "btnCompare";
			this.btnCompare.Size = new System.Drawing.Size(107, 23);
			this.btnCompare.TabIndex = 9;
			this.btnCompare.Text = "Com&pare";
			this.btnCompare.UseVisualStyleBackColor = true;
			this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
			// 
			// btnCreateAvarage
			// 
			this.btnCreateAvarage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCreateAvarage.Location = new System.Drawing.Point(373, 326);
			this.btnCreateAvarage.Name = "btnCreateAvarage";
			this.btnCreateAvarage.Size = new System.Drawing.Size(99, 23);
			this.btnCreateAvarage.TabIndex = 10;
			this.btnCreateAvarage.Text = "Create &Avarage";
			this.btnCreateAvarage.UseVisualStyleBackColor = true;
			this.btnCreateAvarage.Click += new System.EventHandler(this.btnCreateAvarage_Click);
			// 
			// frmLoadDialog
			// 
			this.AcceptButton = this.btnOpen;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(759, 361);
			this.Controls.Add(this.btnCreateAvarage);
			this.Controls.Add(this.btnCompare);
			this.Controls.Add(this.cbLoadRecursive);
			this.Controls.Add(this.cbShowatStartup);
			this.Controls.Add(this.btnReload);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.dgLogs);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtShare);
			this.Controls.Add(this.lblShare);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLoadDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load MideZa Log";
			this.Load += new System.EventHandler(this.frmLoadDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgLogs)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblShare;
		private System.Windows.Forms.TextBox txtShare;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.DataGridView dgLogs;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnReload;
		private System.Windows.Forms.FolderBrowserDialog dlgFolder;
		private System.Windows.Forms.CheckBox cbShowatStartup;
		private System.Windows.Forms.CheckBox cbLoadRecursive;
		private System.Windows.Forms.Button btnCompare;
		private System.Windows.Forms.Button btnCreateAvarage;
		private System.Windows.Forms.DataGridViewImageColumn colIcon;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colCB;
		private System.Windows.Forms.DataGridViewTextBoxColumn colLog;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDateTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn LogVersion;
	}
}
