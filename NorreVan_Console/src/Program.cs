/*
 * Console entry point that, given a test name as its first argument, checks the installed .NET
 * Framework and the license, loads that test's log folder through the main form, and can save a
 * chart image. It then reads the test's row from the local Access cache, prints it as a
 * comma-separated line and appends it to a CSV file. Main registers an assembly-resolve handler
 * before anything else runs, so that a missing chart or core assembly ends the process with a
 * message box and a distinct exit code. The main form acts as shared state: its load handler runs
 * first, and its Settings supply both the log share and the cache location.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.Library;

using NorreVan;

namespace NorreVan_Console
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Registering here, before RealMain is JIT-compiled, means assemblies referenced only
            // from RealMain and below fail into AppDomain_AssemblyResolve instead of throwing
            // unhandled.
            System.AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AppDomain_AssemblyResolve);
            RealMain(args);
        }
        static void RealMain(string[] args)
        {

            // Reads the last subkey name returned under NDP, drops its first character and parses
            // the rest invariantly; for a last name such as v4.0 this gives 4.0, which passes the
            // 3.2 threshold.
            Microsoft.Win32.RegistryKey NDP = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");
            string[] subkeyNames = NDP.GetSubKeyNames();
            double LatestVersion = Convert.ToDouble(subkeyNames[subkeyNames.Length - 1].Remove(0, 1), System.Globalization.CultureInfo.InvariantCulture);
            if (LatestVersion > 3.2)
            {
                string graphPath = "";
                bool graphSet = false;

                // With no arguments at all, nothing further happens and no message is shown.
                if (args.Length > 0)
                {
                    bool Orig = false;
                    bool VeryOrig = false;
                    // Flags can appear at any position. -classic stops the scan, so a -graph or
                    // -zero placed after it is ignored. -graph uses the argument after it as the
                    // image path, and is ignored when it is the last argument.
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

                    NorreVan.frmMain frmMain = new NorreVan.frmMain();
                    // Calls the form's load handler directly without showing the form; this
                    // happens before any license value or Settings entry is read.
                    frmMain.frmMain_Load(frmMain, new EventArgs());

                    // Only Version2 licenses go on to run the test; any other version gets the
                    // error dialog and exits. Within Version2, the NONE_V3_VERSION_FALSE state
                    // stops after waiting for console input.
                    if (Login.Libraries.VSIRoamingData.Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == VSIVersion.Version2)
                    {
                        if (Login.Libraries.VSIRoamingData.Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.IsValid == LicenseValid.NONE_V3_VERSION_FALSE)
                        {
                            Console.Out.WriteLine(string.Format("Your license does not allowed to upgrade to MideZa {0}. Please contact your account manager or re-seller.", "4.1"));
                            Console.Out.WriteLine("Press a key to continue...");
                            Console.In.ReadLine();
                            return;
                        }

                        RunTest(frmMain, args, Orig, VeryOrig, graphSet, graphPath);
                    }
                    else
                    {
                        MessageBox.Show("This program feature requires Pro license\nPlease visit http://www.vendor.example/en/license-request for more info", "Unavailable Feature", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show("This program requires .Net 3.5.\nPlease install .Net 3.5.\n", "Wrong .Net version", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The console's jobs after the licence check: parses the test named by args[0], saves the
        /// chart when -graph was given, prints the test's LogsSummary line and appends it to the CSV.
        /// </summary>
        static void RunTest(NorreVan.frmMain frmMain, string[] args, bool Orig, bool VeryOrig, bool graphSet, string graphPath)
        {
            // Builds the log folder from the VSIShare setting. For example, D:\Share becomes
            // D:\Share\_VSI_Logfiles\Test1\ for args[0] Test1; both trailing-backslash checks
            // ensure exactly one separator between parts.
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
            // A Cancel result skips the chart, the query and the CSV entirely, and nothing is
            // printed.
            DialogResult result = frmMain.LoadVSILogs(logsToOpen, true, Orig);
            if (result != DialogResult.Cancel)
            {
                string locationPath = frmMain.Settings["LocalCacheLocation"].ToString();
                // The cache location may contain environment variables such as %APPDATA%, so they
                // are expanded before building the connection string.
                string datalocation = System.Environment.ExpandEnvironmentVariables(locationPath);
                string filelocation = "";

                try
                {
                    // The chart is built from the same entry and Settings, fed the VSIMax data set
                    // keyed on session_count, then recalculated before the image is saved to the
                    // -graph path.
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

                    /* Access VSILocalCache.mdb file. */
                    OleDbConnection myconn = new OleDbConnection();
                    OleDbCommand oleDbCommand = new OleDbCommand();
                    string selectlogfile = "VSILocalCache.mdb";
                    Login.Libraries.Library.VSIDataCorrection vsiDataCorrection2 = new Login.Libraries.Library.VSIDataCorrection();
                    System.Collections.ArrayList OrderedTestCollection2 = new System.Collections.ArrayList();
                    DataSet DS_LastTest = new DataSet();

                    filelocation = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + datalocation + "\\" + selectlogfile;
                    myconn.ConnectionString = filelocation;
                    myconn.Open();

                    oleDbCommand.Connection = myconn;
                    // OleDb binds parameters by position to the ? placeholder, so the @TestName
                    // name is only a label.
                    oleDbCommand.CommandText = "SELECT * FROM LogsSummary WHERE (TestName = ?)";
                    oleDbCommand.Parameters.AddWithValue("@TestName", args[0]);

                    /* Get first entry of latest test. */
                    do
                    {
                        OleDbDataAdapter DA_LastTest = new OleDbDataAdapter(oleDbCommand);
                        DA_LastTest.Fill(DS_LastTest, "LogsSummary");
                    }
                    while (DS_LastTest.Tables[0].Rows.Count <= 0);

                    // Field<T> throws when a column is DBNull or of another type, which sends
                    // control to the catch block. With -zero set and VSIMaxReachedBool equal to 0,
                    // the VSIMax and Uncorrected columns are written as 0. The DateTime values are
                    // formatted with the current culture.
                    string resultLine = DS_LastTest.Tables[0].Rows[0].Field<string>("TestName") + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<DateTime>("DateTime") + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<int>("BaseLine") + "," +
                            (VeryOrig && DS_LastTest.Tables[0].Rows[0].Field<int>("VSIMaxReachedBool") == 0 ? 0 : DS_LastTest.Tables[0].Rows[0].Field<int>("VSIMax")) + "," +
                            (VeryOrig && DS_LastTest.Tables[0].Rows[0].Field<int>("VSIMaxReachedBool") == 0 ? 0 : DS_LastTest.Tables[0].Rows[0].Field<int>("Uncorrected")) + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<int>("VSIMaxDynamic") + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<int>("LaunchedSeesions") + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<int>("ActiveSessions") + "," +
                            DS_LastTest.Tables[0].Rows[0].Field<DateTime>("VSIMaxReached");
                    Console.Out.WriteLine(resultLine);
                    // args[1] is the CSV path. With -classic the file is written only when at
                    // least three arguments exist. For example, "Test1 out.csv -classic" appends
                    // to out.csv, while "Test1 -classic" does not, because there args[1] is the
                    // flag itself.
                    if (args.Length > 1)
                    {
                        if (!Orig || ((Orig) && (args.Length > 2)))
                        {
                            FileInfo f = new FileInfo(args[1]);
                            // A new file is first created empty, then the header row is appended,
                            // so the header appears only once, when the file did not exist before.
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
                    Console.Out.WriteLine("Error: " + e.Message);
                }
            }
        }
        /// <summary>
        /// Runs only when the runtime cannot find an assembly. Names containing DataVisualization
        /// exit with 2000 and names containing Core exit with 2001. Returning null for any other
        /// name lets the original load failure stand.
        /// </summary>
        private static Assembly AppDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (args.Name.Contains("DataVisualization"))
            {
                MessageBox.Show("This program requires the Microsoft Chart Controls for Microsoft .NET Framework 3.5.\nPlease install the Microsoft Chart Controls for Microsoft .NET Framework 3.5.\n", "Wrong .Net version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(2000);
            }
            if (args.Name.Contains("Core"))
            {
                MessageBox.Show("This program requires .Net 3.5.\nPlease install .Net 3.5.\n", "Wrong .Net version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(2001);
            }

            return null;
        }
    }
}
