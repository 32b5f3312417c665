using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using System.Data;
using NorreVan.Controls;
using NorreVan.Forms;
using Login.Libraries.Library;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Resources;

namespace NorreVan
{
    /// <summary>
    /// Each instance owns its own Chart, grid, toolbar and label dictionaries. Callers may share
    /// the Settings Hashtable and the log entries across instances, as the report handler does when
    /// it builds its off-screen charts.
    /// </summary>
    public class ChartClass : iChartClass, IChartData
    {
		/// <summary>
		/// Fractions of the visible axis span used by ApplySettings and the PrePaint handler to
		/// place the VSImaxInfo label point, measured from each axis minimum. For example, X 0..100
		/// and Y 0..5000 put the point at (20, 3500).
		/// </summary>
		private const Double AxisXPos = 0.2;
		private const Double AxisYPos = 0.7;

        /// <summary>
        /// Also names the grid ("dg_" + name), the legend and the Chart ("chrt" + name).
        /// ctmChart_Opening compares the chart name to "chrtVSIMax", so a chart built with
        /// chartName "VSIMax" is the one that offers the VSImax menu item.
        /// </summary>
        public string chartName;
        
        public Boolean pro = true;
        public string chartDisplayName { get; set; } //display name shown in overview and detail graphs
        /// <summary>
        /// One row per series. Column 0 is the enabled checkbox, column 1 the series name, and the
        /// last column a colour swatch. With EnableMultipliers, a source column and an editable
        /// scale-factor column sit before the swatch. Each row's Tag holds the chart Series that
        /// the row controls.
        /// </summary>
        public DataGridView dgView;
        private DataGridViewCheckBoxColumn dataGridViewCheckCustomBoxColumn;
        private DataGridViewTextBoxColumn dataGridViewTextCustomBoxColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxMultiplierColumn;
        private DataGridViewImageColumn dataGridViewImageCustomColumn;
        /// <summary>
        /// Reused for every swatch double-click. It is pre-filled with the clicked series' current
        /// colour before it opens.
        /// </summary>
        private System.Windows.Forms.ColorDialog dlgColor;

        private ChartArea chartArea;
        private Chart chart;
        /// <summary>
        /// Stays false unless one of the three- or four-argument constructors sets it.
        /// initializeComponents reads it to put an image behind the chart area.
        /// </summary>
        private bool beta;
        /// <summary>
        /// Returns null until initializeComponents has created the chart.
        /// </summary>
        public Chart GetChart
        {
            get
            {
                return this.chart;
            }
        }

        private Legend legend;
        /// <summary>
        /// getTitleByDisplayName searches this list while AddData creates series. It therefore has
        /// to be assigned before AddData for series to get a Title, which drives the "(n)" source
        /// prefix and the scale-factor cell in AddSerieEntry.
        /// </summary>
        public List<CSVColumn> Titles = null;
        /// <summary>
        /// Assigned by addCBCustom. The combo box handler, ctmChart_Opening and SaveImage all
        /// dereference it, so it must be set before any of them runs.
        /// </summary>
        public TabPageControl parent;

        private frmGraphSlider graphSlider;
        /// <summary>
        /// Created on the first Scale click and then kept, so its state carries over between
        /// openings. chart_Paint also checks its ClickAgain flag on every repaint.
        /// </summary>
        private frmGraphControls graphControls;

        /// <summary>
        /// Axis extents copied from the chart before every paint. ApplySettings uses them as
        /// fallbacks for empty custom-range boxes, and the axis-values menu uses them to pre-fill
        /// those boxes. Because AxisValues is a struct held in a field, assignments such as
        /// autoValues.XMin = ... change this field in place.
        /// </summary>
        private AxisValues autoValues = new AxisValues();
        /// <summary>
        /// Keys are lowercased column names. Every lookup lowercases its argument first, so
        /// matching ignores case.
        /// </summary>
        private Dictionary<string,string> ColumnNameToLabels = new Dictionary<string,string>();
        /// <summary>
        /// Filled in PopulateLabels. GetType consults it before applying its other rules.
        /// </summary>
        private Dictionary<string, SeriesChartType> ColumnNameToSerieType = new Dictionary<string,SeriesChartType>();
        /// <summary>
        /// Holds each SerieClass created by AddData, AddVSIData and AddSerieEntryCopy, and
        /// ApplyMultipliers walks it. Series added through the Series overload of AddSerieEntry,
        /// including compare data, are not in it.
        /// </summary>
        public List<SerieClass> SeriesList = new List<SerieClass>();
        /// <summary>
        /// Distinct source keys in first-seen order. A key's position plus one becomes the "(n)"
        /// prefix that AddSerieEntry puts before a series name.
        /// </summary>
        private List<String> listOfSources = new List<String>();

        /// <summary>
        /// Chooses the five-column grid layout in initializeComponents and the cell indexes that
        /// AddSerieEntry writes to. Set it before initializeComponents and leave it unchanged once
        /// rows exist.
        /// </summary>
        public bool EnableMultipliers = false;

        /// <summary>
        /// Set to checked in initializeComponents, which sends ApplySettings down the auto-scale
        /// path. When unchecked, the four text boxes below supply the custom X (session) and Y
        /// (response) range.
        /// </summary>
        private CheckBox cbCustomAuto = new CheckBox();
        private TextBox tbCustomSessionMax = new TextBox();
        private TextBox tbCustomSessionMin = new TextBox();
        private TextBox tbCustomResponseMax = new TextBox();
        private TextBox tbCustomResponseMin = new TextBox();
        private Button btnZoom = new BorderlessButton();
 
        /// <summary>
        /// Hidden until zoom mode is turned on. btnZoom_Click shifts this button and cbCustomChange
        /// sideways when the state changes.
        /// </summary>
        public Button btnZoomReset = new Button();
        /// <summary>
        /// Toggled by btnZoom_Click. The mouse-move and mouse-up handlers do nothing while it is
        /// false.
        /// </summary>
        private bool zoomMouseMode = false;
        /// <summary>
        /// Starts hidden. AddData shows it when called with enableSlider set.
        /// </summary>
        public Button btnSlider = new BorderlessButton();
        private Button btnGraphControls = new BorderlessButton();
        /// <summary>
        /// Created in initializeComponents, so calling showCBControl or addCBCustom before that
        /// throws NullReferenceException.
        /// </summary>
        public ComboBox cbCustomChange;

        /// <summary>
        /// The top panel holds scCustomTop (the chart and the toolbar) and the bottom panel holds
        /// the grid. The "Show selection window" menu item collapses that bottom panel.
        /// </summary>
        public SplitContainer scCustom = new SplitContainer();
        private SplitContainer scCustomTop = new SplitContainer();

        /// <summary>
        /// Keyed configuration read throughout the class. Values read with (int) casts must be
        /// stored as boxed ints: unboxing another type throws InvalidCastException, and a missing
        /// key yields null, which throws NullReferenceException. LocalCacheLocation must be present
        /// before initializeComponents.
        /// </summary>
        public Hashtable Settings = new Hashtable();
        /// <summary>
        /// The log that the VSImax, baseline and report methods query. Its LogVersion of 4, 5 or 6
        /// selects which group of settings keys (plain, "41"/"V41" or "STR"/"VSTR") they read.
        /// </summary>
        public VSILogEntry SelectedLog = new VSILogEntry();
        /// <summary>
        /// Used instead of SelectedLog when combine is true. AddLinesAndSuch then reads the version
        /// of entry 0 only, so the list must not be empty at that point.
        /// </summary>
        public List<VSILogEntry> SelectedLogs = new List<VSILogEntry>(); 
        public bool combine = false;
        /// <summary>
        /// Read by AddData for each series it creates, which moves those series to the secondary Y
        /// axis. It also passes the current Y2 maximum to SerieClass.
        /// </summary>
        public bool UseRightAxis = false;

        /// <summary>
        /// Grid row whose series is currently drawn thick, with -1 meaning none.
        /// dgView_SelectionChanged restores that series before it highlights the next one.
        /// </summary>
        private int _VSImaxPrevRowIndex = -1;

        private Point mousePos = new Point(0, 0);
        /// <summary>
        /// The mouse-up handler only acts while this is true, and it measures the drag rectangle
        /// from initialPos.
        /// </summary>
        private bool trace = false;
        private Point initialPos = new Point(0, 0);

        private ContextMenuStrip ctmDetailBottom;
        private ToolStripMenuItem selectallToolStripMenuItem;
        private ToolStripMenuItem disableAllToolStripMenuItem;
        private ToolStripMenuItem deselectToolStripMenuItem;
        private ContextMenuStrip ctmChart;
        private ToolStripMenuItem setaxisValuesToolStripMenuItem1;
        private ToolStripMenuItem showlegendToolStripMenuItem1;
        private ToolStripMenuItem showToolStripMenuItem;
        private ToolStripMenuItem showVSImaxValueToolStripMenuItem;
        private ToolStripMenuItem exportGraphToolStripMenuItem;
        private ToolStripMenuItem pNGToolStripMenuItem;
        /// <summary>
        /// A single dialog shared by every export. Its FilterIndex must stay in step with the
        /// filter string and the switch in SaveImage.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog dlgSaveGraph = new System.Windows.Forms.SaveFileDialog();

        private List<Login.Libraries.Library.Structures.StripLineInfo> StripLineList = new List<Login.Libraries.Library.Structures.StripLineInfo>();

        /// <summary>
        /// Standard constructor used by all charts except the detailed chart. Calling this constructor means that the chart will be a fixed size depending on the size of the window. No
        /// scrollbars will appear in this mode. This also means that no slider is available for this chart.
        /// </summary>
        /// <param name="chartName">A customly chosen name for this chart.</param>
        /// <param name="chartDisplayName">The title of the graph which</param>
        public ChartClass(string chartName, string chartDisplayName)
        {
            // Only the names are set here. No controls exist until initializeComponents runs, and
            // beta and UseRightAxis keep their false defaults.
            this.chartName = chartName;
            this.chartDisplayName = chartDisplayName;
            // PopulateLabels fills per-instance dictionaries with Dictionary.Add, which throws on
            // a repeated key, so each instance must run it exactly once. Every constructor calls
            // it once.
            this.PopulateLabels();
        }

        /// <summary>
        /// Overrride
        /// </summary>
        /// <param name="chartName"></param>
        /// <param name="chartDisplayName"></param>
        /// <param name="isBeta">Used by the WSLD, NSLD, WFO, NFP, ZHC and ZNC comparison charts. This experimental function shows an embedded image in the back of the window to indicate that these comparison charts are only in BETA.</param>
        public ChartClass(string chartName, string chartDisplayName, bool isBeta)
        {
            // Same as the two-argument constructor, but it records isBeta for initializeComponents
            // to read.
            this.chartName = chartName;
            this.beta = isBeta;
            this.chartDisplayName = chartDisplayName;
            this.PopulateLabels();
        }

        /// <summary>
        /// Overrride
        /// </summary>
        /// <param name="chartName"></param>
        /// <param name="chartDisplayName"></param>
        /// <param name="isBeta"></param>
        /// <param name="useRightAxis">When set to true the chart will draw an additional right axis.</param>
        public ChartClass(string chartName, string chartDisplayName, bool isBeta, bool useRightAxis)
        {
            this.chartName = chartName;
            this.beta = isBeta;
            // Only series that AddData creates after this point are affected, because AddData
            // reads the flag per call.
            this.UseRightAxis = useRightAxis;
            this.chartDisplayName = chartDisplayName;
            this.PopulateLabels();
        }

        /// <summary>
        /// Makes the control that enables shifting between tabpages appear on the chart. This is used by all overlay charts.
        /// </summary>
        public void showCBControl()
        {
            // The combo box starts hidden when initializeComponents creates it, and this method
            // makes it visible.
            this.cbCustomChange.Visible = true;
        }

