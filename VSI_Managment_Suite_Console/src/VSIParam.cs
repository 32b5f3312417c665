/*
 * Describes one command-line switch: its name as matched after the leading character, the value
 * read for it, whether it takes a value, whether it is required, and its usage line.
 */
using System;

namespace VSI_Managment_Suite_Console
{
    public class VSIParam
    {
        private string _name;
        /// <summary>
        /// Stays empty until the parser stores the argument that follows the switch.
        /// </summary>
        private string _value = "";

        /// <summary>
        /// A switch with a value uses two arguments, its name and the next one, and the parser
        /// counts it that way when checking the argument total.
        /// </summary>
        private bool _hasValue;
        private bool _isRequired;

        private String _helpLine = "";

        public VSIParam(string name, string value, Boolean hasValue, Boolean isRequired, string helpLine)
        {
            Name = name;
            Value = value;
            HasValue = hasValue;
            IsRequired = isRequired;
            HelpLine = helpLine;
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
            }
        }

        public bool HasValue
        {
            get
            {
                return _hasValue;
            }

            set
            {
                _hasValue = value;
            }
        }

        public bool IsRequired
        {
            get
            {
                return _isRequired;
            }

            set
            {
                _isRequired = value;
            }
        }

        public String HelpLine
        {
            get
            {
                return _helpLine;
            }

            set
            {
                _helpLine = value;
            }
        }


    }
}
