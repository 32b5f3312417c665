extern alias console;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Login.Libraries.Library;
using Login.Libraries.Reader;
using NorreVan;
using Xunit;
using OleDbConnection = console::System.Data.OleDb.OleDbConnection;

// frmMain and the engine keep process-wide state (the roaming data set, the multipliers).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AnalyzerConsole.Tests
{
    /// <summary>
    /// The console's jobs. Program.Main builds frmMain, runs its Load handler (the splash screen and
    /// first-use dialog that hold the licence check) and goes on only for a Version2 licence, into
    /// Program.RunTest. So each test builds frmMain as Main does, without the Load handler, and
    /// calls RunTest (Job below), on a test folder in a share of its own.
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
        /// multiplier is 0.5), and leaves its Monitor\Logon file. Two more sessions were launched
        /// than ran.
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
                File.WriteAllText(Path.Combine(path, "Monitor", "Logon", "user" + j.ToString("00") + "@PC" + (j % 2 + 1) + ".log"), Time(j) + "\r\n");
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
        /// The console's jobs as Program.RealMain runs them after its licence check
        /// (NorreVan_Console/src/Program.cs RunTest), on frmMain built as Main builds it. No
        /// licence passes that check here, so the tests begin behind it. RunTest runs on a thread
        /// of its own, so that a dialog left open or the query's wait for a row fails the test
        /// instead of holding it. Returns what it writes to the console.
        /// </summary>
        private string Job(string[] args, bool zero = false, string graph = null)
        {
            StringWriter console = new StringWriter();
            TextWriter stdout = Console.Out;
            Exception failure = null;
            Thread worker = new Thread(() =>
            {
                try
                {
                    NorreVan.frmMain frmMain = NewMain();
                    // frmMain_Load selects the licence first, then shows the splash screen that holds
                    // the licence check: only the selection is made.
                    Login.Libraries.VSIRoamingData.Roamingdata.Instance.ActiveDataSet.SelectLicense();
                    typeof(OleDbConnection).Assembly.GetType("NorreVan_Console.Program")
                        .GetMethod("RunTest", BindingFlags.NonPublic | BindingFlags.Static)
                        .Invoke(null, new object[] { frmMain, args, false, zero, graph != null, graph ?? "" });
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            worker.IsBackground = true;
            worker.SetApartmentState(ApartmentState.STA);
            Console.SetOut(console);
            try
            {
                worker.Start();
                Assert.True(worker.Join(TimeSpan.FromMinutes(2)), "The job did not return: " + console);
            }
            finally
            {
                Console.SetOut(stdout);
            }
            if (failure != null) throw new Exception("The job failed: " + failure.Message, failure);
            return console.ToString();
        }

        /// <summary>
        /// frmMain on this test's share, named in the ini beside the program (the test host's).
        /// </summary>
        private NorreVan.frmMain NewMain()
        {
            VSIIniReader.WriteValue("Analyzer", "VSIShare", Share, Path.Combine(Application.StartupPath, "AnalyzerSettings.ini"));
            return new NorreVan.frmMain();
        }

        private static string Line(string test, int baseline, int vsimax, int uncorrected, int dynamic, int launched, int active, DateTime reached)
        {
            return test + "," + DateTime.Parse(Time(1)) + "," + baseline + "," + vsimax + "," + uncorrected + "," + dynamic + "," + launched + "," + active + "," + reached;
        }

        [Fact]
        public void Job_TestNamePrintsTheSummaryLineOfTheParsedLog()
        {
            WriteTest("Run1", 40, Ramp);
            string output = Job(new[] { "Run1" });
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
            string first = Job(new[] { "Run1", csv }).Trim();
            string second = Job(new[] { "Run2", csv }).Trim();
            Assert.Equal(new[] { Header, first, second }, File.ReadAllLines(csv));
            Assert.StartsWith("Run2,", second);
        }

        [Fact]
        public void Job_GraphSavesTheVSImaxChartInTheFormatOfTheExtension()
        {
            WriteTest("Run1", 40, Ramp);
            string png = Path.Combine(Root, "chart.png");
            string jpg = Path.Combine(Root, "chart.jpg");
            Job(new[] { "Run1", Path.Combine(Root, "results.csv"), "-graph", png }, graph: png);
            Job(new[] { "Run1", Path.Combine(Root, "results.csv"), "-graph", jpg }, graph: jpg);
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
            string[] plain = Job(new[] { "Flat" }).Trim().Split(',');
            string[] zero = Job(new[] { "Flat", csv, "-zero" }, zero: true).Trim().Split(',');
            Assert.NotEqual("0", plain[4]);
            Assert.Equal(new[] { "0", "0" }, zero.Skip(3).Take(2));
            Assert.Equal(plain.Take(3).Concat(plain.Skip(5)), zero.Take(3).Concat(zero.Skip(5)));

            // Reached: -zero changes nothing.
            WriteTest("Run1", 40, Ramp);
            Assert.Equal(Job(new[] { "Run1" }), Job(new[] { "Run1", csv, "-zero" }, zero: true));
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
