/*
 * Builds the workload configuration list for the current data set and keeps the language table
 * that other code queries for translations. LoadSettings wraps PopulateValidSettings, which resets
 * the configuration settings, adds the separators and settings, then passes the share path and the
 * finished list to ReadCurrentWorkloadSettings. The language choices come from getLanguageValues,
 * which reads LanguageSettings.csv under the share's _VSI_Configuration/_CurrentTest folder and
 * fills VSILanguageSettings as a side effect. GetLanguageValueForId and GetAllValuesForId only
 * search that list, so they see data only after a load has found the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Login.Libraries.Reader;
using Login.Libraries.DataTypes;
using Login.Libraries.DataTypes.Enums;
using System.IO;
using System.Windows.Forms;

namespace Login.Libraries.VSIRoamingData
{
    public class RegistgrySettings
    {
        /// <summary>
        /// Reads the share path from the active data set's application settings on every access by
        /// calling ToString on the stored object; nothing is cached here.
        /// </summary>
        public string VSIShare
        {
            get
            {
                return VSIRoamingData.DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString();
            }
        }

        /// <summary>
        /// Holds one entry per data line of LanguageSettings.csv. It stays null until
        /// getLanguageValues finds the file. It is replaced only when the file exists, so a later
        /// load with the file gone keeps the earlier rows.
        /// </summary>
        public List<VSILanguageSetting> VSILanguageSettings;

        /// <summary>
        /// Returns true when the whole list was built. Any exception while building it, including
        /// one from a malformed language file, is shown in an error box with its message and
        /// becomes false. Settings added before the failure remain, because the reset has already
        /// run.
        /// </summary>
        public bool LoadSettings()
        {
            try
            {
                PopulateValidSettings();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Loading Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }

        private void PopulateValidSettings()
        {
            // The reset runs first, so each load rebuilds the list below from a cleared state.
            DataManager.Instance.ActiveDataSet.ResetConfigurationSettings();

            // The five entries after this separator share one pattern: the choice list "1|0", both
            // defaults "1", and the overload that takes SettingLocation.ENGINE.
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSeperator(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Seperator_Logon");
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "ImportOfficeReg", SettingType.Combo, "1|0", "1", "1", SettingVersion.STANDARD, SettingLocation.ENGINE, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "CopyPST", SettingType.Combo, "1|0", "1", "1", SettingVersion.STANDARD, SettingLocation.ENGINE, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "MapUserHome", SettingType.Combo, "1|0", "1", "1", SettingVersion.STANDARD, SettingLocation.ENGINE, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "MapGroupDrive", SettingType.Combo, "1|0", "1", "1", SettingVersion.STANDARD, SettingLocation.ENGINE, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "SetFreemindFTA", SettingType.Combo, "1|0", "1", "1", SettingVersion.STANDARD, SettingLocation.ENGINE, VSIIconsEnum.groups);

            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSeperator(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Seperator_Workload");
            // Unlike the group above, this entry uses the overload without a SettingLocation
            // argument.
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Verify_runtime_files", SettingType.Combo, "1|0", "1", "1", SettingVersion.STANDARD, VSIIconsEnum.groups);

            // Computed once and used for both language settings. It is an empty string when the
            // language file is absent or has only a header row. Reading the file also fills
            // VSILanguageSettings.
            string defaultLanguages = getLanguageValues();
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Workload_Language", SettingType.String, defaultLanguages, defaultLanguages, "English", "English", SettingVersion.STANDARD, VSIIconsEnum.developer);
            // The label list and the value list each hold five pipe-separated entries. The first
            // label is empty and the first value is "0", which is also passed as both defaults.
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Office_version", SettingType.Option, "|Office 2003|Office 2007|Office 2010|Office 2013", "0|11|12|14|15", "0", "0", SettingVersion.STANDARD, VSIIconsEnum.developer);
            // Uses the same language list as Workload_Language, so a language added to the file
            // appears in both choice lists.
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Office_Language", SettingType.Option, defaultLanguages, defaultLanguages, "English", "English", SettingVersion.STANDARD, VSIIconsEnum.developer);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "office_print_sequence", SettingType.String, "", "", "", SettingVersion.STANDARD, VSIIconsEnum.developer);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Engine_Debug", SettingType.Combo, "1|0", "0", "0", SettingVersion.STANDARD, VSIIconsEnum.developer);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Workload_Debug", SettingType.Combo, "1|0", "0", "0", SettingVersion.STANDARD, VSIIconsEnum.developer);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "PDFPrinting", SettingType.Combo, "1|0", "1", "1", SettingVersion.STANDARD, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Pause", SettingType.String, "", "{Pause}", "{Pause}", SettingVersion.STANDARD, VSIIconsEnum.groups);
            // Standard entries take two extra integers after SettingVersion. Here they are 0 and
            // 99999, and the default sits at the top of that pair.
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Workload_Loops", SettingType.Standard, "", "99999", "99999", SettingVersion.STANDARD, 0, 99999, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Logoff_Action", SettingType.String, "", "shutdown /l /f", "shutdown /l /f", SettingVersion.STANDARD, VSIIconsEnum.groups);
            // The choice list is the 26 drive letters A: to Z:, pipe-separated. This entry
            // defaults to "H:", and Groupdrive below uses the same list with "G:".
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "UserHome", SettingType.String, "A:|B:|C:|D:|E:|F:|G:|H:|I:|J:|K:|L:|M:|N:|O:|P:|Q:|R:|S:|T:|U:|V:|W:|X:|Y:|Z:", "H:", "H:", SettingVersion.STANDARD, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Groupdrive", SettingType.String, "A:|B:|C:|D:|E:|F:|G:|H:|I:|J:|K:|L:|M:|N:|O:|P:|Q:|R:|S:|T:|U:|V:|W:|X:|Y:|Z:", "G:", "G:", SettingVersion.STANDARD, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "LogoffAt", SettingType.String, "timer|segment|loop", "segment", "segment", SettingVersion.STANDARD, VSIIconsEnum.groups);

            // Defaults to 20 with the integer pair 1 and 999, so it is the only Standard entry
            // here whose lower integer is above zero apart from RandomInitialWait.
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "SegmentsPerFile", SettingType.Standard, "", "20", "20", SettingVersion.STANDARD, 1, 999, VSIIconsEnum.groups);
            // Unlike the other Standard entries, this one passes "5" as its first string too. Its
            // default equals the lower integer of the pair 5 and 30.
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "RandomInitialWait", SettingType.Standard, "5", "5", "5", SettingVersion.STANDARD, 5, 30, VSIIconsEnum.groups);

            // The log_category entries use "True|False" instead of "1|0" as their choices. Only
            // AppStart defaults to "True".
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "log_category_AppStart", SettingType.Combo, "True|False", "True", "True", SettingVersion.STANDARD, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "log_category_LoopTimer", SettingType.Combo, "True|False", "False", "False", SettingVersion.STANDARD, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "log_category_RandomCopy", SettingType.Combo, "True|False", "False", "False", SettingVersion.STANDARD, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "log_category_SegmentTimer", SettingType.Combo, "True|False", "False", "False", SettingVersion.STANDARD, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "IEVersion", SettingType.String, "Auto|7|8|9|10|11", "Auto", "Auto", SettingVersion.STANDARD, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "IEVideoOption", SettingType.String, "Auto|HTML5|Flash", "Auto", "Auto", SettingVersion.STANDARD, VSIIconsEnum.groups);
            // The three timeout entries share the integer pair 0 and 99999 and differ only in
            // their defaults: 120, 120 and 60.
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "winwait_timeout", SettingType.Standard, "", "120", "120", SettingVersion.STANDARD, 0, 99999, VSIIconsEnum.administator);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "winwaitactive_timeout", SettingType.Standard, "", "120", "120", SettingVersion.STANDARD, 0, 99999, VSIIconsEnum.administator);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "timer_timeout", SettingType.Standard, "", "60", "60", SettingVersion.STANDARD, 0, 99999, VSIIconsEnum.administator);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "logout_on_fatal_error", SettingType.Combo, "1|0", "0", "0", SettingVersion.STANDARD, VSIIconsEnum.developer);

            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSeperator(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Seperator_ProgressBar");
            // The last three entries pass a SettingLocation: EngineStartup targets ENGINE, while
            // Fancy and Mode target LAUNCHER. Fancy and Mode also pass two differing defaults, "1"
            // versus "0" and "Normal" versus "Compact".
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "EngineStartup", SettingType.String, "Chained|Shell", "Shell", "Shell", SettingVersion.STANDARD, SettingLocation.ENGINE, VSIIconsEnum.developer);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Fancy", SettingType.Combo, "1|0", "1", "0", SettingVersion.STANDARD, SettingLocation.LAUNCHER, VSIIconsEnum.groups);
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.AddSetting(DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings, "Mode", SettingType.String, "Compact|Normal", "Normal", "Compact", SettingVersion.STANDARD, SettingLocation.LAUNCHER, VSIIconsEnum.groups);

            // Runs last so that it receives the complete list built above together with the share
            // path.
            DataManager.Instance.ActiveDataSet.ConfigurationSettings.ReadCurrentWorkloadSettings(VSIShare,DataManager.Instance.ActiveDataSet.ConfigurationSettings.WorkloadSettings);
        }

        /// <summary>
        /// Returns the distinct values of the Language column in first-seen order, joined with '|'.
        /// Row 0 is the header and only sets the column indexes; each later row becomes a
        /// VSILanguageSetting. For example, data rows with languages English, German, English give
        /// "English|German".
        /// </summary>
        private string getLanguageValues()
        {
            string languages = "";
            string languageFile = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "LanguageSettings.csv";

            List<String> skipDoubleLanguages = new List<string>();
            
            // Column positions default to 0 through 3, so a header that lacks a name leaves that
            // field at its default position. A header that repeats a name keeps the last match.
            int iId = 0, iLanguage = 1, iOffice = 2, iTranslation = 3;

            if (File.Exists(languageFile))
            {
                VSILanguageSettings = new List<VSILanguageSetting>();
                // Every line is read at once and later split on every comma, with no quote
                // handling. A field that contains a comma therefore shifts the columns after it.
                string[] allLines = File.ReadAllLines(languageFile);

                for (int i = 0; i < allLines.Length; i++)
                {
                    string[] allCurrentContent = allLines[i].Split(new char[] { ',' });

                    // Data rows are read through the indexes found in the header. A row with fewer
                    // fields than the largest index throws, and LoadSettings turns that into an
                    // error message.
                    if (i != 0)
                    {
                        VSILanguageSetting oSetting = new VSILanguageSetting();
                        oSetting.ID = allCurrentContent[iId];
                        oSetting.Language = allCurrentContent[iLanguage];
                        oSetting.OfficeVersion = allCurrentContent[iOffice];
                        oSetting.Translation = allCurrentContent[iTranslation];
                        VSILanguageSettings.Add(oSetting);
                    }

                    // On the header row this loop matches column names exactly, including case. On
                    // data rows it picks out the language column.
                    for (int j = 0; j < allCurrentContent.Length; j++)
                    {
                        if (i == 0)
                        {
                            if (allCurrentContent[j] == "ID")
                            {
                                iId = j;
                            }

                            if (allCurrentContent[j] == "Language")
                            {
                                iLanguage = j;
                            }

                            if (allCurrentContent[j] == "OfficeVersion")
                            {
                                iOffice = j;
                            }

                            if (allCurrentContent[j] == "Translation")
                            {
                                iTranslation = j;
                            }

                        }
                        else
                        {
                            if (j == iLanguage)
                            {
                                // The continue only moves on to the next column. A repeated
                                // language is still stored as a row above but is not added to the
                                // returned text.
                                if (skipDoubleLanguages.Contains(allCurrentContent[j]))
                                    continue;

                                languages += string.Format("{0}|", allCurrentContent[j]);
                                skipDoubleLanguages.Add(allCurrentContent[j]);
                            }
                        }

                    }
                }
            }

            // Guards the trim below, because Substring(0, -1) on an empty string would throw.
            if (languages.Length == 0)
                return languages;

            // Drops the trailing '|' left by the format above.
            return languages.Substring(0, languages.Length-1);
        }

        /// <summary>
        /// Returns the Translation of the first row whose ID and Language equal the arguments
        /// exactly. When office is given, the row's OfficeVersion must also contain it as a
        /// substring; rows that fail this are skipped and the scan continues. If nothing matches,
        /// id itself is returned.
        /// </summary>
        public string GetLanguageValueForId(string id, string language, string office = "")
        {
            string returnValue = id;
            // Returns the id if the language file was never loaded, because the list is then still null.
            if (VSILanguageSettings == null)
                return returnValue;
            foreach (VSILanguageSetting languageSetting in VSILanguageSettings)
            {
                if (languageSetting.ID.Equals(id) && languageSetting.Language.Equals(language) )
                {
                    if (string.IsNullOrEmpty(office))
                    {
                        return languageSetting.Translation;
                    }
                    else
                    {
                        if (languageSetting.OfficeVersion.Contains(office))
                        {
                            return languageSetting.Translation;
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Collects the distinct Translation values of every row with this ID, in file order and
        /// across all languages. The result is empty when the language file was never loaded.
        /// </summary>
        public List<string> GetAllValuesForId(string id)
        {
            List<string> returnValue = new List<string>();
            if (VSILanguageSettings == null)
                return returnValue;
            foreach (VSILanguageSetting languageSetting in VSILanguageSettings)
            {
                if (languageSetting.ID.Equals(id) && !returnValue.Contains(languageSetting.Translation))
                {
                     returnValue.Add(languageSetting.Translation);
                }
            }
            return returnValue;
        }
    }
}
