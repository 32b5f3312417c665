namespace Login.Validation
{
    /// <summary>
    /// Base for start-test checks; Validate returns false only to stop later validators, while the
    /// error and warning flags report the outcome.
    /// </summary>
    public abstract class AbstractValidator : IValidator
    {
        protected bool _isError = false;
        protected bool _isWarning = false;
        
        protected string _message;

        
        internal abstract bool Validate();
        
        /// <summary>
        /// Reset before each run so a result from an earlier run does not carry over.
        /// </summary>
        internal void Clear()
        {
            _isError = false;
            _isWarning = false;
            _message = "";
        }

        /// <summary>
        /// True, if the result of "Validate" can't be Accepted.
        /// </summary>
        public bool IsError
        {
            get { return _isError; }
        }
        /// <summary>
        /// True, if the result of "Validate" is warning.
        /// </summary>
        public bool IsWarning
        {
            get { return _isWarning; }
        }

        /// <summary>
        /// If the result of "Validate" is error or warning. This text is the reason of that.
        /// </summary>
        public string Message
        {
            get { return _message; }
        }
        
        public override string ToString()
        {
            return _message;
        }
    }
}
