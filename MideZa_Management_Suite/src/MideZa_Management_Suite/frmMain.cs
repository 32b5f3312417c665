/*
 * Hosts the main console window and moves the user between its pages, with all shared state read
 * from and written to the DataManager.Instance.ActiveDataSet singleton. When the left menu is
 * about to change, ctrMain raises MenuItemPreChanged and SaveDataByOldActiveIndexes persists the
 * data of the page its indexes still select. MenuItemChanged then copies the menu path into the
 * header and selectAndLoadActivePage loads a new page for the new main and sub index. On load,
 * translated labels from MLT are applied to the menu items, and a five second timer keeps the
 * fifth main item in step with whether a test is running. The footer items open dialogs, switch
 * benchmarking mode, start an external analyzer program and save or load profiles.
 */
using System;
using System.IO;

using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

using Login.ControlLibrary.Controls;
using Login.Libraries.VSIRoamingData;
using Login.Libraries.DataTypes;
using Login.Libraries.DataTypes.Enums;
using MideZa_Management_Suite.Forms;
using MideZa_Management_Suite.Forms.SubForms;
using MideZa_Management_Suite.Forms.PopUps;

namespace MideZa_Management_Suite
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region Members and properties -------------------------------

        #endregion

        #region Constructors related methods --------------------------

        public frmMain()
        {
            // Must be set before any ActiveDataSet access, including the EULA check below and
            // every handler in this form (Mono lays out the menu, and so loads the first page,
            // while InitializeComponent resumes layout).
            DataManager.Instance.ActiveDataSetName = "Main";

            InitializeComponent();

            // EULAAgreed is stored as text and parsed with int.Parse, which throws FormatException
            // if the value is not an integer. Only the value 0 shows the agreement popup.
            // ShowDialog blocks, so the constructor and the form's first display wait until the
            // popup closes.
            if (int.Parse(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["EULAAgreed"].ToString()) == 0)
            {
                popEULA pop = new popEULA();
                pop.ShowDialog();
            }
        }

        #endregion

        /// <summary>
        /// Events related with the components use in the page
        /// </summary>
        #region Page Component events and related methods ----------

        private void ctrMain_MenuItemPreChanged(object sender)
        {
            // It reads ctrMain.ActiveIndex and ActiveSubIndex at the moment this event fires, so
            // whatever page those indexes select is the one whose data is written.
            this.SaveDataByOldActiveIndexes();
        }

        /// <summary>
        /// Uses the same main and sub index numbering as selectAndLoadActivePage. For example, main
        /// 1 with sub 2 is the pair that loads subInfraDataServersList and saves DataServers here.
        /// Pairs with no case write nothing: home (0), AD setup (1/0), workload customization (2/1)
        /// and the start test or dashboard page (4).
        /// </summary>
        private void SaveDataByOldActiveIndexes()
        {
            switch (ctrMain.ActiveIndex)
            {
                case 1:
                    switch (ctrMain.ActiveSubIndex)
                    {
                        case 1:
                            DataManager.Instance.ActiveDataSet.DataLaunchers.SaveLaunchers();
                            break;
                        case 2:
                            DataManager.Instance.ActiveDataSet.DataServers.saveDataServers();
                            break;
                        case 3:
                            DataManager.Instance.ActiveDataSet.WebServers.saveDataServers();
                            break;
                        case 4:
                            DataManager.Instance.ActiveDataSet.ContentLibrary.saveContents();
                            break;
                    }
                    break;
                case 2:
                    switch (ctrMain.ActiveSubIndex)
                    {
                        case 0:
                            // Passes the data set's own WorkloadSettings list back in, so the
                            // in-memory values edited by the workload settings page are what get
                            // saved.
                            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
                            break;
                    }
                    break;
                case 3:
                    switch (ctrMain.ActiveSubIndex)
                    {
                        // This is the only case that saves through the loaded page instead of the
                        // data set. The cast needs LoadedForm to be a subTestSetupScenario, which
                        // holds for pair 3/0 because that is the page loaded for it; any other
                        // form type throws InvalidCastException.
                        case 0:
                            ((subTestSetupScenario)ctrMain.LoadedForm).saveData();
                            break;
                        case 1:
                            DataManager.Instance.ActiveDataSet.TestSetupConnection.saveConfiguration();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the loaded page with a new instance for the same indexes, so the page shows
        /// values changed in ActiveDataSet, for example after a profile load or a benchmarking mode
        /// switch.
        /// </summary>
        public void ReDrawCurrentPage()
        {
            selectAndLoadActivePage();
        }

        private void ctrMain_MenuItemChanged(object sender)
        {
            // Copies MenuPath into a string array of the same length because SetPath takes an
            // array.
            string[] path = new string[ctrMain.MenuPath.Count];

            for (int i = 0; i < ctrMain.MenuPath.Count; i++)
            {
                path[i] = ctrMain.MenuPath[i];
            }

            ctrHeader.SetPath(path);

            this.selectAndLoadActivePage();
        }

        /// <summary>
        /// Every call constructs a new page object for the current main and sub index. An index
        /// pair with no case leaves the current page loaded. For index 4 both conditions must hold:
        /// RunningTest true with PrepTest false loads the dashboard, while a test that is running
        /// but still in preparation loads the start test page.
        /// </summary>
        public void selectAndLoadActivePage()
        {
            switch (ctrMain.ActiveIndex)
            {
                case 0:
                    ctrMain.LoadForm(new subHome());
                    break;
                case 1:
                    switch (ctrMain.ActiveSubIndex)
                    {
                        case 0:
                            ctrMain.LoadForm(new subInfraADSetup());
                            break;
                        case 1:
                            ctrMain.LoadForm(new subInfraLaunchers());
                            break;
                        case 2:
                            ctrMain.LoadForm(new subInfraDataServersList());
                            break;
                        case 3:
                            ctrMain.LoadForm(new subInfraWebServers());
                            break;
                        case 4:
                            ctrMain.LoadForm(new subInfraContentLibrary());
                            break;
                        case 5:
                            ctrMain.LoadForm(new subInfraDataServers());
                            break;
                    }
                    break;
                case 2:
                    switch (ctrMain.ActiveSubIndex)
                    {
                        case 0:
                            ctrMain.LoadForm(new subWorkloadSettings());
                            break;
                        case 1:
                            ctrMain.LoadForm(new subWorkloadCustomization());
                            break;
                    }
                    break;
                case 3:
                    switch (ctrMain.ActiveSubIndex)
                    {
                        case 0:
                            ctrMain.LoadForm(new subTestSetupScenario());
                            break;
                        case 1:
                            ctrMain.LoadForm(new subTestSetupConnection());
                            break;
                    }
                    break;
                case 4:
                    if (DataManager.Instance.ActiveDataSet.TestSettings.RunningTest && DataManager.Instance.ActiveDataSet.TestSettings.PrepTest == false)
                    {
                        ctrMain.LoadForm(new subDashboardActive());
                    }
                    else
                    {
                        ctrMain.LoadForm(new subStartTest());
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Events related with the page and the navigability through it
        /// </summary>
        #region Navigation components events and related methods ---

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Applies translated text to the first four main items. The fifth item is handled by
            // SetDashboardMenuItem below, which picks its text according to the test state before
            // calling UpdateElement.
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.mainMenuItem1, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.mainMenuItem2, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.mainMenuItem3, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.mainMenuItem4, this);

            for (int i = 0; i < this.mainMenuItem2.SubMenu.Count; i++)
            {
                DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.mainMenuItem2.SubMenu[i], this);
            }

            for (int i = 0; i < this.mainMenuItem3.SubMenu.Count; i++)
            {
                DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.mainMenuItem3.SubMenu[i], this);
            }

            for (int i = 0; i < this.mainMenuItem4.SubMenu.Count; i++)
            {
                DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.mainMenuItem4.SubMenu[i], this);
            }

            // With the designer's empty submenu for mainMenuItem5, this loop runs zero times.
            for (int i = 0; i < this.mainMenuItem5.SubMenu.Count; i++)
            {
                DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.mainMenuItem5.SubMenu[i], this);
            }

            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.smiHelp, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.smiExit, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.smiSettings, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.smiBenchmarkEnter, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.smiLoadProfile, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.smiSaveProfile, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.smiAnalyzer, this);

            // The translated "ctrHeader" entry replaces the header text set in the designer.
            ctrHeader.Header = DataManager.Instance.ActiveDataSet.MLT.UpdateText("ctrHeader");
            uptadeMainTitle(DataManager.Instance.ActiveDataSet.RunningMode);

            //Update main menu for dashboard activation
            Timer tActiveTest = new Timer();
            // This is the Windows Forms Timer, so Tick runs on the UI thread and the handler can
            // change controls directly. An interval of 5000 ms means a test starting or stopping
            // is picked up within about five seconds.
            tActiveTest.Interval = 5000;
            tActiveTest.Tick += new EventHandler(this.tActiveTest_Tick);
            tActiveTest.Start();

            SetDashboardMenuItem();
            // A test already running at start-up sets bDashboard before the first tick, so the
            // timer does not treat it as a new change. The two ActiveIndexHash writes keep this
            // order.
            if (DataManager.Instance.ActiveDataSet.TestSettings.RunningTest && DataManager.Instance.ActiveDataSet.TestSettings.PrepTest == false)
            {
                bDashboard = true;
                ctrMain.ActiveIndexHash = 100;
                ctrMain.ActiveIndexHash = 500;
            }

            // Starting in Benchmark mode runs EnableBenchmarkingMode again, which resets the
            // workload settings to their defaults and rewrites the scenario on every launch.
            if (DataManager.Instance.ActiveDataSet.RunningMode == VSIRunningMode.Benchmark)
            {
                EnableBenchmarkingMode();
            }
        }
        /// <summary>
        /// Records whether the fifth main item currently shows the dashboard state. The timer
        /// compares it with TestSettings so that the item is switched only when that state changes.
        /// </summary>
        public bool bDashboard = false;
        /// <summary>
        /// A test counts as active when RunningTest is true and PrepTest is false. When it becomes
        /// active, the item switches at once, but the page is reloaded only if the user is on index
        /// 4. When it ends, the item switches back only while the user is on some other page. If
        /// the user stays on index 4, bDashboard stays true and the dashboard page remains until
        /// they navigate away; a later tick then restores the start test item.
        /// </summary>
        private void tActiveTest_Tick(object sender, EventArgs e)
        {
            if (DataManager.Instance.ActiveDataSet.TestSettings.RunningTest && DataManager.Instance.ActiveDataSet.TestSettings.PrepTest == false)
            {
                if (!bDashboard)
                {
                    SetDashboardMenuItem();
                    if (ctrMain.ActiveIndex == 4)
                    {
                        this.selectAndLoadActivePage();
                    }
                    bDashboard = true;
                }
            }
            else
            {
                if (bDashboard && ctrMain.ActiveIndex != 4)
                {
                    SetDashboardMenuItem();
                    bDashboard = false;
                }
            }
        }

        /// <summary>
        /// The control keeps the name mainMenuItem5, so its translation is chosen by overwriting
        /// the "mainMenuItem5" dictionary entry. The entry is copied from "mainMenuItem5Dashboard"
        /// or "mainMenuItem5StartTest" before UpdateElement applies it.
        /// </summary>
        public void SetDashboardMenuItem()
        {
            // Adds a placeholder with only name and id so the key exists for UpdateElement even
            // when neither variant entry is present.
            if (!DataManager.Instance.ActiveDataSet.MLT.MLTDictionary.ContainsKey("mainMenuItem5"))
            {
                VSIObjectMLTDetail objMLT = new VSIObjectMLTDetail();

                objMLT.name = "mainMenuItem5";
                objMLT.id = "mainMenuItem5";

                DataManager.Instance.ActiveDataSet.MLT.MLTDictionary.Add("mainMenuItem5", objMLT);
            }

            if (DataManager.Instance.ActiveDataSet.TestSettings.RunningTest && DataManager.Instance.ActiveDataSet.TestSettings.PrepTest == false)
            {
                // If the variant entry is missing, the previous "mainMenuItem5" entry stays in
                // place, but the icon below is still swapped.
                if (DataManager.Instance.ActiveDataSet.MLT.MLTDictionary.ContainsKey("mainMenuItem5Dashboard"))
                {
                    DataManager.Instance.ActiveDataSet.MLT.MLTDictionary["mainMenuItem5"] = DataManager.Instance.ActiveDataSet.MLT.MLTDictionary["mainMenuItem5Dashboard"];
                }

                this.mainMenuItem5.Icon = Properties.Resources.Icon_Dashboard;
            }
            else
            {
                if(DataManager.Instance.ActiveDataSet.MLT.MLTDictionary.ContainsKey("mainMenuItem5StartTest"))
                {
                    DataManager.Instance.ActiveDataSet.MLT.MLTDictionary["mainMenuItem5"] = DataManager.Instance.ActiveDataSet.MLT.MLTDictionary["mainMenuItem5StartTest"];
                }

                this.mainMenuItem5.Icon = Properties.Resources.Main_StartTest;
            }

            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.mainMenuItem5, this);

        }

        /// <summary>
        /// Builds the title from the translated "mainTitle", a space, the product version and a
        /// suffix for the mode. For example, in Express mode it becomes "&lt;title&gt;
        /// &lt;version&gt; - Express". A mode not listed in the switch gets no suffix.
        /// </summary>
        private void uptadeMainTitle(VSIRunningMode mode)
        {
            this.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText("mainTitle");
            this.Text += " " + System.Windows.Forms.Application.ProductVersion;

            switch (mode)
            {
                case VSIRunningMode.Benchmark:
                    this.Text += " - Benchmarking";
                    break;
                case VSIRunningMode.ExpressPro:
                    this.Text += " - Pro";
                    break;
                case VSIRunningMode.Express:
                    this.Text += " - Express";
                    break;
            }
        }

        /// <summary>
        /// Three paths depend on RunningMode. ExpressPro asks before entering benchmarking mode,
        /// Benchmark asks before leaving it, and any other mode only shows the message that Pro is
        /// needed. The title and page are refreshed afterwards on every path, including when the
        /// user answers No.
        /// </summary>
        private void smiBenchmark_Click(object sender, EventArgs e)
        {
            if (DataManager.Instance.ActiveDataSet.RunningMode == VSIRunningMode.ExpressPro)
            {
                if (MessageBox.Show(
                        DataManager.Instance.ActiveDataSet.MLT.UpdateText("benchmarkingModeEnterWarning"),
                        DataManager.Instance.ActiveDataSet.MLT.UpdateText("benchWarningEnterTitle"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    this.EnableBenchmarkingMode();
                }
            }
            else if (DataManager.Instance.ActiveDataSet.RunningMode == VSIRunningMode.Benchmark)
            {
                if (MessageBox.Show(
                        DataManager.Instance.ActiveDataSet.MLT.UpdateText("benchmarkingModeExitWarning"),
                        DataManager.Instance.ActiveDataSet.MLT.UpdateText("benchWarningExitTitle"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    this.DisableBenchmarkingMode();
                }
            }
            else
            {
                MessageBox.Show(
                        DataManager.Instance.ActiveDataSet.MLT.UpdateText("benchmarkingModeNeedPro"),
                        DataManager.Instance.ActiveDataSet.MLT.UpdateText("benchmarkingModeNeedProTitle"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
            }

            this.uptadeMainTitle(DataManager.Instance.ActiveDataSet.RunningMode);
            this.ReDrawCurrentPage();
        }

        /// <summary>
        /// Builds a one-item list holding the hidden Benchmark_Mode setting with value "1". It then
        /// switches the mode, resets the workload settings to their defaults and saves them. Next
        /// it fixes the scenario to the knowledge workload, turns on the baseline phase with set
        /// values, replaces all phases with one benchmarking phase, and saves the scenario in three
        /// ways. The Benchmark_Mode list is written in its own call only after the defaults are
        /// saved.
        /// </summary>
        private void EnableBenchmarkingMode()
        {
            ArrayList lSettings = new ArrayList();

            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(lSettings,
                                                                                "Benchmark_Mode",
                                                                                SettingType.HiddenSettings,
                                                                                "1|0",
                                                                                "1",
                                                                                "1",
                                                                                SettingVersion.LPT,
                                                                                SettingLocation.Launcher,
                                                                                2);

            DataManager.Instance.ActiveDataSet.RunningMode = VSIRunningMode.Benchmark;

            DataManager.Instance.ActiveDataSet.ConfigurationSettings.ResetToDefaultWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);

            DataManager.Instance.ActiveDataSet.TestSetupScenario.selectKnowledgeWorkload();
            DataManager.Instance.ActiveDataSet.TestSetupScenario.bBaseLinePhase = true;
            DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineInterval = 6;
            DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSamples = 5;
            DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSessions = 5;
            DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaselineSampleInterval = 3;
            DataManager.Instance.ActiveDataSet.TestSetupScenario.lPhasing.Clear();
            DataManager.Instance.ActiveDataSet.TestSetupScenario.lPhasing.Add(new VSIPhase("Benchmarking Phase", 10, 2880));
            DataManager.Instance.ActiveDataSet.TestSetupScenario.saveData();
            DataManager.Instance.ActiveDataSet.TestSetupScenario.saveSettings();
            DataManager.Instance.ActiveDataSet.TestSetupScenario.saveForBenchmarkingMode();

            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(lSettings);

            // Renames the footer control and its text to smiBenchmarkExit, so the UpdateElement
            // call below is given the exit entry for the same button. DisableBenchmarkingMode
            // restores the enter name.
            this.smiBenchmarkEnter.Name = "smiBenchmarkExit";
            this.smiBenchmarkEnter.Text = "smiBenchmarkExit";

            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.smiBenchmarkEnter, this);
        }

        /// <summary>
        /// Builds the same Benchmark_Mode setting as EnableBenchmarkingMode, then overwrites it to
        /// value "0" and NotLocked. This relies on AddSetting having appended exactly one
        /// VSISetting at index 0 of the new empty list. The mode is always set back to ExpressPro.
        /// The workload defaults and scenario values written on entry are left as they are.
        /// </summary>
        private void DisableBenchmarkingMode()
        {
            ArrayList lSettings = new ArrayList();

            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(lSettings,
                                                                                "Benchmark_Mode",
                                                                                SettingType.HiddenSettings,
                                                                                "1|0",
                                                                                "1",
                                                                                "1",
                                                                                SettingVersion.LPT,
                                                                                SettingLocation.Launcher,
                                                                                2);

            ((VSISetting)lSettings[0]).Value = "0";
            ((VSISetting)lSettings[0]).Setting = SettingValue.NotLocked;

            DataManager.Instance.ActiveDataSet.RunningMode = VSIRunningMode.ExpressPro;

            DataManager.Instance.ActiveDataSet.ConfigurationSettings.SaveWorkloadSettings(lSettings);

            this.smiBenchmarkEnter.Name = "smiBenchmarkEnter";
            this.smiBenchmarkEnter.Text = "smiBenchmarkEnter";

            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(this.smiBenchmarkEnter, this);
        }

        private void smiExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Both the application settings and the wizard skip state are saved only when the dialog
        /// returns OK.
        /// </summary>
        private void smiSettings_Click(object sender, EventArgs e)
        {
            frmSettings pop = new frmSettings();

            if (pop.ShowDialog() == DialogResult.OK)
            {
                DataManager.Instance.ActiveDataSet.ApplicationSettings.SaveAllSettings();
                DataManager.Instance.ActiveDataSet.SaveWizardAllSkip();
            }
        }

        private void smiHelp_Click(object sender, EventArgs e)
        {
            frmHelp frmHelp = new frmHelp();
            frmHelp.StartPosition = FormStartPosition.CenterParent;
            frmHelp.ShowDialog();
        }

        /// <summary>
        /// Builds the analyzer path from the VSIShare registry setting using the platform
        /// separator; for a share "S" on Windows it is "S\_VSI_Binaries\Analyzer\MideZa
        /// Analyzer.exe". A missing file shows the translated error text. Any exception from
        /// building the path or starting the process is caught and shown with its message and stack
        /// trace.
        /// </summary>
        private void smiAnalyzer_Click(object sender, EventArgs e)
        {
            try
            {
                string strAnalizerPath = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare
                    + System.IO.Path.DirectorySeparatorChar
                    + "_VSI_Binaries"
                    + System.IO.Path.DirectorySeparatorChar
                    + "Analyzer"
                    + System.IO.Path.DirectorySeparatorChar
                    + "MideZa Analyzer.exe";

                if (System.IO.File.Exists(strAnalizerPath))
                {
                    System.Diagnostics.Process pAnalyzer = new System.Diagnostics.Process();

                    pAnalyzer.StartInfo = new System.Diagnostics.ProcessStartInfo(strAnalizerPath);
                    pAnalyzer.Start();
                }
                else
                {
                    MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("popMissingAnalyzerBinariesText"),
                                    DataManager.Instance.ActiveDataSet.MLT.UpdateText("popMissingAnalyzerBinariesTtile"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message + " \n Stack: " + ex.StackTrace, "Error Launching Analizer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void ShowFormMessage()
        {

        }

        public void HideFormMessage()
        {

        }

        /// <summary>
        /// Before the profile is written, the data of the page currently open is saved into the
        /// data set, so edits made on that page are included in the profile.
        /// </summary>
        private void smiSaveProfile_Click(object sender, EventArgs e)
        {
            SaveProfile pop = new SaveProfile();

            pop.StartPosition = FormStartPosition.CenterParent;
            if (pop.ShowDialog() == DialogResult.OK)
            {
                this.SaveDataByOldActiveIndexes();
                DataManager.Instance.ActiveDataSet.Profiles.saveProfile(pop.ProfileName);
                
            }
        }

        /// <summary>
        /// Settings are reloaded and the page rebuilt only when loadProfile reports success. On
        /// false, or when the dialog is cancelled, nothing changes.
        /// </summary>
        private void smiLoadProfile_Click(object sender, EventArgs e)
        {
            LoadProfile pop = new LoadProfile();

            pop.StartPosition = FormStartPosition.CenterParent;
            if (pop.ShowDialog() == DialogResult.OK)
            {
                if (DataManager.Instance.ActiveDataSet.Profiles.loadProfile(pop.SelectedProfile))
                {
                    DataManager.Instance.reloadSettings();
                    ReDrawCurrentPage();
                }
            }
        }

        #endregion

       private void secondaryMenuItem1_Click(object sender, EventArgs e)
        {
            DataManager.Instance.reloadSettings();
            ReDrawCurrentPage();
        }

        private void mainMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void smiVSIInfraADSetup_Click(object sender, EventArgs e)
        {

        }

        private void smiWorkloadSettings_Click(object sender, EventArgs e)
        {

        }

        private void smiTestSetupScenario_Click(object sender, EventArgs e)
        {

        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
           
        }
    }
}
