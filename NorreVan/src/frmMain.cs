/*
 * Main MDI window of the analyzer. The constructor registers default values in three tables.
 * LoadSettings then reads the share path from an INI file next to the executable, and every other
 * setting from an INI file on that share. The Load and Shown events apply license limits, the
 * splash dialog and the window layout. Opening logs runs from ShowLoadDialog into LoadVSILogs,
 * where a progress dialog processes them, and then into ParseVSIData, LoadCompareResult or
 * LoadTest, which create chart child windows. The Settings and DatacorrectionSettings tables are
 * handed to every dialog and chart window. SaveSettings writes a value to the INI file first and
 * then to the matching table.
 */
namespace NorreVan {
    using Login.Libraries;
    using Login.Libraries.Library;
    using Login.Libraries.Library.Enums;
    using Login.Libraries.LicenseHandler.Enums;
    using Login.Libraries.Reader;
    using Login.Libraries.VSIRoamingData;
    using Login.Libraries.VSIRoamingData.Forms;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using NorreVan.Forms;

    /// <summary>
    /// An MDI container: InitializeComponent sets IsMdiContainer, and every chart window opened
    /// here gets this form as MdiParent. Most menu handlers cast ActiveMdiChild to frmChartChild,
    /// so they expect a chart window to be active.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// User settings keyed by the names registered in ValidSettings. After LoadSettings a value
        /// is an int when its INI text parses as one and a string otherwise. The table is handed to
        /// the splash, load, progress and preferences dialogs and to every chart window.
        /// </summary>
        public Hashtable Settings = new Hashtable();
        /// <summary>
        /// Base caption. The constructor appends the product version, and several methods append
        /// the text returned by SelectLicense when they rebuild the title.
        /// </summary>
        private string WindowTitle = "MideZa Analyzer";
        /// <summary>
        /// Holds only the share path and sits next to the executable, so each machine keeps its own
        /// share location while the other settings live on the share.
        /// </summary>
        private string IniShareFile = (Application.StartupPath + Path.DirectorySeparatorChar + "AnalyzerSettings.ini");
        /// <summary>
        /// Relative to the share: the full path is VSIShare + IniFile, for example "\\server\vsi" +
        /// "\_VSI_Configuration\AnalyzerSettings.ini".
        /// </summary>
        private string IniFile = @"\_VSI_Configuration\AnalyzerSettings.ini";
        /// <summary>
        /// Share root, filled by LoadSettings from the local INI. The VSIShare branch of
        /// SaveSettings keeps it equal to Settings["VSIShare"].
        /// </summary>
        private string VSIShare = "";
        /// <summary>
        /// INI section name used for every read and write, in both the local INI and the share INI.
        /// </summary>
        private string GenericSection = "Analyzer";
        /// <summary>
        /// These keys are reset to their ValidSettings defaults at load under a Basic license, so
        /// INI edits to them take effect only under Pro.
        /// </summary>
        private string[] ProFeatures = new string[] { "ShowSplashScreen", "VSImaxValue", "VSImaxExceedCount", "VSIAverageSamples", "UseCustomMultipliers" };
        /// <summary>
        /// Filled by LoadSettings for the keys in ValidGlobalSettings.
        /// </summary>
        private Hashtable GlobalSettings = new Hashtable();
        /// <summary>
        /// Data-correction values with the same int-or-string rule as Settings. They go to the
        /// progress dialog, the preferences dialog and the combining library, and under a Basic
        /// license they are reset to their defaults in frmMain_Load.
        /// </summary>
        private Hashtable DatacorrectionSettings = new Hashtable();
        /// <summary>
        /// Default for every user setting. LoadSettings reads only the keys listed here, so a new
        /// setting must be added below before it can be read from the INI.
        /// </summary>
        private Hashtable ValidSettings = new Hashtable();
        /// <summary>
        /// Defaults for GlobalSettings. Their keys decide which global values LoadSettings reads.
        /// </summary>
        private Hashtable ValidGlobalSettings = new Hashtable();
        /// <summary>
        /// Defaults for every data-correction key. LoadSettings reads only these keys, and
        /// frmMain_Load copies all of them back under a Basic license.
        /// </summary>
        private Hashtable ValidDatacorrectionSettings = new Hashtable();
        /// <summary>
        /// Reused by the Logfile menu path and cleared at the start of ShowLoadDialog and of that
        /// menu handler.
        /// </summary>
        private ArrayList SelectedLogs = new ArrayList();
        private Hashtable ProcessedLogs = new Hashtable();
        /// <summary>
        /// Folder browser created in the constructor. Its start folder is set only after
        /// LoadSettings has supplied the share path.
        /// </summary>
        private FolderBrowserDialog fbd;
        private IContainer components;
        private MenuStrip menuMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutNorreVanToolStripMenuItem;
        private ToolStripMenuItem preferencesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private StatusStrip statusMain;
        private ToolStripMenuItem windowToolStripMenuItem;
        private ToolStripMenuItem cascadeToolStripMenuItem;
        private ToolStripMenuItem tilehorizontalToolStripMenuItem;
        private ToolStripMenuItem tileverticalToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem openVSIShareToolStripMenuItem;
        private ToolStripMenuItem vSILogToolStripMenuItem;
        private ToolStripMenuItem vSIShareToolStripMenuItem;
        private OpenFileDialog dlgOpenLogFile;
        private SaveFileDialog dlgSaveCSV;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem ImportExternalDataMenuItem;
        private ToolStripMenuItem asImageToolStripMenuItem;
        private ToolStripMenuItem exportDataToCSVToolStripMenuItem;
        private ToolStripMenuItem dataToCSVToolStripMenuItem;
        private ToolStripMenuItem rawDataToCSVToolStripMenuItem;
        private ToolStripMenuItem compareWizardToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem externalDataToolStripMenuItem;
        private OpenFileDialog importExternalDataDialog;
        private ToolStripMenuItem combinedTestToolStripMenuItem;
        private SaveFileDialog dlgSaveCombinedTest;
        private OpenFileDialog dlgLoadCombinedTest;
        private ToolStripMenuItem chartToolStripMenuItem;
        private ToolStripMenuItem setAxisValuesToolStripMenuItem;
        private ToolStripMenuItem showLegendToolStripMenuItem;
        private ToolStripMenuItem showSelectionWindowToolStripMenuItem;
        private ToolStripMenuItem showVSImaxToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItemDocumentation;

