using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.Library;
using Login.Libraries.Reader;
using Login.Libraries.VSIRoamingData;
using NorreVan;
using NorreVan.Controls;
using NorreVan.Forms;
using Xunit;

namespace Analyzer.Tests
{
    /// <summary>
    /// The analyzer program's windows: the main window is shown without its Load handler (the
    /// splash screen and first-use dialog that hold the licence check), so each test starts behind
    /// the check with the share and cache of the test, read from the local and share ini files as
    /// at start-up.
    /// </summary>
    public partial class AnalyzerProgramTests : AnalyzerTestBase
    {
        /// <summary>
        /// This is the share-side settings file. The cache settings go here and the share path goes
        /// in the local ini beside the program.
        /// </summary>
        private string ShareIni
        {
            get { return Path.Combine(Share, "_VSI_Configuration", "AnalyzerSettings.ini"); }
        }

        private void Ui(Action<frmMain> body)
        {
            // The configuration folder may not exist yet in a fresh share, so it is created before
            // the ini is written into it.
            Directory.CreateDirectory(Path.GetDirectoryName(ShareIni));
            VSIIniReader.WriteValue("Analyzer", "VSIShare", Share, Path.Combine(Application.StartupPath, "AnalyzerSettings.ini"));
            VSIIniReader.WriteValue("Analyzer", "LocalCacheLocation", Cache, ShareIni);
            // The overwrite setting of the test base is carried into the share ini, where the
            // program reads it as at start-up.
            VSIIniReader.WriteValue("Analyzer", "LocalCacheOverwrite", (string)Settings["LocalCacheOverwrite"], ShareIni);
            Roamingdata.Instance.ActiveDataSet.VSIShare = Share;
            Roamingdata.Instance.ActiveDataSet.ApplicationSettings.ShowDialogAtStartup = false;
            // A file dialog makes its folder the working folder; the next test starts from this one.
            string working = Environment.CurrentDirectory;
            // Mono's file dialogs open in the folder the last one closed in (~/.mono/mwf_config),
            // which may be an earlier test's deleted folder: this test's dialogs open in its own.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", Root });
            Run(() =>
            {
                frmMain main = new frmMain();
                // The handler is removed before Show, since Show raises Load. Removing it
                // afterwards would run the splash screen and licence check.
                main.Load -= main.frmMain_Load;
                main.Show();
                try
                {
                    body(main);
                }
                finally
                {
                    // Runs even when the body throws, so no main window or changed working folder
                    // is left for the next test.
                    main.Dispose();
                    Environment.CurrentDirectory = working;
                }
            });
        }

        /// <summary>
        /// Acts on the first shown form of type T once it is up, e.g. a modal dialog.
        /// </summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            WhenShown<T>(f => true, act);
        }

        /// <summary>
        /// A form is polled for every 200 ms on the UI thread. Timer ticks still arrive while a
        /// modal dialog runs its own message loop, so a handler queued before ShowDialog still
        /// fires.
        /// </summary>
        private static void WhenShown<T>(Func<T, bool> which, Action<T> act) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                // Only a visible form counts, so a form that is created but not yet shown is not
                // acted on.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && which(f));
                if (form != null)
                {
                    // The timer is stopped before act. Act often opens the next modal dialog, and
                    // further ticks inside that loop would otherwise act on the same form again.
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box with the given button.
        /// </summary>
        private static void Answer(string button)
        {
            // The message box is matched by its type name. The button text has its mnemonic "&"
            // removed, so "&Yes" matches "Yes".
            WhenShown<Form>(f => f.GetType().Name == "MessageBoxForm", box => box.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == button).PerformClick());
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers nested controls. Single throws unless exactly one control has the
            // name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A click on a button that cannot take focus (PerformClick skips those).
        /// </summary>
        private static void Click(Button button)
        {
            // Calls the protected OnClick through reflection, which raises Click without the focus
            // check that PerformClick makes.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Searches depth-first through all drop-downs and returns null when no item has the name.
        /// </summary>
        private static ToolStripMenuItem Menu(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name) return (ToolStripMenuItem)item;
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                ToolStripMenuItem found = menu == null ? null : Menu(menu.DropDownItems, name);
                if (found != null) return found;
            }
            return null;
        }

