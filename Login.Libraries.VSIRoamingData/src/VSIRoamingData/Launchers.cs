/*
 * Keeps the launcher list in memory, loads it from and saves it to Launchers.ini in the
 * _VSI_Configuration folder of the share, and answers counts and name lookups over that list.
 * LoadLaunchers takes the share path from the active data set's registry settings, while
 * SaveLaunchers takes it from the active data set's application settings and writes the active
 * data set's list.
 */
using System;
using System.Collections.Generic;
using Login.Libraries.DataTypes;
using System.Collections;
using Login.Libraries.DataTypes.Enums;
using System.IO;
using System.Windows.Forms;
using Login.Libraries.Reader;

namespace Login.Libraries.VSIRoamingData
{
    public class Launchers
    {
        #region Properties
        /// <summary>
        /// The list that every count and lookup in this class scans; LoadLaunchers empties and
        /// refills it.
        /// </summary>
        public List<VSILauncher> LaunchersList = new List<VSILauncher>();
        public ArrayList StatusLaunchers = new ArrayList();
        //The number of enabled launchers
        public int ActiveLaunchers
        {
            get 
            {
                int ActiveLaunchers = 0;
                foreach (VSILauncher launcher in LaunchersList)
                {
                    if (launcher.Enabled)
                        ActiveLaunchers = ActiveLaunchers + 1;
                }
                return ActiveLaunchers;
            }
        }

        /// <summary>
        /// Sums Capacity over enabled launchers only; enabled capacities 10 and 25 plus a disabled
        /// 40 give 35.
        /// </summary>
        public int ActiveCapasity
        {
            get
            {
                int capasity = 0;
                foreach (VSILauncher launcher in LaunchersList)
                {
                    if (launcher.Enabled)
                        capasity += launcher.Capacity;
                }

                return capasity;
            }
        }

        #endregion
        public bool LoadLaunchers()
        {
            bool returnValue;

            // Any exception, such as a Capacity value that Convert.ToInt32 cannot parse, is shown
            // in a message box and makes the method return false, with the launchers read so far
            // left in the list.
            try
            {
                //Clears the launcher list...
                LaunchersList.Clear();

                // Create the name of the Launchers.INI file...
                string LaunchersIni = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini";
                // A missing file leaves the list empty and still returns true.
                if (File.Exists(LaunchersIni))
                {
                    foreach (string section in VSIIniReader.GetSections(LaunchersIni))
                    {
                        // A section whose trimmed, lower-cased name matches a launcher already
                        // added is skipped, so the first section of that name wins.
                        bool Unique = true;

                        foreach (VSILauncher lncher in LaunchersList)
                        {
                            if (lncher.Name.ToLower().Trim() == section.ToLower().Trim())
                            {
                                Unique = false;
                                break;
                            }
                        }

                        if (Unique)
                        {
                            VSILauncher launcher = new VSILauncher();
                            launcher.Name = section;
                            launcher.Capacity = Convert.ToInt32(VSIIniReader.GetValue(section, "Capacity", LaunchersIni, "0"));
                            // Enabled holds only when Disabled reads "0"; a missing key falls back
                            // to "1", so the launcher loads as disabled. CSM holds only when
                            // CMLaunch reads "1".
                            launcher.Enabled = (VSIIniReader.GetValue(section, "Disabled", LaunchersIni, "1").ToLower() == "0");
                            launcher.CSM = (VSIIniReader.GetValue(section, "CMLaunch", LaunchersIni, "0").ToLower() == "1");
                            launcher.Notes = VSIIniReader.GetValue(section, "Notes", LaunchersIni, "");
                            LaunchersList.Add(launcher);
                        }
                    }
                }
                returnValue = true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error: " + e.Message, "Loading Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                returnValue = false;
            }

            return returnValue;
        }
        /// <summary>
        /// Saves the Launchers To the launchers.ini file:
        /// </summary>
        /// <returns>True or False if saving was successfull...</returns>
        public bool SaveLaunchers()
        {
            string LaunchersIni;
            bool returnvalue;
            try
            {
                // Create the name of the Launchers.INI file...
                LaunchersIni = DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString() + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "Launchers.ini";

                // The file is deleted and recreated empty before writing, because WriteValue only
                // sets keys, and otherwise sections of launchers removed from the list would stay
                // in the file.
                if (File.Exists(LaunchersIni))
                {
                    File.Delete(LaunchersIni);
                }

                File.Create(LaunchersIni).Close();

                // Each launcher becomes one section named after it, holding the same four keys
                // that LoadLaunchers reads, so a save followed by a load gives back the same list.
                foreach (VSILauncher launcher in DataManager.Instance.ActiveDataSet.DataLaunchers.LaunchersList)
                {
                    VSIIniReader.WriteValue(launcher.Name, "Capacity", launcher.Capacity.ToString(), LaunchersIni);
                    VSIIniReader.WriteValue(launcher.Name, "Disabled", (launcher.Enabled ? "0" : "1"), LaunchersIni);
                    VSIIniReader.WriteValue(launcher.Name, "CMLaunch", (launcher.CSM ? "1" : "0"), LaunchersIni);
                    VSIIniReader.WriteValue(launcher.Name, "Notes", launcher.Notes.Trim(), LaunchersIni);
                }
                returnvalue = true;

            }
            catch (Exception e)
            {
                MessageBox.Show("Error: " + e.Message, "Saving Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                returnvalue = false;
            }

            return returnvalue;
        }

        //Returns whether the launcher is already added or not...
        public bool LauncherExists(VSILauncher launcher)
        {
            // Delegates to the name overload, so only Name is compared.
            return this.LauncherExists(launcher.Name);
        }
        //Returns whether the launcher is already added or not...
        public bool LauncherExists(string name)
        {
            foreach (VSILauncher i in LaunchersList)
            {
                // String.Equals here is exact and case-sensitive, unlike the trimmed,
                // case-insensitive match that LoadLaunchers uses to skip duplicates.
                if (i.Name.Equals(name))
                {
                    return true;
                }
            }
            return false;
        }

        //Returns true if one of the launchers added is the local computer...
        public bool LocalLauncher()
        {
            bool Result = false;
            string LocalMachine = System.Environment.MachineName;

            foreach (VSILauncher launcher in LaunchersList)
            {
                // Compares each launcher name to the machine name ignoring case and stops at the
                // first match; an empty list gives false.
                if (launcher.Name.ToLower() == LocalMachine.ToLower())
                {
                    Result = true;
                    break;
                }
            }

            return Result;
        }
    }
}