        /// <summary>
        /// Order matters here. The designer controls come first, then all defaults, then
        /// LoadSettings (which needs the defaults), then the folder browser path (which needs the
        /// loaded share), and last the Updater.
        /// </summary>
        public frmMain()
        {
            this.InitializeComponent();
            this.fbd = new FolderBrowserDialog();
            this.fbd.ShowNewFolderButton = true;
            // Set before any handler of this form reads Roamingdata.Instance.ActiveDataSet, which
            // happens first in frmMain_Load.
            Roamingdata.Instance.ActiveDataSetName = "Main";
            Version ver = new Version();
            // The version is separated by a space. The license text added later is appended
            // directly after the version.
            this.WindowTitle = this.WindowTitle + " " + Application.ProductVersion;
            // The license and share defaults are strings. The share value read from the share INI
            // is later replaced by the one from the local INI at the end of LoadSettings.
            this.ValidSettings.Add("VSILicense", "");
            this.ValidSettings.Add("VSIShare", "");
            // Int flag. ShowLoadDialog overwrites it with the load dialog's RecurseFolder value
            // each time that dialog closes with OK on the non-averaging path.
            this.ValidSettings.Add("RecurseVSIShare", 0);
            // Defaults are stored as ints or strings. After loading, a setting keeps the same kind
            // only if its INI text parses as an int.
            this.ValidSettings.Add("VSImaxValue", 0xfa0);
            this.ValidSettings.Add("VSImaxExceedCount", 1);
            // String default, so this key stays a string after loading unless its INI text is a
            // number.
            this.ValidSettings.Add("ChartAxisType", "Auto");
            this.ValidSettings.Add("ChartYMaxValue", 0x3a98);
            this.ValidSettings.Add("ChartYMinValue", 0);
            this.ValidSettings.Add("ChartXMaxValue", 100);
            this.ValidSettings.Add("ChartXMinValue", 0);
            this.ValidSettings.Add("ChartLineSize", 1);
            // The chart-opening methods act on exactly three values: CW_NORMAL, CW_MINIMIZE and
            // CW_MAXIMIZE. Any other text matches no case and leaves the new chart window in its
            // default state.
            this.ValidSettings.Add("ChartStartupSize", "CW_NORMAL");
            this.ValidSettings.Add("LocalCacheOverwrite", "Ask");
            // Kept unexpanded here. frmMain_Load expands and creates the folder, and LoadTest
            // swaps this value out while a saved test draws.
            this.ValidSettings.Add("LocalCacheLocation", @"%APPDATA%\VSI");
            // LoadTest temporarily replaces this file name with the saved test's data file.
            this.ValidSettings.Add("LocalCacheFile", "VSILocalCache.mdb");
            // Size and display flags for automatic reporting. The flags are ints used as on/off
            // values, 1 meaning on by default.
            this.ValidSettings.Add("AutoReportingChartWidth", 0x400);
            this.ValidSettings.Add("AutoReportingChartHeigth", 0x300);
            this.ValidSettings.Add("AutoReportingSessionStart", 0);
            this.ValidSettings.Add("AutoReportingSessionEnd", 0);
            this.ValidSettings.Add("AutoReportingResponseTimeStart", 0);
            this.ValidSettings.Add("AutoReportingResponseTimeEnd", 0x3a98);
            this.ValidSettings.Add("AutoReportingShowLegend", 1);
            this.ValidSettings.Add("AutoReportingShowBaseline", 1);
            this.ValidSettings.Add("AutoReportingShowThreshold", 1);
            this.ValidSettings.Add("AutoReportingShowInfo", 1);
            // Only this unsuffixed key is in ProFeatures. The 41 and STR variants below are not
            // reset under a Basic license.
            this.ValidSettings.Add("UseCustomMultipliers", 0);
            this.ValidSettings.Add("UseCustomMultipliers41", 0);
            this.ValidSettings.Add("UseCustomMultipliersSTR", 0);
            // In ProFeatures, so under Basic it is forced back to 4 whatever the share INI says.
            this.ValidSettings.Add("VSIAverageSamples", 4);
            this.ValidSettings.Add("VSIMaxTypeAsk", 1);
            this.ValidSettings.Add("VSIMaxDynamic", 1);
            this.ValidSettings.Add("VSIMaxDynamicSamples", 15);
            this.ValidSettings.Add("VSIMaxDynamicSamplesLowest", 200);
            this.ValidSettings.Add("VSIMaxDynamicAbsolute", 0xbb8);
            this.ValidSettings.Add("VSIMaxDynamicMultiply", 0x7d);
            this.ValidSettings.Add("VSIMaxDeviation", 0);
            this.ValidSettings.Add("ChartSaveWidth", 0x400);
            this.ValidSettings.Add("ChartSaveHeight", 0x300);
            // Int selector whose meaning is decided by code that reads Settings.
            this.ValidSettings.Add("VSICalculationType", 1);
            // Data-correction keys go into their own table. Under Basic the whole table is reset,
            // whereas in ValidSettings only the ProFeatures keys are.
            this.ValidDatacorrectionSettings.Add("RemoveBottomPercentage", 2);
            this.ValidDatacorrectionSettings.Add("RemoveBottomThreshold", 10);
            this.ValidDatacorrectionSettings.Add("RemoveMinimumBottomValues", 1);
            this.ValidDatacorrectionSettings.Add("RemoveMinimumTopValues", 1);
            this.ValidDatacorrectionSettings.Add("RemoveTopPercentage", 2);
            this.ValidDatacorrectionSettings.Add("RemoveTopThreshold", 10);
            this.ValidDatacorrectionSettings.Add("SpikeThreshold", 0x3e8);
            // Each calculation variant has its own block of keys, distinguished by the prefixes
            // V4, V41 and VSTR, with matching data-correction keys. For example,
            // RemoveTopPercentage defaults to 2 unprefixed, 5 for V4 and V41, and 8 for VSTR.
            this.ValidSettings.Add("V4Tolerance", 0xa28);
            this.ValidSettings.Add("V4BaseLineSessions", 30);
            this.ValidSettings.Add("V4RemoveTopBaseLineValues", 15);
            this.ValidSettings.Add("V4RemoveBottomBaseLineValues", 2);
            this.ValidSettings.Add("V4SkipBasephase", 0);
            this.ValidSettings.Add("V4BaseLineSessionsEntireTest", 30);
            this.ValidSettings.Add("V4RemoveBottomBaseLineValuesEntireTest", 5);
            this.ValidSettings.Add("V4MinSamples", 1);
            this.ValidSettings.Add("V4ProcentigeSamples", 40);
            this.ValidSettings.Add("V4Multiplayer", 100);
            this.ValidDatacorrectionSettings.Add("V4RemoveBottomPercentage", 5);
            this.ValidDatacorrectionSettings.Add("V4RemoveBottomThreshold", 100);
            this.ValidDatacorrectionSettings.Add("V4RemoveMinimumBottomValues", 1);
            this.ValidDatacorrectionSettings.Add("V4RemoveMinimumTopValues", 1);
            this.ValidDatacorrectionSettings.Add("V4RemoveTopPercentage", 5);
            this.ValidDatacorrectionSettings.Add("V4RemoveTopThreshold", 100);
            this.ValidDatacorrectionSettings.Add("V4MinimumSamplesBeforeFiltering", 7);
            this.ValidDatacorrectionSettings.Add("V4SpikeThreshold", 0x3e8);
            // V41 block. Same key shape as the V4 block, plus its own time-calculation pair below.
            this.ValidSettings.Add("V41Tolerance", 0x3e8);
            this.ValidSettings.Add("V41BaseLineSessions", 30);
            this.ValidSettings.Add("V41RemoveTopBaseLineValues", 15);
            this.ValidSettings.Add("V41RemoveBottomBaseLineValues", 2);
            this.ValidSettings.Add("V41MinSamples", 1);
            this.ValidSettings.Add("V41ProcentigeSamples", 50);
            this.ValidSettings.Add("V41Multiplayer", 100);
            this.ValidSettings.Add("V41SkipBasephase", 1);
            this.ValidSettings.Add("V41BaseLineSessionsEntireTest", 15);
            this.ValidSettings.Add("V41RemoveBottomBaseLineValuesEntireTest", 2);
            this.ValidSettings.Add("V41TimeCalculation", 1);
            this.ValidSettings.Add("V41TimeForCalculation", 90);
            // The V4 time-calculation pair is registered here next to the V41 pair, with the V4
            // switch off (0) and the V41 switch on (1) by default.
            this.ValidSettings.Add("V4TimeCalculation", 0);
            this.ValidSettings.Add("V4TimeForCalculation", 90);
            this.ValidDatacorrectionSettings.Add("V41RemoveBottomPercentage", 5);
            this.ValidDatacorrectionSettings.Add("V41RemoveBottomThreshold", 100);
            this.ValidDatacorrectionSettings.Add("V41RemoveMinimumBottomValues", 1);
            this.ValidDatacorrectionSettings.Add("V41RemoveMinimumTopValues", 1);
            this.ValidDatacorrectionSettings.Add("V41RemoveTopPercentage", 5);
            this.ValidDatacorrectionSettings.Add("V41RemoveTopThreshold", 100);
            this.ValidDatacorrectionSettings.Add("V41MinimumSamplesBeforeFiltering", 7);
            this.ValidDatacorrectionSettings.Add("V41SpikeThreshold", 0xbb8);
            // VSTR block, with the same key shape as V41 but without the time-calculation pair.
            this.ValidSettings.Add("VSTRTolerance", 0x7d0);
            this.ValidSettings.Add("VSTRBaseLineSessions", 30);
            this.ValidSettings.Add("VSTRRemoveTopBaseLineValues", 15);
            this.ValidSettings.Add("VSTRRemoveBottomBaseLineValues", 2);
            this.ValidSettings.Add("VSTRMinSamples", 1);
            this.ValidSettings.Add("VSTRProcentigeSamples", 50);
            this.ValidSettings.Add("VSTRMultiplayer", 100);
            this.ValidSettings.Add("VSTRSkipBasephase", 1);
            this.ValidSettings.Add("VSTRBaseLineSessionsEntireTest", 15);
            this.ValidSettings.Add("VSTRRemoveBottomBaseLineValuesEntireTest", 2);
            this.ValidDatacorrectionSettings.Add("VSTRRemoveBottomPercentage", 8);
            this.ValidDatacorrectionSettings.Add("VSTRRemoveBottomThreshold", 100);
            this.ValidDatacorrectionSettings.Add("VSTRRemoveMinimumBottomValues", 1);
            this.ValidDatacorrectionSettings.Add("VSTRRemoveMinimumTopValues", 1);
            this.ValidDatacorrectionSettings.Add("VSTRRemoveTopPercentage", 8);
            this.ValidDatacorrectionSettings.Add("VSTRRemoveTopThreshold", 100);
            this.ValidDatacorrectionSettings.Add("VSTRMinimumSamplesBeforeFiltering", 7);
            this.ValidDatacorrectionSettings.Add("VSTRSpikeThreshold", 0xbb8);
            // Must run after all defaults are registered, because LoadSettings iterates the
            // default tables to decide which keys to read.
            this.LoadSettings();
            // Depends on LoadSettings having put the share path into Settings. Otherwise the
            // lookup returns null and ToString throws.
            this.fbd.SelectedPath = this.Settings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Logfiles";
            // Built from the table LoadSettings just filled.
            Updater u = new Updater(this.Settings);
            // Replaces the Settings table itself. Anything that took a reference to the old table
            // before this line keeps the old values.
            this.Settings = u.updatedSettings;
        }

