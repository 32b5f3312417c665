/*
 * Builds, resets, loads and saves lists of VSISetting objects that describe workload options and
 * map them to keys in Global.ini in the share's _VSI_Configuration\_CurrentTest folder. Callers
 * register entries into one of the public lists with the AddSetting overloads or AddSeperator.
 * ReadCurrentWorkloadSettings then overlays values found in the file, and SaveWorkloadSettings
 * writes each entry to the [Settings], [GUI] or [Logon] section chosen by its SaveLocation. An
 * entry's Setting state decides whether Value, DefaultValue or BenchMarkingDefault is written.
 * ResetToDefaultWorkloadSettings picks defaults by the active dataset's running mode and saves at
 * once.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Login.Libraries.DataTypes;
using Login.Libraries.Reader;
using System.IO;
using Login.Libraries.Encrypt;

namespace Login.Libraries.VSIRoamingData
{
   public class Settings
   {
	
      /// <summary>
      /// Each list is passed as the ValidSettings argument of the methods below. The loops cast
      /// every item to VSISetting, so an item of any other type fails the foreach.
      /// </summary>
      public ArrayList WorkloadSettings = new ArrayList();
      public ArrayList WorkloadCustomization = new ArrayList();
      public ArrayList TestScenario = new ArrayList();
      public ArrayList TestConnection = new ArrayList();
      public ArrayList TestStart = new ArrayList();

       #region AddSetting

      /// <summary>
      /// Every overload forwards to the full AddSetting and fills in what it does not take:
      /// location SettingsFile, empty MLTID and save values, not mandatory, and a range of 0 to
      /// 99999 unless min and max are given.
      /// </summary>
      public void AddSetting(ArrayList ValidSettings, string ID, Enums.SettingType Type, string Values, string DefaultValue, string BenchmarkingDefaultValue, Enums.SettingVersion Version, int min, int max, int setingLevel)
      {
         this.AddSetting(ValidSettings, ID, Type, Values, DefaultValue, BenchmarkingDefaultValue, Version, true, Enums.SettingLocation.SettingsFile, "", min, max, false, "", setingLevel);
      }

      public void AddSetting(ArrayList ValidSettings, string ID, Enums.SettingType Type, string Values, string DefaultValue, string BenchmarkingDefaultValue, Enums.SettingVersion Version, int min, int max, bool Mandatory, int setingLevel)
      {
         this.AddSetting(ValidSettings, ID, Type, Values, DefaultValue, BenchmarkingDefaultValue, Version, true, Enums.SettingLocation.SettingsFile, "", min, max, Mandatory, "", setingLevel);
      }

      /// <summary>
      /// Unlike its neighbours, this overload takes SaveValues before DefaultValue, so swapping
      /// those two string arguments stores the wrong defaults without any error.
      /// </summary>
      public void AddSetting(ArrayList ValidSettings, string ID, Enums.SettingType Type, string Values, string SaveValues, string DefaultValue, string BenchmarkingDefaultValue, Enums.SettingVersion Version, int setingLevel)
      {
         this.AddSetting(ValidSettings, ID, Type, Values, DefaultValue, BenchmarkingDefaultValue, Version, true, Enums.SettingLocation.SettingsFile, "", 0, 99999, false, SaveValues, setingLevel);
      }

      public void AddSetting(ArrayList ValidSettings, string ID, Enums.SettingType Type, string Values, string DefaultValue, string BenchmarkingDefaultValue, Enums.SettingVersion Version, int setingLevel)
      {
         this.AddSetting(ValidSettings, ID, Type, Values, DefaultValue, BenchmarkingDefaultValue, Version, true, Enums.SettingLocation.SettingsFile, "", 0, 99999, false, "", setingLevel);
      }

      public void AddSetting(ArrayList ValidSettings, string ID, Enums.SettingType Type, string Values, string DefaultValue, string BenchmarkingDefaultValue, Enums.SettingVersion Version, bool ShowInGUI, int setingLevel)
      {
         this.AddSetting(ValidSettings, ID, Type, Values, DefaultValue, BenchmarkingDefaultValue, Version, ShowInGUI, Enums.SettingLocation.SettingsFile, "", 0, 99999, false, "", setingLevel);
      }

      public void AddSetting(ArrayList ValidSettings, string ID, Enums.SettingType Type, string Values, string DefaultValue, string BenchmarkingDefaultValue, Enums.SettingVersion Version, Enums.SettingLocation SaveLocation, int setingLevel)
      {
         this.AddSetting(ValidSettings, ID, Type, Values, DefaultValue, BenchmarkingDefaultValue, Version, true, SaveLocation, "", 0, 99999, false, "", setingLevel);
      }

      public void AddSetting(ArrayList ValidSettings, string ID, Enums.SettingType Type, string Values, string DefaultValue, string BenchmarkingDefaultValue, Enums.SettingVersion Version, bool ShowInGUI, Enums.SettingLocation SaveLocation, int setingLevel)
      {
         this.AddSetting(ValidSettings, ID, Type, Values, DefaultValue, BenchmarkingDefaultValue, Version, ShowInGUI, SaveLocation, "", 0, 99999, false, "", setingLevel);
      }

      public void AddSetting(ArrayList ValidSettings, string ID, Enums.SettingType Type, string Values, string DefaultValue, string BenchmarkingDefaultValue, Enums.SettingVersion Version, bool ShowInGUI, string MLTID, int setingLevel)
      {
         this.AddSetting(ValidSettings, ID, Type, Values, DefaultValue, BenchmarkingDefaultValue, Version, ShowInGUI, Enums.SettingLocation.SettingsFile, MLTID, 0, 99999, false, "", setingLevel);
      }

      /// <summary>
      /// Separators use ID "-" and the Seperator state, which the non-benchmarking reset and the
      /// read loop check so they can skip them. Level 7 has bit 4 set, so the benchmarking reset
      /// leaves them alone as well.
      /// </summary>
      public void AddSeperator(ArrayList ValidSettings, string name)
      {
         VSISetting setting = new VSISetting();

         setting.ID = "-";
         setting.Value = name;
         setting.DefaultValue = name;
         setting.BenchMarkingDefault = name;
         setting.Setting = Enums.SettingValue.Seperator;
         setting.SettingLevel = 7;

         ValidSettings.Add(setting);
      }

      /// <summary>
      /// A new entry starts in the File state with Value equal to DefaultValue. It is appended
      /// without checking for an existing ID, so a repeated ID yields two entries.
      /// </summary>
      public void AddSetting(ArrayList ValidSettings, string ID, Enums.SettingType Type, string Values, string DefaultValue, string BenchmarkingDefaultValue, Enums.SettingVersion Version, bool ShowInGUI, Enums.SettingLocation SaveLocation, string MLTID, int min, int max, bool Mandatory, string saveValues, int settingLevel)
      {
         VSISetting newSetting = new VSISetting();

         newSetting.ID = ID;
         newSetting.Type = Type;
         newSetting.Values = Values;
         newSetting.DefaultValue = DefaultValue;
         newSetting.BenchMarkingDefault = BenchmarkingDefaultValue;
         newSetting.Version = Version;
         newSetting.SaveLocation = SaveLocation;
         newSetting.MaxValue = max;
         newSetting.MinValue = min;
         newSetting.Setting = Enums.SettingValue.File;
         newSetting.Value = newSetting.DefaultValue;
         newSetting.Mandatory = Mandatory;
         newSetting.SaveValues = saveValues;
         newSetting.SettingLevel = settingLevel;

         ValidSettings.Add(newSetting);
      }
       #endregion

      /// <summary>
      /// The running mode is read from the DataManager singleton, so its active dataset must be set
      /// before this call.
      /// </summary>
      public void ResetToDefaultWorkloadSettings(ArrayList ValidSettings)
      {
         if (DataManager.Instance.ActiveDataSet.RunningMode == VSIRunningMode.Benchmarking)
         {
            foreach (VSISetting setting in ValidSettings)
            {
               // Only entries whose level lacks bit 4 are reset. Level 3 gives 3 & 4 = 0 and is
               // set to its benchmarking default, while level 7 gives 4 and keeps its value.
               if ((setting.SettingLevel & 4) <= 0)
               {
                  setting.Value = setting.BenchMarkingDefault;
                  // Marking the entry Active makes SaveWorkloadSettings write Value, which now
                  // holds the benchmarking default.
                  setting.Setting = Enums.SettingValue.Active;
               }
            }
         }
         else
         {
            foreach (VSISetting setting in ValidSettings)
            {
               if (setting.Setting != Enums.SettingValue.Seperator)
               {
                  setting.Value = setting.DefaultValue;
                  setting.Setting = Enums.SettingValue.File;
               }
            }
         }

          // Saving right away writes the reset values to Global.ini, so re-reading the file
          // afterwards returns the defaults rather than the earlier values.
          SaveWorkloadSettings(ValidSettings);
      }

      public void ReadCurrentWorkloadSettings(string VSIShare, ArrayList ValidSettings)
      {
         string CurrentFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini";
         // If the file does not exist nothing changes, and the list keeps whatever values it
         // already held.
         if (File.Exists(CurrentFile))
         {
            // This sentinel is passed as the fallback so that a key missing from the file can be
            // told apart from a key set to an empty string.
            string defaultString = "____USE_DEFAULT_VALUE____";
            foreach (VSISetting setting in ValidSettings)
            {
               if (setting.Setting != Enums.SettingValue.Seperator)
               {
                  string fileValue = "";
                  if (setting.SaveLocation == Enums.SettingLocation.SettingsFile)
                  {
                     fileValue = VSIIniReader.GetValue("Settings", setting.ID, CurrentFile, defaultString);
                     
                  }
                  // A SaveLocation outside these three leaves fileValue empty, which is then
                  // treated as a stored value unless the default is also empty.
                  if (setting.SaveLocation == Enums.SettingLocation.GUIFile)
                  {
                     fileValue = VSIIniReader.GetValue("GUI", setting.ID, CurrentFile, defaultString);
                  }
                  if (setting.SaveLocation == Enums.SettingLocation.LogonFile)
                  {
                     fileValue = VSIIniReader.GetValue("Logon", setting.ID, CurrentFile, defaultString);
                  }
                  // Only a value that differs from the default is marked Active; a matching or
                  // missing value restores DefaultValue and leaves the state unchanged. For
                  // example, a default of "10" and a file value of "20" give Active with Value
                  // "20".
                  if (fileValue != setting.DefaultValue && fileValue != defaultString)
                  {
                     setting.Setting = Enums.SettingValue.Active;
                     // Every type branch stores the raw string; no numeric or boolean conversion
                     // and no range check is done here.
                     switch (setting.Type)
                     {
                        case Enums.SettingType.Numeric:
                           setting.Value = fileValue;
                           break;
                        case Enums.SettingType.Selection:
                           setting.Value = fileValue;
                           break;
                        case Enums.SettingType.Text:
                           setting.Value = fileValue;
                           break;
                        case Enums.SettingType.Boolean:
                           setting.Value = fileValue;
                           break;
                        default:
                           setting.Value = fileValue;
                           break;
                     }
                  }
                  else
                  {
                     setting.Value = setting.DefaultValue;
                  }
               }
            }
         }
      }

      public void SaveWorkloadSettings(ArrayList ValidSettings)
      {
         string CurrentFile, configFile, value, logonFile;

         // The share path comes from the active dataset's registry settings rather than from a
         // parameter.
         string VSIShare = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare;
         foreach (VSISetting setting in ValidSettings)
         {
            // The configuration directory is created or confirmed once per entry; if that call
            // returns false, the entry is skipped and nothing is written for it.
            if (DataManager.Instance.ActiveDataSet.CreateConfigurationDirectory(VSIShare))
            {
               CurrentFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini";

               configFile = CurrentFile;
               value = null;

               // Entries in any other state, such as separators, leave value null when it is
               // handed to WriteValue.
               if (setting.Setting == Enums.SettingValue.Active)
               {
                  value = setting.Value.ToString();
               }
               else if (setting.Setting == Enums.SettingValue.File)
               {
                  value = setting.DefaultValue;
               }
               else if (setting.Setting == Enums.SettingValue.Benchmarking)
               {
                  value = setting.BenchMarkingDefault;
               }

               if (setting.SaveLocation == Enums.SettingLocation.GUIFile)
               {
                  VSIIniReader.WriteValue("GUI", setting.ID, value, configFile);
               }
               else if (setting.SaveLocation == Enums.SettingLocation.SettingsFile)
               {
                  VSIIniReader.WriteValue("Settings", setting.ID, value, configFile);
               }
               else if (setting.SaveLocation == Enums.SettingLocation.LogonFile)
               {
                  VSIIniReader.WriteValue("Logon", setting.ID, value, configFile);
               }


               // The UserHome setting also updates the logon profile file under
               // _VSI_Binaries\Target. It points PathToPersonalFolders at
               // Outlook\PersonalFolders.pst below the setting's current Value, whatever the
               // entry's state.
               if (setting.ID.Equals("UserHome"))
               {
                  logonFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Binaries" + Path.DirectorySeparatorChar + "Target" + Path.DirectorySeparatorChar + "Outlook.PRF";
                  VSIIniReader.WriteValue("Service1", "PathToPersonalFolders", setting.Value + "\\Outlook\\PersonalFolders.pst", logonFile);
               }
            }
         }
      }
   }
}
