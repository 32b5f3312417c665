using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using System.Drawing.Imaging;
using Login.Libraries.Library;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;

namespace NorreVan.Forms
{
    public partial class frmChartCompare : Form
    {
        Dictionary<String,ChartClass> chartDictionary = new Dictionary<String, ChartClass>();
        internal String SenderChart = "";            //the chart on which any actions are performed at that moment
        public VSILogEntry SelectedLog = new VSILogEntry(); // SOA test already use this thing as global
        public List<VSIOpenLog> SelectedLogs = new List<VSIOpenLog>();  //the main logEntry for the TabPageControl
        public Hashtable Settings = new Hashtable();
        public bool beta;
        /// <summary>
        /// Stores the caller's table as given; DrawData and DrawVSIMaxData pass it on to every
        /// data preparation and chart they build.
        /// </summary>
        public frmChartCompare(Hashtable settings)
        {
            InitializeComponent();
            Settings = settings;
        }

        //draws data for 'compare' window
        public int DrawData()
        {
            // Stays -1 when no logs are selected; the loop then adds nothing and an empty compare
            // chart is still built.
            int firstLogVersion = -1;
            if(SelectedLogs.Count > 0)
            {
                //we compare whether selected logs can be compared with each other, get the log version of the first log, if it's not the first one due to
                //the use of list, then that log won't be able to finish for the log version
                firstLogVersion = SelectedLogs[0].SelectedLog.LogVersion;
            }
            int ilgs = 0;
            List<VSILogEntry> LogEntries = new List<VSILogEntry>();
            foreach (VSIOpenLog el in SelectedLogs)
            {
                //check to make sure logs are of the same set up
                if (ilgs > 0 && firstLogVersion != el.SelectedLog.LogVersion)
                {
                    //we inform the user that those logs cannot be compared with each other
                    MessageBox.Show("You cannot compare 4.0 Timer results with 4.1 Timer results, please select two or more results from the same timer.", 
                                    "Compare - Timer incompatibility", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returns before any tab is added, so the "Loading..." page stays and the
                    // caller must check for -1.
                    return -1;
                }
                LogEntries.Add(el.SelectedLog);
                ilgs++;
            }
            DataPreperation dp = new DataPreperation(false);
            dp.SelectedLogs = LogEntries;
            dp.Settings = Settings;
            TabPageControl tpc = new TabPageControl("Compare - Barcharts");
            ChartClass cc = new ChartClass("compare", "Compare");
            cc.SelectedLogs = LogEntries;
            cc.Settings = Settings;
            cc.initializeComponents();
            DataSet ds = dp.SetAllData("compare");
            cc.AddCompareData(ds.Tables[0], "TestName");
            cc.recalculateCharts();
            tpc.addNewChart(cc, false);
            // The check matches on both name and the new instance, which is never already stored,
            // so a second call with the same display name makes Add throw.
            if (!chartDictionary.Contains(new KeyValuePair<string, ChartClass>(cc.chartDisplayName  ,cc)))
            {
                chartDictionary.Add(cc.chartDisplayName, cc);
            }
            tcMainChart.TabPages.Add(tpc.tabPage);
            // The placeholder page is only removed after the real tab is in place, so the control
            // never runs with no pages.
            tcMainChart.TabPages.Remove(tpGeneral);
            // Mono leaves the page that takes the removed one's place hidden.
            tcMainChart.SelectedTab.Show();
            return 0;
        }

        private Bitmap GenerateColor(Color _Color)
        {
            // Makes a 65x8 swatch filled with one colour.
            Bitmap _Bmp = new Bitmap(65, 8);
            Graphics _Graphics = Graphics.FromImage(_Bmp);
            _Graphics.FillRectangle(new SolidBrush(_Color), 0, 0, _Bmp.Width, _Bmp.Height);
            return _Bmp;
        }

        #region saving the file of the charts
        private void pNGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveImage(SenderChart);
        }

        internal void SaveImage(string SelectedChart)
        {
            (chartDictionary["Compare"]).SaveImage();
        }
        #endregion

        //this function draws data of the VSImax charts
        public int DrawVSIMaxData()
        {
            TabPageControl tpc = new TabPageControl("VSImax v4 - Overlay");
            ChartClass cc = new ChartClass("VSIMax", "VSImax v4", false);
            cc.Settings = Settings;
            cc.initializeComponents();
            int counter = 0;
            foreach (VSIOpenLog el in SelectedLogs)
            {
                DataPreperation dp2 = new DataPreperation(false);
                dp2.SelectedLog = el.SelectedLog;
                dp2.Settings = Settings;
                cc.SelectedLog = el.SelectedLog;
                DataSet jaldanixDS = dp2.SetAllData("VSIMax");
                // Repeats the query once when it yields no rows, then goes on with what it returned.
                if(jaldanixDS.Tables[0].Rows.Count == 0)
                {
                    jaldanixDS = dp2.SetAllData("VSIMax");
                }
                cc.AddVSIData(jaldanixDS.Tables[0], "session_count", counter, el.SelectedLog.Name);
                // Any negative result stops the overlay midway, so earlier logs' lines stay
                // unadded to a tab and -1 reaches the caller.
                int sFunction = cc.AddMultipleLinesAndSuch(counter);
                if (sFunction < 0)
                {
                    return sFunction;
                }
                cc.SortData();
                counter++;
            }
            // Runs after every log has been added so that it covers all series at once.
            cc.EnableAverageSeriesOnly();
            cc.GetChart.ChartAreas[0].AxisX.Title = "Active Sessions";
            cc.GetChart.ChartAreas[0].AxisY.Title = "Response time, ms";
            cc.recalculateCharts();
            tpc.addNewChart(cc, false);
            tcMainChart.TabPages.Add(tpc.tabPage);

            return 0;
        }
    }

    
}
