namespace Login.Libraries.DataTypes
{
    /// <summary>
    /// One custom command to run, with its order, file, working directory, parameters, verb, window
    /// flag and GUID.
    /// </summary>
    public class JALDANIXCustomEntry
    {
        private int _Number = 1;
        private string _Filename = "";
        private string _Workingdir = "";
        private string _Parameters = "";
        private string _Verb = "";
        private string _ShowFlag = "";
        private string _GUID = "";

        /// <summary>
        /// Runs order
        /// </summary>
        public int Number
        {
            get { return _Number; }

            // Run order is at least 1, so zero or negative input becomes 1; duplicate numbers are
            // not rejected here.
            set
            {
                if (value < 1)
                {
                    value = 1;
                }

                _Number = value;
            }
        }

        /// <summary>
        /// Full path and filename of the file to run
        /// </summary>
        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }

        /// <summary>
        /// Working directory of the file to run
        /// </summary>
        public string WorkingDirectory
        {
            get { return _Workingdir; }
            set { _Workingdir = value; }
        }

        /// <summary>
        /// Parameters
        /// </summary>
        public string Parameters
        {
            get { return _Parameters; }
            set { _Parameters = value; }
        }

        /// <summary>
        /// Verb used to run
        /// </summary>
        public string Verb
        {
            get { return _Verb; }
            set { _Verb = value; }
        }

        /// <summary>
        /// How to show the window?
        /// </summary>
        public string ShowFlag
        {
            get { return _ShowFlag; }
            set { _ShowFlag = value; }
        }

        /// <summary>
        /// Local GUID used when running / executing / end of run
        /// </summary>
        public string GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }

    }
}
