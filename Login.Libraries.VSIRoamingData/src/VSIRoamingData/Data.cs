using System;
using System.IO;
using System.Linq;
using Login.Libraries.LicenseHandler;
using Login.Libraries.DataTypes.Enums;
using Login.Libraries.LicenseHandler.Enums;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using Login.Libraries.Reader;
using Login.Libraries.VSIRoamingData.Forms;

namespace Login.Libraries.VSIRoamingData
{
    /// <summary>
    /// Holds the state for one data set: test settings, launchers, wizard skip flags, license and
    /// running mode. Most members are created once here, and several are exposed without setters,
    /// so callers change their contents but never swap the instances.
    /// </summary>
    public class Data
    {
        //The folder to store the extension DLL:s in VSI
        private const string _ExtensionDirectory = "VSICustomExtennsion";

        //The Visible Window Title of the Management Console
        private const string _WindowTitle = "VSI Management Console";

        //The Dataset
        private string _DataSetName;

        //A list containing all valid workloads
        private string[] _ValidWorkloads = new string[] { 
            "Global Settings", 
            "Light", 
            "Medium", 
            "MediumNoFlash", 
            "Heavy",
            "Multimedia",
            "Core", 
            "VSI", 
            "KnowledgeWorker", 
            "PowerWorker", 
            "OfficeWorker", 
            "TaskWorker" };

        private string _inifile="";
        private bool _AutoLoggOff;
        public bool AutoLoggOff
        {
            get
            {
                // The getter always re-reads the ini file and overwrites the field, so a value
                // given to the setter is lost on the next read. IniFile stays empty until
                // LoadWizardSkips or SaveWizardAllSkip sets it. A missing key defaults to "1",
                // which means log off. A non-numeric value makes int.Parse throw.
                _AutoLoggOff = int.Parse(Login.Libraries.Reader.VSIIniReader.GetValue("Launcher", "AutoLogoff", IniFile, "1")) == 1;
                return _AutoLoggOff;

            }
            set
            {
                // Only the cached field changes here; nothing is written back to the ini file.
                _AutoLoggOff = value;
            }
        }
        //Contains all Launchers:
        private Launchers _Launchers = new Launchers();

        //Contains all test Configuration data
        private RegistgrySettings _RegistrySettings = new RegistgrySettings();

        //Contains all data regarding MLT
        private MLT _MLT = new MLT();

        //Contains all data regarding Test Settings
        private TestSettings _TestSettings = new TestSettings();

        //Contains all data for tab Setup Scenario:
        private TestSetupScenario _TestSetupScenario = new TestSetupScenario();

        //Contains data for Tab Setup Connection
        private TestSetupConnection _TestSetupConnection = new TestSetupConnection();
 
        //State of the Launcher Add/Remove Wizard
        private WizardAddLaunchers _WizardAddLauncher = new WizardAddLaunchers();
        //State of the Launcher Start Test Wizard
        private WizardStartTest _WizardStartTest = new WizardStartTest();
        private WizardCommandLine _WizardCommandLine = new WizardCommandLine();

        //Contains all data about Profiles
        private Profiles _Profiles = new Profiles();

        //Contains all data about the configuration settings
        private Settings _ConfigurationSettings = new Settings();

        //Contains the data servers:
        private DataServers _DataServers = new DataServers();

        //Contains the Web Servers:
        private WebServers _WebServers = new WebServers();

        //Contains all data for the Content Library:
        private ContentLibrary _ContentLibrary = new ContentLibrary();

        //Sets the mode for running the Management Console 
        private VSIRunningMode _RunningMode = VSIRunningMode.VSILite;

        //Contains the number of cpu:s in the host machine...
        private int _NumberOfCPU = 1;

        //Whether the skip all welcome screens is selected:
        private bool _SkipAllWelcomeScreens = false;
        //The license object
        private VSILicenseHandler _VSILicense;

        //Holds the title text chosen for the license edition
        private static string Text = "";

