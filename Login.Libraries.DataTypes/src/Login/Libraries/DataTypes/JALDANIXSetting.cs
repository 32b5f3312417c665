/*
 * Describes one configurable setting as get/set properties: its ID, type, defaults, save location,
 * how its value is chosen, and the current Value as an object. No setter validates or converts
 * anything. Value is not checked against Type, MinValue or MaxValue, and MinValue is not kept
 * below MaxValue. Enum fields left unset take each enum's zero member: Type String, Version
 * Express, SaveLocation Setting.
 */
using System;


namespace Login.Libraries.DataTypes
{
    public class JALDANIXSetting
    {
        private string _ID = "";
        private string _Values = "";
        private string _SaveValues = "";
        private string _DefaultValue = "";
        private string _BenchMarkingDefault = "";
        /// <summary>
        /// 3 is Express | Pro (1 | 2), the same bits as VSIIconsEnum.groups. The property accepts
        /// any int.
        /// </summary>
        private int _SettingLevel = 3;
        /// <summary>
        /// SettingValue has no zero member, so this default is set explicitly to UseDefault (1).
        /// Without it, the field would hold 0, which matches no named value.
        /// </summary>
        private Login.Libraries.DataTypes.Enums.SettingValue _Setting = Login.Libraries.DataTypes.Enums.SettingValue.UseDefault;
        private Login.Libraries.DataTypes.Enums.SettingType _Type;
        private Login.Libraries.DataTypes.Enums.SettingVersion _Version;
        private Login.Libraries.DataTypes.Enums.SettingLocation _SaveLocation;
        /// <summary>
        /// Null until assigned, and any object may be stored, whatever Type says.
        /// </summary>
        private object _Value;
        private bool _Mandatory;
        /// <summary>
        /// Range starts at 0 to 100,000,000, and nothing here enforces it.
        /// </summary>
        private int _maxValue = 100000000;
        private int _minValue = 0;

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public Login.Libraries.DataTypes.Enums.SettingType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public string Values
        {
            get { return _Values; }
            set { _Values = value; }
        }

        public string DefaultValue
        {
            get { return _DefaultValue; }
            set { _DefaultValue = value; }
        }

        public string BenchMarkingDefault
        {
            get { return _BenchMarkingDefault; }
            set { _BenchMarkingDefault = value; }
        }

        public Login.Libraries.DataTypes.Enums.SettingVersion Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public Login.Libraries.DataTypes.Enums.SettingLocation SaveLocation
        {
            get { return _SaveLocation; }
            set { _SaveLocation = value; }
        }

        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public Login.Libraries.DataTypes.Enums.SettingValue Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }

        public bool Mandatory
        {
            get { return _Mandatory; }
            set { _Mandatory = value; }
        }

        public int MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        public int MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }


        public string SaveValues
        {
            get { return _SaveValues; }
            set { _SaveValues = value; }
        }

        public int SettingLevel
        {
            get { return _SettingLevel; }
            set { _SettingLevel = value; }
        }
    }
}
