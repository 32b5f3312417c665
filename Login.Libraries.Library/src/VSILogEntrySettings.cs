/*
 * Holds chart and VSImax threshold settings for a log entry, starting from fixed defaults: an
 * automatic Y axis with limit 15000, upper limit 2000, average limit 1000 and exceed count 5. The
 * Hashtable constructor overrides any of these it finds under its own key names and leaves the
 * rest at their defaults.
 */
using System.Collections;

using Login.Libraries.Library.Enums;

namespace Login.Libraries.Library
{
    public class VSILogEntrySettings
    {
        private int _ChartYLimit = 15000;
        private VSIChartAxisType _ChartYType = VSIChartAxisType.Auto;

        private int _VSImaxUpper = 2000;
        private int _VSImaxAverage = 1000;
        private int _VSImaxExceedCount = 5;

        public VSIChartAxisType ChartYAxisType
        {
            get { return _ChartYType; }
            set { _ChartYType = value; }
        }

        public int ChartYAxisLimit
        {
            get { return _ChartYLimit; }
            set { _ChartYLimit = value; }
        }

        public int VSImaxUpperLimit
        {
            get { return _VSImaxUpper; }
            set { _VSImaxUpper = value; }
        }

        public int VSImaxAverageLimit
        {
            get { return _VSImaxAverage; }
            set { _VSImaxAverage = value; }
        }

        public int VSImaxExceedCount
        {
            get { return _VSImaxExceedCount; }
            set { _VSImaxExceedCount = value; }
        }



        public VSILogEntrySettings()
        { }

        public VSILogEntrySettings(Hashtable SettingsTable)
        {
            // Every key has to be a string and each numeric value a boxed int, because the casts
            // throw otherwise; unknown keys are skipped and missing keys leave their defaults in
            // place.
            foreach (string key in SettingsTable.Keys)
            {
                switch (key)
                {
                    case "ChartYMaxType":
                        // The comparison ignores case, so Auto or AUTO give Auto, while any other
                        // text gives Custom.
                        ChartYAxisType = (SettingsTable[key].ToString().ToLower() == "auto" ? VSIChartAxisType.Auto : VSIChartAxisType.Custom);
                        break;
                    // The table's key names differ from the property names, as ChartYMaxLimit here
                    // sets ChartYAxisLimit.
                    case "ChartYMaxLimit":
                        ChartYAxisLimit = (int)SettingsTable[key];
                        break;
                    case "VSImaxAverage":
                        _VSImaxAverage = (int)SettingsTable[key];
                        break;
                    case "VSImaxUpper":
                        _VSImaxUpper = (int)SettingsTable[key];
                        break;
                    case "VSImaxExceedCount":
                        _VSImaxExceedCount = (int)SettingsTable[key];
                        break;
                default:
                        break;
                }
            }
        }

    }
}
