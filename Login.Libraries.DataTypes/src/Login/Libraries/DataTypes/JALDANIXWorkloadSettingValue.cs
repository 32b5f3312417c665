/*
 * Holds one workload setting's name and value, plus how the value was chosen, its type and where
 * it is saved. The two-argument constructor marks the value CustomValue and infers Type from the
 * string. The parameterless constructor keeps the defaults: UseDefault, Type String, SaveLocation
 * Setting, Value null and UseGloba true.
 */
using System;

namespace Login.Libraries.DataTypes
{
    public class JALDANIXWorkloadSettingValue
    {
        private string _Name = "";
        private object _Value;
        private Login.Libraries.DataTypes.Enums.SettingValue _Setting = Login.Libraries.DataTypes.Enums.SettingValue.UseDefault;
        private Login.Libraries.DataTypes.Enums.SettingType _Type;
        private Login.Libraries.DataTypes.Enums.SettingLocation _SaveLocation;
        private bool _UseGlobal = true;

        public JALDANIXWorkloadSettingValue(string name, string value)
        {
            // Value keeps the original string even when Type becomes Int or Bool; no conversion is
            // stored.
            Value = value;
            Name = name;
            Setting = Login.Libraries.DataTypes.Enums.SettingValue.CustomValue;

            // "120" and " -5 " parse as Int. "1.5" and "99999999999" (beyond Int32) fail and fall
            // through to the next test.
            if (int.TryParse(value, out int test))
            {
                Type = Login.Libraries.DataTypes.Enums.SettingType.Int;
            }
            else if (value.ToLower().Equals("yes") || value.ToLower().Equals("no"))
            {
                Type = Login.Libraries.DataTypes.Enums.SettingType.Bool;
            }
            else
            {
                Type = Login.Libraries.DataTypes.Enums.SettingType.String;
            }
        }
        public JALDANIXWorkloadSettingValue() { }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public Login.Libraries.DataTypes.Enums.SettingValue Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }

        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public Login.Libraries.DataTypes.Enums.SettingType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public Login.Libraries.DataTypes.Enums.SettingLocation SaveLocation
        {
            get { return _SaveLocation; }
            set { _SaveLocation = value; }
        }

        public bool UseGloba
        {
            get { return _UseGlobal; }
            set { _UseGlobal = value; }
        }
    }
}
