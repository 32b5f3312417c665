using System.Collections.Generic;
using Login.Libraries.DataTypes.Enums;

namespace Login.Libraries.DataTypes
{
    /// <summary>
    /// Settings for one whole test run. Defaults are one session for 60 time units with auto logoff
    /// on after 120 seconds.
    /// </summary>
    public class JALDANIXTestSettings
    {
        /// <summary>
        /// Starts false and is never reset by this class, so a reused settings object keeps the
        /// earlier run's state.
        /// </summary>
        private bool _PreTestScriptRan = false;

        private bool _AutoLogoff = true;
        private int _AutoLogoffTimeout = 120;
        private bool _BaseLinePhase = false;
        private int _BaseLineSessions = 0;
        /// <summary>
        /// Has no initializer, so it starts at zero unlike TotalTime, which starts at 60.
        /// </summary>
        private int _BaseLineTotalTime;
        private bool _CreateProfiles = false;
        private string _CommandLine = "";
        private string _CSVFile = "";
        private string _Servername = "";
        private string _Username = "";
        private string _Password = "";
        private string _Domain = "";
        private int _TotalSessions = 1;
        private int _TotalTime = 60;
        /// <summary>
        /// Not derived from Phases, so it can disagree with Phases.Count unless the caller keeps
        /// them in step.
        /// </summary>
        private int _TotalPhases = 0;
        private int _FormattingLength = 1;
        private string _Workload = "";
        private string _WorkloadMashup = "";
        private string _CommandPassword = "";
        private bool _UseCSV = false;
        /// <summary>
        /// Starts as an empty list, but the setter accepts null, so callers that replace it may
        /// leave Phases null.
        /// </summary>
        private List<JALDANIXPhase> _Phases = new List<JALDANIXPhase>();
        private string _PreTestScript = "";
        private string _PostTestScript = "";
        /// <summary>
        /// Set to true when the Pre-Test script has been ran after an automatic profile clean.
        /// </summary>
        public bool PreTestScriptRan
        {
            get { return _PreTestScriptRan; }
            set { _PreTestScriptRan = value; }
        }

        /// <summary>
        /// Set to true to automatically logoff sessions
        /// </summary>
        public bool AutoLogoff
        {
            get { return _AutoLogoff; }
            set { _AutoLogoff = value; }
        }

        /// <summary>
        /// If AutoLogOff is enabled then these are the number of seconds to wait before a logoff is issued
        /// </summary>
        public int AutoLogoffTimeout
        {
            get { return _AutoLogoffTimeout; }
            set { _AutoLogoffTimeout = value; }
        }

        /// <summary>
        /// Yes if this user is going to be running a baseline phase test
        /// </summary>
        public bool BaseLinePhase
        {
            get { return _BaseLinePhase; }
            set { _BaseLinePhase = value; }
        }

        public int BaseLineSessions
        {
            get { return _BaseLineSessions; }
            set { _BaseLineSessions = value; }
        }

        public int BaseLineTotalTime
        {
            get { return _BaseLineTotalTime; }
            set { _BaseLineTotalTime = value; }
        }

        /// <summary>
        /// Yes if this user is going to be creating profiles
        /// </summary>
        public bool CreateProfiles
        {
            get { return _CreateProfiles; }
            set { _CreateProfiles = value; }
        }

        /// <summary>
        /// The command line to run on this user/group
        /// </summary>
        public string CommandLine
        {
            get { return _CommandLine; }
            set { _CommandLine = value; }
        }

        public string CSVFile
        {
            get { return _CSVFile; }
            set { _CSVFile = value; }
        }

        public string Servername
        {
            get { return _Servername; }
            set { _Servername = value; }
        }

        public string Username
        {
            get { return _Username; }
            set { _Username = value; }
        }

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public string CommandPassword
        {
            get { return _CommandPassword; }
            set { _CommandPassword = value; }
        }

        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }

        public int FormattingLength
        {
            get { return _FormattingLength; }

            // Values below 1 are raised to 1, so zero or negative input becomes 1, while the
            // setter never caps large values.
            set
            {
                if (value < 1)
                {
                    value = 1;
                }
                _FormattingLength = value;
            }
        }

        /// <summary>
        ///The total number of sessons to run
        /// </summary>
        public int TotalSessions
        {
            get { return _TotalSessions; }
            set { _TotalSessions = value; }
        }

        public int TotalTime
        {
            get { return _TotalTime; }
            set { _TotalTime = value; }
        }

        public int TotalPhases
        {
            get { return _TotalPhases; }
            set { _TotalPhases = value; }
        }

        /// <summary>
        /// The workload to use
        /// </summary>
        public string Workload
        {
            get { return _Workload; }
            set { _Workload = value; }
        }

        /// <summary>
        /// The workload mashup to use
        /// </summary>
        public string WorkloadMashup
        {
            get { return _WorkloadMashup; }
            set { _WorkloadMashup = value; }
        }

        /// <summary>
        /// List of all the phases to run.
        /// </summary>
        public List<JALDANIXPhase> Phases
        {
            get { return _Phases; }
            set { _Phases = value; }
        }

        /// <summary>
        /// The Pre-Test script to run before the test starts.
        /// </summary>
        public string PreTestScript
        {
            get { return _PreTestScript; }
            set { _PreTestScript = value; }
        }

        public string PostTestScript
        {
            get { return _PostTestScript; }
            set { _PostTestScript = value; }
        }

        public bool UseCSV
        {
            get { return _UseCSV; }
            set { _UseCSV = value; }
        }
    }
}
