/*
 * Builds path strings for files and folders under a share root, and touches no files itself.
 * FileRegistry reads the root from the active data set's registry settings when it is constructed.
 * It derives the configuration, workloads, log and binaries folders from that root and hands them
 * to CurrentTest, Workloads, Binaries and Status. Each of those stores its folder with a trailing
 * separator, so its properties just append names. Instance builds a new FileRegistry on every
 * read, so the root is re-read each time.
 */
using System.IO;
using Login.Libraries.VSIRoamingData;

namespace Login.Libraries.Management{
    public abstract class FileRegistryBase
    {
        /// <summary>
        /// Added after every stored folder so getters can append names without their own separator;
        /// it is a public static field, not a constant.
        /// </summary>
        public static char DS = Path.DirectorySeparatorChar;
        protected const string EXT_TXT = ".txt";

        protected FileRegistryBase()
        {
        }
    }

    public class FileRegistry:FileRegistryBase
    {
        public const string FILE_LAUNCHER_INI = "VSILauncher.ini";
        public const string FILE_GLOBAL_INI = "Global.ini";

        public const string DIR_LOGFILES = "_VSI_Logfiles";
        public const string DIR_CONFIGURATION = "_VSI_Configuration";
        public const string DIR_WORKLOADS = "_VSI_Workloads";
        public const string DIR_BINARIES = "_VSI_Binaries";

        private readonly CurrentTest _currentTest;
        private readonly Workloads _workloads;
        private readonly Binaries _binaries;
        private readonly Status _status;
        private readonly string _dirVSIShare;

        public static FileRegistry Instance
        {
            // Each read runs the private constructor again, so two reads give different objects
            // and pick up any change to the active data set in between.
            get{return new FileRegistry();}
        }

        private FileRegistry()
        {
            // Stored as given; DirVSIShare adds the separator, so a share value that already ends
            // with one gives a doubled separator.
            _dirVSIShare = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare;
            // DirConfiguration already ends in a separator, so with share X and separator '\' this
            // is X\_VSI_Configuration\_CurrentTest, to which CurrentTest adds one more.
            _currentTest = new CurrentTest(DirConfiguration + CurrentTest.DIR_CURRENTTEST);
            _workloads = new Workloads(DirWorkloads + Workloads.DIR_OFFICIAL);
            _binaries = new Binaries(DirBinaries);
            _status = new Status(DirConfiguration);
        }

        public CurrentTest CurrentTest
        {
            get { return _currentTest; }
        }

        /// <summary>
        /// Builds a fresh CurrentTest for a test's log folder, so for test T1 LauncherIni resolves
        /// to X\_VSI_Logfiles\T1\VSILauncher.ini; the name is not checked, and an empty one yields
        /// a doubled separator.
        /// </summary>
        public CurrentTest CurrentTestLog(string testName)
        {
            return new CurrentTest(DirLogfiles + testName);
        }

        public Workloads Workloads
        {
            get{ return _workloads;}
        }

        public Binaries Binaries
        {
            get{ return _binaries;}
        }

        public Status Status 
        { 
            get { return _status; }
        }

        public string DirWorkloads
        {
            get { return DirVSIShare + DIR_WORKLOADS + DS; }
        }

        public string DirConfiguration
        {
            get { return DirVSIShare + DIR_CONFIGURATION + DS; }
        }

        public string DirLogfiles
        {
            get { return DirVSIShare + DIR_LOGFILES + DS; }
        }

        public string DirBinaries
        {
            get { return DirVSIShare + DIR_BINARIES + DS; }
        }

        public string DirVSIShare
        {
            get { return _dirVSIShare + DS; }
        }
    }


    public class CurrentTest:FileRegistryBase
	{
		public const string DIR_CURRENTTEST = "_CurrentTest";
		public const string FILE_DATA_LOCATIONS = "DataLocations.ini";
		public const string FILE_LANGUAGE_SETTINGS = "LanguageSettings.csv";

		private readonly string _myDir;
        private readonly Workloads _workloads;

        /// <summary>
        /// Expects dir without a trailing separator; the ini, csv and workload file names all
        /// resolve inside this one folder.
        /// </summary>
        public CurrentTest(string dir)
        {
            _myDir = dir + DS;
            // Gets the raw dir because Workloads appends its own separator, so both objects report
            // the same Dir.
            _workloads = new Workloads(dir);
        }

        public string LauncherIni
        {
            get { return Dir + FileRegistry.FILE_LAUNCHER_INI; }
        }

