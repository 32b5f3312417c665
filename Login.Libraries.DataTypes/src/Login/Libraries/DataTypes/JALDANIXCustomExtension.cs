/*
 * Describes one extension command: its name, its command text, whether it is Single or Multi, and
 * an interval. Fields start as Single, empty strings and 500. Setters store any value, so Interval
 * may be zero or negative.
 */
using System;
using Login.Libraries.DataTypes.Enums;

namespace Login.Libraries.DataTypes
{
    public class JALDANIXCustomExtension
    {
        private ExtensionType _Type = ExtensionType.Single;
        private string _Name = "";
        private string _Command = "";
        private int _Interval = 500;
        public ExtensionType Type
        {
            get
            { return _Type; }
            set
            { _Type = value; }
        }
        public string Name
        {
            get
            { return _Name; }
            set
            { _Name = value; }
        }
        public string Command
        {
            get
            { return _Command; }
            set
            { _Command = value; }
        }


        public int Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }

        public JALDANIXCustomExtension()
        {
        }
    }
}
