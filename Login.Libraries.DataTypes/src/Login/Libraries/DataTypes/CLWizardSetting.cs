/*
 * Describes one command-line wizard setting as public fields with defaults: empty strings, page 0,
 * not mandatory, unused and of String type. Nothing here checks a value against its type or
 * bounds.
 */
using System;

using Login.Libraries.DataTypes.Enums;

namespace Login.Libraries.DataTypes
{
    public class CLWizardSetting
    {
        public string ID = "";
        public string ValueMapping = "";
        public string DisplayName = "";
        public string DefaultValue = "";
        public string InsertValue = "";
        public string CommandLineValue = "";
        public string setValue = "";
        public int WizardPage = 0;
        public bool Mandatory = false;
        public SettingType ValueType = SettingType.String;
        /// <summary>
        /// Default bounds are 0 to 1,000,000, which differs from JALDANIXSetting's upper bound of
        /// 100,000,000.
        /// </summary>
        public int max = 1000000;
        /// <summary>
        /// No code keeps min at or below max.
        /// </summary>
        public int min = 0;
        public bool used = false;
    }
}
