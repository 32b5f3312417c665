/*
 * Loads the selected test logs into a local cache through VSILibrary, showing progress and letting
 * the user abort. Once the form is shown, a short-lived thread posts AnalyzeData back onto the UI
 * thread, so all reading and parsing runs there. Application.DoEvents keeps the dialog painting
 * and lets an Abort click set the shared Aborted flag that the loops poll. For each log the code
 * chooses between the cached entry and a fresh parse, reads the result files in the layout of the
 * log's version, then the custom tables under Results, and finally asks the library for session
 * numbers and analysis. Callers fill SelectedLogs, Settings and DatacorrectionSettings before
 * showing the form; it closes itself with OK, or with Cancel after clearing every log it reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Login.Libraries.Library;

namespace NorreVan.Forms
{
    public partial class frmAnalyzerProgress : Form
    {
        /// <summary>
        /// Lets AnalyzeData post itself to the UI thread with BeginInvoke when it is called from
        /// AnalyzerThread.
        /// </summary>
        private delegate void AnalyzeDataDelegate();
        /// <summary>
        /// Must hold only VSILogEntry objects, because the foreach in AnalyzeData casts each item
        /// and fails on any other type. An empty list means no load starts.
        /// </summary>
        public ArrayList SelectedLogs = new ArrayList();
        /// <summary>
        /// Handed to the library's Settings property before any log is read.
        /// </summary>
        public Hashtable DatacorrectionSettings = new Hashtable();
        /// <summary>
        /// Keys read by this form are LocalCacheLocation and LocalCacheOverwrite as strings,
        /// UseCustomMultipliers, UseCustomMultipliers41 and UseCustomMultipliersSTR as ints, and
        /// VSICalculationType as the library's calculation enum. The casts unbox directly, so each
        /// key a run reaches must be present and stored with exactly that type.
        /// </summary>
        public Hashtable Settings = new Hashtable();

        /// <summary>
        /// Set by the Abort click and polled by AnalyzeData after its DoEvents calls. Both run on
        /// the UI thread, so the flag takes effect at the loop's next check, not immediately.
        /// </summary>
        private bool Aborted = false;
        /// <summary>
        /// When true, the run never prompts about cached entries and always reparses them, and it
        /// skips the result warnings and error boxes. The file-in-use retry prompt is still shown.
        /// </summary>
        public bool automations = false;
        /// <summary>
        /// Every log the loop reaches, added before any of its data is read. This lets an abort
        /// clear partly written entries as well as finished or cached ones.
        /// </summary>
        private ArrayList LogsProcessed = new ArrayList();

        public Hashtable ProcessedLogs = new Hashtable();
        public bool useClassic = false;
        /// <summary>
        /// Stays null when no logs were selected, and btnAbort_Click uses that to tell whether a
        /// run exists.
        /// </summary>
        private System.Threading.Thread AnalyzerThread;
        public frmAnalyzerProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts the run only after the form is visible, so the label and progress bar can paint.
        /// With no selected logs nothing starts, and the dialog waits for Abort.
        /// </summary>
        private void frmAnalyzerProgress_Shown(object sender, EventArgs e)
        {
            if (SelectedLogs.Count > 0)
            {
                // The thread does no parsing itself. AnalyzeData sees InvokeRequired, posts itself
                // back to the UI thread, and the thread then ends.
                AnalyzerThread = new System.Threading.Thread(new System.Threading.ThreadStart(AnalyzeData));
                AnalyzerThread.Start();
            }
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Only this flag stops the loops in AnalyzeData. They see it at their next check,
            // after an Application.DoEvents call has let this click through.
            Aborted = true;
            if (AnalyzerThread == null)
            {
                // No load was started, so no loop sees the flag and closes the form.
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            AnalyzerThread.Abort();
            // The button stays disabled with a wait cursor until AnalyzeData notices the flag,
            // clears the started logs and closes the form.
            this.btnAbort.Enabled = false;
            this.btnAbort.Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// For each selected log this sets the multiplier mode and decides between cache and
        /// reparse. It then reads the version's result files into temporary tables, reads the
        /// custom tables, and calls the library's session and analysis steps. At the end it sets
        /// DialogResult and closes the form.
        /// </summary>
        private void AnalyzeData()
        {
            // True when reached from AnalyzerThread. The posted call re-enters this method on the
            // UI thread and takes the else branch.
            if (this.InvokeRequired)
            {
                AnalyzeDataDelegate a = new AnalyzeDataDelegate(AnalyzeData);
                try { this.BeginInvoke(a); }
                catch (System.Reflection.TargetInvocationException e) { string msg = e.Message; }
            }
            else
            {
                // Reset to Default only at the very end, after any cleanup.
                this.Cursor = Cursors.WaitCursor;
                // One library instance serves every log in the run, so properties set on it, such
                // as UseCustomMultipliers, carry over from one log to the next.
                VSILibrary libVSI = new VSILibrary((string)this.Settings["LocalCacheLocation"]);
                libVSI.Settings = this.DatacorrectionSettings;
                libVSI.AllSettings = this.Settings;
                // Each log's share of the progress range, taken from the designer's Maximum of
                // 100000 before the loop changes it. With 3 logs, floor(100000 / 3) = 33333.
                int step = Convert.ToInt32(Math.Floor((Convert.ToDouble(pbLoad.Maximum) / Convert.ToDouble(SelectedLogs.Count))));
                int iLogStep = 0;
                foreach (VSILogEntry log in SelectedLogs)
                {
                    // Only versions 4, 5 and 6 set the flag, each from its own setting, with 1
                    // meaning on. Other versions keep the value left by the previous log or the
                    // library's default.
                    if (log.LogVersion == 4)
                        libVSI.UseCustomMultipliers = (((int)this.Settings["UseCustomMultipliers"] == 1) ? true : false);
                    else if (log.LogVersion == 5)
                        libVSI.UseCustomMultipliers = (((int)this.Settings["UseCustomMultipliers41"] == 1) ? true : false);
                    else if (log.LogVersion == 6)
                        libVSI.UseCustomMultipliers = (((int)this.Settings["UseCustomMultipliersSTR"] == 1) ? true : false);

                    if (Aborted == false)
                    {
                        LogsProcessed.Add(log);
                        // Folder of the log; its Results folder, and the VSImax folder inside it,
                        // are looked up beneath this path.
                        DirectoryInfo diLog = new DirectoryInfo(log.Path);
                        lblLogValue.Text = log.Name;
                        // Repaints the new log name and lets a pending Abort click run before any
                        // work on this log starts.
                        Application.DoEvents();
                        VSILogEntry logEntry = log;
                        bool load = false;
                        // The LocalCacheOverwrite check applies only to an existing cached entry
                        // in an interactive run. Automated runs always reparse.
                        if (libVSI.LogEntryExists(logEntry) && this.automations == false)
                        {
                            // The question asks whether to use the cache, so No sets load to
                            // rebuild the entry and Yes keeps the cached data. Setting values
                            // other than the three handled here also leave load false.
                            if (((string)this.Settings["LocalCacheOverwrite"]).ToLower() == "ask")
                            {
                                if (MessageBox.Show("A log entry with this name and path already exists in the local cachefile.\nDo you want to load the data from cache?\n\nSelecting no will be overwrite the data in cache.", "Log entry exists", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                                    load = true;
                                else
                                    load = false;
                            }
                            else if (((string)this.Settings["LocalCacheOverwrite"]).ToLower() == "neveroverwrite")
                                load = false;
                            else if (((string)this.Settings["LocalCacheOverwrite"]).ToLower() == "alwaysoverwrite")
                                load = true;
                        }
                        else
                        {
                            // Entries not yet in the cache are always parsed.
                            load = true;
                        }
                        // A log reused from the cache skips to the progress update below, without
                        // the session and analysis calls.
                        if (load && Aborted == false)
                        {
                            libVSI.AddLogEntry(logEntry);
                            int iVersion = logEntry.LogVersion;
                            // The entry and its empty files and mapping tables are created before
                            // any parsing writes into them.
                            libVSI.CreateEmptyFilesTable(logEntry);
                            libVSI.CreateEmptyMappingTable(logEntry);
                            VSILogEntrySettings vsiSettings = new VSILogEntrySettings();
                            int iFileCount = 0;
                            // Versions 2 and up keep their results in Results\VSImax under the log
                            // folder. Version 1 keeps VSI_log.* files in the log folder itself.
                            string vsimaxFolder = diLog.FullName + Path.DirectorySeparatorChar + "Results" + Path.DirectorySeparatorChar + "VSImax";
                            // The count only scales the progress bar and uses the same file
                            // pattern each version's reader uses below. A folder with no matching
                            // files gives 0, and the log still loads.
                            if (iVersion >= 4 && Directory.Exists(vsimaxFolder))
                                iFileCount = new DirectoryInfo(vsimaxFolder).GetFiles("*.csv").Length;
                            else if ((iVersion == 2 || iVersion == 3) && Directory.Exists(vsimaxFolder))
                                iFileCount = new DirectoryInfo(vsimaxFolder).GetFiles("*.log").Length;
                            else if (iVersion == 1)
                                iFileCount = diLog.GetFiles("VSI_log.*").Length;
                            else
                            {
                                // An unknown format version, or a log without its Results\VSImax
                                // folder, stops the whole run as an abort, so every log started so
                                // far is cleared afterwards.
                                Aborted = true;
                                // Automated runs stop silently, while interactive runs show an
                                // error first. Either way the log loop ends, and the cleanup after
                                // it runs.
                                if (automations)
                                    break;
                                else if (iFileCount > 0)
                                    MessageBox.Show("There are no results.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                else
                                    MessageBox.Show("Log files are invalid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }

                            // Progress per file. With step 33333 and 7 files, 33333 / 7 = 4761.
                            // Zero files give 0, so there is no division by zero.
                            int iStep = (iFileCount == 0) ? 0 : Convert.ToInt32(Math.Floor(Convert.ToDouble(step / iFileCount)));
                            pbLoad.Value = 0;
                            // Each log gets its own bar that restarts at 0. The summed file steps
                            // never exceed step, so they stay under this Maximum: 7 × 4761 = 33327
                            // is below 33343.
                            pbLoad.Maximum = step + 10;
                            if (iVersion >= 4)
                            {
                                if (Directory.Exists(diLog.FullName + Path.DirectorySeparatorChar + "Results" + Path.DirectorySeparatorChar + "VSImax"))
                                {
                                    // Shared across all CSV files of this log: the temporary table
                                    // is built once, and the result tallies cover every file.
                                    bool tableCreated = false;
                                    // Lowest result other than -2 seen so far, starting at 0. It
                                    // stays 0 unless some line returns another negative value.
                                    int iActiveSessionSmall = 0;
                                    int iActiveSessionSmallNegativeFound = 0;
                                    DirectoryInfo diCSV = new DirectoryInfo(diLog.FullName + Path.DirectorySeparatorChar + "Results" + Path.DirectorySeparatorChar + "VSImax");
                                    // Two tallies, one for negative results and one for the rest,
                                    // that cancel each other line by line. The negative tally
                                    // counts past ulong.MaxValue by wrapping into its roll
                                    // counter, so its value is roll × MaxValue plus the low word.
                                    ulong u64NonNegativeAccu = 0;
                                    ulong u64NonNegativeRollAccu = 0;
                                    ulong u64NegativeAccu = 0;
                                    ulong u64NegativeRollAccu = 0;
                                    // Keeps the invalid active-session warning to at most once per
                                    // log.
                                    bool bAberrantHeader = false;

                                    foreach (FileInfo f in diCSV.GetFiles("*.csv"))
                                    {
                                        // Empty files are recorded in the else branch instead of
                                        // being read.
                                        if (f.Length > 0)
                                        {
                                            StreamReader sr = null;
                                            bool bConnecting = true;
                                            // Keeps retrying while the file cannot be opened and
                                            // the user picks Retry. On Cancel, sr stays null and
                                            // the file's lines are skipped, but the file still
                                            // counts toward progress.
                                            while (sr == null && bConnecting != false)
                                            {
                                                try
                                                {
                                                    sr = new StreamReader(f.FullName);
                                                }
                                                catch (Exception) { bConnecting = (MessageBox.Show("File: " + f.FullName + " in use, please close the file and try again", "File in use Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry); }
                                            }

                                            string[] data = null;
                                            string line = null;
                                            bool bFirstLine = true;
                                            int iActiveSessionsIndex = 0;
                                            while (sr != null && (line = sr.ReadLine()) != null)
                                            {
                                                if (bFirstLine)
                                                {
                                                    bFirstLine = false;
                                                    data = line.Split(new char[] { ',' });
                                                    // The header line only names the columns. Reading
                                                    // again here moves to the first data row before
                                                    // parsing.
                                                    line = sr.ReadLine();
                                                    // Finds the SegmentsRun column in this file's header
                                                    // and hands its position to the parser. If the
                                                    // column is missing, the index stays 0.
                                                    for (int i = 0; i < data.Length; i++)
                                                    {
                                                        if (data[i].Equals("SegmentsRun"))
                                                        {
                                                            iActiveSessionsIndex = i;
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (!tableCreated)
                                                {
                                                    // The temporary table takes its columns from the
                                                    // first non-empty file's header only. Later files
                                                    // reuse it while still passing their own header to
                                                    // the parser.
                                                    libVSI.CreateTemporaryTableFromString(logEntry, data, iVersion);
                                                    tableCreated = true;
                                                }
                                                // The result drives the checks below: -1 triggers
                                                // the invalid active-session warning, -2 sets the
                                                // flag behind the negative-values warning, and any
                                                // negative result counts as bad.
                                                int iResult = libVSI.ParseCSVData(logEntry, f.Name, line, iVersion, data, iActiveSessionsIndex);
                                                // -2 is left out of the minimum, so on its own it
                                                // never meets the "Data is corrupted" condition
                                                // below.
                                                iActiveSessionSmall = ((iResult == -2) ? iActiveSessionSmall : Math.Min(iResult, iActiveSessionSmall));
                                                if (iResult == -1 && !bAberrantHeader)
                                                {
                                                    if (!automations)
                                                        MessageBox.Show("Found invalid activesession number.\nResults migth not be accurate.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    bAberrantHeader = true;
                                                }
                                                // -2 and -1 alike count as negative here.
                                                if (iResult < 0)
                                                {
                                                    ++u64NegativeAccu;
                                                    // On reaching MaxValue the low word resets and the
                                                    // roll counter gains one, so the count carries on
                                                    // past 64 bits.
                                                    if (u64NegativeAccu == ulong.MaxValue)
                                                    {
                                                        u64NegativeAccu = 0;
                                                        ++u64NegativeRollAccu;
                                                    }
                                                }
                                                else
                                                {
                                                    ++u64NonNegativeAccu;
                                                }
                                                // Cancels one negative against one non-negative
                                                // while both are present, leaving only the surplus
                                                // side above zero. Each line adds one, so at most
                                                // one pair cancels per line. Example: results 5, -1,
                                                // -1 leave the non-negative tally at 0 and the
                                                // negative one at 1.
                                                while (((u64NegativeAccu > 0) || (u64NegativeRollAccu > 0)) && ((u64NonNegativeAccu > 0) || (u64NonNegativeRollAccu > 0)))
                                                {
                                                    // Borrowing from the roll counter keeps the two-word
                                                    // count correct when the low word is 0.
                                                    if (u64NegativeAccu == 0)
                                                    {
                                                        --u64NegativeRollAccu;
                                                        u64NegativeAccu = ulong.MaxValue;
                                                    }
                                                    --u64NegativeAccu;

                                                    if (u64NonNegativeAccu == 0)
                                                    {
                                                        --u64NonNegativeRollAccu;
                                                        u64NonNegativeAccu = ulong.MaxValue;
                                                    }
                                                    --u64NonNegativeAccu;
                                                }

                                                if (iResult == -2)
                                                    iActiveSessionSmallNegativeFound = -1;

                                                // Stops reading this file. The check after the
                                                // progress update below then ends the file loop.
                                                if (this.Aborted == true)
                                                    break;
                                            }
                                            if (sr != null) sr.Close();
                                        }
                                        else //Empty file
                                        {
                                            // An empty file still gets an entry, stored with the
                                            // number before the first underscore in its name. For
                                            // example, 25_x.csv gives 25, and a non-numeric prefix
                                            // gives 0.
                                            string[] expected2Split = f.Name.Split(new char[] { '_' });
                                            int iExpected2 = 0;
                                            if (expected2Split.Length > 0)
                                            {
                                                try { iExpected2 = Convert.ToInt32(expected2Split[0]); }
                                                catch { }
                                            }
                                            libVSI.AddEmptyFileEntry(logEntry, f.Name, iExpected2);
                                        }
                                        // Advances by the per-file share, even for empty or
                                        // skipped files.
                                        pbLoad.Value += iStep;
                                        Application.DoEvents();

                                        if (this.Aborted == true)
                                            break;
                                    }
                                    // Interactive runs get one verdict per log. It is "corrupted"
                                    // when the lowest counted result was exactly -1 and negatives
                                    // outnumbered the rest across all files; otherwise the milder
                                    // warning appears if any line returned -2.
                                    if (this.automations == false)
                                    {
                                        if (iActiveSessionSmall == -1 && ((u64NegativeAccu > 0) || (u64NegativeRollAccu > 0)))
                                        {
                                            MessageBox.Show("Data is corrupted. Check if the sessionmonitor was running successfully during the test", "Data is corrupted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                        else if (iActiveSessionSmallNegativeFound == -1)
                                        {
                                            MessageBox.Show("Some lines of data are corrupted and contain negative values. They will be ignored.", "Data is corrupted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                }
                            }
                            // Versions 3 and 2 share this layout: plain .log files with no header
                            // row. Files are opened without the retry prompt, and there is no
                            // invalid active-session warning.
                            if (iVersion == 3)
                            {
                                if (Directory.Exists(diLog.FullName + Path.DirectorySeparatorChar + "Results" + Path.DirectorySeparatorChar + "VSImax"))
                                {
                                    bool tableCreated = false;
                                    int iActiveSessionSmall = 0;
                                    int iActiveSessionSmallNegativeFound = 0;
                                    DirectoryInfo diCSV = new DirectoryInfo(diLog.FullName + Path.DirectorySeparatorChar + "Results" + Path.DirectorySeparatorChar + "VSImax");
                                    ulong u64NonNegativeAccu = 0;
                                    ulong u64NonNegativeRollAccu = 0;
                                    ulong u64NegativeAccu = 0;
                                    ulong u64NegativeRollAccu = 0;
                                    foreach (FileInfo f in diCSV.GetFiles("*.log"))
                                    {
                                        if (f.Length > 0)
                                        {
                                            StreamReader sr = new StreamReader(f.FullName);
                                            string line = null;
                                            while ((line = sr.ReadLine()) != null)
                                            {
                                                if (!tableCreated)
                                                {
                                                    // With no header, the temporary table is shaped from
                                                    // the first line of the first non-empty file.
                                                    libVSI.CreateTemporaryTableFromLogline(logEntry, line, iVersion);
                                                    tableCreated = true;
                                                }
                                                // Uses the same tally and -2 handling as the CSV
                                                // branch.
                                                int iResult = libVSI.ParseData(logEntry, f.Name, line, iVersion);
                                                iActiveSessionSmall = ((iResult == -2) ? iActiveSessionSmall : Math.Min(iResult, iActiveSessionSmall));
                                                if (iResult < 0)
                                                {
                                                    ++u64NegativeAccu;
                                                    if (u64NegativeAccu == ulong.MaxValue)
                                                    {
                                                        u64NegativeAccu = 0;
                                                        ++u64NegativeRollAccu;
                                                    }
                                                }
                                                else
                                                {
                                                    ++u64NonNegativeAccu;
                                                }
                                                while (((u64NegativeAccu > 0) || (u64NegativeRollAccu > 0)) && ((u64NonNegativeAccu > 0) || (u64NonNegativeRollAccu > 0)))
                                                {
                                                    if (u64NegativeAccu == 0)
                                                    {
                                                        --u64NegativeRollAccu;
                                                        u64NegativeAccu = ulong.MaxValue;
                                                    }
                                                    --u64NegativeAccu;

                                                    if (u64NonNegativeAccu == 0)
                                                    {
                                                        --u64NonNegativeRollAccu;
                                                        u64NonNegativeAccu = ulong.MaxValue;
                                                    }
                                                    --u64NonNegativeAccu;
                                                }

                                                if (iResult == -2)
                                                    iActiveSessionSmallNegativeFound = -1;

                                                if (this.Aborted == true)
                                                    break;
                                            }
                                            sr.Close();
                                        }
                                        else
                                        {
                                            string[] expected2Split = f.Name.Split(new char[] { '_' });
                                            int iExpected2 = 0;
                                            if (expected2Split.Length > 0)
                                            {
                                                try { iExpected2 = Convert.ToInt32(expected2Split[0]); }
                                                catch { }
                                            }
                                            libVSI.AddEmptyFileEntry(logEntry, f.Name, iExpected2);
                                        }
                                        pbLoad.Value += iStep;
                                        Application.DoEvents();

                                        if (this.Aborted == true)
                                            break;
                                    }
                                    if (this.automations == false)
                                    {
                                        if (iActiveSessionSmall == -1 && ((u64NegativeAccu > 0) || (u64NegativeRollAccu > 0)))
                                        {
                                            MessageBox.Show("Data is corrupted. Check if the sessionmonitor was running successfully during the test", "Data is corrupted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                        else if (iActiveSessionSmallNegativeFound == -1)
                                        {
                                            MessageBox.Show("Some lines of data are corrupted and contain negative values. They will be ignored.", "Data is corrupted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                }
                            }
                            else if (iVersion == 2)
                            {
                                // Identical to the version 3 branch apart from the version passed
                                // to the library.
                                if (Directory.Exists(diLog.FullName + Path.DirectorySeparatorChar + "Results" + Path.DirectorySeparatorChar + "VSImax"))
                                {
                                    bool tableCreated = false;
                                    int iActiveSessionSmall = 0;
                                    int iActiveSessionSmallNegativeFound = 0;
                                    DirectoryInfo diCSV = new DirectoryInfo(diLog.FullName + Path.DirectorySeparatorChar + "Results" + Path.DirectorySeparatorChar + "VSImax");
                                    ulong u64NonNegativeAccu = 0;
                                    ulong u64NonNegativeRollAccu = 0;
                                    ulong u64NegativeAccu = 0;
                                    ulong u64NegativeRollAccu = 0;
                                    foreach (FileInfo f in diCSV.GetFiles("*.log"))
                                    {
                                        if (f.Length > 0)
                                        {
                                            StreamReader sr = new StreamReader(f.FullName);
                                            string line = null;
                                            while ((line = sr.ReadLine()) != null)
                                            {
                                                if (!tableCreated)
                                                {
                                                    libVSI.CreateTemporaryTableFromLogline(logEntry, line, iVersion);
                                                    tableCreated = true;
                                                }
                                                int iResult = libVSI.ParseData(logEntry, f.Name, line, iVersion);
                                                iActiveSessionSmall = ((iResult == -2) ? iActiveSessionSmall : Math.Min(iResult, iActiveSessionSmall));
                                                if (iResult < 0)
                                                {
                                                    ++u64NegativeAccu;
                                                    if (u64NegativeAccu == ulong.MaxValue)
                                                    {
                                                        u64NegativeAccu = 0;
                                                        ++u64NegativeRollAccu;
                                                    }
                                                }
                                                else
                                                {
                                                    ++u64NonNegativeAccu;
                                                }
                                                while (((u64NegativeAccu > 0) || (u64NegativeRollAccu > 0)) && ((u64NonNegativeAccu > 0) || (u64NonNegativeRollAccu > 0)))
                                                {
                                                    if (u64NegativeAccu == 0)
                                                    {
                                                        --u64NegativeRollAccu;
                                                        u64NegativeAccu = ulong.MaxValue;
                                                    }
                                                    --u64NegativeAccu;

                                                    if (u64NonNegativeAccu == 0)
                                                    {
                                                        --u64NonNegativeRollAccu;
                                                        u64NonNegativeAccu = ulong.MaxValue;
                                                    }
                                                    --u64NonNegativeAccu;
                                                }

                                                if (iResult == -2)
                                                    iActiveSessionSmallNegativeFound = -1;

                                                if (this.Aborted == true)
                                                    break;
                                            }
                                            sr.Close();
                                        }
                                        else
                                        {
                                            string[] expected2Split = f.Name.Split(new char[] { '_' });
                                            int iExpected2 = 0;
                                            if (expected2Split.Length > 0)
                                            {
                                                try { iExpected2 = Convert.ToInt32(expected2Split[0]); }
                                                catch { }
                                            }
                                            libVSI.AddEmptyFileEntry(logEntry, f.Name, iExpected2);
                                        }
                                        pbLoad.Value += iStep;
                                        Application.DoEvents();

                                        if (this.Aborted == true)
                                            break;
                                    }
                                    if (this.automations == false)
                                    {
                                        if (iActiveSessionSmall == -1 && ((u64NegativeAccu > 0) || (u64NegativeRollAccu > 0)))
                                        {
                                            MessageBox.Show("Data is corrupted. Check if the sessionmonitor was running successfully during the test", "Data is corrupted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                        else if (iActiveSessionSmallNegativeFound == -1)
                                        {
                                            MessageBox.Show("Some lines of data are corrupted and contain negative values. They will be ignored.", "Data is corrupted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                }
                            }
                            else if (iVersion == 1)
                            {
                                // Version 1 reads VSI_log.* files straight from the log folder and
                                // ignores the parser's result, so no corruption warnings apply.
                                bool tableCreated = false;
                                foreach (FileInfo f in diLog.GetFiles("VSI_log.*"))
                                {
                                    if (f.Length > 0)
                                    {
                                        StreamReader sr = new StreamReader(f.FullName);
                                        string line = null;
                                        while ((line = sr.ReadLine()) != null)
                                        {
                                            if (!tableCreated)
                                            {
                                                libVSI.CreateTemporaryTableFromLogline(logEntry, line, iVersion);
                                                tableCreated = true;
                                            }
                                            libVSI.ParseData(logEntry, f.Name, line, iVersion);
                                            if (this.Aborted == true)
                                                break;
                                        }
                                        sr.Close();
                                    }
                                    else
                                    {
                                        int iExpected2 = 0;
                                        // The file extension is taken as the number: VSI_log.12
                                        // gives 12, and anything non-numeric gives 0.
                                        try { iExpected2 = Convert.ToInt32(f.Name.Replace("VSI_log.", "")); }
                                        catch { }
                                        libVSI.AddEmptyFileEntry(logEntry, f.Name, iExpected2);
                                    }
                                    pbLoad.Value += iStep;
                                    Application.DoEvents();

                                    if (this.Aborted == true)
                                        break;
                                }
                            }
                            // Table ID of the BasePhase folder. It stays 0 when no such folder
                            // exists and is passed on to the session and analysis calls.
                            int iBaseline = 0;
                            if (load == true && Aborted == false)
                            {
                                // Every other folder under Results holds custom tables. This stage
                                // runs for every version once the main results are read without an
                                // abort.
                                DirectoryInfo diCustom = new DirectoryInfo(diLog.FullName + Path.DirectorySeparatorChar + "Results" + Path.DirectorySeparatorChar);
                                List<DirectoryInfo> lSubDirectories = new List<DirectoryInfo>();
                                foreach (DirectoryInfo di in diCustom.GetDirectories())
                                {
                                    // Skips VSImax in any casing and any folder whose name
                                    // contains a dot. getIn expands the remaining folders to their
                                    // deepest subfolders.
                                    if ((di.Name.ToLower().Equals("vsimax") == false) && (di.Name.Contains('.') == false))
                                        lSubDirectories.AddRange(getIn(di));
                                }
                                foreach (DirectoryInfo di in lSubDirectories)
                                {
                                    // Each leaf folder becomes one table named by its path below
                                    // Results, so Results\Custom\A gives Custom\A.
                                    int iTableID = libVSI.AddLogTableEntry(logEntry, fromResults(di.FullName));
                                    // Only a leaf named exactly BasePhase, case-sensitive, becomes
                                    // the baseline, and a later such folder replaces an earlier
                                    // one.
                                    if (di.Name.Equals("BasePhase"))
                                        iBaseline = iTableID;
                                    // Reset per folder, so each table takes its columns from its
                                    // own first file.
                                    bool tableCreated = false;
                                    foreach (var f in di.GetFiles())
                                    {
                                        if (f.Length > 0)
                                        {
                                            // Checks logEntry.LogVersion rather than iVersion,
                                            // because the older-format branch below writes a
                                            // per-line guess into iVersion.
                                            if (logEntry.LogVersion >= 4)
                                            {
                                                StreamReader sr = null;
                                                bool bConnecting = true;
                                                while (sr == null && bConnecting != false)
                                                {
                                                    try
                                                    {
                                                        sr = new StreamReader(f.FullName);
                                                    }
                                                    catch (Exception) { bConnecting = (MessageBox.Show("File: " + f.FullName + " in use, please close the file and try again", "File in use Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry); }
                                                }
                                                string[] data = null;
                                                string line = null;
                                                bool bFirstLine = true;
                                                while (sr != null && (line = sr.ReadLine()) != null)
                                                {
                                                    if (bFirstLine)
                                                    {
                                                        bFirstLine = false;
                                                        // Same header handling as the VSImax CSV files, but
                                                        // without the SegmentsRun lookup.
                                                        data = line.Split(new char[] { ',' });
                                                        line = sr.ReadLine();
                                                    }
                                                    if (!tableCreated)
                                                    {
                                                        libVSI.CreateTemporaryCustomTableFromString(logEntry, data, iVersion, iTableID);
                                                        tableCreated = true;
                                                    }
                                                    // Rows of the baseline table go to the baseline
                                                    // parser, and rows of every other table go to the
                                                    // custom parser.
                                                    if (iBaseline == iTableID)
                                                        libVSI.ParseBaseLineCSVData(logEntry, f.Name, line, iVersion, data, iTableID);
                                                    else
                                                        libVSI.ParseCustomCSVData(logEntry, f.Name, line, iVersion, data, iTableID);
                                                    // This CSV loop does not check Aborted, so a click
                                                    // is acted on only after the whole file is read.
                                                    Application.DoEvents();
                                                }
                                                if (sr != null) sr.Close();
                                            }
                                            else
                                            {
                                                StreamReader sr = null;
                                                bool bConnecting = true;
                                                while (sr == null && bConnecting != false)
                                                {
                                                    try
                                                    {
                                                        sr = new StreamReader(f.FullName);
                                                    }
                                                    catch (Exception) { bConnecting = (MessageBox.Show("File: " + f.FullName + " in use, please close the file and try again", "File in use Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry); }
                                                }
                                                string line = null;
                                                while (sr != null && (line = sr.ReadLine()) != null)
                                                {
                                                    // Older custom files are told apart line by line: a
                                                    // comma means version 2, otherwise version 1.
                                                    iVersion = (line.Contains(',')) ? 2 : 1;
                                                    if (!tableCreated)
                                                    {
                                                        libVSI.CreateTemporaryCustomTableFromLogline(logEntry, line, iVersion, iTableID);
                                                        tableCreated = true;
                                                    }
                                                    libVSI.ParseCustomDataLog(line, logEntry, iVersion, di.Name, iTableID);
                                                    Application.DoEvents();
                                                    if (this.Aborted == true)
                                                        break;
                                                }
                                                if (sr != null) sr.Close();
                                            }
                                        }
                                        Application.DoEvents();
                                        if (this.Aborted == true)
                                            break;
                                    }
                                }
                            }
                            // An abort during either reading stage ends the run here, before
                            // session numbers or analysis are computed for this log.
                            if (this.Aborted == true)
                                break;

                            // The library derives session numbers only for logs without
                            // session-monitor data.
                            if (!logEntry.SessionMonitor)
                                libVSI.CalculateSessionNumbers(logEntry, iBaseline);
                            // The cast unboxes the stored setting, so VSICalculationType must have
                            // been stored as that enum.
                            libVSI.AnalyzeData(logEntry, this.automations, (Login.Libraries.Library.Enums.VSICalculationType)Settings["VSICalculationType"], iBaseline);
                        }
                        iLogStep++;
                        // Marks this log's share as done, including logs taken from the cache.
                        pbLoad.Value = step;
                        if (this.Aborted == true)
                            break;
                    }
                }
                // Fills the bar before cleanup or closing.
                pbLoad.Value = pbLoad.Maximum;
                if (Aborted == true)
                {
                    // DialogResult is set before the cleanup so the caller sees Cancel. Every log
                    // in LogsProcessed is then cleared, including ones that loaded fully or came
                    // from the cache.
                    this.DialogResult = DialogResult.Cancel;
                    lblLogValue.Text = "Aborted, cleaning up data...";
                    foreach (VSILogEntry aborted in LogsProcessed)
                    {
                        libVSI.ClearLogEntryData(aborted);
                    }
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                }
                this.Cursor = Cursors.Default;
                // Runs on the UI thread like the rest of this branch, since it was reached through
                // BeginInvoke.
                Close();
            }
        }

        /// <summary>
        /// Returns the deepest folders under di, depth first; a folder with no subfolders returns
        /// itself. Example: Custom\A and Custom\B\C give A and C.
        /// </summary>
        private List<DirectoryInfo> getIn(DirectoryInfo di)
        {
            List<DirectoryInfo> tables = new List<DirectoryInfo>();
            DirectoryInfo[] dis1 = di.GetDirectories();
            if (dis1.Length > 0)
            {
                for (int i = 0; i < di.GetDirectories().Length; i++)
                {
                    tables.AddRange(getIn(dis1[i]));
                }
            }
            else tables.Add(di);
            return tables;
        }

        /// <summary>
        /// Cuts everything up to the first "Results" plus the one separator character after it, so
        /// C:\run\Results\Custom\A gives Custom\A. If "Results" is missing, IndexOf gives -1 and
        /// the first seven characters are removed.
        /// </summary>
        public string fromResults(string sIn)
        {
            return sIn.Remove(0, sIn.IndexOf("Results") + "Results".Length + 1);
        }
    }
}
