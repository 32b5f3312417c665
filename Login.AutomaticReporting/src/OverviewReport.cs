/*
 * Builds a Word summary report for one test run. It copies a template from the share to the output
 * path and opens it with the Open XML SDK. It then gathers data from four places: the run's row in
 * LogsSummary, per-session figures in a temporary detail table, launcher and logon settings in the
 * run's ini files, and launcher file names in the monitor folder. From these it appends headings,
 * a 17-row key/value table of derived figures, two optional sampling tables and up to seven chart
 * images. Only the output path and the log are kept in fields; everything else passes through
 * locals of one method.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using System.Data.OleDb;
using System.IO;
using System.Data;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Login.Libraries.Library;
using Login.Libraries.Reader;

namespace Login.AutomaticReporting
{
    public class OverViewReport
    {
        /// <summary>
        /// Matches the column name that the detail-table queries below write out literally.
        /// </summary>
        public const String VSIAverageColumnName = "VSIIndex_Calculation";
        private String _fileName;
        /// <summary>
        /// Shared helper that performs every document edit: headings, tables, pictures, page breaks
        /// and paragraph removal.
        /// </summary>
        ReportingEngine rp = new ReportingEngine();
        private VSILogEntry _Log;
		
        /// <summary>
        /// Settings must hold VSIShare, LocalCacheLocation, LocalCacheFile, V4Multiplayer and
        /// V4Tolerance, the last two as boxed ints because they are cast with (int). Charts is read
        /// by position, so its order decides which heading each image gets.
        /// </summary>
        public void GenerateReport(String filename, VSILogEntry log, List<String> Charts, Hashtable Settings)
        {
            _fileName = log.Name + ".docx";
            // The caller's filename replaces the name built from the log, so the report is written
            // to the given path.
            _fileName = filename;
            _Log = log;
            // The two-argument File.Copy does not overwrite, so an earlier report must be removed
            // first.
            if (File.Exists(_fileName)) File.Delete(_fileName);
            // Ends with a separator, so Template.docx can be appended directly.
            String ExePath = Settings["VSIShare"].ToString() + System.IO.Path.DirectorySeparatorChar + "_VSI_Binaries" + System.IO.Path.DirectorySeparatorChar + "Analyzer" + System.IO.Path.DirectorySeparatorChar;
            File.Copy(ExePath + "Template.docx", _fileName);
            FileInfo fi = new FileInfo(_fileName);

            VSIDatabaseManager db = new VSIDatabaseManager();
            db.LocalCacheLocation = Settings["LocalCacheLocation"].ToString();
            db.LocalCacheFile = Settings["LocalCacheFile"].ToString();
            db.InitializeDatabase();

            // Opened for editing; disposing the document at the end of the using block writes the
            // changes back to the file.
            using (WordprocessingDocument wordDoc =
                WordprocessingDocument.Open(_fileName, true))
            {
                // Quotes in the test name are doubled so it stays inside the SQL literal; a null
                // name becomes an empty string.
                String selSummaryLog = "SELECT * FROM LogsSummary WHERE (TestName = '" + (_Log.Name ?? "").Replace("'", "''") + "')";
                OleDbDataReader logsReader = db.ExecuteReader(selSummaryLog);

                String TESTNAME = "";
                String BaseLine = "";
                String DateTime = "";
                String VSIMax = "";
                String Uncorrected = "";
                String VSIMaxDynamic = "";
                String LaunchedSessions = "";
                String ActiveSessions = "";
                String VSIMaxReached = "";
                // With several matching rows the last one wins; with none, every value stays empty
                // and the later Int32.Parse calls throw FormatException.
                while (logsReader.Read())
                {
                    TESTNAME = logsReader["TestName"].ToString();
                    DateTime = logsReader["DateTime"].ToString();

                    //v3 Settings
                    BaseLine = logsReader["BaseLine"].ToString();
                    VSIMax = logsReader["VSIMax"].ToString();
                    Uncorrected = logsReader["Uncorrected"].ToString();
                    VSIMaxDynamic = logsReader["VSIMaxDynamic"].ToString();
                    LaunchedSessions = logsReader["LaunchedSeesions"].ToString();
                    ActiveSessions = logsReader["ActiveSessions"].ToString();
                    VSIMaxReached = logsReader["VSIMaxReached"].ToString();
                }
                logsReader.Close();
                // The run's log folder; VSILauncher.ini, Global.ini, description.txt and the
                // Monitor folder are all read from here.
                String resultsPath = Settings["VSIShare"].ToString() + System.IO.Path.DirectorySeparatorChar + "_VSI_Logfiles" + System.IO.Path.DirectorySeparatorChar + TESTNAME + System.IO.Path.DirectorySeparatorChar;
                String DetailViewTable = db.GetTemporaryTableName(_Log);

                // Holds the smallest session_count in the detail table, used below to check
                // whether Uncorrected lies within the sampled range.
                int MinimumVSIResponsetime = (int)db.ExecuteScalar("SELECT MIN(`session_count`) FROM `" + DetailViewTable + "`");

                // The first row of this descending order is the highest index among rows at or
                // beyond VSIMax sessions.
                int VSIResponseReached = (int)db.ExecuteScalar("SELECT `VSIIndex_Calculation` FROM `" + DetailViewTable + "` WHERE (`session_count` >= " + VSIMax + ") ORDER BY `VSIIndex_Calculation` DESC");
                int VSIResponseReachedMax = (int)db.ExecuteScalar("SELECT MAX(`VSIIndex_Calculation`) FROM `" + DetailViewTable + "`");


                int VSIResponseOnUncorrected = 0;
                // Stays 0 when Uncorrected is below the first sampled session count. Otherwise it
                // takes the index at the nearest count at or below Uncorrected: with Uncorrected
                // 120 and rows at 118, 119 and 121, the 119 row is used.
                if (MinimumVSIResponsetime <= Int32.Parse(Uncorrected)) VSIResponseOnUncorrected = (int)db.ExecuteScalar("SELECT TOP 1 `VSIIndex_Calculation` FROM `" + DetailViewTable + "` WHERE (`session_count` <= " + Uncorrected + ") ORDER BY `session_count` DESC");

                // A missing key yields "0", so absent ini settings count as zero.
                int sessionsConfigured = Int32.Parse(VSIIniReader.GetValue("Launcher", "NumberOfSessions", resultsPath + "VSILauncher.ini", "0"));
                int phasecount = Int32.Parse(VSIIniReader.GetValue("Launcher", "PhasesCount", resultsPath + "VSILauncher.ini", "0"));
                int totalsessionScheduledTime = 0;
                int totalPhaseTimingConfigured = 0;
                // Phase sections are named Phase1, Phase2 and so on, up to PhasesCount.
                for (int i = 1; i <= phasecount; ++i)
                {
                    totalsessionScheduledTime += Int32.Parse(VSIIniReader.GetValue("Phase" + i, "Sessions", resultsPath + "VSILauncher.ini", "0"));
                    totalPhaseTimingConfigured += Int32.Parse(VSIIniReader.GetValue("Phase" + i, "PhaseTime", resultsPath + "VSILauncher.ini", "0"));
                }
                // Phase times 600 and 1200 with 100 and 200 sessions give 1800 / 300 = 6.0
                // seconds. This is a double division, so zero scheduled sessions gives Infinity or
                // NaN instead of throwing.
                double phaseAverageInterval = (double)totalPhaseTimingConfigured / (double)totalsessionScheduledTime;


                bool benchmarkMode = Int32.Parse(VSIIniReader.GetValue("Logon", "Benchmark_Mode", resultsPath + "Global.ini", "0")) > 0;

                // Launcher files are grouped by the text before the first "_##", so
                // LAUNCHER01_##12 and LAUNCHER01_##13 count as one launcher.
                String[] launchers = Directory.GetFiles(resultsPath + "Monitor" + Path.DirectorySeparatorChar + "LaunchedSessions");
                List<String> launchersCount = new List<string>();
                foreach (String file in launchers)
                {
                    String l = file.Split(new String[] { "_##" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    if (!launchersCount.Contains(l)) launchersCount.Add(l);
                }
                int activeLaunchers = launchersCount.Count;

                String[] descriptionlines;
                // Lines are joined with no separator. Without the file the description is empty,
                // and the paragraph at the heading is skipped.
                if (File.Exists(resultsPath + "description.txt"))
                {
                    descriptionlines = File.ReadAllLines(resultsPath + "description.txt");
                }
                else
                {
                    descriptionlines = new String[] { "" };
                }


                // Compares the peak index at or after VSIMax sessions with the dynamic threshold.
                bool v4maxReached = VSIResponseReached > Int32.Parse(VSIMaxDynamic);
                String Description = "";
                for (int i = 0; i < descriptionlines.Length; i++)
                {
                    Description += descriptionlines[i];
                }
                rp.AddTextToWordDocument(wordDoc, "Automatic Report VSImax", "Heading1", "Heading 1");
                rp.AddTextToWordDocument(wordDoc, "Test Overview for " + TESTNAME, "Heading2", "Heading 2");
                if (!String.IsNullOrEmpty(Description)) rp.AddTextToWordDocument(wordDoc, Description, "normal", "normal");

                // Parallel lists: each label pairs with the value at the same index, so both must
                // grow in the same order.
                List<String> fields = new List<string>();
                List<String> entrys = new List<string>();

                fields.Add("Testname");
                fields.Add("Test Description");
                fields.Add("VSImax v4");
                fields.Add("Benchmark mode");
                fields.Add("VSI Treshold reached?");
                fields.Add("VSIbaseline average response time (ms)");
                fields.Add("VSImax average response time threshold (ms)");
                fields.Add("VSImax threshold was reached at sessions");
                fields.Add("VSI response time threshold headroom ");
                fields.Add("Sessions not responding");
                fields.Add("Corrected VSImax is");
                fields.Add("Total Sessions configured");
                fields.Add("Total Sessions successfully launched");
                fields.Add("Total Timeframe of test in seconds");
                fields.Add("Average session launch interval in seconds");
                fields.Add("Amount of active launchers during test");
                fields.Add("Average session capacity per launcher");

                entrys.Add(TESTNAME);
                entrys.Add(Description);
                entrys.Add(VSIMax + " Sessions & Baseline " + BaseLine + " ms");
                entrys.Add(benchmarkMode ? "Enabled" : "Disabled");
                entrys.Add((v4maxReached ? "YES" : "NO"));
                entrys.Add(BaseLine);
                entrys.Add(VSIMaxDynamic);
                entrys.Add((v4maxReached ? Uncorrected : "WAS NOT REACHED"));
                // Headroom is BaseLine × V4Multiplayer / 100 + V4Tolerance minus the index at
                // Uncorrected; for example, 1000 × 1.25 + 1000 − 2100 = 150. The result is a
                // double.
                entrys.Add((Int32.Parse(BaseLine) * ((int)Settings["V4Multiplayer"] / 100.0) + (int)Settings["V4Tolerance"] - VSIResponseOnUncorrected).ToString());
                entrys.Add((Int32.Parse(Uncorrected) - Int32.Parse(VSIMax)).ToString());
                entrys.Add(VSIMax);
                entrys.Add(sessionsConfigured.ToString());
                entrys.Add(LaunchedSessions);
                entrys.Add(totalPhaseTimingConfigured.ToString());
                entrys.Add(phaseAverageInterval.ToString("F"));
                entrys.Add(activeLaunchers.ToString());
                // Integer division truncates, so 250 sessions over 3 launchers gives 83. Zero
                // launchers throws DivideByZeroException.
                entrys.Add((sessionsConfigured / activeLaunchers).ToString());

                rp.CreateTable(wordDoc, fields, entrys);
                rp.AppendPageBreak(wordDoc);
                // Cleared so the same lists can feed the next table.
                fields.Clear();
                entrys.Clear();




                
                int maxSessions = (int)db.ExecuteScalar("SELECT MAX(`session_count`) FROM `" + DetailViewTable + "`");
                if (maxSessions > 50)
                {
                    rp.AddTextToWordDocument(wordDoc, "VSI response time overview", "Heading2", "Heading 2");
                    // Samples every 50 sessions while more than 50 remain. For a peak of 180 the
                    // loop runs at 180, 130 and 80, giving samples at 50, 100 and 150. Each window
                    // is 45i to 55i, so it widens as i grows (90–110 at i = 2), and the row
                    // closest to 50i is chosen.
                    for (int i = 1; maxSessions > 50; maxSessions -= 50, i++)
                    {
                        String Query = "SELECT `VSIIndex_Calculation` FROM `" + DetailViewTable + "` WHERE (`session_count` >= " + (45 * i) + " AND `session_count` <= " + (55 * i) + ") ORDER BY ABS(`session_count` - " + (50 * i) + ") ASC";
                        Object res = db.ExecuteScalar(Query);
                        // A missing row gives -1, which leaves that sample out of the table.
                        int VsiResult = (res == null) ? -1 : (int)res;
                        if (VsiResult > -1)
                        {
                            fields.Add("VSI response time  @ " + (50 * i).ToString() + " Sessions");
                            entrys.Add(VsiResult.ToString());
                        }
                    }
                    rp.CreateTable(wordDoc, fields, entrys);
                }
                // The variable now holds the highest response index and steps down in units of
                // 1000. A peak of 5500 yields thresholds 3000, 4000 and 5000, each paired with the
                // smallest session count whose index exceeds it.
                maxSessions = VSIResponseReachedMax;
                int oldKReturn = 0;
                int Counter = 0;
                fields.Clear();
                entrys.Clear();
                if (maxSessions > 3000)
                {
                    rp.AddTextToWordDocument(wordDoc, "VSI session load overview", "Heading2", "Heading 2");
                    for (int i = 1; maxSessions > 3000; maxSessions -= 1000, i++)
                    {
                        String Query = "SELECT `session_count` FROM `" + DetailViewTable + "` WHERE (`VSIIndex_Calculation` > " + (2000 + i * 1000) + ") ORDER BY  `session_count` ASC";
                        Object res = db.ExecuteScalar(Query);
                        int VsiResult = (res == null) ? -1 : (int)res;

                        // Counter tracks consecutive repeats of the same session count. At most
                        // five consecutive equal results are listed: the sixth has Counter 5 and
                        // is dropped.
                        if (oldKReturn == VsiResult) Counter++;
                        else Counter = 0;


                        oldKReturn = VsiResult;
                        if (VsiResult > -1 && Counter < 5)
                        {
                            // Only the first threshold, 3000 ms, carries the " avg" suffix.
                            fields.Add("VSI session load @ " + (2000 + i * 1000).ToString() + " ms"+(i == 1?" avg":""));
                            entrys.Add(VsiResult.ToString());
                        }
                    }
                    rp.CreateTable(wordDoc, fields, entrys);
                }
                
                // Charts are taken in a fixed order: VSImax, WSLD, NSLD, WFO, NFP, ZHC, ZNC. A
                // missing file is skipped but still uses its slot, so later images keep their
                // headings. Entries past the seventh are ignored.
                int ccount = 0;
                if (ccount < Charts.Count)
                {
                    if (File.Exists(Charts[ccount]))
                    {
                        rp.AppendPageBreak(wordDoc);
                        rp.AddTextToWordDocument(wordDoc, "VSImax Overview", "Heading2", "Heading 2");
                        rp.InsertAPicture(wordDoc, Charts[ccount]);
                    }
                    ccount++;
                }
                if (ccount < Charts.Count)
                {
                    if (File.Exists(Charts[ccount]))
                    {
                        rp.AppendPageBreak(wordDoc);
                        rp.AddTextToWordDocument(wordDoc, "Word Load overview (WSLD)", "Heading2", "Heading 2");
                        rp.InsertAPicture(wordDoc, Charts[ccount]);
                    }
                    ccount++;
                }
                if (ccount < Charts.Count)
                {
                    if (File.Exists(Charts[ccount]))
                    {
                        rp.AppendPageBreak(wordDoc);
                        rp.AddTextToWordDocument(wordDoc, "Notepad Load overview (NSLD)", "Heading2", "Heading 2");
                        rp.InsertAPicture(wordDoc, Charts[ccount]);
                    }
                    ccount++;
                }
                if (ccount < Charts.Count)
                {
                    if (File.Exists(Charts[ccount]))
                    {
                        rp.AppendPageBreak(wordDoc);
                        rp.AddTextToWordDocument(wordDoc, "File Open overview (WFO)", "Heading2", "Heading 2");
                        rp.InsertAPicture(wordDoc, Charts[ccount]);
                    }
                    ccount++;
                }
                if (ccount < Charts.Count)
                {
                    if (File.Exists(Charts[ccount]))
                    {
                        rp.AppendPageBreak(wordDoc);
                        rp.AddTextToWordDocument(wordDoc, "Print Dialogue overview (NFP)", "Heading2", "Heading 2");
                        rp.InsertAPicture(wordDoc, Charts[ccount]);
                    }
                    ccount++;
                }
                if (ccount < Charts.Count)
                {
                    if (File.Exists(Charts[ccount]))
                    {
                        rp.AppendPageBreak(wordDoc);
                        rp.AddTextToWordDocument(wordDoc, "Zip High Compression (ZHC)", "Heading2", "Heading 2");
                        rp.InsertAPicture(wordDoc, Charts[ccount]);
                    }
                    ccount++;
                }
                if (ccount < Charts.Count)
                {
                    if (File.Exists(Charts[ccount]))
                    {
                        rp.AppendPageBreak(wordDoc);
                        rp.AddTextToWordDocument(wordDoc, "Zip No Compression (ZNC)", "Heading2", "Heading 2");
                        rp.InsertAPicture(wordDoc, Charts[ccount]);
                    }
                    ccount++;
                }

                // Five consecutive calls, made only after all content has been appended.
                rp.DeleteFirstParagraphs(wordDoc);
                rp.DeleteFirstParagraphs(wordDoc);
                rp.DeleteFirstParagraphs(wordDoc);
                rp.DeleteFirstParagraphs(wordDoc);
                rp.DeleteFirstParagraphs(wordDoc);
            }
        }
    }
}
