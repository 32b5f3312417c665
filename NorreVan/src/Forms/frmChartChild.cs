/*
 * Builds a results window for one test log. DrawData reads the cache settings, asks VSILibrary and
 * DataPreperation for each chart's data, wraps each ChartClass in a TabPageControl, and adds pages
 * to the tab control. What is shown depends on the license version or on whether the log is a
 * recognised example. Charts are registered in chartDictionary so SaveImage and the final sort can
 * reach them. Settings and SelectedLog must be filled before DrawData runs. The context-menu
 * handlers act on whichever grid opened the menu, and closing a combined, unsaved view asks
 * whether to save it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Login.Libraries.LicenseHandler;
using Login.Libraries.VSIRoamingData;
using System.Data.OleDb;
using Login.Libraries.Library;
using System.Collections;
using Login.Libraries.Reader;
using System.IO;
using Microsoft.Win32;
namespace NorreVan.Forms
{
    public partial class frmChartChild : Form
    {
        #region Declarations

        /// <summary>
        /// Exposes the designer's tcMainChart; outside code can read it but not replace it.
        /// </summary>
        public TabControl TabControl
        {
            get { return tcMainChart; }
            private set { tcMainChart = value; }
        }
        /// <summary>
        /// Maps a chart's display name to its chart, except metric charts, which are keyed by their
        /// metric code. SaveImage looks charts up here, and DrawData sorts every value at the end.
        /// </summary>
        public Dictionary<string, ChartClass> chartDictionary = new Dictionary<string, ChartClass>();
        /// <summary>
        /// Holds the grid that last opened ctmDetailBottom. It is set in ctmDetailBottom_Opening
        /// and stays null until the menu has opened once, so the menu handlers check it first.
        /// </summary>
        private DataGridView SenderControl;
        /// <summary>
        /// beta is passed to every ChartClass constructor. saved becomes true once SaveTest has
        /// shown its save window, and OnClosing then skips the save prompt.
        /// </summary>
        public bool beta, saved;
        /// <summary>
        /// Separator written between column names and between cell values in ExportDataToCSV; no
        /// separator follows the last column.
        /// </summary>
        private char CSVDelimitter = ';';
        internal string SenderChart = "";
        /// <summary>
        /// Combine leaves out the scatter-by-time chart, metric baselines, and the raw data and
        /// info tabs, and hands SelectedLogs to the main chart. load makes DrawData reread
        /// SelectedLogs from the library.
        /// </summary>
        public bool Combine, load;
        /// <summary>
        /// The log DrawData renders: its Name, Path, LogVersion and SessionMonitor values pick
        /// which data, folders and ini files are read.
        /// </summary>
        public Login.Libraries.Library.VSILogEntry SelectedLog = new Login.Libraries.Library.VSILogEntry();
        /// <summary>
        /// Passed to the main chart when combining and to the save window in SaveTest.
        /// </summary>
        public List<VSILogEntry> SelectedLogs = new List<VSILogEntry>();
        /// <summary>
        /// DrawData and Shown read the keys LocalCacheLocation, LocalCacheFile, VSIShare and the
        /// three UseCustomMultipliers keys. The multiplier entries are unboxed as int, so they must
        /// hold int values.
        /// </summary>
        public Hashtable Settings = new Hashtable();
        /// <summary>
        /// License read once in the constructor; only the tab-change handler uses it, while
        /// DrawData queries Roamingdata each time.
        /// </summary>
        private VSILicenseHandler VSILicense;
        /// <summary>
        /// Folder picker used by SaveTest; its start folder is set when the form is first shown.
        /// </summary>
        private FolderBrowserDialog fbd;
        /// <summary>
        /// Index of the last tab that was allowed; the tab-change handler returns to it when a
        /// selection is refused.
        /// </summary>
        private int lastIndex;

        /// <summary>
        /// Receives a TabPageControl for every chart page DrawData creates. The weighted and
        /// scatter pages are listed whatever the license, even when they are not added to the tab
        /// control.
        /// </summary>
        public List<TabPageControl> ListOfTabControls = new List<TabPageControl>();
        public int ExternalTabCounter = 0;
        /// <summary>
        /// True only when DrawData has matched one of the two example logs against its expected
        /// directory hash.
        /// </summary>
        public bool isExample;

        #endregion Declarations
        /// <summary>
        /// The Info, Data and Raw Data pages are removed here so only the "Loading..." placeholder
        /// shows; DrawData adds them back and removes the placeholder once the charts exist.
        /// Roamingdata.Instance.ActiveDataSet must already be loaded.
        /// </summary>
        public frmChartChild()
        {
            InitializeComponent();

            TabControl.TabPages.Remove(tpInfo);
            TabControl.TabPages.Remove(tpData);
            TabControl.TabPages.Remove(tpRawData);
            fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            VSILicense = Roamingdata.Instance.ActiveDataSet.VSILicense;
        }

        #region privates

        /// <summary>
        /// Returns the leaf folders under di, depth first. If di has subfolders A (containing A1
        /// and A2) and B (empty), the result is [A1, A2, B]. A folder with no subfolders returns
        /// itself.
        /// </summary>
        private List<DirectoryInfo> getIn(DirectoryInfo di)
        {
            List<DirectoryInfo> _return = new List<DirectoryInfo>();

            DirectoryInfo[] _subdi = di.GetDirectories();

            if (_subdi.Length > 0)
            {
                for (int i = 0; i < di.GetDirectories().Length; i++)
                {
                    _return.AddRange(getIn(_subdi[i]));
                }
            }
            else
            {
                _return.Add(di);
            }
            return _return;
        }

        /// <summary>
        /// Ticks the checkbox in column 0 of the first row whose column 1 text equals name. Setting
        /// i to the row count ends the loop after that match. Every row must have a value in column
        /// 1, since ToString is called on it.
        /// </summary>
        private void enableByName(DataGridView dg, String name)
        {
            for (int i = 0; i < dg.Rows.Count; i++)
            {
                if (dg.Rows[i].Cells[1].Value.ToString().Equals(name))
                {
                    dg.Rows[i].Cells[0].Value = true;
                    i = dg.Rows.Count;
                }
            }
        }
        #endregion privates

        #region Draw Data

        /// <summary>
        /// Returns 0 after building every page. If AddLinesAndSuch reports a negative value, that
        /// value is returned at once, before the data, raw data and info pages are added and before
        /// the placeholder page is removed.
        /// </summary>
        public int DrawData()
        {
            isExample = false;
            // Only these two log names are checked. isExample becomes true when the hash of the
            // log folder equals the constant for that name, which unlocks the licensed pages.
            if (SelectedLog.Name.Equals("Exmaple-test-Office-2010"))
            {
                isExample = VSIHasher.GenerateHasheForDirectory(SelectedLog.Path, -1332275651);
            }
            else if (SelectedLog.Name.Equals("Exmaple-test-Office-2013"))
            {
                isExample = VSIHasher.GenerateHasheForDirectory(SelectedLog.Path, 979223677);
            }

            // The third argument is false. The library's temporary tables are used below both for
            // column discovery and for the table name in the grid queries.
            VSILibrary library = new VSILibrary(Settings["LocalCacheLocation"].ToString(), Settings["LocalCacheFile"].ToString(), false);

            if (load)
            {

                SelectedLogs = library.GetLoadSelectedLogs();
            }
            // The multiplier switch is chosen by log format: version 4, 5 and 6 each read their
            // own setting. Any other version leaves the library's default untouched.
            if (SelectedLog.LogVersion == 4)
            {
                library.UseCustomMultipliers = (int)Settings["UseCustomMultipliers"] == 1;
            }
            else if (SelectedLog.LogVersion == 5)
            {
                library.UseCustomMultipliers = (int)Settings["UseCustomMultipliers41"] == 1;

            }
            else if (SelectedLog.LogVersion == 6)
            {
                library.UseCustomMultipliers = (int)Settings["UseCustomMultipliersSTR"] == 1;
            }
            // Assigned after the multiplier flag and before any table lookups, which use the
            // library.
            library.AllSettings = Settings;
            string TableName = library.GetTemporaryTableName(SelectedLog);

            // Environment variables are expanded and a separator is added if missing, so that for
            // example "C:\Cache" plus "data.mdb" becomes "C:\Cache\data.mdb" in the Jet connection
            // string below.
            string DatabasePath = Environment.ExpandEnvironmentVariables(this.Settings["LocalCacheLocation"].ToString());
            if (!DatabasePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                DatabasePath += System.IO.Path.DirectorySeparatorChar;
            }
            // Connection to the database
            System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + DatabasePath + this.Settings["LocalCacheFile"].ToString() + "");
            // Retrieve the data table name
            TableName = library.GetTemporaryTableName(SelectedLog);

            // Retrieve the column names of the data table
            ArrayList tables = library.GetColumnsForTable(library.GetTemporaryTableName(SelectedLog));
            // Collects metric base names from the temporary table's columns. The four bookkeeping
            // columns are skipped and the last four characters are cut off, so "CPU_min",
            // "CPU_avg" and "CPU_max" all give "CPU", which is kept once. VSIIndex and columns
            // shorter than four characters are left out.
            ArrayList src = new ArrayList();
            // Make a list of all the available metrics

            foreach (string t in tables)
            {
                if (t.ToLower() != "session_count" && t.ToLower() != "VSIIndex_Calculation".ToLower() && t.ToLower() != "vsi_samples".ToLower() && t.ToLower() != "session_samples".ToLower())
                {
                    String val = "";
                    if (t.Length >= 4)
                    {
                        val = t.Substring(0, t.Length - 4);
                        if (val.ToLower() != "VSIIndex".ToLower() && !src.Contains(val))
                        {
                            src.Add(val);
                        }
                    }
                }
            }

            // Create a query which calculates the totals from the data from the logs
            string SelectStatement = "";
            // Each metric adds " + `X_min`" and so on. Substring(3) then drops the leading " + ",
            // so src = [CPU, IO] gives "(`CPU_min` + `IO_min`) AS `Total_Min`". src must hold at
            // least one name, because Substring(3) on an empty string throws.
            string minStatement = "";
            string avgStatement = "";
            string maxStatement = "";
            foreach (var item in src)
            {
                minStatement += " + `" + item + "_min`";
                avgStatement += " + `" + item + "_avg`";
                maxStatement += " + `" + item + "_max`";
            }
            minStatement = "(" + minStatement.Substring(3) + ") AS `Total_Min`";
            avgStatement = "(" + avgStatement.Substring(3) + ") AS `Total_Avg`";
            maxStatement = "(" + maxStatement.Substring(3) + ") AS `Total_Max`";

            // Adds the three total columns to every stored column, sorted by session count. Only
            // the Data tab uses this query.
            SelectStatement = "SELECT *," + minStatement + ", " + avgStatement + ", " + maxStatement + " FROM `" + TableName + "` ORDER BY session_count ASC";

            // One preparation object serves every chart. SetAllData is called with a chart kind, a
            // metric kind or a folder path, and the first table of the result feeds the chart.
            DataPreperation dataPreperation = new DataPreperation(false);
            dataPreperation.SelectedLog = SelectedLog;
            dataPreperation.Settings = Settings;

            #region VSImax

            // The main chart page is listed and, further down, shown whatever the license.
            TabPageControl tabPage = new TabPageControl("VSImax v4");
            ListOfTabControls.Add(tabPage);
            // Each chart follows the same order: create, give it the log and settings, initialise,
            // add data, set axis titles, recalculate, place it on its page.
            ChartClass VSIMaxAverageChart = new ChartClass("VSIMax", "VSImax v4", beta);
            VSIMaxAverageChart.SelectedLog = SelectedLog;
            VSIMaxAverageChart.Settings = Settings;
            VSIMaxAverageChart.initializeComponents();

            DataSet VSIMaxData = dataPreperation.SetAllData("VSIMax");
            // Repeats the call once when the first table has no rows, then continues with
            // whatever that call returned.
            if (VSIMaxData.Tables[0].Rows.Count == 0)
            {
                VSIMaxData = dataPreperation.SetAllData("VSIMax");
            }

            // Only the main chart uses AddVSIData; all other charts go through AddData.
            VSIMaxAverageChart.AddVSIData(VSIMaxData.Tables[0], "session_count");
            VSIMaxAverageChart.GetChart.ChartAreas[0].AxisX.Title = "Active Sessions";
            VSIMaxAverageChart.GetChart.ChartAreas[0].AxisY.Title = "Response time, ms";
            VSIMaxAverageChart.recalculateCharts();

            tabPage.addNewChart(VSIMaxAverageChart, false);
            // The check compares key and chart together, so it only skips the add when this same
            // chart object is already stored under its display name.
            if (!chartDictionary.Contains(new KeyValuePair<string, ChartClass>(VSIMaxAverageChart.chartDisplayName, VSIMaxAverageChart)))
            {
                chartDictionary.Add(VSIMaxAverageChart.chartDisplayName, VSIMaxAverageChart);
            }


            // The main chart starts with the VSIIndex_Calculation row highlighted; every other
            // chart clears its selection instead.
            VSIMaxAverageChart.SelectRow("VSIIndex_Calculation");

            #endregion VSImax

            #region VSIMax Detailed

            // The detailed page is always built, but it is listed and shown only for the Pro
            // version or an example log.
            TabPageControl tabPageDetailed = new TabPageControl("VSImax v4 Detailed");
            ChartClass Detailed = new ChartClass("Detailed", "VSImax v4 Detailed", beta);
            Detailed.SelectedLog = SelectedLog;
            Detailed.Settings = Settings;
            Detailed.initializeComponents();

            VSIMaxData = dataPreperation.SetAllData("Detailed");

            Detailed.AddData(VSIMaxData.Tables[0], "session_count");
            Detailed.GetChart.ChartAreas[0].AxisX.Title = "Active Sessions";
            Detailed.GetChart.ChartAreas[0].AxisY.Title = "Response time, ms";
            Detailed.recalculateCharts();
            tabPageDetailed.addNewChart(Detailed, false);
            if (Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.Pro || isExample)
            {
                ListOfTabControls.Add(tabPageDetailed);
            }

            if (!chartDictionary.Contains(new KeyValuePair<string, ChartClass>(Detailed.chartDisplayName, Detailed)))
            {
                chartDictionary.Add(Detailed.chartDisplayName, Detailed);
            }
            Detailed.DeselectAllRows();
            #endregion VSIMax Detailed

            #region VSImax Detailed Weighted

            // Listed unconditionally, but the page only reaches the tab control under the license
            // check further down.
            TabPageControl tabPageWeighted = new TabPageControl("VSImax v4 Detailed Weighted");
            ListOfTabControls.Add(tabPageWeighted);

            ChartClass DetailedWeighted = new ChartClass("DetailedWeighted", "VSImax v4 Detailed Weighted", beta);

            DetailedWeighted.SelectedLog = SelectedLog;
            DetailedWeighted.Settings = Settings;
            DetailedWeighted.initializeComponents();
            VSIMaxData = dataPreperation.SetAllData("DetailedWeighted");
            DetailedWeighted.AddData(VSIMaxData.Tables[0], "session_count");
            DetailedWeighted.GetChart.ChartAreas[0].AxisX.Title = "Active Sessions";
            DetailedWeighted.GetChart.ChartAreas[0].AxisY.Title = "Response time, ms";
            DetailedWeighted.recalculateCharts();
            tabPageWeighted.addNewChart(DetailedWeighted, false);

            if (!chartDictionary.Contains(new KeyValuePair<string, ChartClass>(DetailedWeighted.chartDisplayName, DetailedWeighted)))
            {
                chartDictionary.Add(DetailedWeighted.chartDisplayName, DetailedWeighted);
            }
            DetailedWeighted.DeselectAllRows();
            #endregion VSImax Detailed Weighted

            #region VSImax Scatter

            // This page holds two charts: the scatter chart and, unless combining, the
            // scatter-by-time chart. It is added to the tab control only after both are placed on
            // it.
            TabPageControl tabPage3 = new TabPageControl("VSImax v4 Scatter");
            ListOfTabControls.Add(tabPage3);

            ChartClass VSIMaxScatterChart = new ChartClass("Scatter", "VSImax v4 Scatter", beta);
            VSIMaxScatterChart.SelectedLog = SelectedLog;
            VSIMaxScatterChart.Settings = Settings;
            VSIMaxScatterChart.initializeComponents();
            VSIMaxData = dataPreperation.SetAllData("Scatter");

            VSIMaxScatterChart.AddData(VSIMaxData.Tables[0], "session_count");

            // Each series is switched to point markers after the data is loaded and before the
            // chart is recalculated.
            foreach (Series s in VSIMaxScatterChart.GetChart.Series)
            {
                s.ChartType = SeriesChartType.FastPoint;
            }

            VSIMaxScatterChart.GetChart.ChartAreas[0].AxisX.Title = "Active Sessions";
            VSIMaxScatterChart.GetChart.ChartAreas[0].AxisY.Title = "Response time, ms";
            VSIMaxScatterChart.recalculateCharts();
            if (!chartDictionary.Contains(new KeyValuePair<string, ChartClass>(VSIMaxScatterChart.chartDisplayName, VSIMaxScatterChart)))
            {
                chartDictionary.Add(VSIMaxScatterChart.chartDisplayName, VSIMaxScatterChart);
            }
            tabPage3.addNewChart(VSIMaxScatterChart, false);

            VSIMaxScatterChart.DeselectAllRows();

            // Sets the tab order: the main chart first, then detailed and weighted under license;
            // scatter, metrics, folder charts and the grid tabs follow.
            TabControl.TabPages.Add(tabPage.tabPage);
            if (Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.Pro || isExample)
            {
                TabControl.TabPages.Add(tabPageDetailed.tabPage);
                TabControl.TabPages.Add(tabPageWeighted.tabPage);
            }
            // Wired to a handler with an empty body.
            tabPage3.tabPage.MouseDown += new MouseEventHandler(this.tabPage_MouseClick);
            #endregion VSImax Scatter

            #region VSIMax Scatter by time

            // This graph is left out when "Combine" is enabled

            if (!Combine)
            {
                ChartClass scatterPerTime = new ChartClass("Scatter by Time", "Scatter by Time", beta);
                scatterPerTime.SelectedLog = SelectedLog;
                scatterPerTime.Settings = Settings;
                scatterPerTime.initializeComponents();

                VSIMaxData = dataPreperation.SetAllData("Scatter by Time");
                // This chart uses the "time" column for its X values, while the others use
                // session_count.
                scatterPerTime.AddData(VSIMaxData.Tables[0], "time");
                scatterPerTime.GetChart.ChartAreas[0].AxisX.Title = "Active Sessions";
                scatterPerTime.GetChart.ChartAreas[0].AxisY.Title = "Response time, ms";
                scatterPerTime.recalculateCharts();

                if (!chartDictionary.Contains(new KeyValuePair<string, ChartClass>(scatterPerTime.chartDisplayName, scatterPerTime)))
                {
                    chartDictionary.Add(scatterPerTime.chartDisplayName, scatterPerTime);
                }
                tabPage3.addNewChart(scatterPerTime, false);

                scatterPerTime.DeselectAllRows();
            }
            if (Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.Pro || isExample)
            {
                TabControl.TabPages.Add(tabPage3.tabPage);
            }
            #endregion VSIMax Scatter by time

            #region VSImax Charts

            // Metric codes whose column exists in this log, checked in a fixed order; that order
            // becomes the tab order of the metric pages.
            List<String> grafieken = new List<string>();
            if(SelectedLog.IsColumnAvailable("WSLD", library))
            {
                grafieken.Add("WSLD");
            }
            if (SelectedLog.IsColumnAvailable("NSLD", library))
            {
                grafieken.Add("NSLD");
            }
            if (SelectedLog.IsColumnAvailable("NFO", library))
            {
                grafieken.Add("NFO");
            }
            if (SelectedLog.IsColumnAvailable("WFO", library))
            {
                grafieken.Add("WFO");
            }
            if (SelectedLog.IsColumnAvailable("NFP", library))
            {
                grafieken.Add("NFP");
            }
            if (SelectedLog.IsColumnAvailable("ZHC", library))
            {
                grafieken.Add("ZHC");
            }
            if (SelectedLog.IsColumnAvailable("ZLC", library))
            {
                grafieken.Add("ZLC");
            }
            if (SelectedLog.IsColumnAvailable("ZNC", library))
            {
                grafieken.Add("ZNC");
            }
            if (SelectedLog.IsColumnAvailable("CPU", library))
            {
                grafieken.Add("CPU");
            }
            if (SelectedLog.IsColumnAvailable("IO", library))
            {
                grafieken.Add("IO");
            }
            if (SelectedLog.IsColumnAvailable("UMEM", library))
            {
                grafieken.Add("UMEM");
            }
            if (SelectedLog.IsColumnAvailable("7ZEX", library))
            {
                grafieken.Add("7ZEX");
            }
            if (SelectedLog.IsColumnAvailable("DD", library))
            {
                grafieken.Add("DD");
            }
            if (SelectedLog.IsColumnAvailable("4k100", library))
            {
                grafieken.Add("4k100");
            }
            if (SelectedLog.IsColumnAvailable("100k20", library))
            {
                grafieken.Add("100k20");
            }
            if (SelectedLog.IsColumnAvailable("2MB10", library))
            {
                grafieken.Add("2MB10");
            }

            if (SelectedLog.IsColumnAvailable("7ZCR", library))
            {
                grafieken.Add("7ZCR");
            }

            // Every metric except UMEM and IO needs a multiplier for this log version; a missing
            // multiplier or a value of 0 skips its page.
            foreach (string graph in grafieken)
            {
                /* This skips certain metrics depending on the set multipliers
                 */
                if (graph != "UMEM" && graph != "IO")
                {
                    VSIDataMultiplier realMultiplier = library.FindMultiplierForMetric(graph, SelectedLog.LogVersion);
                    if (realMultiplier == null || realMultiplier.Value == 0)
                    {
                        continue;
                    }
                }

                // Each metric gets a fresh "detailed" chart. All series are disabled and their
                // grid rows unticked by index, which assumes row i belongs to series i. Then only
                // "<metric> Minimum", "Average" and "Maximum" are turned back on, and those series
                // must exist.
                if (Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.Pro || isExample)
                {
                    TabPageControl detailedGrafiek = new TabPageControl(graph);
                    ListOfTabControls.Add(detailedGrafiek);
                    ChartClass tabDetailedGrafiek = new ChartClass("detailed", "VSI detailed", beta);
                    tabDetailedGrafiek.SelectedLog = SelectedLog;
                    tabDetailedGrafiek.Settings = Settings;
                    tabDetailedGrafiek.initializeComponents();

                    VSIMaxData = dataPreperation.SetAllData("detailed");

                    tabDetailedGrafiek.AddData(VSIMaxData.Tables[0], "session_count");
                    tabDetailedGrafiek.GetChart.ChartAreas[0].AxisX.Title = "Active Sessions";
                    // Memory usage is plotted as a percentage; every other metric is a response
                    // time.
                    if (graph == "UMEM")
                        tabDetailedGrafiek.GetChart.ChartAreas[0].AxisY.Title = "Used memory in %";
                    else
                        tabDetailedGrafiek.GetChart.ChartAreas[0].AxisY.Title = "Response time, ms";
                    for (int i = 0; i < tabDetailedGrafiek.GetChart.Series.Count; ++i)
                    {
                        tabDetailedGrafiek.GetChart.Series[i].Enabled = false;
                        tabDetailedGrafiek.dgView.Rows[i].Cells[0].Value = false;
                    }
                    tabDetailedGrafiek.GetChart.Series.FindByName(graph + " Minimum").Enabled = true;
                    tabDetailedGrafiek.GetChart.Series.FindByName(graph + " Average").Enabled = true;
                    tabDetailedGrafiek.GetChart.Series.FindByName(graph + " Maximum").Enabled = true;
                    enableByName(tabDetailedGrafiek.dgView, graph + " Minimum");
                    enableByName(tabDetailedGrafiek.dgView, graph + " Average");
                    enableByName(tabDetailedGrafiek.dgView, graph + " Maximum");
                    tabDetailedGrafiek.HideSelectionRows();
                    tabDetailedGrafiek.recalculateCharts();

                    // A baseline is drawn for single tests only and never for UMEM; the chart is
                    // recalculated again afterwards to include it.
                    if (!Combine && graph.ToLower() != "umem")
                    {

                        tabDetailedGrafiek.AddMetricBaseline(graph);
                    }
                    tabDetailedGrafiek.recalculateCharts();
                    detailedGrafiek.addNewChart(tabDetailedGrafiek, false);
                    // Keyed by the tab name, which Save as Image looks up; every metric chart has the
                    // same display name.
                    if (!chartDictionary.ContainsKey(graph))
                    {
                        chartDictionary.Add(graph, tabDetailedGrafiek);
                    }
                    TabControl.TabPages.Add(detailedGrafiek.tabPage);

                    tabDetailedGrafiek.DeselectAllRows();
                }
            }

            #endregion VSImax Charts

            #region VSIMax Base phase
            // Each top-level folder under Results except vsimax, basephase and names containing a
            // dot is expanded into its leaf folders. A missing Results folder is caught, so
            // folders stays empty.
            DirectoryInfo LogParentFolder = new DirectoryInfo(SelectedLog.Path + "\\Results");
            List<DirectoryInfo> folders = new List<DirectoryInfo>();
            try
            {
                if (LogParentFolder.GetDirectories().Length > 0)
                {
                    foreach (DirectoryInfo di in LogParentFolder.GetDirectories())
                    {
                        if (!di.Name.ToLower().Equals("vsimax") && !di.Name.ToLower().Equals("basephase") && !di.Name.Contains('.'))
                        {
                            folders.AddRange(getIn(di));
                        }

                    }
                }
            }
            catch (DirectoryNotFoundException)
            {

            }
            // Each leaf folder that holds files gets a chart, built only for the Pro version or an
            // example log. The chart's source name is the full path and its display name is the
            // folder name.
            foreach (DirectoryInfo di in folders)
            {
                if (Directory.GetFiles(di.FullName).Length > 0)
                {
                    if (Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.Pro || isExample)
                    {
                        TabPageControl tabNamageControl = new TabPageControl(di.Name);
                        ListOfTabControls.Add(tabNamageControl);
                        ChartClass tabNamageGrafiek = new ChartClass(di.FullName, di.Name, beta);
                        tabNamageGrafiek.SelectedLog = SelectedLog;
                        tabNamageGrafiek.Settings = Settings;
                        tabNamageGrafiek.initializeComponents();

                        VSIMaxData = dataPreperation.SetAllData(di.FullName);

                        // Every returned table must contain log_time, and also GUID when
                        // SessionMonitor is off, because DataColumnCollection.Remove throws for a
                        // column that is not there.
                        for (int index = 0; index < VSIMaxData.Tables.Count; index++)
                        {
                            VSIMaxData.Tables[index].Columns.Remove("log_time");
                            if (!SelectedLog.SessionMonitor)
                            {
                                VSIMaxData.Tables[index].Columns.Remove("GUID");
                            }
                            tabNamageGrafiek.AddData(VSIMaxData.Tables[index], "session_count");
                        }
                        SeriesChartType _sct;
                        // A path ending in "appstart", in any case, is drawn as lines; every other
                        // folder is drawn as points.
                        if (di.FullName.ToLower().EndsWith("appstart"))
                        {
                            _sct = SeriesChartType.FastLine;
                        }
                        else
                        {
                            _sct = SeriesChartType.FastPoint;
                        }
                        foreach (Series s in tabNamageGrafiek.GetChart.Series)
                        {
                            s.ChartType = (SeriesChartType)_sct;
                        }
                        tabNamageGrafiek.GetChart.ChartAreas[0].AxisX.Title = "Active Sessions";
                        tabNamageGrafiek.GetChart.ChartAreas[0].AxisY.Title = "Response time, ms";
                        tabNamageGrafiek.recalculateCharts();
                        tabNamageControl.addNewChart(tabNamageGrafiek, false);
                        TabControl.TabPages.Add(tabNamageControl.tabPage);
                        if (!chartDictionary.Contains(new KeyValuePair<string, ChartClass>(tabNamageGrafiek.chartDisplayName, tabNamageGrafiek)))
                        {
                            chartDictionary.Add(tabNamageGrafiek.chartDisplayName, tabNamageGrafiek);
                        }
                    }
                }
            }
            #endregion VSIMax Base phase

            #region Data Grid View

            // Runs only when exactly one description.txt exists. A non-empty text replaces the
            // placeholder label, and the three group boxes below are restacked 3 pixels apart
            // under the auto-sized description box, even when the text was empty.
            DirectoryInfo LogFileFolder = new DirectoryInfo(SelectedLog.Path);
            try
            {
                if (LogFileFolder.GetFiles("description.txt").Length == 1)
                {
                    using (StreamReader sr = new StreamReader(SelectedLog.Path + Path.DirectorySeparatorChar + "description.txt"))
                    {
                        String test = sr.ReadToEnd(); // Read the description
                        if (test != "") //If description isn't empty, set description lable in form
                        {
                            txtTestDescription.Text = test;
                        }
                        gbCustomCommandLine.Location = new Point(gbCustomCommandLine.Location.X, gbInfoDescription.Location.Y + gbInfoDescription.Height + 3);
                        gbWorkloadSettings.Location = new Point(gbWorkloadSettings.Location.X, gbCustomCommandLine.Location.Y + gbCustomCommandLine.Height + 3);
                        gbScenario.Location = new Point(gbScenario.Location.X, gbWorkloadSettings.Location.Y + gbWorkloadSettings.Height + 3);
                    }
                }
            }
            catch (DirectoryNotFoundException)
            {

            }
            // Each lookup falls back to "0", and "0" is taken as not found, so the label keeps its
            // designer text; a stored value of exactly "0" is treated the same way.
            string NumberOfSessions = VSIIniReader.GetValue("Launcher", "NumberOfSessions", SelectedLog.Path + Path.DirectorySeparatorChar + "VSILauncher.ini", "0");
            string WorkloadLanguage = VSIIniReader.GetValue("Settings", "Workload_Language", SelectedLog.Path + Path.DirectorySeparatorChar + "Global.ini", "0");
            string OfficeVersion = VSIIniReader.GetValue("Settings", "Office_version", SelectedLog.Path + Path.DirectorySeparatorChar + "Global.ini", "0");
            string sequentialInterval = VSIIniReader.GetValue("Launcher", "SequentialInterval", SelectedLog.Path + Path.DirectorySeparatorChar + "VSILauncher.ini", "0");
            string WorkloadName = VSIIniReader.GetValue("Settings", "Workload", SelectedLog.Path + Path.DirectorySeparatorChar + "Global.ini", "0");
            string CCL = VSIIniReader.GetValue("Launcher", "CCL", SelectedLog.Path + Path.DirectorySeparatorChar + "VSILauncher.ini", "0");
            #region Labels instellen
            // An empty name keeps the default "could not be loaded" text.
            if (SelectedLog.Name != "")
            {
                txtTestName.Text = SelectedLog.Name;
            }
            if (NumberOfSessions != "0")
            {
                txtNumberSessions.Text = NumberOfSessions;
            }
            if (WorkloadLanguage != "0")
            {
                txtWorkloadLanguage.Text = WorkloadLanguage;
            }
            if (OfficeVersion != "0")
            {
                txtOfficeVersion.Text = OfficeVersion;
            }
            if (sequentialInterval != "0")
            {
                txtSequentialInterval.Text = sequentialInterval;
            }
            if (WorkloadName != "0")
            {
                txtWorkloadName.Text = WorkloadName;
            }
            // One trailing '#' is stripped, so "run.cmd /x#" is shown as "run.cmd /x". Without it,
            // any value except "0" is shown as is.
            if (CCL.EndsWith("#"))
            {
                txtCCL.Text = CCL.Substring(0, CCL.Length - 1);
            }
            else if (CCL != "0")
            {
                txtCCL.Text = CCL;
            }
            #endregion Labels
            // Combined views give the main chart the full log list, reread from the library first
            // when load is set.
            if (Combine)
            {
                if (load)
                {
                    SelectedLogs = library.GetLoadSelectedLogs();
                }
                VSIMaxAverageChart.SelectedLogs = SelectedLogs;
                VSIMaxAverageChart.combine = true;
            }

            // Must run after every chart is built; a negative result leaves the placeholder tab in
            // place and the grids unfilled.
            int result = VSIMaxAverageChart.AddLinesAndSuch();

            if (result < 0)
            {
                return result;
            }
            if(Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.Pro || isExample)
                TabControl.TabPages.Add(tpData);

            if (!Combine)
            {
                if(Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.Pro || isExample)
                    TabControl.TabPages.Add(tpRawData);

                TabControl.TabPages.Add(tpInfo);

            }
            // The placeholder is removed only after the real pages are in place, so the control
            // never has zero pages.
            TabControl.TabPages.Remove(tabPage1);
            // Mono leaves the page that takes the removed one's place hidden.
            TabControl.SelectedTab.Show();

            #region DataView Tab
            // The Data grid runs the totals query built above. DbDataAdapter.Fill opens the closed
            // connection itself and closes it again afterwards.
            if (Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.Pro || isExample)
            {
                /**
                 * Dit is de tab 'Detail', daar staan alleen de berekende gegevens in.
                 */

                DataSet VSIMaxLogData = new DataSet();
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter(SelectStatement, connection);
                // The data has to be filled with the temporary table name since otherwise the rowspan will show the wrong value.
                dataAdapter.Fill(VSIMaxLogData, TableName);
                // Show the data
                dgData.DataSource = VSIMaxLogData.Tables[TableName].DefaultView;
                // The three totals are moved to the last display positions: with 12 columns,
                // Total_Max goes to 11, Total_Avg to 10 and Total_Min to 9. These are set from
                // last to first so each move keeps the previous one in place.
                dgData.Columns["Total_Max"].DisplayIndex = this.dgData.Columns.Count - 1;
                dgData.Columns["Total_Avg"].DisplayIndex = this.dgData.Columns.Count - 2;
                dgData.Columns["Total_Min"].DisplayIndex = this.dgData.Columns.Count - 3;
            }
            #endregion DataView Tab

            #region Raw Data Tab

            /**
             * Dit is de tab 'Raw Data' daar staat alle data uit alle .csv files in.
             */
            if (!Combine)
            {
                if (Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.Pro || isExample)
                {
                    DataSet VSIMaxLogRawData = new DataSet();
                    // Raw rows come from the table named after the temporary table with "_RawData"
                    // appended.
                    System.Data.OleDb.OleDbDataAdapter appDataAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM `" + TableName + "_RawData` ORDER BY session_count ASC", connection);
                    appDataAdapter.Fill(VSIMaxLogRawData, TableName + "_RawData");
                    dgRawData.DataSource = VSIMaxLogRawData.Tables[TableName + "_RawData"].DefaultView;
                    // The third column is formatted as a timestamp, which has an effect only if
                    // that column holds date values.
                    dgRawData.Columns[2].DefaultCellStyle.Format = "yyyy.MM.dd HH:mm:ss";
                }
            }
            #endregion Raw Data

            #region Sort data
            // Every registered chart, including folder and metric charts, is sorted once all data
            // is loaded.
            foreach (ChartClass chart in chartDictionary.Values)
            {
                chart.SortData();
            }
            #endregion Sort data
            return 0;
            #endregion Data Grid View

        }
        #endregion Draw Data

        #region DataContextMenu

        private void tabPage_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void selectallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeCheckedValue(true);
        }

        private void disableAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeCheckedValue(false);
        }

        /// <summary>
        /// Sets the checkbox in column 0 of every row in the grid that opened the menu, then calls
        /// RefreshEdit so a cell being edited shows the new value. Does nothing before the menu has
        /// opened.
        /// </summary>
        private void ChangeCheckedValue(bool Checked)
        {
            if (SenderControl != null)
            {
                foreach (DataGridViewRow row in SenderControl.Rows)
                {
                    row.Cells[0].Value = Checked;
                }
                SenderControl.RefreshEdit();
            }
        }

        /// <summary>
        /// Clears the row highlight in the grid that opened the menu.
        /// </summary>
        private void deselectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SenderControl != null)
            {
                SenderControl.ClearSelection();
            }
        }

        /// <summary>
        /// Records which grid the menu was opened on. The cast requires the menu's source control
        /// to be a DataGridView. Deselect is enabled only when a row is selected.
        /// </summary>
        private void ctmDetailBottom_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SenderControl = (DataGridView)ctmDetailBottom.SourceControl;
            deselectToolStripMenuItem.Enabled = SenderControl.SelectedRows.Count > 0;
        }

        #endregion DataContextMenu

        #region "public functions"
        /// <summary>
        /// Names not present in chartDictionary are ignored. Metric charts are found by their
        /// metric code and all others by display name.
        /// </summary>
        public void SaveImage(string chartName)
        {
            if (chartDictionary.Keys.Contains(chartName))
            {
                chartDictionary[chartName].SaveImage();
            }
        }

        /// <summary>
        /// Only replaces the cache location setting; DrawData reads it on its next run.
        /// </summary>
        public void LoadTest(string fileName)
        {
            Settings["LocalCacheLocation"] = fileName;
        }

        /// <summary>
        /// On OK, shows the save window for the chosen folder with the fixed file name
        /// "dataFile.mdb" and this view's settings and logs. saved is set when that window closes,
        /// whatever happened inside it.
        /// </summary>
        public void SaveTest()
        {
            var result = fbd.ShowDialog();

            if (result == DialogResult.OK)
            {
                string _filename = "dataFile.mdb"; // selected file
                string _parentFolder = fbd.SelectedPath;
                SaveTestClass wnd = new SaveTestClass();
                wnd.PathToSave = _parentFolder;
                wnd.FileName = _filename;
                wnd.Settings = this.Settings;
                wnd.SelectedLog = this.SelectedLog;
                wnd.SelectedLogs = this.SelectedLogs;
                wnd.StartPosition = FormStartPosition.CenterParent;
                wnd.ShowDialog();
                saved = true;

            }
        }
        #endregion

        /// <summary>
        /// MdiParent must be a frmMain. The folder picker starts in "_VSI_Logfiles" under the
        /// VSIShare setting.
        /// </summary>
        private void frmChartChild_Shown(object sender, EventArgs e)
        {
            ((frmMain)MdiParent).CheckActiveWindows(true);
            fbd.SelectedPath = this.Settings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Logfiles";
        }

        #region YesNoCancel

        /// <summary>
        /// Only combined, unsaved views ask first. Yes runs SaveTest and then closes, even if the
        /// folder picker was cancelled. No closes without saving. Cancel keeps the window open.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (Combine && !saved)
            {
                DialogResult result = MessageBox.Show("Do you want to save the average test?", "Do you want to save?",
              MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    SaveTest();
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            base.OnClosing(e);
        }

        #endregion

        /// <summary>
        /// Tells the MDI parent the window is gone; as in Shown, the parent must be a frmMain.
        /// </summary>
        private void frmChartChild_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((frmMain)MdiParent).CheckActiveWindows(false);
        }

        /// <summary>
        /// "Data" exports dgData and "Raw" exports dgRawData; any other value exports a new, empty
        /// grid. The header uses column Name values, and a null cell adds nothing. For columns a
        /// and b and one row holding 1 and 2, the file reads "a;b" and then "1;2".
        /// </summary>
        public void ExportDataToCSV(string Filename, string ExportTab)
        {
            this.MdiParent.Cursor = Cursors.WaitCursor;
            DataGridView grid = new DataGridView();
            if (ExportTab == "Data")
            {
                grid = this.dgData;
            }
            else if (ExportTab == "Raw")
            {
                grid = this.dgRawData;
            }
            StreamWriter sw = new StreamWriter(Filename);
            string line = "";
            for (int j = 0; j < grid.Columns.Count; j++)
            {
                line += grid.Columns[j].Name;
                if (j != (grid.Columns.Count - 1))
                    line += this.CSVDelimitter;
            }
            sw.WriteLine(line);
            foreach (DataGridViewRow row in grid.Rows)
            {
                line = "";
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    line += row.Cells[i].Value;
                    if (i != (grid.Columns.Count - 1))
                        line += this.CSVDelimitter;
                }
                sw.WriteLine(line);
            }
            sw.Close();
            this.MdiParent.Cursor = Cursors.Default;
        }

        /// <summary>
        /// On Express, choosing a page whose Name is "vsimax scatter" in any case jumps back to
        /// lastIndex and shows a notice. Setting SelectedIndex raises this handler again, so
        /// lastIndex ends up at the restored page.
        /// </summary>
        private void tcMainChart_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (VSILicense.LicenseInformation.Version == Login.Libraries.LicenseHandler.Enums.VSIVersion.Express && ((TabControl)sender).SelectedTab.Name.ToLower().Equals("vsimax scatter"))
            {
                ((TabControl)sender).SelectedIndex = this.lastIndex;
                MessageBox.Show("This feature is not available in VSI Express, visit www.mideza.example for more information", "VSI Express", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.lastIndex = ((TabControl)sender).SelectedIndex;
        }

        /// <summary>
        /// Gives the grid focus when the pointer enters it, so keyboard and wheel input reach it
        /// without a click.
        /// </summary>
        private void dgData_MouseEnter(object sender, EventArgs e)
        {
            this.dgData.Focus();
        }

        /// <summary>
        /// Same as for dgData: the raw data grid takes focus when the pointer enters it.
        /// </summary>
        private void dgRawData_MouseEnter(object sender, EventArgs e)
        {
            this.dgRawData.Focus();
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void label9_Click_1(object sender, EventArgs e)
        {

        }

        private void lblDescription_Click(object sender, EventArgs e)
        {

        }

        private void label9_Click_2(object sender, EventArgs e)
        {

        }

        private void lblCustomCommandLine_Click(object sender, EventArgs e)
        {

        }

        private void lblSequenceInterval_Click(object sender, EventArgs e)
        {

        }

        private void txtOfficeVersion_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the command-line label's Click in the designer; its body is empty.
        /// </summary>
        private void txtCCL_Click(object sender, EventArgs e)
        {

        }
    }
}