        public string GlobalIni
        {
            get { return Dir + FileRegistry.FILE_GLOBAL_INI; }
        }

        public string DataLocations
        {
            get { return Dir + FILE_DATA_LOCATIONS; }
        }

        public string LanguageSettings
        {
            get { return Dir + FILE_LANGUAGE_SETTINGS; }
        }

        public string Dir
        {
            get { return _myDir; }
        }

        public Workloads Workloads
        {
            get { return _workloads; }
        }
    }

    public class Binaries:FileRegistryBase
    {
        public const string DIR_LAUNCHER = "Launcher";
        public const string DIR_TARGET = "Target";
        public const string DIR_CONNECTORS = "Connectors";

        private readonly string _myDir;

        public Binaries(string myDir)
        {
            _myDir = myDir + DS;
        }

        /// <summary>
        /// Connector executables live in the Connectors subfolder, while Agent and SessionMonitor
        /// live in Launcher.
        /// </summary>
        public string RDPConnect
        {
            get { return Dir + DIR_CONNECTORS + DS + "RDPConnect.exe"; }
        }

        public string SFConnect
        {
            get { return Dir + DIR_CONNECTORS + DS + "SFConnect.exe"; }
        }

        public string Agent
        {
            get { return Dir + DIR_LAUNCHER + DS + "Agent.exe"; }
        }

        public string SessionMonitor
        {
            get { return Dir + DIR_LAUNCHER + DS + "SessionMonitor.exe"; }
        }

        public string Dir
        {
            get { return _myDir; }
        }
    }

    public class Workloads :FileRegistryBase
    {
        public const string DIR_OFFICIAL = "Official Workloads";
        public const string DIR_CUSTOM = "Custom Workloads";

        public const string HEAVY = "Heavy.txt";
        public const string MEDIUM = "Medium.txt";
        public const string LIGHT = "Light.txt";
        public const string PROFILE_CREATE = "ProfileCreate.txt";
        public const string BASEPHASE = "basephase.txt";

        private readonly string _myDir;

        /// <summary>
        /// Used both for the share's official workloads folder and for a current test folder; the
        /// properties only join this folder with the fixed file names.
        /// </summary>
        public Workloads(string myDir)
        {
            _myDir = myDir + DS;
        }
        
        public string Heavy
        {
            get { return Dir + HEAVY; }
        }

        public string Medium
        {
            get { return Dir + MEDIUM;}
        }

        public string Light
        {
            get { return Dir + LIGHT; }
        }

        public string ProfileCreate
        {
            get { return Dir + PROFILE_CREATE; }
        }

        public string Basephase
        {
            get { return Dir + BASEPHASE; }
        }

        public string Dir
        {
            get { return _myDir; }
        }
    }

    public class Status:FileRegistryBase
    {
        /// <summary>
        /// These names are public instance fields rather than constants, so changing one on an
        /// instance changes every path that instance returns.
        /// </summary>
        public string DIR_LAUNCHER_STATUS = "_LauncherStatus";
        public string DIR_SESSION_MONITOR_STATUS = "_SessionMonitorStatus";
        public string FILE_RUNNING = "Running.txt";
        
        private readonly string _myDir;

        public Status(string myDir)
        {
            _myDir = myDir + DS;
        }

        /// <summary>
        /// Unlike DirFail, DirOK and DirPrep, this has no trailing separator.
        /// </summary>
        public string DirLauncherStatus{ get { return Dir + DIR_LAUNCHER_STATUS; } }

        public string MonitorRunning { get { return Dir + DIR_SESSION_MONITOR_STATUS + DS+ FILE_RUNNING; } }

        public string DirFail {get { return Dir + DIR_LAUNCHER_STATUS + DS + "Fail" + DS;} }
        public string DirOK {get { return Dir + DIR_LAUNCHER_STATUS + DS + "OK" + DS;} }
        public string DirPrep {get { return Dir + DIR_LAUNCHER_STATUS + DS + "Prep" + DS; } }

        /// <summary>
        /// With configuration folder C, Fail("T1") gives C\_LauncherStatus\Fail\T1.txt; OK and Prep
        /// differ only in the subfolder.
        /// </summary>
        public string Fail(string testName) { return DirFail + testName + EXT_TXT;}
        public string OK(string testName) {return DirOK + testName + EXT_TXT;}
        public string Prep(string testName) { return DirPrep + testName + EXT_TXT;}

        public string Dir
        {
            get { return _myDir; }
        }
    }

}
