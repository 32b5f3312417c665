/*
 * Keeps application settings in two Hashtables: ApplValidSettings holds the default for each known
 * key, and ApplSettings holds the values actually loaded. The constructor fills the defaults and
 * then loads each key from the VSI section of VSI.ini in the startup folder, using the default
 * when the file has none. loadSettings then re-reads the share and license paths, and the save
 * methods write values back to the same file.
 */
using System;
using System.Collections;
using Login.Libraries.DataTypes;
using Login.Libraries.DataTypes.Enums;
using Login.Libraries.Reader;
using System.Windows.Forms;
using System.IO;

namespace Login.Libraries.VSIRoamingData
{
    public class ApplicationSettings
    {
        /// <summary>
        /// Defines both which keys are loaded and their fallback values; a key absent here is never
        /// read from the file.
        /// </summary>
        public Hashtable ApplValidSettings;
        public Hashtable ApplSettings;

        private String iniFile = Application.StartupPath + Path.DirectorySeparatorChar + "VSI.ini";

        public ApplicationSettings()
        {
            ApplValidSettings = new Hashtable();

            ApplValidSettings.Add("VSIShare", "");
            ApplValidSettings.Add("VSILicense", "");
            ApplValidSettings.Add("VSIProfileDirectory", "");
            ApplValidSettings.Add("TooltipLocale", "Default");
            ApplValidSettings.Add("StatusInterval", 5000);
            ApplValidSettings.Add("SaveMessageTimeout", 3000);
            ApplValidSettings.Add("WindowSize", "WS_MAXIMIZE");
            ApplValidSettings.Add("WindowPosition", "WP_CENTERSCREEN");
            ApplValidSettings.Add("ShowSplashScreen", 1);
            ApplValidSettings.Add("FirstRun", 1);
            ApplValidSettings.Add("EULAAgreed", 0);
            ApplValidSettings.Add("ShowMRU", 1);
            ApplValidSettings.Add("ShowMRUCount", 15);
            ApplValidSettings.Add("LauncherCheckInterval", 3000);
            ApplValidSettings.Add("CustomExtensions", "cmd;bat;vbs;ps1;exe;com");
            ApplValidSettings.Add("CalculatorPhysicalHosts", 1); //calculator hosts is default to "Physical"
            ApplValidSettings.Add("SessionMonitorReminder", false);
            ApplValidSettings.Add("SessionMonitorType", 0);
            ApplValidSettings.Add("Culture", "en");
            ApplValidSettings.Add("WelcomeScreensWizards", 0);

            LoadRegistryFromValidSettings();
        }

        /// <summary>
        /// Load Values
        /// </summary>
        public void LoadRegistryFromValidSettings()
        {
            // A new table is built on every call, so earlier in-memory values are replaced by what
            // the file holds now.
            ApplSettings = new Hashtable();

            String value;

            foreach (String key in ApplValidSettings.Keys)
            {
                // Reads value from the ini file - if no value exists use default.
                value = VSIIniReader.GetValue("VSI", key, Application.StartupPath + Path.DirectorySeparatorChar + "VSI.ini", ApplValidSettings[key].ToString());

                // Defaults are passed through ToString, so values arrive as strings: 5000 becomes
                // "5000" and false becomes "False"; a key is left out only when the lookup returns
                // null.
                if (value != null) //if we have a value add it
                {
                    ApplSettings.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Load Setting values not in ini file
        /// </summary>
        public void loadSettings()
        {
            ApplSettings["VSIShare"] = getShareLocationIni();
            if (String.IsNullOrEmpty(ApplSettings["VSIShare"].ToString()))
            {
                // An empty share entry falls back to a path derived from the startup folder.
                ApplSettings["VSIShare"] = getShareFromLocation();
            }
            ApplSettings["VSILicense"] = getLicenseLocationIni();
        }

        private String getShareFromLocation()
        {
            String running = Application.StartupPath;

            // Removes every case-sensitive occurrence of the separator plus
            // _VSI_ManagementConsole, e.g. C:\Share\_VSI_ManagementConsole becomes C:\Share; a
            // path without that folder comes back unchanged.
            running = running.Replace(Path.DirectorySeparatorChar + "_VSI_ManagementConsole", "");
            return running;
        }

        private String getShareLocationIni()
        {
            String vsiSharePath = VSIIniReader.GetValue("VSI", "VSIShare", iniFile);
            return vsiSharePath;
        }

        private String getLicenseLocationIni()
        {
            String vsiLicensePath = VSIIniReader.GetValue("VSI", "VSILicense", iniFile);
            return vsiLicensePath;
        }

        /// <summary>
        /// Writes every loaded key; write exceptions are not caught here, so true is the only value
        /// this method returns.
        /// </summary>
        public Boolean SaveAllSettings()
        {
            //write all loaded settings back to the ini file.
            foreach (String key in ApplSettings.Keys)
            {
                VSIIniReader.WriteValue("VSI", key, ApplSettings[key].ToString(), Application.StartupPath + Path.DirectorySeparatorChar + "VSI.ini");
            }
            return true;
        }

        public Boolean SaveSettings(String Name, Object Value)
        {
            try
            {
                // The file is written before memory is updated, so if the write throws,
                // ApplSettings keeps its old value; a null Value also throws here and ends in the
                // message box and false.
                VSIIniReader.WriteValue("VSI", Name, Value.ToString(), Application.StartupPath + Path.DirectorySeparatorChar + "VSI.ini");
                ApplSettings[Name] = Value;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Loading Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
    }
}