        /// <summary>
        /// Order matters. The license must be selected before the Basic/Pro checks, and the splash
        /// dialog may change the share and license before the cache folder and window size are
        /// applied.
        /// </summary>
        public void frmMain_Load(object sender, EventArgs e)
        {
            // SelectLicense runs before the license Version is read below, so the Basic and Pro
            // checks see the license it chose.
            this.Text = this.WindowTitle + Roamingdata.Instance.ActiveDataSet.SelectLicense();
            // Basic users get default values for Pro features and for all data-correction
            // settings, whatever the INI says.
            if (Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == VSIVersion.Basic)
            {
                // Example: a share INI with VSIAverageSamples=8 loads as int 8, and under Basic
                // this loop puts the default 4 back. ProFeatures keys that are not in
                // ValidSettings would be set to null here, since a Hashtable lookup of a missing
                // key returns null.
                foreach (string s in this.ProFeatures)
                {
                    this.Settings[s] = this.ValidSettings[s];
                }
                // Example: RemoveTopPercentage=10 in the INI becomes 2 again under Basic, because
                // every data-correction key is overwritten.
                foreach (string dC in this.ValidDatacorrectionSettings.Keys)
                {
                    this.DatacorrectionSettings[dC] = this.ValidDatacorrectionSettings[dC];
                }
            }
            // The splash is skipped only for a Pro license whose ApplicationSettings has
            // ShowSplashScreen off. Under Basic it always shows. This flag comes from
            // ApplicationSettings, not from the Settings table.
            bool showsplash = true;
            if (Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == VSIVersion.Pro && !Roamingdata.Instance.ActiveDataSet.ApplicationSettings.ShowSplashScreen)
            {
                showsplash = false;
            }
            if (showsplash)
            {
                frmSplashScreen mySplash = new frmSplashScreen();
                // The splash gets the Settings table, and the first-run block below reads its
                // choices back from mySplash.Settings.
                mySplash.Settings = this.Settings;
                // Any result other than OK calls Application.Exit. That call does not end this
                // method, so the cache folder and window size steps below still run before the
                // message loop stops.
                if (mySplash.ShowDialog() == DialogResult.OK)
                {
                    // Only on the first run are the splash choices persisted: cache location and
                    // license go to the share INI, and the share path goes to the local INI.
                    if (Roamingdata.Instance.ActiveDataSet.ApplicationSettings.Firstrun)
                    {
                        this.SaveSettings("LocalCacheLocation", mySplash.Settings["LocalCacheLocation"]);
                        this.SaveSettings("VSILicense", mySplash.Settings["VSILicense"]);
                        // Goes through the VSIShare save type so the path lands in the local INI
                        // next to the executable, not in the share INI it points to.
                        this.SaveSplashSettings("VSIShare", mySplash.Settings["VSIShare"]);
                        // Mirrors the same choices into the roaming data set, and clearing
                        // Firstrun before SaveSettings keeps this block from running on later
                        // starts.
                        Roamingdata.Instance.ActiveDataSet.VSIShare = mySplash.Settings["VSIShare"].ToString();
                        Roamingdata.Instance.ActiveDataSet.ApplicationSettings.VSIlicenseFile = mySplash.Settings["VSILicense"].ToString();
                        Roamingdata.Instance.ActiveDataSet.ApplicationSettings.Firstrun = false;
                        Roamingdata.Instance.ActiveDataSet.ApplicationSettings.SaveSettings();
                        // Title is rebuilt because a license file has just been chosen.
                        this.Text = this.WindowTitle + Roamingdata.Instance.ActiveDataSet.SelectLicense();
                    }
                }
                else
                {
                    Application.Exit();
                }
                // Disposed only after the first-run block has read everything it needs from
                // mySplash.Settings.
                mySplash.Dispose();
            }
            // Expands variables in the stored path, so the default "%APPDATA%\VSI" becomes the
            // user's roaming folder plus "\VSI".
            string tempath = Environment.ExpandEnvironmentVariables(this.Settings["LocalCacheLocation"].ToString());
            // Directory.CreateDirectory also creates any missing parent folders, so a nested cache
            // path needs no extra step.
            if (!Directory.Exists(tempath))
            {
                Directory.CreateDirectory(tempath);
            }
            // State, size and start position all come from ApplicationSettings. DialogSize is the
            // same value ShowLoadDialog stores from the load dialog's size, so the main window and
            // the load dialog share one stored size.
            this.WindowState = Roamingdata.Instance.ActiveDataSet.ApplicationSettings.WindowSize;
            this.Width = Roamingdata.Instance.ActiveDataSet.ApplicationSettings.DialogSize.Width;
            this.Height = Roamingdata.Instance.ActiveDataSet.ApplicationSettings.DialogSize.Height;
            this.StartPosition = Roamingdata.Instance.ActiveDataSet.ApplicationSettings.WindowPosition;
        }

        /// <summary>
        /// Reads the share path from the local INI, then every user and data-correction setting
        /// from the INI on that share, falling back to the registered defaults.
        /// </summary>
        private void LoadSettings()
        {
            // Must come first, because every later read builds its file path from VSIShare.
            this.VSIShare = VSIIniReader.GetValue(this.GenericSection, "VSIShare", this.IniShareFile);
            // Seeds each global key with the value stored under the same key in ValidSettings.
            // After this loop every key is present, so the next loop always takes its overwrite
            // branch.
            foreach (string setting in this.ValidGlobalSettings.Keys)
            {
                if (!this.GlobalSettings.ContainsKey(setting))
                {
                    this.GlobalSettings.Add(setting, this.ValidSettings[setting]);
                }
                else
                {
                    this.GlobalSettings[setting] = this.ValidSettings[setting];
                }
            }
            int GlobalSettingValue;
            foreach (string setting in this.ValidGlobalSettings.Keys)
            {
                if (!this.GlobalSettings.ContainsKey(setting))
                {
                    // The INI default passed in is the registered default as text, so a missing
                    // key yields that text, which then goes through the same int parse.
                    if (int.TryParse(VSIIniReader.GetValue(this.GenericSection, setting, this.VSIShare + this.IniFile, this.ValidSettings[setting].ToString()), out GlobalSettingValue))
                    {
                        GlobalSettings.Add(setting, GlobalSettingValue);
                    }
                    else
                    {
                        GlobalSettings.Add(setting, VSIIniReader.GetValue(GenericSection, setting, VSIShare + IniFile, ValidSettings[setting].ToString()));
                    }
                }
                else
                {
                    if (int.TryParse(VSIIniReader.GetValue(this.GenericSection, setting, this.VSIShare + this.IniFile, this.ValidSettings[setting].ToString()), out GlobalSettingValue))
                    {
                        this.GlobalSettings[setting] = GlobalSettingValue;
                        continue;
                    }
                    this.GlobalSettings[setting] = VSIIniReader.GetValue(this.GenericSection, setting, this.VSIShare + this.IniFile, this.ValidSettings[setting].ToString());
                }
            }
            int UserSettingValue;
            // An INI value that parses as an int is stored as an int; anything else is stored as
            // the raw string. Callers should use ToString or Convert rather than a direct cast.
            foreach (string setting in this.ValidSettings.Keys)
            {
                // First load: the key is added. On a later call the key exists and the overwrite
                // path below runs instead, so calling this method again never throws on duplicate
                // keys.
                if (!this.Settings.ContainsKey(setting))
                {
                    // Example: with no ChartLineSize in the INI the default text "1" comes back
                    // and is stored as int 1. ChartAxisType's default "Auto" does not parse, so it
                    // is stored as the string "Auto". The INI path is VSIShare + IniFile, so
                    // VSIShare is expected without a trailing separator, because IniFile begins
                    // with one.
                    if (int.TryParse(VSIIniReader.GetValue(this.GenericSection, setting, this.VSIShare + this.IniFile, this.ValidSettings[setting].ToString()), out UserSettingValue))
                    {
                        this.Settings.Add(setting, UserSettingValue);
                    }
                    else
                    {
                        this.Settings.Add(setting, VSIIniReader.GetValue(this.GenericSection, setting, VSIShare + IniFile, ValidSettings[setting].ToString()));
                    }
                    continue;
                }
                // Keys already present, as on a reload after Preferences, are overwritten so edits
                // made on disk replace the in-memory values.
                if (int.TryParse(VSIIniReader.GetValue(this.GenericSection, setting, this.VSIShare + this.IniFile, this.ValidSettings[setting].ToString()), out UserSettingValue))
                {
                    this.Settings[setting] = UserSettingValue;
                    continue;
                }
                this.Settings[setting] = VSIIniReader.GetValue(this.GenericSection, setting, this.VSIShare + this.IniFile, this.ValidSettings[setting].ToString());
            }
            // Same int-or-string rule as the user settings, but the defaults come from
            // ValidDatacorrectionSettings and the results go to DatacorrectionSettings.
            int DataCorrectionSettingValue;
            foreach (string setting in this.ValidDatacorrectionSettings.Keys)
            {
                if (!this.DatacorrectionSettings.ContainsKey(setting))
                {
                    if (int.TryParse(VSIIniReader.GetValue(this.GenericSection, setting, this.VSIShare + this.IniFile, this.ValidDatacorrectionSettings[setting].ToString()), out DataCorrectionSettingValue))
                    {
                        this.DatacorrectionSettings.Add(setting, DataCorrectionSettingValue);
                    }
                    else
                    {
                        this.DatacorrectionSettings.Add(setting, VSIIniReader.GetValue(this.GenericSection, setting, this.VSIShare + this.IniFile, this.ValidDatacorrectionSettings[setting].ToString()));
                    }
                    continue;
                }
                if (int.TryParse(VSIIniReader.GetValue(this.GenericSection, setting, this.VSIShare + this.IniFile, this.ValidDatacorrectionSettings[setting].ToString()), out DataCorrectionSettingValue))
                {
                    this.DatacorrectionSettings[setting] = DataCorrectionSettingValue;
                    continue;
                }
                this.DatacorrectionSettings[setting] = VSIIniReader.GetValue(this.GenericSection, setting, this.VSIShare + this.IniFile, this.ValidDatacorrectionSettings[setting].ToString());
            }
            // The share INI also has a VSIShare key read in the loop above. This puts back the
            // value from the local INI, which is the one actually in use.
            this.Settings["VSIShare"] = this.VSIShare;
            // The multiplier configuration is shared with the same INI file on the share, so it
            // must follow any change of share path.
            Login.Libraries.Library.VSIMultiplayerData.Multiplayers.ConfigurationFile = this.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "AnalyzerSettings.ini";
        }

        /// <summary>
        /// User and data-correction settings go to the share INI, and the share path goes to the
        /// local INI. The file is written before the in-memory table is updated.
        /// </summary>
        internal void SaveSettings(string Name, object Value, SettingType SaveType)
        {
            // Value is written as its ToString text. On the next LoadSettings it comes back as an
            // int only if that text parses as one: 15 round-trips as int 15, while "Ask" stays a
            // string.
            if ((SaveType == SettingType.DataCorrectionSetting) || (SaveType == SettingType.UserSetting))
            {
                // Uses Settings["VSIShare"] rather than the VSIShare field; both are kept equal by
                // the VSIShare branch below.
                VSIIniReader.WriteValue(this.GenericSection, Name, Value.ToString(), this.Settings["VSIShare"] + this.IniFile);
                // The INI is written before the table, so if WriteValue throws, the in-memory
                // value keeps its old content.
                if (SaveType == SettingType.UserSetting)
                {
                    this.Settings[Name] = Value;
                    return;
                }
                if (SaveType == SettingType.DataCorrectionSetting)
                {
                    this.DatacorrectionSettings[Name] = Value;
                }
                return;
            }
            // GlobalSetting and Multipliers reach no branch that writes, so they change neither an
            // INI file nor a table here.
            if (SaveType != SettingType.Multipliers)
            {
                if (SaveType == SettingType.VSIShare)
                {
                    // The path goes to the local INI and into both in-memory copies. LoadSettings
                    // is not called, so the other settings stay as read from the previous share
                    // until the next load.
                    VSIIniReader.WriteValue(this.GenericSection, Name, Value.ToString(), this.IniShareFile);
                    this.VSIShare = Value.ToString();
                    this.Settings["VSIShare"] = Value.ToString();
                }
                return;
            }
        }