        /// <summary>
        /// Adds an entry in the dropdown that allows changing the visible tabpage that corresponds to this chart.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="index"></param>
        /// <param name="parents"></param>
        /// <remarks>
        /// Used by ChartClassOverlay and overridden by ChartClassOverlayDetailed to get other elements to function.
        /// </remarks>
        public void addCBCustom(string name, int index, TabPageControl parents)
        {
            // Assigned before the item is added because setting SelectedIndex raises
            // SelectedIndexChanged, and that handler calls into parent.
            parent = parents;

            // A name already in the list is ignored entirely, so the selection does not move in
            // that case. index must be a valid position after the add, or setting SelectedIndex
            // throws ArgumentOutOfRangeException.
            if (!cbCustomChange.Items.Contains(name))
            {
                cbCustomChange.Items.Add(name);
                cbCustomChange.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Initializes the GUI components that make up this chart.
        /// </summary>
        public virtual void initializeComponents()
        {
            // The menus are built first because the grid and the chart are handed ctmDetailBottom
            // and ctmChart further down. Built later, both controls would receive null menus.
            this.initializeContexMenus();

            this.dlgColor = new System.Windows.Forms.ColorDialog();

            // Fix up the cache location
            string LocalCacheLocation = System.Environment.ExpandEnvironmentVariables((Settings["LocalCacheLocation"]).ToString());

            // The expanded path gets a trailing directory separator when it lacks one, so
            // "C:\cache" becomes "C:\cache\". Reading the key throws if Settings has no
            // LocalCacheLocation entry.
            if (LocalCacheLocation.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
            {
                LocalCacheLocation = LocalCacheLocation + Path.DirectorySeparatorChar;
            }

            this.dgView = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckCustomBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextCustomBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxMultiplierColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageCustomColumn = new System.Windows.Forms.DataGridViewImageColumn();
            // 
            // dgView
            // 
            this.dgView.AllowUserToAddRows = false;
            this.dgView.AllowUserToDeleteRows = false;
            this.dgView.AllowUserToResizeColumns = false;
            this.dgView.AllowUserToResizeRows = false;

            this.dgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;

            this.dgView.BackgroundColor = System.Drawing.Color.White;
            this.dgView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // The column set is fixed here. AddSerieEntry writes cells by index and expects this
            // layout: 0 checkbox, 1 name, then either 2 swatch, or 2 source, 3 scale factor and 4
            // swatch.
            if (this.EnableMultipliers)
            {
                this.dgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.dataGridViewCheckCustomBoxColumn,
                this.dataGridViewTextCustomBoxColumn,
                this.dataGridViewTextBoxColumn,
                this.dataGridViewTextBoxMultiplierColumn,
                this.dataGridViewImageCustomColumn});
            }
            else
            {
                this.dgView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.dataGridViewCheckCustomBoxColumn,
                this.dataGridViewTextCustomBoxColumn,
                this.dataGridViewImageCustomColumn});
            }
            this.dgView.ContextMenuStrip = this.ctmDetailBottom;
            this.dgView.Location = new System.Drawing.Point(0, 3);
            this.dgView.MultiSelect = false;
            this.dgView.Name = "dg_" + this.chartName;
            this.dgView.RowHeadersVisible = false;
            this.dgView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgView.Size = new System.Drawing.Size(641, 107);
            this.dgView.TabIndex = 3;
            // The grid handlers cast each row's Tag to Series, which AddSerieEntry sets for every
            // row it adds.
            this.dgView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgView_CellValueChanged);
            this.dgView.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgView_CurrentCellDirtyStateChanged);
            this.dgView.SelectionChanged += new System.EventHandler(this.dgView_SelectionChanged);
            this.dgView.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgView_CellContentDoubleClick);
            // Scale factors are normalised and applied when the user leaves the cell, not when its
            // value changes.
            this.dgView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgView_CellLeave);
            this.dgView.DataBindingComplete +=
                new DataGridViewBindingCompleteEventHandler(this.dgView_DataBindingComplete);

            this.dgView.MouseEnter += new EventHandler(dgView_MouseEnter);

            // 
            // dataGridViewCheckCustomBoxColumn
            // 
            this.dataGridViewCheckCustomBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckCustomBoxColumn.FillWeight = 10F;
            this.dataGridViewCheckCustomBoxColumn.HeaderText = "";
            this.dataGridViewCheckCustomBoxColumn.Name = "dataGridViewCheckCustomBoxColumn2";
            this.dataGridViewCheckCustomBoxColumn.Width = 40;
            // 
            // dataGridViewTextCustomBoxColumn
            // 
            this.dataGridViewTextCustomBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextCustomBoxColumn.HeaderText = "Name";
            this.dataGridViewTextCustomBoxColumn.Name = "dataGridViewTextCustomBoxColumn2";
            this.dataGridViewTextCustomBoxColumn.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn
            // 
            this.dataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn.HeaderText = "Source File";
            this.dataGridViewTextBoxColumn.Name = "dataGridViewTextBoxColumn";
            this.dataGridViewTextBoxColumn.ReadOnly = true;

            this.dataGridViewTextBoxMultiplierColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            // dgView_CellLeave finds this column by the header text "Scale factor". Changing the
            // header disconnects the scaling.
            this.dataGridViewTextBoxMultiplierColumn.HeaderText = "Scale factor";
            this.dataGridViewTextBoxMultiplierColumn.Name = "dataGridViewTextComboBoxColumn2";
            // The only editable grid column. The checkbox column changes series through
            // CellValueChanged instead.
            this.dataGridViewTextBoxMultiplierColumn.ReadOnly = false;

            //
            // dataGridViewImageCustomColumn
            // 
            this.dataGridViewImageCustomColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageCustomColumn.FillWeight = 25F;
            // dgView_CellContentDoubleClick finds this column by the header text "Line Color".
            // Changing the header disconnects the colour picker.
            this.dataGridViewImageCustomColumn.HeaderText = "Line Color";
            this.dataGridViewImageCustomColumn.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageCustomColumn.ReadOnly = true;
            this.dataGridViewImageCustomColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageCustomColumn.Width = 101;

            this.legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
            // 
            // chartArea
            // 
            this.chartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            if (beta)
            {
                // The image is written to the user's temp folder once and reused while the file
                // exists. The chart area loads its back image from that path.
                string betaImage = System.IO.Path.GetTempPath() + "beta.png";
                if (!System.IO.File.Exists(betaImage))
                {
                    Properties.Resources.beta.Save(betaImage);
                }

                this.chartArea.BackImage = betaImage;
                this.chartArea.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Scaled; //this works
                this.chartArea.BackImageTransparentColor = System.Drawing.Color.Transparent;
            }
            this.chartArea.AxisX.LabelStyle.Format = "{#}";
            this.chartArea.AxisY.LabelStyle.Format = "{#}";

            // setGridColorAndGridLinesInterval later gives Y2 a fixed interval of 20 alongside
            // this mode.
            this.chartArea.AxisY2.IntervalAutoMode = IntervalAutoMode.FixedCount;
            this.chartArea.AxisY2.LabelStyle.Format = "{#}";

            this.chart = new Chart();
            this.chart.ContextMenuStrip = this.ctmChart;
            this.legend.Name = this.chartName;
            // 
            // this.chart
            // 
            this.chart.Legends.Add(this.legend);
            this.chart.Name = "chrt" + this.chartName;

            this.chart.Titles.Add(this.chartDisplayName);
            this.chart.TabIndex = 2;
            this.chart.Text = this.chartName;
            // PrePaint runs before every render. It refreshes autoValues, the label position and
            // the grid interval.
            this.chart.PrePaint += new EventHandler<System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs>(chart_PrePaint);
            this.chart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomChart_MouseDown);
            this.chart.MouseUp += new MouseEventHandler(this.CustomChart_MouseUp);
            this.chart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomChart_MouseMove);
            
            this.chart.Paint += new PaintEventHandler(chart_Paint);
            this.chart.ChartAreas.Add(this.chartArea);

            // 
            // scCustom
            //
            this.scCustom.Dock = System.Windows.Forms.DockStyle.Fill;
            // The fixed grid panel keeps its height when the window is resized, so only the chart
            // panel grows.
            this.scCustom.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scCustom.Location = new System.Drawing.Point(3, 3);
            this.scCustom.Name = "scCustom";
            this.scCustom.Orientation = System.Windows.Forms.Orientation.Horizontal;

            this.scCustom.Panel1.Controls.Add(this.scCustomTop);
            this.scCustom.Panel2.Controls.Add(this.dgView);

            this.scCustom.Size = new System.Drawing.Size(641, 446);
            this.scCustom.SplitterDistance = 332;
            this.scCustom.TabIndex = 0;

            // 
            // scCustomTop
            // 
            this.scCustomTop.Dock = System.Windows.Forms.DockStyle.Fill;
            // The toolbar panel keeps its height and the chart panel takes the rest.
            this.scCustomTop.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scCustomTop.Location = new System.Drawing.Point(0, 0);
            this.scCustomTop.Name = "scCustomTop";
            scCustomTop.Orientation = System.Windows.Forms.Orientation.Horizontal;
            
            //
            // this.chart
            //
            
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;

            //
            // cbCustomAuto
            //
            cbCustomAuto.Checked = true;
            //
            // Some more config
            //
            this.btnZoomReset.Enabled = true;
            // The zoom reset button starts at X 161 and is shifted by btnZoom_Click when the
            // slider button is visible.
            this.btnZoomReset.Location = new System.Drawing.Point(161, 12);
            this.btnZoomReset.Size = new System.Drawing.Size(75, 23);
            this.btnZoomReset.Name = "btnZoomReset";
            this.btnZoomReset.Text = "Zoom reset";
            this.btnZoomReset.Visible = false;
            this.btnZoomReset.Click += new EventHandler(this.btnZoomReset_Click);

            //
            // cbCustomChange
            //
            this.cbCustomChange = new ComboBox();
            this.cbCustomChange.Visible = false;
            this.scCustomTop.Panel2.Controls.Add(cbCustomChange);
            // btnZoomReset was hidden above, so this offset is 0 and the combo box starts at X
            // 161. btnZoom_Click moves it to 246 (161 + 75 + 10) while the reset button shows.
            int ZoomResetVisble = btnZoomReset.Visible ? btnZoomReset.Width + 10 : 0;

            this.cbCustomChange.Location = new System.Drawing.Point(161 + ZoomResetVisble, 12);
            this.cbCustomChange.SelectedIndexChanged += new System.EventHandler(this.cbCustomChange_SelectedIndexChanged);
            this.cbCustomChange.Size = new System.Drawing.Size(120, 23);

            //
            // btnSlider
            //
            this.btnSlider.Enabled = true;
            this.btnSlider.Location = new System.Drawing.Point(156, 12);
            this.btnSlider.Name = "btnSlider";
            this.btnSlider.Size = new System.Drawing.Size(63, 23);
            this.btnSlider.TabIndex = 40;
            this.btnSlider.Text = "Move";
            this.btnSlider.TextAlign = ContentAlignment.MiddleRight;
            this.btnSlider.FlatAppearance.BorderSize = 0;
            this.btnSlider.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSlider.UseVisualStyleBackColor = true;
            this.btnSlider.Click += new System.EventHandler(this.btnSlider_Click);
            this.btnSlider.Visible = false;
            // Hidden until AddData is called with enableSlider set.
            this.btnSlider.Image = NorreVan.Properties.Resources.cog20;
            this.btnSlider.ImageAlign = ContentAlignment.MiddleLeft;

            ToolTip btnSliderTT = new ToolTip();
            btnSliderTT.SetToolTip(this.btnSlider, "Move your graphs");

            //
            // btnGraphControls
            //
            this.btnGraphControls.Enabled = true;
            this.btnGraphControls.Location = new System.Drawing.Point(88, 12);
            this.btnGraphControls.Name = "btnGraphControls";
            this.btnGraphControls.Size = new System.Drawing.Size(63, 23);
            this.btnGraphControls.TabIndex = 41;
            this.btnGraphControls.Text = "Scale";
            this.btnGraphControls.TextAlign = ContentAlignment.MiddleRight;
            this.btnGraphControls.FlatAppearance.BorderSize = 0;
            this.btnGraphControls.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGraphControls.UseVisualStyleBackColor = true;
            this.btnGraphControls.Click += new System.EventHandler(this.btnGraphControls_Click);
            this.btnGraphControls.Visible = true;
            this.btnGraphControls.Image = NorreVan.Properties.Resources.scale_axes;
            this.btnGraphControls.ImageAlign = ContentAlignment.MiddleLeft;

            ToolTip btnGraphControlsTT = new ToolTip();
            btnGraphControlsTT.SetToolTip(this.btnGraphControls, "Change the scale of the axes");

            //
            // btnZoom
            //
            this.btnZoom.Enabled = true;
            this.btnZoom.Location = new System.Drawing.Point(12, 12);
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Size = new System.Drawing.Size(68, 23);
            this.btnZoom.TabIndex = 40;
            this.btnZoom.Text = "Zoom";
            this.btnZoom.TextAlign = ContentAlignment.MiddleRight;
            this.btnZoom.FlatAppearance.BorderSize = 0;
            this.btnZoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZoom.UseVisualStyleBackColor = true;
            this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
            this.btnZoom.Visible = true;
            this.btnZoom.Image = NorreVan.Properties.Resources.zoom;
            this.btnZoom.ImageAlign = ContentAlignment.MiddleLeft;

            ToolTip btnZoomTT = new ToolTip();
            btnZoomTT.SetToolTip(this.btnZoom, "Zoom in");

            this.scCustomTop.Panel2.Controls.Add(this.btnZoom);
            this.scCustomTop.Panel2.Controls.Add(this.btnSlider);
            this.scCustomTop.Panel2.Controls.Add(this.btnGraphControls);
            this.scCustomTop.Panel2.Controls.Add(this.btnZoomReset);

            //
            // scCustomTop
            //
            this.scCustomTop.Panel2Collapsed = false;
            // The toolbar panel starts expanded. The "Set axis values" menu item collapses or
            // shows it.
            this.scCustomTop.Size = new System.Drawing.Size(641, 332);
            this.scCustomTop.SplitterDistance = 282;
            this.scCustomTop.TabIndex = 0;

            //
            // chart
            //
            this.chart.Location = new Point(0, 0);
            this.chart.Size = new Size(60, 30);
            this.chart.Dock = DockStyle.Fill;

            this.scCustomTop.Panel1.Controls.Add(this.chart);
        }

        /// <summary>
        /// Method that returns to the user whether the graph needs to respond to a users' mouse click.
        /// The zoomMouseMode bool is switched to true when you click the zoom button away, in an overlay graph.
        /// </summary>
        private void btnZoom_Click(object sender, EventArgs e)
        {
            // Every click flips the mode and shows the reset button only while zoom is on.
            zoomMouseMode = !zoomMouseMode;
            btnZoomReset.Visible = zoomMouseMode;

            // toggleZoom turns on cursor selection and axis zooming and hooks AxisViewChanged so
            // that the Y2 view follows Y.
            if (zoomMouseMode)
            {
                btnZoom.Image = NorreVan.Properties.Resources.zoom_active;
                toggleZoom(true);
            }
            else
            {
                btnZoom.Image = NorreVan.Properties.Resources.zoom;
                toggleZoom(false);
            }

            //fix button positions
            if (cbCustomChange != null)
            {
                // Keeps the combo box to the right of the reset button: X 246 while the button
                // shows, X 161 otherwise.
                int ZoomButtonWidth = btnZoomReset.Visible ? btnZoomReset.Width + 10 : 0;
                cbCustomChange.Location = new System.Drawing.Point(161 + ZoomButtonWidth, 12);
            }

            //add slider button when zoom is enabled in overview
            if (zoomMouseMode && btnSlider.Visible)
            {
                // Zoom on with the slider shown moves the reset button right by the slider width
                // plus a 10 px gap, for example 161 to 234. Turning zoom off moves it back by the
                // same amount. With the slider hidden the shift is 0.
                int SliderButtonWidth = btnSlider.Width + 10;
                btnZoomReset.Location = new System.Drawing.Point(btnZoomReset.Location.X + SliderButtonWidth, 12);
            }
            else //remove slider button when zoom is enabled in overview
            {
                int SliderButtonWidth = 0;
                if (btnSlider.Visible) SliderButtonWidth = btnSlider.Width + 10;
                btnZoomReset.Location = new System.Drawing.Point(btnZoomReset.Location.X - SliderButtonWidth, 12);
            }           
        }

        private void btnSlider_Click(object sender, EventArgs e)
        {
            // Each click builds a new slider form for this chart and shows it modally, so the
            // method returns only when the form closes.
            this.graphSlider = new frmGraphSlider();
            this.graphSlider.SenderChartClass = this;
            this.graphSlider.InitializeSliders();
            this.graphSlider.ShowDialog();
        }

        private void btnGraphControls_Click(object sender, EventArgs e)
        {
            //give the chart to the graphcontrols form
            if (this.graphControls == null)
            {
                // The form receives the Chart itself, not this wrapper, and is reused on later
                // clicks.
                this.graphControls = new frmGraphControls(this.chart);
            }
            this.graphControls.ShowDialog();
        }

        private void btnZoomReset_Click(object sender, System.EventArgs e)
        {
            // Zooming each scale view to its axis Minimum..Maximum shows the full range again on
            // X, Y and Y2.
            Axis axisX = chart.ChartAreas[0].AxisX;
            Axis axisY = chart.ChartAreas[0].AxisY;
            Axis axisY2 = chart.ChartAreas[0].AxisY2;
            axisX.ScaleView.Zoom(axisX.Minimum, axisX.Maximum);
            axisY.ScaleView.Zoom(axisY.Minimum, axisY.Maximum);
            axisY2.ScaleView.Zoom(axisY2.Minimum, axisY2.Maximum);
        }

        public virtual void recalculateCharts()
        {
            // Re-applies the axis range without forcing auto-scale, so a custom range stays in
            // place when cbCustomAuto is unchecked.
            this.ApplySettings(false);
        }

        void chart_Paint(object sender, PaintEventArgs e)
        {
            test(e.Graphics);

            //double click events persist until next chart build. should be reset when they occur.
            if (graphControls != null && graphControls.ClickAgain)
            {
                // PerformClick runs the graph-controls form's Apply handler from inside this Paint
                // event.
                graphControls.btnApply.PerformClick();
            }
            
        }

        public void ApplySettings()
        {
            // Unlike recalculateCharts this method is not virtual, so overrides of
            // recalculateCharts are bypassed here.
            this.ApplySettings(false);
        }

        /// <summary>
        /// Sets the axis range, writes the result into the custom-range boxes and re-places the
        /// VSImaxInfo label inside it. The chart auto-scales when cbCustomAuto is checked or force
        /// is true; otherwise the range comes from the text boxes.
        /// </summary>
        private void ApplySettings(bool force)
        {
            // The label point is parked at (0, 0) first, so its old position does not widen the
            // range that RecalculateAxesScale computes. Points[0] must exist; AddLinesAndSuch adds
            // it before its first call here.
            Series vsiMaxInfo = this.chart.Series.FindByName("VSImaxInfo");
            if (vsiMaxInfo != null)
            {
                vsiMaxInfo.Points[0].SetValueXY(0, 0);
            }

            double maxXValue = Double.NaN;
            double minXValue = Double.NaN;
            double maxYValue = Double.NaN;
            double minYValue = Double.NaN;
            // NaN on an axis Minimum or Maximum tells the chart to compute that bound from the
            // data.
            if (this.cbCustomAuto.Checked || force)
            {
                chart.ChartAreas[0].AxisX.Maximum = maxXValue;
                chart.ChartAreas[0].AxisX.Minimum = minXValue;
                chart.ChartAreas[0].AxisY.Maximum = maxYValue;
                chart.ChartAreas[0].AxisY.Minimum = minYValue;

                chart.ChartAreas[0].RecalculateAxesScale();

                maxXValue = chart.ChartAreas[0].AxisX.Maximum;
                // The X minimum is pinned to 0 after auto-scaling, while Y keeps its computed
                // minimum. minXValue receives that 0 as well.
                minXValue = chart.ChartAreas[0].AxisX.Minimum = 0;
                maxYValue = chart.ChartAreas[0].AxisY.Maximum;
                minYValue = chart.ChartAreas[0].AxisY.Minimum;

                setGridColorAndGridLinesInterval();
            }
            else
            {
                maxXValue = string.IsNullOrEmpty(tbCustomSessionMax.Text) ? autoValues.XMax : System.Convert.ToDouble(tbCustomSessionMax.Text);
                minXValue = string.IsNullOrEmpty(tbCustomSessionMin.Text) ? autoValues.XMin : System.Convert.ToDouble(tbCustomSessionMin.Text);
                maxYValue = string.IsNullOrEmpty(tbCustomResponseMax.Text) ? autoValues.YMax : System.Convert.ToDouble(tbCustomResponseMax.Text);
                minYValue = string.IsNullOrEmpty(tbCustomResponseMin.Text) ? autoValues.YMin : System.Convert.ToDouble(tbCustomResponseMin.Text);

                // Orders each pair so that max >= min whichever box held the larger number. For
                // example, max 10 and min 50 become max 50 and min 10.
                swapIfNeed(maxXValue, minXValue, out maxXValue, out minXValue);
                swapIfNeed(maxYValue, minYValue, out maxYValue, out minYValue);

                chart.ChartAreas[0].AxisX.Maximum = maxXValue;
                chart.ChartAreas[0].AxisX.Minimum = minXValue;
                chart.ChartAreas[0].AxisY.Maximum = maxYValue;
                chart.ChartAreas[0].AxisY.Minimum = minYValue;


            }
            // Writes the applied range back, including auto-scaled values, so the boxes match what
            // is drawn.
            tbCustomSessionMin.Text = chart.ChartAreas[0].AxisX.Minimum.ToString();
            tbCustomSessionMax.Text = chart.ChartAreas[0].AxisX.Maximum.ToString();
            tbCustomResponseMin.Text = chart.ChartAreas[0].AxisY.Minimum.ToString();
            tbCustomResponseMax.Text = chart.ChartAreas[0].AxisY.Maximum.ToString();
            
            if (vsiMaxInfo != null)
            {
                Axis yAxis, xAxis;
                int yPos, xPos;
                yAxis = xAxis = this.chart.ChartAreas[0].AxisY;
                xAxis = this.chart.ChartAreas[0].AxisX;

                // Both bounds are truncated to int before scaling: Y 0..5000 gives (5000 - 0) *
                // 0.7 + 0 = 3500, and X 0..120 gives 120 * 0.2 = 24.
                yPos = (int)(((int)yAxis.Maximum - (int)yAxis.Minimum) * AxisYPos) + (int)yAxis.Minimum;
                xPos = (int)(((int)xAxis.Maximum - (int)xAxis.Minimum) * AxisXPos) + (int)xAxis.Minimum;

                vsiMaxInfo.Points[0].SetValueXY(xPos, yPos);
            }
        }

        private void swapIfNeed(double a, double b, out double aa, out double bb)
        {
            // Equal inputs come back unchanged. A NaN input makes both Math.Max and Math.Min
            // return NaN.
            aa = Math.Max(a, b);
            bb = Math.Min(a, b);
        }

        private void dgView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only double-clicks in the swatch column act. The row Tag is the Series, and the
            // swatch and series colour change only when the dialog returns OK.
            if (dgView.Columns[e.ColumnIndex].HeaderText.Equals("Line Color"))
            {
                Series serie = (Series)dgView.Rows[e.RowIndex].Tag;
                this.dlgColor.Color = serie.Color;
                if (this.dlgColor.ShowDialog() == DialogResult.OK)
                {
                    dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = GenerateColor(this.dlgColor.Color);
                    serie.Color = this.dlgColor.Color;
                }
            }
        }

        private void dgView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Rows without a multiplier leave this cell empty and read-only, so the null check
            // below skips them.
            if (dgView.Columns[e.ColumnIndex].HeaderText.Equals("Scale factor")) 
            {
                if (dgView[e.ColumnIndex, e.RowIndex].Value != null)
                {
                    //German users need this for comma's
                    CultureInfo initialC = System.Windows.Forms.Application.CurrentCulture;
                    // Application.CurrentCulture is switched to en-US for the steps below and
                    // switched back at the end of this block, after the series has been rescaled.
                    CultureInfo ninjaC = new CultureInfo("en-us");
                    System.Windows.Forms.Application.CurrentCulture = ninjaC;

                    //this was for people who used something else than a dot.

                    if (!Regex.IsMatch(this.dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), @"\d"))
                    {
                        // Normalisation before parsing: text with no digit becomes "1.0", commas
                        // become dots, and a value without a dot gets ".0". For example, "2,5"
                        // becomes "2.5", "3" becomes "3.0", and "abc" becomes "1.0".
                        this.dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "1.0";
                    }
                    if (this.dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Contains(","))
                    {
                        this.dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace(',', '.');
                    }
                    
                    //this was for people who use 1 instead of 1.0
                    if (!this.dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Contains("."))
                    {
                        this.dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() + ".0";
                    }
                    double factor;
                    // Invariant-culture parsing accepts the dot form produced above. Text that
                    // still fails falls back to 1.0, for example "1,234.5", which became
                    // "1.234.5".
                    if (!double.TryParse(this.dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out factor))
                    {
                        factor = 1.0;
                    }
                    this.dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = factor;
                    // The cell Tag is the SerieClass that AddSerieEntry stored when it filled this
                    // cell. The number just written to the cell is parsed again and passed to it.
                    SerieClass serie = (SerieClass)dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;

                    //multiply the series here.
                    serie.multiplySerieFromOriginalVertical(double.Parse(this.dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                    //return parse back to original format
                    Application.CurrentCulture = initialC;
                }
            }
        }

        private void dgView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is the enabled checkbox, and toggling it shows or hides the series and its
            // legend entry. The cell value is unboxed to bool, so it must hold a bool, as set by
            // AddSerieEntry, ChangeCheckedValue and EnableAverageSeriesOnly.
            if (e.ColumnIndex == 0)
            {
                Series serie = (Series)dgView.Rows[e.RowIndex].Tag;
                serie.Enabled = (bool)dgView.Rows[e.RowIndex].Cells[0].Value;
                serie.IsVisibleInLegend = serie.Enabled;
            }
        }

        private void dgView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a checkbox click immediately, so CellValueChanged fires while the box still
            // has focus instead of when the user leaves the cell.
            dgView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgView_SelectionChanged(object sender, System.EventArgs e)
        {
            // Restores the previously highlighted series to the configured line width and marker
            // size 5. Settings["ChartLineSize"] is unboxed directly here, so it must be stored as
            // an int.
            if (_VSImaxPrevRowIndex > -1)
            {
                //Previous Serie should be reset
                Series serie = (Series)dgView.Rows[_VSImaxPrevRowIndex].Tag;
                serie.BorderWidth = (int)Settings["ChartLineSize"];
                serie.MarkerSize = 5;
            }

            // The first selected row's series is drawn with width 4 and marker size 8, and its
            // index is remembered. A row without a Tag is skipped and leaves the remembered index
            // as it was.
            if (dgView.SelectedRows.Count > 0)
            {
                DataGridViewRow row = dgView.SelectedRows[0];
                if (row.Tag != null)
                {
                    Series serie = (Series)row.Tag;
                    serie.BorderWidth = 4;
                    serie.MarkerSize = 8;
                    _VSImaxPrevRowIndex = row.Index;
                }
            }
        }

		/// <summary>
		/// Runs after auto-scaling and before every paint. It draws silver major grid lines on all
		/// axes, sets the Y interval to a fifth of the Y range (0..5000 gives 1000) and fixes the
		/// Y2 interval at 20.
		/// </summary>
		private void setGridColorAndGridLinesInterval()
        {
            foreach (Axis axis in chart.ChartAreas[0].Axes)
            {
                axis.MajorGrid.LineColor = Color.Silver;
            }

            chart.ChartAreas[0].AxisY.Interval = (chart.ChartAreas[0].AxisY.Maximum - chart.ChartAreas[0].AxisY.Minimum) / 5;
            chart.ChartAreas[0].AxisY2.Interval = 20;
            chart.ChartAreas[0].AxisY.IntervalAutoMode = IntervalAutoMode.FixedCount;
            chart.ChartAreas[0].AxisY2.IntervalAutoMode = IntervalAutoMode.FixedCount;

            chart.ChartAreas[0].AxisY.RoundAxisValues();
            chart.ChartAreas[0].AxisY2.RoundAxisValues();
        }

        private Bitmap GenerateColor(Color _Color)
        {
            // Builds the 65 x 8 swatch for the "Line Color" column, filled entirely with the given
            // colour.
            Bitmap bit = new Bitmap(65, 8);   // bitmap is image address
            Graphics g = Graphics.FromImage(bit);
            g.FillRectangle(new SolidBrush(_Color), 0, 0, bit.Width, bit.Height);   // draw the previous color or image into the box/
            return bit;
        }

        public virtual int AddLinesAndSuch()
        {
            // Default form: the VSImax marker is placed at its session count, with no
            // session-to-time mapping.
            return AddLinesAndSuch(false, null);
        }

        /// <summary>
        /// Computes VSImax with VSILibrary for SelectedLog, or for SelectedLogs when combine is
        /// set. It adds a marker series, a label series, and threshold and baseline strip lines,
        /// then writes the result text into the label. Returns 0 on success and -1 when the
        /// calculation throws or an average comes back negative. initializeComponents must have run
        /// first.
        /// </summary>
        public virtual int AddLinesAndSuch(bool useSessionPoints, DataTable sessionsByTimeReference)
        {
            VSILibrary vsiData = new VSILibrary(Settings["LocalCacheLocation"].ToString(), Settings["LocalCacheFile"].ToString(), false);

            // LogVersion 4, 5 and 6 each have their own multiplier flag key. For any other
            // version, UseCustomMultipliers keeps whatever VSILibrary holds by default.
            if (SelectedLog.LogVersion == 4)
            {
                vsiData.UseCustomMultipliers = ((int)Settings["UseCustomMultipliers"] == 1 ? true : false);
            }
            else if (SelectedLog.LogVersion == 5)
            {
                vsiData.UseCustomMultipliers = ((int)Settings["UseCustomMultipliers41"] == 1 ? true : false);
            }
            else if (SelectedLog.LogVersion == 6)
            {
                vsiData.UseCustomMultipliers = ((int)Settings["UseCustomMultipliersSTR"] == 1 ? true : false);
            }

            vsiData.AllSettings = this.Settings;

            vsiData.GetTemporaryTableName(SelectedLog);

            // The marker series "VSImax" is toggled by name from the context menu. The label
            // series "VSImaxInfo" is found by name in ApplySettings, PrePaint, the mouse-up
            // handler and the export code.
            Series serieVSImax = chart.Series.Add("VSImax");
            serieVSImax.IsVisibleInLegend = false;
            serieVSImax.ChartType = SeriesChartType.Point;
            serieVSImax.MarkerStyle = MarkerStyle.Cross;
            serieVSImax.MarkerSize = 20;
            serieVSImax.YAxisType = AxisType.Primary;
            serieVSImax.BorderColor = Color.White;
            serieVSImax.BorderWidth = 8;
            serieVSImax.Color = Color.OrangeRed;

            // A point with no marker whose data label carries the VSImax text, so only the label
            // is drawn.
            Series serieInfo = chart.Series.Add("VSImaxInfo");
            serieInfo.IsVisibleInLegend = false;
            serieInfo.ChartType = SeriesChartType.Point;
            serieInfo.MarkerStyle = MarkerStyle.None;
            serieInfo.LabelForeColor = Color.DimGray;
            serieInfo.LabelBackColor = Color.White;
            serieInfo.MarkerSize = 0;
            serieInfo.YAxisType = AxisType.Primary;

            Login.Libraries.Library.Structures.VSIMax vsimax = new Login.Libraries.Library.Structures.VSIMax();

            VSIMaxDynamicValue dynamicValue = new VSIMaxDynamicValue();

            try
            {
                // Combined logs: the version of the first log picks the key prefix (V4, V41 or
                // VSTR for 4, 5 and 6). Any other version leaves vsimax and dynamicValue at their
                // initial objects.
                if (this.combine)
                {
                    if (SelectedLogs[0].LogVersion == 4)
                    {
                        dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLogs,
                        (int)Settings["V4BaseLineSessions"], (int)Settings["V4RemoveTopBaseLineValues"],
                        (int)Settings["V4RemoveBottomBaseLineValues"], (int)Settings["V4Multiplayer"], (int)Settings["V4Tolerance"]);
                        vsimax = vsiData.GetVSIMax(SelectedLogs, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                    }
                    else if (SelectedLogs[0].LogVersion == 5)
                    {
                        dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLogs,
                        (int)Settings["V41BaseLineSessions"], (int)Settings["V41RemoveTopBaseLineValues"],
                        (int)Settings["V41RemoveBottomBaseLineValues"], (int)Settings["V41Multiplayer"], (int)Settings["V41Tolerance"]);
                        vsimax = vsiData.GetVSIMax(SelectedLogs, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                    }
                    else if (SelectedLogs[0].LogVersion == 6)
                    {
                        dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLogs,
                        (int)Settings["VSTRBaseLineSessions"], (int)Settings["VSTRRemoveTopBaseLineValues"],
                        (int)Settings["VSTRRemoveBottomBaseLineValues"], (int)Settings["VSTRMultiplayer"], (int)Settings["VSTRTolerance"]);
                        vsimax = vsiData.GetVSIMax(SelectedLogs, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                    }                   
                }
                else if ((int)Settings["VSICalculationType"] == 1)
                {
                    // Calculation type 1 reads per-version baseline settings. When the version's
                    // SkipBasephase flag is 1, the EntireTest variants are read instead.
                    if (SelectedLog.LogVersion == 4)
                    {
                        if ((int)Settings["V4SkipBasephase"] != 1)
                        {
                            dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLog, (int)Settings["V4BaseLineSessions"],
                                (int)Settings["V4RemoveTopBaseLineValues"], (int)Settings["V4RemoveBottomBaseLineValues"],
                                (int)Settings["V4Multiplayer"], (int)Settings["V4Tolerance"]);
                        }
                        else
                        {
                            dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLog,
                            (int)Settings["V4BaseLineSessionsEntireTest"], (int)Settings["V4RemoveBottomBaseLineValuesEntireTest"],
                            (int)Settings["V4RemoveBottomBaseLineValuesEntireTest"], (int)Settings["V4Multiplayer"],
                            (int)Settings["V4Tolerance"]);
                        }
                        vsimax = vsiData.GetVSIMax(SelectedLog, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                    }
                    else if (SelectedLog.LogVersion == 5)
                    {
                        if ((int)Settings["V41SkipBasephase"] != 1)
                        {
                            dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLog, (int)Settings["V41BaseLineSessions"],
                            (int)Settings["V41RemoveTopBaseLineValues"], (int)Settings["V41RemoveBottomBaseLineValues"],
                            (int)Settings["V41Multiplayer"], (int)Settings["V41Tolerance"]); 

                            vsimax = vsiData.GetVSIMax(SelectedLog, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                        }
                        else
                        {
                            dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLog,
                            (int)Settings["V41BaseLineSessionsEntireTest"], (int)Settings["V41RemoveBottomBaseLineValuesEntireTest"],
                            (int)Settings["V41RemoveBottomBaseLineValuesEntireTest"], (int)Settings["V41Multiplayer"], (int)Settings["V41Tolerance"]);

                            vsimax = vsiData.GetVSIMax(SelectedLog, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                        } 
                    }
                    else if (SelectedLog.LogVersion == 6)
                    {
                        if ((int)Settings["VSTRSkipBasephase"] != 1)
                        {
                            dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLog, (int)Settings["VSTRBaseLineSessions"],
                            (int)Settings["VSTRRemoveTopBaseLineValues"], (int)Settings["VSTRRemoveBottomBaseLineValues"],
                            (int)Settings["VSTRMultiplayer"], (int)Settings["VSTRTolerance"]); 

                            vsimax = vsiData.GetVSIMax(SelectedLog, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                        }
                        else
                        {
                            dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLog,
                            (int)Settings["VSTRBaseLineSessionsEntireTest"], (int)Settings["VSTRRemoveBottomBaseLineValuesEntireTest"],
                            (int)Settings["VSTRRemoveBottomBaseLineValuesEntireTest"], (int)Settings["VSTRMultiplayer"], (int)Settings["VSTRTolerance"]);

                            vsimax = vsiData.GetVSIMax(SelectedLog, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                        } 
                    }
                }
                else if ((int)Settings["VSICalculationType"] == 2)
                {
                    // Type 2 uses the dynamic-sample settings with no top or bottom trimming (0,
                    // 0).
                    dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLog, (int)Settings["VSIMaxDynamicSamples"], 0, 0,
                        (int)Settings["VSIMaxDynamicMultiply"], (int)Settings["VSIMaxDynamicAbsolute"]);

                    vsimax = vsiData.GetVSIMax(SelectedLog, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                }
                else
                {
                    // Any other calculation type compares against the fixed VSImaxValue, and
                    // dynamicValue keeps its initial values for the strip lines below.
                    vsimax = vsiData.GetVSIMax(SelectedLog, (int)Settings["VSImaxValue"], (int)Settings["VSImaxExceedCount"]);
                }
            }
            catch (Exception e)
            {
                // On failure the error is shown, the label series is removed and -1 is returned.
                // The VSImax series added above stays in the chart.
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                chart.Series.Remove(serieInfo);
                return -1;
            }

            // Red threshold and blue baseline lines on Y. With no Interval set, each strip line is
            // drawn once at its IntervalOffset.
            StripLine stripline = new StripLine()
            {
                BorderColor = Color.Red,
                IntervalOffset = dynamicValue.CalculatedValue,
                Text = "VSI Threshold: " + dynamicValue.CalculatedValue.ToString(),
                TextLineAlignment = StringAlignment.Near,
                TextAlignment = StringAlignment.Near
            };

            StripLine StripLineBase = new StripLine()
            {
                BorderColor = Color.Blue,
                IntervalOffset = dynamicValue.BaselineValue,
                Text = "VSI Baseline: " + dynamicValue.BaselineValue.ToString(),
                TextLineAlignment = StringAlignment.Near,
                TextAlignment = StringAlignment.Near
            };

            chart.ChartAreas[0].AxisY.StripLines.Add(stripline);
            chart.ChartAreas[0].AxisY.StripLines.Add(StripLineBase);

            Axis axisY, axisX;
            int yPos, xPos;
            axisY = chart.ChartAreas[0].AxisY;
            axisX = chart.ChartAreas[0].AxisX;

            yPos = (int)(((int)axisY.Maximum - (int)axisY.Minimum) * AxisXPos) + (int)axisY.Minimum;
            xPos = (int)(((int)axisX.Maximum - (int)axisX.Minimum) * AxisYPos) + (int)axisX.Minimum;

            // The label point must exist before recalculateCharts, because ApplySettings reads
            // Points[0] of VSImaxInfo and would throw on an empty series.
            int index = serieInfo.Points.AddXY(xPos, yPos);

            recalculateCharts();

            // When VSImax is reached, the corrected session count is Sessions - Correction, so 120
            // with a correction of 5 gives 115. The marker's Y is the average at that session, or
            // vsimax.Value when the library returns a negative number.
            if (vsimax.Reached)
            {
                if (SelectedLog.LogVersion >= 2)
                {
                    int value = vsiData.VSIAverageAtSession(SelectedLog, (vsimax.Sessions - vsimax.Correction));
                    if (value < 0)
                    {
                        value = vsimax.Value;
                    }
                    // Time axis: sessionsByTimeReference must then be non-null with "Sessions" and
                    // "time" columns. A row equal to the target gives its time, and the first row
                    // above it gives the midpoint with the previous row, so (110, 50.0) and (118,
                    // 54.0) with target 115 give 52.0. If row 0 already exceeds the target, its
                    // own time is used; if no row reaches it, X stays 0.
                    if (useSessionPoints)
                    {
                        double timeOfSession = 0;
                        if (sessionsByTimeReference.Rows.Count > 0)
                        {
                            DataRow previousRow = sessionsByTimeReference.Rows[0];
                            foreach (DataRow row in sessionsByTimeReference.Rows)
                            {
                                if (int.Parse(row["Sessions"].ToString()) == (vsimax.Sessions - vsimax.Correction))
                                {
                                    timeOfSession = double.Parse(row["time"].ToString());
                                    break;
                                }
                                else if (int.Parse(row["Sessions"].ToString()) > (vsimax.Sessions - vsimax.Correction))
                                {
                                    timeOfSession = (double.Parse(previousRow["time"].ToString(), CultureInfo.InvariantCulture) +
                                        double.Parse(row["time"].ToString(), CultureInfo.InvariantCulture)) / 2;
                                    break;
                                }
                                previousRow = row;
                            }
                        }

                        serieVSImax.Points.AddXY(timeOfSession, value);
                    }
                    else
                    {
                        serieVSImax.Points.AddXY((vsimax.Sessions - vsimax.Correction), value);
                    }
                    // The label shows both counts, for example "VSImax v4 = 115 (Uncorrected =
                    // 120)".
                    serieInfo.Points[index].Label = "VSImax v4 = " + (vsimax.Sessions - vsimax.Correction) + " (Uncorrected = " + vsimax.Sessions + ")";
                    // With the dynamic or deviation setting at 1, the baseline, the average, the
                    // threshold and the correction count are appended line by line. A negative
                    // average returns -1 and leaves the label with only its first line.
                    if ((int)Settings["VSIMaxDynamic"] == 1 || (int)Settings["VSIMaxDeviation"] == 1)
                    {
                        int tmpBaseLine = vsiData.VSIAverageAtSession(SelectedLog, (vsimax.Sessions - vsimax.Correction));
                        if (tmpBaseLine < 0)
                        {
                            return -1;
                        }
                        int drops = vsimax.Correction;
                        serieInfo.Points[index].Label = serieInfo.Points[index].Label + "\n" + "VSIbase = " + dynamicValue.BaselineValue + "\n";
                        serieInfo.Points[index].Label = serieInfo.Points[index].Label + "VSImax v4 average = " + tmpBaseLine + "\n";
                        serieInfo.Points[index].Label = serieInfo.Points[index].Label + "VSImax v4 threshold = " + dynamicValue.CalculatedValue + "\n";
                        serieInfo.Points[index].Label = serieInfo.Points[index].Label + "Stuck sessions = " + drops + "\n";
                    }
                }
                else
                {
                    // LogVersion below 2 places the marker at the raw session count and value,
                    // with no correction.
                    serieVSImax.Points.AddXY(vsimax.Sessions, vsimax.Value);
                    serieInfo.Points[index].Label = "VSImax v4 = " + vsimax.Sessions;
                }
                // Version 5 logs have every "VSImax v4" in the label replaced by "VSImax v4.1".
                if (SelectedLog.LogVersion == 5)
                    serieInfo.Points[index].Label = serieInfo.Points[index].Label.Replace("VSImax v4", "VSImax v4.1");
            }
            else
            {
                // Not reached: the label reports the corrected number of sessions that ran. With
                // the dynamic or deviation setting at 1, the detail lines use the average at the
                // session count that GetMaxSessions returns for VSIIndex_Calculation.
                int sessionsMax = vsiData.GetMaxSessions(SelectedLog, "VSIIndex_Calculation");
                int tmpValue = vsiData.GetValueAtSessions(SelectedLog, sessionsMax);
                serieInfo.Points[index].Label = "VSImax v4 not reached.\n" + (vsimax.Sessions - vsimax.Correction) + " sessions ran successfully\n";
                if ((int)Settings["VSIMaxDynamic"] == 1 || (int)Settings["VSIMaxDeviation"] == 1)
                {
                    int tmpBaseLine = vsiData.VSIAverageAtSession(SelectedLog, sessionsMax);
                    if (tmpBaseLine < 0)
                    {
                        return -1;
                    }
                    int drops = vsimax.Correction;
                    serieInfo.Points[index].Label = serieInfo.Points[index].Label + "\n" + "VSIbase = " + dynamicValue.BaselineValue + "\n";
                    serieInfo.Points[index].Label = serieInfo.Points[index].Label + "VSImax v4 average = " + tmpBaseLine + "\n";
                    serieInfo.Points[index].Label = serieInfo.Points[index].Label + "VSImax v4 threshold = " + dynamicValue.CalculatedValue + "\n";
                    serieInfo.Points[index].Label = serieInfo.Points[index].Label + "Stuck sessions = " + drops + "\n";
                }
                if (SelectedLog.LogVersion == 5)
                    serieInfo.Points[index].Label = serieInfo.Points[index].Label.Replace("VSImax v4", "VSImax v4.1");
            }

            return 0;
        }

        /// <summary>
        /// Overlay variant for one of several logs, identified by id. The marker series is named
        /// "VSImax" + id, the strip lines are coloured with palette shade id and carry tooltips
        /// naming the log, and no label series is added. id must be 0 to 9 because colorPalette
        /// indexes a ten-entry array. Returns 0, or -1 after showing the error.
        /// </summary>
        public virtual int AddMultipleLinesAndSuch(int id)
        {
            // Built from the cache location alone, unlike the three-argument construction in
            // AddLinesAndSuch.
            VSILibrary vsiData = new VSILibrary(Settings["LocalCacheLocation"].ToString());

            if (SelectedLog.LogVersion == 4)
            {
                vsiData.UseCustomMultipliers = ((int)Settings["UseCustomMultipliers"] == 1 ? true : false);
            }
            else if (SelectedLog.LogVersion == 5)
            {
                vsiData.UseCustomMultipliers = ((int)Settings["UseCustomMultipliers41"] == 1 ? true : false);
            }
            else if (SelectedLog.LogVersion == 6)
            {
                vsiData.UseCustomMultipliers = ((int)Settings["UseCustomMultipliersSTR"] == 1 ? true : false);
            }
            
            vsiData.AllSettings = this.Settings;

            vsiData.GetTemporaryTableName(SelectedLog);

            Series serieVSImax = chart.Series.Add("VSImax" + id);
            serieVSImax.IsVisibleInLegend = false;
            serieVSImax.ChartType = SeriesChartType.Point;
            serieVSImax.MarkerStyle = MarkerStyle.Cross;
            serieVSImax.MarkerSize = 20;
            serieVSImax.YAxisType = AxisType.Primary;
            serieVSImax.BorderColor = Color.White;
            serieVSImax.BorderWidth = 8;
            serieVSImax.Color = colorPalette("orange", id);

            Login.Libraries.Library.Structures.VSIMax vsimax = new Login.Libraries.Library.Structures.VSIMax();

            VSIMaxDynamicValue dynamicValue = new VSIMaxDynamicValue();

            try
            {
                if (this.combine)
                {
                    // Every branch of this method reads the V4 settings keys, whatever the log
                    // version.
                    dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLogs,
                    (int)Settings["V4BaseLineSessions"], (int)Settings["V4RemoveTopBaseLineValues"],
                    (int)Settings["V4RemoveBottomBaseLineValues"], (int)Settings["V4Multiplayer"], (int)Settings["V4Tolerance"]);

                    vsimax = vsiData.GetVSIMax(SelectedLogs, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                }
                else if ((int)Settings["VSICalculationType"] == 1)
                {
                    dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLog,
                            (int)Settings["V4BaseLineSessions"], (int)Settings["V4RemoveTopBaseLineValues"],
                            (int)Settings["V4RemoveBottomBaseLineValues"], (int)Settings["V4Multiplayer"], (int)Settings["V4Tolerance"]);

                    vsimax = vsiData.GetVSIMax(SelectedLog, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                }
                else if ((int)Settings["VSICalculationType"] == 2)
                {
                    dynamicValue = vsiData.GetDynamicVSIMaxValue(SelectedLog, (int)Settings["VSIMaxDynamicSamples"], 0, 0,
                        (int)Settings["VSIMaxDynamicMultiply"], (int)Settings["VSIMaxDynamicAbsolute"]);

                    vsimax = vsiData.GetVSIMax(SelectedLog, dynamicValue.CalculatedValue, (int)Settings["VSImaxExceedCount"]);
                }
                else
                {
                    vsimax = vsiData.GetVSIMax(SelectedLog, (int)Settings["VSImaxValue"], (int)Settings["VSImaxExceedCount"]);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }

            // The lines carry a tooltip with the value and the log name instead of a text label.
            StripLine stripline = new StripLine()
            {
                BorderColor = colorPalette("red", id),
                IntervalOffset = dynamicValue.CalculatedValue,
                ToolTip = String.Format(" {0} ({1}) ", dynamicValue.CalculatedValue, SelectedLog.Name)
            };

            StripLine StripLineBase = new StripLine()
            {
                BorderColor = colorPalette("blue", id),
                IntervalOffset = dynamicValue.BaselineValue,
                ToolTip = String.Format(" {0} ({1}) ", dynamicValue.BaselineValue, SelectedLog.Name)
            };

            chart.ChartAreas[0].AxisY.StripLines.Add(stripline);
            chart.ChartAreas[0].AxisY.StripLines.Add(StripLineBase);

            // No VSImaxInfo series is added here, so ApplySettings skips label placement unless
            // the chart already has one.
            recalculateCharts();

            // A marker is added only when VSImax is reached and LogVersion >= 2. Its Y is the
            // value at the corrected session, or vsimax.Value when that is negative.
            if (vsimax.Reached && SelectedLog.LogVersion >= 2)
            {
                int value = vsiData.GetValueAtSessions(SelectedLog, (vsimax.Sessions - vsimax.Correction));
                if (value < 0)
                {
                    value = vsimax.Value;
                }
                serieVSImax.Points.AddXY((vsimax.Sessions - vsimax.Correction), value);
                serieVSImax.ToolTip = String.Format("VSImax: {0} ({1})", vsimax.Sessions - vsimax.Correction, SelectedLog.Name);
            }


            return 0;
        }

        /// <summary>
        /// Maps lowercased column names to display names used for series, the legend and the grid,
        /// for example "cpu_avg" to "CPU Average".
        /// </summary>
        private void PopulateLabels()
        {
            //Sessions
            ColumnNameToLabels.Add("FCDL_Min".ToLower(), "FCDL Minimum");
            ColumnNameToLabels.Add("FCDS_min".ToLower(), "FCDS Minimum");
            ColumnNameToLabels.Add("FCTL_min".ToLower(), "FCTL Minimum");
            ColumnNameToLabels.Add("FCTS_min".ToLower(), "FCTS Minimum");
            ColumnNameToLabels.Add("WSLD_Min".ToLower(), "WSLD Minimum");
            ColumnNameToLabels.Add("NSLD_Min".ToLower(), "NSLD Minimum");
            ColumnNameToLabels.Add("NFO_Min".ToLower(), "NFO Minimum");
            ColumnNameToLabels.Add("WFO_Min".ToLower(), "WFO Minimum");
            ColumnNameToLabels.Add("NFP_Min".ToLower(), "NFP Minimum");
            ColumnNameToLabels.Add("ZHC_Min".ToLower(), "ZHC Minimum");
            ColumnNameToLabels.Add("ZNC_Min".ToLower(), "ZNC Minimum");
            ColumnNameToLabels.Add("ZLC_Min".ToLower(), "ZLC Minimum");
            ColumnNameToLabels.Add("CPU_Min".ToLower(), "CPU Minimum");
            ColumnNameToLabels.Add("IO_Min".ToLower(), "IO Minimum");
            ColumnNameToLabels.Add("UMEM_Min".ToLower(), "UMEM Minimum");
            ColumnNameToLabels.Add("MATH_Min".ToLower(), "MATH Minimum");
            ColumnNameToLabels.Add("7ZEX_Min".ToLower(), "7ZEX Minimum");
            ColumnNameToLabels.Add("DD_Min".ToLower(), "DD Minimum");
            ColumnNameToLabels.Add("4k100_Min".ToLower(), "4k100 Minimum");
            ColumnNameToLabels.Add("100k20_Min".ToLower(), "100k20 Minimum");
            ColumnNameToLabels.Add("2MB10_Min".ToLower(), "2MB10 Minimum");
            ColumnNameToLabels.Add("7ZCR_Min".ToLower(), "7ZCR Minimum");

            ColumnNameToLabels.Add("FCDS_avg".ToLower(), "FCDS Average");
            ColumnNameToLabels.Add("FCTL_avg".ToLower(), "FCTL Average");
            ColumnNameToLabels.Add("FCTS_avg".ToLower(), "FCTS Average");
            ColumnNameToLabels.Add("FCDL_avg".ToLower(), "FCDL Average");
            ColumnNameToLabels.Add("WSLD_Avg".ToLower(), "WSLD Average");
            ColumnNameToLabels.Add("NSLD_Avg".ToLower(), "NSLD Average");
            ColumnNameToLabels.Add("NFO_Avg".ToLower(), "NFO Average");
            ColumnNameToLabels.Add("WFO_Avg".ToLower(), "WFO Average");
            ColumnNameToLabels.Add("NFP_Avg".ToLower(), "NFP Average");
            ColumnNameToLabels.Add("ZHC_Avg".ToLower(), "ZHC Average");
            ColumnNameToLabels.Add("ZNC_Avg".ToLower(), "ZNC Average");
            ColumnNameToLabels.Add("ZLC_Avg".ToLower(), "ZLC Average");
            ColumnNameToLabels.Add("CPU_Avg".ToLower(), "CPU Average");
            ColumnNameToLabels.Add("IO_Avg".ToLower(), "IO Average");
            ColumnNameToLabels.Add("UMEM_Avg".ToLower(), "UMEM Average");
            ColumnNameToLabels.Add("MATH_Avg".ToLower(), "MATH Average");
            ColumnNameToLabels.Add("7ZEX_Avg".ToLower(), "7ZEX Average");
            ColumnNameToLabels.Add("DD_Avg".ToLower(), "DD Average");
            ColumnNameToLabels.Add("4k100_Avg".ToLower(), "4k100 Average");
            ColumnNameToLabels.Add("100k20_Avg".ToLower(), "100k20 Average");
            ColumnNameToLabels.Add("2MB10_Avg".ToLower(), "2MB10 Average");
            ColumnNameToLabels.Add("7ZCR_Avg".ToLower(), "7ZCR Average");

            ColumnNameToLabels.Add("FCDS_max".ToLower(), "FCDS Maximum");
            ColumnNameToLabels.Add("FCTL_max".ToLower(), "FCTL Maximum");
            ColumnNameToLabels.Add("FCTS_max".ToLower(), "FCTS Maximum");
            ColumnNameToLabels.Add("FCDL_max".ToLower(), "FCDL Maximum");
            ColumnNameToLabels.Add("WSLD_Max".ToLower(), "WSLD Maximum");
            ColumnNameToLabels.Add("NSLD_Max".ToLower(), "NSLD Maximum");
            ColumnNameToLabels.Add("NFO_Max".ToLower(), "NFO Maximum");
            ColumnNameToLabels.Add("WFO_Max".ToLower(), "WFO Maximum");
            ColumnNameToLabels.Add("NFP_Max".ToLower(), "NFP Maximum");
            ColumnNameToLabels.Add("ZHC_Max".ToLower(), "ZHC Maximum");
            ColumnNameToLabels.Add("ZNC_Max".ToLower(), "ZNC Maximum");
            ColumnNameToLabels.Add("ZLC_Max".ToLower(), "ZLC Maximum");
            ColumnNameToLabels.Add("CPU_Max".ToLower(), "CPU Maximum");
            ColumnNameToLabels.Add("IO_Max".ToLower(), "IO Maximum");
            ColumnNameToLabels.Add("UMEM_Max".ToLower(), "UMEM Maximum");
            ColumnNameToLabels.Add("MATH_Max".ToLower(), "MATH Maximum");
            ColumnNameToLabels.Add("7ZEX_Max".ToLower(), "7ZEX Maximum");
            ColumnNameToLabels.Add("DD_Max".ToLower(), "DD Maximum");
            ColumnNameToLabels.Add("4k100_Max".ToLower(), "4k100 Maximum");
            ColumnNameToLabels.Add("100k20_Max".ToLower(), "100k20 Maximum");
            ColumnNameToLabels.Add("2MB10_Max".ToLower(), "2MB10 Maximum");
            ColumnNameToLabels.Add("7ZCR_Max".ToLower(), "7ZCR Maximum");

            ColumnNameToLabels.Add("Total_Min".ToLower(), "Total Minimum");
            ColumnNameToLabels.Add("Total_Avg".ToLower(), "Total Average");
            ColumnNameToLabels.Add("Total_Max".ToLower(), "Total Maximum");

            ColumnNameToLabels.Add("BaseLine".ToLower(), "Baseline");
            ColumnNameToLabels.Add("VSImax".ToLower(), "VSImax v4");
            ColumnNameToLabels.Add("Uncorrected".ToLower(), "Uncorrected");
            ColumnNameToLabels.Add("VSIMaxDynamic".ToLower(), "Threshold");
            ColumnNameToLabels.Add("LaunchedSeesions".ToLower(), "Launched Sessions");
            ColumnNameToLabels.Add("ActiveSessions".ToLower(), "Active Sessions");

            ColumnNameToLabels.Add("VSIIndex_min".ToLower(), "Minimum Response");
            ColumnNameToLabels.Add("VSIIndex_avg".ToLower(), "Average Response");
            ColumnNameToLabels.Add("VSIIndex_max".ToLower(), "Maximum Response");
            ColumnNameToLabels.Add("VSIIndex_Calculation".ToLower(), "VSI Index Average");

            // VSIIndex_Calculation is the only column with a fixed series type here (Spline). All
            // other columns use the default passed to GetType.
            ColumnNameToSerieType.Add("VSIIndex_Calculation".ToLower(), SeriesChartType.Spline);
        }

        /// <summary>
        /// Case-insensitive lookup in which unknown names come back unchanged: "CPU_Avg" gives "CPU
        /// Average" and "Foo" gives "Foo".
        /// </summary>
        private String GetLabel(string ColumnName)
        {
            String label = ColumnName;
            if (ColumnNameToLabels.ContainsKey(ColumnName.ToLower()))
            {
                label = ColumnNameToLabels[ColumnName.ToLower()];
            }
            return label;
        }

        /// <summary>
        /// Defaults to FastLine without forcing.
        /// </summary>
        private SeriesChartType GetType(string ColumnName, string xValue)
        {
            return GetType(ColumnName, xValue, SeriesChartType.FastLine, false);
        }

        private SeriesChartType GetType(string ColumnName, string xValue, SeriesChartType defaultType)
        {
            return GetType(ColumnName, xValue, defaultType, false);
        }

        /// <summary>
        /// Returns the serie chart type 
        /// </summary>
        /// <param name="ColumnName">Name of the column or rather name of the serie</param>
        /// <param name="xValue"></param>
        /// <param name="defaultType"></param>
        /// <param name="forceDefault">Indicate whether or not to use the pre defined types or the given defaulType argument.</param>
        /// <returns></returns>
        private SeriesChartType GetType(string ColumnName, string xValue, SeriesChartType defaultType, bool forceDefault)
        {
            // Precedence from lowest to highest: defaultType, then the mapped type, then FastPoint
            // when the X column is exactly "time", then defaultType again if forceDefault is set.
            // VSIIndex_Calculation over "session_count" is Spline, over "time" FastPoint, and with
            // forceDefault whatever type was passed in.
            SeriesChartType type = defaultType;
            if (ColumnNameToSerieType.ContainsKey(ColumnName.ToLower()))
            {
                type = ColumnNameToSerieType[ColumnName.ToLower()];
            }
            if (xValue.Equals("time"))
            {
                type = SeriesChartType.FastPoint;
            }
            if (forceDefault)
            {
                type = defaultType;
            }

            return type;
        }

        /// <summary>
        /// Exact, case-sensitive match on raw column names. Any name not listed gets black.
        /// </summary>
        private Color GetCompareColors(string ColumnName)
        {
            Color color = Color.Black;
            switch (ColumnName)
            {
                case "BaseLine":
                    color = Color.FromArgb(0, 139, 183);
                    break;
                case "VSIMax":
                    color = Color.FromArgb(98, 178, 96);
                    break;
                case "Uncorrected":
                    color = Color.FromArgb(63, 161, 199);
                    break;
                case "VSIMaxDynamic":
                    color = Color.FromArgb(135, 192, 131);
                    break;
                case "LaunchedSeesions":
                    color = Color.FromArgb(127, 186, 215);
                    break;
                case "ActiveSessions":
                    color = Color.FromArgb(172, 209, 166);
                    break;

            }
            return color;
        }

        private Color GetColors(string ColumnName)
        {
            return GetColors(ColumnName, 0);
        }

        /// <summary>
        /// Shade i of a colour family per VSIIndex column, so logs added with different ids get
        /// different shades. Columns not listed are black, and i must be 0 to 9.
        /// </summary>
        private Color GetColors(string ColumnName, int i)
        {
            Color color = Color.Black;
            switch (ColumnName)
            {
                case "VSIIndex_min":
                    color = colorPalette("green", i);
                    break;
                case "VSIIndex_avg":
                    color = colorPalette("yellow", i);
                    break;
                case "VSIIndex_max":
                    color = colorPalette("red", i);
                    break;
                case "VSIIndex_Calculation":
                    color = colorPalette("blue", i);
                    break;
            }
            return color;
        }


        /// <summary>
        /// Re-adds the series in name order, which changes drawing and legend order, then sorts the
        /// grid by its Name column. Row Tags move with their rows, so each row still controls its
        /// own series.
        /// </summary>
        public void SortData()
        {
            List<Series> series = chart.Series.OrderBy(Serie => Serie.Name).ToList();
            chart.Series.Clear();
            for (int i = 0; i < series.Count; i++)
            {
                chart.Series.Add(series[i]);
            }

            dgView.Sort(dgView.Columns[1], ListSortDirection.Ascending);
        }

        public void AddCompareData(DataTable dt, string xValueName)
        {
            // The whole table is bound, and each series below only names its X and Y columns.
            // "#VAL" labels every point with its Y value.
            this.chart.DataSource = dt;
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Each column except the X column becomes a series named by GetLabel. These series
                // go through the Series overload of AddSerieEntry, so they are not in SeriesList.
                if (!dt.Columns[i].ColumnName.Equals(xValueName))
                {
                    Series serie = new Series(GetLabel(dt.Columns[i].ColumnName));
                    serie.XValueMember = xValueName;
                    serie.YValueMembers = dt.Columns[i].ColumnName;
                    serie.Label = "#VAL";
                    AddSerieEntry(serie);
                }
            }
        }

        public void AddVSIData(DataTable dt, string xValueName)
        {
            AddVSIData(dt, xValueName, 0);
        }

        public void AddVSIData(DataTable dt, string xValueName, int id)
        {
            AddVSIData(dt, xValueName, id, null);
        }

        public void AddVSIData(DataTable dt, string xValueName, int id, string logName)
        {
            // A log name becomes a " - name" suffix, for example "Average Response - run1". Null
            // adds nothing.
            if (logName != null)
            {
                logName = String.Format(" - {0}", logName);
            }
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                //Session Count column not added (we are using this for the X axis)
                if (!dt.Columns[i].ColumnName.Equals(xValueName))
                {
                    /*
                     * The dataset should always provide two columns (the first being the series name x-axis and the second the actual data). Iterating through all the columns we create the chart series object and assign all the data members.
                     */
                    SerieClass serie = new SerieClass(dt, String.Format("{0}{1}", GetLabel(dt.Columns[i].ColumnName), logName), xValueName, dt.Columns[i].ColumnName, GetType(dt.Columns[i].ColumnName, xValueName, SeriesChartType.FastLine), int.Parse(Settings["ChartLineSize"].ToString()), GetColors(dt.Columns[i].ColumnName, id));

                    // Each series is recorded in SeriesList before its chart series and grid row
                    // are created.
                    SeriesList.Add(serie);
                    AddSerieEntry(serie);
                }
            }
        }

        /// <summary>
        /// Method to fill chart with series. Can be forced into using the same chart type so that the prefered types
        /// can be bypassed.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="xValueName"></param>
        /// <param name="forceDefault"></param>
        /// <remarks>This method will need to check if they should use multiple axes. And also let the slider know that it can use this session.</remarks>
        public void AddData(DataTable dt, string xValueName, bool forceDefault, bool enableSlider)
        {
            // This overload and the next default the chart type to Line. The (dt, x) and (dt, x,
            // force) overloads use FastLine.
            AddData(dt, xValueName, forceDefault, enableSlider, false);
        }

        public void AddData(DataTable dt, string xValueName, bool forceDefault, bool enableSlider, bool enableMultiplier)
        {
            AddData(dt, xValueName, SeriesChartType.Line, forceDefault, enableSlider, enableMultiplier);
        } 

        public void AddData(DataTable dt, string xValueName)
        {
            AddData(dt, xValueName, SeriesChartType.FastLine, false);
        }

        public void AddData(DataTable dt, String xValueName, Boolean forceDefault)
        {
            AddData(dt, xValueName, SeriesChartType.FastLine, forceDefault);
        }

        public void AddData(DataTable dt, string xValueName, SeriesChartType defaultType, bool forceDefault)
        {
            AddData(dt, xValueName, defaultType, forceDefault, false);
        }

        public void AddData(DataTable dt, string xValueName, SeriesChartType defaultType, bool forceDefault, bool enableSlider)
        {
            AddData(dt, xValueName, defaultType, forceDefault, enableSlider, false);
        }

        public void AddData(DataTable dt, string xValueName, SeriesChartType defaultType, bool forceDefault, bool enableSlider, bool enableMultiplier)
        {
            // Passing false does not hide a slider button that is already shown.
            if (enableSlider)
                this.btnSlider.Visible = true;

            for (int i = 0; i < dt.Columns.Count; i++)
            {
                //Session Count column not added (we are using this for the X axis)
                if (!dt.Columns[i].ColumnName.Equals(xValueName))
                {
                    // SerieClass receives -1 when the right axis is off, and otherwise the current
                    // Y2 maximum truncated to int.
                    int maxY2Value = -1;
                    if (UseRightAxis)
                    {
                        maxY2Value = (int)chart.ChartAreas[0].AxisY2.Maximum;
                    }
                    /*
                     * The dataset should always provide two columns (the first being the series name x-axis and the second the actual data). Iterating through all the columns we create the chart series object and assign all the data members.
                     */
                    SerieClass serie = new SerieClass(dt, GetLabel(dt.Columns[i].ColumnName), xValueName, dt.Columns[i].ColumnName, GetType(dt.Columns[i].ColumnName, xValueName, defaultType, forceDefault), int.Parse(Settings["ChartLineSize"].ToString()), maxY2Value);
                    serie.EnableSlider = enableSlider;
                    serie.EnableMultiplier = enableMultiplier;

                    //A little dirty, but we need to search for the title in our list of titles
                    serie.Title = getTitleByDisplayName(serie.Series.Name);

                    if (UseRightAxis)
                    {
                        // Series on the secondary axis follow AxisY2, whose view
                        // chart_AxisViewChanged keeps in proportion to Y while zoom is on.
                        serie.Series.YAxisType = AxisType.Secondary;
                    }

                    // The title lookup above uses the bare label, so it must come before
                    // AddSerieEntry, which prefixes "(n)" to the series name.
                    SeriesList.Add(serie);
                    AddSerieEntry(serie);
                }
            }
        }

        public void AddSerieEntryCopy(SerieClass serie, AxisType axis, DataTable newDt) {
            
            // The copy is built from the given series and a new table. It goes on the requested
            // axis and is drawn as FastLine whatever the original type.
            SerieClass cloneSerie = new SerieClass(serie, newDt);

            cloneSerie.Series.YAxisType = axis;
            cloneSerie.Series.ChartType = SeriesChartType.FastLine;

            AddSerieEntry(cloneSerie);
            SeriesList.Add(cloneSerie);
        }

        /// <summary>
        /// Adds the series to the chart and a matching grid row: checkbox ticked, the name, then
        /// (with EnableMultipliers) source and scale factor, then the colour swatch.
        /// </summary>
        public void AddSerieEntry(SerieClass Serie)
        {
            if (Serie.Title != null)
            {
                // The source key is the title's DataSourceName with its DisplayName removed. Each
                // new key gets the next number, so a series from the second distinct source turns
                // "CPU Average" into "(2)CPU Average".
                if (!listOfSources.Contains(Serie.Title.DataSourceName.Replace(Serie.Title.DisplayName, "")))
                {
                    listOfSources.Add(Serie.Title.DataSourceName.Replace(Serie.Title.DisplayName, ""));
                }
                Serie.Series.Name = "(" + (listOfSources.IndexOf(Serie.Title.DataSourceName.Replace(Serie.Title.DisplayName, "")) + 1) + ")" + (Serie.Series.Name);
            }
            chart.Series.Add(Serie.Series);

            // ApplyPaletteColors assigns palette colours to series that have none yet, so
            // Series.Color is set before the swatch below is drawn from it.
            chart.ApplyPaletteColors();
            int index = dgView.Rows.Add();
            // The row Tag holds the chart Series, not the SerieClass, and the grid handlers cast
            // it back to Series.
            dgView.Rows[index].Tag = Serie.Series;
            dgView.Rows[index].Cells[0].Value = true;
            dgView.Rows[index].Cells[1].Value = Serie.Series.Name;
            
            int placement = 2;            
            if (this.EnableMultipliers)
            {
                // Source and scale factor are filled in only for series with EnableMultiplier.
                // Other series get read-only empty cells, which dgView_CellLeave skips.
                if (Serie.EnableMultiplier)
                {
                    if (Serie.Title != null)
                    {
                        dgView.Rows[index].Cells[placement].Value = Serie.Title.DataSourceName.Replace(Serie.Title.DisplayName, "");
                    }

                    //German users need this for comma's
                    CultureInfo initialC = System.Windows.Forms.Application.CurrentCulture;
                    CultureInfo ninjaC = new CultureInfo("en-us");
                    System.Windows.Forms.Application.CurrentCulture = ninjaC;

                    placement++;
                    Title t = Serie.Title;
                    if (t != null)
                    {
                        // The shown factor is Multiplier times AutoMultiplier in invariant format,
                        // so 2 and 1.5 give "3". A series without a title shows "1.0".
                        dgView.Rows[index].Cells[placement].Value = (t.Multiplier * t.AutoMultiplier).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        dgView.Rows[index].Cells[placement].Value = "1.0";
                    }
                    // dgView_CellLeave reads this Tag to find the SerieClass to rescale.
                    dgView.Rows[index].Cells[placement].Tag = Serie;

                    //return parse back to original format
                    Application.CurrentCulture = initialC;
                }
                else
                {
                    dgView.Rows[index].Cells[placement].ReadOnly = true;
                    
                    placement++;

                    dgView.Rows[index].Cells[placement].ReadOnly = true;
                }
               
                //The Image cell, when using multipliers - so just add + 1
                placement++;
            }

            //In case someone dumps an empty data table in here that reaches a none existant column
            if (dgView.ColumnCount < placement)
            {
                placement = 2;
            }
            dgView.Rows[index].Cells[placement].Value = GenerateColor(Serie.Series.Color);
        }

        public void AddSerieEntry(Series Serie)
        {
            // Plain chart series, such as compare data, get no source or scale factor and are not
            // added to SeriesList.
            chart.Series.Add(Serie);
            chart.ApplyPaletteColors();
            int index = dgView.Rows.Add();
            dgView.Rows[index].Tag = Serie;
            dgView.Rows[index].Cells[0].Value = true;
            dgView.Rows[index].Cells[1].Value = Serie.Name;

            //The Multiplier cell, when using multipliers
            int placement = 2;
            if (this.EnableMultipliers)
            {
                dgView.Rows[index].Cells[placement].ReadOnly = true;

                //The Image cell, when using multipliers
                placement++;
            }

            dgView.Rows[index].Cells[placement].Value = GenerateColor(Serie.Color);
        }

        

        void test(Graphics g)
        {
        }

        /// <summary>
        /// Records the pointer position while the left button drags in zoom mode.
        /// </summary>
        void CustomChart_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (zoomMouseMode)
                {
                    MouseEventArgs m = e;
                    this.mousePos = m.Location;
                }
            }
        }

        void CustomChart_MouseUp(object sender, MouseEventArgs e)
        {
            // Acts only when trace is set, the left button was released and zoom mode is on.
            if (trace && (e.Button == MouseButtons.Left))
            {
                if (zoomMouseMode)
                {
                    Chart chart = (Chart)sender;
                    double xmin = Math.Min(e.X, initialPos.X);
                    double xmax = Math.Max(e.X, initialPos.X);


                    double ymin = Math.Min(e.Y, initialPos.Y);
                    double ymax = Math.Max(e.Y, initialPos.Y);

                    try
                    {
                        // The drag rectangle must span more than 25 px in both directions; smaller
                        // drags leave the label where it is.
                        if (((xmax - xmin) > 25) && ((ymax - ymin) > 25))
                        {
                            // Converts pixels to axis values and rounds them to whole numbers.
                            // Screen Y grows downward, so the larger pixel Y gives the lower data
                            // value: YMax2 is the bottom of the selection and YMin its top.
                            double XMax = chart.ChartAreas[0].AxisX.PixelPositionToValue(xmax);
                            double XMin = (int)Math.Round(chart.ChartAreas[0].AxisX.PixelPositionToValue(xmin), 0);
                            double XMax2 = (int)Math.Round(XMax, 0);
                            double YMax = chart.ChartAreas[0].AxisY.PixelPositionToValue(ymax);
                            double YMin = (int)Math.Round(chart.ChartAreas[0].AxisY.PixelPositionToValue(ymin), 0);
                            double YMax2 = (int)Math.Round(YMax, 0);


                            Series vsiMaxInfo = this.chart.Series.FindByName("VSImaxInfo");
                            if (vsiMaxInfo != null)
                            {
                                int yPos, xPos;

                                // Places the label 20% across and 70% up the selected area, so X
                                // 10..60 and Y 1000..3000 give (20, 2400).
                                yPos = (int)(((int)YMin - (int)YMax2) * AxisYPos) + (int)YMax2;
                                xPos = (int)(((int)XMax2 - (int)XMin) * AxisXPos) + (int)XMin;

                                vsiMaxInfo.Points[0].SetValueXY(xPos, yPos);
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Any exception from the conversion is swallowed. The drag state is still
                    // cleared and the chart repainted.
                    trace = false;
                    this.chart.Invalidate();
                }
            }
        }

        void CustomChart_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Runs before each render. It records the current axis extents for ApplySettings and the
        /// axis-values menu, keeps the label at 20%/70% of the visible range, and reapplies the
        /// grid interval. Unlike ApplySettings, it checks that the label series has a point before
        /// moving it.
        /// </summary>
        private void chart_PrePaint(object sender, System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs e)
        {
            autoValues.XMin = chart.ChartAreas[0].AxisX.Minimum;
            autoValues.XMax = chart.ChartAreas[0].AxisX.Maximum;
            autoValues.YMin = chart.ChartAreas[0].AxisY.Minimum;
            autoValues.YMax = chart.ChartAreas[0].AxisY.Maximum;

            Series vsiMaxInfo = this.chart.Series.FindByName("VSImaxInfo");
            if (vsiMaxInfo != null)
            {
                Axis yAxis, xAxis;
                int yPos, xPos;
                yAxis = xAxis = this.chart.ChartAreas[0].AxisY;
                xAxis = this.chart.ChartAreas[0].AxisX;

                yPos = (int)(((int)yAxis.Maximum - (int)yAxis.Minimum) * AxisYPos) + (int)yAxis.Minimum;
                xPos = (int)(((int)xAxis.Maximum - (int)xAxis.Minimum) * AxisXPos) + (int)xAxis.Minimum;

                if (vsiMaxInfo.Points.Count > 0)
                {
                    vsiMaxInfo.Points[0].SetValueXY(xPos, yPos);
                }
            }

            setGridColorAndGridLinesInterval();
        }

        /// <summary>
        /// Builds both context menus. initializeComponents calls it first so the grid and the chart
        /// can be handed these menus.
        /// </summary>
        private void initializeContexMenus()
        {
            this.ctmDetailBottom = new System.Windows.Forms.ContextMenuStrip();
            this.selectallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deselectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmChart = new System.Windows.Forms.ContextMenuStrip();
            this.setaxisValuesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.showlegendToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showVSImaxValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pNGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // ctmDetailBottom
            // 
            this.ctmDetailBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deselectToolStripMenuItem,
            this.selectallToolStripMenuItem,
            this.disableAllToolStripMenuItem});
            this.ctmDetailBottom.Name = "ctmDetailBottom";
            this.ctmDetailBottom.Size = new System.Drawing.Size(170, 70);
            // Opening enables "Deselect highlight" only while a row is selected.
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
            // ctmChart
            // 
            this.ctmChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportGraphToolStripMenuItem,
            this.setaxisValuesToolStripMenuItem1,
            this.showlegendToolStripMenuItem1,
            this.showToolStripMenuItem,
            this.showVSImaxValueToolStripMenuItem});
            this.ctmChart.Name = "ctmChart";
            this.ctmChart.Size = new System.Drawing.Size(199, 114);
            this.ctmChart.Opening += new System.ComponentModel.CancelEventHandler(this.ctmChart_Opening);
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
            // CheckOnClick items toggle their own check mark, and their CheckedChanged handlers
            // apply the state. ctmChart_Opening syncs the checks with the current layout on
            // non-overlay pages.
            this.setaxisValuesToolStripMenuItem1.Name = "setaxisValuesToolStripMenuItem1";
            this.setaxisValuesToolStripMenuItem1.Size = new System.Drawing.Size(198, 22);
            this.setaxisValuesToolStripMenuItem1.Text = "Set &axis values";
            this.setaxisValuesToolStripMenuItem1.CheckedChanged += new System.EventHandler(this.setaxisValuesToolStripMenuItem1_CheckedChanged);
            // 
            // showlegendToolStripMenuItem1
            // 
            this.showlegendToolStripMenuItem1.Checked = true;
            // The legend and the selection grid both start shown, so these items start checked.
            this.showlegendToolStripMenuItem1.CheckOnClick = true;
            this.showlegendToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showlegendToolStripMenuItem1.Name = "showlegendToolStripMenuItem1";
            this.showlegendToolStripMenuItem1.Size = new System.Drawing.Size(198, 22);
            this.showlegendToolStripMenuItem1.Text = "Show &legend";
            this.showlegendToolStripMenuItem1.CheckedChanged += new System.EventHandler(this.showlegendToolStripMenuItem1_CheckedChanged);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Checked = true;
            this.showToolStripMenuItem.CheckOnClick = true;
            this.showToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.showToolStripMenuItem.Text = "Show &selection window";
            this.showToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showToolStripMenuItem_CheckedChanged);
            // 
            // showVSImaxValueToolStripMenuItem
            // 
            this.showVSImaxValueToolStripMenuItem.CheckOnClick = true;
            // ctmChart_Opening shows this item on the chart named "chrtVSIMax" and hides it on
            // other non-overlay charts. The item toggles the series named "VSImax".
            this.showVSImaxValueToolStripMenuItem.Name = "showVSImaxValueToolStripMenuItem";
            this.showVSImaxValueToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.showVSImaxValueToolStripMenuItem.Text = "Show VSI&max value";
            this.showVSImaxValueToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showVSImaxValueToolStripMenuItem_CheckedChanged);
        }

        private void ShowStripLinesToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // The sender's Tag must be a boxed int index into the Y strip lines. The line is reset
            // to black at offset 0 with no text rather than removed, so the other strip lines keep
            // their indexes.
            int index = (int)((ToolStripMenuItem)sender).Tag;
            this.chart.ChartAreas[0].AxisY.StripLines[index].BorderColor = Color.Black;
            this.chart.ChartAreas[0].AxisY.StripLines[index].IntervalOffset = 0;
            this.chart.ChartAreas[0].AxisY.StripLines[index].Text = "";
        }

        /// <summary>
        /// Draws a red line at one metric's baseline for SelectedLog, with the text truncated to
        /// whole milliseconds, so 123.9 gives "CPU baseline average: 123 ms". The text starts with
        /// the metric name, which is what RemoveMetricBaseline searches for.
        /// </summary>
        public void AddMetricBaseline(string metric)
        {
            VSILibrary vsiData = new VSILibrary(Settings["LocalCacheLocation"].ToString(), Settings["LocalCacheFile"].ToString(), false);

            if (SelectedLog.LogVersion == 4)
            {
                vsiData.UseCustomMultipliers = ((int)Settings["UseCustomMultipliers"] == 1 ? true : false);
            }
            else if (SelectedLog.LogVersion == 5)
            {
                vsiData.UseCustomMultipliers = ((int)Settings["UseCustomMultipliers41"] == 1 ? true : false);
            }
            else if (SelectedLog.LogVersion == 6)
            {
                vsiData.UseCustomMultipliers = ((int)Settings["UseCustomMultipliersSTR"] == 1 ? true : false);
            }

            vsiData.AllSettings = this.Settings;
            // Version 4 or later with a baseline custom table id above 0 takes the base-phase
            // path, which adds the line whatever value comes back. Everything else takes the
            // no-base-phase query below.
            if (SelectedLog.LogVersion >= 4 && vsiData.GetLogBaseLineCustomTableId(SelectedLog) > 0)
            {
                double valueBaseLine = 0;
                if (SelectedLog.LogVersion == 4)
                {
                    // A SkipBasephase value of 0 reads the base-phase sessions with top values
                    // removed. Any other value uses the EntireTest session and bottom-trim
                    // settings.
                    if ((int)Settings["V4SkipBasephase"] == 0)
                    {
                        valueBaseLine = vsiData.getMetricBaseLine(SelectedLog, (int)Settings["V4BaseLineSessions"], (int)Settings["V4RemoveTopBaseLineValues"],
                        vsiData.GetLogBaseLineCustomTableId(SelectedLog), metric);
                    }
                    else
                    {
                        valueBaseLine = vsiData.getMetricBaseLineSkipBasephase(SelectedLog,
                        (int)Settings["V4BaseLineSessionsEntireTest"], (int)Settings["V4RemoveBottomBaseLineValuesEntireTest"], metric);
                    }
                }
                else if (SelectedLog.LogVersion == 5)
                {
                    if ((int)Settings["V41SkipBasephase"] == 0)
                    {
                        valueBaseLine = vsiData.getMetricBaseLine(SelectedLog, (int)Settings["V41BaseLineSessions"], (int)Settings["V41RemoveTopBaseLineValues"],
                        vsiData.GetLogBaseLineCustomTableId(SelectedLog), metric);
                    }
                    else
                    {
                        valueBaseLine = vsiData.getMetricBaseLineSkipBasephase(SelectedLog,
                        (int)Settings["V41BaseLineSessionsEntireTest"], (int)Settings["V41RemoveBottomBaseLineValuesEntireTest"], metric);
                    }
                }
                else if (SelectedLog.LogVersion == 6)
                {
                    if ((int)Settings["VSTRSkipBasephase"] == 0)
                    {
                        valueBaseLine = vsiData.getMetricBaseLine(SelectedLog, (int)Settings["VSTRBaseLineSessions"], (int)Settings["VSTRRemoveTopBaseLineValues"],
                        vsiData.GetLogBaseLineCustomTableId(SelectedLog), metric);
                    }
                    else
                    {
                        valueBaseLine = vsiData.getMetricBaseLineSkipBasephase(SelectedLog,
                        (int)Settings["VSTRBaseLineSessionsEntireTest"], (int)Settings["VSTRRemoveBottomBaseLineValuesEntireTest"], metric);
                    }
                }

                chart.ChartAreas[0].AxisY.StripLines.Add(new StripLine()
                {
                    BorderColor = Color.Red,
                    IntervalOffset = (int)valueBaseLine,
                    Text = metric + " baseline average: " + (int)valueBaseLine + " ms",
                    TextLineAlignment = StringAlignment.Near,
                    TextAlignment = StringAlignment.Near
                });
            }
            else
            {
                double valueBaseLine = 0;
                if (SelectedLog.LogVersion == 4)
                {
                    valueBaseLine = vsiData.getMetricBaseLineNoBasephase(SelectedLog, (int)Settings["V4BaseLineSessions"], (int)Settings["V4RemoveTopBaseLineValues"], (int)Settings["V4RemoveBottomBaseLineValues"], metric);
                }
                else if (SelectedLog.LogVersion == 5)
                {
                    valueBaseLine = vsiData.getMetricBaseLineNoBasephase(SelectedLog, (int)Settings["V41BaseLineSessions"], (int)Settings["V41RemoveTopBaseLineValues"], (int)Settings["V41RemoveBottomBaseLineValues"], metric);
                }
                else if (SelectedLog.LogVersion == 6)
                {
                    valueBaseLine = vsiData.getMetricBaseLineNoBasephase(SelectedLog, (int)Settings["VSTRBaseLineSessions"], (int)Settings["VSTRRemoveTopBaseLineValues"], (int)Settings["VSTRRemoveBottomBaseLineValues"], metric);
                }
                // On this path a baseline of 0 or below draws nothing.
                if (valueBaseLine > 0)
                {
                    chart.ChartAreas[0].AxisY.StripLines.Add(new StripLine()
                    {
                        BorderColor = Color.Red,
                        IntervalOffset = (int)valueBaseLine,
                        Text = metric + " baseline average: " + (int)valueBaseLine + " ms",
                        TextLineAlignment = StringAlignment.Near,
                        TextAlignment = StringAlignment.Near
                    });
                }

            }

        }

        public void RemoveMetricBaseline(string metric)
        {
            // Removes only the first strip line whose text contains the metric name. Matching is
            // by substring, so any strip line whose text contains those characters can match, and
            // each call removes at most one line.
            if (this.chart.ChartAreas[0].AxisY.StripLines.Any(m => m.Text.Contains(metric)))
            {
                this.chart.ChartAreas[0].AxisY.StripLines.Remove(chart.ChartAreas[0].AxisY.StripLines.First(m => m.Text.Contains(metric)));
            }
        }

        /// <summary>
        /// Export the graph as a PNG
        /// </summary>
        private void pNGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveImage();
        }

        internal void SaveImage()
        {
            // The default file name joins the text of the control seven parents above the chart
            // with the tab page text. It therefore depends on the chart's nesting depth and on
            // parent being set.
            this.dlgSaveGraph.FileName = chart.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Text + "_" + this.parent.tabPage.Text;
			dlgSaveGraph.DefaultExt = "png";
			dlgSaveGraph.Filter = "PNG Image|*.png|Bitmap Image|*.bmp|EMF File|*.emf|GIF Image|*.gif|JPeg Image|*.jpg|Tiff Image|*.tiff";
	        if (dlgSaveGraph.ShowDialog() == DialogResult.OK)
	        {
				int originalWidth = chart.Width,
					originalHeight = chart.Height;

				// Undocking with the current size pinned lets Scale resize the chart for the
				// export. Dock.Fill afterwards restores the layout.
				chart.Dock = DockStyle.None;
				chart.Width = originalWidth;
				chart.Height = originalHeight;

				int widthDesired = (Int32)Settings["ChartSaveWidth"],
					heightDesired = (Int32)Settings["ChartSaveHeight"];

				// Scale factors are desired size over current size, so an 800 x 400 chart with
				// ChartSaveWidth 1600 and ChartSaveHeight 800 scales by (2, 2).
				chart.Scale(new SizeF((float)(widthDesired) / (float)(originalWidth), (float)(heightDesired) / (float)(originalHeight)));

				// FilterIndex is 1-based and follows the filter string order: 1 PNG, 2 BMP, 3 EMF,
				// 4 GIF, 5 JPEG, 6 TIFF.
				switch (this.dlgSaveGraph.FilterIndex)
				{
					case 1: chart.SaveImage(this.dlgSaveGraph.FileName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
						break;
					case 2: chart.SaveImage(this.dlgSaveGraph.FileName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Bmp);
						break;
					case 3: chart.SaveImage(this.dlgSaveGraph.FileName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Emf);
						break;
					case 4: chart.SaveImage(this.dlgSaveGraph.FileName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Gif);
						break;
					case 5: chart.SaveImage(this.dlgSaveGraph.FileName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Jpeg);
						break;
					case 6: chart.SaveImage(this.dlgSaveGraph.FileName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Tiff);
						break;
				}
				// Width and height are set back before re-docking, so the chart returns to its
				// on-screen size.
				chart.Width = originalWidth;
				chart.Height = originalHeight;
				chart.Dock = DockStyle.Fill;

	        }
        }

        public void SaveImageAutomatedReporting(string saveName)
        {
            SaveImageAutomated(saveName, true);
            SaveImageAutomated(saveName, true);
        }

        /// <summary>
        /// Export the graph as a PNG
        /// </summary>
        public void SaveImageAutomated(string saveName)
        {
            // Non-reporting export: the chart is auto-scaled with X from 0 and saved at
            // ChartSaveWidth x ChartSaveHeight.
            SaveImageAutomated(saveName, false);
        }

        /// <summary>
        /// Export the graph as a PNG
        /// </summary>
        public void SaveImageAutomated(string saveName, bool reporting)
        {
            // tmpChart is the displayed Chart itself, not a copy, so every change below shows on
            // screen until it is set back.
            Chart tmpChart = chart;
            double oXMin = 0, oXMax = 0, oYMin = 0, oYMax = 0;
            Boolean oLegend = false, vexpaerance = false;
            string oI = "";
            int originalWidth = tmpChart.Width,
                originalHeight = tmpChart.Height;

            tmpChart.Dock = DockStyle.None;
            tmpChart.Width = originalWidth;
            tmpChart.Height = originalHeight;

            // Reporting exports use their own size keys. The height key is read as
            // "AutoReportingChartHeigth" and must exist under that exact name.
            int widthDesired = (int)(reporting ? Settings["AutoReportingChartWidth"] : Settings["ChartSaveWidth"]);
            int heightDesired = (int)(reporting ? Settings["AutoReportingChartHeigth"] : Settings["ChartSaveHeight"]);

            tmpChart.Scale(new SizeF((float)(widthDesired) / (float)(originalWidth), (float)(heightDesired) / (float)(originalHeight)));
            if (reporting)
            {
                // NaN maximums with 0 minimums let RecalculateAxesScale compute each top from the
                // data while both axes start at 0.
                tmpChart.ChartAreas[0].AxisX.Maximum = Double.NaN;
                tmpChart.ChartAreas[0].AxisY.Maximum = Double.NaN;

                tmpChart.ChartAreas[0].AxisX.Minimum = 0;
                tmpChart.ChartAreas[0].AxisY.Minimum = 0;

                tmpChart.ChartAreas[0].RecalculateAxesScale();

                oXMin = tmpChart.ChartAreas[0].AxisX.Minimum = 0;
                oXMax = tmpChart.ChartAreas[0].AxisX.Maximum;

                oYMin = tmpChart.ChartAreas[0].AxisY.Minimum;
                // The Y cap depends on the file name: "ZHC.jpg" gives 10000 and "NFP.jpg" gives
                // 500. Names not listed, including the per-metric images, get 5000.
                int vb = 0;

                //Fancy switch statement based on image name
                switch (saveName)
                {
                    case "WSLD.jpg":
                        vb = 5000;
                        break;
                    case "NSLD.jpg":
                        vb = 5000;
                        break;
                    case "WFO.jpg":
                        vb = 2000;
                        break;
                    case "NFP.jpg":
                        vb = 500;
                        break;
                    case "ZHC.jpg":
                        vb = 10000;
                        break;
                    case "ZNC.jpg":
                        vb = 500;
                        break;
                    default:
                        vb = 5000;
                        break;
                }

                oYMax = tmpChart.ChartAreas[0].AxisY.Maximum = vb;


                // Session range from settings. An end value of 0 keeps the auto-scaled X maximum.
                tmpChart.ChartAreas[0].AxisX.Minimum = (int)Settings["AutoReportingSessionStart"];
                tmpChart.ChartAreas[0].AxisX.Maximum = (int)Settings["AutoReportingSessionEnd"] == 0 ? tmpChart.ChartAreas[0].AxisX.Maximum :
                    (int)Settings["AutoReportingSessionEnd"];

                tmpChart.ChartAreas[0].AxisY.Minimum = (int)Settings["AutoReportingResponseTimeStart"];
                //This one might be necessary because people dont always use end and start of their elapsed while calculating their vsimax
                if (saveName == "VSIMax.jpg")
                {
                    // Only "VSIMax.jpg" takes its Y maximum from AutoReportingResponseTimeEnd,
                    // where 0 keeps the current maximum. Every other image uses the per-name cap.
                    tmpChart.ChartAreas[0].AxisY.Maximum = (int)Settings["AutoReportingResponseTimeEnd"] == 0 ? tmpChart.ChartAreas[0].AxisY.Maximum : (int)Settings["AutoReportingResponseTimeEnd"];
                }
                else
                {
                    tmpChart.ChartAreas[0].AxisY.Maximum = vb;
                }

                // The legend state and the label text are saved before being changed, so they can
                // be put back after the save. AutoReportingShowInfo 0 blanks the label, and
                // AutoReportingShowLegend 1 shows the legend.
                oLegend = tmpChart.Legends[0].Enabled;
                vexpaerance = tmpChart.Series.FindByName("VSImaxInfo") != null;
                if (vexpaerance)
                {
                    oI = tmpChart.Series.FindByName("VSImaxInfo").Points[0].Label;
                    tmpChart.Series.FindByName("VSImaxInfo").Points[0].Label = (int)Settings["AutoReportingShowInfo"] == 0 ? "" : tmpChart.Series.FindByName("VSImaxInfo").Points[0].Label;
                }
                tmpChart.Legends[0].Enabled = (int)Settings["AutoReportingShowLegend"] == 1 ? true : false;
            }
            else
            {
                tmpChart.ChartAreas[0].RecalculateAxesScale();
                tmpChart.ChartAreas[0].AxisX.Minimum = 0;
            }

            // The extension is everything from the first dot, so "VSIMax.jpg" gives ".jpg". A tail
            // that matches no case saves nothing, and a name without a dot makes Substring throw
            // ArgumentOutOfRangeException.
            switch (saveName.Substring(saveName.IndexOf('.')))
            {
                case ".png":
                    tmpChart.SaveImage(saveName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
                    break;
                case ".bmp":
                    tmpChart.SaveImage(saveName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Bmp);
                    break;
                case ".emf":
                    tmpChart.SaveImage(saveName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Emf);
                    break;
                case ".gif":
                    tmpChart.SaveImage(saveName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Gif);
                    break;
                case ".jpg":
                case ".jpeg":
                    tmpChart.SaveImage(saveName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Jpeg);
                    break;
                case ".tiff":
                    tmpChart.SaveImage(saveName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Tiff);
                    break;
            }

            tmpChart.Width = originalWidth;
            tmpChart.Height = originalHeight;
            tmpChart.Dock = DockStyle.Fill;

            // Restores the values captured above, before the session and response settings were
            // applied: X from 0 to the auto maximum, Y from the recalculated minimum to the
            // per-name cap. The legend and the label are restored too.
            if (reporting)
            {
                tmpChart.ChartAreas[0].AxisX.Minimum = oXMin;
                tmpChart.ChartAreas[0].AxisX.Maximum = oXMax;
                tmpChart.ChartAreas[0].AxisY.Minimum = oYMin;
                tmpChart.ChartAreas[0].AxisY.Maximum = oYMax;

                tmpChart.Legends[0].Enabled = oLegend;
                if (vexpaerance)
                {
                    tmpChart.Series.FindByName("VSImaxInfo").Points[0].Label = oI;
                }
            }
        }

        private void setaxisValuesToolStripMenuItem1_CheckedChanged(object sender, EventArgs e)
        {
            // With auto-scaling on, the boxes are filled with the range last painted, so editing
            // starts from what is on screen.
            if (cbCustomAuto.Checked)
            {
                tbCustomSessionMin.Text = autoValues.XMin.ToString();
                tbCustomSessionMax.Text = autoValues.XMax.ToString();
                tbCustomResponseMin.Text = autoValues.YMin.ToString();
                tbCustomResponseMax.Text = autoValues.YMax.ToString();
            }
            scCustomTop.Panel2Collapsed = !this.setaxisValuesToolStripMenuItem1.Checked;
        }

        private void showlegendToolStripMenuItem1_CheckedChanged(object sender, EventArgs e)
        {
            // Legends[0] is the legend added in initializeComponents.
            this.chart.Legends[0].Enabled = showlegendToolStripMenuItem1.Checked;
        }

        private void showToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Collapsing Panel2 hides the series grid and gives the chart the full height.
            this.scCustom.Panel2Collapsed = !showToolStripMenuItem.Checked;
        }

        private void showVSImaxValueToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling or disabling the series hides or shows the VSImax cross marker without
            // removing its point.
            this.chart.Series["VSImax"].Enabled = showVSImaxValueToolStripMenuItem.Checked;
        }

        private void ctmChart_Opening(object sender, EventArgs e)
        {
            // On tab pages whose name contains "Overlay", nothing below is synced. parent must be
            // set because its tab page name is read.
            if (!this.parent.tabPage.Name.Contains("Overlay"))
            {
                this.setaxisValuesToolStripMenuItem1.Checked = !this.scCustomTop.Panel2Collapsed;
                this.showlegendToolStripMenuItem1.Checked = this.chart.Legends[0].Enabled;
                this.showToolStripMenuItem.Checked = !this.scCustom.Panel2Collapsed;

                // The "chrtVSIMax" chart must contain a series named "VSImax" for this lookup.
                if (this.chart.Name.Equals("chrtVSIMax"))
                {
                    this.showVSImaxValueToolStripMenuItem.Checked = this.chart.Series["VSImax"].Enabled;
                    this.showVSImaxValueToolStripMenuItem.Visible = true;
                    this.showVSImaxValueToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.showVSImaxValueToolStripMenuItem.Visible = false;
                    this.showVSImaxValueToolStripMenuItem.Enabled = false;
                }
            }
        }

        private void ctmDetailBottom_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Keeps "Deselect highlight" disabled when no row is selected.
            this.deselectToolStripMenuItem.Enabled = this.dgView.SelectedRows.Count > 0;
        }

        private void deselectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dgView != null)
            {
                this.dgView.ClearSelection();
            }
        }

        private void selectallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeCheckedValue(true);
        }

        private void disableAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeCheckedValue(false);
        }

        private void cbCustomChange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Forwards the chosen index to the owning TabPageControl. This also fires when
            // addCBCustom sets SelectedIndex.
            this.parent.cbCustomChange_SelectedIndexChanged(((ComboBox)sender).SelectedIndex);
        }

        private void ChangeCheckedValue(bool Checked)
        {
            if (this.dgView != null)
            {
                foreach (DataGridViewRow row in this.dgView.Rows)
                {
                    row.Cells[0].Value = Checked;
                }
                // RefreshEdit discards a pending edit in the current cell and reloads its value,
                // so a checkbox being edited shows the new state.
                this.dgView.RefreshEdit();
            }
        }

        /// <summary>
        /// Asks for a .docx path, then builds off-screen charts for the selected log. It saves a
        /// VSImax image and one image per metric, and passes the image names to the report
        /// generator. Cancelling the dialog does nothing.
        /// </summary>
        public virtual void GenerateReportToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Login.AutomaticReporting.OverViewReport rep = new Login.AutomaticReporting.OverViewReport();
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = ".docx";
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dlg.FileName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + this.SelectedLog.Name + ".docx";

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DataPreperation dp = new DataPreperation(false);

                dp.SelectedLog = this.SelectedLog;
                dp.Settings = this.Settings;
                List<string> dotPics = new List<string>();

                // These charts are never placed on a form. Settings and SelectedLog are assigned
                // before initializeComponents, which reads Settings.
                ChartClass chartVSIMax = new ChartClass("VSIMax", "VSImax v4");

                chartVSIMax.SelectedLog = this.SelectedLog;
                chartVSIMax.Settings = this.Settings;
                chartVSIMax.initializeComponents();
                DataSet sourceData = dp.SetAllData("VSIMax");

                chartVSIMax.AddVSIData(sourceData.Tables[0], "session_count");
                chartVSIMax.AddLinesAndSuch();
                chartVSIMax.GetChart.Legends[0].Docking = Docking.Bottom;
                chartVSIMax.GetChart.Invalidate();
                chartVSIMax.recalculateCharts();
                // Relative file names save into the process's current directory, and the same
                // names are handed to the report generator.
                chartVSIMax.SaveImageAutomatedReporting("VSIMax.jpg");

                dotPics.Add("VSIMax.jpg");


                ChartClass chartDetailed = new ChartClass("detailed", "VSI detailed");
                chartDetailed.SelectedLog = this.SelectedLog;
                chartDetailed.Settings = this.Settings;
                chartDetailed.initializeComponents();
                chartDetailed.GetChart.Legends[0].Docking = Docking.Bottom;
                sourceData = dp.SetAllData("Detailed");

                chartDetailed.AddData(sourceData.Tables[0], "session_count");
                chartDetailed.chart.Legends[0].Enabled = true;

                VSILibrary instance = new VSILibrary(this.Settings["LocalCacheLocation"].ToString(), this.Settings["LocalCacheFile"].ToString(), false);
                List<string> columns = new List<string>();

                // Candidate metrics are the raw-data table's columns minus the identity, timing
                // and count columns listed here.
                foreach (string columname in instance.GetColumnsForTable(instance.GetTemporaryTableName(this.SelectedLog) + "_RawData"))
                {
                    if (!(columname.Equals("computername") || columname.Equals("filename") || columname.Equals("username")
                        || columname.Equals("ActiveSessions") || columname.Equals("GUID") || columname.Equals("SegmentsRun") || columname.Equals("CurrentSegment") ||
                        columname.Equals("LoopNumber") || columname.Equals("log_time") || columname.Equals("session_count") || columname.Equals("total_response")))
                    {
                        columns.Add(columname);
                    }
                }


                foreach (string column in columns)
                {
                    // Only metrics with a "<name> Minimum" series, named through GetLabel (for
                    // example "CPU_Min" gives "CPU Minimum"), are exported. For each one, all
                    // series are disabled, its Minimum, Average and Maximum series enabled, and
                    // the axes recalculated. A baseline line is added for the image and removed
                    // after the save.
                    if (chartDetailed.GetChart.Series.FindByName(column + " Minimum") != null)
                    {
                        for (int i = 0; i < chartDetailed.GetChart.Series.Count; i++)
                        {
                            chartDetailed.GetChart.Series[i].Enabled = false;
                        }
                        chartDetailed.GetChart.Series.FindByName(column + " Minimum").Enabled = true;
                        chartDetailed.GetChart.Series.FindByName(column + " Average").Enabled = true;
                        chartDetailed.GetChart.Series.FindByName(column + " Maximum").Enabled = true;

                        chartDetailed.recalculateCharts();

                        chartDetailed.AddMetricBaseline(column);

                        chartDetailed.SaveImageAutomatedReporting(column + ".jpg");

                        chartDetailed.RemoveMetricBaseline(column);

                        dotPics.Add(column + ".jpg");
                    }
                }
                rep.GenerateReport(dlg.FileName, this.SelectedLog, dotPics, Settings);
            }
        }

        /// <summary>
        /// Returns the title of the first column whose display name equals displayName, or null
        /// when Titles is unset or nothing matches.
        /// </summary>
        private Title getTitleByDisplayName(string displayName)
        {
            if (this.Titles != null)
            {
                foreach (CSVColumn col in this.Titles)
                {
                    if (col.displayName == displayName)
                    {
                        return col.title;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// For series with multipliers enabled, adopts the title's AutoMultiplier when it differs
        /// from Multiplier by more than 1e-9, and rescales. Series already at their auto value, or
        /// without a title, are left alone.
        /// </summary>
        public void ApplyMultipliers()
        {
            //For now multiply all rows
            foreach (SerieClass serie in this.SeriesList)
            {
                if (serie.EnableMultiplier)
                {
                    //Apply auto multipler
                    if (serie.Title != null && Math.Abs(serie.Title.Multiplier - serie.Title.AutoMultiplier) > .000000001)
                    {
                        serie.Title.Multiplier = serie.Title.AutoMultiplier;
                        serie.multiplySerieFromOriginalVertical(serie.Title.Multiplier);
                    }
                }
            }
        }

        /// <summary>
        /// Experimental version to change the min and max values of the Y axes.
        /// Hardcoded to change the right axes settings.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public void SetMinAndMaxYAxisValues(int min, int max)
        {
            // Only the secondary Y axis changes, and AxisY keeps its range.
            this.chart.ChartAreas[0].AxisY2.Minimum = min;
            this.chart.ChartAreas[0].AxisY2.Maximum = max;
        }

        public void EnableAverageSeriesOnly()
        {
            // Keeps series whose name contains "VSI Index Average", with any prefix or log suffix
            // such as "VSI Index Average - run1". Every other series is disabled and its grid
            // checkbox cleared.
            foreach (DataGridViewRow row in dgView.Rows)
            {
                Series serie = (Series)row.Tag;

                if (!serie.Name.Contains("VSI Index Average"))
                {
                    serie.Enabled = false;
                    serie.IsVisibleInLegend = false;
                    DataGridViewCheckBoxCell cbCell = (DataGridViewCheckBoxCell)row.Cells[0];
                    cbCell.Value = false;

                }
            }
        }


        /// <summary>
        /// Returns shade i of a named colour family. An i outside 0..9 throws
        /// IndexOutOfRangeException, and an unknown family returns black whatever i is.
        /// </summary>
        private Color colorPalette(string colorName, int i)
        {
            Color[] colorCodeSamples = new Color[10];

            switch (colorName)
            {
                case "blue":
                    colorCodeSamples[0] = Color.Blue;
                    colorCodeSamples[1] = Color.MediumSlateBlue;
                    colorCodeSamples[2] = Color.DarkSlateBlue;
                    colorCodeSamples[3] = Color.DarkBlue;
                    colorCodeSamples[4] = Color.MidnightBlue;
                    colorCodeSamples[5] = Color.DodgerBlue;
                    colorCodeSamples[6] = Color.LightSkyBlue;
                    colorCodeSamples[7] = Color.DeepSkyBlue;
                    colorCodeSamples[8] = Color.LightSteelBlue;
                    colorCodeSamples[9] = Color.PowderBlue;
                    return colorCodeSamples[i];
                case "green":
                    colorCodeSamples[0] = Color.Green;
                    colorCodeSamples[1] = Color.LawnGreen;
                    colorCodeSamples[2] = Color.YellowGreen;
                    colorCodeSamples[3] = Color.ForestGreen;
                    colorCodeSamples[4] = Color.DarkGreen;
                    colorCodeSamples[5] = Color.DarkOliveGreen;
                    colorCodeSamples[6] = Color.PaleGreen;
                    colorCodeSamples[7] = Color.LimeGreen;
                    colorCodeSamples[8] = Color.SpringGreen;
                    colorCodeSamples[9] = Color.LightGreen;
                    return colorCodeSamples[i];
                case "red":
                    colorCodeSamples[0] = Color.Red;
                    colorCodeSamples[1] = Color.Crimson;
                    colorCodeSamples[2] = Color.Maroon;
                    colorCodeSamples[3] = Color.Firebrick;
                    colorCodeSamples[4] = Color.IndianRed;
                    colorCodeSamples[5] = Color.Brown;
                    colorCodeSamples[6] = Color.LightCoral;
                    colorCodeSamples[7] = Color.LightPink;
                    colorCodeSamples[8] = Color.Salmon;
                    colorCodeSamples[9] = Color.Pink;
                    return colorCodeSamples[i];
                case "yellow":
                    colorCodeSamples[0] = Color.Orange;
                    colorCodeSamples[1] = Color.Goldenrod;
                    colorCodeSamples[2] = Color.Gold;
                    colorCodeSamples[3] = Color.Khaki;
                    colorCodeSamples[4] = Color.Wheat;
                    colorCodeSamples[5] = Color.PeachPuff;
                    colorCodeSamples[6] = Color.PaleGoldenrod;
                    colorCodeSamples[7] = Color.NavajoWhite;
                    colorCodeSamples[8] = Color.Peru;
                    colorCodeSamples[9] = Color.SandyBrown;
                    return colorCodeSamples[i];
                case "orange":
                    colorCodeSamples[0] = Color.OrangeRed;
                    colorCodeSamples[1] = Color.Orange;
                    colorCodeSamples[2] = Color.DarkOrange;
                    colorCodeSamples[3] = Color.FromArgb(255, 255, 69, 70); //OrangeRed
                    colorCodeSamples[4] = Color.FromArgb(255, 255, 129, 70); //Orange
                    colorCodeSamples[5] = Color.FromArgb(255, 255, 69, 70); //OrangeRed
                    colorCodeSamples[6] = Color.FromArgb(255, 255, 69, 100); //DarkOrange
                    colorCodeSamples[7] = Color.FromArgb(255, 255, 129, 150); //Orange
                    colorCodeSamples[8] = Color.FromArgb(255, 205, 120, 70); //DarkOrange
                    colorCodeSamples[9] = Color.FromArgb(255, 255, 169, 70); //OrangeRed
                    return colorCodeSamples[i];
            }
            return Color.Black;
        }

        public void AddLinesOnly()
        {
            // Adds ten horizontal lines at Y = 300, 600, ..., 3000 in blue shades, independent of
            // any data.
            Color[] colorCodeSamples = new Color[20];

            colorCodeSamples[0] = Color.MediumSlateBlue;
            colorCodeSamples[1] = Color.DarkSlateBlue;
            colorCodeSamples[2] = Color.DarkBlue;
            colorCodeSamples[3] = Color.MidnightBlue;
            colorCodeSamples[4] = Color.Blue;
            colorCodeSamples[5] = Color.DodgerBlue;
            colorCodeSamples[6] = Color.LightSkyBlue;
            colorCodeSamples[7] = Color.DeepSkyBlue;
            colorCodeSamples[8] = Color.LightSteelBlue;
            colorCodeSamples[9] = Color.PowderBlue;

            for (int i = 0; i < 10; i++)
            {
                StripLine stripline = new StripLine()
                {
                    BorderColor = colorCodeSamples[i],
                    BorderWidth = 2,
                    IntervalOffset = ((i + 1) * 300)
                };
                chart.ChartAreas[0].AxisY.StripLines.Add(stripline);
            }
        }

        #region Zoom

        /// <summary>
        /// Zoom mode turns on cursor selection and scale-view zooming on X, Y and Y2. Turning it
        /// off disables them again.
        /// </summary>
        private void toggleZoom(Boolean enable)
        {
            this.chart.ChartAreas[0].CursorX.LineColor = System.Drawing.Color.LightSlateGray;
            this.chart.ChartAreas[0].CursorY.LineColor = System.Drawing.Color.LightSlateGray;

            this.chart.ChartAreas[0].CursorX.IsUserEnabled = enable;
            this.chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = enable;
            this.chart.ChartAreas[0].AxisX.ScaleView.Zoomable = enable;
            this.chart.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = enable;

            this.chart.ChartAreas[0].CursorY.IsUserEnabled = enable;
            this.chart.ChartAreas[0].CursorY.IsUserSelectionEnabled = enable;
            this.chart.ChartAreas[0].AxisY.ScaleView.Zoomable = enable;
            this.chart.ChartAreas[0].AxisY.ScrollBar.IsPositionedInside = enable;

            this.chart.ChartAreas[0].CursorY.IsUserEnabled = enable;
            this.chart.ChartAreas[0].CursorY.IsUserSelectionEnabled = enable;
            this.chart.ChartAreas[0].AxisY2.ScaleView.Zoomable = enable;
            this.chart.ChartAreas[0].AxisY2.ScrollBar.IsPositionedInside = enable;
            this.chart.ChartAreas[0].AxisY2.ScrollBar.Enabled = enable;
            this.chart.ChartAreas[0].AxisY2.ScaleView.Zoomable = enable;

            if (enable)
            {
                // Removing with a new delegate works because delegates compare equal by target and
                // method, so toggling off unhooks the handler that toggling on added.
                this.chart.AxisViewChanged += new EventHandler<ViewEventArgs>(chart_AxisViewChanged);
            }
            else
            {
                this.chart.AxisViewChanged -= new EventHandler<ViewEventArgs>(chart_AxisViewChanged);
            }
        }

        /// <summary>
        /// Y and Y2 extents captured on this chart's first Y view change; -1 in both Y fields means
        /// not yet captured. They are not read again afterwards.
        /// </summary>
        private double yMax = -1;
        private double yMin = -1;
        private double y2Max = -1;
        private double y2Min = -1;

        void chart_AxisViewChanged(object sender, ViewEventArgs e)
        {
            if (e.Axis.AxisName.Equals(AxisName.Y))
            {
                if (yMax == -1 && yMin == -1)
                {
                    yMax = ((Chart)sender).ChartAreas[0].AxisY.Maximum;
                    yMin = ((Chart)sender).ChartAreas[0].AxisY.Minimum;
                    y2Max = ((Chart)sender).ChartAreas[0].AxisY2.Maximum;
                    y2Min = ((Chart)sender).ChartAreas[0].AxisY2.Minimum;
                }
                // Maps the Y view onto Y2 in proportion to the two maximums: yMax 5000 and y2Max
                // 100 give 0.02, so a Y view at 1000 with size 2000 zooms Y2 to 20..60.
                double multiplier = y2Max / yMax;

                double c1 = (y2Max / yMax) * e.NewPosition;
                double c2 = c1 + e.NewSize * multiplier;

                this.chart.ChartAreas[0].AxisY2.ScaleView.Zoom(c1, c2);
            }
        }

        private void dgView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            dgView.Rows[0].Selected = false;
        }

        private void dgView_MouseEnter(object sender, EventArgs e)
        {
            this.dgView.Focus();
        }

        public void SelectRow(string columnName)
        {
            SelectRow(columnName, true);
        }

        /// <summary>
        /// Selects the row whose series name equals the display label for columnName, so
        /// "VSIIndex_avg" selects "Average Response", and deselects the rest. An unmapped name
        /// deselects every row, and names with a "(n)" prefix or log suffix do not match. With
        /// removeDisabledRows, rows of disabled series are also hidden.
        /// </summary>
        public void SelectRow(string columnName, bool removeDisabledRows)
        {
            for (int i = 0; i < this.dgView.RowCount; i++)
            {
                Series serie = (Series)this.dgView.Rows[i].Tag;
                if (ColumnNameToLabels.ContainsKey(columnName.ToLower()) && serie.Name.Equals(ColumnNameToLabels[columnName.ToLower()]))
                {
                    this.dgView.Rows[i].Selected = true;
                }
                else
                {
                    this.dgView.Rows[i].Selected = false;
                }

                //Also hide disabled rows
                if (removeDisabledRows)
                {
                    if (!serie.Enabled)
                    {
                        this.dgView.Rows[i].Visible = false;
                    }
                }
            }
        }
        #endregion

        public void DeselectAllRows()
        {
            this.DeselectAllRows(false);
        }

        public void DeselectAllRows(bool force)
        {
            // Clearing CurrentCell drops the grid's current cell. With force, every series is
            // reset to the configured line width, undoing any selection highlight.
            this.dgView.CurrentCell = null;
            if (force)
            {
                for (int i = 0; i < this.dgView.RowCount; i++)
                {
                    Series serie = (Series)this.dgView.Rows[i].Tag;
                    serie.BorderWidth = int.Parse(Settings["ChartLineSize"].ToString());
                }
            }
        }

        public void HideSelectionRows()
        {
            // Hides the grid rows of disabled series. Nothing in this method shows them again.
            for (int i = 0; i < this.dgView.RowCount; i++)
            {
                Series serie = (Series)this.dgView.Rows[i].Tag;
                if (!serie.Enabled)
                {
                    this.dgView.Rows[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Adds a line on the graph.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="prop"></param>
        public void AddLine(DataSet data, ChartLineProperties prop)
        {
            // Copies the prototype and fills it from the named table, storing each point as x *
            // XScale + XOffset (Y alike), so x 5 with scale 2 and offset 10 becomes 20. Both
            // columns must be typed double, since Field<double> throws on other types and on
            // DBNull. Dictionary.Add below throws if the line name was added before.
            Series newSerie = ChartLineProperties.CloneSeries(prop.LinePrototype);
            newSerie.Name = prop.LineName;

            DataTable table = data.Tables[prop.TableName];

            for (int i = 0; i < table.Rows.Count; i++)
            {
                double xValue = table.Rows[i].Field<double>(prop.XColumnName);
                double yValue = table.Rows[i].Field<double>(prop.YColumnName);

                xValue = (xValue * prop.ChartInfo.XScale) + prop.ChartInfo.XOffset;
                yValue = (yValue * prop.ChartInfo.YScale) + prop.ChartInfo.YOffset;

                newSerie.Points.Add(new DataPoint(xValue, yValue));
            }

            chart.Series[prop.LineName] = newSerie;
            // Records how many points came from the table.
            prop.ChartInfo.RowCount = table.Rows.Count;
            _chartLines.Add(prop.LineName, prop.ChartInfo);
        }


        /// <summary>
        /// Adds a vertical displacement of a line.
        /// </summary>
        /// <param name="lineName"></param>
        /// <param name="rescaleInfo"></param>
        public void RescaleLine(string lineName, ChartLineInfo rescaleInfo)
        {
            // Applies a further transform to the current points, x' = x * XScale + XOffset, and
            // the same to every Y value of each point.
            ChartLineInfo line = _chartLines[lineName];

            Series test = chart.Series[lineName];

            foreach (DataPoint point in test.Points)
            {
                point.XValue = (point.XValue * rescaleInfo.XScale) + rescaleInfo.XOffset;

                for (int i = 0; i < point.YValues.Length; i++)
                {
                    point.YValues[i] = (point.YValues[i] * rescaleInfo.YScale) + rescaleInfo.YOffset;
                }
            }

            // The new transform applies on top of the stored one, so the info holds the total
            // transform applied so far.
            line.XOffset = (line.XOffset * rescaleInfo.XScale) + rescaleInfo.XOffset;
            line.YOffset = (line.YOffset * rescaleInfo.YScale) + rescaleInfo.YOffset;
            // Continuing the AddLine example: with a stored scale of 2 and offset of 10, a rescale
            // by scale 3 and offset 1 turns point 20 into 61. The stored transform becomes scale 6
            // and offset 31, which maps the table value 5 to 61 as well.
            line.XScale *= rescaleInfo.XScale;
            line.YScale *= rescaleInfo.YScale;
        }

        public void RevertLine(string lineName)
        {
            // Inverts the stored total transform, x = (x' - XOffset) / XScale, so scale 6 and
            // offset 31 take 61 back to the table value 5. The transform is then reset to
            // identity. A stored scale of 0 makes the double division give infinity or NaN.
            ChartLineInfo line = _chartLines[lineName];

            foreach (DataPoint point in chart.Series[lineName].Points)
            {
                point.XValue = (point.XValue - line.XOffset) / line.XScale;

                for (int i = 0; i < point.YValues.Length; i++)
                {
                    point.YValues[i] = (point.YValues[i] - line.YOffset) / line.YScale;
                }
            }

            line.XOffset = 0;
            line.YOffset = 0;
            line.XScale = 1;
            line.YScale = 1;
        }

        public void HideLine(string lineName)
        {
        }

        public void ShowLine(string lineName)
        {
        }

        /// <summary>
        /// A live view of the dictionary's keys, so it reflects lines added later.
        /// </summary>
        public ICollection<string> LineNames
        {
            get { return _chartLines.Keys; }
        }


        /// <summary>
        /// Transform per line added by AddLine, keyed by line name. RescaleLine and RevertLine read
        /// and update it.
        /// </summary>
        private Dictionary<string, ChartLineInfo> _chartLines = new Dictionary<string, ChartLineInfo>();

        /// <summary>
        /// Plain value holder for the last painted axis extents. It is copied on assignment like
        /// any struct.
        /// </summary>
        private struct AxisValues
        {
            public double XMin;
            public double XMax;
            public double YMin;
            public double YMax;
        }
    }
}