        private static List<string> Column(DataGridView grid, string column)
        {
            // Sorted, so assertions do not depend on row order. A null cell value throws.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).OrderBy(n => n).ToList();
        }

        /// <summary>
        /// The first three bytes are read as ASCII with NUL shown as '*'. A TIFF header gives "II*"
        /// for 49 49 2A or "MM*" for 4D 4D 00.
        /// </summary>
        private static string Encoding(byte[] head)
        {
            return System.Text.Encoding.ASCII.GetString(head, 0, 3).Replace("\0", "*");
        }

        private static List<string> Tabs(frmChartChild child)
        {
            return child.TabControl.TabPages.Cast<TabPage>().Select(t => t.Text).ToList();
        }

        private VSILogEntry WriteTestFolder(string name)
        {
            // The log has 40 sessions. Session k has k rows, as the raw export count in Job4
            // relies on.
            VSILogEntry log = WriteLog(name, V4Header, 40, Ramp);
            // A v4 result file also holds the segment and loop columns.
            foreach (string csv in Directory.GetFiles(Path.Combine(log.Path, "Results", "VSImax")))
            {
                // ",1,1" is inserted before the third comma, after the third field, matching the
                // header where SegmentsRun is followed by the two new names. "t,3,1,2000,0,0"
                // becomes "t,3,1,1,1,2000,0,0".
                File.WriteAllLines(csv, File.ReadAllLines(csv).Select((l, i) => i == 0 ? l.Replace("SegmentsRun", "SegmentsRun,CurrentSegment,LoopNumber") : l.Insert(l.IndexOf(',', l.IndexOf(',', l.IndexOf(',') + 1) + 1), ",1,1")));
            }
            string custom = Path.Combine(log.Path, "Results", "Custom");
            Directory.CreateDirectory(custom);
            File.WriteAllLines(Path.Combine(custom, "1@user01@PC2.csv"), new[] { V4Header, Time(1) + ",1,1,800,0,0", Time(2) + ",1,1,1200,0,0" });
            // SequentialInterval=30 sets the seconds per session used in the external data tab.
            // The chart window shows CCL without its trailing '#'.
            File.WriteAllText(Path.Combine(log.Path, "VSILauncher.ini"), "[Launcher]\nNumberOfSessions=40\nSequentialInterval=30\nCCL=notepad.exe#\n");
            File.WriteAllText(Path.Combine(log.Path, "Global.ini"), "[Settings]\nWorkload=Medium\n");
            File.WriteAllText(Path.Combine(log.Path, "description.txt"), "Nightly run");
            return log;
        }

        /// <summary>
        /// A chart window for a log in the cache, as frmMain opens it after parsing.
        /// </summary>
        private static frmChartChild OpenChart(frmMain main, VSILogEntry log)
        {
            frmChartChild child = new frmChartChild();
            child.SelectedLog = log;
            child.Settings = main.Settings;
            child.Text = log.Name;
            child.MdiParent = main;
            child.Show();
            // DrawData is expected to return 0 here. Any other value fails the test before the
            // window is used.
            Assert.Equal(0, child.DrawData());
            return child;
        }

