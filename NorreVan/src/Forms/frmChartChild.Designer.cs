namespace NorreVan.Forms
{
    partial class frmChartChild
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChartChild));
            this.dlgSaveCombinedTest = new System.Windows.Forms.SaveFileDialog();
            this.tcMainChart = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tpData = new System.Windows.Forms.TabPage();
            this.dgData = new System.Windows.Forms.DataGridView();
            this.tpRawData = new System.Windows.Forms.TabPage();
            this.dgRawData = new System.Windows.Forms.DataGridView();
            this.tpInfo = new System.Windows.Forms.TabPage();
            this.gbCustomCommandLine = new System.Windows.Forms.GroupBox();
            this.txtCCL = new System.Windows.Forms.Label();
            this.txtTestName = new System.Windows.Forms.Label();
            this.ctmVSImaxChart = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pNGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setaxisValuesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.showlegendToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showVSImaxValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmDetailBottom = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deselectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.dlgSaveGraph = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.gbWorkloadSettings = new System.Windows.Forms.GroupBox();
            this.txtWorkloadLanguage = new System.Windows.Forms.Label();
            this.txtOfficeVersion = new System.Windows.Forms.Label();
            this.lblWorkloadLanguage = new System.Windows.Forms.Label();
            this.lblOfficeVersion = new System.Windows.Forms.Label();
            this.gbScenario = new System.Windows.Forms.GroupBox();
            this.txtWorkloadName = new System.Windows.Forms.Label();
            this.txtSequentialInterval = new System.Windows.Forms.Label();
            this.txtNumberSessions = new System.Windows.Forms.Label();
            this.lblSequentialInterval = new System.Windows.Forms.Label();
            this.lblNumberSessions = new System.Windows.Forms.Label();
            this.lblWorkloadName = new System.Windows.Forms.Label();
            this.gbInfoDescription = new System.Windows.Forms.GroupBox();
            this.txtTestDescription = new System.Windows.Forms.Label();
            this.tcMainChart.SuspendLayout();
            this.tpData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).BeginInit();
            this.tpRawData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRawData)).BeginInit();
            this.tpInfo.SuspendLayout();
            this.gbCustomCommandLine.SuspendLayout();
            this.ctmVSImaxChart.SuspendLayout();
            this.ctmDetailBottom.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.gbWorkloadSettings.SuspendLayout();
            this.gbScenario.SuspendLayout();
            this.gbInfoDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcMainChart
            // 
            this.tcMainChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcMainChart.Controls.Add(this.tabPage1);
            this.tcMainChart.Controls.Add(this.tpData);
            this.tcMainChart.Controls.Add(this.tpRawData);
            this.tcMainChart.Controls.Add(this.tpInfo);
            this.tcMainChart.Cursor = System.Windows.Forms.Cursors.Default;
            this.tcMainChart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tcMainChart.Location = new System.Drawing.Point(0, 0);
            this.tcMainChart.Multiline = true;
            this.tcMainChart.Name = "tcMainChart";
            this.tcMainChart.SelectedIndex = 0;
            this.tcMainChart.Size = new System.Drawing.Size(780, 478);
            this.tcMainChart.TabIndex = 0;
            this.tcMainChart.SelectedIndexChanged += new System.EventHandler(this.tcMainChart_SelectedIndexChanged_1);
            // 
            // tabPage1
            // 
            this.tabPage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(772, 452);
            this.tabPage1.TabIndex = 4;
            this.tabPage1.Text = "Loading...";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tpData
            // 
            this.tpData.Controls.Add(this.dgData);
            this.tpData.Location = new System.Drawing.Point(4, 22);
            this.tpData.Name = "tpData";
            this.tpData.Size = new System.Drawing.Size(772, 452);
            this.tpData.TabIndex = 2;
            this.tpData.Text = "VSImax v4 Data";
            this.tpData.UseVisualStyleBackColor = true;
            // 
            // dgData
            // 
            this.dgData.AllowUserToAddRows = false;
            this.dgData.AllowUserToDeleteRows = false;
            this.dgData.AllowUserToResizeRows = false;
            this.dgData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgData.Location = new System.Drawing.Point(0, 0);
            this.dgData.Name = "dgData";
            this.dgData.ReadOnly = true;
            this.dgData.RowHeadersVisible = false;
            this.dgData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgData.Size = new System.Drawing.Size(647, 452);
            this.dgData.TabIndex = 0;
            this.dgData.MouseEnter += new System.EventHandler(this.dgData_MouseEnter);
            // 
            // tpRawData
            // 
            this.tpRawData.Controls.Add(this.dgRawData);
            this.tpRawData.Location = new System.Drawing.Point(4, 22);
            this.tpRawData.Name = "tpRawData";
            this.tpRawData.Size = new System.Drawing.Size(772, 452);
            this.tpRawData.TabIndex = 3;
            this.tpRawData.Text = "Raw Data";
            this.tpRawData.UseVisualStyleBackColor = true;
            // 
            // dgRawData
            // 
            this.dgRawData.AllowUserToAddRows = false;
            this.dgRawData.AllowUserToDeleteRows = false;
            this.dgRawData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgRawData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgRawData.Location = new System.Drawing.Point(0, 0);
            this.dgRawData.Name = "dgRawData";
            this.dgRawData.ReadOnly = true;
            this.dgRawData.RowHeadersVisible = false;
            this.dgRawData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgRawData.Size = new System.Drawing.Size(647, 452);
            this.dgRawData.TabIndex = 1;
            this.dgRawData.MouseEnter += new System.EventHandler(this.dgRawData_MouseEnter);
            // 
            // tpInfo
            // 
            this.tpInfo.AutoScroll = true;
            this.tpInfo.Controls.Add(this.gbInfoDescription);
            this.tpInfo.Controls.Add(this.gbWorkloadSettings);
            this.tpInfo.Controls.Add(this.gbScenario);
            this.tpInfo.Controls.Add(this.gbCustomCommandLine);
            this.tpInfo.Controls.Add(this.txtTestName);
            this.tpInfo.Location = new System.Drawing.Point(4, 22);
            this.tpInfo.Name = "tpInfo";
            this.tpInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpInfo.Size = new System.Drawing.Size(772, 452);
            this.tpInfo.TabIndex = 5;
            this.tpInfo.Text = "Test Information";
            this.tpInfo.UseVisualStyleBackColor = true;
            // 
            // gbCustomCommandLine
            // 
            this.gbCustomCommandLine.Controls.Add(this.txtCCL);
            this.gbCustomCommandLine.Location = new System.Drawing.Point(8, 133);
            this.gbCustomCommandLine.Name = "gbCustomCommandLine";
            this.gbCustomCommandLine.Size = new System.Drawing.Size(754, 95);
            this.gbCustomCommandLine.TabIndex = 5;
            this.gbCustomCommandLine.TabStop = false;
            this.gbCustomCommandLine.Text = "Custom Command Line";
            // 
            // txtCCL
            // 
            this.txtCCL.AutoSize = true;
            this.txtCCL.Location = new System.Drawing.Point(6, 27);
            this.txtCCL.Name = "txtCCL";
            this.txtCCL.Size = new System.Drawing.Size(180, 13);
            this.txtCCL.TabIndex = 2;
            this.txtCCL.Text = "Custom command line was not found";
            this.txtCCL.Click += new System.EventHandler(this.txtCCL_Click);
            // 
            // txtTestName
            // 
            this.txtTestName.AutoSize = true;
            this.txtTestName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtTestName.Location = new System.Drawing.Point(11, 9);
            this.txtTestName.Name = "txtTestName";
            this.txtTestName.Size = new System.Drawing.Size(227, 20);
            this.txtTestName.TabIndex = 4;
            this.txtTestName.Text = "Test name could not be loaded";
            // 
            // ctmVSImaxChart
            // 
            this.ctmVSImaxChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportGraphToolStripMenuItem,
            this.setaxisValuesToolStripMenuItem1,
            this.showlegendToolStripMenuItem1,
            this.showToolStripMenuItem,
            this.showVSImaxValueToolStripMenuItem});
            this.ctmVSImaxChart.Name = "ctmVSImaxChart";
            this.ctmVSImaxChart.Size = new System.Drawing.Size(122, 114);
            // 
            // exportGraphToolStripMenuItem
            // 
            this.exportGraphToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pNGToolStripMenuItem});
            this.exportGraphToolStripMenuItem.Name = "exportGraphToolStripMenuItem";
            this.exportGraphToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.exportGraphToolStripMenuItem.Text = "&Save as...";
            // 
            // pNGToolStripMenuItem
            // 
            this.pNGToolStripMenuItem.Name = "pNGToolStripMenuItem";
            this.pNGToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.pNGToolStripMenuItem.Text = "&Image";
            // 
            // setaxisValuesToolStripMenuItem1
            // 
            this.setaxisValuesToolStripMenuItem1.Name = "setaxisValuesToolStripMenuItem1";
            this.setaxisValuesToolStripMenuItem1.Size = new System.Drawing.Size(121, 22);
            // 
            // showlegendToolStripMenuItem1
            // 
            this.showlegendToolStripMenuItem1.Name = "showlegendToolStripMenuItem1";
            this.showlegendToolStripMenuItem1.Size = new System.Drawing.Size(121, 22);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            // 
            // showVSImaxValueToolStripMenuItem
            // 
            this.showVSImaxValueToolStripMenuItem.Name = "showVSImaxValueToolStripMenuItem";
            this.showVSImaxValueToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            // 
            // ctmDetailBottom
            // 
            this.ctmDetailBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deselectToolStripMenuItem,
            this.selectallToolStripMenuItem,
            this.disableAllToolStripMenuItem});
            this.ctmDetailBottom.Name = "ctmDetailBottom";
            this.ctmDetailBottom.Size = new System.Drawing.Size(170, 70);
            this.ctmDetailBottom.Opening += new System.ComponentModel.CancelEventHandler(this.ctmDetailBottom_Opening);
            // 
            // deselectToolStripMenuItem
            // 
            this.deselectToolStripMenuItem.Name = "deselectToolStripMenuItem";
            this.deselectToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.deselectToolStripMenuItem.Text = "De&select highlight";
            this.deselectToolStripMenuItem.Click += new System.EventHandler(this.deselectToolStripMenuItem_Click);
            // 
            // selectallToolStripMenuItem
            // 
            this.selectallToolStripMenuItem.Name = "selectallToolStripMenuItem";
            this.selectallToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.selectallToolStripMenuItem.Text = "&Enable all";
            this.selectallToolStripMenuItem.Click += new System.EventHandler(this.selectallToolStripMenuItem_Click);
            // 
            // disableAllToolStripMenuItem
            // 
            this.disableAllToolStripMenuItem.Name = "disableAllToolStripMenuItem";
            this.disableAllToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.disableAllToolStripMenuItem.Text = "&Disable all";
            this.disableAllToolStripMenuItem.Click += new System.EventHandler(this.disableAllToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView2);
            this.splitContainer1.Size = new System.Drawing.Size(641, 446);
            this.splitContainer1.SplitterDistance = 341;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.textBox1);
            this.splitContainer2.Panel2.Controls.Add(this.label2);
            this.splitContainer2.Panel2.Controls.Add(this.textBox2);
            this.splitContainer2.Panel2.Controls.Add(this.label3);
            this.splitContainer2.Panel2.Controls.Add(this.textBox3);
            this.splitContainer2.Panel2.Controls.Add(this.checkBox1);
            this.splitContainer2.Panel2.Controls.Add(this.label4);
            this.splitContainer2.Panel2.Controls.Add(this.button1);
            this.splitContainer2.Panel2.Controls.Add(this.textBox4);
            this.splitContainer2.Panel2Collapsed = true;
            this.splitContainer2.Size = new System.Drawing.Size(641, 341);
            this.splitContainer2.SplitterDistance = 282;
            this.splitContainer2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(471, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "Max:";
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(507, 14);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(45, 20);
            this.textBox1.TabIndex = 38;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(336, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 35;
            this.label2.Text = "Response Min:";
            // 
            // textBox2
            // 
            this.textBox2.Enabled = false;
            this.textBox2.Location = new System.Drawing.Point(420, 14);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(45, 20);
            this.textBox2.TabIndex = 36;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(249, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 33;
            this.label3.Text = "Max:";
            // 
            // textBox3
            // 
            this.textBox3.Enabled = false;
            this.textBox3.Location = new System.Drawing.Point(285, 14);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(45, 20);
            this.textBox3.TabIndex = 34;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(7, 16);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(121, 17);
            this.checkBox1.TabIndex = 30;
            this.checkBox1.Text = "Automatically &detect";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.Location = new System.Drawing.Point(125, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 31;
            this.label4.Text = "Session Min:";
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(558, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 39;
            this.button1.Text = "&Apply";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // textBox4
            // 
            this.textBox4.Enabled = false;
            this.textBox4.Location = new System.Drawing.Point(198, 14);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(45, 20);
            this.textBox4.TabIndex = 32;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToResizeColumns = false;
            this.dataGridView2.AllowUserToResizeRows = false;
            this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView2.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView2.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn3,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewImageColumn3});
            this.dataGridView2.ContextMenuStrip = this.ctmDetailBottom;
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Location = new System.Drawing.Point(0, 0);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.Size = new System.Drawing.Size(641, 101);
            this.dataGridView2.TabIndex = 3;
            // 
            // dataGridViewCheckBoxColumn3
            // 
            this.dataGridViewCheckBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn3.FillWeight = 10F;
            this.dataGridViewCheckBoxColumn3.HeaderText = "";
            this.dataGridViewCheckBoxColumn3.Name = "dataGridViewCheckBoxColumn3";
            this.dataGridViewCheckBoxColumn3.Width = 40;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "Name";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn3.FillWeight = 25F;
            this.dataGridViewImageColumn3.HeaderText = "Line Color";
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.ReadOnly = true;
            this.dataGridViewImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn3.Width = 101;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.Location = new System.Drawing.Point(3, 3);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.splitContainer4);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.dataGridView3);
            this.splitContainer3.Size = new System.Drawing.Size(641, 446);
            this.splitContainer3.SplitterDistance = 341;
            this.splitContainer3.TabIndex = 0;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.label5);
            this.splitContainer4.Panel2.Controls.Add(this.textBox5);
            this.splitContainer4.Panel2.Controls.Add(this.label6);
            this.splitContainer4.Panel2.Controls.Add(this.textBox6);
            this.splitContainer4.Panel2.Controls.Add(this.label7);
            this.splitContainer4.Panel2.Controls.Add(this.textBox7);
            this.splitContainer4.Panel2.Controls.Add(this.checkBox2);
            this.splitContainer4.Panel2.Controls.Add(this.label8);
            this.splitContainer4.Panel2.Controls.Add(this.button2);
            this.splitContainer4.Panel2.Controls.Add(this.textBox8);
            this.splitContainer4.Panel2Collapsed = true;
            this.splitContainer4.Size = new System.Drawing.Size(641, 341);
            this.splitContainer4.SplitterDistance = 282;
            this.splitContainer4.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Enabled = false;
            this.label5.Location = new System.Drawing.Point(471, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "Max:";
            // 
            // textBox5
            // 
            this.textBox5.Enabled = false;
            this.textBox5.Location = new System.Drawing.Point(507, 14);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(45, 20);
            this.textBox5.TabIndex = 38;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Enabled = false;
            this.label6.Location = new System.Drawing.Point(336, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 13);
            this.label6.TabIndex = 35;
            this.label6.Text = "Response Min:";
            // 
            // textBox6
            // 
            this.textBox6.Enabled = false;
            this.textBox6.Location = new System.Drawing.Point(420, 14);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(45, 20);
            this.textBox6.TabIndex = 36;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Enabled = false;
            this.label7.Location = new System.Drawing.Point(249, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 33;
            this.label7.Text = "Max:";
            // 
            // textBox7
            // 
            this.textBox7.Enabled = false;
            this.textBox7.Location = new System.Drawing.Point(285, 14);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(45, 20);
            this.textBox7.TabIndex = 34;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(7, 16);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(121, 17);
            this.checkBox2.TabIndex = 30;
            this.checkBox2.Text = "Automatically &detect";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Enabled = false;
            this.label8.Location = new System.Drawing.Point(125, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 13);
            this.label8.TabIndex = 31;
            this.label8.Text = "Session Min:";
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(558, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 39;
            this.button2.Text = "&Apply";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // textBox8
            // 
            this.textBox8.Enabled = false;
            this.textBox8.Location = new System.Drawing.Point(198, 14);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(45, 20);
            this.textBox8.TabIndex = 32;
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.AllowUserToResizeColumns = false;
            this.dataGridView3.AllowUserToResizeRows = false;
            this.dataGridView3.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView3.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView3.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn4,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewImageColumn4});
            this.dataGridView3.ContextMenuStrip = this.ctmDetailBottom;
            this.dataGridView3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView3.Location = new System.Drawing.Point(0, 0);
            this.dataGridView3.MultiSelect = false;
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.RowHeadersVisible = false;
            this.dataGridView3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView3.Size = new System.Drawing.Size(641, 101);
            this.dataGridView3.TabIndex = 3;
            // 
            // dataGridViewCheckBoxColumn4
            // 
            this.dataGridViewCheckBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn4.FillWeight = 10F;
            this.dataGridViewCheckBoxColumn4.HeaderText = "";
            this.dataGridViewCheckBoxColumn4.Name = "dataGridViewCheckBoxColumn4";
            this.dataGridViewCheckBoxColumn4.Width = 40;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.HeaderText = "Name";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewImageColumn4
            // 
            this.dataGridViewImageColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn4.FillWeight = 25F;
            this.dataGridViewImageColumn4.HeaderText = "Line Color";
            this.dataGridViewImageColumn4.Name = "dataGridViewImageColumn4";
            this.dataGridViewImageColumn4.ReadOnly = true;
            this.dataGridViewImageColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn4.Width = 101;
            // 
            // gbWorkloadSettings
            // 
            this.gbWorkloadSettings.AutoSize = true;
            this.gbWorkloadSettings.Controls.Add(this.txtWorkloadLanguage);
            this.gbWorkloadSettings.Controls.Add(this.txtOfficeVersion);
            this.gbWorkloadSettings.Controls.Add(this.lblWorkloadLanguage);
            this.gbWorkloadSettings.Controls.Add(this.lblOfficeVersion);
            this.gbWorkloadSettings.Location = new System.Drawing.Point(6, 234);
            this.gbWorkloadSettings.Name = "gbWorkloadSettings";
            this.gbWorkloadSettings.Size = new System.Drawing.Size(756, 83);
            this.gbWorkloadSettings.TabIndex = 7;
            this.gbWorkloadSettings.TabStop = false;
            this.gbWorkloadSettings.Text = "Workload Settings";
            // 
            // txtWorkloadLanguage
            // 
            this.txtWorkloadLanguage.AutoSize = true;
            this.txtWorkloadLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtWorkloadLanguage.Location = new System.Drawing.Point(145, 52);
            this.txtWorkloadLanguage.Name = "txtWorkloadLanguage";
            this.txtWorkloadLanguage.Size = new System.Drawing.Size(174, 13);
            this.txtWorkloadLanguage.TabIndex = 7;
            this.txtWorkloadLanguage.Text = "Workload Language was not found";
            // 
            // txtOfficeVersion
            // 
            this.txtOfficeVersion.AutoSize = true;
            this.txtOfficeVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtOfficeVersion.Location = new System.Drawing.Point(145, 28);
            this.txtOfficeVersion.Name = "txtOfficeVersion";
            this.txtOfficeVersion.Size = new System.Drawing.Size(143, 13);
            this.txtOfficeVersion.TabIndex = 6;
            this.txtOfficeVersion.Text = "Office Version was not found";
            // 
            // lblWorkloadLanguage
            // 
            this.lblWorkloadLanguage.AutoSize = true;
            this.lblWorkloadLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWorkloadLanguage.Location = new System.Drawing.Point(6, 52);
            this.lblWorkloadLanguage.Name = "lblWorkloadLanguage";
            this.lblWorkloadLanguage.Size = new System.Drawing.Size(121, 13);
            this.lblWorkloadLanguage.TabIndex = 5;
            this.lblWorkloadLanguage.Text = "Workload Language";
            // 
            // lblOfficeVersion
            // 
            this.lblOfficeVersion.AutoSize = true;
            this.lblOfficeVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOfficeVersion.Location = new System.Drawing.Point(6, 28);
            this.lblOfficeVersion.Name = "lblOfficeVersion";
            this.lblOfficeVersion.Size = new System.Drawing.Size(87, 13);
            this.lblOfficeVersion.TabIndex = 1;
            this.lblOfficeVersion.Text = "Office Version";
            // 
            // gbScenario
            // 
            this.gbScenario.AutoSize = true;
            this.gbScenario.Controls.Add(this.txtWorkloadName);
            this.gbScenario.Controls.Add(this.txtSequentialInterval);
            this.gbScenario.Controls.Add(this.txtNumberSessions);
            this.gbScenario.Controls.Add(this.lblSequentialInterval);
            this.gbScenario.Controls.Add(this.lblNumberSessions);
            this.gbScenario.Controls.Add(this.lblWorkloadName);
            this.gbScenario.Location = new System.Drawing.Point(8, 323);
            this.gbScenario.Name = "gbScenario";
            this.gbScenario.Size = new System.Drawing.Size(754, 124);
            this.gbScenario.TabIndex = 8;
            this.gbScenario.TabStop = false;
            this.gbScenario.Text = "Scenario";
            // 
            // txtWorkloadName
            // 
            this.txtWorkloadName.AutoSize = true;
            this.txtWorkloadName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtWorkloadName.Location = new System.Drawing.Point(145, 28);
            this.txtWorkloadName.Name = "txtWorkloadName";
            this.txtWorkloadName.Size = new System.Drawing.Size(152, 13);
            this.txtWorkloadName.TabIndex = 8;
            this.txtWorkloadName.Text = "Workload name was not found";
            // 
            // txtSequentialInterval
            // 
            this.txtSequentialInterval.AutoSize = true;
            this.txtSequentialInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtSequentialInterval.Location = new System.Drawing.Point(145, 82);
            this.txtSequentialInterval.Name = "txtSequentialInterval";
            this.txtSequentialInterval.Size = new System.Drawing.Size(165, 13);
            this.txtSequentialInterval.TabIndex = 7;
            this.txtSequentialInterval.Text = "Sequential Interval was not found";
            // 
            // txtNumberSessions
            // 
            this.txtNumberSessions.AutoSize = true;
            this.txtNumberSessions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtNumberSessions.Location = new System.Drawing.Point(145, 55);
            this.txtNumberSessions.Name = "txtNumberSessions";
            this.txtNumberSessions.Size = new System.Drawing.Size(171, 13);
            this.txtNumberSessions.TabIndex = 6;
            this.txtNumberSessions.Text = "Number of Sessions was not found";
            // 
            // lblSequentialInterval
            // 
            this.lblSequentialInterval.AutoSize = true;
            this.lblSequentialInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSequentialInterval.Location = new System.Drawing.Point(6, 82);
            this.lblSequentialInterval.Name = "lblSequentialInterval";
            this.lblSequentialInterval.Size = new System.Drawing.Size(114, 13);
            this.lblSequentialInterval.TabIndex = 5;
            this.lblSequentialInterval.Text = "Sequential Interval";
            // 
            // lblNumberSessions
            // 
            this.lblNumberSessions.AutoSize = true;
            this.lblNumberSessions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumberSessions.Location = new System.Drawing.Point(6, 55);
            this.lblNumberSessions.Name = "lblNumberSessions";
            this.lblNumberSessions.Size = new System.Drawing.Size(119, 13);
            this.lblNumberSessions.TabIndex = 5;
            this.lblNumberSessions.Text = "Number of Sessions";
            // 
            // lblWorkloadName
            // 
            this.lblWorkloadName.AutoSize = true;
            this.lblWorkloadName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWorkloadName.Location = new System.Drawing.Point(6, 28);
            this.lblWorkloadName.Name = "lblWorkloadName";
            this.lblWorkloadName.Size = new System.Drawing.Size(61, 13);
            this.lblWorkloadName.TabIndex = 0;
            this.lblWorkloadName.Text = "Workload";
            // 
            // gbInfoDescription
            // 
            this.gbInfoDescription.AutoSize = true;
            this.gbInfoDescription.Controls.Add(this.txtTestDescription);
            this.gbInfoDescription.Location = new System.Drawing.Point(8, 32);
            this.gbInfoDescription.Name = "gbInfoDescription";
            this.gbInfoDescription.Size = new System.Drawing.Size(754, 95);
            this.gbInfoDescription.TabIndex = 9;
            this.gbInfoDescription.TabStop = false;
            this.gbInfoDescription.Text = "Description";
            // 
            // txtTestDescription
            // 
            this.txtTestDescription.AutoSize = true;
            this.txtTestDescription.Location = new System.Drawing.Point(6, 27);
            this.txtTestDescription.Name = "txtTestDescription";
            this.txtTestDescription.Size = new System.Drawing.Size(130, 13);
            this.txtTestDescription.TabIndex = 2;
            this.txtTestDescription.Text = "Description was not found";
            // 
            // frmChartChild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 481);
            this.Controls.Add(this.tcMainChart);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChartChild";
            this.Text = "frmChartChild";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmChartChild_FormClosed);
            this.Shown += new System.EventHandler(this.frmChartChild_Shown);
            this.tcMainChart.ResumeLayout(false);
            this.tpData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
            this.tpRawData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRawData)).EndInit();
            this.tpInfo.ResumeLayout(false);
            this.tpInfo.PerformLayout();
            this.gbCustomCommandLine.ResumeLayout(false);
            this.gbCustomCommandLine.PerformLayout();
            this.ctmVSImaxChart.ResumeLayout(false);
            this.ctmDetailBottom.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.Panel2.PerformLayout();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            this.gbWorkloadSettings.ResumeLayout(false);
            this.gbWorkloadSettings.PerformLayout();
            this.gbScenario.ResumeLayout(false);
            this.gbScenario.PerformLayout();
            this.gbInfoDescription.ResumeLayout(false);
            this.gbInfoDescription.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.TabControl tcMainChart;

        internal System.Windows.Forms.ContextMenuStrip ctmVSImaxChart;
        internal System.Windows.Forms.ToolStripMenuItem setaxisValuesToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem showlegendToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem showVSImaxValueToolStripMenuItem;
        internal System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ContextMenuStrip ctmDetailBottom;
        private System.Windows.Forms.ToolStripMenuItem selectallToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableAllToolStripMenuItem;
        internal System.Windows.Forms.SplitContainer splitContainer2;
        internal System.Windows.Forms.SplitContainer splitContainer3;
        internal System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.DataGridView dataGridView3;

        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;

        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn4;

        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.SaveFileDialog dlgSaveGraph;
        private System.Windows.Forms.SaveFileDialog dlgSaveCombinedTest;
        private System.Windows.Forms.ToolStripMenuItem exportGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pNGToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tpData;
        private System.Windows.Forms.DataGridView dgData;
        private System.Windows.Forms.TabPage tpInfo;

        private System.Windows.Forms.TabPage tpRawData;
        private System.Windows.Forms.DataGridView dgRawData;
        private System.Windows.Forms.ToolStripMenuItem deselectToolStripMenuItem;
        private System.Windows.Forms.Label txtTestName;
        private System.Windows.Forms.GroupBox gbCustomCommandLine;
        private System.Windows.Forms.Label txtCCL;
        private System.Windows.Forms.GroupBox gbInfoDescription;
        private System.Windows.Forms.Label txtTestDescription;

        private System.Windows.Forms.GroupBox gbWorkloadSettings;
        private System.Windows.Forms.Label txtWorkloadLanguage;
        private System.Windows.Forms.Label txtOfficeVersion;
        private System.Windows.Forms.Label lblWorkloadLanguage;
        private System.Windows.Forms.Label lblOfficeVersion;
        private System.Windows.Forms.GroupBox gbScenario;
        private System.Windows.Forms.Label txtWorkloadName;
        private System.Windows.Forms.Label txtSequentialInterval;
        private System.Windows.Forms.Label txtNumberSessions;
        private System.Windows.Forms.Label lblSequentialInterval;
        private System.Windows.Forms.Label lblNumberSessions;
        private System.Windows.Forms.Label lblWorkloadName;
    }
}
