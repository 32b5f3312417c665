namespace NorreVan.Forms
{
    partial class frmChartCompare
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChartCompare));
            this.exportGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pNGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setaxisValuesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.showlegendToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showVSImaxValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tcMainChart = new System.Windows.Forms.TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.tcMainChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportGraphToolStripMenuItem
            // 
            this.exportGraphToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pNGToolStripMenuItem});
            this.exportGraphToolStripMenuItem.Name = "exportGraphToolStripMenuItem";
            this.exportGraphToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.exportGraphToolStripMenuItem.Text = "&Save as...";
            // 
            // pNGToolStripMenuItem
            // 
            this.pNGToolStripMenuItem.Name = "pNGToolStripMenuItem";
            this.pNGToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.pNGToolStripMenuItem.Text = "&Image";
            this.pNGToolStripMenuItem.Click += new System.EventHandler(this.pNGToolStripMenuItem_Click);
            // 
            // setaxisValuesToolStripMenuItem1
            // 
            this.setaxisValuesToolStripMenuItem1.CheckOnClick = true;
            this.setaxisValuesToolStripMenuItem1.Name = "setaxisValuesToolStripMenuItem1";
            this.setaxisValuesToolStripMenuItem1.Size = new System.Drawing.Size(198, 22);
            this.setaxisValuesToolStripMenuItem1.Text = "Set &axis values";
            // 
            // showlegendToolStripMenuItem1
            // 
            this.showlegendToolStripMenuItem1.Checked = true;
            this.showlegendToolStripMenuItem1.CheckOnClick = true;
            this.showlegendToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showlegendToolStripMenuItem1.Name = "showlegendToolStripMenuItem1";
            this.showlegendToolStripMenuItem1.Size = new System.Drawing.Size(198, 22);
            this.showlegendToolStripMenuItem1.Text = "Show &legend";
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Checked = true;
            this.showToolStripMenuItem.CheckOnClick = true;
            this.showToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.showToolStripMenuItem.Text = "Show &selection window";
            // 
            // showVSImaxValueToolStripMenuItem
            // 
            this.showVSImaxValueToolStripMenuItem.CheckOnClick = true;
            this.showVSImaxValueToolStripMenuItem.Name = "showVSImaxValueToolStripMenuItem";
            this.showVSImaxValueToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.showVSImaxValueToolStripMenuItem.Text = "Show JALDANIX&max value";
            // 
            // chart1
            // 
            this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.AxisX.MinorGrid.Enabled = true;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MinorGrid.Enabled = true;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.CursorX.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.CursorX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.CursorY.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.CursorY.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(300, 300);
            this.chart1.TabIndex = 2;
            this.chart1.Text = "chart1";
            // 
            // tpGeneral
            // 
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(647, 452);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Loading...";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // tcMainChart
            // 
            this.tcMainChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcMainChart.Controls.Add(this.tpGeneral);
            this.tcMainChart.Cursor = System.Windows.Forms.Cursors.Default;
            this.tcMainChart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tcMainChart.Location = new System.Drawing.Point(0, 0);
            this.tcMainChart.Multiline = true;
            this.tcMainChart.Name = "tcMainChart";
            this.tcMainChart.SelectedIndex = 0;
            this.tcMainChart.Size = new System.Drawing.Size(655, 478);
            this.tcMainChart.TabIndex = 0;
            // 
            // frmChartCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 481);
            this.Controls.Add(this.tcMainChart);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChartCompare";
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.tcMainChart.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ToolStripMenuItem exportGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pNGToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem setaxisValuesToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem showlegendToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem showVSImaxValueToolStripMenuItem;
        internal System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.TabPage tpGeneral;
        internal System.Windows.Forms.TabControl tcMainChart;
    }
}