        [Fact]
        public void Job1_OpenShareListsTheTestsAndOpensAChartWindowForTheCheckedOne()
        {
            WriteTestFolder("alpha");
            // "gamma" lies directly under the share and "beta" two levels down in _VSI_Logfiles,
            // so only the recursive listing shows "beta".
            Directory.CreateDirectory(Path.Combine(Share, "gamma", "Results"));
            Directory.CreateDirectory(Path.Combine(Share, "_VSI_Logfiles", "group", "beta", "Results"));
            List<string> listed = null, recursed = null, versions = null;
            System.Drawing.Size dialogSize = System.Drawing.Size.Empty;
            Ui(main =>
            {
                WhenShown<frmLoadDialog>(dialog =>
                {
                    DataGridView grid = Find<DataGridView>(dialog, "dgLogs");
                    listed = Column(grid, "colLog");
                    Find<CheckBox>(dialog, "cbLoadRecursive").Checked = true;
                    // Distinct is used because the recursive listing may hold a test more than
                    // once.
                    recursed = Column(grid, "colLog").Distinct().ToList();
                    versions = Column(grid, "LogVersion").Distinct().ToList();
                    DataGridViewRow alpha = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["colLog"].Value == "alpha");
                    Assert.Equal(new DirectoryInfo(Path.Combine(Share, "_VSI_Logfiles", "alpha")).CreationTime, alpha.Cells["colDateTime"].Value);
                    Find<CheckBox>(dialog, "cbShowatStartup").Checked = true;
                    dialogSize = dialog.Size;
                    alpha.Cells["colCB"].Value = true;
                    grid.ClearSelection();
                    alpha.Selected = true;
                    Find<Button>(dialog, "btnOpen").PerformClick();
                });
                Menu(main.MainMenuStrip.Items, "vSIShareToolStripMenuItem").PerformClick();

                frmChartChild child = (frmChartChild)main.MdiChildren.Single();
                Assert.Equal("alpha", child.Text);
                // The Express edition (no licence file) gets the VSImax chart and the test information.
                Assert.Equal(new[] { "VSImax v4", "Test Information" }, Tabs(child));
                Assert.Single(child.chartDictionary["VSImax v4"].GetChart.Series["VSImax"].Points);
            });
            Assert.Equal(new[] { "alpha", "gamma" }, listed);
            Assert.Equal(new[] { "alpha", "beta", "gamma" }, recursed);
            // "0" is the version of the folders without result files, and "4.0" is that of
            // "alpha".
            Assert.Equal(new[] { "0", "4.0" }, versions);
            Assert.Equal("1", VSIIniReader.GetValue("Analyzer", "RecurseVSIShare", ShareIni));
            // Dialog size and "show at start-up" go to the local ini, where they are read at start.
            string localIni = Path.Combine(Application.StartupPath, "AnalyzerSettings.ini");
            Assert.Equal("1", VSIIniReader.GetValue("Analyzer", "ShowDialogAtStartup", localIni));
            Assert.Equal(dialogSize.Width + ";" + dialogSize.Height, VSIIniReader.GetValue("Analyzer", "DialogSize", localIni));
        }

        [Fact]
        public void Job1_OverwriteSettingDecidesWhetherACachedLogIsParsedAgain()
        {
            VSILogEntry log = WriteLog("cached", V4Header, 3, Ramp);
            string file = Path.Combine(log.Path, "Results", "VSImax", "3_s@user03@PC2.csv");
            // A new library is opened for every count, so each reads the cache as the last load
            // left it.
            Func<int> rawRows = () => Scalar(NewLibrary(), "SELECT COUNT(*) FROM `" + NewLibrary().GetTemporaryTableName(log) + "_RawData`");
            Ui(main =>
            {
                ArrayList logs = new ArrayList { log };
                Assert.Equal(DialogResult.OK, main.LoadVSILogs(logs));
                // Three sessions of 1, 2 and 3 rows give 6 raw rows.
                Assert.Equal(6, rawRows());
                // An appended row shows as a 7th only if the log is parsed again.
                File.AppendAllText(file, Time(4) + ",3,1,2000,0,0\r\n");

                main.Settings["LocalCacheOverwrite"] = "NeverOverwrite";
                Assert.Equal(DialogResult.OK, main.LoadVSILogs(logs));
                Assert.Equal(6, rawRows());

                main.Settings["LocalCacheOverwrite"] = "Ask";
                // Under "Ask", Yes keeps the cached 6 rows and No parses again to 7, as the counts
                // show.
                Answer("Yes");
                Assert.Equal(DialogResult.OK, main.LoadVSILogs(logs));
                Assert.Equal(6, rawRows());

                Answer("No");
                Assert.Equal(DialogResult.OK, main.LoadVSILogs(logs));
                Assert.Equal(7, rawRows());

                File.AppendAllText(file, Time(5) + ",3,1,2000,0,0\r\n");
                // After a second appended row, AlwaysOverwrite parses again without asking: 8
                // rows.
                main.Settings["LocalCacheOverwrite"] = "AlwaysOverwrite";
                Assert.Equal(DialogResult.OK, main.LoadVSILogs(logs));
                Assert.Equal(8, rawRows());

                // Abort on a load of no logs closes the progress dialog.
                WhenShown<frmAnalyzerProgress>(dlg => Click(Find<Button>(dlg, "btnAbort")));
                Assert.Equal(DialogResult.Cancel, main.LoadVSILogs(new ArrayList()));
            });
        }

        [Fact]
        public void Job2_ChartWindowHasEveryTabWithThresholdBaselineAndTestInformation()
        {
            VSILogEntry log = WriteTestFolder("tabs");
            Load(NewLibrary(), log);
            Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version = JALDANIXVersion.Pro;
            try
            {
                Ui(main =>
                {
                    frmChartChild child = OpenChart(main, log);
                    List<string> tabs = Tabs(child);
                    Assert.Equal(new[] { "VSImax v4", "VSImax v4 Detailed", "VSImax v4 Detailed Weighted", "VSImax v4 Scatter", "WSLD", "NSLD" }, tabs.Take(6));
                    Assert.Equal(new[] { "Custom", "VSImax v4 Data", "Raw Data", "Test Information" }, tabs.Skip(tabs.Count - 4));
                    // Every chart tab can be saved as an image.
                    Assert.Empty(tabs.Take(tabs.Count - 3).Where(t => !child.chartDictionary.ContainsKey(child.TabControl.TabPages.Cast<TabPage>().Single(p => p.Text == t).Name)));

                    Chart vsimax = child.chartDictionary["VSImax v4"].GetChart;
                    List<string> lines = vsimax.ChartAreas[0].AxisY.StripLines.Select(s => s.Text).ToList();
                    Assert.Equal(2, lines.Count);
                    Assert.StartsWith("VSI Threshold: ", lines[0]);
                    Assert.StartsWith("VSI Baseline: ", lines[1]);
                    Assert.Single(vsimax.Series["VSImax"].Points);
                    Assert.StartsWith("VSImax v4 = 32 (Uncorrected = 32)", vsimax.Series["VSImaxInfo"].Points[0].Label);

                    Assert.Equal("40", Find<Control>(child, "txtNumberSessions").Text);
                    Assert.Equal("30", Find<Control>(child, "txtSequentialInterval").Text);
                    Assert.Equal("notepad.exe", Find<Control>(child, "txtCCL").Text);
                    Assert.Equal("Medium", Find<Control>(child, "txtWorkloadName").Text);
                    Assert.Equal("Nightly run", Find<Control>(child, "txtTestDescription").Text);
                });
            }
            finally
            {
                Roamingdata.Instance.ActiveDataSet.SelectLicense();
            }
        }

        [Fact]
        public void Job3_ChartToolsZoomSetAxesMoveSeriesAndToggleLegendAndSelection()
        {
            Ui(main =>
            {
                Form host = new Form();
                ChartClass chart = new ChartClass("External", "External Data", false, true);
                chart.Settings = main.Settings;
                chart.EnableMultipliers = true;
                chart.initializeComponents();
                DataTable data = new DataTable();
                data.Columns.Add("time1");
                data.Columns.Add("A");
                data.Columns.Add("B");
                // There are 10 rows: time 0..90 in steps of 10, with A = i and B = 2i.
                for (int i = 0; i < 10; i++) data.Rows.Add(i * 10, i, 2 * i);
                chart.Titles = new List<CSVColumn>
                {
                    new CSVColumn { displayName = "A", title = new NorreVan.Title { DisplayName = "A", DataSourceName = "Aone.csv" } },
                    new CSVColumn { displayName = "B", title = new NorreVan.Title { DisplayName = "B", DataSourceName = "Btwo.csv" } }
                };
                chart.AddData(data, "time1", false, true, true);
                chart.recalculateCharts();
                host.Controls.Add(chart.scCustom);
                host.Show();
                Chart c = chart.GetChart;
                Axis x = c.ChartAreas[0].AxisX;

                // Zoom mode lets the user select a range on the plot and shows the reset button.
                Click(Find<Button>(host, "btnZoom"));
                Assert.True(c.ChartAreas[0].CursorX.IsUserSelectionEnabled);
                Assert.True(chart.btnZoomReset.Visible);
                Click(Find<Button>(host, "btnZoom"));
                Assert.False(c.ChartAreas[0].CursorX.IsUserSelectionEnabled);

                // Axis ranges: applied, and back to the chart's own with "Automatically detect".
                frmGraphControls controls = new frmGraphControls(c);
                controls.Show();
                double originalMax = x.Maximum;
                // Automatic detection is turned off first, so the typed range is the one applied.
                Find<CheckBox>(controls, "cbAutomaticallyDetect").Checked = false;
                Find<TextBox>(controls, "tbXMin").Text = "10";
                Find<TextBox>(controls, "tbXMax").Text = "50";
                controls.btnApply.PerformClick();
                Assert.Equal(new[] { 10.0, 50.0 }, new[] { x.Minimum, x.Maximum });
                Find<CheckBox>(controls, "cbAutomaticallyDetect").Checked = true;
                Assert.Equal(originalMax, x.Maximum);
                controls.Close();

                // The Move sliders: one per series; linked sliders move together.
                frmGraphSlider sliders = new frmGraphSlider();
                sliders.SenderChartClass = chart;
                sliders.InitializeSliders();
                sliders.Show();
                // The sliders are sorted by series name, so each[0] moves "(1)A" and each[1] moves
                // "(2)B".
                List<GraphSlider> each = sliders.Controls.Find("pnlSliders", true).Single().Controls.OfType<GraphSlider>().OrderBy(s => s.Series[0].Series.Name).ToList();
                Assert.Equal(2, each.Count);
                // A slider value is an offset on x. A at 0, 10 moves to 5, 15, and B is not moved.
                each[0].TrackBar.Value = 5;
                Assert.Equal(new[] { 5.0, 15.0 }, c.Series["(1)A"].Points.Take(2).Select(p => p.XValue));
                Assert.Equal(new[] { 0.0, 10.0 }, c.Series["(2)B"].Points.Take(2).Select(p => p.XValue));
                sliders.CbLinkSlidersChecked = true;
                // With the sliders linked, moving B's slider to -3 sets A's to -3. A's x becomes
                // -3, 7, so the offset is taken from the original x, not added to the earlier 5.
                each[1].TrackBar.Value = -3;
                Assert.Equal(-3, each[0].TrackBar.Value);
                Assert.Equal(new[] { -3.0, 7.0 }, c.Series["(1)A"].Points.Take(2).Select(p => p.XValue));
                sliders.Close();

                // The chart's context menu: legend and selection window.
                Menu(c.ContextMenuStrip.Items, "showlegendToolStripMenuItem1").PerformClick();
                Assert.False(c.Legends[0].Enabled);
                Menu(c.ContextMenuStrip.Items, "showToolStripMenuItem").PerformClick();
                Assert.True(chart.scCustom.Panel2Collapsed);

                // The series grid: the selected row's line is highlighted, the check box hides a
                // line and the scale factor multiplies it ("2,5" read as 2.5).
                DataGridView grid = chart.dgView;
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                // The selected row's line is drawn 4 wide and the others 1.
                Assert.Equal(4, c.Series["(2)B"].BorderWidth);
                grid.Rows[0].Selected = true;
                Assert.Equal(4, c.Series["(1)A"].BorderWidth);
                Assert.Equal(1, c.Series["(2)B"].BorderWidth);
                grid.Rows[1].Cells[0].Value = false;
                Assert.False(c.Series["(2)B"].Enabled);
                // The current cell is moved onto the scale cell and off it again, as a user's edit
                // would be.
                grid.CurrentCell = grid.Rows[0].Cells[3];
                grid.Rows[0].Cells[3].Value = "2,5";
                grid.CurrentCell = grid.Rows[0].Cells[1];
                // A's point 2 has y = 2, times 2.5 gives 5.0.
                Assert.Equal(5.0, c.Series["(1)A"].Points[2].YValues[0]);
                host.Dispose();
            });
        }

        [Fact]
        public void Job4_ExportsTheGridsToCsvAndSavesTheChartAsImageInEachFormat()
        {
            VSILogEntry log = WriteTestFolder("export");
            Load(NewLibrary(), log);
            Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version = JALDANIXVersion.Pro;
            string data = Path.Combine(Root, "data.csv"), raw = Path.Combine(Root, "raw.csv");
            string[] formats = { "png", "bmp", "emf", "gif", "jpg", "tiff" };
            try
            {
                Ui(main =>
                {
                    frmChartChild child = OpenChart(main, log);
                    child.ExportDataToCSV(data, "Data");
                    child.ExportDataToCSV(raw, "Raw");
                    // File > Save as > Image, once in each format of the dialog's filter, from the
                    // VSImax tab and from a metric tab.
                    for (int i = 0; i < formats.Length; i++)
                    {
                        // Even rounds save from the VSImax tab and odd ones from the NSLD tab.
                        child.TabControl.SelectedIndex = i % 2 == 0 ? 0 : child.TabControl.TabPages.IndexOfKey("NSLD");
                        string file = Path.Combine(Root, "chart" + i + "." + formats[i]);
                        // This is a copy of i for the handler, which runs later. A for loop has
                        // one i shared by every iteration.
                        int filterIndex = i;
                        WhenShown<Form>(f => f.Text == "Save As", dialog =>
                        {
                            List<ComboBox> boxes = dialog.Controls.OfType<ComboBox>().Where(b => b.GetType() == typeof(ComboBox)).ToList();
                            // The filter index selects format i, so the formats array must follow
                            // the order of the dialog's filter.
                            boxes[0].SelectedIndex = filterIndex;
                            boxes[1].Text = file;
                            dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                        });
                        Menu(main.MainMenuStrip.Items, "asImageToolStripMenuItem").PerformClick();
                    }
                });
            }
            finally
            {
                Roamingdata.Instance.ActiveDataSet.SelectLicense();
            }
            string[] dataLines = File.ReadAllLines(data);
            Assert.Contains("session_count", dataLines[0].Split(';'));
            Assert.Equal(new[] { "Total_Min", "Total_Avg", "Total_Max" }, dataLines[0].Split(';').Skip(dataLines[0].Split(';').Length - 3));
            // 41 lines: a header and one line per session.
            Assert.Equal(41, dataLines.Length);
            string[] rawLines = File.ReadAllLines(raw);
            Assert.Contains("filename", rawLines[0].Split(';'));
            // A header plus 1 + 2 + ... + 40 = 820 raw rows.
            Assert.Equal(1 + 40 * 41 / 2, rawLines.Length);
            // Each file starts with its format's signature (EMF: the record type 1 and " EMF" at 40).
            Func<int, byte[]> head = i => File.ReadAllBytes(Path.Combine(Root, "chart" + i + "." + formats[i])).Take(44).ToArray();
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, head(0).Take(4));
            Assert.Equal(new byte[] { 0x42, 0x4D }, head(1).Take(2));
            Assert.Equal(new byte[] { 0x20, 0x45, 0x4D, 0x46 }, head(2).Skip(40).Take(4));
            Assert.Equal(new byte[] { 0x47, 0x49, 0x46, 0x38 }, head(3).Take(4));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, head(4).Take(2));
            Assert.Contains(Encoding(head(5)), new[] { "II*", "MM*" });
            using (System.Drawing.Image png = System.Drawing.Image.FromFile(Path.Combine(Root, "chart0.png")))
            {
                Assert.Equal(new System.Drawing.Size(1024, 768), png.Size);
            }
        }

        [Fact]
        public void Job5_PreferencesStoreEachPageInTheShareIniOnApplyAndNothingOnCancel()
        {
            bool entireTestShown = false, baseLineHidden = false;
            Ui(main =>
            {
                WhenShown<frmPreferences>(prefs =>
                {
                    DataGridView pages = Find<DataGridView>(prefs, "dgPrefPages");
                    // Index 1 is stored as "NeverOverwrite", as asserted after the dialog closes.
                    Find<ComboBox>(prefs, "boxOverwrite").SelectedIndex = 1;
                    // Making a row of the page grid current shows that page's controls. Rows 1, 5
                    // and 8 hold the settings changed here.
                    pages.CurrentCell = pages.Rows[1].Cells[0];
                    Find<NumericUpDown>(prefs, "nrLineSize").Value = 3;
                    pages.CurrentCell = pages.Rows[5].Cells[0];
                    CheckBox skip = Find<CheckBox>(prefs, "V4SkipBasephase");
                    skip.Checked = true;
                    // With the base phase skipped, the entire-test baseline box shows and the
                    // per-session one is hidden.
                    entireTestShown = Find<NumericUpDown>(prefs, "V4BaseLineSessionsEntireTest").Visible;
                    baseLineHidden = !Find<NumericUpDown>(prefs, "V4BaseLineSessions").Visible;
                    Find<Button>(prefs, "btnApply").PerformClick();
                    pages.CurrentCell = pages.Rows[8].Cells[0];
                    Find<NumericUpDown>(prefs, "AutoReportingChartWidth").Value = 800;
                    // Cancel after Apply keeps what Apply stored and drops the width edit, so 1024
                    // stays and the share ini has no value.
                    Find<Button>(prefs, "btnCancel").PerformClick();
                });
                Menu(main.MainMenuStrip.Items, "preferencesToolStripMenuItem").PerformClick();
                Assert.Equal("NeverOverwrite", main.Settings["LocalCacheOverwrite"]);
                Assert.Equal(3, main.Settings["ChartLineSize"]);
                Assert.Equal(1, main.Settings["V4SkipBasephase"]);
                Assert.Equal(1024, main.Settings["AutoReportingChartWidth"]);
            });
            Assert.True(entireTestShown);
            Assert.True(baseLineHidden);
            Assert.Equal("3", VSIIniReader.GetValue("Analyzer", "ChartLineSize", ShareIni));
            Assert.Equal("1", VSIIniReader.GetValue("Analyzer", "V4SkipBasephase", ShareIni));
            Assert.Equal("", VSIIniReader.GetValue("Analyzer", "AutoReportingChartWidth", ShareIni));
        }

        [Fact]
        public void Job6_WindowMenuArrangesTheChartWindowsAndHelpOpensTheDocumentation()
        {
            // The stubs folder comes first on PATH, so opening the documentation runs the stub.
            // With TEMP set to Root, opened-files.log is read from Root below.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "shell"));
            string path = Environment.GetEnvironmentVariable("PATH"), temp = Environment.GetEnvironmentVariable("TEMP");
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("TEMP", Root);
            try
            {
                Ui(main =>
                {
                    main.Size = new System.Drawing.Size(800, 600);
                    Form[] children = { new Form(), new Form() };
                    foreach (Form child in children)
                    {
                        child.MdiParent = main;
                        child.Show();
                    }
                    Menu(main.MainMenuStrip.Items, "tileverticalToolStripMenuItem").PerformClick();
                    Assert.Equal(children[0].Top, children[1].Top);
                    Assert.NotEqual(children[0].Left, children[1].Left);
                    Menu(main.MainMenuStrip.Items, "cascadeToolStripMenuItem").PerformClick();
                    Assert.NotEqual(children[0].Top, children[1].Top);
                    Assert.NotEqual(children[0].Left, children[1].Left);

                    Menu(main.MainMenuStrip.Items, "helpToolStripMenuItemDocumentation").PerformClick();
                });
                string opened = Path.Combine(Root, "opened-files.log");
                // The stub runs in a separate process, so this waits up to 50 × 100 ms for the
                // file to end with a newline.
                for (int i = 0; i < 50 && !(File.Exists(opened) && File.ReadAllText(opened).EndsWith("\n")); i++) System.Threading.Thread.Sleep(100);
                Assert.Equal("http://www.vendor.example/documentation", File.ReadAllText(opened).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("TEMP", temp);
            }
        }
    }
}
