using Login.ControlLibrary.Controls;
namespace SessionMonitor
{
    partial class frmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.iconTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.ctxMenuTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsiShow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlHdr = new System.Windows.Forms.Panel();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.lblHeader = new ExtendedLabel();
            this.pnlHdrInfo = new System.Windows.Forms.Panel();
            this.lblLocation = new ExtendedLabel();
            this.txtJALDANIXShare = new System.Windows.Forms.TextBox();
            this.btnBrowse = new FlatButton();
            this.lblLogoffValue = new ExtendedLabel();
            this.lblActiveValue = new ExtendedLabel();
            this.lblLogonValue = new ExtendedLabel();
            this.lblLaunchedValue = new ExtendedLabel();
            this.lblTestNameValue = new ExtendedLabel();
            this.lblStatusValue = new ExtendedLabel();
            this.lblLogoffHdr = new ExtendedLabel();
            this.lblActiveHdr = new ExtendedLabel();
            this.lblLogonHdr = new ExtendedLabel();
            this.lblLaunchedHdr = new ExtendedLabel();
            this.lblTestNameHdr = new ExtendedLabel();
            this.lblStatusHdr = new ExtendedLabel();
            this.btnAction = new FlatButton();
            this.btnExit = new FlatButton();
            this.dlgVSIshare = new System.Windows.Forms.FolderBrowserDialog();
            this.lblBasePhaseCompleteValue = new ExtendedLabel();
            this.lblBasePhaseHdr = new ExtendedLabel();
            this.lblBasePhaseActiveValue = new ExtendedLabel();
            this.extendedLabel2 = new ExtendedLabel();
            this.ctxMenuTray.SuspendLayout();
            this.pnlHdr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.pnlHdrInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // iconTray
            // 
            this.iconTray.ContextMenuStrip = this.ctxMenuTray;
            this.iconTray.Icon = ((System.Drawing.Icon)(resources.GetObject("iconTray.Icon")));
            this.iconTray.Text = "JALDANIX Session Monitor";
            this.iconTray.Visible = true;
            this.iconTray.DoubleClick += new System.EventHandler(this.iconTray_DoubleClick);
            // 
            // ctxMenuTray
            // 
            this.ctxMenuTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiShow,
            this.tsiExit});
            this.ctxMenuTray.Name = "ctxMenuTray";
            this.ctxMenuTray.Size = new System.Drawing.Size(198, 48);
            // 
            // tsiShow
            // 
            this.tsiShow.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsiShow.Name = "tsiShow";
            this.tsiShow.Size = new System.Drawing.Size(197, 22);
            this.tsiShow.Text = "&Show Session Monitor";
            this.tsiShow.Click += new System.EventHandler(this.tsiShow_Click);
            // 
            // tsiExit
            // 
            this.tsiExit.Name = "tsiExit";
            this.tsiExit.Size = new System.Drawing.Size(197, 22);
            this.tsiExit.Text = "&Close Session Monitor";
            this.tsiExit.Click += new System.EventHandler(this.tsiExit_Click);
            // 
            // pnlHdr
            // 
            this.pnlHdr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHdr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(112)))), ((int)(((byte)(151)))));
            this.pnlHdr.Controls.Add(this.pbLogo);
            this.pnlHdr.Controls.Add(this.lblHeader);
            this.pnlHdr.Location = new System.Drawing.Point(0, 0);
            this.pnlHdr.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHdr.Name = "pnlHdr";
            this.pnlHdr.Size = new System.Drawing.Size(384, 100);
            this.pnlHdr.TabIndex = 0;
            // 
            // pbLogo
            // 
            this.pbLogo.Image = global::SessionMonitor.Properties.Resources.LogoS;
            this.pbLogo.Location = new System.Drawing.Point(19, 19);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(124, 23);
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Segoe UI", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.White;
            this.lblHeader.Location = new System.Drawing.Point(12, 33);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(330, 59);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Session Monitor";
            this.lblHeader.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // pnlHdrInfo
            // 
            this.pnlHdrInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHdrInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlHdrInfo.Controls.Add(this.lblLocation);
            this.pnlHdrInfo.Controls.Add(this.txtJALDANIXShare);
            this.pnlHdrInfo.Controls.Add(this.btnBrowse);
            this.pnlHdrInfo.Location = new System.Drawing.Point(0, 100);
            this.pnlHdrInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHdrInfo.Name = "pnlHdrInfo";
            this.pnlHdrInfo.Size = new System.Drawing.Size(384, 72);
            this.pnlHdrInfo.TabIndex = 1;
            this.pnlHdrInfo.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHdrInfo_Paint);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLocation.Location = new System.Drawing.Point(19, 15);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(99, 13);
            this.lblLocation.TabIndex = 3;
            this.lblLocation.Text = "VSIshare location:";
            this.lblLocation.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // txtJALDANIXShare
            // 
            this.txtJALDANIXShare.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtJALDANIXShare.Location = new System.Drawing.Point(20, 31);
            this.txtJALDANIXShare.Name = "txtJALDANIXShare";
            this.txtJALDANIXShare.Size = new System.Drawing.Size(253, 20);
            this.txtJALDANIXShare.TabIndex = 0;
            this.txtJALDANIXShare.TextChanged += new System.EventHandler(this.txtJALDANIXShare_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnBrowse.Location = new System.Drawing.Point(279, 29);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblLogoffValue
            // 
            this.lblLogoffValue.AutoSize = true;
            this.lblLogoffValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogoffValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLogoffValue.Location = new System.Drawing.Point(191, 354);
            this.lblLogoffValue.Name = "lblLogoffValue";
            this.lblLogoffValue.Size = new System.Drawing.Size(13, 13);
            this.lblLogoffValue.TabIndex = 15;
            this.lblLogoffValue.Text = "0";
            this.lblLogoffValue.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblActiveValue
            // 
            this.lblActiveValue.AutoSize = true;
            this.lblActiveValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActiveValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblActiveValue.Location = new System.Drawing.Point(191, 326);
            this.lblActiveValue.Name = "lblActiveValue";
            this.lblActiveValue.Size = new System.Drawing.Size(13, 13);
            this.lblActiveValue.TabIndex = 14;
            this.lblActiveValue.Text = "0";
            this.lblActiveValue.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblLogonValue
            // 
            this.lblLogonValue.AutoSize = true;
            this.lblLogonValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogonValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLogonValue.Location = new System.Drawing.Point(191, 298);
            this.lblLogonValue.Name = "lblLogonValue";
            this.lblLogonValue.Size = new System.Drawing.Size(13, 13);
            this.lblLogonValue.TabIndex = 13;
            this.lblLogonValue.Text = "0";
            this.lblLogonValue.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblLaunchedValue
            // 
            this.lblLaunchedValue.AutoSize = true;
            this.lblLaunchedValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLaunchedValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLaunchedValue.Location = new System.Drawing.Point(191, 270);
            this.lblLaunchedValue.Name = "lblLaunchedValue";
            this.lblLaunchedValue.Size = new System.Drawing.Size(13, 13);
            this.lblLaunchedValue.TabIndex = 12;
            this.lblLaunchedValue.Text = "0";
            this.lblLaunchedValue.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblTestNameValue
            // 
            this.lblTestNameValue.AutoSize = true;
            this.lblTestNameValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestNameValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblTestNameValue.Location = new System.Drawing.Point(191, 242);
            this.lblTestNameValue.Name = "lblTestNameValue";
            this.lblTestNameValue.Size = new System.Drawing.Size(35, 13);
            this.lblTestNameValue.TabIndex = 11;
            this.lblTestNameValue.Text = "None";
            this.lblTestNameValue.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblStatusValue
            // 
            this.lblStatusValue.AutoSize = true;
            this.lblStatusValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblStatusValue.Location = new System.Drawing.Point(191, 214);
            this.lblStatusValue.Name = "lblStatusValue";
            this.lblStatusValue.Size = new System.Drawing.Size(65, 13);
            this.lblStatusValue.TabIndex = 10;
            this.lblStatusValue.Text = "Starting up";
            this.lblStatusValue.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblLogoffHdr
            // 
            this.lblLogoffHdr.AutoSize = true;
            this.lblLogoffHdr.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogoffHdr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLogoffHdr.Location = new System.Drawing.Point(60, 354);
            this.lblLogoffHdr.Name = "lblLogoffHdr";
            this.lblLogoffHdr.Size = new System.Drawing.Size(91, 13);
            this.lblLogoffHdr.TabIndex = 9;
            this.lblLogoffHdr.Text = "Logoff sessions:";
            this.lblLogoffHdr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblActiveHdr
            // 
            this.lblActiveHdr.AutoSize = true;
            this.lblActiveHdr.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActiveHdr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblActiveHdr.Location = new System.Drawing.Point(60, 326);
            this.lblActiveHdr.Name = "lblActiveHdr";
            this.lblActiveHdr.Size = new System.Drawing.Size(88, 13);
            this.lblActiveHdr.TabIndex = 8;
            this.lblActiveHdr.Text = "Active sessions:";
            this.lblActiveHdr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblLogonHdr
            // 
            this.lblLogonHdr.AutoSize = true;
            this.lblLogonHdr.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogonHdr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLogonHdr.Location = new System.Drawing.Point(60, 298);
            this.lblLogonHdr.Name = "lblLogonHdr";
            this.lblLogonHdr.Size = new System.Drawing.Size(90, 13);
            this.lblLogonHdr.TabIndex = 7;
            this.lblLogonHdr.Text = "Logon sessions:";
            this.lblLogonHdr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblLaunchedHdr
            // 
            this.lblLaunchedHdr.AutoSize = true;
            this.lblLaunchedHdr.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLaunchedHdr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLaunchedHdr.Location = new System.Drawing.Point(60, 270);
            this.lblLaunchedHdr.Name = "lblLaunchedHdr";
            this.lblLaunchedHdr.Size = new System.Drawing.Size(107, 13);
            this.lblLaunchedHdr.TabIndex = 6;
            this.lblLaunchedHdr.Text = "Launched sessions:";
            this.lblLaunchedHdr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblTestNameHdr
            // 
            this.lblTestNameHdr.AutoSize = true;
            this.lblTestNameHdr.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestNameHdr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblTestNameHdr.Location = new System.Drawing.Point(60, 242);
            this.lblTestNameHdr.Name = "lblTestNameHdr";
            this.lblTestNameHdr.Size = new System.Drawing.Size(63, 13);
            this.lblTestNameHdr.TabIndex = 5;
            this.lblTestNameHdr.Text = "Test name:";
            this.lblTestNameHdr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblStatusHdr
            // 
            this.lblStatusHdr.AutoSize = true;
            this.lblStatusHdr.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusHdr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblStatusHdr.Location = new System.Drawing.Point(60, 214);
            this.lblStatusHdr.Name = "lblStatusHdr";
            this.lblStatusHdr.Size = new System.Drawing.Size(83, 13);
            this.lblStatusHdr.TabIndex = 4;
            this.lblStatusHdr.Text = "Current status:";
            this.lblStatusHdr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // btnAction
            // 
            this.btnAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnAction.Location = new System.Drawing.Point(216, 465);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(75, 23);
            this.btnAction.TabIndex = 3;
            this.btnAction.Text = "start";
            this.btnAction.UseVisualStyleBackColor = true;
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnExit.Location = new System.Drawing.Point(297, 465);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblBasePhaseCompleteValue
            // 
            this.lblBasePhaseCompleteValue.AutoSize = true;
            this.lblBasePhaseCompleteValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBasePhaseCompleteValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblBasePhaseCompleteValue.Location = new System.Drawing.Point(191, 410);
            this.lblBasePhaseCompleteValue.Name = "lblBasePhaseCompleteValue";
            this.lblBasePhaseCompleteValue.Size = new System.Drawing.Size(13, 13);
            this.lblBasePhaseCompleteValue.TabIndex = 17;
            this.lblBasePhaseCompleteValue.Text = "0";
            this.lblBasePhaseCompleteValue.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblBasePhaseHdr
            // 
            this.lblBasePhaseHdr.AutoSize = true;
            this.lblBasePhaseHdr.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBasePhaseHdr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblBasePhaseHdr.Location = new System.Drawing.Point(60, 410);
            this.lblBasePhaseHdr.Name = "lblBasePhaseHdr";
            this.lblBasePhaseHdr.Size = new System.Drawing.Size(116, 13);
            this.lblBasePhaseHdr.TabIndex = 16;
            this.lblBasePhaseHdr.Text = "BasePhase complete:";
            this.lblBasePhaseHdr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // lblBasePhaseActiveValue
            // 
            this.lblBasePhaseActiveValue.AutoSize = true;
            this.lblBasePhaseActiveValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBasePhaseActiveValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblBasePhaseActiveValue.Location = new System.Drawing.Point(191, 382);
            this.lblBasePhaseActiveValue.Name = "lblBasePhaseActiveValue";
            this.lblBasePhaseActiveValue.Size = new System.Drawing.Size(13, 13);
            this.lblBasePhaseActiveValue.TabIndex = 19;
            this.lblBasePhaseActiveValue.Text = "0";
            this.lblBasePhaseActiveValue.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // extendedLabel2
            // 
            this.extendedLabel2.AutoSize = true;
            this.extendedLabel2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.extendedLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.extendedLabel2.Location = new System.Drawing.Point(60, 382);
            this.extendedLabel2.Name = "extendedLabel2";
            this.extendedLabel2.Size = new System.Drawing.Size(111, 13);
            this.extendedLabel2.TabIndex = 18;
            this.extendedLabel2.Text = "BasePhase sessions:";
            this.extendedLabel2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(384, 500);
            this.Controls.Add(this.lblBasePhaseActiveValue);
            this.Controls.Add(this.extendedLabel2);
            this.Controls.Add(this.lblBasePhaseCompleteValue);
            this.Controls.Add(this.lblBasePhaseHdr);
            this.Controls.Add(this.lblLogoffValue);
            this.Controls.Add(this.lblActiveValue);
            this.Controls.Add(this.lblLogonValue);
            this.Controls.Add(this.lblLaunchedValue);
            this.Controls.Add(this.lblTestNameValue);
            this.Controls.Add(this.lblStatusValue);
            this.Controls.Add(this.lblLogoffHdr);
            this.Controls.Add(this.lblActiveHdr);
            this.Controls.Add(this.lblLogonHdr);
            this.Controls.Add(this.lblLaunchedHdr);
            this.Controls.Add(this.lblTestNameHdr);
            this.Controls.Add(this.lblStatusHdr);
            this.Controls.Add(this.btnAction);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.pnlHdrInfo);
            this.Controls.Add(this.pnlHdr);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "Login JALDANIX Session Monitor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.ctxMenuTray.ResumeLayout(false);
            this.pnlHdr.ResumeLayout(false);
            this.pnlHdr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.pnlHdrInfo.ResumeLayout(false);
            this.pnlHdrInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
