/*
 * Shows a window, or a tray icon when hidden, that watches a share folder for the active test and
 * displays how many files sit in each of six folders under that test's Monitor folder. On Shown it
 * works out the share from JALDANIX.ini next to the executable or from the executable's own path,
 * quits if another monitor's Running.txt heartbeat stays fresh, and starts
 * MainSessionMonitorThread. That thread cycles Startup, StartThreads, MonitorThreads and Shutdown,
 * starting and joining six MonitorThread workers and rewriting the heartbeat on every pass.
 * Workers share CounterCache under a lock and reach the labels only through BeginInvoke, and the
 * UI thread stops them through the volatile flags KeepAlive and CountersAlive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Trinet.Networking;
using Login.ControlLibrary.Controls;

namespace SessionMonitor
{
    public partial class frmMain : Form
    {
        #region "Fields"

        /// <summary>
        /// Background thread running MainSessionMonitorThread; StopSessionMonitorThreads joins it
        /// after the six counter threads.
        /// </summary>
        private Thread SessionMonitorThread;
        /// <summary>
        /// Each of the six counter threads runs MonitorThread with its own MonitorThreadType. They
        /// are created in the StartThreads state and joined in the Shutdown state or by
        /// StopSessionMonitorThreads.
        /// </summary>
        private Thread thrdMonitorActive;
        private Thread thrdMonitorLaunched;
        private Thread thrdMonitorLogoff;
        private Thread thrdMonitorLogon;
        private Thread thrdMonitorBasePhaseActive;
        private Thread thrdMonitorBasePhaseComplete;
        private NotifyIcon iconTray;
        private Panel pnlHdr;
        private Panel pnlHdrInfo;
        private ContextMenuStrip ctxMenuTray;
        private ToolStripMenuItem tsiShow;
        private ToolStripMenuItem tsiExit;
        private PictureBox pbLogo;
        private ExtendedLabel lblHeader;
        private FlatButton btnBrowse;
        private ExtendedLabel lblLocation;
        private TextBox txtJALDANIXShare;
        private FlatButton btnExit;
        private FlatButton btnAction;
        private ExtendedLabel lblStatusHdr;
        private ExtendedLabel lblTestNameHdr;
        private ExtendedLabel lblLaunchedHdr;
        private ExtendedLabel lblActiveHdr;
        private ExtendedLabel lblLogonHdr;
        private ExtendedLabel lblLogoffHdr;
        private ExtendedLabel lblStatusValue;
        private ExtendedLabel lblTestNameValue;
        private ExtendedLabel lblLaunchedValue;
        private ExtendedLabel lblLogonValue;
        private ExtendedLabel lblActiveValue;
        private ExtendedLabel lblLogoffValue;
        private FolderBrowserDialog dlgVSIshare;
        private ExtendedLabel lblBasePhaseCompleteValue;
        private ExtendedLabel lblBasePhaseHdr;
        private ExtendedLabel lblBasePhaseActiveValue;
        private ExtendedLabel extendedLabel2;

        /// <summary>
        /// Share root that every path in this class is built from; written on the UI thread and
        /// read by the worker threads.
        /// </summary>
        public string JALDANIXShare = "";
        public bool InvalidArgument = false;
        
        /// <summary>
        /// True while monitoring has been started; btnAction_Click uses it to choose between
        /// starting and stopping.
        /// </summary>
        private bool SessionMonitorStarted = false;
        /// <summary>
        /// Set once by CloseSessionMonitor so that any further call returns at once.
        /// </summary>
        private bool ClosingMonitor = false;
        /// <summary>
        /// Folder of the executable; JALDANIX.ini is read from and written to here.
        /// </summary>
        private string AppPath = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// Last file count written per LogFileType key, so a counter thread writes its log file and
        /// label only when the count changes; clearing it makes every count be written again on the
        /// next pass.
        /// </summary>
        private Dictionary<string, int> CounterCache = new Dictionary<string, int>();

        /// <summary>
        /// Ends the MainSessionMonitorThread loop and cuts WaitCycles short when false; volatile
        /// because the UI thread writes it and a worker reads it.
        /// </summary>
        private volatile bool KeepAlive = true;
        /// <summary>
        /// Current step of the main loop's state machine; the main thread moves it between states
        /// and StopSessionMonitorThreads sets it to Stopped.
        /// </summary>
        private volatile SessionMonitorState TestState = SessionMonitorState.Startup;
        /// <summary>
        /// Active test name as found by CheckActiveTest, empty when there is none; counter threads
        /// put it into every path they read.
        /// </summary>
        private volatile string ActivetestName = "";
        /// <summary>
        /// Keeps the six counter loops running; it is cleared on Shutdown and on stop, and then the
        /// threads are joined.
        /// </summary>
        private volatile bool CountersAlive = true;

        #endregion

        #region "Singlestring delegate"

        /// <summary>
        /// Used with BeginInvoke so SetAction and UpdateTestname can call themselves again on the
        /// UI thread.
        /// </summary>
        private delegate void SingleStringDelegate(string StringArg);
        /// <summary>
        /// Same re-entry for UpdateCounter with its two arguments.
        /// </summary>
        private delegate void UpdateCounterDelegate(MonitorThreadType MonitorType, int Number);

        #endregion

        #region "Enumerations"

        /// <summary>
        /// States of MainSessionMonitorThread; the loop compares them only for equality, so their
        /// numeric values play no part there.
        /// </summary>
        private enum SessionMonitorState
        {
            Startup = 0,
            Stopped = 1,
            StartThreads = 2,
            MonitorThreads = 4,
            Shutdown = 8
        }

        /// <summary>
        /// Chooses which Monitor subfolder a counter thread watches and which label it updates;
        /// MonitorThread maps each value to a folder name.
        /// </summary>
        private enum MonitorThreadType
        {
            Active = 0,
            Launched = 1,
            Logoff = 2,
            Logon = 4,
            BasePhaseActive = 8,
            BasePhaseComplete = 16
        }

        #endregion

        #region "DLLImports"

        /// <summary>
        /// Win32 INI reader used by ReadINIValue; it fills the StringBuilder with the value, or
        /// with the default when the key is missing.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string Section, string Key, string DefaultValue, StringBuilder retVal, int Size, string filePath);

        /// <summary>
        /// ANSI entry point of the Win32 INI writer, wrapped by WriteINIValue.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]
        private static extern long WriteValueA(string lpApplicationName,
                                string lpKeyName,
                                string lpString,
                                string lpFileName);

        #endregion
        /// <summary>
        /// Builds the controls, hooks MyHandler to every unhandled exception in the AppDomain, and
        /// sends Trace output to %temp%\JALDANIX\log\JALDANIX_SM.log.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            System.AppDomain CurrentDomain = System.AppDomain.CurrentDomain;
            CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(MyHandler);
            //if directory doenst exist create directory, if directory exists then continue
            if (!System.IO.Directory.Exists(Environment.ExpandEnvironmentVariables("%temp%\\JALDANIX\\log\\")))
            {
                // The folder has to exist before the TextWriterTraceListener below opens its log
                // file inside it.
                System.IO.Directory.CreateDirectory(Environment.ExpandEnvironmentVariables("%temp%\\JALDANIX\\log\\"));
            }

            TextWriterTraceListener logfile = new TextWriterTraceListener(Environment.ExpandEnvironmentVariables("%temp%\\JALDANIX\\log\\JALDANIX_SM.log"));
            logfile.Name = "TextLogger";
            logfile.TraceOutputOptions = TraceOptions.DateTime;

            System.Diagnostics.Trace.Listeners.Add(logfile);
            // AutoFlush writes each Trace message to the file at once instead of holding it in a
            // buffer.
            System.Diagnostics.Trace.AutoFlush = true;
        }

        /// <summary>
        /// Shows the message and stack trace of any exception that reaches the AppDomain unhandled,
        /// whichever thread raised it.
        /// </summary>
        private static void MyHandler(object sender, System.UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            System.Windows.Forms.MessageBox.Show("MyHandler caught : " + e.Message + Environment.NewLine + e.StackTrace);
        }

        #region "Form events"

        private void iconTray_DoubleClick(object sender, EventArgs e)
        {
            ShowSessionMonitorWindow();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // The tray icon is shown only while the window is hidden.
            iconTray.Visible = !this.Visible;
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the window and leaves only the tray icon; ShowSessionMonitorWindow
            // brings it back.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Visible = false;
                iconTray.Visible = true;
            }
        }

        private void tsiShow_Click(object sender, EventArgs e)
        {
            ShowSessionMonitorWindow();
        }

        private void tsiExit_Click(object sender, EventArgs e)
        {
            CloseSessionMonitor();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window by any means stops the threads and saves the share before the
            // application exits.
            CloseSessionMonitor();
        }

        private void pnlHdrInfo_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(Color.FromArgb(220, 220, 220), 1);
            Graphics g = e.Graphics;
            // Draws a 1-pixel grey rule along the bottom edge of the info panel: with a pen width
            // of 1 the line sits at y = Height - 1, which is 71 for the 72-pixel panel.
            g.DrawLine(p, 0, this.pnlHdrInfo.Height - p.Width, this.pnlHdrInfo.Width, this.pnlHdrInfo.Height - p.Width);
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            //In case the user sets an incorrect manual path
            JALDANIXShare = this.txtJALDANIXShare.Text;
            
            // Stop branch: joins all worker threads, then sets the six counter labels back to
            // their starting text "0".
            if (SessionMonitorStarted)
            {
                SetAction("Stopping threads");
                StopSessionMonitorThreads(true);
                SessionMonitorStarted = false;
                btnAction.Text = "start";
                // As in the Shutdown state: the first pass after the next start writes every count again.
                CounterCache.Clear();
                lblActiveValue.Text = "0";
                lblLaunchedValue.Text = "0";
                lblLogoffValue.Text = "0";
                lblLogonValue.Text =  "0";
                lblBasePhaseActiveValue.Text = "0";
                lblBasePhaseCompleteValue.Text =  "0";
            }
            else
            {
                // Start branch: the heartbeat check can block for about 8 seconds or exit the
                // application, and StartSessionMonitorThreads sets the button back to "start" if
                // the share is blank or missing.
                checkForAnotherSessionMonitor();
                SetAction("Starting threads");
                SessionMonitorStarted = true;
                btnAction.Text = "stop";
                StartSessionMonitorThreads();
            }

        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            CloseSessionMonitor();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Opens the folder dialog at the typed path when that folder exists; otherwise the
            // dialog keeps its own start folder.
            if (txtJALDANIXShare.Text.Trim() != "" && Directory.Exists(txtJALDANIXShare.Text))
            {
                dlgVSIshare.SelectedPath = txtJALDANIXShare.Text;
            }

            if (dlgVSIshare.ShowDialog() == DialogResult.OK)
            {
                txtJALDANIXShare.Text = dlgVSIshare.SelectedPath;
                //In case the user makes a new manual selection
                JALDANIXShare = txtJALDANIXShare.Text;
            }
        }

        /// <summary>
        /// Treats another monitor as running when its Running.txt in the share was written within
        /// the last 5 seconds. A fresh file is checked again after an 8-second wait, so a monitor
        /// that has just stopped is not taken for a live one, while a live one keeps rewriting the
        /// file through Heartbeat.
        /// </summary>
        private void checkForAnotherSessionMonitor()
        {
            SetAction("Checking for another session monitor");
            btnAction.Text = "wait...";
            btnAction.Enabled = false;
            // Lets the disabled button and the new status text paint before the check can block.
            Application.DoEvents();
            //lock the button so no one presses it twice
            string HeartbeatFile = this.JALDANIXShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_SessionMonitorStatus" + Path.DirectorySeparatorChar + "Running.txt";

            if (File.Exists(HeartbeatFile))
            {
                FileInfo finfo = new FileInfo(HeartbeatFile);
                // A file written 3 s ago gives 3 and leads to the wait; one written 20 s ago skips
                // the check entirely.
                TimeSpan timesincelastwrite = DateTime.Now - finfo.LastWriteTime;

                if (timesincelastwrite.TotalSeconds <= 5)
                {
                    // It hasnt been 5 seconds, so check again for another 8 seconds
                    DateTime Starttime = DateTime.Now;
                    timesincelastwrite = DateTime.Now - Starttime;
                    // Busy wait of 8 seconds that keeps the window responsive by pumping messages
                    // on every pass.
                    while (timesincelastwrite.TotalSeconds < 8)
                    {
                        timesincelastwrite = DateTime.Now - Starttime;
                        Application.DoEvents();
                    }
                    //check again if the other session monitor wrote another heartbeat
                    finfo = new FileInfo(HeartbeatFile);
                    timesincelastwrite = DateTime.Now - finfo.LastWriteTime;
                    // Still fresh after the wait means another process kept writing the file, so
                    // this instance quits.
                    if (timesincelastwrite.TotalSeconds <= 5)
                    {
                        MessageBox.Show("Another session monitor is already running in the given share.\nTo prevent errors this one will close", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Application.Exit();
                    }
                }
            }
            // dont forget to unlock the button
            btnAction.Enabled = true;
        }

        private void txtJALDANIXShare_TextChanged(object sender, EventArgs e)
        {
            // The action button works only with a non-blank share path.
            if (this.txtJALDANIXShare.Text.Trim() != "")
            {
                this.btnAction.Enabled = true;
            }
            else
            {
                this.btnAction.Enabled = false;
            }
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            try {
                //Seeing if a manual share path is supplied
                if (File.Exists(AppPath + Path.DirectorySeparatorChar + "JALDANIX.ini"))
                {
                    // Value of key SessionMonitor in section JALDANIX, or "" when the key is
                    // missing; CloseSessionMonitor writes the same key on exit.
                    JALDANIXShare = ReadINIValue("JALDANIX", "SessionMonitor", AppPath + Path.DirectorySeparatorChar + "JALDANIX.ini", "");
                    if (JALDANIXShare.Trim() != "")
                    {
                        //trying to Set the share from a manual path is the directory is local
                        LocalShare();
                    }
                }
                else if (AppPath.StartsWith(@"\\"))
                {
                    // On a UNC path the share root is taken as the folder above
                    // \_VSI_Binaries\Launcher. If the executable is somewhere else, the path
                    // is left unchanged.
                    JALDANIXShare = AppPath.Replace(@"\_VSI_Binaries\Launcher", "");
                    LocalShare();
                }
                //if there is no ini file and the path is local, the application path is used
                else
                {

                    // For example C:\Tools\_VSI_Binaries\Launcher becomes C:\Tools; a path without
                    // that part is left as it is.
                    JALDANIXShare = AppPath.Replace(Path.DirectorySeparatorChar + "_VSI_Binaries" + Path.DirectorySeparatorChar + "Launcher", "");
                }
            }
            catch(Exception ex)
            {
                // Any failure while working out the share is reported, and startup goes on with
                // whatever JALDANIXShare holds at that point.
                MessageBox.Show("There has been an error. Please contact support" +  "\n\n" + ex.Message);
            }


            if (JALDANIXShare.Trim() != "")
            {
                this.txtJALDANIXShare.Text = JALDANIXShare;
            }

            // Runs before the threads start, so a second monitor on the same share quits before
            // writing a heartbeat of its own.
            checkForAnotherSessionMonitor();
            //We dont want to let the user change the VSIshare after the the start of the session monitor
            txtJALDANIXShare.ReadOnly = true;
            StartSessionMonitorThreads();

        }



        /// <summary>
        /// Turns a UNC path that points at this machine into a local path. "localhost" is replaced
        /// by the machine name, then each local share whose string form begins the path has that
        /// prefix swapped for the share's local folder. For example, if a share's string form is
        /// \\pc\vsi and its Path is D:\, then \\pc\vsi\cfg leaves "\cfg", drops the leading
        /// backslash so no double separator appears, and becomes D:\cfg. Apart from the inserted
        /// share folder, the result is lowercase.
        /// </summary>
        private void LocalShare()
        {
            JALDANIXShare = JALDANIXShare.ToLower().Replace("localhost", System.Environment.MachineName);
            ShareCollection sharecollection = ShareCollection.LocalShares;
            foreach (Share share in sharecollection)
            {
                if (JALDANIXShare.ToLower().StartsWith(share.ToString().ToLower()))
                {
                    if (JALDANIXShare.ToLower().Replace(share.ToString().ToLower(), "").StartsWith(@"\") && share.Path.EndsWith("\\"))
                    {
                        string lastpath = JALDANIXShare.ToLower().Replace(share.ToString().ToLower(), "");
                        lastpath = lastpath.Substring(1);
                        JALDANIXShare = share.Path + lastpath;
                        // A match whose share folder ends in a separator ends the search; a match
                        // in the other branch keeps testing the remaining shares against the
                        // rewritten path.
                        break;
                    }
                    else
                    {
                        JALDANIXShare = JALDANIXShare.ToLower().Replace(share.ToString().ToLower(), share.Path);
                    }
                }
            }
        }

        private void ActiveTestWatcher()
        {
        }
        #endregion

        #region "Utility functions"
        /// <summary>
        /// Decides whether monitoring should run or go on, and is called by the main thread in each
        /// state. A single valid active-test file means yes. Otherwise any *.PrepTest file means no
        /// and clears the test name, and with neither kind of file present it still returns true.
        /// </summary>
        private Boolean keepGoing()
        {
            if (CheckActiveTest())
            {
                return true;
            }

            // Only the share's top folder is searched, not its subfolders.
            string[] ftest = System.IO.Directory.GetFiles(this.JALDANIXShare, "*.PrepTest", System.IO.SearchOption.TopDirectoryOnly);
            if (ftest.Length > 0)
            {
                ActivetestName = "";
                UpdateTestname(ActivetestName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when the share's top folder holds exactly one *.IsActiveTest file and that
        /// file's name starts with "!!!_"; two or more such files count as no active test.
        /// ActivetestName and its label are updated only when the found name differs from the
        /// stored one.
        /// </summary>
        private bool CheckActiveTest()
        {
            bool ATFound = false;
            string[] fatest = System.IO.Directory.GetFiles(this.JALDANIXShare, "*.IsActiveTest", System.IO.SearchOption.TopDirectoryOnly);
            if (fatest.Length > 0)
            {
                if (fatest.Length > 1)
                {
                    ATFound = false;
                }
                else
                {
                    foreach (string testname in fatest)
                    {
                        FileInfo ftestname = new FileInfo(testname);
                        if (ftestname.Name.StartsWith("!!!_"))
                        {
                            string NewActiveTest = ftestname.Name.Substring(4).Replace(".IsActiveTest", "");
                            if (NewActiveTest != ActivetestName)
                            {
                                // Strips the 4-character prefix and the 13-character
                                // ".IsActiveTest" suffix: "!!!_Run1.IsActiveTest" is 21 characters
                                // long, so Substring(4, 21 - 4 - 13) gives "Run1".
                                ActivetestName = ftestname.Name.Substring(4, ftestname.Name.Length - 4 - 13);
                                UpdateTestname(ActivetestName);
                            }
                            ATFound = true;
                            break;
                        }
                    }
                }
            }
            return ATFound;
        }


        private void CloseSessionMonitor()
        {
            // Mono's Application.Exit raises FormClosing again, which calls this again; .NET ignores the inner Exit.
            if (ClosingMonitor)
            {
                return;
            }
            ClosingMonitor = true;
            SetAction("Waiting for threads to finish");
            // Passes false so the status line keeps "Waiting for threads to finish" while the
            // joins run.
            StopSessionMonitorThreads(false);
            JALDANIXShare = this.txtJALDANIXShare.Text;
            // The share in use is saved to JALDANIX.ini next to the executable, and frmMain_Shown
            // reads it back on the next start.
            WriteINIValue("JALDANIX", "SessionMonitor", JALDANIXShare, AppPath + Path.DirectorySeparatorChar + "JALDANIX.ini");
            Application.Exit();
        }

        private void GetActiveTestName()
        {

        }

        /// <summary>
        /// Rewrites _VSI_Configuration\_SessionMonitorStatus\Running.txt in the share with the
        /// current time as yyyyMMddHHmmss. checkForAnotherSessionMonitor judges liveness by the
        /// file's last-write time, not its content. It is called at the end of every main-loop
        /// pass, and passes in the waiting states last about 3 to 4 seconds, inside that check's
        /// 5-second window.
        /// </summary>
        private void Heartbeat()
        {
            string Path = JALDANIXShare + System.IO.Path.DirectorySeparatorChar + "_VSI_Configuration" + System.IO.Path.DirectorySeparatorChar + "_SessionMonitorStatus";
            bool IsDirAvailable = false;
            try
            {
                if (!Directory.Exists(Path))
                {
                    Directory.CreateDirectory(Path);
                    IsDirAvailable = true;
                }
                else
                {
                    IsDirAvailable = true;
                }
            }
            catch { } //If you dont have access rights, no worries because you dont need a heartbeat.

            if (IsDirAvailable)
            {
                // false turns off appending, so the file is overwritten and holds a single
                // timestamp.
                using (StreamWriter sw = new StreamWriter(Path + System.IO.Path.DirectorySeparatorChar + "Running.txt", false))
                {
                    sw.Write(DateTime.Now.ToString("yyyyMMddHHmmss"));
                }
            }
        }

        /// <summary>
        /// Reports a file as locked when it cannot be opened for read-write while others may only
        /// read; any IOException, including one for a missing file, gives true. When the open
        /// succeeds, the stream is closed at once.
        /// </summary>
        private bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;
            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// Runs until KeepAlive is cleared. Startup waits for keepGoing, StartThreads launches the
        /// six counters, and MonitorThreads rechecks keepGoing about every 3 seconds. Shutdown
        /// stops and joins the counters, zeroes the display and returns to Startup, so a following
        /// test is picked up without a restart.
        /// </summary>
        private void MainSessionMonitorThread()
        {
            SetAction("Waiting for test to start");
            while (KeepAlive)
            {
                if (TestState == SessionMonitorState.Startup)
                {

                    if (keepGoing())
                    {
                        SetAction("Running");
                        TestState = SessionMonitorState.StartThreads;
                    }
                    else
                    {
                        // Not ready yet: waits about 1 s in WaitCycles plus 30 steps of 100 ms,
                        // roughly 4 s, before checking again. The 30 steps always run, because
                        // WaitCycles(100) sleeps once even when KeepAlive is false.
                        WaitCycles(1000);
                        int WaitedTimeS = 0;
                        while (WaitedTimeS < 3000)
                        {
                            WaitCycles(100);
                            WaitedTimeS += 100;
                            Application.DoEvents();
                        }
                    }
                }
                else if (TestState == SessionMonitorState.StartThreads)
                {
                    // keepGoing is asked again because the share may have changed since the
                    // Startup check.
                    if (keepGoing())
                    {
                        // Has to be true before the threads start, or their loops would end at
                        // once after an earlier Shutdown cleared it.
                        CountersAlive = true;
                        //The actual monitor threads.
                        thrdMonitorActive = new Thread(new ParameterizedThreadStart(MonitorThread));
                        thrdMonitorLaunched = new Thread(new ParameterizedThreadStart(MonitorThread));
                        thrdMonitorLogoff = new Thread(new ParameterizedThreadStart(MonitorThread));
                        thrdMonitorLogon = new Thread(new ParameterizedThreadStart(MonitorThread));
                        thrdMonitorBasePhaseActive = new Thread(new ParameterizedThreadStart(MonitorThread));
                        thrdMonitorBasePhaseComplete = new Thread(new ParameterizedThreadStart(MonitorThread));
                        // Each thread gets its MonitorThreadType as the start argument, and
                        // MonitorThread casts it back.
                        thrdMonitorActive.Start(MonitorThreadType.Active);
                        thrdMonitorLaunched.Start(MonitorThreadType.Launched);
                        thrdMonitorLogoff.Start(MonitorThreadType.Logoff);
                        thrdMonitorLogon.Start(MonitorThreadType.Logon);
                        thrdMonitorBasePhaseActive.Start(MonitorThreadType.BasePhaseActive);
                        thrdMonitorBasePhaseComplete.Start(MonitorThreadType.BasePhaseComplete);
                        TestState = SessionMonitorState.MonitorThreads;
                    }
                    else
                    {
                        SetAction("Waiting for test to start");
                        TestState = SessionMonitorState.Startup;
                    }
                }
                else if (TestState == SessionMonitorState.MonitorThreads)
                {
                    if (keepGoing())
                    {
                        int WaitedTimeS = 0;
                        while (WaitedTimeS < 3000)
                        {
                            WaitCycles(100);
                            WaitedTimeS += 100;
                            Application.DoEvents();
                        }
                    }
                    else
                    {
                        // Shutdown is handled on the next pass of the loop, after this pass's
                        // heartbeat.
                        TestState = SessionMonitorState.Shutdown;
                    }
                }
                else if (TestState == SessionMonitorState.Shutdown)
                {
                    //Dispose the monitor threads
                    CountersAlive = false;
                    // Each join waits for that counter's current pass to end, including its 500 ms
                    // sleep.
                    if (thrdMonitorActive != null && thrdMonitorActive.IsAlive) thrdMonitorActive.Join();
                    if (thrdMonitorLaunched != null && thrdMonitorLaunched.IsAlive) thrdMonitorLaunched.Join();
                    if (thrdMonitorLogoff != null && thrdMonitorLogoff.IsAlive) thrdMonitorLogoff.Join();
                    if (thrdMonitorLogon != null && thrdMonitorLogon.IsAlive) thrdMonitorLogon.Join();
                    if (thrdMonitorBasePhaseActive != null && thrdMonitorBasePhaseActive.IsAlive) thrdMonitorBasePhaseActive.Join();
                    if (thrdMonitorBasePhaseComplete != null && thrdMonitorBasePhaseComplete.IsAlive) thrdMonitorBasePhaseComplete.Join();

                    // Cleared after the joins, when no counter thread uses it any more; the next
                    // test's first pass then writes every count.
                    CounterCache.Clear();
                    SetAction("Waiting for test to start");
                    // UpdateCounter passes these to the UI thread, so the labels show 0 until the
                    // next test's counts arrive.
                    UpdateCounter(MonitorThreadType.Active, 0);
                    UpdateCounter(MonitorThreadType.Launched, 0);
                    UpdateCounter(MonitorThreadType.Logoff, 0);
                    UpdateCounter(MonitorThreadType.Logon, 0);
                    UpdateCounter(MonitorThreadType.BasePhaseActive, 0);
                    UpdateCounter(MonitorThreadType.BasePhaseComplete, 0);
                    TestState = SessionMonitorState.Startup;
                }
                Heartbeat(); //Update the heartbeat

            }
        }

        /// <summary>
        /// Counts the files directly in _VSI_Logfiles\&lt;active test&gt;\Monitor\&lt;folder&gt;
        /// every 500 ms until CountersAlive is cleared. When the count differs from CounterCache,
        /// or on the first pass after a clear, it writes the number into &lt;folder&gt;.log beside
        /// that folder and shows it on the matching label. The path is rebuilt on each pass from
        /// JALDANIXShare and ActivetestName, so it follows a change of test, and a missing folder
        /// counts as 0.
        /// </summary>
        private void MonitorThread(object MonitorType)
        {
            MonitorThreadType MonitorEnum = (MonitorThreadType)MonitorType;
            string LogFileType = "";
            switch (MonitorEnum)
            {
                case MonitorThreadType.Active:
                    LogFileType = "ActiveSessions";
                    break;
                case MonitorThreadType.Launched:
                    LogFileType = "LaunchedSessions";
                    break;
                case MonitorThreadType.Logoff:
                    LogFileType = "Logoff";
                    break;
                case MonitorThreadType.Logon:
                    LogFileType = "Logon";
                    break;
                case MonitorThreadType.BasePhaseActive:
                    LogFileType = "BasePhaseSessions";
                    break;
                case MonitorThreadType.BasePhaseComplete:
                    LogFileType = "BasePhaseCompleted";
                    break;
            }

            // A value outside the six cases leaves LogFileType empty, and the thread ends at once.
            if (LogFileType != "")
            {
                while (CountersAlive)
                {
                    string MonitorPath = JALDANIXShare + System.IO.Path.DirectorySeparatorChar + "_VSI_Logfiles" + System.IO.Path.DirectorySeparatorChar + ActivetestName + System.IO.Path.DirectorySeparatorChar + "Monitor" + System.IO.Path.DirectorySeparatorChar + LogFileType;
                    int fcount = 0;
                    if (Directory.Exists(MonitorPath))
                    {
                        // GetFiles with no pattern lists only the files in that folder, so the
                        // .log file written one level up is never counted.
                        string[] monitorfiles = Directory.GetFiles(MonitorPath);
                        fcount = monitorfiles.Length;
                    }

                    bool WriteCount = false;
                    // CounterCache is one Dictionary shared by all six counting threads, so it is locked.
                    lock (CounterCache)
                    {
                        // For example, if the cache holds 10 for LaunchedSessions and 12 files are
                        // found, the entry becomes 12 and the count is written; finding 12 again
                        // next time writes nothing.
                        if (CounterCache.ContainsKey(LogFileType))
                        {
                            if (CounterCache[LogFileType] != fcount)
                            {
                                WriteCount = true;
                                CounterCache[LogFileType] = fcount;
                            }
                        }
                        else
                        {
                            WriteCount = true;
                            CounterCache.Add(LogFileType, fcount);
                        }
                    }

                    if (WriteCount)
                    {
                        // The log file is written only when the test's Monitor folder exists, but
                        // the label is updated either way.
                        if (Directory.Exists(JALDANIXShare + System.IO.Path.DirectorySeparatorChar + "_VSI_Logfiles" + System.IO.Path.DirectorySeparatorChar + ActivetestName + System.IO.Path.DirectorySeparatorChar + "Monitor"))
                        {
                            string filepath = JALDANIXShare + System.IO.Path.DirectorySeparatorChar + "_VSI_Logfiles" + System.IO.Path.DirectorySeparatorChar + ActivetestName + System.IO.Path.DirectorySeparatorChar + "Monitor" + System.IO.Path.DirectorySeparatorChar + LogFileType + ".log";
                            FileStream streamname = null;
                            bool excep = true;
                            // Retries every 100 ms for as long as the file cannot be opened. The
                            // retry does not look at CountersAlive, so a stop waits until the open
                            // succeeds.
                            while (excep)
                            {
                                try
                                {
                                    // Create truncates, so a shorter number leaves no old digits behind.
                                    streamname = File.Open(filepath, FileMode.Create, FileAccess.Write, FileShare.Read);
                                    if (streamname != null)
                                    {
                                        excep = false;
                                    }
                                }
                                catch
                                {
                                    Thread.Sleep(100);
                                }
                            }

                            // The count is written as decimal text, such as "12".
                            using (StreamWriter streamtowrite = new StreamWriter(streamname))
                            {
                                streamtowrite.Write(fcount);
                            }

                            streamname.Close();
                        }
                        UpdateCounter(MonitorEnum, fcount);
                    }
                    // Sets the polling rate; a join waits at most this long plus one pass.
                    Thread.Sleep(500);
                }
            }
        }

        private string ReadINIValue(string Section, string Key, string File)
        {
            return ReadINIValue(Section, Key, File, null);
        }

        /// <summary>
        /// Reads up to 1024 characters and ignores the call's return value. A missing file or key
        /// gives DefaultValue, or an empty string when DefaultValue is null.
        /// </summary>
        private string ReadINIValue(string Section, string Key, string File, string DefaultValue)
        {
            StringBuilder sValue = new StringBuilder(1024);
            GetPrivateProfileString(Section, Key, DefaultValue, sValue, 1024, File);
            return sValue.ToString();
        }

        /// <summary>
        /// Sets the status line from any thread. Off the UI thread it posts itself back with
        /// BeginInvoke, which does not wait, so a worker calling it never blocks on a UI thread
        /// that is busy joining that worker.
        /// </summary>
        private void SetAction(string Action)
        {
            if (this.lblStatusValue.InvokeRequired)
            {
                this.lblStatusValue.BeginInvoke(new SingleStringDelegate(SetAction), new object[] { Action });
            }
            else
                this.lblStatusValue.Text = Action;
        }

        /// <summary>
        /// Switches between the window and the tray icon; showing the window also clears the
        /// minimized state it had when frmMain_Resize hid it.
        /// </summary>
        private void ShowSessionMonitorWindow()
        {
            if (this.Visible)
            {
                this.Visible = false;
                iconTray.Visible = true;
            }
            else
            {
                this.Visible = true;
                iconTray.Visible = false;
                this.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Starts monitoring only when the share path is non-blank and exists. It sets the flags
        /// and state to their starting values, locks the path controls and runs
        /// MainSessionMonitorThread as a background thread, which does not keep the process alive.
        /// A blank path only resets the UI through StopSessionMonitorThreads, and a missing folder
        /// also shows an error.
        /// </summary>
        private void StartSessionMonitorThreads()
        {
            if (JALDANIXShare.Trim() != "")
            {
                if (Directory.Exists(JALDANIXShare))
                {
                    SessionMonitorStarted = true;
                    KeepAlive = true;
                    CountersAlive = true;
                    TestState = SessionMonitorState.Startup;
                    
                    txtJALDANIXShare.ReadOnly = true;
                    btnBrowse.Enabled = false;
                    btnAction.Text = "stop";

                    SessionMonitorThread = new Thread(new ThreadStart(MainSessionMonitorThread));
                    SessionMonitorThread.IsBackground = true;
                    SessionMonitorThread.Start();
                }
                else
                {
                    StopSessionMonitorThreads(true);
                    MessageBox.Show("Could not find VSIshare." + "\r\n" + "Please enter the correct VSIshare location and press \"start\" to start the Session Monitor.", "Could not find VSIshare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                StopSessionMonitorThreads(true);
            }
        }

        /// <summary>
        /// Clears both run flags, then blocks the UI thread while it joins the six counter threads
        /// and the main thread; these joins can end because worker UI updates go through
        /// BeginInvoke. Afterwards the controls return to their stopped state and the test name
        /// shows "None". Passing false for UpdateAction keeps the current status text.
        /// </summary>
        private void StopSessionMonitorThreads( bool UpdateAction)
        {
            KeepAlive = false;
            CountersAlive = false;
            btnAction.Enabled = false;
            btnAction.Text = "wait...";

            if (thrdMonitorActive != null && thrdMonitorActive.IsAlive) thrdMonitorActive.Join();
            if (thrdMonitorLaunched != null && thrdMonitorLaunched.IsAlive) thrdMonitorLaunched.Join();
            if (thrdMonitorLogoff != null && thrdMonitorLogoff.IsAlive) thrdMonitorLogoff.Join();
            if (thrdMonitorLogon != null && thrdMonitorLogon.IsAlive) thrdMonitorLogon.Join();
            if (thrdMonitorBasePhaseActive != null && thrdMonitorBasePhaseActive.IsAlive) thrdMonitorBasePhaseActive.Join();
            if (thrdMonitorBasePhaseComplete != null && thrdMonitorBasePhaseComplete.IsAlive) thrdMonitorBasePhaseComplete.Join();
            // The main thread is joined last: with KeepAlive false its loop ends after the current
            // pass, which can include about 3 s of fixed waiting.
            if (SessionMonitorThread != null && SessionMonitorThread.IsAlive) SessionMonitorThread.Join();

            SessionMonitorStarted = false;
            if (UpdateAction)
            {
                SetAction("Stopped");
            }

            
            
            txtJALDANIXShare.ReadOnly = false;
            btnBrowse.Enabled = true;
            btnAction.Text = "start";
            btnAction.Enabled = true;
            TestState = SessionMonitorState.Stopped;
            ActivetestName = "";
            UpdateTestname(ActivetestName);
        }

        /// <summary>
        /// Shows Number on the label for the given counter type; off the UI thread it posts itself
        /// again with the same arguments through BeginInvoke.
        /// </summary>
        private void UpdateCounter(MonitorThreadType MonitorType, int Number)
        {
            if (MonitorType == MonitorThreadType.Active)
            {
                if (this.lblActiveValue.InvokeRequired)
                {
                    this.lblActiveValue.BeginInvoke(new UpdateCounterDelegate(UpdateCounter), new object[] { MonitorType, Number });
                }
                else
                    this.lblActiveValue.Text = Number.ToString();
              
            }
            else if (MonitorType == MonitorThreadType.Launched)
            {
                if (this.lblLaunchedValue.InvokeRequired)
                {
                    this.lblLaunchedValue.BeginInvoke(new UpdateCounterDelegate(UpdateCounter), new object[] { MonitorType, Number });
                }
                else
                    this.lblLaunchedValue.Text = Number.ToString();
            }
            else if (MonitorType == MonitorThreadType.Logoff)
            {
                if (this.lblLogoffValue.InvokeRequired)
                {
                    this.lblLogoffValue.BeginInvoke(new UpdateCounterDelegate(UpdateCounter), new object[] { MonitorType, Number });
                }
                else
                    this.lblLogoffValue.Text = Number.ToString();
            }
            else if (MonitorType == MonitorThreadType.Logon)
            {
                if (this.lblLogonValue.InvokeRequired)
                {
                    this.lblLogonValue.BeginInvoke(new UpdateCounterDelegate(UpdateCounter), new object[] { MonitorType, Number });
                }
                else
                    this.lblLogonValue.Text = Number.ToString();
            }
            else if (MonitorType == MonitorThreadType.BasePhaseActive)
            {
                if (this.lblBasePhaseActiveValue.InvokeRequired)
                {
                    this.lblBasePhaseActiveValue.BeginInvoke(new UpdateCounterDelegate(UpdateCounter), new object[] { MonitorType, Number });
                }
                else
                    this.lblBasePhaseActiveValue.Text = Number.ToString();
            }
            else if (MonitorType == MonitorThreadType.BasePhaseComplete)
            {
                if (this.lblBasePhaseCompleteValue.InvokeRequired)
                {
                    this.lblBasePhaseCompleteValue.BeginInvoke(new UpdateCounterDelegate(UpdateCounter), new object[] { MonitorType, Number });
                }
                else
                    this.lblBasePhaseCompleteValue.Text = Number.ToString();
            }
        }

        private void UpdateTestname(string Name)
        {
            if (this.lblTestNameValue.InvokeRequired)
            {
                this.lblTestNameValue.BeginInvoke(new SingleStringDelegate(UpdateTestname), new object[] { Name });
            }
            else
            {
                // A blank name shows "None", the label's starting text.
                if (Name.Trim() == "")
                {
                    this.lblTestNameValue.Text = "None";
                }
                else
                {
                    this.lblTestNameValue.Text = Name;
                }

            }

        }

        /// <summary>
        /// Sleeps in 100 ms steps, mSeconds / 100 of them, and stops early once KeepAlive is false.
        /// At least one step always runs: WaitCycles(1000) sleeps up to 10 steps, while
        /// WaitCycles(100) and WaitCycles(50) sleep exactly one.
        /// </summary>
        private void WaitCycles(int mSeconds)
        {
            int Cycles = (int)(mSeconds / 100);
            int i = 0;
            bool Continue = true;
            while (Continue)
            {
                Thread.Sleep(100);
                i++;
                if (!(i < Cycles && KeepAlive))
                {
                    Continue = false;
                }

            }
        }

        /// <summary>
        /// Stores Value under Key in Section of Filename; the call's result is not checked.
        /// </summary>
        public static void WriteINIValue(string Section, string Key, string Value, string Filename)
        {
            WriteValueA(Section, Key, Value, Filename);
        }
        #endregion
    }
}
