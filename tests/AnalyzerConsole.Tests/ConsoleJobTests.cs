extern alias console;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Login.Libraries.Library;
using Login.Libraries.Reader;
using NorreVan;
using Xunit;
using OleDbCommand = console::System.Data.OleDb.OleDbCommand;
using OleDbConnection = console::System.Data.OleDb.OleDbConnection;
using OleDbDataAdapter = console::System.Data.OleDb.OleDbDataAdapter;

// frmMain and the engine keep process-wide state (the roaming data set, the multipliers).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AnalyzerConsole.Tests
{
    /// <summary>
    /// The console's jobs. Program.Main builds frmMain, runs its Load handler (the splash screen and
    /// first-use dialog that hold the licence check) and goes on only for a Version2 licence; the
    /// code of every job follows inline in Main. So each test builds frmMain as Main does, without
    /// the Load handler, and makes the calls Main makes after the check (Job below), on a test
    /// folder in a share of its own.
    /// </summary>
    public class ConsoleJobTests : IDisposable
    {
        private static readonly DateTime Start = new DateTime(2024, 1, 1, 10, 0, 0);
        private const string Header = "TestName,DataTime,BaseLine,VSIMax,Uncorrected,VSIMaxDynamic,LaunchedSessions,ActiveSessions,VSIMaxReached";
        private readonly string Root, Share, Cache;

        public ConsoleJobTests()
        {
            Root = Path.Combine(Path.GetTempPath(), "AnalyzerConsoleTests", Guid.NewGuid().ToString("N"));
            Share = Path.Combine(Root, "share");
            Cache = Path.Combine(Root, "cache");
            Directory.CreateDirectory(Path.Combine(Share, "_VSI_Configuration"));
            VSIIniReader.WriteValue("Analyzer", "LocalCacheLocation", Cache, Path.Combine(Share, "_VSI_Configuration", "AnalyzerSettings.ini"));
            // The share as the program's start-up reads it from the ini beside the program (the
            // data set keeps it for the process and writes it back there with every frmMain).
            Login.Libraries.VSIRoamingData.Roamingdata.Instance.ActiveDataSetName = "Main";
            Login.Libraries.VSIRoamingData.Roamingdata.Instance.ActiveDataSet.VSIShare = Share;
        }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }

        private static string Time(int step)
        {
            return Start.AddSeconds(30 * step).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// A v4 test folder: at step k session k logs on, and every session j &lt;= k writes one
        /// line to its Results\VSImax file with response(k) ms (NSLD holds twice that: its standard
        /// multiplier is 0.5). Two more sessions were launched than ran.
        /// </summary>
        private void WriteTest(string name, int sessions, Func<int, int> response)
        {
            string path = Path.Combine(Share, "_VSI_Logfiles", name);
            string vsimax = Path.Combine(path, "Results", "VSImax");
            Directory.CreateDirectory(vsimax);
            Directory.CreateDirectory(Path.Combine(path, "Monitor", "Logon"));
            Directory.CreateDirectory(Path.Combine(path, "Monitor", "ActiveSessions"));
            for (int j = 1; j <= sessions; j++)
            {
                List<string> lines = new List<string> { "DateTime,ActiveSessions,SegmentsRun,CurrentSegment,LoopNumber,NSLD,WSLD,NFP" };
                for (int k = j; k <= sessions; k++)
                    lines.Add(Time(k) + "," + k + ",1,1,1," + (2 * response(k)) + ",0,0");
                File.WriteAllLines(Path.Combine(vsimax, j + "_s@user" + j.ToString("00") + "@PC" + (j % 2 + 1) + ".csv"), lines);
                File.WriteAllText(Path.Combine(path, "Monitor", "ActiveSessions", "PC" + (j % 2 + 1) + "@" + j + ".log"), Time(j) + ",user" + j.ToString("00") + "\r\n");
            }
            File.WriteAllText(Path.Combine(path, "Monitor", "ActiveSessions.log"), sessions.ToString());
            File.WriteAllText(Path.Combine(path, "Monitor", "LaunchedSessions.log"), (sessions + 2).ToString());
        }

        /// <summary>
        /// 1000 ms up to 20 sessions, then 250 ms more per session: VSImax is reached at 32.
        /// </summary>
        private static int Ramp(int step)
        {
            return step <= 20 ? 1000 : 1000 + 250 * (step - 20);
        }

        /// <summary>
        /// What Program.Main does with its arguments (013_NorreVanConsole/src/Program.cs): the flag
        /// scan, frmMain, and after the licence check the log parsing, the chart image, the
        /// LogsSummary query and the CSV line, in Main's own statements. It runs on a thread of its
        /// own, so that a dialog left open or the query's wait for a row fails the test instead of
        /// holding it. Returns what Main writes to the console.
        /// </summary>
        private string Job(params string[] args)
        {
            StringWriter console = new StringWriter();
            Exception failure = null;
            Thread worker = new Thread(() =>
            {
                try
                {
                    Job(args, console);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            worker.IsBackground = true;
            worker.SetApartmentState(ApartmentState.STA);
            worker.Start();
            Assert.True(worker.Join(TimeSpan.FromMinutes(2)), "The job did not return: " + console);
            if (failure != null) throw new Exception("The job failed: " + failure.Message, failure);
            return console.ToString();
        }

        private void Job(string[] args, TextWriter console)
        {
            string graphPath = "";
            bool graphSet = false;
            bool Orig = false;
            bool VeryOrig = false;
            for (int LoopArg = 0; LoopArg < args.Length; LoopArg++)
            {
                if (args[LoopArg].ToLower().Equals("-classic"))
                {
                    Orig = true;
                    break;
                }
                if (args[LoopArg].ToLower().Equals("-graph") && LoopArg + 1 < args.Length)
                {
                    graphPath = args[LoopArg + 1];
                    graphSet = true;
                }
                if (args[LoopArg].ToLower().Equals("-zero"))
                {
                    VeryOrig = true;
                }
            }

            NorreVan.frmMain frmMain = NewMain();
            // frmMain_Load selects the licence first, then shows the splash screen that holds the
            // licence check, and Main goes on only for Version2: no licence here passes those two, so
            // only the selection is made.
            Login.Libraries.VSIRoamingData.Roamingdata.Instance.ActiveDataSet.SelectLicense();

            ArrayList logsToOpen = new ArrayList();
            string selectedFolder = frmMain.Settings["VSIShare"].ToString();
            if (!selectedFolder.EndsWith("\\"))
            {
                selectedFolder = selectedFolder + "\\";
            }
            selectedFolder = selectedFolder + "_VSI_Logfiles\\" + args[0];
            if (!selectedFolder.EndsWith("\\"))
            {
                selectedFolder = selectedFolder + "\\";
            }
            VSILogEntry entry = new VSILogEntry(args[0], selectedFolder);
            logsToOpen.Add(entry);
            DialogResult result = frmMain.LoadVSILogs(logsToOpen, true, Orig);
            if (result != DialogResult.Cancel)
            {
                string locationPath = frmMain.Settings["LocalCacheLocation"].ToString();
                string datalocation = System.Environment.ExpandEnvironmentVariables(locationPath);
                string filelocation = "";

                try
                {
                    if (graphSet)
                    {
                        DataPreperation myDP = new DataPreperation();
                        myDP.SelectedLog = entry;
                        myDP.Settings = frmMain.Settings;
                        ChartClass preparedGraph = new ChartClass("VSIMax", "VSI Max");
                        preparedGraph.SelectedLog = entry;
                        preparedGraph.Settings = frmMain.Settings;
                        preparedGraph.initializeComponents();
                        DataSet chartResults = myDP.SetAllData("VSIMax");
                        preparedGraph.AddVSIData(chartResults.Tables[0], "session_count");
                        preparedGraph.recalculateCharts();
                        preparedGraph.SaveImageAutomated(graphPath);
                    }

                    OleDbConnection myconn = new OleDbConnection();
                    OleDbCommand oleDbCommand = new OleDbCommand();
                    string selectlogfile = "VSILocalCache.mdb";
                    DataSet DS_LastTest = new DataSet();

                    filelocation = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + datalocation + "\\" + selectlogfile;
                    myconn.ConnectionString = filelocation;
                    myconn.Open();

                    oleDbCommand.Connection = myconn;
                    oleDbCommand.CommandText = "SELECT * FROM LogsSummary WHERE (TestName = ?)";
                    oleDbCommand.Parameters.AddWithValue("@TestName", args[0]);

                    do
                    {
                        OleDbDataAdapter DA_LastTest = new OleDbDataAdapter(oleDbCommand);
                        DA_LastTest.Fill(DS_LastTest, "LogsSummary");
                    }
                    while (DS_LastTest.Tables[0].Rows.Count <= 0);

                    string resultLine = DS_LastTest.Tables[0].Rows[0].Field<string>("TestName") + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<DateTime>("DateTime") + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<int>("BaseLine") + "," +
                            (VeryOrig && DS_LastTest.Tables[0].Rows[0].Field<int>("VSIMaxReachedBool") == 0 ? 0 : DS_LastTest.Tables[0].Rows[0].Field<int>("VSIMax")) + "," +
                            (VeryOrig && DS_LastTest.Tables[0].Rows[0].Field<int>("VSIMaxReachedBool") == 0 ? 0 : DS_LastTest.Tables[0].Rows[0].Field<int>("Uncorrected")) + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<int>("VSIMaxDynamic") + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<int>("LaunchedSeesions") + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<int>("ActiveSessions") + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<DateTime>("VSIMaxReached");
                    console.WriteLine(resultLine);
                    if (args.Length > 1)
                    {
                        if (!Orig || ((Orig) && (args.Length > 2)))
                        {
                            FileInfo f = new FileInfo(args[1]);
                            if (!f.Exists)
                            {
                                FileStream fs = File.Create(args[1]);
                                fs.Close();
                                StreamWriter stwr = File.AppendText(args[1]);
                                stwr.WriteLine("TestName,DataTime,BaseLine,VSIMax,Uncorrected,VSIMaxDynamic,LaunchedSessions,ActiveSessions,VSIMaxReached");
                                stwr.Close();
                            }
                            StreamWriter stw = File.AppendText(args[1]);
                            stw.WriteLine(resultLine);
                            stw.Close();
                        }
                    }
                }
                catch (Exception e)
                {
                    if (args.Length > 1)
                    {
                        if (!Orig || ((Orig) && (args.Length > 2)))
                        {
                            FileInfo f = new FileInfo(args[1]);
                            if (!f.Exists)
                            {
                                FileStream fs = File.Create(args[1]);
                                fs.Close();
                                StreamWriter stwr = File.AppendText(args[1]);
                                stwr.WriteLine("TestName,DataTime,BaseLine,VSIMax,Uncorreted,VSIMaxDynamic,LaunchedSessions,ActiveSessions");
                                stwr.Close();
                            }
                            StreamWriter stw = File.AppendText(args[1]);
                            stw.WriteLine("Error: " + e.Message);
                            stw.Close();
                        }
                    }
                    console.WriteLine("Error: " + e.Message);
                }
            }
        }

        /// <summary>
        /// frmMain on this test's share. The ini beside the program is the test host's, which other
        /// test runs may write at the same time: then it is built again.
        /// </summary>
        private NorreVan.frmMain NewMain()
        {
            for (int attempt = 1; ; attempt++)
            {
                VSIIniReader.WriteValue("Analyzer", "VSIShare", Share, Path.Combine(Application.StartupPath, "AnalyzerSettings.ini"));
                NorreVan.frmMain main = new NorreVan.frmMain();
                if ((string)main.Settings["VSIShare"] == Share || attempt == 10)
                    return main;
                main.Dispose();
            }
        }

        private static string Line(string test, int baseline, int vsimax, int uncorrected, int dynamic, int launched, int active, DateTime reached)
        {
            return test + "," + DateTime.Parse(Time(1)) + "," + baseline + "," + vsimax + "," + uncorrected + "," + dynamic + "," + launched + "," + active + "," + reached;
        }

        [Fact]
        public void Job_TestNamePrintsTheSummaryLineOfTheParsedLog()
        {
            WriteTest("Run1", 40, Ramp);
            string output = Job("Run1");
            // Baseline: the lowest 30 of 20 x 1000 and 1250..3500 less the top 15 and bottom 2;
            // threshold baseline + 2600; first exceeded at 32 sessions.
            Assert.Equal(Line("Run1", 1458, 32, 32, 4058, 42, 40, DateTime.Parse(Time(32))) + Environment.NewLine, output);
        }

        [Fact]
        public void Job_CsvFileGetsTheHeaderOnceAndOneLinePerRun()
        {
            WriteTest("Run1", 40, Ramp);
            WriteTest("Run2", 40, k => Ramp(k) + 500);
            string csv = Path.Combine(Root, "results.csv");
            string first = Job("Run1", csv).Trim();
            string second = Job("Run2", csv).Trim();
            Assert.Equal(new[] { Header, first, second }, File.ReadAllLines(csv));
            Assert.StartsWith("Run2,", second);
        }

        [Fact]
        public void Job_GraphSavesTheVSImaxChartInTheFormatOfTheExtension()
        {
            WriteTest("Run1", 40, Ramp);
            string png = Path.Combine(Root, "chart.png");
            string jpg = Path.Combine(Root, "chart.jpg");
            // Main takes args[1] as the CSV path, so the flags follow it.
            Job("Run1", Path.Combine(Root, "results.csv"), "-graph", png);
            Job("Run1", Path.Combine(Root, "results.csv"), "-graph", jpg);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png).Take(4));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(jpg).Take(2));
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(png))
            {
                // frmMain's ChartSaveWidth x ChartSaveHeight.
                Assert.True(image.Width > 100 && image.Height > 100);
            }
        }

        [Fact]
        public void Job_ZeroWritesZeroForVSImaxAndUncorrectedWhenNotReached()
        {
            WriteTest("Flat", 10, k => 1000);
            string csv = Path.Combine(Root, "results.csv");
            string[] plain = Job("Flat").Trim().Split(',');
            string[] zero = Job("Flat", csv, "-zero").Trim().Split(',');
            Assert.NotEqual("0", plain[4]);
            Assert.Equal(new[] { "0", "0" }, zero.Skip(3).Take(2));
            Assert.Equal(plain.Take(3).Concat(plain.Skip(5)), zero.Take(3).Concat(zero.Skip(5)));

            // Reached: -zero changes nothing.
            WriteTest("Run1", 40, Ramp);
            Assert.Equal(Job("Run1"), Job("Run1", csv, "-zero"));
        }

        [Fact]
        public void Job_ClassicEndsTheFlagScanAndTakesTheCsvOnlyBeforeIt()
        {
            WriteTest("Run1", 40, Ramp);
            // Alone after the test name, -classic is not taken for the CSV path.
            string line = Job("Run1", "-classic").Trim();
            Assert.False(File.Exists(Path.Combine(Environment.CurrentDirectory, "-classic")));

            // Flags after it are not read.
            string csv = Path.Combine(Root, "classic.csv");
            string png = Path.Combine(Root, "chart.png");
            Assert.Equal(line, Job("Run1", csv, "-classic", "-graph", png).Trim());
            Assert.Equal(new[] { Header, line }, File.ReadAllLines(csv));
            Assert.False(File.Exists(png));
        }

        /// <summary>
        /// The console itself, started without arguments: it checks the .NET version in the
        /// registry and does nothing more (it builds no frmMain, so no licence check either).
        /// </summary>
        [Fact]
        public void Start_WithoutArgumentsDoesNothing()
        {
            // The key that the README's start command creates from the runtime this machine runs.
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v" + Environment.Version.Major).Close();
            string exe = typeof(OleDbConnection).Assembly.Location;
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process console = Process.Start(start))
            {
                bool exited = console.WaitForExit(60000);
                if (!exited) console.Kill();
                Assert.True(exited);
                Assert.Equal("", console.StandardOutput.ReadToEnd() + console.StandardError.ReadToEnd());
                Assert.Equal(0, console.ExitCode);
            }
        }
    }
}
