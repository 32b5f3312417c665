using System;

namespace Login.Libraries.DataTypes
{
    /// <summary>
    /// JALDANIXPhase Object.
    /// The JALDANIXPhase has all the data used to run a single phase.
    /// Provides for a Name for the phase, A identity number, session count, time duration and
    /// if the user want to allow the user to pause the phase for a undefined duration.
    /// </summary>
    public class JALDANIXPhase
    {
        private string  _Name = "";
        /// <summary>
        /// ID starts at 1, and no constructor here changes it.
        /// </summary>
        private int     _ID = 1;
        private int     _SessionCount = 1;
        private int     _Time = 1;
        private Boolean _Pause = false;

        /// <summary>
        /// The Phase name.
        /// </summary>
        public string  Name
        {
            get { return _Name; }

            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// A identity number.
        /// </summary>
        public int     ID
        {
            get { return _ID; }

            set
            {
                _ID = value;
            }
        }

        /// <summary>
        /// The total number of sessions to RUN in this phase.
        /// </summary>
        public int     SessionCount
        {
            get { return _SessionCount; }

            set
            {
                _SessionCount = value;
            }
        }

        /// <summary>
        /// The number of seconds to run before the test ends.
        /// </summary>
        public int     Time
        {
            get { return _Time; }

            set
            {
                _Time = value;
            }
        }

        /// <summary>
        /// Setting that allows the phase to pause the execution until a keypress is pressed.
        /// </summary>
        public Boolean Pause
        {
            get { return _Pause; }

            set
            {
                _Pause = value;
            }
        }

        /// <summary>
        /// Creates a new JALDANIXPhase Object
        /// </summary>
        /// <param name="SessionCount">Number of sessions to run in this phase</param>
        /// <param name="Timeframe">Number of seconds to run in this phase</param>
        public JALDANIXPhase(Int32 SessionCount, Int32 Timeframe)
        {
            this.SessionCount = SessionCount;
            this.Time = Timeframe;
            this.Pause = false;
        }

        /// <summary>
        /// Creates a new empty JALDANIXPhase object
        /// SessionCount = 0, Time = 0
        /// </summary>
        public JALDANIXPhase()
        {
            SessionCount = 0;
            Time = 0;
        }

        /// <summary>
        /// Creates a new JALDANIXPhase Object
        /// </summary>
        /// <param name="name">Phase name</param>
        /// <param name="sessionCount">numer of sessions to run</param>
        /// <param name="Timeframe">Numer of seconds to run</param>
        public JALDANIXPhase(String name, int sessionCount, int Timeframe)
        {
            _SessionCount = sessionCount;
            _Name = name;
            _Time = Timeframe;
        }

    }
}
