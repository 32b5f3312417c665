/*
 * Carries a snapshot of a running test: test name and status text, session counts, base-phase
 * progress and flags, launcher counts and the start time. Every member is a plain get/set pair
 * over a field, so the class computes nothing and no count is derived from another. For example,
 * LaunchersTotal equals LaunchersReady + LaunchersWaiting + LaunchersFailed only if the writer
 * sets it that way. Counters start at 0 and flags at false.
 */
using System;

namespace Login.Libraries.DataTypes
{
    public class JALDANIXStatusMessage
    {
        private string _TestName = "";
        /// <summary>
        /// Free text, separate from the LauncherStatus and LauncherPrepStatus enums.
        /// </summary>
        private string _Status = "";
        private int _LaunchedSessions = 0;
        private int _ActiveSessions = 0;
        private int _LoggedOffSessions = 0;
        private int _LoggedOnSessions = 0;
        private int _BasePhaseSessions = 0;
        /// <summary>
        /// No check keeps BasePhaseCompleted at or below BasePhaseSessions, and no count is clamped
        /// at zero.
        /// </summary>
        private int _BasePhaseCompleted = 0;
        private bool _BasePhaseRunning = false;
        private bool _LoggingOff = false;
        private int _LaunchersReady = 0;
        private int _LaunchersWaiting = 0;
        private int _LaunchersFailed = 0;
        private int _LaunchersTotal = 0;
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so StartTime reads as that value until
        /// assigned.
        /// </summary>
        private DateTime _StartTime = new DateTime();


        public string TestName
        {
            get { return _TestName; }
            set { _TestName = value; }
        }


        public int LaunchedSessions
        {
            get { return _LaunchedSessions; }
            set { _LaunchedSessions = value; }
        }

        public int ActiveSessions
        {
            get { return _ActiveSessions; }
            set { _ActiveSessions = value; }
        }

        public int LoggedOffSessions
        {
            get { return _LoggedOffSessions; }
            set { _LoggedOffSessions = value; }
        }

        public int LoggedOnSessions
        {
            get { return _LoggedOnSessions; }
            set { _LoggedOnSessions = value; }
        }

        public int BasePhaseSessions
        {
            get { return _BasePhaseSessions; }
            set { _BasePhaseSessions = value; }
        }

        public int BasePhaseCompleted
        {
            get { return _BasePhaseCompleted; }
            set { _BasePhaseCompleted = value; }
        }

        public bool BasePhaseRunning
        {
            get { return _BasePhaseRunning; }
            set { _BasePhaseRunning = value; }
        }

        public bool LoggingOff
        {
            get { return _LoggingOff; }
            set { _LoggingOff = value; }
        }

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public int LaunchersReady
        {
            get { return _LaunchersReady; }
            set { _LaunchersReady = value; }
        }

        public int LaunchersWaiting
        {
            get { return _LaunchersWaiting; }
            set { _LaunchersWaiting = value; }
        }

        public int LaunchersFailed
        {
            get { return _LaunchersFailed; }
            set { _LaunchersFailed = value; }
        }


        public int LaunchersTotal
        {
            get { return _LaunchersTotal; }
            set { _LaunchersTotal = value; }
        }

        public DateTime StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        } 
    }
}
