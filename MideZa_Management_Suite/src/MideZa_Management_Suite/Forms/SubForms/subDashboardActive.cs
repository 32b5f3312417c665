/*
 * Shows live progress for a load test already marked as running. It reads every value from files
 * under the share path stored in ApplSettings["VSIShare"], beneath "_VSI_Logfiles" and the active
 * test name. When the form loads it fills the header, the progress bars, the logon chart and the
 * launcher grid once, then starts two threads: TimerThread redraws the three countdown values
 * every second, and CounterThread reloads the status, statistics and error logs about every two
 * seconds. Both threads send UI changes through BeginInvoke, and they share StatusMessage,
 * TestSettings, bPaused and bKeepAlive with the UI thread. Closing the form clears bKeepAlive and
 * joins both threads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.Management;
using Login.Libraries.VSIRoamingData;
using Login.Libraries.DataTypes;

namespace MideZa_Management_Suite.Forms.SubForms
{
    public partial class subDashboardActive : AbstractSubForm
    {
        /// <summary>
        /// Latest status of the running test; CounterThread replaces it on each pass, and
        /// TimerThread and the UI thread read it.
        /// </summary>
        private JALDANIXStatusMessage StatusMessage = new JALDANIXStatusMessage(); 
        /// <summary>
        /// Settings of the active test; the session totals and times used for the bar maxima and
        /// the countdowns come from here.
        /// </summary>
        private JALDANIXTestSettings TestSettings = new JALDANIXTestSettings();
        /// <summary>
        /// Runs TimerThread, which redraws the header countdowns once a second; it is only created
        /// when a test is running at load.
        /// </summary>
        private Thread thrdTimer;
        /// <summary>
        /// Runs CounterThread, which polls status and log files; it stays null when no test is
        /// running, which is why FormClosing checks for null.
        /// </summary>
        private Thread thrdCounter;
        /// <summary>
        /// A light grey pen, used only by pnlHeader_Paint for the divider line under the header.
        /// </summary>
        private Pen penLine = new Pen(Color.FromArgb(204, 204, 204));
        /// <summary>
        /// Start of the test, copied from the status message at load; the elapsed time is measured
        /// from it.
        /// </summary>
        private DateTime tStartTime = new DateTime();
        /// <summary>
        /// Both worker loops run while this is true; FormClosing and the abort button clear it to
        /// end them.
        /// </summary>
        private volatile bool bKeepAlive = true;
        /// <summary>
        /// Maps a launcher name to the number of launched-session files found for it; keys are
        /// added or updated, never removed.
        /// </summary>
        private volatile Dictionary<string, int> dLauncherStats = new Dictionary<string, int>();
        /// <summary>
        /// Maps a LogonTimer CSV file name to its logon value, so that each file is charted only
        /// once.
        /// </summary>
        private volatile Dictionary<string, int> dLogons = new Dictionary<string, int>();
        /// <summary>
        /// Name of the running test; every log path built in this form inserts it after
        /// "_VSI_Logfiles".
        /// </summary>
        private volatile string ActiveTestName = "";
        /// <summary>
        /// Mirrors whether Pause.txt exists; while it is true TimerThread holds the countdowns
        /// still.
        /// </summary>
        private volatile bool bPaused = false;
        /// <summary>
        /// Compared with the number of workload log files, so the error label is only set when that
        /// count differs.
        /// </summary>
        private volatile int iWorkloadErrors = 0;
        /// <summary>
        /// Compared with the number of launcher log files in the same way as iWorkloadErrors.
        /// </summary>
        private volatile int iLauncherErrors = 0;
       
        // New Dashboard
        public subDashboardActive()
        {
            // The chart's Y-axis caption can only be translated after InitializeComponent has
            // created chrtLogon.
            InitializeComponent();

            // Translate
            this.chrtLogon.textYAxis = DataManager.Instance.ActiveDataSet.MLT.UpdateText(this.chrtLogon.textYAxis);
        }

        /// <summary>
        /// Translates the labels and, only when a test is running, loads the first snapshot and
        /// starts the two polling threads; without a running test the form keeps its designer text
        /// and no thread is created.
        /// </summary>
        private void subDashboardActive_Load(object sender, EventArgs e) 
        {
            // Localize componenets
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBRunningTest, this);
            // Each UpdateElement call translates one control in place, with the form passed as
            // context.
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBLaunched, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBBasePhaseSessionsActive, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBBasePhaseSessionsComplete, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBHdrLogon, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBHdrLaunchers, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBHdrErrors, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBSessionErrors, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBSessionErrorValue, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBValSessionErrors, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBLauncherErrors, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBLauncherErrorValue, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBValLauncherErrors, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBNoTest, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBNoTestLink, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnDBAbort, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnDBPause, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnDBDetails, this);
            // Grid columns are translated through their header text rather than through
            // UpdateElement.
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(this.colDBLauncher);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(this.colDBCapacity);
            DataManager.Instance.ActiveDataSet.MLT.UpdateHeaderText(this.colDBSessions);

            // Set Status Header special items
            this.hdrStatus.StatusHeaders[0].Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("shDBElapsed");
            // Headers 1 and 2 share the main text and differ only in the subtext, launch against
            // logoff.
            this.hdrStatus.StatusHeaders[1].Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("shDBRemaining");
            this.hdrStatus.StatusHeaders[1].SubText = DataManager.Instance.ActiveDataSet.MLT.UpdateText("shDBSessionLaunch");
            this.hdrStatus.StatusHeaders[2].Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("shDBRemaining");
            this.hdrStatus.StatusHeaders[2].SubText = DataManager.Instance.ActiveDataSet.MLT.UpdateText("shDBLogoffCommand");
            // The logoff countdown only shows when automatic logoff is on in the active data set.
            this.hdrStatus.StatusHeaders[2].Show = DataManager.Instance.ActiveDataSet.AutoLoggOff;

            // Everything that follows needs a running test; otherwise the fields keep their
            // defaults and no thread starts.
            if (DataManager.Instance.ActiveDataSet.TestSettings.RunningTest)
            {
                // Get Started test items
                this.StatusMessage = JALDANIXManagementLibrary.GetRunningTestInfo(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString());
                // Status and settings are both read before anything is sized, since the bar maxima
                // and countdowns depend on both.
                this.TestSettings = DataManager.Instance.ActiveDataSet.TestSettings.ReadActiveTest();
                // The test name is taken from the status message, and all later file paths depend
                // on it.
                this.ActiveTestName = StatusMessage.TestName;

                // Check for paused file
                if (File.Exists(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + ActiveTestName + Path.DirectorySeparatorChar + "Pause.txt"))
                {
                    // A Pause.txt already in the test's log folder means the test was paused
                    // before this form opened.
                    this.bPaused = true;
                    // File.Create returns an open stream; Close releases it at once so other
                    // processes can read or delete the file.
                    File.Create(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + ActiveTestName + Path.DirectorySeparatorChar + "Pause.txt").Close();
                    this.btnDBPause.Text = "resume";
                }

                // Set ctritical condition warning sign
                pbNotRunning.Image = SystemIcons.Warning.ToBitmap();

                // Initial results: get launcher stats
                this.GetLauncherStats();

                // Existing logon results are charted before the threads start, so the chart does
                // not open empty.
                this.GetLogonTimes();

                // Check paused
                if (File.Exists(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + ActiveTestName + Path.DirectorySeparatorChar + "Pause.txt"))
                {
                    // Shown as "resume" whenever the pause file exists at this point.
                    btnDBPause.Text = "resume";
                }

                // Initial System status

                // Base phase running?
                if (StatusMessage.BasePhaseRunning)
                {
                    // During the base phase the bars count against the baseline session number
                    // instead of the total.
                    pbActive.Maximum = TestSettings.BaseLineSessions;
                    pbLaunched.Maximum = TestSettings.BaseLineSessions;
                    pbLoggedOff.Maximum = TestSettings.BaseLineSessions;

                    // The launched bar is hidden during the base phase; the blue base-phase panel
                    // takes its place.
                    pbLaunched.Visible = false;
                    lblDBLaunched.Visible = false;

                    pnlBasePhaseRunning.Visible = true;

                    // The two bar labels are translated again so they carry their base-phase
                    // wording.
                    DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBBasePhaseSessionsActive, this);
                    DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblDBBasePhaseSessionsComplete, this);
                }
                else
                {
                    // Outside the base phase all three bars count against the test's total
                    // sessions.
                    pbActive.Maximum = TestSettings.TotalSessions;
                    pbLaunched.Maximum = TestSettings.TotalSessions;
                    pbLoggedOff.Maximum = TestSettings.TotalSessions;

                    // Values are set after the maxima so that each value is checked against the
                    // new limit.
                    pbActive.Value = StatusMessage.ActiveSessions;
                    pbLaunched.Value = StatusMessage.LaunchedSessions;
                    pbLoggedOff.Value = StatusMessage.LoggedOffSessions;

                    pbLaunched.Visible = true;
                    lblDBLaunched.Visible = true;

                    pnlBasePhaseRunning.Visible = false;

                    // The same two labels now show the active and logged-off wording;
                    // CheckBasePhaseLabels later swaps them back and forth when the phase changes.
                    lblDBBasePhaseSessionsActive.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("lblDBActive");
                    lblDBBasePhaseSessionsComplete.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("lblDBLoggedOff");
                }
               

                // Replaces the designer placeholder with the running test's name.
                lblTestName.Text = ActiveTestName;

                // Only the ticks are copied, so the start time is compared with DateTime.Now as
                // local time.
                tStartTime = new DateTime(StatusMessage.StartTime.Ticks);

                // Example: a test started 1 h 2 min 5 s ago gives "01:02:05"; after 27 hours the
                // hour part reads 27, because hours come from TotalHours and not from the 0-23
                // Hours field.
                TimeSpan t = DateTime.Now - tStartTime;
                this.hdrStatus.UpdateValue(0, string.Format("{0:d2}:{1:d2}:{2:d2}", (int)Math.Floor(t.TotalHours), t.Minutes, t.Seconds));
                


                // Initial logoff estimate: start plus TotalTime plus AutoLogoffTimeout, all in
                // seconds. With 3600 and 600 the logoff falls 70 minutes after the start.
                // TimerThread replaces it with GetLogoffTime on its first pass.
                DateTime tLogOffTime = StatusMessage.StartTime.AddSeconds(TestSettings.TotalTime + TestSettings.AutoLogoffTimeout);
                TimeSpan tLaunch = GetLaunchedTime();
                TimeSpan tLogoff = tLogOffTime - DateTime.Now;

                // A zero or negative remaining time shows as "00:00:00" rather than as a negative
                // clock.
                if (tLaunch.TotalSeconds <= 0)
                {
                    this.hdrStatus.UpdateValue(1, "00:00:00");
                }
                else
                {
                    this.hdrStatus.UpdateValue(1, string.Format("{0:d2}:{1:d2}:{2:d2}", (int)Math.Floor(tLaunch.TotalHours), tLaunch.Minutes, tLaunch.Seconds));

                }
                // The logoff countdown gets the same clamping at zero.
                if (tLogoff.TotalSeconds <= 0)
                {
                    this.hdrStatus.UpdateValue(2, "00:00:00");
                }
                else
                {
                    this.hdrStatus.UpdateValue(2, string.Format("{0:d2}:{1:d2}:{2:d2}", (int)Math.Floor(tLogoff.TotalHours), tLogoff.Minutes, tLogoff.Seconds));
                }

                // Launchers
                foreach (JALDANIXLauncher l in DataManager.Instance.ActiveDataSet.DataLaunchers.LaunchersList)
                {
                    // Only enabled launchers get a grid row; stats for a launcher without a row
                    // are ignored later, because SetLauncherLaunched finds no row for it.
                    if (l.Enabled)
                    {
                        // Status 0 draws a green dot; the launched count comes from the stats just
                        // read, or 0 when the launcher has no files yet.
                        this.AddLauncher(0, l.Name, l.Capacity, this.dLauncherStats.ContainsKey(l.Name) ? this.dLauncherStats[l.Name] : 0);
                    }
                }

                // Hooked after the rows are added; it only changes how the Sessions column sorts.
                this.dgLaunchers.SortCompare += new DataGridViewSortCompareEventHandler(dgLaunchers_SortCompare);

                // Start threads
                this.thrdTimer = new System.Threading.Thread(new System.Threading.ThreadStart(TimerThread));
                // These threads are not marked as background, so they keep running until
                // bKeepAlive is cleared.
                this.thrdTimer.Start();

                // The counter thread works independently of the timer and shares its results
                // through StatusMessage.
                this.thrdCounter = new System.Threading.Thread(new System.Threading.ThreadStart(CounterThread));
                this.thrdCounter.Start();
            }
            else
            {
                // Not running or busy checking
            }
        }

        /// <summary>
        /// The Sessions cells hold strings, so the default sort would put "10" before "9"; this
        /// handler compares them as integers.
        /// </summary>
        private void dgLaunchers_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Index 3 is colDBSessions; other columns fall through to the default text comparison.
            if (e.Column.Index == 3)
            {
                // Sessions column
                int p1 = Int32.Parse(e.CellValue1.ToString());
                int p2 = Int32.Parse(e.CellValue2.ToString());
                // Setting Handled tells the grid to use this result instead of its own comparison.
                e.SortResult = p1.CompareTo(p2);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Updates the three header values once a second. It recomputes the launch and logoff
        /// countdowns from real data every 30 passes and counts them down by one second in between.
        /// </summary>
        private void TimerThread()
        {
            // Starting at 30 makes the first pass compute the real countdowns at once instead of
            // 29 seconds later.
            int counter = 30;

            // Both countdowns keep their values between passes; the loop lowers them locally.
            TimeSpan tLaunch = new TimeSpan();
            TimeSpan tLogoff = new TimeSpan();

            while (this.bKeepAlive)
            {
                // Elapsed time is recomputed on every pass, paused or not.
                TimeSpan t = DateTime.Now - tStartTime;

                // Every 30 seconds calculate the launch and logoff time. Make sure it wont go into negative, check here if test is running anymore, if not set to zero and nothing
                if (!this.bPaused)
                {
                    // Trace: pass 1 computes and sets counter to 0, and the increment at the end
                    // makes it 1; passes with counter 1 to 29 subtract a second; the next 30
                    // recomputes, so the real values are fetched every 30 seconds.
                    if (counter == 30)
                    {
                        tLaunch = GetLaunchedTime();
                        tLogoff = GetLogoffTime(tLaunch);
                        counter = 0;
                    }
                    else
                    {
                        // Between fetches the values only drift by the loop's one-second step, so
                        // they can be a little off until the next fetch.
                        tLaunch = tLaunch - new TimeSpan(0, 0, 1);
                        tLogoff = tLogoff - new TimeSpan(0, 0, 1);
                    }
                }
                else
                {
                    // While paused the countdowns stay frozen; 29 plus the end-of-loop increment
                    // gives 30, so the first pass after resuming fetches fresh values.
                    counter = 29;
                }

                // Calculate reset if Vars need to fire again;
                string sElapsed = string.Format("{0:d2}:{1:d2}:{2:d2}", (int)Math.Floor(t.TotalHours), t.Minutes, t.Seconds);
                // Both countdowns default to zero and are only filled while the test still counts
                // as running.
                string sLaunch = "00:00:00";
                string sLogoff = "00:00:00";

                // After the test stops, the countdowns read zero while the elapsed time keeps
                // counting.
                if (DataManager.Instance.ActiveDataSet.TestSettings.RunningTest)
                {
                    // Negative remaining times are left at "00:00:00".
                    if (tLaunch.TotalSeconds > 0)
                    {
                        sLaunch = string.Format("{0:d2}:{1:d2}:{2:d2}", (int)Math.Floor(tLaunch.TotalHours), tLaunch.Minutes, tLaunch.Seconds);
                    }
                    if (tLogoff.TotalSeconds > 0)
                    {
                        sLogoff = string.Format("{0:d2}:{1:d2}:{2:d2}", (int)Math.Floor(tLogoff.TotalHours), tLogoff.Minutes, tLogoff.Seconds);
                    }
                }

                // Update screen 
                this.UpdateHeader(0, sElapsed);
                // UpdateHeader skips the redraw when the text has not changed.
                this.UpdateHeader(1, sLaunch);
                this.UpdateHeader(2, sLogoff);

                // Wait for 1 sec
                for (int i = 0; i < 100; i++)
                {
                    // The one-second wait is split into 100 slices of 10 ms so that closing the
                    // form is noticed within about 10 ms.
                    Thread.Sleep(10);
                    if (!this.bKeepAlive)
                    {
                        break;
                    }
                }

                // Incremented after the wait, so the value checked at the top of the loop reflects
                // how many seconds have passed since the last fetch.
                counter++;
            }
        }

        /// <summary>
        /// Estimates the time left until the last session launches, assuming sessions launch evenly
        /// over TotalTime.
        /// </summary>
        private TimeSpan GetLaunchedTime()
        {
            // Always 0 here, so it adds nothing to the result.
            int iDeltaTime = 0;

            // TotalTime minus the time per session times the sessions launched. Example: TotalTime
            // 3600, 100 sessions, 25 launched gives 3600 - 36 * 25 = 2700 seconds, shown as
            // 00:45:00.
            return new TimeSpan(0, 0, (int)Math.Round(((double)TestSettings.TotalTime + (double)iDeltaTime - ((double)TestSettings.TotalTime / (double)TestSettings.TotalSessions * (double)StatusMessage.LaunchedSessions))));
        }

        /// <summary>
        /// Estimates the time until the logoff command, from the launch countdown or, once all
        /// sessions are launched, from the newest launch file.
        /// </summary>
        private TimeSpan GetLogoffTime(TimeSpan LaunchTime)
        {
            // Stays zero when the launch folder is missing or empty, which the timer shows as
            // "00:00:00".
            TimeSpan tDuration = new TimeSpan();

            // When every session is launched, the newest launch file sets the logoff time;
            // otherwise the estimate is the launch countdown plus AutoLogoffTimeout.
            if (StatusMessage.LaunchedSessions >= TestSettings.TotalSessions)
            {
                // All launched, calculate when the final session will be logged off
                string sPath = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString();

                // Adds a separator only when the share path lacks one, so the joined path never
                // has a doubled separator.
                if (!sPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    sPath = sPath + Path.DirectorySeparatorChar.ToString();
                }

                // Get last session launch
                sPath = sPath + "_VSI_Logfiles" + Path.DirectorySeparatorChar + ActiveTestName + Path.DirectorySeparatorChar + "Monitor" + Path.DirectorySeparatorChar + "LaunchedSessions";

                // Each launched session leaves a .txt file here; their creation times mark the
                // launches.
                if (Directory.Exists(sPath))
                {
                    // Get latest file
                    DirectoryInfo di = new DirectoryInfo(sPath);

                    FileInfo[] files = di.GetFiles("*.txt");
                    if (files.Length > 0)
                    {
                        // The newest file by UTC creation time stands for the last launch.
                        FileInfo f1 = files.OrderByDescending(f => f.CreationTimeUtc).First();

                        // Example: the last launch file was created 4 minutes ago and
                        // AutoLogoffTimeout is 600 seconds, so 6 minutes remain.
                        tDuration = f1.CreationTime + new TimeSpan(0, 0, TestSettings.AutoLogoffTimeout) - DateTime.Now;
                    }
                }
            }
            else
            {
                // Not all launched, calculate based on average launch time
                tDuration = LaunchTime + new TimeSpan(0, 0, TestSettings.AutoLogoffTimeout);
            }


            return tDuration;
        }

        /// <summary>
        /// Sets one header value from any thread; off the UI thread it reposts itself with
        /// BeginInvoke and returns without waiting.
        /// </summary>
        private void UpdateHeader(int Index, string Value)
        {
            if (this.hdrStatus.InvokeRequired)
            {
                hdrStatus.BeginInvoke(new UpdateHeaderDelegate(this.UpdateHeader), new object[] { Index, Value });
            }
            else
            {
                // Skipping an unchanged value avoids redrawing the header every second when
                // nothing moved.
                if (this.hdrStatus.StatusHeaders[Index].Value != Value)
                {
                    this.hdrStatus.UpdateValue(Index, Value);
                }
            }
        }

        /// <summary>
        /// Polls the test status about every two seconds and pushes bar values, logon times,
        /// launcher counts, error links and the not-running state to the UI.
        /// </summary>
        private void CounterThread()
        {
            while (this.bKeepAlive)
            {
                // To prevent this thread crashing for a short hickup, red it 10 times before stopping the collector. No error messages this way
                bool GotStatus = false;

                // The first read is tried without delay; the retry loop below only runs if it
                // throws.
                try
                {
                    // The test name is passed so the status of this same test is read again.
                    this.StatusMessage = JALDANIXManagementLibrary.GetRunningTestInfo(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString(), ActiveTestName);
                    GotStatus = true;
                }
                catch (Exception)
                {
                    // Try 10 times, or until the form closes
                    for (int i = 0; i < 10 && this.bKeepAlive; i++)
                    {
                        // Retries back off linearly: 0, 10, 20 ... 90 seconds, about 450 seconds
                        // in total before giving up. The first retry runs immediately because i is
                        // 0. The wait is slept in 10 ms slices, like the other loops', so that a
                        // closing form does not wait for it.
                        for (int w = 0; w < i * 1000 && this.bKeepAlive; w++)
                        {
                            Thread.Sleep(10);
                        }
                        try
                        {
                            this.StatusMessage = JALDANIXManagementLibrary.GetRunningTestInfo(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString(), ActiveTestName);
                            GotStatus = true;
                            // The first successful retry ends the retry loop and the pass
                            // continues as normal.
                            break;
                        }
                        catch (Exception) { }
                    }
                }

                // GotStatus is still false only when every retry failed or the form began closing
                // during the retries.
                if (!GotStatus)
                {
                    // The message is only shown while the form is still open; when closing caused
                    // the failure, the loop just ends.
                    if (this.bKeepAlive)
                        MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("ErrorGettingActiveTestText"), DataManager.Instance.ActiveDataSet.MLT.UpdateText("ErrorGettingActiveTestTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Leaving the loop ends the thread, so the dashboard stops updating after a
                    // failed status read.
                    break;
                }

                // Check if basephase is running
                this.CheckBasePhaseLabels();

                // In the base phase the bars show base-phase counts, and logon times, launcher
                // counts and error logs are not polled.
                if (StatusMessage.BasePhaseRunning)
                {
                    // The maxima are posted first; BeginInvoke calls from one thread run in order
                    // on the UI thread, so the values that follow are checked against the new
                    // limits.
                    UpdateProgressBars();

                    UpdateProgressActive(StatusMessage.BasePhaseSessions);
                    UpdateProgressLaunched(StatusMessage.BasePhaseSessions);
                    UpdateProgressLogoff(StatusMessage.BasePhaseCompleted);

                    // The launched bar is hidden in the base phase, and this later call leaves its
                    // value at 0.
                    UpdateProgressLaunched(0);
                }
                else
                {
                    UpdateProgressBars();

                    UpdateProgressActive(StatusMessage.ActiveSessions);
                    UpdateProgressLaunched(StatusMessage.LaunchedSessions);
                    UpdateProgressLogoff(StatusMessage.LoggedOffSessions);

                    // New logon results are charted before the launcher grid is updated.
                    GetLogonTimes();

                    // Update launchers
                    GetLauncherStats();

                    // Each launcher's count goes to its grid row; names without a row are ignored.
                    foreach (string sLauncher in this.dLauncherStats.Keys)
                    {
                        this.UpdateLauncher(sLauncher, this.dLauncherStats[sLauncher]);
                    }

                    // Check errors
                    // Workload
                    {
                        // New error checking
                        // First workload
                        string sPath = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString();

                        // The same trailing-separator check as in the other path builders.
                        if (!sPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            sPath = sPath + Path.DirectorySeparatorChar.ToString();
                        }

                        // Workload and launcher error logs are read from the test's Debug folder.
                        sPath = sPath + "_VSI_Logfiles" + Path.DirectorySeparatorChar + ActiveTestName + Path.DirectorySeparatorChar + "Debug" + Path.DirectorySeparatorChar;

                        if (Directory.Exists(sPath))
                        {
                            // Workload
                            if (Directory.Exists(sPath + "WorkloadLogs"))
                            {
                                // Each workload error leaves one .log file here, so the file count
                                // is the error count.
                                FileInfo[] files = new DirectoryInfo(sPath + "WorkloadLogs").GetFiles("*.log");

                                // Nothing is changed when there are no files or the count equals
                                // iWorkloadErrors.
                                if (files.Length > 0 && files.Length != this.iWorkloadErrors)
                                {
                                    // Always last one in the list
                                    FileInfo file = files.OrderByDescending(f => f.CreationTimeUtc).First();

                                    string[] sArray = file.Name.Substring(0, file.Name.Length - 4).Split('@');

                                    // The full path becomes the label's Tag, which the menu items
                                    // use to open the log or its folder.
                                    SetWorkloadError(files.Length, String.Format("{0} on {1}", sArray[0], sArray[1]), file.FullName);
                                }
                            }

                            // Launcher
                            if (Directory.Exists(sPath + "LauncherLogs"))
                            {
                                FileInfo[] files = new DirectoryInfo(sPath + "LauncherLogs").GetFiles("*.log");

                                // Same rule as for workload logs, using iLauncherErrors.
                                if (files.Length > 0 && files.Length != this.iLauncherErrors)
                                {
                                    FileInfo file = files.OrderByDescending(f => f.CreationTimeUtc).First();

                                    // Launcher log names hold only the machine, so "LNCH01.log"
                                    // shows as "LNCH01", and the RDP menu item reuses that name.
                                    SetLauncherError(files.Length, file.Name.Substring(0, file.Name.Length - 4), file.FullName);
                                }
                            }
                        }
                    }
                    
                }

                // Check if still running
                if (!DataManager.Instance.ActiveDataSet.TestSettings.RunningTest)
                {
                    // Called on every pass while the test is no longer running; StopTest shows the
                    // not-running controls only once, and the loop keeps going.
                    StopTest();
                }

                // Wait for 2 sec
                for (int i = 0; i < 200; i++)
                {
                    // Waits two seconds in 10 ms slices, so closing the form is noticed within
                    // about 10 ms.
                    Thread.Sleep(10);

                    if (!this.bKeepAlive)
                        break;
                }
            }
        }

        /// <summary>
        /// Shows that the test is no longer running: it disables Abort and Pause and shows the
        /// warning icon, the text and the link.
        /// </summary>
        private void StopTest()
        {
            // All of these controls are created in InitializeComponent on one thread, so in
            // practice the first check decides whether the method is reposted.
            if (btnDBAbort.InvokeRequired)
            {
                btnDBAbort.BeginInvoke(new NoArgDelegate(this.StopTest));
            }
            else if (btnDBPause.InvokeRequired)
            {
                btnDBPause.BeginInvoke(new NoArgDelegate(this.StopTest));
            }
            else if(pbNotRunning.InvokeRequired)
            {
                pbNotRunning.BeginInvoke(new NoArgDelegate(this.StopTest));
            }
            else if(lblDBNoTest.InvokeRequired)
            {
                lblDBNoTest.BeginInvoke(new NoArgDelegate(this.StopTest));
            }
            else if (lblDBNoTestLink.InvokeRequired)
            {
                lblDBNoTestLink.BeginInvoke(new NoArgDelegate(this.StopTest));
            }
            else 
            {
                // Not running anymore, show critical picturebox
                if (!lblDBNoTest.Visible)
                {
                    // Guarded by lblDBNoTest.Visible, so repeated calls from CounterThread change
                    // nothing after the first.
                    this.btnDBAbort.Enabled = false;
                    this.btnDBPause.Enabled = false;
                    this.pbNotRunning.Visible = true;
                    this.lblDBNoTest.Visible = true;
                    this.lblDBNoTestLink.Visible = true;
                }

            }
        }

        /// <summary>
        /// Signature for reposting the parameterless UI methods through BeginInvoke.
        /// </summary>
        private delegate void NoArgDelegate();

        /// <summary>
        /// Switches the bar area between the base-phase and normal layouts, but only when the phase
        /// has changed since the last call.
        /// </summary>
        private void CheckBasePhaseLabels()
        {
            if (pbLaunched.InvokeRequired)
            {
                pbLaunched.BeginInvoke(new NoArgDelegate(this.CheckBasePhaseLabels));
            }
            else if (this.lblDBLaunched.InvokeRequired)
            {
                this.lblDBLaunched.BeginInvoke(new NoArgDelegate(this.CheckBasePhaseLabels));
            }
            else if (this.pnlBasePhaseRunning.InvokeRequired)
            {
                this.pnlBasePhaseRunning.BeginInvoke(new NoArgDelegate(this.CheckBasePhaseLabels));
            }
            else if (lblDBBasePhaseSessionsActive.InvokeRequired)
            {
                lblDBBasePhaseSessionsActive.BeginInvoke(new NoArgDelegate(this.CheckBasePhaseLabels));
            }
            else if (lblDBBasePhaseSessionsComplete.InvokeRequired)
            {
                lblDBBasePhaseSessionsComplete.BeginInvoke(new NoArgDelegate(this.CheckBasePhaseLabels));
            }
            else if (StatusMessage.BasePhaseRunning)
            {
                // The panel's visibility records which layout is showing, so labels are only
                // rewritten when the phase actually changes.
                if (!this.pnlBasePhaseRunning.Visible)
                {
                    pbLaunched.Visible = false;
                    lblDBLaunched.Visible = false;

                    pnlBasePhaseRunning.Visible = true;

                    // The labels switch to their base-phase wording.
                    lblDBBasePhaseSessionsActive.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("lblDBBasePhaseSessionsActive");
                    lblDBBasePhaseSessionsComplete.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("lblDBBasePhaseSessionsComplete");
                }
            }
            else
            {
                // Leaving the base phase restores the launched bar and the active and logged-off
                // wording.
                if (pnlBasePhaseRunning.Visible)
                {
                    pbLaunched.Visible = true;
                    lblDBLaunched.Visible = true;

                    pnlBasePhaseRunning.Visible = false;

                    lblDBBasePhaseSessionsActive.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("lblDBActive");
                    lblDBBasePhaseSessionsComplete.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("lblDBLoggedOff");
                }
            }
        }

        /// <summary>
        /// Sets the maximum of all three bars for the current phase: baseline sessions during the
        /// base phase, total sessions otherwise.
        /// </summary>
        private void UpdateProgressBars()
        {
            if (this.pbActive.InvokeRequired)
            {
                this.pbActive.BeginInvoke(new NoArgDelegate(this.UpdateProgressBars));
            }
            else if (this.pbLoggedOff.InvokeRequired)
            {
                this.pbLoggedOff.BeginInvoke(new NoArgDelegate(this.UpdateProgressBars));
            }
            else if (StatusMessage.BasePhaseRunning)
            {
                // Each maximum is only assigned when it differs, which avoids a repaint on every
                // pass.
                if (this.pbLoggedOff.Maximum != TestSettings.BaseLineSessions) this.pbLoggedOff.Maximum = TestSettings.BaseLineSessions;
                if (this.pbLaunched.Maximum != TestSettings.BaseLineSessions) this.pbLaunched.Maximum = TestSettings.BaseLineSessions;
                if (this.pbActive.Maximum != TestSettings.BaseLineSessions) this.pbActive.Maximum = TestSettings.BaseLineSessions;
            }
            else 
            {
                if (this.pbLoggedOff.Maximum != TestSettings.TotalSessions) this.pbLoggedOff.Maximum = TestSettings.TotalSessions;
                if (this.pbLaunched.Maximum != TestSettings.TotalSessions) this.pbLaunched.Maximum = TestSettings.TotalSessions;
                if (this.pbActive.Maximum != TestSettings.TotalSessions) this.pbActive.Maximum = TestSettings.TotalSessions;
            }
        }

        /// <summary>
        /// Sets the active bar's value; off the UI thread it reposts itself with the value boxed in
        /// an object array.
        /// </summary>
        private void UpdateProgressActive(int Value)
        {
            if (this.pbActive.InvokeRequired)
            {
                this.pbActive.BeginInvoke(new UpdateProgressDelegate(this.UpdateProgressActive), new object[] { Value });
            }
            else
                this.pbActive.Value = Value;
        }

        /// <summary>
        /// Same pattern as UpdateProgressActive, for the launched bar.
        /// </summary>
        private void UpdateProgressLaunched(int Value)
        {
            if (this.pbLaunched.InvokeRequired)
            {
                this.pbLaunched.BeginInvoke(new UpdateProgressDelegate(this.UpdateProgressLaunched), new object[] { Value });
            }
            else
                this.pbLaunched.Value = Value;
        }


        /// <summary>
        /// Same pattern, for the logged-off bar.
        /// </summary>
        private void UpdateProgressLogoff(int Value)
        {
            if (this.pbLoggedOff.InvokeRequired)
            {
                this.pbLoggedOff.BeginInvoke(new UpdateProgressDelegate(this.UpdateProgressLogoff), new object[] { Value });
            }
            else
                this.pbLoggedOff.Value = Value;
        }

        /// <summary>
        /// Signature shared by the three bar setters for BeginInvoke.
        /// </summary>
        private delegate void UpdateProgressDelegate(int Value);

        /// <summary>
        /// Moves a launcher count to the UI thread, where SetLauncherLaunched writes it into the
        /// matching row.
        /// </summary>
        private void UpdateLauncher(string Launcher, int Value)
        {
            if (this.dgLaunchers.InvokeRequired)
            {
                this.dgLaunchers.BeginInvoke(new UpdateLauncherDelegate(this.UpdateLauncher), new object[] { Launcher, Value });
            }
            else
                this.SetLauncherLaunched(Launcher, Value);
        }

        /// <summary>
        /// Signature for reposting UpdateLauncher.
        /// </summary>
        private delegate void UpdateLauncherDelegate(string Launcher, int Value);

        /// <summary>
        /// Adds one logon time point to the chart on the UI thread; GetLogonTimes calls it for each
        /// newly read CSV.
        /// </summary>
        private void AddLogonTime(int Value)
        {
            if (this.chrtLogon.InvokeRequired)
            {
                this.chrtLogon.BeginInvoke(new AddLogonTimeDelegate(this.AddLogonTime), new object[] { Value });
            }
            else
                this.chrtLogon.AddValue(Value);
        }

        /// <summary>
        /// Signature for reposting AddLogonTime.
        /// </summary>
        private delegate void AddLogonTimeDelegate(int Value);

        private void pnlHeader_Paint(object sender, PaintEventArgs e)
        {
            // Draws the divider 10 px in from each side, one pen width above the bottom. For the
            // 816 x 43 panel and a 1 px pen it runs from (10, 42) to (806, 42).
            e.Graphics.DrawLine(penLine, 10, pnlHeader.ClientRectangle.Height - penLine.Width, pnlHeader.ClientRectangle.Width - 10, pnlHeader.ClientRectangle.Height - penLine.Width);
        }

        private void pnlHeader_Resize(object sender, EventArgs e)
        {
            // Without this only newly exposed areas would repaint on a resize, leaving the old
            // line end in place.
            this.pnlHeader.Invalidate();
        }

        /// <summary>
        /// Counts the launched-session files per launcher and merges the counts into
        /// dLauncherStats.
        /// </summary>
        private void GetLauncherStats()
        {
            string sPath = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString();

            if (!sPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                sPath = sPath + Path.DirectorySeparatorChar.ToString();
            }

            sPath = sPath + "_VSI_Logfiles" + Path.DirectorySeparatorChar + ActiveTestName + Path.DirectorySeparatorChar + "Monitor" + Path.DirectorySeparatorChar + "LaunchedSessions";

            if (Directory.Exists(sPath))
            {
                // Directory.GetFiles returns full paths; the prefix is stripped below.
                string[] sFiles = Directory.GetFiles(sPath, "*.txt");
                Dictionary<string, int> tempDic = new Dictionary<string, int>();

                for (int i = 0; i < sFiles.Length; i++)
                {
                    // Removes the folder and separator, leaving just the file name.
                    string sFile = sFiles[i].Replace(sPath + Path.DirectorySeparatorChar, "");
                    // Drops the 4-character ".txt" extension.
                    sFile = sFile.Substring(0, sFile.Length - 4);

                    // Empty parts are removed, so consecutive separators do not add to the part
                    // count.
                    string[] sArray = sFile.Split(new string[] { "_##" }, StringSplitOptions.RemoveEmptyEntries);

                    // Names with fewer than 4 parts are skipped and not counted.
                    if (sArray.Length >= 4)
                    {
                        string sLauncher = "";

                        // With more than 4 parts the launcher name is every part except the last
                        // 4, joined again with "_##". Example: "X_##Y_##a_##b_##c_##d" has 6
                        // parts, giving "_##X_##Y", and Substring(3) leaves "X_##Y". With exactly
                        // 4 parts the first part is the name.
                        if (sArray.Length > 4)
                        {
                            for (int j = 0; j < sArray.Length - 4; j++)
                            {
                                sLauncher = sLauncher + "_##" + sArray[j];
                            }
                            sLauncher = sLauncher.Substring(3);
                        }
                        else
                            sLauncher = sArray[0];

                        // Each matching file adds one launch to its launcher.
                        if (tempDic.ContainsKey(sLauncher))
                        {
                            tempDic[sLauncher] = tempDic[sLauncher] + 1;
                        }
                        else
                            tempDic.Add(sLauncher, 1);

                    }
                }

                // Update local dic

                foreach (string s in tempDic.Keys)
                {
                    // Counts are added or overwritten here but never removed, so a launcher whose
                    // files disappear keeps its last count.
                    if (!this.dLauncherStats.ContainsKey(s))
                    {
                        this.dLauncherStats.Add(s, tempDic[s]);
                    }
                    else
                    {
                        if (this.dLauncherStats[s] != tempDic[s])
                        {
                            this.dLauncherStats[s] = tempDic[s];
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Reads each new LogonTimer CSV once, takes the "Value" of its first row and adds it to
        /// the chart and to dLogons.
        /// </summary>
        private void GetLogonTimes()
        {
            try
            {
                string sPath = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString();

                if (!sPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    sPath = sPath + Path.DirectorySeparatorChar.ToString();
                }

                sPath = sPath + "_VSI_Logfiles" + Path.DirectorySeparatorChar + ActiveTestName + Path.DirectorySeparatorChar + "Results" + Path.DirectorySeparatorChar + "LogonTimer";

                if (Directory.Exists(sPath))
                {
                    // Files are ordered by last write time so the chart receives values in the
                    // order they were written.
                    FileInfo[] files = new DirectoryInfo(sPath).GetFiles("*.csv").OrderBy(f => f.LastWriteTime).ToArray();

                    int l = files.Length;

                    for (int i = 0; i < l; i++)
                    {
                        // Files already in dLogons are skipped, so each result is charted only
                        // once.
                        if (!this.dLogons.ContainsKey(files[i].Name))
                        {
                            // Copy file to temporary directory, cant read in use directories
                            string sTemp = Environment.GetEnvironmentVariable("TEMP") + Path.DirectorySeparatorChar + files[i].Name;
                            // A stale copy from an earlier pass is removed before copying.
                            if (File.Exists(sTemp))
                            {
                                File.Delete(sTemp);
                            }
                            // Overwrite is true, so the copy succeeds even if the delete above did
                            // not happen.
                            File.Copy(files[i].FullName, Environment.GetEnvironmentVariable("TEMP") + Path.DirectorySeparatorChar + files[i].Name, true);

                            CSVReader read = new CSVReader(sTemp);

                            // Files without columns or rows are left out of dLogons, so they are
                            // tried again on the next pass.
                            if (read.Columns.Length > 0 && read.Rows.Count > 0)
                            {
                                if (read.Rows[0].ContainsKey("Value"))
                                {
                                    // Only the first row is used, and its "Value" cell is read as
                                    // an integer.
                                    int iValue = Convert.ToInt32(read.Rows[0]["Value"]);

                                    // Recorded before charting, so the file name is marked as
                                    // read.
                                    this.dLogons.Add(files[i].Name, iValue);

                                    AddLogonTime(iValue);
                                }
                            }

                            // Cleanup temp
                            if (File.Exists(sTemp))
                            {
                                // The temporary copy is deleted after reading.
                                File.Delete(sTemp);
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
                // File locked. If one is locked, all will be read on the next pass. No need to catch an error every time for the same file(s).
            }
        }

        /// <summary>
        /// Draws a 20 x 20 bitmap holding a 6 px dot, used as a launcher's status icon.
        /// </summary>
        private Image GetStatusImage(int Status)
        {
            Bitmap bmp = new Bitmap(20, 20);

            Graphics g = Graphics.FromImage(bmp);

            Color c = new Color();

            // 0 and any unknown value give dark green, 1 orange and 2 dark red.
            switch (Status)
            {
                case 0: c = Color.DarkGreen;
                    break;
                case 1: c = Color.Orange;
                    break;
                case 2: c = Color.DarkRed;
                    break;

                default: c = Color.DarkGreen;
                        break;
            }

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // The rectangle from (7, 7) to (13, 13) centres the dot in the 20 px bitmap;
            // anti-aliasing rounds its edge.
            g.FillEllipse(new SolidBrush(c), new Rectangle(7, 7, 6, 6));

            g.Save();

            return bmp;
        }

        /// <summary>
        /// Finds the grid row whose launcher name matches without regard to case; returns null if
        /// none does.
        /// </summary>
        private DataGridViewRow GetLauncherRow(string Name)
        {
            DataGridViewRow Result = null;

            foreach (DataGridViewRow dr in this.dgLaunchers.Rows)
            {
                // Column 1 holds the launcher name; the first match wins.
                if (dr.Cells[1].Value.ToString().ToLower() == Name.ToLower())
                {
                    Result = dr;
                    break;
                }
            }

            return Result;
        }

        /// <summary>
        /// Appends a launcher row with a status dot, the name, and the capacity and launched counts
        /// as strings.
        /// </summary>
        private void AddLauncher(int Status, string Name, int Capacity, int Launched)
        {
            Image img = this.GetStatusImage(Status);

            // Rows.Add returns the new row's index, used to fill its cells.
            int iNewRow = this.dgLaunchers.Rows.Add();

            this.dgLaunchers.Rows[iNewRow].Cells[0].Value = img;
            this.dgLaunchers.Rows[iNewRow].Cells[1].Value = Name;
            // Counts are stored as text, which is why dgLaunchers_SortCompare parses the Sessions
            // column.
            this.dgLaunchers.Rows[iNewRow].Cells[2].Value = Capacity.ToString();
            this.dgLaunchers.Rows[iNewRow].Cells[3].Value = Launched.ToString();

            // Clear current selection by default
            if (this.dgLaunchers.SelectedRows.Count > 0)
            {
                // Adding rows can select one; clearing it leaves no highlighted row.
                foreach (DataGridViewRow dr in this.dgLaunchers.SelectedRows)
                {
                    dr.Selected = false;
                }
            }
        }

        /// <summary>
        /// Signature shared by SetLauncherError and SetWorkloadError for BeginInvoke.
        /// </summary>
        private delegate void SetError(int ErrorCount, string LinkValue, string Tag);

        /// <summary>
        /// Shows the launcher error count and links the newest launcher log; zero errors gives "no
        /// errors" with the link disabled.
        /// </summary>
        private void SetLauncherError(int ErrorCount, string LinkValue, string Tag)
        {
            if (this.lblValLauncherErrorsCount.InvokeRequired)
            {
                this.lblValLauncherErrorsCount.BeginInvoke(new SetError(this.SetLauncherError), new object[] { ErrorCount, LinkValue, Tag });
            }
            else if (this.lblDBValLauncherErrors.InvokeRequired)
            {
                this.lblDBValLauncherErrors.BeginInvoke(new SetError(this.SetLauncherError), new object[] { ErrorCount, LinkValue, Tag });
            }
            else
            {
                this.lblValLauncherErrorsCount.Text = ErrorCount.ToString();
                // The full log path is kept in Tag, where the context menu and link handlers read
                // it.
                this.lblDBValLauncherErrors.Tag = Tag;

                // Only a positive count enables the link; the count is dark red when there are
                // errors and dark green when there are none.
                if (ErrorCount > 0)
                {
                    this.lblDBValLauncherErrors.Text = LinkValue;
                    this.lblDBValLauncherErrors.Enabled = true;
                    this.lblValLauncherErrorsCount.ForeColor = Color.DarkRed;
                }
                else
                {
                    this.lblDBValLauncherErrors.Text = "no errors";
                    this.lblDBValLauncherErrors.Enabled = false;
                    this.lblValLauncherErrorsCount.ForeColor = Color.DarkGreen;
                }
            }
        }

        /// <summary>
        /// Shows the workload error count and links the newest workload log, with the count colour
        /// rising with the number of errors.
        /// </summary>
        private void SetWorkloadError(int ErrorCount, string LinkValue, string Tag)
        {
            if (this.lblValSessionErrorsCount.InvokeRequired)
            {
                this.lblValSessionErrorsCount.BeginInvoke(new SetError(this.SetWorkloadError), new object[] { ErrorCount, LinkValue, Tag });
            }
            else if (this.lblDBValSessionErrors.InvokeRequired)
            {
                this.lblDBValSessionErrors.BeginInvoke(new SetError(this.SetWorkloadError), new object[] { ErrorCount, LinkValue, Tag });
            }
            else
            {
                Color c = Color.FromArgb(51, 51, 51);

                // 0 is dark green, 1 dark orange, 2 or more dark red.
                switch (ErrorCount)
                {
                    case 0: c = Color.DarkGreen;
                        break;
                    case 1: c = Color.DarkOrange;
                        break;

                    default: c = Color.DarkRed;
                        break;
                }

                this.lblValSessionErrorsCount.Text = ErrorCount.ToString();
                this.lblValSessionErrorsCount.ForeColor = c;

                this.lblDBValSessionErrors.Tag = Tag;

                // As with launchers, the link is enabled only when at least one error exists.
                if (ErrorCount > 0)
                {
                    this.lblDBValSessionErrors.Text = LinkValue;
                    this.lblDBValSessionErrors.Enabled = true;
                }
                else
                {
                    this.lblDBValSessionErrors.Text = "no errors";
                    this.lblDBValSessionErrors.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Signature for reposting UpdateHeader.
        /// </summary>
        private delegate void UpdateHeaderDelegate(int Index, string Value);

        /// <summary>
        /// Writes a launcher's launched count into column 3 of its row; launchers without a row are
        /// ignored.
        /// </summary>
        private void SetLauncherLaunched(string Name, int Launched)
        {
            DataGridViewRow dr = this.GetLauncherRow(Name);

            if (dr != null)
            {
                // Compared as text, since the cell holds a string, so an unchanged count does not
                // rewrite the cell.
                if (dr.Cells[3].Value.ToString() != Launched.ToString())
                {
                    dr.Cells[3].Value = Launched.ToString();
                }
            }
        }

        private void SetLauncherStatus(string Name, int Status)
        {
            DataGridViewRow dr = this.GetLauncherRow(Name);

            if (dr != null)
            {
                dr.Cells[4].Value = this.GetStatusImage(Status);
            }
        }

        /// <summary>
        /// Stops both worker threads before the form goes away, so neither posts to disposed
        /// controls.
        /// </summary>
        private void subDashboardActive_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is cleared before Join so both loops leave their sleep slices, the retry
            // waits in CounterThread included.
            this.bKeepAlive = false;
            // Either thread can be null when no test was running at load.
            if (this.thrdCounter != null)
                this.thrdCounter.Join();
            if (this.thrdTimer != null)
                this.thrdTimer.Join();
        }

        /// <summary>
        /// Toggles the pause by creating or deleting Pause.txt in the test's log folder; the file's
        /// existence is the pause state.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            // An existing pause file means the test is paused, so this click resumes it.
            if (File.Exists(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + ActiveTestName + Path.DirectorySeparatorChar + "Pause.txt"))
            {
                // Clearing bPaused lets TimerThread fetch fresh countdowns on its next pass.
                this.bPaused = false;
                File.Delete(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + ActiveTestName + Path.DirectorySeparatorChar + "Pause.txt");
                this.btnDBPause.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("btnDBPause");
            }
            else
            {
                // bPaused is set before the file is created, so the countdowns freeze from the
                // next timer pass.
                this.bPaused = true;
                File.Create(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + ActiveTestName + Path.DirectorySeparatorChar + "Pause.txt").Close();
                this.btnDBPause.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("btnDBPauseResume");
                // The warning only appears when pausing, not when resuming.
                MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("msgWorkflowPausedText"), DataManager.Instance.ActiveDataSet.MLT.UpdateText("msgWorkflowPausedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Asks for confirmation, then stops the active test, optionally asking for logoff through
        /// Logoff.txt, and switches the form to its not-running state.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            frmMessageBox msg = new frmMessageBox();
            
            // Only a Yes answer continues; any other result leaves the test running.
            if (msg.ShowDialog() == DialogResult.Yes)
            {
                // Both worker loops end after their current 10 ms slice; they are joined later in
                // FormClosing.
                this.bKeepAlive = false;

                if (msg.LogoffChecked)
                {
                    // Create logoff file
                    string sPath = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString();
                    // Here the separator is added without checking the share path's ending.
                    sPath = sPath + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + ActiveTestName + Path.DirectorySeparatorChar+ "Logoff.txt";

                    // The empty Logoff.txt is created before the stop call.
                    File.Create(sPath).Close();
                }
                JALDANIXManagementLibrary.StopActiveTest(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString());

                // The same controls StopTest changes, set directly because a button click already
                // runs on the UI thread.
                this.btnDBAbort.Enabled = false;
                this.btnDBPause.Enabled = false;
                this.pbNotRunning.Visible = true;
                this.lblDBNoTest.Visible = true;
                this.lblDBNoTestLink.Visible = true;
            }
        }

        /// <summary>
        /// Goes back to the dashboard page through the frmMain four parents above this form.
        /// </summary>
        private void linkNoTest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            (this.Parent.Parent.Parent.Parent as frmMain).SetDashboardMenuItem();
            (this.Parent.Parent.Parent.Parent as frmMain).selectAndLoadActivePage();
        }

        /// <summary>
        /// Opens a log file with the shell; a missing file does nothing.
        /// </summary>
        private void OpenLogFile(string Logfile)
        {
            if (File.Exists(Logfile))
            {
                ProcessStartInfo p = new ProcessStartInfo();
                p.FileName = Logfile;

                Open(p);
            }
        }

        /// <summary>
        /// Opens a file or an address with the program the shell gives it.
        /// </summary>
        internal static void Open(ProcessStartInfo p)
        {
            // Starting a process whose FileName is a document asks the shell for the program that
            // handles that file type.
            try
            {
                new Process() { StartInfo = p }.Start();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Mono's shell open stops before the opener of the file type (xdg-open), so it is started here
                Process.Start("xdg-open", "\"" + p.FileName + "\"");
            }
        }

        /// <summary>
        /// Opens Explorer on the folder holding a log file; a missing file does nothing.
        /// </summary>
        private void OpenLogFileFolder(string Logfile)
        {
            if (File.Exists(Logfile))
            {
                // The folder is cut at the last directory separator.
                string sPath = Logfile.Substring(0, Logfile.LastIndexOf(Path.DirectorySeparatorChar));
                // Explorer is started from the Windows folder named by WINDIR.
                string sExplorer = Environment.GetEnvironmentVariable("WINDIR");

                // The folder is quoted so paths with spaces reach Explorer as one argument.
                new Process() { StartInfo = { FileName = sExplorer + "\\explorer.exe", Arguments = "\"" + sPath + "\"" } }.Start();
            }
        }

        /// <summary>
        /// Starts the Remote Desktop client from WINDIR's System32 folder, connected to the given
        /// machine.
        /// </summary>
        private void OpenRDPConnection(string Machine)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = Environment.GetEnvironmentVariable("WINDIR") + Path.DirectorySeparatorChar + "System32" + Path.DirectorySeparatorChar + "mstsc.exe";
            // For the machine "VM01" the arguments are: /admin "/v:VM01".
            startInfo.Arguments = "/admin \"/v:" + Machine + "\"";

            new Process { StartInfo = startInfo }.Start();
        }

        /// <summary>
        /// Opens the workload log whose path SetWorkloadError stored in the link's Tag.
        /// </summary>
        private void openLogfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.lblDBValSessionErrors.Tag != null)
            {
                OpenLogFile(this.lblDBValSessionErrors.Tag.ToString());
            }
        }

        /// <summary>
        /// Connects over RDP to the machine named in the workload log's file name.
        /// </summary>
        private void connectToTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.lblDBValSessionErrors.Tag != null)
            {
                FileInfo file = new FileInfo(this.lblDBValSessionErrors.Tag.ToString());
                string[] sArray = file.Name.Substring(0, file.Name.Length - 4).Split('@');
                OpenRDPConnection(sArray[1]);
            }
        }

        /// <summary>
        /// Finds the screenshot named in the workload log and opens it from the matching ErrorShots
        /// folder, or shows an error box.
        /// </summary>
        private void openscreenshotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.lblDBValSessionErrors.Tag != null)
            {
                // Get screenshotname
                string sScreenshotLine = "";
                // Holds each line while the whole log is scanned; the last line containing
                // "Screenshot saved" is kept.
                string line;

                // The log is read to its end, so a later screenshot line replaces an earlier one.
                using (StreamReader sr = new StreamReader(this.lblDBValSessionErrors.Tag.ToString()))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.IndexOf("Screenshot saved") >= 0)
                        {
                            sScreenshotLine = line;
                        }
                    }
                }

                // The match runs from the first '[' to the last ']' on the line, brackets
                // included.
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"(\[(.*)+\]){1}");
                System.Text.RegularExpressions.Match match = rx.Match(sScreenshotLine);

                bool bError = false;

                // No bracketed text, or no screenshot line at all, counts as not found.
                if (match.Length > 0)
                {
                    // Strips the outer brackets: "[shot1.png]" becomes "shot1.png".
                    string sFile = match.Value.Substring(1, match.Value.Length - 2);

                    FileInfo file = new FileInfo(this.lblDBValSessionErrors.Tag.ToString());

                    // ShotPath
                    string sPath = file.DirectoryName.Replace("WorkloadLogs", "ErrorShots") + Path.DirectorySeparatorChar;

                    // The screenshot is looked for in the log's folder with every "WorkloadLogs"
                    // in its path replaced by "ErrorShots".
                    if (File.Exists(sPath + sFile))
                    {
                        ProcessStartInfo p = new ProcessStartInfo();
                        p.FileName = sPath + sFile;

                        Open(p);
                    }
                    else
                    {
                        bError = true;
                    }
                }
                else
                {
                    bError = true;
                }

                // Both failures, no name in the log or no file on disk, show the same message.
                if (bError)
                {
                    MessageBox.Show("Screenshot was not found", "Screenshot not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Left clicks open the workload log; a right click is left to the label's context menu.
        /// </summary>
        private void lblValSessionErrors_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.lblDBValSessionErrors.Tag != null)
                {
                    OpenLogFile(this.lblDBValSessionErrors.Tag.ToString());
                }
            }
        }

        /// <summary>
        /// Opens the launcher log stored in the launcher link's Tag.
        /// </summary>
        private void openlogfileToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.lblDBValLauncherErrors.Tag != null)
            {
                OpenLogFile(this.lblDBValLauncherErrors.Tag.ToString());
            }
        }

        /// <summary>
        /// Connects over RDP to the launcher named by its log file.
        /// </summary>
        private void connectToLauncherRDPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.lblDBValLauncherErrors.Tag != null)
            {
                FileInfo file = new FileInfo(this.lblDBValLauncherErrors.Tag.ToString());
                // Removes ".log" from the name, so "LNCH01.log" connects to "LNCH01".
                OpenRDPConnection(file.Name.Substring(0, file.Name.Length - 4));
            }
        }

        /// <summary>
        /// Left clicks open the launcher log; a right click opens the context menu instead.
        /// </summary>
        private void lblValLauncherErrors_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.lblDBValLauncherErrors.Tag != null)
                {
                    OpenLogFile(this.lblDBValLauncherErrors.Tag.ToString());
                }
            }
        }

        /// <summary>
        /// Runs once the form is first displayed, after the status loaded in
        /// subDashboardActive_Load.
        /// </summary>
        private void subDashboardActive_Shown(object sender, EventArgs e)
        {
            // Only a base phase running at first display makes frmMain show its form message.
            if (this.StatusMessage.BasePhaseRunning)
            {
                ((frmMain)this.Parent.Parent.Parent.Parent).ShowFormMessage();
            }
        }

        private void openFolderToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens the folder of the workload log recorded in the session link's Tag.
            OpenLogFileFolder(this.lblDBValSessionErrors.Tag.ToString());
        }

        private void openFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the folder of the launcher log recorded in the launcher link's Tag.
            OpenLogFileFolder(this.lblDBValLauncherErrors.Tag.ToString());
        }

     }
}