        public Data(string DataSetName)
        {
            // Only the name is kept. The license, ini path and running mode load later through
            // LoadLicense, LoadWizardSkips and SelectRunningMode.
            _DataSetName = DataSetName;
        }
        public void checkShare()
        {
        }
        public void SaveWizardAllSkip()
        {
            // The path is rebuilt from the active data set's share, not from this instance, so
            // IniFile follows whichever data set is active at the time of the call.
            _inifile = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "VSILauncher.ini";
            // Only the global skip flag is saved here. The per-wizard skip flags read in
            // LoadWizardSkips are not written by this method.
            VSIIniReader.WriteValue("VSI", "SkipAllWelcomeScreens", _SkipAllWelcomeScreens ? "1" : "0", _inifile);
        }
        public void LoadWizardSkips()
        {
            // _inifile has to be set before the reads below, because they go through IniFile,
            // which returns this field.
            _inifile = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "VSILauncher.ini";

            // A missing key defaults to "0", so every welcome screen is shown unless the file
            // holds exactly "1".
            _SkipAllWelcomeScreens = VSIIniReader.GetValue("VSI", "SkipAllWelcomeScreens", IniFile, "0").ToString().Equals("1");
            this.WizardAddLaunchers.skipWelcomeScreen = VSIIniReader.GetValue("VSI", "SkipAddLaunchersScreen", IniFile, "0").ToString().Equals("1");
            this.WizardCommandLine.skipWelcomeScreen = VSIIniReader.GetValue("VSI", "SkipCommandLineScreen", IniFile, "0").ToString().Equals("1");
            this.WizardStartTest.skipWelcomeScreen = VSIIniReader.GetValue("VSI", "SkipStartTestScreen", IniFile, "0").ToString().Equals("1");


        }
        /// <summary>
        /// Checks write access on the folder ACL for the current user's SID and group SIDs,
        /// including inherited rules. Any matching Deny rule that covers WriteData wins over every
        /// Allow rule, so the deny pass has to run first.
        /// </summary>
        public bool VSIShareWritable(string VSIShare)
        {
            // Throws if the path does not exist or the ACL cannot be read; the caller handles
            // that.
            AuthorizationRuleCollection acl = Directory.GetAccessControl(VSIShare)
                    .GetAccessRules(true, true, typeof(SecurityIdentifier));

            IdentityReferenceCollection groups = WindowsIdentity.GetCurrent().Groups;
            string sidCurrentUser = WindowsIdentity.GetCurrent().User.Value;
            var isDenyRule = acl.OfType<FileSystemAccessRule>().Any(r =>
            {
                if (groups.Contains(r.IdentityReference) || r.IdentityReference.Value == sidCurrentUser)
                {

                    if (r.AccessControlType == AccessControlType.Deny)
                    {

                        // The rule only counts when it covers the whole WriteData flag; rules that
                        // grant or deny other rights are ignored.
                        return (r.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData;
                    }
                }
                return false;
            });
            if (isDenyRule)
            { return false; }
            var isAllowRule = acl.OfType<FileSystemAccessRule>().Any(r =>
            {
                if (groups.Contains(r.IdentityReference) || r.IdentityReference.Value == sidCurrentUser)
                {

                    if (r.AccessControlType == AccessControlType.Allow)
                    {

                        return (r.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData;
                    }
                }
                return false;
            });
            // No matching Allow rule gives false, so a folder whose rights come only from rules
            // for other SIDs is reported as not writable.
            return isAllowRule;

        }
        public void SelectRunningMode()
        {
            // Global.ini sits in the same _CurrentTest folder that CreateConfigurationDirectory
            // makes.
            string GlobalIniFile = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini";
            // Benchmark mode overrides the license edition. A non-numeric value in the ini makes
            // int.Parse throw.
            bool BenchMarkmode = int.Parse(Login.Libraries.Reader.VSIIniReader.GetValue("Settings", "Benchmark_Mode", GlobalIniFile, "0")) == 1;

            if (!BenchMarkmode)
            {
                // VSILicense must already be set by SelectLicense; any version other than
                // Professional falls back to Lite.
                RunningMode = VSILicense.LicenseInformation.Version == VSIVersion.Professional ? VSIRunningMode.VSIPro : VSIRunningMode.VSILite;
            }
            else
            {
                RunningMode = VSIRunningMode.BenchMark;
            }
        }
        /// <summary>
        /// Builds the folder tree _VSI_Configuration\_CurrentTest and
        /// _VSI_Configuration\_LauncherStatus\{Prep,OK,Fail} under the share. Returns false if the
        /// root folder or a first-time subfolder cannot be created.
        /// </summary>
        public bool CreateConfigurationDirectory(string VSIShare)
        {
            //Returns true if there are no problems with the Configuration Folders
            bool SuccessStatus = true;

            //Set the Name of the Configuration folder
            string temp = VSIShare;

            string conf_folder_name = temp + Path.DirectorySeparatorChar + "_VSI_Configuration";

            // If the root cannot be created, the subfolders are skipped, since creating them would
            // fail as well.
            bool errorExists = false;

            if (!Directory.Exists(conf_folder_name))
            {
                try
                {
                    Directory.CreateDirectory(conf_folder_name);
                }
                catch
                {
                    SuccessStatus = false;
                    errorExists = true;
                }
            }

            if (!errorExists)
            {
                if (!Directory.Exists(conf_folder_name + Path.DirectorySeparatorChar + "_CurrentTest"))
                {
                    try
                    {
                        Directory.CreateDirectory(conf_folder_name + Path.DirectorySeparatorChar + "_CurrentTest");
                    }
                    catch
                    {
                        SuccessStatus = false;
                    }
                }

                //Check For the existance of the _LauncherStatus Folder...
                if (!Directory.Exists(conf_folder_name + Path.DirectorySeparatorChar + "_LauncherStatus"))
                {
                    try
                    {
                        Directory.CreateDirectory(conf_folder_name + Path.DirectorySeparatorChar + "_LauncherStatus");
                        // CreateDirectory makes any missing parents itself, so this order only
                        // matters for readability.
                        Directory.CreateDirectory(conf_folder_name + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "Prep");
                        Directory.CreateDirectory(conf_folder_name + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "OK");
                        Directory.CreateDirectory(conf_folder_name + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "Fail");
                    }
                    catch
                    {
                        SuccessStatus = false;
                    }
                }
                else
                {
                    try
                    {
                        // When _LauncherStatus already exists, the missing subfolders are filled
                        // in. Failures here are swallowed and do not change the result.
                        Directory.CreateDirectory(conf_folder_name + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "Prep");
                        Directory.CreateDirectory(conf_folder_name + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "OK");
                        Directory.CreateDirectory(conf_folder_name + Path.DirectorySeparatorChar + "_LauncherStatus" + Path.DirectorySeparatorChar + "Fail");
                    }
                    catch
                    {

                    }
                }
            }

            return SuccessStatus;
        }
        public void LoadLicense()
        {
            // Sets VSILicense and the title text before the checks below read them.
            SelectLicense();
            
            // Check the license and the splash screen setting
            // Otherwise show the form and get information from the user
            bool showForm = true;
            // The splash form is skipped only for a valid Professional license with
            // ShowSplashScreen set to 0. Every other case shows it.
            if (VSILicense.LicenseInformation.IsValid == LicenseValid.Valid)
            {
                if (VSILicense.LicenseInformation.Version == VSIVersion.Professional)
                {
                    //upgrade - no need for the form then
                    if (int.Parse(ApplicationSettings.ApplSettings["ShowSplashScreen"].ToString()) == 0)
                    {
                        showForm = false;
                    }
                }
            }
            else
            {
                //unsupported license - force form
                showForm = true;
            }
           if (showForm)
            {
            
                frmSplashScreen formPopup = new frmSplashScreen();
                formPopup.StartPosition = FormStartPosition.CenterScreen;
                formPopup.Settings = _ApplicationSettings.ApplSettings;
                if (formPopup.ShowDialog() == DialogResult.OK)
                {
                    // On first run only, the share and license path chosen in the form are saved.
                    // The license is then reloaded so the new file takes effect at once.
                    if (int.Parse(ApplicationSettings.ApplSettings["FirstRun"].ToString()) == 1)
                    {
                        this.ApplicationSettings.SaveSettings("VSIShare", formPopup.Settings["VSIShare"]);
                        this.ApplicationSettings.SaveSettings("VSILicense", formPopup.Settings["VSILicense"]);
                        this.ApplicationSettings.SaveSettings("FirstRun", 0);
                        this.ApplicationSettings.SaveSettings("EULAAgreed", 0);
                        SelectLicense();

                    }
                }
                else
                {
                    // A cancelled form ends the application. Application.Exit returns to this
                    // method, so Dispose below still runs.
                    Application.Exit();
                }
                formPopup.Dispose();
            }
                    
            
        }
        

        
        public void SelectLicense()
        {
            // check Validity of License (Checks both valid/expired):
            VSILicense = new VSILicenseHandler();
            // An empty or blank license path skips opening the file and marks the license
            // NoLicenseFileSet. In that case the title text is left unchanged.
            if (ApplicationSettings.ApplSettings["VSILicense"].ToString().Trim() != "")
            {
                VSILicense.OpenLicenseFile(ApplicationSettings.ApplSettings["VSILicense"].ToString());
                if (VSILicense.LicenseInformation.IsValid == LicenseValid.Valid)
                {
                    switch (VSILicense.LicenseInformation.Version)
                    {
                        case VSIVersion.Lite:
                            // Lite, unknown and invalid licenses all get the Express title; only
                            // Professional differs.
                            Text = _WindowTitle + " - Express Edition";
                            break;
                        case VSIVersion.Professional:
                            Text = _WindowTitle + " - Professional Edition";
                            break;
                        default:
                            Text = _WindowTitle + " - Express Edition";
                            break;
                    }

                }
                else
                {
                    Text = _WindowTitle + " - Express Edition";
                }

            }
            else
            {
                //if no license file was set - this is no need to complain if there is a share missing...
                VSILicense.LicenseInformation.IsValid = LicenseValid.NoLicenseFileSet;
            }
        }
        /// <summary>
        /// Resets the settings for the Configuration.
        /// </summary>
        public void ResetConfigurationSettings()
        {
            // Swaps in a fresh instance, so references to the old Settings held elsewhere go
            // stale.
            _ConfigurationSettings = new Settings();
        }
        #region Getters and setters

        /// <summary>
        /// Gets or sets the Running Mode of the application
        /// </summary>
        public VSIRunningMode RunningMode
        {
            get { return _RunningMode; }
            set { _RunningMode = value; }
        }
        /// <summary>
        /// Gets or Sets the number of CPU:s in the host machine...
        /// </summary>
        public int NumberOfCPU
        {
            get { return _NumberOfCPU; }
            set { _NumberOfCPU = value; }
        }

        /// <summary>
        /// The Extension Directory to store the Dll files when Adding Launchers.
        /// </summary>
        public string ExtensionDirectory
        {
            get { return _ExtensionDirectory; }
        }

        /// <summary>
        /// Contains The Window Title of the Management Console
        /// </summary>
        public string WindowTitle
        {
            get { return _WindowTitle; }
        }

        /// <summary>
        /// An Array that contains a list of all valid Workloads
        /// </summary>
        public string[] ValidWorkloads
        {
            get { return _ValidWorkloads; }
        }

        /// <summary>
        /// Contatins information about the Content Library.
        /// </summary>
        public ContentLibrary ContentLibrary
        {
            get { return _ContentLibrary; }
            set { _ContentLibrary = value; }
        }

        /// <summary>
        /// Contains the current license for the VSI Management Console. The license object is read from file at startup.
        /// </summary>
        public VSILicenseHandler VSILicense
        {
            get { return _VSILicense; }
            set { _VSILicense = value; }
        }
        /// <summary>
        /// A Collection containing all Data servers
        /// </summary>
        public DataServers DataServers
        {
            get { return _DataServers; }
            set { _DataServers = value; }
        }

        /// <summary>
        /// A collection containing all web servers.
        /// </summary>
        public WebServers WebServers
        {
            get { return _WebServers; }
            set { _WebServers = value; }
        }

         /// <summary>
        /// Holds all Configuration Data
        /// </summary>
        public Settings ConfigurationSettings
        {
            get { return _ConfigurationSettings; }
        }

        /// <summary>
        /// Returns all of the data regarding test settings.
        /// </summary>
        public TestSettings TestSettings
        {
            get { return _TestSettings; }
        }

        /// <summary>
        /// Returns all of the data regarding test tetup connection.
        /// </summary>
        public TestSetupConnection TestSetupConnection
        {
            get { return _TestSetupConnection; }
        }

        /// <summary>
        /// Returns all of the data regarding test setup scenario.
        /// </summary>
        public TestSetupScenario TestSetupScenario
        {
            get { return _TestSetupScenario; }
        }

        /// <summary>
        /// Returns all of the data regarding Multi Lingual Text.
        /// </summary>
        public MLT MLT
        {
            get { return _MLT; }
        }

        /// <summary>
        /// Returns all of the data regarding the Launchers.
        /// </summary>
        public Launchers DataLaunchers
        {
            get { return _Launchers; }
        }

        /// <summary>
        /// Returns all of the data regarding the Registry Settings.
        /// </summary>
        public RegistgrySettings RegistrySettings
        {
            get { return _RegistrySettings; }
        }

        /// <summary>
        /// Returns all of the data regarding the Add Launchers Wizard.
        /// </summary>
        public WizardAddLaunchers WizardAddLaunchers
        {
            get { return _WizardAddLauncher; }
        }

        /// <summary>
        /// Returns all of the data regarding the Start Test Wizard.
        /// </summary>
        public WizardStartTest WizardStartTest
        {
            get { return _WizardStartTest; }
        }

        /// <summary>
        /// Returns all of the data regarding the Command Line Wizard.
        /// </summary>
        public WizardCommandLine WizardCommandLine
        {
            get { return _WizardCommandLine; }
        }
        /// <summary>
        /// Returns all of the data regarding profiles.
        /// </summary>
        public Profiles Profiles
        {
            get { return _Profiles; }
        }
        /// <summary>
        /// returns the inifile used in the dataset - used when switching dataset to be able to switch if automaticaly
        /// </summary>
        public string IniFile
        {
            get { return _inifile; }
        }
        public bool SkipAllWelcomeScreens
        {
            get { return _SkipAllWelcomeScreens; }
            set { _SkipAllWelcomeScreens = value; }
        }

        private ApplicationSettings _ApplicationSettings = new ApplicationSettings();
        public ApplicationSettings ApplicationSettings
        {
            get { return _ApplicationSettings; }
            set { _ApplicationSettings = value; }
        }
        #endregion
    }
}
