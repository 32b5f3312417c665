namespace MideZa_Management_Suite.Forms.SubForms
{
    partial class subDashboardActive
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
            this.components = new System.ComponentModel.Container();
            Login.ControlLibrary.Controls.StatusHeader statusHeader1 = new Login.ControlLibrary.Controls.StatusHeader();
            Login.ControlLibrary.Controls.StatusHeader statusHeader2 = new Login.ControlLibrary.Controls.StatusHeader();
            Login.ControlLibrary.Controls.StatusHeader statusHeader3 = new Login.ControlLibrary.Controls.StatusHeader();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblTestName = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.lblDBRunningTest = new Login.ControlLibrary.Controls.FormattedLabel();
            this.scList = new System.Windows.Forms.SplitContainer();
            this.dgLaunchers = new Login.ControlLibrary.Controls.FormattedGridView();
            this.colDBStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDBLauncher = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDBCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDBSessions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblDBHdrLaunchers = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.hLineBottom = new Login.ControlLibrary.Controls.HorizontalLine();
            this.hLineTop = new Login.ControlLibrary.Controls.HorizontalLine();
            this.lblDBValLauncherErrors = new System.Windows.Forms.LinkLabel();
            this.cMenuLauncher = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openlogfileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToLauncherRDPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDBLauncherErrorValue = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblValLauncherErrorsCount = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblDBLauncherErrors = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblDBValSessionErrors = new System.Windows.Forms.LinkLabel();
            this.cMenuSession = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openLogfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFolderToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openscreenshotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDBSessionErrorValue = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblValSessionErrorsCount = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblDBSessionErrors = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblDBHdrErrors = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.lblDBNoTest = new System.Windows.Forms.Label();
            this.lblDBNoTestLink = new System.Windows.Forms.LinkLabel();
            this.lblDBHdrLogon = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.chrtLogon = new Login.ControlLibrary.Controls.DashboardChart();
            this.btnDBDetails = new Login.ControlLibrary.Controls.FlatButton();
            this.lblDBBasePhaseSessionsComplete = new Login.ControlLibrary.Controls.FormattedLabel();
            this.pbLoggedOff = new Login.ControlLibrary.CleanProgressBar();
            this.lblDBBasePhaseSessionsActive = new Login.ControlLibrary.Controls.FormattedLabel();
            this.pbActive = new Login.ControlLibrary.CleanProgressBar();
            this.lblDBLaunched = new Login.ControlLibrary.Controls.FormattedLabel();
            this.pbLaunched = new Login.ControlLibrary.CleanProgressBar();
            this.btnDBPause = new Login.ControlLibrary.Controls.FlatButton();
            this.btnDBAbort = new Login.ControlLibrary.Controls.FlatButton();
            this.hdrStatus = new Login.ControlLibrary.Controls.DashboardStatusHeader();
            this.pnlBasePhaseRunning = new System.Windows.Forms.Panel();
            this.lblDBStatusBasePhase = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbNotRunning = new System.Windows.Forms.PictureBox();
            this.pnlHeader.SuspendLayout();
            this.scList.Panel1.SuspendLayout();
            this.scList.Panel2.SuspendLayout();
            this.scList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgLaunchers)).BeginInit();
            this.cMenuLauncher.SuspendLayout();
            this.cMenuSession.SuspendLayout();
            this.pnlBasePhaseRunning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNotRunning)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblTestName);
            this.pnlHeader.Controls.Add(this.lblDBRunningTest);
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(816, 43);
            this.pnlHeader.TabIndex = 2;
            this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeader_Paint);
            this.pnlHeader.Resize += new System.EventHandler(this.pnlHeader_Resize);
            // 
            // lblTestName
            // 
            this.lblTestName.AutoSize = true;
            this.lblTestName.Font = new System.Drawing.Font("Segoe UI", 15F);
            this.lblTestName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.lblTestName.Location = new System.Drawing.Point(131, 6);
            this.lblTestName.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblTestName.Name = "lblTestName";
            this.lblTestName.Size = new System.Drawing.Size(109, 28);
            this.lblTestName.TabIndex = 1;
            this.lblTestName.Text = "TESTNAME";
            // 
            // lblDBRunningTest
            // 
            this.lblDBRunningTest.AutoSize = true;
            this.lblDBRunningTest.Font = new System.Drawing.Font("Segoe UI", 15F);
            this.lblDBRunningTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblDBRunningTest.Location = new System.Drawing.Point(5, 6);
            this.lblDBRunningTest.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblDBRunningTest.Name = "lblDBRunningTest";
            this.lblDBRunningTest.Size = new System.Drawing.Size(167, 28);
            this.lblDBRunningTest.TabIndex = 0;
            this.lblDBRunningTest.Text = "lblDBRunningTest";
            // 
            // scList
            // 
            this.scList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scList.IsSplitterFixed = true;
            this.scList.Location = new System.Drawing.Point(29, 382);
            this.scList.Name = "scList";
            // 
            // scList.Panel1
            // 
            this.scList.Panel1.Controls.Add(this.dgLaunchers);
            this.scList.Panel1.Controls.Add(this.lblDBHdrLaunchers);
            // 
            // scList.Panel2
            // 
            this.scList.Panel2.Controls.Add(this.hLineBottom);
            this.scList.Panel2.Controls.Add(this.hLineTop);
            this.scList.Panel2.Controls.Add(this.lblDBValLauncherErrors);
            this.scList.Panel2.Controls.Add(this.lblDBLauncherErrorValue);
            this.scList.Panel2.Controls.Add(this.lblValLauncherErrorsCount);
            this.scList.Panel2.Controls.Add(this.lblDBLauncherErrors);
            this.scList.Panel2.Controls.Add(this.lblDBValSessionErrors);
            this.scList.Panel2.Controls.Add(this.lblDBSessionErrorValue);
            this.scList.Panel2.Controls.Add(this.lblValSessionErrorsCount);
            this.scList.Panel2.Controls.Add(this.lblDBSessionErrors);
            this.scList.Panel2.Controls.Add(this.lblDBHdrErrors);
            this.scList.Size = new System.Drawing.Size(778, 189);
            this.scList.SplitterDistance = 389;
            this.scList.TabIndex = 13;
            // 
            // dgLaunchers
            // 
            this.dgLaunchers.AllowUserToAddRows = false;
            this.dgLaunchers.AllowUserToDeleteRows = false;
            this.dgLaunchers.AllowUserToResizeColumns = false;
            this.dgLaunchers.AllowUserToResizeRows = false;
            this.dgLaunchers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgLaunchers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgLaunchers.BackgroundColor = System.Drawing.Color.White;
            this.dgLaunchers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgLaunchers.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgLaunchers.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgLaunchers.ColumnHeadersHeight = 16;
            this.dgLaunchers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgLaunchers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDBStatus,
            this.colDBLauncher,
            this.colDBCapacity,
            this.colDBSessions});
            this.dgLaunchers.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.dgLaunchers.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dgLaunchers.HeadersVisible = true;
            this.dgLaunchers.Location = new System.Drawing.Point(0, 17);
            this.dgLaunchers.MultiSelect = false;
            this.dgLaunchers.Name = "dgLaunchers";
            this.dgLaunchers.RowHeadersVisible = false;
            this.dgLaunchers.RowTemplate.Height = 28;
            this.dgLaunchers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgLaunchers.Size = new System.Drawing.Size(386, 169);
            this.dgLaunchers.TabIndex = 1;
            // 
            // colDBStatus
            // 
            this.colDBStatus.FillWeight = 10F;
            this.colDBStatus.HeaderText = "";
            this.colDBStatus.Name = "colDBStatus";
            this.colDBStatus.ReadOnly = true;
            this.colDBStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colDBLauncher
            // 
            this.colDBLauncher.HeaderText = "colDBLauncher";
            this.colDBLauncher.Name = "colDBLauncher";
            this.colDBLauncher.ReadOnly = true;
            this.colDBLauncher.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colDBCapacity
            // 
            this.colDBCapacity.FillWeight = 50F;
            this.colDBCapacity.HeaderText = "colDBCapacity";
            this.colDBCapacity.Name = "colDBCapacity";
            this.colDBCapacity.ReadOnly = true;
            this.colDBCapacity.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colDBSessions
            // 
            this.colDBSessions.FillWeight = 50F;
            this.colDBSessions.HeaderText = "colDBSessions";
            this.colDBSessions.Name = "colDBSessions";
            this.colDBSessions.ReadOnly = true;
            this.colDBSessions.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // lblDBHdrLaunchers
            // 
            this.lblDBHdrLaunchers.AutoSize = true;
            this.lblDBHdrLaunchers.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblDBHdrLaunchers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.lblDBHdrLaunchers.Location = new System.Drawing.Point(0, 0);
            this.lblDBHdrLaunchers.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblDBHdrLaunchers.Name = "lblDBHdrLaunchers";
            this.lblDBHdrLaunchers.Size = new System.Drawing.Size(114, 15);
            this.lblDBHdrLaunchers.TabIndex = 0;
            this.lblDBHdrLaunchers.Text = "lblDBHdrLaunchers";
            // 
            // hLineBottom
            // 
            this.hLineBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hLineBottom.BackColor = System.Drawing.Color.Transparent;
            this.hLineBottom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.hLineBottom.Location = new System.Drawing.Point(3, 183);
            this.hLineBottom.Name = "hLineBottom";
            this.hLineBottom.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.hLineBottom.Size = new System.Drawing.Size(379, 5);
            this.hLineBottom.TabIndex = 10;
            // 
            // hLineTop
            // 
            this.hLineTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hLineTop.BackColor = System.Drawing.Color.Transparent;
            this.hLineTop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.hLineTop.Location = new System.Drawing.Point(3, 30);
            this.hLineTop.Name = "hLineTop";
            this.hLineTop.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.hLineTop.Size = new System.Drawing.Size(379, 5);
            this.hLineTop.TabIndex = 9;
            // 
            // lblDBValLauncherErrors
            // 
            this.lblDBValLauncherErrors.ActiveLinkColor = System.Drawing.Color.Red;
            this.lblDBValLauncherErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDBValLauncherErrors.ContextMenuStrip = this.cMenuLauncher;
            this.lblDBValLauncherErrors.Enabled = false;
            this.lblDBValLauncherErrors.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBValLauncherErrors.Location = new System.Drawing.Point(123, 121);
            this.lblDBValLauncherErrors.Name = "lblDBValLauncherErrors";
            this.lblDBValLauncherErrors.Size = new System.Drawing.Size(250, 18);
            this.lblDBValLauncherErrors.TabIndex = 8;
            this.lblDBValLauncherErrors.TabStop = true;
            this.lblDBValLauncherErrors.Text = "lblDBValLauncherErrors";
            this.lblDBValLauncherErrors.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lblDBValLauncherErrors.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblValLauncherErrors_LinkClicked);
            // 
            // cMenuLauncher
            // 
            this.cMenuLauncher.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openlogfileToolStripMenuItem1,
            this.openFolderToolStripMenuItem,
            this.connectToLauncherRDPToolStripMenuItem});
            this.cMenuLauncher.Name = "cMenuLauncher";
            this.cMenuLauncher.Size = new System.Drawing.Size(216, 70);
            // 
            // openlogfileToolStripMenuItem1
            // 
            this.openlogfileToolStripMenuItem1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.openlogfileToolStripMenuItem1.Name = "openlogfileToolStripMenuItem1";
            this.openlogfileToolStripMenuItem1.Size = new System.Drawing.Size(215, 22);
            this.openlogfileToolStripMenuItem1.Text = "Open &logfile";
            this.openlogfileToolStripMenuItem1.Click += new System.EventHandler(this.openlogfileToolStripMenuItem1_Click);
            // 
            // openFolderToolStripMenuItem
            // 
            this.openFolderToolStripMenuItem.Name = "openFolderToolStripMenuItem";
            this.openFolderToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.openFolderToolStripMenuItem.Text = "Open folder";
            this.openFolderToolStripMenuItem.Click += new System.EventHandler(this.openFolderToolStripMenuItem_Click);
            // 
            // connectToLauncherRDPToolStripMenuItem
            // 
            this.connectToLauncherRDPToolStripMenuItem.Name = "connectToLauncherRDPToolStripMenuItem";
            this.connectToLauncherRDPToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.connectToLauncherRDPToolStripMenuItem.Text = "&Connect to launcher (RDP)";
            this.connectToLauncherRDPToolStripMenuItem.Click += new System.EventHandler(this.connectToLauncherRDPToolStripMenuItem_Click);
            // 
            // lblDBLauncherErrorValue
            // 
            this.lblDBLauncherErrorValue.AutoSize = true;
            this.lblDBLauncherErrorValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblDBLauncherErrorValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblDBLauncherErrorValue.Location = new System.Drawing.Point(13, 121);
            this.lblDBLauncherErrorValue.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblDBLauncherErrorValue.Name = "lblDBLauncherErrorValue";
            this.lblDBLauncherErrorValue.Size = new System.Drawing.Size(136, 13);
            this.lblDBLauncherErrorValue.TabIndex = 7;
            this.lblDBLauncherErrorValue.Text = "lblDBLauncherErrorValue";
            // 
            // lblValLauncherErrorsCount
            // 
            this.lblValLauncherErrorsCount.AutoSize = true;
            this.lblValLauncherErrorsCount.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblValLauncherErrorsCount.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblValLauncherErrorsCount.Location = new System.Drawing.Point(123, 98);
            this.lblValLauncherErrorsCount.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblValLauncherErrorsCount.Name = "lblValLauncherErrorsCount";
            this.lblValLauncherErrorsCount.Size = new System.Drawing.Size(13, 13);
            this.lblValLauncherErrorsCount.TabIndex = 6;
            this.lblValLauncherErrorsCount.Text = "0";
            // 
            // lblDBLauncherErrors
            // 
            this.lblDBLauncherErrors.AutoSize = true;
            this.lblDBLauncherErrors.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblDBLauncherErrors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblDBLauncherErrors.Location = new System.Drawing.Point(13, 98);
            this.lblDBLauncherErrors.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblDBLauncherErrors.Name = "lblDBLauncherErrors";
            this.lblDBLauncherErrors.Size = new System.Drawing.Size(112, 13);
            this.lblDBLauncherErrors.TabIndex = 5;
            this.lblDBLauncherErrors.Text = "lblDBLauncherErrors";
            // 
            // lblDBValSessionErrors
            // 
            this.lblDBValSessionErrors.ActiveLinkColor = System.Drawing.Color.Red;
            this.lblDBValSessionErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDBValSessionErrors.ContextMenuStrip = this.cMenuSession;
            this.lblDBValSessionErrors.Enabled = false;
            this.lblDBValSessionErrors.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBValSessionErrors.Location = new System.Drawing.Point(123, 65);
            this.lblDBValSessionErrors.Name = "lblDBValSessionErrors";
            this.lblDBValSessionErrors.Size = new System.Drawing.Size(250, 18);
            this.lblDBValSessionErrors.TabIndex = 4;
            this.lblDBValSessionErrors.TabStop = true;
            this.lblDBValSessionErrors.Text = "lblDBValSessionErrors";
            this.lblDBValSessionErrors.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lblDBValSessionErrors.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblValSessionErrors_LinkClicked);
            // 
            // cMenuSession
            // 
            this.cMenuSession.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openLogfileToolStripMenuItem,
            this.openFolderToolStripMenuItem1,
            this.openscreenshotToolStripMenuItem,
            this.connectToTargetToolStripMenuItem});
            this.cMenuSession.Name = "cMenuSession";
            this.cMenuSession.Size = new System.Drawing.Size(201, 92);
            // 
            // openLogfileToolStripMenuItem
            // 
            this.openLogfileToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.openLogfileToolStripMenuItem.Name = "openLogfileToolStripMenuItem";
            this.openLogfileToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.openLogfileToolStripMenuItem.Text = "Open log&file";
            this.openLogfileToolStripMenuItem.Click += new System.EventHandler(this.openLogfileToolStripMenuItem_Click);
            // 
            // openFolderToolStripMenuItem1
            // 
            this.openFolderToolStripMenuItem1.Name = "openFolderToolStripMenuItem1";
            this.openFolderToolStripMenuItem1.Size = new System.Drawing.Size(200, 22);
            this.openFolderToolStripMenuItem1.Text = "Open folder";
            this.openFolderToolStripMenuItem1.Click += new System.EventHandler(this.openFolderToolStripMenuItem1_Click);
            // 
            // openscreenshotToolStripMenuItem
            // 
            this.openscreenshotToolStripMenuItem.Name = "openscreenshotToolStripMenuItem";
            this.openscreenshotToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.openscreenshotToolStripMenuItem.Text = "Open &screenshot";
            this.openscreenshotToolStripMenuItem.Click += new System.EventHandler(this.openscreenshotToolStripMenuItem_Click);
            // 
            // connectToTargetToolStripMenuItem
            // 
            this.connectToTargetToolStripMenuItem.Name = "connectToTargetToolStripMenuItem";
            this.connectToTargetToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.connectToTargetToolStripMenuItem.Text = "&Connect to target (RDP)";
            this.connectToTargetToolStripMenuItem.Click += new System.EventHandler(this.connectToTargetToolStripMenuItem_Click);
            // 
            // lblDBSessionErrorValue
            // 
            this.lblDBSessionErrorValue.AutoSize = true;
            this.lblDBSessionErrorValue.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblDBSessionErrorValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblDBSessionErrorValue.Location = new System.Drawing.Point(13, 65);
            this.lblDBSessionErrorValue.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblDBSessionErrorValue.Name = "lblDBSessionErrorValue";
            this.lblDBSessionErrorValue.Size = new System.Drawing.Size(128, 13);
            this.lblDBSessionErrorValue.TabIndex = 3;
            this.lblDBSessionErrorValue.Text = "lblDBSessionErrorValue";
            // 
            // lblValSessionErrorsCount
            // 
            this.lblValSessionErrorsCount.AutoSize = true;
            this.lblValSessionErrorsCount.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblValSessionErrorsCount.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblValSessionErrorsCount.Location = new System.Drawing.Point(123, 42);
            this.lblValSessionErrorsCount.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblValSessionErrorsCount.Name = "lblValSessionErrorsCount";
            this.lblValSessionErrorsCount.Size = new System.Drawing.Size(13, 13);
            this.lblValSessionErrorsCount.TabIndex = 2;
            this.lblValSessionErrorsCount.Text = "0";
            // 
            // lblDBSessionErrors
            // 
            this.lblDBSessionErrors.AutoSize = true;
            this.lblDBSessionErrors.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblDBSessionErrors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblDBSessionErrors.Location = new System.Drawing.Point(13, 42);
            this.lblDBSessionErrors.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblDBSessionErrors.Name = "lblDBSessionErrors";
            this.lblDBSessionErrors.Size = new System.Drawing.Size(104, 13);
            this.lblDBSessionErrors.TabIndex = 1;
            this.lblDBSessionErrors.Text = "lblDBSessionErrors";
            // 
            // lblDBHdrErrors
            // 
            this.lblDBHdrErrors.AutoSize = true;
            this.lblDBHdrErrors.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblDBHdrErrors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.lblDBHdrErrors.Location = new System.Drawing.Point(12, 0);
            this.lblDBHdrErrors.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblDBHdrErrors.Name = "lblDBHdrErrors";
            this.lblDBHdrErrors.Size = new System.Drawing.Size(91, 15);
            this.lblDBHdrErrors.TabIndex = 0;
            this.lblDBHdrErrors.Text = "lblDBHdrErrors";
            // 
            // lblDBNoTest
            // 
            this.lblDBNoTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDBNoTest.AutoSize = true;
            this.lblDBNoTest.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBNoTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblDBNoTest.Location = new System.Drawing.Point(78, 585);
            this.lblDBNoTest.Name = "lblDBNoTest";
            this.lblDBNoTest.Size = new System.Drawing.Size(72, 13);
            this.lblDBNoTest.TabIndex = 18;
            this.lblDBNoTest.Text = "lblDBNoTest";
            this.lblDBNoTest.Visible = false;
            // 
            // lblDBNoTestLink
            // 
            this.lblDBNoTestLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDBNoTestLink.AutoSize = true;
            this.lblDBNoTestLink.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBNoTestLink.Location = new System.Drawing.Point(399, 585);
            this.lblDBNoTestLink.Name = "lblDBNoTestLink";
            this.lblDBNoTestLink.Size = new System.Drawing.Size(91, 13);
            this.lblDBNoTestLink.TabIndex = 19;
            this.lblDBNoTestLink.TabStop = true;
            this.lblDBNoTestLink.Text = "lblDBNoTestLink";
            this.lblDBNoTestLink.Visible = false;
            this.lblDBNoTestLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNoTest_LinkClicked);
            // 
            // lblDBHdrLogon
            // 
            this.lblDBHdrLogon.AutoSize = true;
            this.lblDBHdrLogon.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblDBHdrLogon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.lblDBHdrLogon.Location = new System.Drawing.Point(26, 268);
            this.lblDBHdrLogon.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblDBHdrLogon.Name = "lblDBHdrLogon";
            this.lblDBHdrLogon.Size = new System.Drawing.Size(92, 15);
            this.lblDBHdrLogon.TabIndex = 16;
            this.lblDBHdrLogon.Text = "lblDBHdrLogon";
            // 
            // chrtLogon
            // 
            this.chrtLogon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chrtLogon.BackColor = System.Drawing.Color.White;
            this.chrtLogon.Location = new System.Drawing.Point(29, 291);
            this.chrtLogon.Name = "chrtLogon";
            this.chrtLogon.Size = new System.Drawing.Size(756, 78);
            this.chrtLogon.TabIndex = 15;
            // 
            // btnDBDetails
            // 
            this.btnDBDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDBDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnDBDetails.Location = new System.Drawing.Point(486, 577);
            this.btnDBDetails.Name = "btnDBDetails";
            this.btnDBDetails.Size = new System.Drawing.Size(102, 28);
            this.btnDBDetails.TabIndex = 14;
            this.btnDBDetails.Text = "btnDBDetails";
            this.btnDBDetails.UseVisualStyleBackColor = true;
            this.btnDBDetails.Visible = false;
            // 
            // lblDBBasePhaseSessionsComplete
            // 
            this.lblDBBasePhaseSessionsComplete.AutoSize = true;
            this.lblDBBasePhaseSessionsComplete.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblDBBasePhaseSessionsComplete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblDBBasePhaseSessionsComplete.Location = new System.Drawing.Point(26, 217);
            this.lblDBBasePhaseSessionsComplete.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblDBBasePhaseSessionsComplete.Name = "lblDBBasePhaseSessionsComplete";
            this.lblDBBasePhaseSessionsComplete.Size = new System.Drawing.Size(182, 13);
            this.lblDBBasePhaseSessionsComplete.TabIndex = 11;
            this.lblDBBasePhaseSessionsComplete.Text = "lblDBBasePhaseSessionsComplete";
            // 
            // pbLoggedOff
            // 
            this.pbLoggedOff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLoggedOff.BackColor = System.Drawing.Color.Transparent;
            this.pbLoggedOff.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbLoggedOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pbLoggedOff.Location = new System.Drawing.Point(29, 233);
            this.pbLoggedOff.Maximum = 50;
            this.pbLoggedOff.Name = "pbLoggedOff";
            this.pbLoggedOff.ShowAbsoluteValues = true;
            this.pbLoggedOff.ShowValue = true;
            this.pbLoggedOff.Size = new System.Drawing.Size(756, 23);
            this.pbLoggedOff.TabIndex = 10;
            // 
            // lblDBBasePhaseSessionsActive
            // 
            this.lblDBBasePhaseSessionsActive.AutoSize = true;
            this.lblDBBasePhaseSessionsActive.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblDBBasePhaseSessionsActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblDBBasePhaseSessionsActive.Location = new System.Drawing.Point(26, 177);
            this.lblDBBasePhaseSessionsActive.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblDBBasePhaseSessionsActive.Name = "lblDBBasePhaseSessionsActive";
            this.lblDBBasePhaseSessionsActive.Size = new System.Drawing.Size(163, 13);
            this.lblDBBasePhaseSessionsActive.TabIndex = 9;
            this.lblDBBasePhaseSessionsActive.Text = "lblDBBasePhaseSessionsActive";
            // 
            // pbActive
            // 
            this.pbActive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbActive.BackColor = System.Drawing.Color.Transparent;
            this.pbActive.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pbActive.Location = new System.Drawing.Point(29, 193);
            this.pbActive.Maximum = 50;
            this.pbActive.Name = "pbActive";
            this.pbActive.ShowAbsoluteValues = true;
            this.pbActive.ShowValue = true;
            this.pbActive.Size = new System.Drawing.Size(756, 23);
            this.pbActive.TabIndex = 8;
            // 
            // lblDBLaunched
            // 
            this.lblDBLaunched.AutoSize = true;
            this.lblDBLaunched.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblDBLaunched.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblDBLaunched.Location = new System.Drawing.Point(26, 137);
            this.lblDBLaunched.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblDBLaunched.Name = "lblDBLaunched";
            this.lblDBLaunched.Size = new System.Drawing.Size(85, 13);
            this.lblDBLaunched.TabIndex = 7;
            this.lblDBLaunched.Text = "lblDBLaunched";
            // 
            // pbLaunched
            // 
            this.pbLaunched.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLaunched.BackColor = System.Drawing.Color.Transparent;
            this.pbLaunched.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbLaunched.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pbLaunched.Location = new System.Drawing.Point(29, 153);
            this.pbLaunched.Maximum = 50;
            this.pbLaunched.Name = "pbLaunched";
            this.pbLaunched.ShowAbsoluteValues = true;
            this.pbLaunched.ShowValue = true;
            this.pbLaunched.Size = new System.Drawing.Size(756, 23);
            this.pbLaunched.TabIndex = 6;
            // 
            // btnDBPause
            // 
            this.btnDBPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDBPause.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnDBPause.Location = new System.Drawing.Point(594, 577);
            this.btnDBPause.Name = "btnDBPause";
            this.btnDBPause.Size = new System.Drawing.Size(102, 28);
            this.btnDBPause.TabIndex = 5;
            this.btnDBPause.Text = "btnDBPause";
            this.btnDBPause.UseVisualStyleBackColor = true;
            this.btnDBPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnDBAbort
            // 
            this.btnDBAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDBAbort.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnDBAbort.Location = new System.Drawing.Point(702, 577);
            this.btnDBAbort.Name = "btnDBAbort";
            this.btnDBAbort.Size = new System.Drawing.Size(102, 28);
            this.btnDBAbort.TabIndex = 4;
            this.btnDBAbort.Text = "btnDBAbort";
            this.btnDBAbort.UseVisualStyleBackColor = true;
            this.btnDBAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // hdrStatus
            // 
            this.hdrStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hdrStatus.HeaderFont = new System.Drawing.Font("Segoe UI", 8F);
            this.hdrStatus.LineSpace = 10;
            this.hdrStatus.Location = new System.Drawing.Point(0, 46);
            this.hdrStatus.Margin = new System.Windows.Forms.Padding(0);
            this.hdrStatus.Name = "hdrStatus";
            this.hdrStatus.Size = new System.Drawing.Size(816, 86);
            statusHeader1.Name = "shElapsed";
            statusHeader1.Show = true;
            statusHeader1.SubText = null;
            statusHeader1.Text = "shDBElapsed";
            statusHeader1.Value = "00:00:00";
            statusHeader1.ValueColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(169)))));
            statusHeader2.Name = "shRemainingLastLaunch";
            statusHeader2.Show = true;
            statusHeader2.SubText = "shDBSessionLaunch";
            statusHeader2.Text = "shDBRemaining";
            statusHeader2.Value = "00:00:00";
            statusHeader2.ValueColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(169)))));
            statusHeader3.Name = "shRemainingLogoff";
            statusHeader3.Show = true;
            statusHeader3.SubText = "shDBLogoffCommand";
            statusHeader3.Text = "shDBRemaining";
            statusHeader3.Value = "00:00:00";
            statusHeader3.ValueColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(169)))));
            this.hdrStatus.StatusHeaders.Add(statusHeader1);
            this.hdrStatus.StatusHeaders.Add(statusHeader2);
            this.hdrStatus.StatusHeaders.Add(statusHeader3);
            this.hdrStatus.TabIndex = 0;
            this.hdrStatus.ValueFont = new System.Drawing.Font("Segoe UI", 24F);
            // 
            // pnlBasePhaseRunning
            // 
            this.pnlBasePhaseRunning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBasePhaseRunning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(172)))), ((int)(((byte)(203)))));
            this.pnlBasePhaseRunning.Controls.Add(this.lblDBStatusBasePhase);
            this.pnlBasePhaseRunning.Controls.Add(this.pictureBox1);
            this.pnlBasePhaseRunning.Location = new System.Drawing.Point(29, 134);
            this.pnlBasePhaseRunning.Name = "pnlBasePhaseRunning";
            this.pnlBasePhaseRunning.Size = new System.Drawing.Size(756, 38);
            this.pnlBasePhaseRunning.TabIndex = 20;
            this.pnlBasePhaseRunning.Visible = false;
            // 
            // lblDBStatusBasePhase
            // 
            this.lblDBStatusBasePhase.AutoSize = true;
            this.lblDBStatusBasePhase.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBStatusBasePhase.ForeColor = System.Drawing.Color.White;
            this.lblDBStatusBasePhase.Location = new System.Drawing.Point(42, 13);
            this.lblDBStatusBasePhase.Name = "lblDBStatusBasePhase";
            this.lblDBStatusBasePhase.Size = new System.Drawing.Size(170, 13);
            this.lblDBStatusBasePhase.TabIndex = 1;
            this.lblDBStatusBasePhase.Text = "Base phase is currently running";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MideZa_Management_Suite.Properties.Resources.Icon_Warning_White;
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pbNotRunning
            // 
            this.pbNotRunning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbNotRunning.Location = new System.Drawing.Point(29, 572);
            this.pbNotRunning.Name = "pbNotRunning";
            this.pbNotRunning.Size = new System.Drawing.Size(43, 43);
            this.pbNotRunning.TabIndex = 17;
            this.pbNotRunning.TabStop = false;
            this.pbNotRunning.Visible = false;
            // 
            // subDashboardActive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(816, 619);
            this.Controls.Add(this.pnlBasePhaseRunning);
            this.Controls.Add(this.lblDBNoTestLink);
            this.Controls.Add(this.lblDBNoTest);
            this.Controls.Add(this.pbNotRunning);
            this.Controls.Add(this.lblDBHdrLogon);
            this.Controls.Add(this.chrtLogon);
            this.Controls.Add(this.btnDBDetails);
            this.Controls.Add(this.scList);
            this.Controls.Add(this.lblDBBasePhaseSessionsComplete);
            this.Controls.Add(this.pbLoggedOff);
            this.Controls.Add(this.lblDBBasePhaseSessionsActive);
            this.Controls.Add(this.pbActive);
            this.Controls.Add(this.lblDBLaunched);
            this.Controls.Add(this.pbLaunched);
            this.Controls.Add(this.btnDBPause);
            this.Controls.Add(this.btnDBAbort);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.hdrStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "subDashboardActive";
            this.Text = "subDashboardActive";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.subDashboardActive_FormClosing);
            this.Load += new System.EventHandler(this.subDashboardActive_Load);
            this.Shown += new System.EventHandler(this.subDashboardActive_Shown);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.scList.Panel1.ResumeLayout(false);
            this.scList.Panel1.PerformLayout();
            this.scList.Panel2.ResumeLayout(false);
            this.scList.Panel2.PerformLayout();
            this.scList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgLaunchers)).EndInit();
            this.cMenuLauncher.ResumeLayout(false);
            this.cMenuSession.ResumeLayout(false);
            this.pnlBasePhaseRunning.ResumeLayout(false);
            this.pnlBasePhaseRunning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNotRunning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Login.ControlLibrary.Controls.DashboardStatusHeader hdrStatus;
        private System.Windows.Forms.Panel pnlHeader;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblTestName;
        private Login.ControlLibrary.Controls.FormattedLabel lblDBRunningTest;
        private Login.ControlLibrary.Controls.FlatButton btnDBPause;
        private Login.ControlLibrary.Controls.FlatButton btnDBAbort;
        private Login.ControlLibrary.Controls.FormattedLabel lblDBBasePhaseSessionsComplete;
        private Login.ControlLibrary.CleanProgressBar pbLoggedOff;
        private Login.ControlLibrary.Controls.FormattedLabel lblDBBasePhaseSessionsActive;
        private Login.ControlLibrary.CleanProgressBar pbActive;
        private Login.ControlLibrary.Controls.FormattedLabel lblDBLaunched;
        private Login.ControlLibrary.CleanProgressBar pbLaunched;
        private System.Windows.Forms.SplitContainer scList;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblDBHdrLaunchers;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblDBHdrErrors;
        private Login.ControlLibrary.Controls.FormattedGridView dgLaunchers;
        private Login.ControlLibrary.Controls.FlatButton btnDBDetails;
        private System.Windows.Forms.LinkLabel lblDBValLauncherErrors;
        private Login.ControlLibrary.Controls.FormattedLabel lblDBLauncherErrorValue;
        private Login.ControlLibrary.Controls.FormattedLabel lblValLauncherErrorsCount;
        private Login.ControlLibrary.Controls.FormattedLabel lblDBLauncherErrors;
        private System.Windows.Forms.LinkLabel lblDBValSessionErrors;
        private Login.ControlLibrary.Controls.FormattedLabel lblDBSessionErrorValue;
        private Login.ControlLibrary.Controls.FormattedLabel lblValSessionErrorsCount;
        private Login.ControlLibrary.Controls.FormattedLabel lblDBSessionErrors;
        private Login.ControlLibrary.Controls.HorizontalLine hLineBottom;
        private Login.ControlLibrary.Controls.HorizontalLine hLineTop;
        private Login.ControlLibrary.Controls.DashboardChart chrtLogon;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblDBHdrLogon;
        private System.Windows.Forms.PictureBox pbNotRunning;
        private System.Windows.Forms.Label lblDBNoTest;
        private System.Windows.Forms.LinkLabel lblDBNoTestLink;
        private System.Windows.Forms.ContextMenuStrip cMenuSession;
        private System.Windows.Forms.ToolStripMenuItem openLogfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openscreenshotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToTargetToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cMenuLauncher;
        private System.Windows.Forms.ToolStripMenuItem openlogfileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem connectToLauncherRDPToolStripMenuItem;
        private System.Windows.Forms.DataGridViewImageColumn colDBStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDBLauncher;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDBCapacity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDBSessions;
        private System.Windows.Forms.Panel pnlBasePhaseRunning;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblDBStatusBasePhase;
        private System.Windows.Forms.ToolStripMenuItem openFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFolderToolStripMenuItem1;
    }
}