        /// <summary>
        /// Default route: a user setting written to the share INI and to Settings.
        /// </summary>
        internal void SaveSettings(string Name, object Value)
        {
            this.SaveSettings(Name, Value, SettingType.UserSetting);
        }

        /// <summary>
        /// Every call goes through the VSIShare save type. The value is written to the local INI
        /// under Name, and it also becomes VSIShare and Settings["VSIShare"] whatever Name is.
        /// </summary>
        internal void SaveSplashSettings(string Name, object Value)
        {
            this.SaveSettings(Name, Value, SettingType.VSIShare);
        }

        /// <summary>
        /// Runs once the window is visible, so the load dialog opens over the main window. The flag
        /// is the one ShowLoadDialog stores from the dialog's ShowAtStartup value.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            if (Roamingdata.Instance.ActiveDataSet.ApplicationSettings.ShowDialogAtStartup)
            {
                this.ShowLoadDialog();
            }
        }

        /// <summary>
        /// The window state goes to the local INI, where ApplicationSettings reads it at the next
        /// start: maximized, or normal for any other state.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            Roamingdata.Instance.ActiveDataSet.ApplicationSettings.WindowSize = (this.WindowState == FormWindowState.Maximized) ? FormWindowState.Maximized : FormWindowState.Normal;
            Roamingdata.Instance.ActiveDataSet.ApplicationSettings.SaveSettings();
        }

        /// <summary>
        /// Flattens the typed selection to its log entries and runs the progress dialog in
        /// interactive, non-classic mode.
        /// </summary>
        public DialogResult LoadVSILogs(List<VSIOpenLog> SelectedLogs)
        {
            System.Collections.ArrayList logs = new System.Collections.ArrayList();
            // Each typed entry contributes only its SelectedLog, so the result holds VSILogEntry
            // objects in the original order.
            foreach (VSIOpenLog vsi in SelectedLogs)
            {
                logs.Add(vsi.SelectedLog);
            }
            return this.LoadVSILogs(logs);
        }

        /// <summary>
        /// Same as the three-argument overload with automation and classic both false.
        /// </summary>
        public DialogResult LoadVSILogs(ArrayList Selected)
        {
            return this.LoadVSILogs(Selected, false, false);
        }

        /// <summary>
        /// Processing runs inside the progress dialog. An I/O failure reports Abort instead of
        /// throwing, so callers only check for OK.
        /// </summary>
        public DialogResult LoadVSILogs(ArrayList Selected, bool automation, bool classic)
        {
            // All inputs are set before ShowDialog, because processing starts inside the dialog.
            frmAnalyzerProgress dlg = new frmAnalyzerProgress();
            dlg.automations = automation;
            dlg.useClassic = classic;
            dlg.Settings = this.Settings;
            dlg.SelectedLogs = Selected;
            dlg.DatacorrectionSettings = this.DatacorrectionSettings;
            // Exceptions raised while the modal dialog processes logs surface from ShowDialog and
            // are handled here.
            try
            {
                return dlg.ShowDialog();
            }
            catch (IOException e)
            {
                MessageBox.Show(e.Message, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return DialogResult.Abort;
            }
            catch (TargetInvocationException e)
            {
                string messageBox = e.Message;
                if ((e.InnerException != null) && e.InnerException.Message.Contains("The process cannot access the file"))
                {
                    messageBox = e.InnerException.Message;
                    MessageBox.Show(messageBox + Environment.NewLine + "Close the file and try again", "File in use", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return DialogResult.Abort;
            }
        }

        /// <summary>
        /// Opens one combined chart for several logs. Selected must not be empty, because the first
        /// entry supplies the log version for the whole chart.
        /// </summary>
        private int ParseVSIData(List<VSILogEntry> Selected)
        {
            // A synthetic entry with name and path "TableCombine" stands for the combined result.
            // Its LogVersion is copied from the first log, which the averaging check in
            // ShowLoadDialog has made equal for all of them.
            Login.Libraries.Library.VSILogEntry newLog = new Login.Libraries.Library.VSILogEntry("TableCombine", "TableCombine");
            newLog.LogVersion = Selected[0].LogVersion;
            frmChartChild newChart = new frmChartChild();
            // SelectedLogs carries the individual logs, and Combine tells the chart to draw them
            // as one result.
            newChart.SelectedLogs = Selected;
            newChart.SelectedLog = newLog;
            newChart.Combine = true;
            newChart.Settings = this.Settings;
            newChart.Text = "Combined Tests";
            newChart.MdiParent = this;
            // Same three-way startup size as the other chart-opening methods.
            switch (this.Settings["ChartStartupSize"].ToString())
            {
                case "CW_NORMAL":
                    newChart.WindowState = FormWindowState.Normal;
                    break;

                case "CW_MINIMIZE":
                    newChart.WindowState = FormWindowState.Minimized;
                    break;

                case "CW_MAXIMIZE":
                    newChart.WindowState = FormWindowState.Maximized;
                    break;
            }
            // The window is shown before DrawData, so it is already visible while it draws. A
            // failed draw closes it right away.
            newChart.Show();
            newChart.BringToFront();
            // A chart that fails to draw is closed again, and -1 is returned to the caller.
            if (newChart.DrawData() == -1)
            {
                newChart.Close();
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Opens one chart window per log. The first failure closes that window and stops, while
        /// windows already opened stay open.
        /// </summary>
        private int ParseVSIData(ArrayList Selected)
        {
            // Every element must be a VSILogEntry, because the foreach casts each one and throws
            // InvalidCastException on anything else.
            foreach (Login.Libraries.Library.VSILogEntry vsi in Selected)
            {
                DirectoryInfo vsiDirectory = new DirectoryInfo(vsi.Path);
                Login.Libraries.Library.VSILogEntry selectedLog = vsi;
                frmChartChild newChart = new frmChartChild();
                newChart.SelectedLog = selectedLog;
                newChart.Settings = this.Settings;
                // The window title is the log's name, which also becomes the default file name for
                // CSV exports from this window.
                newChart.Text = selectedLog.Name;
                newChart.MdiParent = this;
                switch (this.Settings["ChartStartupSize"].ToString())
                {
                    case "CW_NORMAL":
                        newChart.WindowState = FormWindowState.Normal;
                        break;

                    case "CW_MINIMIZE":
                        newChart.WindowState = FormWindowState.Minimized;
                        break;

                    case "CW_MAXIMIZE":
                        newChart.WindowState = FormWindowState.Maximized;
                        break;
                }
                newChart.Show();
                newChart.BringToFront();
                if (newChart.DrawData() == -1)
                {
                    newChart.Close();
                    return -1;
                }
            }
            return 0;
        }

        private void ShowLoadDialog()
        {
            // Clears the log list reused by the single-logfile path, so results from an earlier
            // open are not mixed in.
            this.SelectedLogs.Clear();
            // Built from the typed selection. On the averaging path these are the entries
            // processed in automation mode.
            System.Collections.ArrayList selected = new System.Collections.ArrayList();
            frmLoadDialog loadDialog = new frmLoadDialog();
            loadDialog.Settings = this.Settings;
            // The dialog opens at the size stored from its last use, which ApplicationSettings
            // keeps in the local INI.
            loadDialog.Size = Roamingdata.Instance.ActiveDataSet.ApplicationSettings.DialogSize;
            DialogResult result = loadDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The title is rebuilt with a fresh SelectLicense result after the dialog closes
                // with OK.
                this.Text = this.WindowTitle + Roamingdata.Instance.ActiveDataSet.SelectLicense();
                foreach (VSIOpenLog log in loadDialog.SelectedLogsTyped)
                {
                    selected.Add(log.SelectedLog);
                }
                // Three outcomes: compare several logs in one chart, average them into one
                // combined chart, or open each log on its own.
                if (loadDialog.CompareWizard)
                {
                    this.LoadCompareResult(loadDialog.SelectedLogsTyped);
                }
                else
                {
                    VSILibrary library;
                    List<VSILogEntry> _selected;
                    if (loadDialog.Combine)
                    {
                        // The library reads from the expanded or unexpanded cache location string
                        // as stored in Settings, and gets both the data-correction table and the
                        // full Settings table.
                        library = new VSILibrary(this.Settings["LocalCacheLocation"].ToString());
                        library.Settings = this.DatacorrectionSettings;
                        library.AllSettings = Settings;
                        _selected = loadDialog.SelectedLogsList;
                        // Averaging requires every log to have the same log version and exactly
                        // the same set of metric names. Both directions are checked, so a log with
                        // an extra metric also fails.
                        int logVersion = _selected[0].LogVersion;
                        List<string> Metrics = _selected[0].Metrics;
                        bool metricsSame = true;
                        foreach (VSILogEntry log in _selected)
                        {
                            List<string> compareMetrics = log.Metrics;
                            foreach (string s in compareMetrics)
                            {
                                if (!Metrics.Contains(s))
                                {
                                    metricsSame = false;
                                }
                            }
                            foreach (string s in Metrics)
                            {
                                if (!compareMetrics.Contains(s))
                                {
                                    metricsSame = false;
                                }
                            }
                            if (log.LogVersion != logVersion)
                            {
                                metricsSame = false;
                            }
                        }
                        if (metricsSame == true)
                        {
                            // Logs are processed in automation mode first. The combined data is
                            // built only after processing succeeded.
                            if (this.LoadVSILogs(selected, true, false) == DialogResult.OK)
                            {
                                // Sentinel argument passed through unchanged to the combining
                                // routine.
                                library.CombineData(_selected, false, VSICalculationType.Average, -666);
                                // Uses the List overload, which opens one combined window. Its
                                // return value is not checked here.
                                this.ParseVSIData(_selected);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Creating an average result with different timers is not possible.");
                        }
                        // The averaging path returns here, so its dialog sizes and share choice
                        // are not saved and the dialog is not disposed.
                        return;
                    }
                    // Non-averaging path. Entries with an OpenType other than Normal or LoadSaved
                    // are ignored.
                    System.Collections.ArrayList selectedVSI = new System.Collections.ArrayList();
                    _selected = new List<VSILogEntry>();
                    foreach (VSIOpenLog log in loadDialog.SelectedLogsTyped)
                    {
                        // Logs from the share are processed before charting, while previously
                        // saved tests are reopened straight from their saved data file.
                        if (log.OpenType == OpenType.Normal)
                        {
                            selectedVSI.Add(log.SelectedLog);
                        }
                        else if (log.OpenType == OpenType.LoadSaved)
                        {
                            log.SelectedLog.LogVersion = log.SelectedLog.getSavedLogVersion();
                            _selected.Add(log.SelectedLog);
                        }
                    }
                    // Share path is persisted only when the user switched shares in the dialog.
                    if (loadDialog.VSIShare != (string)this.Settings["VSIShare"])
                    {
                        this.SaveSplashSettings("VSIShare", loadDialog.VSIShare);
                    }
                    // Dialog size and the start-up flag live in the local INI that ApplicationSettings reads.
                    Roamingdata.Instance.ActiveDataSet.ApplicationSettings.DialogSize = loadDialog.Size;
                    Roamingdata.Instance.ActiveDataSet.ApplicationSettings.ShowDialogAtStartup = (loadDialog.ShowAtStartup == 1);
                    Roamingdata.Instance.ActiveDataSet.ApplicationSettings.SaveSettings();
                    // Saved after the share switch above, so this value goes to the INI on the
                    // newly chosen share, because SaveSettings builds its path from
                    // Settings["VSIShare"].
                    this.SaveSettings("RecurseVSIShare", loadDialog.RecurseFolder);
                    // Disposed only after every value needed from the dialog has been read.
                    loadDialog.Dispose();
                    // The && short-circuits, so the progress dialog opens only when at least one
                    // share log was picked. Saved tests below open even if processing failed or
                    // was cancelled.
                    if ((selectedVSI.Count > 0) && (this.LoadVSILogs(selectedVSI) == DialogResult.OK))
                    {
                        this.ParseVSIData(selectedVSI);
                    }
                    if (_selected.Count > 0)
                    {
                        foreach (VSILogEntry log in _selected)
                        {
                            // Each saved test is opened from the "dataFile.mdb" file in its own
                            // folder.
                            LoadTest("dataFile.mdb", log.Path, log.LogVersion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Caller: ShowLoadDialog, when the load dialog's CompareWizard is set.
        /// </summary>
        private void LoadCompareResult(List<VSIOpenLog> SelectedLogs)
        {
            // Comparison is capped at 10 logs. The check runs before any log is processed.
            if (SelectedLogs.Count > 10)
            {
                MessageBox.Show(this, "You cannot compare more than 10 MideZa logfiles." + Environment.NewLine + "Please select less logfiles", "Too many Logfiles loaded");
                return;
            }
            // Uses the typed overload, so processing runs in interactive, non-classic mode.
            if (this.LoadVSILogs(SelectedLogs) == DialogResult.OK)
            {
                // Settings is handed over through the constructor, unlike the other chart windows,
                // which get it through a property.
                frmChartCompare newChart = new frmChartCompare(this.Settings);
                newChart.SelectedLogs = SelectedLogs;
                newChart.MdiParent = this;
                switch (this.Settings["ChartStartupSize"].ToString())
                {
                    case "CW_NORMAL":
                        newChart.WindowState = FormWindowState.Normal;
                        break;

                    case "CW_MINIMIZE":
                        newChart.WindowState = FormWindowState.Minimized;
                        break;

                    case "CW_MAXIMIZE":
                        newChart.WindowState = FormWindowState.Maximized;
                        break;
                }
                newChart.Show();
                newChart.BringToFront();
                // The chart is kept only if both the main data and the VSImax data draw. Otherwise
                // the window is closed.
                if ((newChart.DrawData() == -1) || (newChart.DrawVSIMaxData() == -1))
                {
                    newChart.Close();
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// The Window menu is the MdiWindowListItem, so it lists the open chart windows below these
        /// layout commands.
        /// </summary>
        private void cascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.Cascade);
        }

        private void tilehorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void tileverticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>
        /// Same dialog and flow as the optional dialog shown at startup.
        /// </summary>
        private void vSIShareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowLoadDialog();
        }

        /// <summary>
        /// This item is hidden and disabled in InitializeComponent.
        /// </summary>
        private void vSILogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dlgOpenLogFile.ShowDialog() == DialogResult.OK)
            {
                FileInfo log = new FileInfo(this.dlgOpenLogFile.FileName);
                this.SelectedLogs.Clear();
                // Stores the folder name of the chosen file as a string, not the file path.
                this.SelectedLogs.Add(log.DirectoryName);
                if (this.LoadVSILogs(this.SelectedLogs) == DialogResult.OK)
                {
                    this.ParseVSIData(this.SelectedLogs);
                }
            }
        }

        /// <summary>
        /// Enables or disables the export and import menus by the number of open chart windows. A
        /// closing child is still listed in MdiChildren, so it is subtracted when Opening is false.
        /// </summary>
        public void CheckActiveWindows(bool Opening)
        {
            // Example: two open charts with one closing gives 2 - 1 = 1, so the menus stay
            // enabled. When the last chart closes, 1 - 1 = 0 disables them. When opening, the new
            // child is already counted.
            bool exportvalid = false;
            int formcount = this.MdiChildren.Length;
            if (!Opening)
            {
                formcount--;
            }
            if (formcount > 0)
            {
                exportvalid = true;
            }
            this.asImageToolStripMenuItem.Enabled = exportvalid;
            this.saveToolStripMenuItem.Enabled = exportvalid;
            this.dataToCSVToolStripMenuItem.Enabled = exportvalid;
            this.rawDataToCSVToolStripMenuItem.Enabled = exportvalid;
            this.exportDataToCSVToolStripMenuItem.Enabled = exportvalid;
            this.ImportExternalDataMenuItem.Enabled = exportvalid;
            this.chartToolStripMenuItem.Enabled = exportvalid;
        }

        /// <summary>
        /// The active child must be a frmChartChild, because the cast below throws for any other
        /// form.
        /// </summary>
        private void dataToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also checked here because the shortcut key can fire while the menu is disabled.
            if (this.exportDataToCSVToolStripMenuItem.Enabled)
            {
                Form child = ActiveMdiChild;
                // The chart's title is suggested as the file name, and dlgSaveCSV adds the csv
                // extension.
                this.dlgSaveCSV.FileName = child.Text;
                if (this.dlgSaveCSV.ShowDialog() == DialogResult.OK)
                {
                    ((frmChartChild)child).ExportDataToCSV(this.dlgSaveCSV.FileName, "Data");
                }
            }
        }

        private void rawDataToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.exportDataToCSVToolStripMenuItem.Enabled)
            {
                Form child = ActiveMdiChild;
                // Example: a chart titled "Test1" suggests "Test1_Raw". The export mode is "Raw"
                // instead of "Data".
                this.dlgSaveCSV.FileName = child.Text + "_Raw";
                if (this.dlgSaveCSV.ShowDialog() == DialogResult.OK)
                {
                    ((frmChartChild)child).ExportDataToCSV(this.dlgSaveCSV.FileName, "Raw");
                }
            }
        }

        /// <summary>
        /// The Chart menu handlers copy their own checked state onto the matching menu item of the
        /// active chart window. This menu is hidden in InitializeComponent.
        /// </summary>
        private void setAxisValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmChartChild child = (frmChartChild)ActiveMdiChild;
            child.setaxisValuesToolStripMenuItem1.Checked = this.setAxisValuesToolStripMenuItem.Checked;
        }

        private void showLegendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmChartChild child = (frmChartChild)ActiveMdiChild;
            child.showlegendToolStripMenuItem1.Checked = this.showLegendToolStripMenuItem.Checked;
        }

        private void showSelectionWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmChartChild child = (frmChartChild)ActiveMdiChild;
            child.showToolStripMenuItem.Checked = this.showSelectionWindowToolStripMenuItem.Checked;
        }

        private void showVSImaxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmChartChild child = (frmChartChild)ActiveMdiChild;
        }

        /// <summary>
        /// Both tables are handed to the dialog. LoadSettings runs afterwards whatever the dialog
        /// result, so both tables are reread from the INI files.
        /// </summary>
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NorreVan.Forms.frmPreferences preferenceForm = new NorreVan.Forms.frmPreferences();
            preferenceForm.DefaultSettings = this.Settings;
            preferenceForm.DefaultDataCorrection = this.DatacorrectionSettings;
            preferenceForm.ShowDialog();
            preferenceForm.Dispose();
            this.LoadSettings();
        }

        /// <summary>
        /// Menu state is recomputed each time the File menu opens, because it depends on the active
        /// child's type, its selected tab and the license.
        /// </summary>
        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The is check also excludes a null ActiveMdiChild, so the casts below are safe only
            // inside this branch.
            if ((this.ActiveMdiChild != null) && (this.ActiveMdiChild is frmChartChild))
            {
                frmChartChild child = (frmChartChild)this.ActiveMdiChild;
                this.toolStripMenuItem1.Enabled = true;
                // Image export is offered only for chart tabs, not for the data or raw-data grids.
                this.saveToolStripMenuItem.Enabled = ((child.tcMainChart.SelectedTab.Name != "tpData") && (child.tcMainChart.SelectedTab.Name != "tpRawData")) ? true : false;
                // A combined chart can be saved as a combined test but cannot generate a report.
                if (child.Combine)
                {
                    this.combinedTestToolStripMenuItem.Enabled = true;
                    this.toolStripMenuItem1.Enabled = false;
                }
                else
                {
                    this.combinedTestToolStripMenuItem.Enabled = false;
                }
                // A beta chart never offers a report, even when the checks above enabled it.
                if (child.beta)
                {
                    this.toolStripMenuItem1.Enabled = false;
                }
                // Set after the parent Save as item, so Image is enabled on every tab except
                // "tpInfo".
                this.asImageToolStripMenuItem.Enabled = child.tcMainChart.SelectedTab.Name != "tpInfo";
            }
            else
            {
                this.toolStripMenuItem1.Enabled = false;
            }
            // Under Basic, reports are available only for example data, whatever was decided
            // above.
            if (Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == VSIVersion.Basic)
            {
                this.toolStripMenuItem1.Enabled = false;
                if ((this.ActiveMdiChild != null) && (this.ActiveMdiChild is frmChartChild))
                {
                    frmChartChild child = (frmChartChild)this.ActiveMdiChild;
                    // Under Basic, a chart built from example data is the one case where the
                    // report item is enabled.
                    this.toolStripMenuItem1.Enabled = child.isExample;
                }
            }
        }

        /// <summary>
        /// Checks the parent item because this entry's own state is set only when the File menu
        /// opens. The tab name is passed so the chart saves what the selected tab shows.
        /// </summary>
        private void asImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.saveToolStripMenuItem.Enabled)
            {
                frmChartChild child = (frmChartChild)this.ActiveMdiChild;
                child.SaveImage(child.tcMainChart.SelectedTab.Name);
            }
        }

        private void compareWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // This item has no shortcut key, so it can only be clicked from the File menu, whose
            // opening handler enables it only when the active child is a frmChartChild.
            frmChartChild child = (frmChartChild)this.ActiveMdiChild;
            // The report is always generated from the chart keyed "VSImax v4" in the active child.
            child.chartDictionary["VSImax v4"].GenerateReportToolStripMenuItem_Click(this, new EventArgs());
        }

        /// <summary>
        /// Two outcomes: a new "External Data" tab built from the CSV plus copies of the VSImax v4
        /// series, or the CSV data merged into an existing external-data tab.
        /// </summary>
        private void externalDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Allowed under Pro, or on example data under any license. Otherwise the PRO message
            // is shown, but only while the menu is enabled, since its shortcut can fire at other
            // times.
            if (this.ImportExternalDataMenuItem.Enabled && ((Roamingdata.Instance.ActiveDataSet.VSILicense.LicenseInformation.Version == VSIVersion.Pro) || ((frmChartChild)this.ActiveMdiChild).isExample))
            {
                // The chart title is passed to the import routines and suggests the CSV file name.
                string childName = this.ActiveMdiChild.Text;
                Login.Libraries.Library.VSILogEntry childLog = ((frmChartChild)this.ActiveMdiChild).SelectedLog;
                // Starts the file dialog in the log's folder with "<chart name>.csv" suggested, if
                // that folder exists.
                if ((childLog.Path.Trim() != "") && Directory.Exists(childLog.Path))
                {
                    this.importExternalDataDialog.InitialDirectory = childLog.Path;
                    this.importExternalDataDialog.FileName = string.Format("{0}.csv", childName);
                }
                if (this.importExternalDataDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The container of the active child is cast to frmChartChild, so its tab list can
                // be searched for earlier external-data tabs.
                frmChartChild container = (frmChartChild)this.ActiveMdiChild.GetContainerControl();
                var tabListWithExtenalData = container.ListOfTabControls.Any(t => t.externalDataGraph);
                // No means create a new external-data tab. Yes with a chosen tab means merge into
                // that tab. Cancel, or Yes without a name, does nothing.
                DialogResult dialogresult = DialogResult.No;
                TabPageControl selected = null;
                // Only tabs marked externalDataGraph are offered as merge targets, and those are
                // only tabs created by this handler.
                if (tabListWithExtenalData)
                {
                    List<TabPageControl> selectableTabControls = new List<TabPageControl>();
                    foreach (TabPageControl t in container.ListOfTabControls)
                    {
                        if (t.externalDataGraph)
                        {
                            selectableTabControls.Add(t);
                        }
                    }
                    if (selectableTabControls.Count > 0)
                    {
                        frmMergeExternalTo Mergedialog = new frmMergeExternalTo(selectableTabControls);
                        Mergedialog.ShowDialog();
                        if (Mergedialog.DialogResult == DialogResult.Yes)
                        {
                            // If the merge dialog returns Yes with an empty NameSelected,
                            // dialogresult keeps its No value and a new tab is created below.
                            if (!string.IsNullOrEmpty(Mergedialog.NameSelected))
                            {
                                dialogresult = DialogResult.Yes;
                                selected = Mergedialog.selected;
                            }
                        }
                        else
                        {
                            dialogresult = DialogResult.Cancel;
                        }
                    }
                }
                if (dialogresult == DialogResult.No)
                {
                    // The import returns averaged points and also fills pickedTitles and
                    // dtOriginalPoints on d, which are used further down.
                    DataPreperation d = new DataPreperation(false);
                    d.Settings = this.Settings;
                    DataTable dtPointsavg = d.ProcessExternalDataImport(childName, this.importExternalDataDialog.FileName, childLog.Path);
                    // A null table means the import produced nothing. No tab is created.
                    if (dtPointsavg == null)
                    {
                        return;
                    }
                    Form form = this.ActiveMdiChild;
                    frmChartChild child = (frmChartChild)form.GetContainerControl();
                    // Pre-increment, so the first import on a child is named "External Data 1".
                    string tpString = "External Data " + ++child.ExternalTabCounter;
                    TabPageControl tpc = new TabPageControl(tpString);
                    // Last path segment, so the chart is titled with the CSV file name alone.
                    string[] parts = this.importExternalDataDialog.FileName.Split(Path.DirectorySeparatorChar);
                    // Example: "C:\data\perf.csv" split on the separator gives "perf.csv" as the
                    // chart title.
                    ChartClass c = new ChartClass(parts[parts.Count() - 1], "External Data", false, true);
                    c.Settings = this.Settings;
                    c.EnableMultipliers = true;
                    c.parent = tpc;
                    c.initializeComponents();
                    // The new chart borrows the log and its series from the main VSImax v4 chart.
                    // Those series are recalculated on the session-by-time scale so they line up
                    // with the external data's time axis.
                    ChartClass baseLine = child.chartDictionary["VSImax v4"];
                    c.SelectedLog = baseLine.SelectedLog;
                    c.Titles = d.pickedTitles;
                    // The Y axis is fixed from 0 to 100 before any data is added.
                    c.SetMinAndMaxYAxisValues(0, 100);
                    // The session-by-time table goes on the "time" axis as a step line, and the
                    // averaged CSV points go on "time1".
                    c.AddData(d.SessionsByTimeDataTable(childName, this.importExternalDataDialog.FileName, childLog.Path), "time", SeriesChartType.StepLine, true);
                    c.AddData(dtPointsavg, "time1", false, true, true);
                    c.GetChart.ChartAreas[0].AxisX.Title = "Time in seconds";
                    c.GetChart.ChartAreas[0].AxisY.Title = "Response time, ms";
                    // Kept so AddLinesAndSuch can draw from the original imported points after the
                    // tab is shown.
                    DataTable logdataPoints = d.dtOriginalPoints;
                    // Built from the baseline's first series only. The copies in the loop below
                    // all use this one recalculated table.
                    DataTable recalcCalculation = d.RecalculateVSIMaxChartByTime(baseLine.SeriesList[0].OriginalDataPoints, "session_count", "Sessions", "time");
                    // Index i addresses both GetChart.Series and SeriesList, so the two lists are
                    // expected to be in the same order and of the same length.
                    for (int i = 0; i < baseLine.GetChart.Series.Count; i++)
                    {
                        // The VSImax and VSImaxInfo series are not copied onto the external-data
                        // chart.
                        if (!(baseLine.GetChart.Series[i].Name.Equals("VSImaxInfo") || baseLine.GetChart.Series[i].Name.Equals("VSImax")))
                        {
                            c.AddSerieEntryCopy(baseLine.SeriesList[i], AxisType.Primary, recalcCalculation);
                        }
                    }
                    // Registered in both ListOfTabControls and the visible TabControl. Marking it
                    // externalDataGraph makes it a merge target for later imports.
                    tpc.addNewChart(c, true);
                    tpc.externalDataGraph = true;
                    child.ListOfTabControls.Add(tpc);
                    child.TabControl.TabPages.Add(tpc.tabPage);
                    // Switches to the new tab before the lines and multipliers are applied and
                    // rows are selected.
                    child.TabControl.SelectedIndex = child.TabControl.TabPages.Count - 1;
                    c.AddLinesAndSuch(true, logdataPoints);
                    c.ApplyMultipliers();
                    c.DeselectAllRows(true);
                    c.SelectRow("VSIIndex_Calculation");
                }
                else if (selected != null)
                {
                    // The merge target is the chart at the tab's ActiveIndex.
                    TabPageControl tpc = selected;
                    ChartClass c = tpc.Charts[tpc.ActiveIndex];
                    DataPreperation d = new DataPreperation(false);
                    d.Settings = this.Settings;
                    // When merging, the existing chart's series are passed in so the import can be
                    // matched against what the tab already shows.
                    DataTable dtPointsavg = d.ProcessExternalDataImport(childName, this.importExternalDataDialog.FileName, childLog.Path, true, c.SeriesList);
                    if (dtPointsavg == null)
                    {
                        return;
                    }
                    c.Titles = d.pickedTitles;
                    // A merge adds only the CSV data and reapplies multipliers. The tab is not
                    // switched and no baseline series are copied.
                    c.AddData(dtPointsavg, "time1", false, true, true);
                    c.ApplyMultipliers();
                    return;
                }
            }
            else if (this.ImportExternalDataMenuItem.Enabled)
            {
                // Reached when the menu is enabled but the license is not Pro and the chart is not
                // example data.
                MessageBox.Show(string.Format("This feature is only available with a PRO license. {0}Please contact your account manager or re-seller. {0}More information at www.vendor.example/licenses.", Environment.NewLine), "PRO feature", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private void ImportExternalDataMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks the parent Save as item, because this entry is enabled by the File menu handler
        /// only for combined charts.
        /// </summary>
        private void combinedTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.saveToolStripMenuItem.Enabled)
            {
                frmChartChild child = (frmChartChild)this.ActiveMdiChild;
                child.SaveTest();
            }
        }

        /// <summary>
        /// Opens a saved combined test. The chart reads its data location from the shared Settings
        /// table, so the cache location and file are pointed at the test's folder while it draws
        /// and then restored.
        /// </summary>
        private void LoadTest(string name, string path, int logVersion)
        {
            // The current values are saved so they can be put back after drawing, since the chart
            // reads its data location from Settings.
            string oldPath = this.Settings["LocalCacheLocation"].ToString();
            string oldFile = this.Settings["LocalCacheFile"].ToString();
            this.Settings["LocalCacheLocation"] = path;
            this.Settings["LocalCacheFile"] = name;
            frmChartChild newChart = new frmChartChild();
            // The same synthetic "TableCombine" entry as a freshly combined chart, but with the
            // log version read from the saved test.
            newChart.SelectedLog = new Login.Libraries.Library.VSILogEntry("TableCombine", "TableCombine");
            newChart.SelectedLog.LogVersion = logVersion;
            newChart.Combine = true;
            // The load and saved flags, together with Combine, tell the chart to read from the
            // saved data file rather than from processed share logs.
            newChart.load = true;
            newChart.saved = true;
            newChart.Settings = this.Settings;
            frmChartChild child = newChart;
            // Window title is the last folder name of the test path.
            newChart.Text = path.Split(Path.DirectorySeparatorChar)[path.Split(Path.DirectorySeparatorChar).Length - 1];
            // With path "D:\tests\Run7" the title set above is "Run7". A path ending in a
            // separator gives an empty last segment and so an empty title.
            newChart.MdiParent = this;
            switch (this.Settings["ChartStartupSize"].ToString())
            {
                case "CW_NORMAL":
                    newChart.WindowState = FormWindowState.Normal;
                    break;

                case "CW_MINIMIZE":
                    newChart.WindowState = FormWindowState.Minimized;
                    break;

                case "CW_MAXIMIZE":
                    newChart.WindowState = FormWindowState.Maximized;
                    break;
            }
            newChart.Show();
            newChart.BringToFront();
            // A failed draw closes the window. Nothing is returned, so ShowLoadDialog carries on
            // with the next saved test.
            if (newChart.DrawData() == -1)
            {
                newChart.Close();
            }
            // Restored even when drawing failed, so later loads use the normal local cache again.
            this.Settings["LocalCacheLocation"] = oldPath;
            this.Settings["LocalCacheFile"] = oldFile;
        }

        private void helpToolStripMenuItemDocumentation_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start with a URL asks the shell to open it with the default handler.
                // When that throws Win32Exception, the catch retries through xdg-open.
                System.Diagnostics.Process.Start("http://www.vendor.example/documentation");
            }
            catch (Win32Exception)
            {
                // Mono's shell open on Linux gives up before it reaches the opener.
                System.Diagnostics.Process.Start("xdg-open", "http://www.vendor.example/documentation");
            }

        }

        /// <summary>
        /// Disposes the designer components container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, status strip and file dialogs. Logfile, Compare Wizard, the Chart menu
        /// and About start hidden and disabled. Save as, Import and Export start disabled until
        /// CheckActiveWindows or the File menu handler enables them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            this.menuMain = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.openVSIShareToolStripMenuItem = new ToolStripMenuItem();
            this.vSIShareToolStripMenuItem = new ToolStripMenuItem();
            this.vSILogToolStripMenuItem = new ToolStripMenuItem();
            this.compareWizardToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.asImageToolStripMenuItem = new ToolStripMenuItem();
            this.combinedTestToolStripMenuItem = new ToolStripMenuItem();
            this.ImportExternalDataMenuItem = new ToolStripMenuItem();
            this.externalDataToolStripMenuItem = new ToolStripMenuItem();
            this.exportDataToCSVToolStripMenuItem = new ToolStripMenuItem();
            this.dataToCSVToolStripMenuItem = new ToolStripMenuItem();
            this.rawDataToCSVToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.chartToolStripMenuItem = new ToolStripMenuItem();
            this.setAxisValuesToolStripMenuItem = new ToolStripMenuItem();
            this.showLegendToolStripMenuItem = new ToolStripMenuItem();
            this.showSelectionWindowToolStripMenuItem = new ToolStripMenuItem();
            this.showVSImaxToolStripMenuItem = new ToolStripMenuItem();
            this.windowToolStripMenuItem = new ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new ToolStripMenuItem();
            this.tilehorizontalToolStripMenuItem = new ToolStripMenuItem();
            this.tileverticalToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.aboutNorreVanToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItemDocumentation = new ToolStripMenuItem();
            this.statusMain = new StatusStrip();
            this.dlgOpenLogFile = new OpenFileDialog();
            this.dlgSaveCSV = new SaveFileDialog();
            this.importExternalDataDialog = new OpenFileDialog();
            this.dlgSaveCombinedTest = new SaveFileDialog();
            this.dlgLoadCombinedTest = new OpenFileDialog();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.chartToolStripMenuItem, this.windowToolStripMenuItem, this.helpToolStripMenuItem });
            this.menuMain.Location = new Point(0, 0);
            this.menuMain.MdiWindowListItem = this.windowToolStripMenuItem;
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new Size(624, 24);
            this.menuMain.TabIndex = 0;
            this.menuMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.openVSIShareToolStripMenuItem, this.saveToolStripMenuItem, this.ImportExternalDataMenuItem, this.exportDataToCSVToolStripMenuItem, this.toolStripMenuItem1, this.preferencesToolStripMenuItem, this.toolStripSeparator1, this.exitToolStripMenuItem });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownOpening += new EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // openVSIShareToolStripMenuItem
            // 
            this.openVSIShareToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.vSIShareToolStripMenuItem, this.vSILogToolStripMenuItem, this.compareWizardToolStripMenuItem });
            this.openVSIShareToolStripMenuItem.Name = "openVSIShareToolStripMenuItem";
            this.openVSIShareToolStripMenuItem.Size = new Size(159, 22);
            this.openVSIShareToolStripMenuItem.Text = "&Open";
            // 
            // vSIShareToolStripMenuItem
            // 
            this.vSIShareToolStripMenuItem.Name = "vSIShareToolStripMenuItem";
            this.vSIShareToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            this.vSIShareToolStripMenuItem.Size = new Size(207, 22);
            this.vSIShareToolStripMenuItem.Text = "VSI&share";
            this.vSIShareToolStripMenuItem.Click += new EventHandler(this.vSIShareToolStripMenuItem_Click);
            // 
            // vSILogToolStripMenuItem
            // 
            this.vSILogToolStripMenuItem.Enabled = false;
            this.vSILogToolStripMenuItem.Name = "vSILogToolStripMenuItem";
            this.vSILogToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.O;
            this.vSILogToolStripMenuItem.Size = new Size(207, 22);
            this.vSILogToolStripMenuItem.Text = "&Logfile";
            this.vSILogToolStripMenuItem.Visible = false;
            this.vSILogToolStripMenuItem.Click += new EventHandler(this.vSILogToolStripMenuItem_Click);
            // 
            // compareWizardToolStripMenuItem
            // 
            this.compareWizardToolStripMenuItem.Enabled = false;
            this.compareWizardToolStripMenuItem.Name = "compareWizardToolStripMenuItem";
            this.compareWizardToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.W;
            this.compareWizardToolStripMenuItem.Size = new Size(207, 22);
            this.compareWizardToolStripMenuItem.Text = "Compare &Wizard";
            this.compareWizardToolStripMenuItem.Visible = false;
            this.compareWizardToolStripMenuItem.Click += new EventHandler(this.compareWizardToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.asImageToolStripMenuItem, this.combinedTestToolStripMenuItem });
            this.saveToolStripMenuItem.Enabled = false;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(159, 22);
            this.saveToolStripMenuItem.Text = "&Save as...";
            // 
            // asImageToolStripMenuItem
            // 
            this.asImageToolStripMenuItem.Name = "asImageToolStripMenuItem";
            this.asImageToolStripMenuItem.Size = new Size(155, 22);
            this.asImageToolStripMenuItem.Text = "&Image";
            this.asImageToolStripMenuItem.Click += new EventHandler(this.asImageToolStripMenuItem_Click);
            // 
            // combinedTestToolStripMenuItem
            // 
            this.combinedTestToolStripMenuItem.Name = "combinedTestToolStripMenuItem";
            this.combinedTestToolStripMenuItem.Size = new Size(155, 22);
            this.combinedTestToolStripMenuItem.Text = "Combined Test";
            this.combinedTestToolStripMenuItem.Click += new EventHandler(this.combinedTestToolStripMenuItem_Click);
            // 
            // ImportExternalDataMenuItem
            // 
            this.ImportExternalDataMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.externalDataToolStripMenuItem });
            this.ImportExternalDataMenuItem.Enabled = false;
            this.ImportExternalDataMenuItem.Name = "ImportExternalDataMenuItem";
            this.ImportExternalDataMenuItem.Size = new Size(159, 22);
            this.ImportExternalDataMenuItem.Text = "&Import";
            this.ImportExternalDataMenuItem.Click += new EventHandler(this.ImportExternalDataMenuItem_Click);
            // 
            // externalDataToolStripMenuItem
            // 
            this.externalDataToolStripMenuItem.Name = "externalDataToolStripMenuItem";
            this.externalDataToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.X;
            this.externalDataToolStripMenuItem.Size = new Size(182, 22);
            this.externalDataToolStripMenuItem.Text = "E&xternal data";
            this.externalDataToolStripMenuItem.Click += new EventHandler(this.externalDataToolStripMenuItem_Click);
            // 
            // exportDataToCSVToolStripMenuItem
            // 
            this.exportDataToCSVToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.dataToCSVToolStripMenuItem, this.rawDataToCSVToolStripMenuItem });
            this.exportDataToCSVToolStripMenuItem.Enabled = false;
            this.exportDataToCSVToolStripMenuItem.Name = "exportDataToCSVToolStripMenuItem";
            this.exportDataToCSVToolStripMenuItem.Size = new Size(159, 22);
            this.exportDataToCSVToolStripMenuItem.Text = "&Export...";
            // 
            // dataToCSVToolStripMenuItem
            // 
            this.dataToCSVToolStripMenuItem.Name = "dataToCSVToolStripMenuItem";
            this.dataToCSVToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.E;
            this.dataToCSVToolStripMenuItem.Size = new Size(233, 22);
            this.dataToCSVToolStripMenuItem.Text = "&Data to CSV";
            this.dataToCSVToolStripMenuItem.Click += new EventHandler(this.dataToCSVToolStripMenuItem_Click);
            // 
            // rawDataToCSVToolStripMenuItem
            // 
            this.rawDataToCSVToolStripMenuItem.Name = "rawDataToCSVToolStripMenuItem";
            this.rawDataToCSVToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.E;
            this.rawDataToCSVToolStripMenuItem.Size = new Size(233, 22);
            this.rawDataToCSVToolStripMenuItem.Text = "&Raw Data to CSV";
            this.rawDataToCSVToolStripMenuItem.Click += new EventHandler(this.rawDataToCSVToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(159, 22);
            this.toolStripMenuItem1.Text = "&Generate Report";
            this.toolStripMenuItem1.Click += new EventHandler(this.toolStripMenuItem1_Click);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new Size(159, 22);
            this.preferencesToolStripMenuItem.Text = "&Preferences";
            this.preferencesToolStripMenuItem.Click += new EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(156, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(159, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // chartToolStripMenuItem
            // 
            this.chartToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.setAxisValuesToolStripMenuItem, this.showLegendToolStripMenuItem, this.showSelectionWindowToolStripMenuItem, this.showVSImaxToolStripMenuItem });
            this.chartToolStripMenuItem.Enabled = false;
            this.chartToolStripMenuItem.Name = "chartToolStripMenuItem";
            this.chartToolStripMenuItem.Size = new Size(48, 20);
            this.chartToolStripMenuItem.Text = "&Chart";
            this.chartToolStripMenuItem.Visible = false;
            // 
            // setAxisValuesToolStripMenuItem
            // 
            this.setAxisValuesToolStripMenuItem.CheckOnClick = true;
            this.setAxisValuesToolStripMenuItem.Name = "setAxisValuesToolStripMenuItem";
            this.setAxisValuesToolStripMenuItem.Size = new Size(198, 22);
            this.setAxisValuesToolStripMenuItem.Text = "Set &axis values";
            this.setAxisValuesToolStripMenuItem.Click += new EventHandler(this.setAxisValuesToolStripMenuItem_Click);
            // 
            // showLegendToolStripMenuItem
            // 
            this.showLegendToolStripMenuItem.CheckOnClick = true;
            this.showLegendToolStripMenuItem.Name = "showLegendToolStripMenuItem";
            this.showLegendToolStripMenuItem.Size = new Size(198, 22);
            this.showLegendToolStripMenuItem.Text = "Show &legend";
            this.showLegendToolStripMenuItem.Click += new EventHandler(this.showLegendToolStripMenuItem_Click);
            // 
            // showSelectionWindowToolStripMenuItem
            // 
            this.showSelectionWindowToolStripMenuItem.CheckOnClick = true;
            this.showSelectionWindowToolStripMenuItem.Name = "showSelectionWindowToolStripMenuItem";
            this.showSelectionWindowToolStripMenuItem.Size = new Size(198, 22);
            this.showSelectionWindowToolStripMenuItem.Text = "Show &selection window";
            this.showSelectionWindowToolStripMenuItem.Click += new EventHandler(this.showSelectionWindowToolStripMenuItem_Click);
            // 
            // showVSImaxToolStripMenuItem
            // 
            this.showVSImaxToolStripMenuItem.CheckOnClick = true;
            this.showVSImaxToolStripMenuItem.Name = "showVSImaxToolStripMenuItem";
            this.showVSImaxToolStripMenuItem.Size = new Size(198, 22);
            this.showVSImaxToolStripMenuItem.Text = "Show VSI&max";
            this.showVSImaxToolStripMenuItem.Click += new EventHandler(this.showVSImaxToolStripMenuItem_Click);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.cascadeToolStripMenuItem, this.tilehorizontalToolStripMenuItem, this.tileverticalToolStripMenuItem, this.toolStripSeparator2 });
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Size = new Size(63, 20);
            this.windowToolStripMenuItem.Text = "&Window";
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Size = new Size(149, 22);
            this.cascadeToolStripMenuItem.Text = "&Cascade";
            this.cascadeToolStripMenuItem.Click += new EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // tilehorizontalToolStripMenuItem
            // 
            this.tilehorizontalToolStripMenuItem.Name = "tilehorizontalToolStripMenuItem";
            this.tilehorizontalToolStripMenuItem.Size = new Size(149, 22);
            this.tilehorizontalToolStripMenuItem.Text = "Tile &horizontal";
            this.tilehorizontalToolStripMenuItem.Click += new EventHandler(this.tilehorizontalToolStripMenuItem_Click);
            // 
            // tileverticalToolStripMenuItem
            // 
            this.tileverticalToolStripMenuItem.Name = "tileverticalToolStripMenuItem";
            this.tileverticalToolStripMenuItem.Size = new Size(149, 22);
            this.tileverticalToolStripMenuItem.Text = "Tile &vertical";
            this.tileverticalToolStripMenuItem.Click += new EventHandler(this.tileverticalToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(146, 6);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.aboutNorreVanToolStripMenuItem, this.helpToolStripMenuItemDocumentation });
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutNorreVanToolStripMenuItem
            // 
            this.aboutNorreVanToolStripMenuItem.Enabled = false;
            this.aboutNorreVanToolStripMenuItem.Name = "aboutNorreVanToolStripMenuItem";
            this.aboutNorreVanToolStripMenuItem.Size = new Size(176, 22);
            this.aboutNorreVanToolStripMenuItem.Text = "&About VSI Analyzer";
            this.aboutNorreVanToolStripMenuItem.Visible = false;
            // 
            // helpToolStripMenuItemDocumentation
            // 
            this.helpToolStripMenuItemDocumentation.Name = "helpToolStripMenuItemDocumentation";
            this.helpToolStripMenuItemDocumentation.ShortcutKeys = Keys.F1;
            this.helpToolStripMenuItemDocumentation.Size = new Size(176, 22);
            this.helpToolStripMenuItemDocumentation.Text = "&Documentation";
            this.helpToolStripMenuItemDocumentation.Click += new EventHandler(this.helpToolStripMenuItemDocumentation_Click);
            // 
            // statusMain
            // 
            this.statusMain.Location = new Point(0, 420);
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new Size(624, 22);
            this.statusMain.TabIndex = 2;
            this.statusMain.Text = "statusStrip1";
            // 
            // dlgOpenLogFile
            // 
            this.dlgOpenLogFile.Filter = "VSI Logfile (*.log)|*.log|Legacy Logfile (*.0001)|*.0001";
            // 
            // dlgSaveCSV
            // 
            this.dlgSaveCSV.DefaultExt = "csv";
            this.dlgSaveCSV.Filter = "CSV file (*.csv)|*.csv";
            // 
            // importExternalDataDialog
            // 
            this.importExternalDataDialog.FileName = "*.csv";
            this.importExternalDataDialog.Filter = "CSV files (*.csv)|*.csv";
            // 
            // dlgLoadCombinedTest
            // 
            this.dlgLoadCombinedTest.FileName = "openFileDialog1";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(624, 442);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.menuMain);
            this.DoubleBuffered = true;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuMain;
            this.Name = "frmMain";
            this.Text = "VSI Analyzer";
            this.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new EventHandler(this.frmMain_Load);
            this.Shown += new EventHandler(this.frmMain_Shown);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Values are distinct bits, but SaveSettings compares them with equality, so combined
        /// flags match no branch.
        /// </summary>
        internal enum SettingType
        {
            /// <summary>
            /// Sends the value to the share INI and to Settings.
            /// </summary>
            UserSetting = 1,
            /// <summary>
            /// Matches no writing branch in SaveSettings, so a save with this type has no effect.
            /// </summary>
            GlobalSetting = 2,
            /// <summary>
            /// Sends the value to the share INI and to DatacorrectionSettings.
            /// </summary>
            DataCorrectionSetting = 4,
            /// <summary>
            /// SaveSettings returns for this type without writing anything.
            /// </summary>
            Multipliers = 8,
            /// <summary>
            /// Sends the value to the local INI next to the executable, and makes it the current
            /// share path.
            /// </summary>
            VSIShare = 0x10
        }
    }
}
