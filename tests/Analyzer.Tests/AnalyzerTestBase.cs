using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Login.Libraries.Library;
using Login.Libraries.Library.Enums;
using Login.Libraries.VSIRoamingData;
using Xunit;

// The engine keeps process-wide caches and switches the thread culture while it works.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Analyzer.Tests
{
    /// <summary>
    /// A share, a cache folder and the analyzer settings with frmMain's defaults, per test. The
    /// licence is selected as at start-up (no licence file here, so the check leaves Express), and
    /// the tests work from there, as frmAnalyzerProgress, DataPreperation and ChartClass do.
    /// </summary>
    public abstract class AnalyzerTestBase : IDisposable
    {
        protected static readonly DateTime Start = new DateTime(2024, 1, 1, 10, 0, 0);
        protected const string V4Header = "DateTime,ActiveSessions,SegmentsRun,NSLD,WSLD,NFP";
        protected const string V4GuidHeader = "DateTime,ActiveSessions,GUID,SegmentsRun,NSLD,WSLD,NFP";

        protected readonly string Root;
        protected readonly string Share;
        protected readonly string Cache;
        protected readonly Hashtable Settings = new Hashtable();
        protected readonly Hashtable DataCorrection = new Hashtable();

        // frmMain's registered defaults (NorreVan/src/frmMain.cs), the keys the engine reads.
        private const string Defaults =
            "VSImaxValue=4000;VSImaxExceedCount=1;UseCustomMultipliers=0;UseCustomMultipliers41=0;UseCustomMultipliersSTR=0;" +
            "VSIMaxDynamic=1;VSIMaxDynamicSamples=15;VSIMaxDynamicSamplesLowest=200;VSIMaxDynamicAbsolute=3000;VSIMaxDynamicMultiply=125;VSICalculationType=1;" +
            "V4Tolerance=2600;V4BaseLineSessions=30;V4RemoveTopBaseLineValues=15;V4RemoveBottomBaseLineValues=2;V4SkipBasephase=0;V4BaseLineSessionsEntireTest=30;" +
            "V4RemoveBottomBaseLineValuesEntireTest=5;V4MinSamples=1;V4ProcentigeSamples=40;V4Multiplayer=100;V4TimeCalculation=0;V4TimeForCalculation=90;" +
            "V41Tolerance=1000;V41BaseLineSessions=30;V41RemoveTopBaseLineValues=15;V41RemoveBottomBaseLineValues=2;V41MinSamples=1;V41ProcentigeSamples=50;" +
            "V41Multiplayer=100;V41SkipBasephase=1;V41BaseLineSessionsEntireTest=15;V41RemoveBottomBaseLineValuesEntireTest=2;V41TimeCalculation=1;V41TimeForCalculation=90;" +
            "VSTRTolerance=2000;VSTRBaseLineSessions=30;VSTRRemoveTopBaseLineValues=15;VSTRRemoveBottomBaseLineValues=2;VSTRMinSamples=1;VSTRProcentigeSamples=50;" +
            "VSTRMultiplayer=100;VSTRSkipBasephase=1;VSTRBaseLineSessionsEntireTest=15;VSTRRemoveBottomBaseLineValuesEntireTest=2";
        private const string DataCorrectionDefaults =
            "RemoveBottomPercentage=2;RemoveBottomThreshold=10;RemoveMinimumBottomValues=1;RemoveMinimumTopValues=1;RemoveTopPercentage=2;RemoveTopThreshold=10;SpikeThreshold=1000;" +
            "V4RemoveBottomPercentage=5;V4RemoveBottomThreshold=100;V4RemoveMinimumBottomValues=1;V4RemoveMinimumTopValues=1;V4RemoveTopPercentage=5;V4RemoveTopThreshold=100;V4MinimumSamplesBeforeFiltering=7;V4SpikeThreshold=1000;" +
            "V41RemoveBottomPercentage=5;V41RemoveBottomThreshold=100;V41RemoveMinimumBottomValues=1;V41RemoveMinimumTopValues=1;V41RemoveTopPercentage=5;V41RemoveTopThreshold=100;V41MinimumSamplesBeforeFiltering=7;V41SpikeThreshold=3000;" +
            "VSTRRemoveBottomPercentage=8;VSTRRemoveBottomThreshold=100;VSTRRemoveMinimumBottomValues=1;VSTRRemoveMinimumTopValues=1;VSTRRemoveTopPercentage=8;VSTRRemoveTopThreshold=100;VSTRMinimumSamplesBeforeFiltering=7;VSTRSpikeThreshold=3000";

        protected AnalyzerTestBase()
        {
            // A fresh folder per test under the temp path, so runs never see one another's logs or
            // cache; Dispose removes it.
            Root = Path.Combine(Path.GetTempPath(), "AnalyzerTests", Guid.NewGuid().ToString("N"));
            Share = Path.Combine(Root, "share");
            Cache = Path.Combine(Root, "cache");
            Directory.CreateDirectory(Path.Combine(Share, "_VSI_Logfiles"));

            Roamingdata.Instance.ActiveDataSetName = "Main";
            Roamingdata.Instance.ActiveDataSet.SelectLicense();

            // Fill stores boxed ints, which is why Load casts these entries with (int) and
            // straight to VSICalculationType.
            Fill(Settings, Defaults);
            Fill(DataCorrection, DataCorrectionDefaults);
            // These four are strings and are set after Fill, since Fill's int.Parse would throw on
            // them.
            Settings["VSIShare"] = Share;
            Settings["LocalCacheLocation"] = Cache;
            Settings["LocalCacheFile"] = "VSILocalCache.mdb";
            Settings["LocalCacheOverwrite"] = "alwaysoverwrite";
        }

        public void Dispose()
        {
            // A file the engine still holds open leaves the folder behind instead of failing the
            // test.
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }

        /// <summary>
        /// Pairs are "key=value" joined by ';', with integer values only. A trailing ';' or an
        /// empty string gives a pair without '=' and throws. A repeated key keeps its last value.
        /// </summary>
        private static void Fill(Hashtable table, string pairs)
        {
            foreach (string pair in pairs.Split(';'))
            {
                string[] kv = pair.Split('=');
                table[kv[0]] = int.Parse(kv[1]);
            }
        }

        /// <summary>
        /// Runs engine code on its own thread: a message box that the code shows on an error
        /// would otherwise wait for a click forever.
        /// </summary>
        protected static void Run(Action action)
        {
            Exception failure = null;
            // The exception is caught on the worker, because an unhandled one there would end the
            // whole test process.
            Thread worker = new Thread(() => { try { action(); } catch (Exception e) { failure = e; } });
            // Background, so a worker stuck on a message box after the timeout does not keep the
            // process alive.
            worker.IsBackground = true;
            // Message boxes need an STA thread, and the apartment can only be set before Start.
            worker.SetApartmentState(ApartmentState.STA);
            worker.Start();
            Assert.True(worker.Join(TimeSpan.FromMinutes(1)), "The engine did not return (a message box is probably open).");
            // The engine's exception stays as InnerException, with its own stack trace.
            if (failure != null) throw new Exception("Engine failed: " + failure.Message, failure);
        }

        /// <summary>
        /// A v4 test folder on the share: at step k (1..sessions) session k logs on, and every
        /// session j &lt;= k writes one line to its Results\VSImax file, counting response(k, j) ms
        /// (written as twice that in NSLD, whose standard multiplier is 0.5). As in a real test,
        /// each session leaves its Monitor\Logon file (user@computer, its logon time).
        /// </summary>
        protected VSILogEntry WriteLog(string name, string header, int sessions, Func<int, int, int> response)
        {
            string path = Path.Combine(Share, "_VSI_Logfiles", name);
            string vsimax = Path.Combine(path, "Results", "VSImax");
            Directory.CreateDirectory(vsimax);
            Directory.CreateDirectory(Path.Combine(path, "Monitor", "Logon"));
            Directory.CreateDirectory(Path.Combine(path, "Monitor", "ActiveSessions"));
            // With the GUID column each line carries the session as "{j}", and no Logon file is
            // written.
            bool guid = header.Contains("GUID");
            for (int j = 1; j <= sessions; j++)
            {
                List<string> lines = new List<string> { header };
                // Session j logs on at step j, so it has lines only from step j on. With 3
                // sessions, file 1 has 3 lines and file 3 has 1.
                for (int k = j; k <= sessions; k++)
                {
                    // Columns: time, k active sessions, [GUID], SegmentsRun 1, NSLD, WSLD 0, NFP
                    // 0. With Ramp, k=24 gives 2000 ms, written as 4000.
                    lines.Add(Time(k) + "," + k + (guid ? ",{" + j + "}" : "") + ",1," + (2 * response(k, j)) + ",0,0");
                }
                // The leading "j_" is the count that Load reads back for an empty file. j % 2 + 1
                // puts odd sessions on PC2 and even ones on PC1.
                File.WriteAllLines(Path.Combine(vsimax, j + "_s@user" + j.ToString("00") + "@PC" + (j % 2 + 1) + ".csv"), lines);
                File.WriteAllText(Path.Combine(path, "Monitor", "ActiveSessions", "PC" + (j % 2 + 1) + "@" + j + ".log"), Time(j) + ",user" + j.ToString("00") + "\r\n");
                if (!guid) File.WriteAllText(Path.Combine(path, "Monitor", "Logon", "user" + j.ToString("00") + "@PC" + (j % 2 + 1) + ".log"), Time(j) + "\r\n");
            }
            File.WriteAllText(Path.Combine(path, "Monitor", "ActiveSessions.log"), sessions.ToString());
            File.WriteAllText(Path.Combine(path, "Monitor", "LaunchedSessions.log"), sessions.ToString());
            return new VSILogEntry(name, path);
        }

        protected static T Call<T>(Func<T> engine)
        {
            T result = default(T);
            Run(() => result = engine());
            return result;
        }

        protected static string Time(int step)
        {
            // 30 s per step: step 1 is 2024-01-01 10:00:30 and step 2 is 10:01:00.
            return Start.AddSeconds(30 * step).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 1000 ms up to 20 sessions, then 250 ms more per session.
        /// </summary>
        protected static int Ramp(int step, int session)
        {
            // Only the step counts, and session is ignored. Step 24 gives 1000 + 250 * 4 = 2000.
            return step <= 20 ? 1000 : 1000 + 250 * (step - 20);
        }

        protected VSILibrary NewLibrary()
        {
            VSILibrary lib = new VSILibrary((string)Settings["LocalCacheLocation"]);
            // Settings takes the data-correction table and AllSettings the analyzer settings.
            lib.Settings = DataCorrection;
            lib.AllSettings = Settings;
            return lib;
        }

        /// <summary>
        /// Parses a v4 log folder into the cache and analyses it, in the steps and order of
        /// frmAnalyzerProgress.AnalyzeData.
        /// </summary>
        protected void Load(VSILibrary lib, VSILogEntry log)
        {
            Run(() =>
            {
                // Set before AddLogEntry, as in the order this copies.
                lib.UseCustomMultipliers = (int)Settings["UseCustomMultipliers"] == 1;
                lib.AddLogEntry(log);
                int version = log.LogVersion;
                lib.CreateEmptyFilesTable(log);
                lib.CreateEmptyMappingTable(log);
                bool tableCreated = false;
                foreach (FileInfo f in new DirectoryInfo(Path.Combine(log.Path, "Results", "VSImax")).GetFiles("*.csv"))
                {
                    if (f.Length > 0)
                    {
                        using (StreamReader sr = new StreamReader(f.FullName))
                        {
                            // The first line is the header. A file without SegmentsRun gives
                            // IndexOf -1, which is passed on as 0.
                            string[] data = sr.ReadLine().Split(',');
                            int segmentsRun = Array.IndexOf(data, "SegmentsRun");
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                // One temporary table per log, built from the header of the first
                                // file that has a data line. Later files are assumed to share its
                                // columns.
                                if (!tableCreated)
                                {
                                    lib.CreateTemporaryTableFromString(log, data, version);
                                    tableCreated = true;
                                }
                                lib.ParseCSVData(log, f.Name, line, version, data, Math.Max(segmentsRun, 0));
                            }
                        }
                    }
                    else
                    {
                        int expected = 0;
                        // A name without a numeric prefix records 0 expected lines.
                        int.TryParse(f.Name.Split('_')[0], out expected);
                        lib.AddEmptyFileEntry(log, f.Name, expected);
                    }
                }

                int baseline = 0;
                // Every other Results subfolder becomes a custom table, and the one named
                // BasePhase becomes the baseline.
                foreach (DirectoryInfo di in new DirectoryInfo(Path.Combine(log.Path, "Results")).GetDirectories())
                {
                    if (di.Name.ToLower() == "vsimax") continue;
                    // The part after "Results\", e.g. "BasePhase".
                    int id = lib.AddLogTableEntry(log, di.FullName.Substring(di.FullName.IndexOf("Results") + "Results".Length + 1));
                    // Set before that folder's files are read, so its lines go to
                    // ParseBaseLineCSVData.
                    if (di.Name == "BasePhase") baseline = id;
                    bool created = false;
                    foreach (FileInfo f in di.GetFiles())
                    {
                        string[] lines = File.ReadAllLines(f.FullName);
                        string[] data = lines[0].Split(',');
                        for (int i = 1; i < lines.Length; i++)
                        {
                            if (!created)
                            {
                                lib.CreateTemporaryCustomTableFromString(log, data, version, id);
                                created = true;
                            }
                            if (baseline == id)
                                lib.ParseBaseLineCSVData(log, f.Name, lines[i], version, data, id);
                            else
                                lib.ParseCustomCSVData(log, f.Name, lines[i], version, data, id);
                        }
                    }
                }

                // Session numbers are derived here only when the log has no session monitor.
                if (!log.SessionMonitor)
                    lib.CalculateSessionNumbers(log, baseline);
                lib.AnalyzeData(log, true, (VSICalculationType)Settings["VSICalculationType"], baseline);
            });
        }

        /// <summary>
        /// The LogsSummary row of a test, read as NorreVan_Console and the report read it.
        /// </summary>
        protected static Dictionary<string, object> Summary(VSILibrary lib, string testName)
        {
            // Every row is read and filtered here by test name. Exactly one must match.
            var reader = lib._DBManager.ExecuteReader("SELECT * FROM LogsSummary");
            Dictionary<string, object> row = new Dictionary<string, object>();
            int rows = 0;
            while (reader.Read())
            {
                if ((string)reader["TestName"] != testName) continue;
                rows++;
                for (int i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader[i];
            }
            // Closed before the assertion, so a wrong count still releases the reader.
            reader.Close();
            Assert.Equal(1, rows);
            return row;
        }

        /// <summary>
        /// One value from the cache, the query's ? parameters bound to values by the database
        /// manager's own parameterized query.
        /// </summary>
        protected static object Value(VSILibrary lib, string sql, params object[] values)
        {
            // The method is non-public, so renaming it leaves query null and Invoke throws. Its
            // own exceptions arrive wrapped in TargetInvocationException.
            MethodInfo query = typeof(VSIDatabaseManager).GetMethod("ExecuteParameterizedScalar", BindingFlags.NonPublic | BindingFlags.Instance);
            // values goes in as one object[] argument, matching the method's params array.
            return query.Invoke(lib._DBManager, new object[] { sql, values });
        }

        protected static int Scalar(VSILibrary lib, string sql, params object[] values)
        {
            // A null result gives 0, while DBNull throws InvalidCastException.
            return Convert.ToInt32(Value(lib, sql, values));
        }
    }
}
