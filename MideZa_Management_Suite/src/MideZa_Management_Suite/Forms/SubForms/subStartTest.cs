/*
 * A WinForms sub form that shows the current test setup and launches the start-test wizard. On
 * Load it reads the current test settings and fills the value labels with the workload, sessions,
 * CSV and command line, the newest log folder and three average launch intervals. The start button
 * checks the license limit and the enabled launcher capacity against the planned session total,
 * then checks one workload setting, and only then builds and shows the wizard. On OK it turns the
 * prepared-test marker file into an active-test file and switches the main form to its dashboard;
 * on any other result it calls StopActiveTest. All state is read from and written to the shared
 * DataManager.Instance.ActiveDataSet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Login.Libraries.DataTypes;
using Login.Libraries.VSIRoamingData;
using Login.Libraries.Reader;
using Login.ControlLibrary.Controls;
using MideZa_Management_Suite.Forms.Wizards.StartTest;
using Login.Libraries.Management;

namespace MideZa_Management_Suite.Forms.SubForms
{
    /// <summary>
    /// Derives from AbstractSubForm and expects to sit four Parent levels below an frmMain, which
    /// the start handler casts to after a successful wizard run.
    /// </summary>
    public class subStartTest : AbstractSubForm
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public subStartTest() : base()
        {
            // Must run before the translation calls below, because those calls receive the control
            // fields it creates and those fields are null until then.
            InitializeComponent();

            // Setup multi language layer
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnStartTest, this);
            // Every label listed here has design-time text equal to its own name; the lblSTVal
            // value labels are left out because subStartTest_Load fills them.
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblHdrStartTest);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblStartTestText);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblHdrTestSettings);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTWorkload);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTSessions);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTDuration);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTPhases);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTLaunchers);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblHdrInterval);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTIntervalCPU);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTIntervalLauncher);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTIntervalHost);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTHdrConnectionSettings);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTCSV);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTCCL);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTHdrLastRun);
            DataManager.Instance.ActiveDataSet.MLT.UpdateControlText(lblSTAt);
        }

        /// <summary>
        /// Checks run in a fixed order: capacity first, then workload settings, then the wizard; a
        /// failed check shows a message box and the wizard is not opened.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {

            // Either limit being below dTotalSessions blocks the start. Example: MaxUsers 100,
            // ActiveCapasity 150, dTotalSessions 120 fails only the license test, so only the
            // license text is shown.
            if (DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.MaxUsers < DataManager.Instance.ActiveDataSet.TestSetupScenario.dTotalSessions ||
                DataManager.Instance.ActiveDataSet.DataLaunchers.ActiveCapasity < DataManager.Instance.ActiveDataSet.TestSetupScenario.dTotalSessions)
            {
                // Messages are appended, so when both limits fail the license text comes first,
                // followed by a blank line and then the capacity text.
                string sErr = "";

                if (DataManager.Instance.ActiveDataSet.VSILicense.LicenseInformation.MaxUsers < DataManager.Instance.ActiveDataSet.TestSetupScenario.dTotalSessions)
                    sErr = sErr + DataManager.Instance.ActiveDataSet.MLT.UpdateText("LicenseMaxUsersTooLowText") + "\n\n";
                if (DataManager.Instance.ActiveDataSet.DataLaunchers.ActiveCapasity < DataManager.Instance.ActiveDataSet.TestSetupScenario.dTotalSessions)
                    sErr += DataManager.Instance.ActiveDataSet.MLT.UpdateText("EnabledCapacityTooLowText");
                
                MessageBox.Show(
                    sErr,
                    DataManager.Instance.ActiveDataSet.MLT.UpdateText("CapacityErrorTitle"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
            else
            {
                // check setttings
                bool bw = false;
                bool bc = false;

                // Any workload setting with ID "Office_version" whose value prints as "0" triggers
                // a warning. The loop does not stop at the first match, so each duplicate entry
                // shows its own warning.
                foreach (VSISetting vs in DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings)
                {
                    if (vs.ID.Equals("Office_version") && ((object)vs.Value).ToString().Equals("0"))
                    {
                        MessageBox.Show(
                            DataManager.Instance.ActiveDataSet.MLT.UpdateText("NoOfficeVersionText"),
                            DataManager.Instance.ActiveDataSet.MLT.UpdateText("NoOfficeVersionTitle"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                        );

                        bw = true;
                    }

                }

                // The wizard is built only when the settings check raised no warning.
                if (!bw && !bc)
                {
                    frmWizard frmWizardStartTest = new frmWizard("wizardThisStartTest");
                    // Clears the test name before the wizard opens, so its steps start without a
                    // leftover name.
                    DataManager.Instance.ActiveDataSet.WizardStartTest.testName = "";

                    // ss means the welcome screen should be skipped, either for this wizard or for
                    // all wizards.
                    bool ss = (DataManager.Instance.ActiveDataSet.WizardStartTest.skipWelcomeScreen || DataManager.Instance.ActiveDataSet.SkipAllWelcomeScreens);

                    wzdSTStep0 s0 = new wzdSTStep0();
                    // Skipping also needs step 0's input check to pass. The last argument is !ss
                    // for the welcome step and ss for the configuration step, so exactly one of
                    // the two is flagged.
                    ss = (s0.ValidateInputConditions() && ss);
                    frmWizardStartTest.WizardSteps.Add(new WizardStep("Welcome to the start test wizard", "Welcome", s0, true, !ss));

                    // Add this manually (to get around automatically adding)
                    frmWizardStartTest.WizardSteps.Add(new WizardStep("Basic test configuration", "Test configuration", new wzdSTStep1(), true, ss));

                    // Remaining steps are appended after the first two, and the list order is the
                    // order in which the wizard receives them.
                    frmWizardStartTest.WizardSteps.Add(new WizardStep("Test name", "Test name", new wzdSTStep2(), true));
                    frmWizardStartTest.WizardSteps.Add(new WizardStep("Launcher workflow", "Launcher workflow", new wzdSTStep3()));
                    frmWizardStartTest.WizardSteps.Add(new WizardStep("Pre and post scripts", "Pre and post scripts", new wzdSTStep4()));
                    frmWizardStartTest.WizardSteps.Add(new WizardStep("Session monitor status", "Session monitor status", new wzdSTStep5()));
                    frmWizardStartTest.WizardSteps.Add(new WizardStep("Launcher check", "Launcher check", new wzdSTStep6()));
                    frmWizardStartTest.WizardSteps.Add(new WizardStep("Finish", "Finish", new wzdSTStep7()));


                    // The four-level Parent chain must end in an frmMain. Otherwise the `as` cast
                    // yields null and the following calls throw NullReferenceException.
                    if (frmWizardStartTest.ShowDialog() == DialogResult.OK)
                    {
                        ConvertPrepToTest();
                        (this.Parent.Parent.Parent.Parent as frmMain).bDashboard = true;
                        (this.Parent.Parent.Parent.Parent as frmMain).SetDashboardMenuItem();
                        (this.Parent.Parent.Parent.Parent as frmMain).selectAndLoadActivePage();
                    }
                    else
                    {
                        // Cancel or any other non-OK result stops the active test on the share and
                        // clears testNameStarted.
                        VSIManagementLibrary.StopActiveTest(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare);
                        DataManager.Instance.ActiveDataSet.WizardStartTest.testNameStarted = "";
                    }

                    // The checkbox state is saved only when the dictionary has more than one entry
                    // and contains key 1. It is kept in memory and also written as "1" or "0" to
                    // the INI file.
                    if ((frmWizardStartTest.CheckBoxStatus.Count > 1) && 
                        (frmWizardStartTest.CheckBoxStatus.ContainsKey(1)))
                    {
                        DataManager.Instance.ActiveDataSet.WizardStartTest.skipWelcomeScreen = frmWizardStartTest.CheckBoxStatus[1].Checked;

                        VSIIniReader.WriteValue("VSI", "SkipStartTestScreen",
                            (DataManager.Instance.ActiveDataSet.WizardStartTest.skipWelcomeScreen ? "1" : "0"), DataManager.Instance.ActiveDataSet.IniFile);
                    }
                }
            }
        }

        /// <summary>
        /// Public and static, so it can run without this form. If VSI.PrepTest is absent it does
        /// nothing. Otherwise it reads TestName and GUID from the file's VSI section and writes the
        /// GUID into a new active-test file, e.g. TestName "Run1" gives "!!!_Run1.IsActiveTest".
        /// </summary>
        public static void ConvertPrepToTest()
        {
            if (File.Exists(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest"))
            {
                string sTestname = VSIIniReader.GetValue("VSI", "TestName", DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest");
                string sTestGUI = VSIIniReader.GetValue("VSI", "GUID", DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest");


                // File.Create overwrites an existing file of the same name.
                StreamWriter sw = new StreamWriter(File.Create(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "!!!_" + sTestname + ".IsActiveTest"));
                sw.Write(sTestGUI);
                sw.Close();
                // The prep file is deleted only after the writer is closed. If writing throws,
                // VSI.PrepTest stays and preTestStarted is not reset.
                File.Delete(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest");

                DataManager.Instance.ActiveDataSet.WizardStartTest.preTestStarted = false;
            }
        }
        
        /// <summary>
        /// Fills every lblSTVal value label; the designer texts for these labels are only
        /// placeholders.
        /// </summary>
        private void subStartTest_Load(object sender, EventArgs e)
        {
            // Values come from ReadCurrentTest, while the interval averages further down use
            // TestSetupScenario and DataLaunchers instead.
            VSITestSettings sr = DataManager.Instance.ActiveDataSet.TestSettings.ReadCurrentTest();

            int active = 0;
            // Counts launchers whose Enabled flag is set; the launcher interval below uses
            // DataLaunchers.ActiveLaunchers rather than this count.
            foreach (VSILauncher sn in DataManager.Instance.ActiveDataSet.DataLaunchers.LaunchersList)
            {
                if (sn.Enabled) { active++; }

            }

            lblSTValWorkload.Text = sr.Workload;
            lblSTValSessions.Text = sr.TotalSessions.ToString();
            lblSTValDuration.Text = sr.TotalTime.ToString();
            lblSTValPhases.Text = sr.TotalPhases.ToString();
            lblSTValLaunchers.Text = active.ToString();

           

            // Three cases: CSV not used, CSV used with a blank path, or a real path. Only a real
            // path keeps the designer font and colour.
            if (sr.UseCSV)
            {
                // A whitespace-only path counts as no file; a null CSVFile would throw here.
                if (sr.CSVFile.Trim() == "")
                {
                    this.lblSTValCSV.Text = "no CSV file selected";
                    // Placeholder texts are shown in italic gray so they stand apart from real
                    // values.
                    System.Drawing.Font myFont = new System.Drawing.Font(this.lblSTValCSV.Font, System.Drawing.FontStyle.Italic);
                    this.lblSTValCSV.Font = myFont;
                    this.lblSTValCSV.ForeColor = System.Drawing.Color.Gray;
                }
                else
                {
                    lblSTValCSV.Text = sr.CSVFile;
                }
            }
            else
            {
                this.lblSTValCSV.Text = "not using CSV file";
                System.Drawing.Font myFont = new System.Drawing.Font(this.lblSTValCSV.Font, System.Drawing.FontStyle.Italic);
                this.lblSTValCSV.Font = myFont;
                this.lblSTValCSV.ForeColor = System.Drawing.Color.Gray;
            }

            lblSTValCCL.Text = sr.CommandLine;

            DirectoryInfo di = null;
            // This share path comes from ApplicationSettings, unlike ConvertPrepToTest, which uses
            // RegistrySettings.VSIShare.
            if (Directory.Exists(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Logfiles"))
            {
                di = new DirectoryInfo(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Logfiles");

                // With no subfolders, di is reset to null, which leads to the "No test run yet"
                // branch.
                if (di.GetDirectories().Length > 0)
                {
                    // Takes the subfolder with the latest UTC creation time as the last run.
                    di = di.GetDirectories().OrderByDescending(d => d.CreationTimeUtc).First();
                }
                else
                {
                    di = null;
                }
            }

            if (di != null)
            {
                this.lblSTValLastRun.Text = di.Name;
                // The folder name varies in width, so the "at" label and the date label are
                // chained after it. Example: name at X 29 with width 88 puts lblSTAt at 117 and,
                // with width 41, the date at 158.
                this.lblSTAt.Location = new System.Drawing.Point(this.lblSTValLastRun.Location.X + this.lblSTValLastRun.Width, this.lblSTAt.Location.Y);
                this.lblSTValLastRunDate.Location = new System.Drawing.Point(this.lblSTAt.Location.X + this.lblSTAt.Width, this.lblSTValLastRunDate.Location.Y);
                // Shows local creation time, although the newest folder was picked by UTC.
                this.lblSTValLastRunDate.Text = di.CreationTime.ToString();
            }
            else
            {
                // Hides the "at" and date labels so only this message remains.
                this.lblSTValLastRun.Text = "No test run yet";
                this.lblSTAt.Visible = false;
                this.lblSTValLastRunDate.Visible = false;
            }



            
            // Calculate Avg Intervals
            int roundDec = 2;
            // Each average is total time divided by sessions per unit, with both steps rounded to
            // two decimals. Example: time 2880, 100 sessions, 2 hosts, 4 CPUs gives 2880/12.5 =
            // 230.4 per CPU and 2880/50 = 57.6 per host.
            double nTotalWaitTime = DataManager.Instance.ActiveDataSet.TestSetupScenario.dTotalTime;
            double nTotalSessions = DataManager.Instance.ActiveDataSet.TestSetupScenario.dTotalSessions;

            // Shows "-" when iCPUNumber is 0. With 0 sessions the inner value is 0 and double
            // division gives Infinity, or NaN if time is also 0, rather than an exception.
            this.lblSTValIntervalCPUAvg.Text = 
                ((DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber > 0) ? 
                Math.Round((double)(nTotalWaitTime / ((double)Math.Round((double)nTotalSessions / 
                ((double)DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber * 
                (double)DataManager.Instance.ActiveDataSet.TestSetupScenario.iCPUNumber), roundDec))), roundDec).ToString() : 
                "-");

            this.lblSTValIntervalHostAvg.Text =
                ((DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber > 0) ?
                Math.Round((double)(nTotalWaitTime / ((double)Math.Round((double)nTotalSessions / 
                DataManager.Instance.ActiveDataSet.TestSetupScenario.iHostsNumber, roundDec))), roundDec).ToString() : 
                "-");

            // Uses ActiveLaunchers from DataLaunchers, so it can differ from the Enabled count
            // shown in lblSTValLaunchers.
            this.lblSTValIntervalLauncherAvg.Text =
                ((DataManager.Instance.ActiveDataSet.DataLaunchers.ActiveLaunchers > 0) ?
                Math.Round((double)(nTotalWaitTime / ((double)Math.Round((double)nTotalSessions / 
                DataManager.Instance.ActiveDataSet.DataLaunchers.ActiveLaunchers, roundDec))), roundDec).ToString() : 
                "-");
        }

        #region Dispose stuff
            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                // components is never assigned, so only base.Dispose does the work here.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            } 

        #endregion

        /// <summary>
        /// Creates and lays out all controls and attaches the only two handlers: btnStartTest.Click
        /// to btnStart_Click and Load to subStartTest_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlNoLaunchers = new System.Windows.Forms.Panel();
            this.lblStartTestText = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblHdrStartTest = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.btnStartTest = new Login.ControlLibrary.Controls.FlatButton();
            this.lblSTValIntervalHostAvg = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTValIntervalLauncherAvg = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTValIntervalCPUAvg = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTIntervalHost = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTIntervalLauncher = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTIntervalCPU = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblHdrInterval = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.lblSTValCCL = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTValCSV = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTCCL = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTCSV = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTHdrConnectionSettings = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.lblSTValLaunchers = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTValPhases = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTValDuration = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTValSessions = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTLaunchers = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTPhases = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTDuration = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTSessions = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTValWorkload = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTWorkload = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblHdrTestSettings = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.lblSTValLastRun = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTHdrLastRun = new Login.ControlLibrary.Controls.FormattedHeaderLabel();
            this.lblSTAt = new Login.ControlLibrary.Controls.FormattedLabel();
            this.lblSTValLastRunDate = new Login.ControlLibrary.Controls.FormattedLabel();
            this.pnlNoLaunchers.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNoLaunchers
            // 
            this.pnlNoLaunchers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNoLaunchers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.pnlNoLaunchers.Controls.Add(this.lblStartTestText);
            this.pnlNoLaunchers.Controls.Add(this.lblHdrStartTest);
            this.pnlNoLaunchers.Controls.Add(this.btnStartTest);
            this.pnlNoLaunchers.Location = new System.Drawing.Point(12, 12);
            this.pnlNoLaunchers.Name = "pnlNoLaunchers";
            this.pnlNoLaunchers.Size = new System.Drawing.Size(792, 69);
            this.pnlNoLaunchers.TabIndex = 5;
            // 
            // lblStartTestText
            // 
            this.lblStartTestText.AutoSize = true;
            this.lblStartTestText.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblStartTestText.ForeColor = System.Drawing.Color.White;
            this.lblStartTestText.Location = new System.Drawing.Point(15, 42);
            this.lblStartTestText.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblStartTestText.Name = "lblStartTestText";
            this.lblStartTestText.Size = new System.Drawing.Size(84, 13);
            this.lblStartTestText.TabIndex = 2;
            this.lblStartTestText.Text = "lblStartTestText";
            // 
            // lblHdrStartTest
            // 
            this.lblHdrStartTest.AutoSize = true;
            this.lblHdrStartTest.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblHdrStartTest.ForeColor = System.Drawing.Color.White;
            this.lblHdrStartTest.Location = new System.Drawing.Point(15, 17);
            this.lblHdrStartTest.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblHdrStartTest.Name = "lblHdrStartTest";
            this.lblHdrStartTest.Size = new System.Drawing.Size(93, 15);
            this.lblHdrStartTest.TabIndex = 1;
            this.lblHdrStartTest.Text = "lblHdrStartTest";
            // 
            // btnStartTest
            // 
            this.btnStartTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(186)))), ((int)(((byte)(212)))));
            this.btnStartTest.Location = new System.Drawing.Point(671, 17);
            this.btnStartTest.Name = "btnStartTest";
            this.btnStartTest.Size = new System.Drawing.Size(102, 38);
            this.btnStartTest.TabIndex = 0;
            this.btnStartTest.Text = "btnStartTest";
            this.btnStartTest.UseVisualStyleBackColor = false;
            this.btnStartTest.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lblSTValIntervalHostAvg
            // 
            this.lblSTValIntervalHostAvg.AutoSize = true;
            this.lblSTValIntervalHostAvg.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTValIntervalHostAvg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTValIntervalHostAvg.Location = new System.Drawing.Point(204, 330);
            this.lblSTValIntervalHostAvg.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValIntervalHostAvg.Name = "lblSTValIntervalHostAvg";
            this.lblSTValIntervalHostAvg.Size = new System.Drawing.Size(13, 13);
            this.lblSTValIntervalHostAvg.TabIndex = 36;
            this.lblSTValIntervalHostAvg.Text = "0";
            // 
            // lblSTValIntervalLauncherAvg
            // 
            this.lblSTValIntervalLauncherAvg.AutoSize = true;
            this.lblSTValIntervalLauncherAvg.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTValIntervalLauncherAvg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTValIntervalLauncherAvg.Location = new System.Drawing.Point(204, 307);
            this.lblSTValIntervalLauncherAvg.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValIntervalLauncherAvg.Name = "lblSTValIntervalLauncherAvg";
            this.lblSTValIntervalLauncherAvg.Size = new System.Drawing.Size(13, 13);
            this.lblSTValIntervalLauncherAvg.TabIndex = 34;
            this.lblSTValIntervalLauncherAvg.Text = "0";
            // 
            // lblSTValIntervalCPUAvg
            // 
            this.lblSTValIntervalCPUAvg.AutoSize = true;
            this.lblSTValIntervalCPUAvg.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTValIntervalCPUAvg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTValIntervalCPUAvg.Location = new System.Drawing.Point(204, 284);
            this.lblSTValIntervalCPUAvg.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValIntervalCPUAvg.Name = "lblSTValIntervalCPUAvg";
            this.lblSTValIntervalCPUAvg.Size = new System.Drawing.Size(13, 13);
            this.lblSTValIntervalCPUAvg.TabIndex = 32;
            this.lblSTValIntervalCPUAvg.Text = "0";
            // 
            // lblSTIntervalHost
            // 
            this.lblSTIntervalHost.AutoSize = true;
            this.lblSTIntervalHost.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTIntervalHost.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTIntervalHost.Location = new System.Drawing.Point(27, 330);
            this.lblSTIntervalHost.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTIntervalHost.Name = "lblSTIntervalHost";
            this.lblSTIntervalHost.Size = new System.Drawing.Size(93, 13);
            this.lblSTIntervalHost.TabIndex = 29;
            this.lblSTIntervalHost.Text = "lblSTIntervalHost";
            // 
            // lblSTIntervalLauncher
            // 
            this.lblSTIntervalLauncher.AutoSize = true;
            this.lblSTIntervalLauncher.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTIntervalLauncher.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTIntervalLauncher.Location = new System.Drawing.Point(29, 307);
            this.lblSTIntervalLauncher.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTIntervalLauncher.Name = "lblSTIntervalLauncher";
            this.lblSTIntervalLauncher.Size = new System.Drawing.Size(116, 13);
            this.lblSTIntervalLauncher.TabIndex = 26;
            this.lblSTIntervalLauncher.Text = "lblSTIntervalLauncher";
            // 
            // lblSTIntervalCPU
            // 
            this.lblSTIntervalCPU.AutoSize = true;
            this.lblSTIntervalCPU.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTIntervalCPU.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTIntervalCPU.Location = new System.Drawing.Point(29, 284);
            this.lblSTIntervalCPU.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTIntervalCPU.Name = "lblSTIntervalCPU";
            this.lblSTIntervalCPU.Size = new System.Drawing.Size(90, 13);
            this.lblSTIntervalCPU.TabIndex = 23;
            this.lblSTIntervalCPU.Text = "lblSTIntervalCPU";
            // 
            // lblHdrInterval
            // 
            this.lblHdrInterval.AutoSize = true;
            this.lblHdrInterval.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblHdrInterval.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.lblHdrInterval.Location = new System.Drawing.Point(27, 259);
            this.lblHdrInterval.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblHdrInterval.Name = "lblHdrInterval";
            this.lblHdrInterval.Size = new System.Drawing.Size(85, 15);
            this.lblHdrInterval.TabIndex = 22;
            this.lblHdrInterval.Text = "lblHdrInterval";
            // 
            // lblSTValCCL
            // 
            this.lblSTValCCL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSTValCCL.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTValCCL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTValCCL.Location = new System.Drawing.Point(204, 416);
            this.lblSTValCCL.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValCCL.Name = "lblSTValCCL";
            this.lblSTValCCL.Size = new System.Drawing.Size(600, 45);
            this.lblSTValCCL.TabIndex = 21;
            this.lblSTValCCL.Text = "CCL";
            // 
            // lblSTValCSV
            // 
            this.lblSTValCSV.AutoSize = true;
            this.lblSTValCSV.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTValCSV.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTValCSV.Location = new System.Drawing.Point(204, 393);
            this.lblSTValCSV.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValCSV.Name = "lblSTValCSV";
            this.lblSTValCSV.Size = new System.Drawing.Size(34, 13);
            this.lblSTValCSV.TabIndex = 20;
            this.lblSTValCSV.Text = "none";
            // 
            // lblSTCCL
            // 
            this.lblSTCCL.AutoSize = true;
            this.lblSTCCL.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTCCL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTCCL.Location = new System.Drawing.Point(29, 416);
            this.lblSTCCL.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTCCL.Name = "lblSTCCL";
            this.lblSTCCL.Size = new System.Drawing.Size(50, 13);
            this.lblSTCCL.TabIndex = 19;
            this.lblSTCCL.Text = "lblSTCCL";
            // 
            // lblSTCSV
            // 
            this.lblSTCSV.AutoSize = true;
            this.lblSTCSV.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTCSV.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTCSV.Location = new System.Drawing.Point(29, 393);
            this.lblSTCSV.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTCSV.Name = "lblSTCSV";
            this.lblSTCSV.Size = new System.Drawing.Size(51, 13);
            this.lblSTCSV.TabIndex = 18;
            this.lblSTCSV.Text = "lblSTCSV";
            // 
            // lblSTHdrConnectionSettings
            // 
            this.lblSTHdrConnectionSettings.AutoSize = true;
            this.lblSTHdrConnectionSettings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblSTHdrConnectionSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.lblSTHdrConnectionSettings.Location = new System.Drawing.Point(27, 368);
            this.lblSTHdrConnectionSettings.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblSTHdrConnectionSettings.Name = "lblSTHdrConnectionSettings";
            this.lblSTHdrConnectionSettings.Size = new System.Drawing.Size(164, 15);
            this.lblSTHdrConnectionSettings.TabIndex = 17;
            this.lblSTHdrConnectionSettings.Text = "lblSTHdrConnectionSettings";
            // 
            // lblSTValLaunchers
            // 
            this.lblSTValLaunchers.AutoSize = true;
            this.lblSTValLaunchers.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTValLaunchers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTValLaunchers.Location = new System.Drawing.Point(204, 221);
            this.lblSTValLaunchers.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValLaunchers.Name = "lblSTValLaunchers";
            this.lblSTValLaunchers.Size = new System.Drawing.Size(13, 13);
            this.lblSTValLaunchers.TabIndex = 16;
            this.lblSTValLaunchers.Text = "0";
            // 
            // lblSTValPhases
            // 
            this.lblSTValPhases.AutoSize = true;
            this.lblSTValPhases.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTValPhases.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTValPhases.Location = new System.Drawing.Point(204, 198);
            this.lblSTValPhases.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValPhases.Name = "lblSTValPhases";
            this.lblSTValPhases.Size = new System.Drawing.Size(13, 13);
            this.lblSTValPhases.TabIndex = 15;
            this.lblSTValPhases.Text = "0";
            // 
            // lblSTValDuration
            // 
            this.lblSTValDuration.AutoSize = true;
            this.lblSTValDuration.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTValDuration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTValDuration.Location = new System.Drawing.Point(204, 175);
            this.lblSTValDuration.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValDuration.Name = "lblSTValDuration";
            this.lblSTValDuration.Size = new System.Drawing.Size(13, 13);
            this.lblSTValDuration.TabIndex = 14;
            this.lblSTValDuration.Text = "0";
            // 
            // lblSTValSessions
            // 
            this.lblSTValSessions.AutoSize = true;
            this.lblSTValSessions.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTValSessions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTValSessions.Location = new System.Drawing.Point(204, 152);
            this.lblSTValSessions.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValSessions.Name = "lblSTValSessions";
            this.lblSTValSessions.Size = new System.Drawing.Size(13, 13);
            this.lblSTValSessions.TabIndex = 13;
            this.lblSTValSessions.Text = "0";
            // 
            // lblSTLaunchers
            // 
            this.lblSTLaunchers.AutoSize = true;
            this.lblSTLaunchers.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTLaunchers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTLaunchers.Location = new System.Drawing.Point(29, 221);
            this.lblSTLaunchers.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTLaunchers.Name = "lblSTLaunchers";
            this.lblSTLaunchers.Size = new System.Drawing.Size(83, 13);
            this.lblSTLaunchers.TabIndex = 12;
            this.lblSTLaunchers.Text = "lblSTLaunchers";
            // 
            // lblSTPhases
            // 
            this.lblSTPhases.AutoSize = true;
            this.lblSTPhases.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTPhases.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTPhases.Location = new System.Drawing.Point(29, 198);
            this.lblSTPhases.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTPhases.Name = "lblSTPhases";
            this.lblSTPhases.Size = new System.Drawing.Size(66, 13);
            this.lblSTPhases.TabIndex = 11;
            this.lblSTPhases.Text = "lblSTPhases";
            // 
            // lblSTDuration
            // 
            this.lblSTDuration.AutoSize = true;
            this.lblSTDuration.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTDuration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTDuration.Location = new System.Drawing.Point(29, 175);
            this.lblSTDuration.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTDuration.Name = "lblSTDuration";
            this.lblSTDuration.Size = new System.Drawing.Size(77, 13);
            this.lblSTDuration.TabIndex = 10;
            this.lblSTDuration.Text = "lblSTDuration";
            // 
            // lblSTSessions
            // 
            this.lblSTSessions.AutoSize = true;
            this.lblSTSessions.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTSessions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTSessions.Location = new System.Drawing.Point(29, 152);
            this.lblSTSessions.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTSessions.Name = "lblSTSessions";
            this.lblSTSessions.Size = new System.Drawing.Size(75, 13);
            this.lblSTSessions.TabIndex = 9;
            this.lblSTSessions.Text = "lblSTSessions";
            // 
            // lblSTValWorkload
            // 
            this.lblSTValWorkload.AutoSize = true;
            this.lblSTValWorkload.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTValWorkload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTValWorkload.Location = new System.Drawing.Point(204, 129);
            this.lblSTValWorkload.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValWorkload.Name = "lblSTValWorkload";
            this.lblSTValWorkload.Size = new System.Drawing.Size(49, 13);
            this.lblSTValWorkload.TabIndex = 8;
            this.lblSTValWorkload.Text = "KnowledgeWorker";
            // 
            // lblSTWorkload
            // 
            this.lblSTWorkload.AutoSize = true;
            this.lblSTWorkload.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTWorkload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTWorkload.Location = new System.Drawing.Point(29, 129);
            this.lblSTWorkload.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTWorkload.Name = "lblSTWorkload";
            this.lblSTWorkload.Size = new System.Drawing.Size(82, 13);
            this.lblSTWorkload.TabIndex = 7;
            this.lblSTWorkload.Text = "lblSTWorkload";
            // 
            // lblHdrTestSettings
            // 
            this.lblHdrTestSettings.AutoSize = true;
            this.lblHdrTestSettings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblHdrTestSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.lblHdrTestSettings.Location = new System.Drawing.Point(27, 104);
            this.lblHdrTestSettings.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblHdrTestSettings.Name = "lblHdrTestSettings";
            this.lblHdrTestSettings.Size = new System.Drawing.Size(111, 15);
            this.lblHdrTestSettings.TabIndex = 6;
            this.lblHdrTestSettings.Text = "lblHdrTestSettings";
            // 
            // lblSTValLastRun
            // 
            this.lblSTValLastRun.AutoSize = true;
            this.lblSTValLastRun.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSTValLastRun.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSTValLastRun.Location = new System.Drawing.Point(29, 511);
            this.lblSTValLastRun.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValLastRun.Name = "lblSTValLastRun";
            this.lblSTValLastRun.Size = new System.Drawing.Size(88, 13);
            this.lblSTValLastRun.TabIndex = 38;
            this.lblSTValLastRun.Text = "lblSTValLastRun";
            // 
            // lblSTHdrLastRun
            // 
            this.lblSTHdrLastRun.AutoSize = true;
            this.lblSTHdrLastRun.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblSTHdrLastRun.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(116)))), ((int)(((byte)(169)))));
            this.lblSTHdrLastRun.Location = new System.Drawing.Point(29, 486);
            this.lblSTHdrLastRun.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.lblSTHdrLastRun.Name = "lblSTHdrLastRun";
            this.lblSTHdrLastRun.Size = new System.Drawing.Size(99, 15);
            this.lblSTHdrLastRun.TabIndex = 39;
            this.lblSTHdrLastRun.Text = "lblSTHdrLastRun";
            // 
            // lblSTAt
            // 
            this.lblSTAt.AutoSize = true;
            this.lblSTAt.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Italic);
            this.lblSTAt.ForeColor = System.Drawing.Color.Gray;
            this.lblSTAt.Location = new System.Drawing.Point(117, 511);
            this.lblSTAt.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTAt.Name = "lblSTAt";
            this.lblSTAt.Size = new System.Drawing.Size(41, 13);
            this.lblSTAt.TabIndex = 40;
            this.lblSTAt.Text = "lblSTAt";
            // 
            // lblSTValLastRunDate
            // 
            this.lblSTValLastRunDate.AutoSize = true;
            this.lblSTValLastRunDate.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Italic);
            this.lblSTValLastRunDate.ForeColor = System.Drawing.Color.Gray;
            this.lblSTValLastRunDate.Location = new System.Drawing.Point(158, 511);
            this.lblSTValLastRunDate.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblSTValLastRunDate.Name = "lblSTValLastRunDate";
            this.lblSTValLastRunDate.Size = new System.Drawing.Size(92, 13);
            this.lblSTValLastRunDate.TabIndex = 41;
            this.lblSTValLastRunDate.Text = "26-02-2013 17:59";
            // 
            // subStartTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(816, 619);
            this.Controls.Add(this.lblSTValLastRunDate);
            this.Controls.Add(this.lblSTAt);
            this.Controls.Add(this.lblSTHdrLastRun);
            this.Controls.Add(this.lblSTValLastRun);
            this.Controls.Add(this.lblSTValIntervalHostAvg);
            this.Controls.Add(this.lblSTValIntervalLauncherAvg);
            this.Controls.Add(this.lblSTValIntervalCPUAvg);
            this.Controls.Add(this.lblSTIntervalHost);
            this.Controls.Add(this.lblSTIntervalLauncher);
            this.Controls.Add(this.lblSTIntervalCPU);
            this.Controls.Add(this.lblHdrInterval);
            this.Controls.Add(this.lblSTValCCL);
            this.Controls.Add(this.lblSTValCSV);
            this.Controls.Add(this.lblSTCCL);
            this.Controls.Add(this.lblSTCSV);
            this.Controls.Add(this.lblSTHdrConnectionSettings);
            this.Controls.Add(this.lblSTValLaunchers);
            this.Controls.Add(this.lblSTValPhases);
            this.Controls.Add(this.lblSTValDuration);
            this.Controls.Add(this.lblSTValSessions);
            this.Controls.Add(this.lblSTLaunchers);
            this.Controls.Add(this.lblSTPhases);
            this.Controls.Add(this.lblSTDuration);
            this.Controls.Add(this.lblSTSessions);
            this.Controls.Add(this.lblSTValWorkload);
            this.Controls.Add(this.lblSTWorkload);
            this.Controls.Add(this.lblHdrTestSettings);
            this.Controls.Add(this.pnlNoLaunchers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "subStartTest";
            this.Text = "subStartTest";
            this.Load += new System.EventHandler(this.subStartTest_Load);
            this.pnlNoLaunchers.ResumeLayout(false);
            this.pnlNoLaunchers.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The blue panel holds the start button and its two texts; the other fields are pairs of a
        /// caption label and an lblSTVal value label.
        /// </summary>
        private System.Windows.Forms.Panel pnlNoLaunchers;
        private Login.ControlLibrary.Controls.FlatButton btnStartTest;
        private Login.ControlLibrary.Controls.FormattedLabel lblStartTestText;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblHdrStartTest;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblHdrTestSettings;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTWorkload;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValWorkload;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTSessions;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTDuration;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTPhases;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTLaunchers;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValSessions;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValDuration;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValPhases;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValLaunchers;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblSTHdrConnectionSettings;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTCSV;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTCCL;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValCSV;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValCCL;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblHdrInterval;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTIntervalCPU;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTIntervalLauncher;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTIntervalHost;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValIntervalCPUAvg;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValIntervalLauncherAvg;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValIntervalHostAvg;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValLastRun;
        private Login.ControlLibrary.Controls.FormattedHeaderLabel lblSTHdrLastRun;
        /// <summary>
        /// lblSTAt and lblSTValLastRunDate are moved at runtime, so their designer X positions
        /// apply only until Load runs.
        /// </summary>
        private Login.ControlLibrary.Controls.FormattedLabel lblSTAt;
        private Login.ControlLibrary.Controls.FormattedLabel lblSTValLastRunDate;
    }
}
