using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.Library;
using Login.Libraries.VSIRoamingData;
using NorreVan;
using NorreVan.Forms;
using Xunit;

namespace Analyzer.Tests
{
    /// <summary>
    /// The analyzer's other jobs (compare, average, saved tests, external data, report), driven
    /// from the program's menus and dialogs with the helpers of the program tests, behind the
    /// licence check with the edition a Pro licence gives, set in memory.
    /// </summary>
    public partial class AnalyzerProgramTests
    {
        /// <summary>
        /// Runs the body with the Pro edition set in memory. The finally block selects the licence
        /// again even when an assertion throws, so the next test starts with the edition the
        /// licence files give.
        /// </summary>
        private void Pro(Action body)
        {
            Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version = JALDANIXVersion.Pro;
            try
            {
                body();
            }
            finally
            {
                Roamingdata.Instance.ActiveDataSet.SelectLicense();
            }
        }

        /// <summary>
        /// File > Open > VSIshare, the named tests checked, then the given button of the dialog.
        /// The program selects the licence again after the dialog (Express here), so the Pro
        /// edition is set before each open.
        /// </summary>
        private static void OpenFromShare(frmMain main, string button, params string[] tests)
        {
            Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version = JALDANIXVersion.Pro;
            // The handler is queued before the menu click because the dialog is modal. The click
            // does not return until the dialog closes, so the handler must already be polling when
            // the dialog shows.
            WhenShown<frmLoadDialog>(dialog =>
            {
                DataGridView grid = Find<DataGridView>(dialog, "dgLogs");
                // Clearing first leaves only the named tests selected. For each of them both the
                // check box and the row selection are set.
                grid.ClearSelection();
                // A name that matches no row is passed over without error, and the dialog then
                // acts on fewer tests.
                foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => tests.Contains((string)r.Cells["colLog"].Value)))
                {
                    row.Cells["colCB"].Value = true;
                    row.Selected = true;
                }
                Find<Button>(dialog, button).PerformClick();
            });
            Menu(main.MainMenuStrip.Items, "vSIShareToolStripMenuItem").PerformClick();
        }

        [Fact]
        public void JobF1_CompareDrawsSummaryBarsAndVSImaxOverlayAndRefusesMixedVersions()
        {
            WriteLog("one", V4Header, 30, Ramp);
            // This is the same ramp plus 500 ms, so the two tests give different bars and two
            // distinct overlay lines.
            WriteLog("two", V4Header, 30, (k, j) => Ramp(k, j) + 500);
            // The header differs from V4Header, so this log is of another version from "one", and
            // comparing the two is refused below.
            WriteLog("newer", "DateTime,ActiveSessions,SegmentsRun,NSLD,WSLD,CPU", 30, Ramp);
            Pro(() => Ui(main =>
            {
                OpenFromShare(main, "btnCompare", "one", "two");
                frmChartCompare compare = (frmChartCompare)main.MdiChildren.Single();
                TabControl tabs = Find<TabControl>(compare, "tcMainChart");
                Assert.Equal(new[] { "Compare - Barcharts", "VSImax v4 - Overlay" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                Chart bars = Find<Chart>(tabs.TabPages[0], "chrtcompare");
                Chart overlay = Find<Chart>(tabs.TabPages[1], "chrtVSIMax");
                // Active sessions, baseline, launched, stuck, threshold and VSImax, one bar per test.
                Assert.Equal(new[] { "Active Sessions", "Baseline", "Launched Sessions", "StuckSessions", "Threshold", "VSImax v4" }, bars.Series.Select(b => b.Name));
                Assert.All(bars.Series, b => Assert.Equal(2, b.Points.Count));
                // Both tests ran 30 sessions, so each test's active-sessions bar is 30.
                Assert.Equal(new[] { 30.0, 30.0 }, bars.Series["Active Sessions"].Points.Select(p => p.YValues[0]));
                Assert.Equal(30, overlay.Series["VSI Index Average - one"].Points.Count);
                Assert.Equal(30, overlay.Series["VSI Index Average - two"].Points.Count);
                compare.Close();

                // The refusal comes as a message box. Its answer is queued before the open, and
                // afterwards no compare window is left.
                Answer("OK");
                OpenFromShare(main, "btnCompare", "one", "newer");
                Assert.Empty(main.MdiChildren);
            }));
        }

        [Fact]
        public void JobF2_AverageOfTestsOpensOneCombinedWindowThatAsksToSaveOnClose()
        {
            WriteLog("one", V4Header, 30, Ramp);
            WriteLog("two", V4Header, 30, (k, j) => Ramp(k, j) + 500);
            Pro(() => Ui(main =>
            {
                OpenFromShare(main, "btnCreateAvarage", "one", "two");
                frmChartChild combined = (frmChartChild)main.MdiChildren.Single();
                Assert.Equal("Combined Tests", combined.Text);
                // The average of 1000..6000 ms and 1500..6500 ms per session, on one VSImax chart.
                Chart chart = combined.chartDictionary["VSImax v4"].GetChart;
                Assert.Equal(30, chart.Series["VSI Index Average"].Points.Count);
                // Cancel on the save question keeps the window open, and No closes it without
                // saving. Each answer is queued before the Close that asks.
                Answer("Cancel");
                combined.Close();
                Assert.False(combined.IsDisposed);
                Answer("No");
                combined.Close();
                Assert.Empty(main.MdiChildren);
            }));
        }

        /// <summary>
        /// Picks a folder in the folder browser by walking its tree from My Computer, then OK.
        /// </summary>
        private static void PickFolder(string path)
        {
            // Each node is expanded before its children are searched, since a folder node may list
            // its subfolders only once expanded.
            WhenShown<Form>(f => f.Text == "Browse For Folder", dialog =>
            {
                TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                TreeNode node = tree.Nodes[0];
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
                node.Expand();
                // For example, "/tmp/a/saved" gives "tmp", "a", "saved". RemoveEmptyEntries drops
                // the empty part before a leading separator.
                string[] parts = path.Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
                // This finds the node under My Computer that holds the first path part. The loop
                // then walks every part, the first included, from that node.
                node = node.Nodes.Cast<TreeNode>().First(n => { n.Expand(); return n.Nodes.Cast<TreeNode>().Any(c => c.Text == parts[0]); });
                foreach (string part in parts)
                {
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == part);
                }
                tree.SelectedNode = node;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
        }

        [Fact]
        public void JobF3_SavedCombinedTestHoldsItsTablesAndFoldersAndOpensAgainFromTheLoadDialog()
        {
            VSILogEntry one = WriteLog("one", V4Header, 30, Ramp);
            // Only "one" has a launcher ini. The saved copy of "one" holds just that file and the
            // copy of "two" is empty, which are asserted below.
            File.WriteAllText(Path.Combine(one.Path, "VSILauncher.ini"), "[Launcher]\nNumberOfSessions=30\n");
            WriteLog("two", V4Header, 30, (k, j) => Ramp(k, j) + 500);
            // The folder is under _VSI_Logfiles, so the load dialog lists it and it can be opened
            // again by the name "saved".
            string saved = Path.Combine(Share, "_VSI_Logfiles", "saved");
            Directory.CreateDirectory(saved);
            Pro(() => Ui(main =>
            {
                OpenFromShare(main, "btnCreateAvarage", "one", "two");
                frmChartChild combined = (frmChartChild)main.MdiChildren.Single();
                // Both handlers are queued before the Close that asks the question. Yes leads to
                // the folder browser, where the folder is picked.
                Answer("Yes");
                PickFolder(saved);
                combined.Close();
                Assert.Empty(main.MdiChildren);
                // The saved test: its database, the test folders without Results and Monitor, the version.
                Assert.Equal(new[] { "dataFile.mdb", "version.ini" }, Directory.GetFiles(saved).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal("4", File.ReadAllText(Path.Combine(saved, "version.ini")));
                Assert.Equal(new[] { "VSILauncher.ini" }, Directory.GetFileSystemEntries(Path.Combine(saved, "one")).Select(Path.GetFileName));
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(saved, "two")));
                VSILibrary file = new VSILibrary(saved, "dataFile.mdb", false);
                Assert.Equal(2, Scalar(file, "SELECT COUNT(*) FROM SavedLogs"));
                // The combined rows are held in the table named as for a log called
                // "TableCombine": 30 rows, one per session.
                Assert.Equal(30, Scalar(file, "SELECT COUNT(*) FROM `" + file.GetTemporaryTableName(new VSILogEntry("TableCombine", "TableCombine")) + "`"));

                OpenFromShare(main, "btnOpen", "saved");
                frmChartChild reopened = (frmChartChild)main.MdiChildren.Single();
                Assert.Equal("saved", reopened.Text);
                Assert.Equal(30, reopened.chartDictionary["VSImax v4"].GetChart.Series["VSI Index Average"].Points.Count);
            }));
        }

        /// <summary>
        /// File > Import > External data: the CSV picked in the open dialog, then the named columns
        /// ticked in the column picker; when the chart already has an external data tab, the merge
        /// dialog first, with the given tab (null: "new").
        /// </summary>
        private static void Import(frmMain main, string csv, string mergeInto, params string[] columns)
        {
            WhenShown<Form>(f => f.Text == "Open", dialog =>
            {
                // The second plain ComboBox of the file dialog is the file-name box. The exact
                // type test leaves out controls of types derived from ComboBox.
                dialog.Controls.OfType<ComboBox>().Where(b => b.GetType() == typeof(ComboBox)).ToList()[1].Text = csv;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            });
            // The merge dialog only shows when the chart already has an external data tab, so the
            // first import passes null and skips it.
            if (mergeInto != null)
            {
                WhenShown<frmMergeExternalTo>(merge =>
                {
                    RadioButton first = Find<RadioButton>(merge, "RB1");
                    // The first radio button names the existing tab. The test checks that it is
                    // the given one before merging into it.
                    Assert.Equal(mergeInto, first.Text);
                    first.Checked = true;
                    Find<Button>(merge, "btnOpen").PerformClick();
                });
            }
            WhenShown<frmTitleSelection>(picker =>
            {
                CheckedListBox list = Find<CheckedListBox>(picker, "clbTitles");
                foreach (string column in columns)
                {
                    // The picker lists each column with its file name appended, e.g. "CPU
                    // perf.csv". A name not found gives index -1.
                    list.SetItemChecked(list.Items.IndexOf(column + " " + Path.GetFileName(csv)), true);
                }
                Find<Button>(picker, "btnOK").PerformClick();
            });
            // The click comes last: every dialog above is modal, and each queued handler acts when
            // its form shows, in the order the program opens them.
            Menu(main.MainMenuStrip.Items, "externalDataToolStripMenuItem").PerformClick();
        }

        [Fact]
        public void JobF4_ExternalDataGetsItsOwnTabWithSessionsAndVSImaxByTimeAndMergesALaterImport()
        {
            VSILogEntry log = WriteTestFolder("external");
            Load(NewLibrary(), log);
            string cpu = Path.Combine(Root, "perf.csv"), disk = Path.Combine(Root, "disk.csv");
            // There are 40 timed rows, with CPU = k and Memory = 100 - k.
            File.WriteAllLines(cpu, new[] { "Time,CPU,Memory" }.Concat(Enumerable.Range(1, 40).Select(k => Time(k) + "," + k + "," + (100 - k))));
            // Disk = 2k, so the last of the 40 points is 80, as asserted after the merge.
            File.WriteAllLines(disk, new[] { "Time,Disk" }.Concat(Enumerable.Range(1, 40).Select(k => Time(k) + "," + 2 * k)));
            File.WriteAllText(Path.Combine(Root, "titles.xml"), "<titles><section type=\"perf\"><title><displayName>Processor</displayName><columnTitle>CPU</columnTitle><multiplier>10</multiplier></title></section></titles>");
            string working = Environment.CurrentDirectory;
            // Root is the working folder while the program runs, so the titles.xml written above
            // is the one that renames CPU to "Processor".
            Environment.CurrentDirectory = Root;
            try
            {
                Pro(() => Ui(main =>
                {
                    frmChartChild child = OpenChart(main, log);
                    Import(main, cpu, null, "CPU");
                    Assert.Equal("External Data 1", Tabs(child).Last());
                    ChartClass external = child.ListOfTabControls.Last().Charts[0];
                    Chart chart = external.GetChart;
                    // The sessions by time and the picked column (named by titles.xml) on the right
                    // axis, the VSImax chart's lines re-timed from sessions to seconds.
                    Assert.Equal(AxisType.Secondary, chart.Series["Sessions"].YAxisType);
                    Assert.Equal(AxisType.Secondary, chart.Series["(1)Processor"].YAxisType);
                    Assert.Equal(40, chart.Series["(1)Processor"].Points.Count);
                    // WriteTestFolder sets SequentialInterval=30, so session k is placed at (k -
                    // 1) * 30 s. Sessions 1 and 2 give 0 and 30.
                    Assert.Equal(new[] { 0.0, 30.0 }, chart.Series["VSI Index Average"].Points.Take(2).Select(p => p.XValue));
                    double session = child.chartDictionary["VSImax v4"].GetChart.Series["VSImax"].Points[0].XValue;
                    // If the VSImax chart puts VSImax at session 32, the re-timed point must lie
                    // in 900..960, i.e. within two intervals below 32 * 30.
                    Assert.InRange(chart.Series["VSImax"].Points[0].XValue, (session - 2) * 30, session * 30);

                    // The second import merges into the existing tab rather than adding a tab. Its
                    // column is numbered "(2)" after the first import's "(1)".
                    Import(main, disk, "External Data 1", "Disk");
                    Assert.Equal("External Data 1", Tabs(child).Last());
                    Assert.Equal(AxisType.Secondary, chart.Series["(2)Disk"].YAxisType);
                    Assert.Equal(80.0, chart.Series["(2)Disk"].Points.Last().YValues[0]);
                }));
            }
            finally
            {
                Environment.CurrentDirectory = working;
            }
        }

        [Fact]
        public void JobF5_GenerateReportRendersTheChartImagesAndWritesTheWordReport()
        {
            VSILogEntry log = WriteTestFolder("report");
            // There is one phase of 40 sessions over 1200 s.
            File.WriteAllText(Path.Combine(log.Path, "VSILauncher.ini"), "[Launcher]\r\nNumberOfSessions=40\r\nPhasesCount=1\r\n[Phase1]\r\nSessions=40\r\nPhaseTime=1200\r\n");
            Directory.CreateDirectory(Path.Combine(log.Path, "Monitor", "LaunchedSessions"));
            // An empty file is placed under Monitor/LaunchedSessions.
            File.WriteAllText(Path.Combine(log.Path, "Monitor", "LaunchedSessions", "L1_##1"), "");
            Load(NewLibrary(), log);
            string binaries = Path.Combine(Share, "_VSI_Binaries", "Analyzer");
            Directory.CreateDirectory(binaries);
            // The Word template is copied from the test output into the share's binaries folder
            // for the report to read.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_VSI_Binaries", "Analyzer", "Template.docx"), Path.Combine(binaries, "Template.docx"));
            string docx = Path.Combine(Root, "report.docx");
            string working = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Root;
            try
            {
                Pro(() => Ui(main =>
                {
                    OpenChart(main, log);
                    WhenShown<Form>(f => f.Text == "Save As", dialog =>
                    {
                        dialog.Controls.OfType<ComboBox>().Where(b => b.GetType() == typeof(ComboBox)).ToList()[1].Text = docx;
                        dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                    });
                    Menu(main.MainMenuStrip.Items, "toolStripMenuItem1").PerformClick();
                }));
            }
            finally
            {
                Environment.CurrentDirectory = working;
            }
            // The VSImax chart and one chart per metric, rendered in the working folder, are in the report.
            Assert.Equal(new[] { "NFP.jpg", "NSLD.jpg", "VSIMax.jpg", "WSLD.jpg" }, Directory.GetFiles(Root, "*.jpg").Select(Path.GetFileName).OrderBy(n => n));
            using (DocumentFormat.OpenXml.Packaging.WordprocessingDocument doc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(docx, false))
            {
                Assert.Equal("Automatic Report VSImax", doc.MainDocumentPart.Document.Body.Elements<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().First().InnerText);
                // There is one image part per rendered chart, i.e. the four jpg files above.
                Assert.Equal(4, doc.MainDocumentPart.ImageParts.Count());
            }
        }
    }
}
