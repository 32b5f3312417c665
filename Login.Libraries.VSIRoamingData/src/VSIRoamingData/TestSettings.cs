/*
 * Detects whether a test is running or being prepared on the share, and reads test launch settings
 * from its INI files. RunningTest calls ActiveTestRunning, which can wait for the share and
 * records the running test's name in StatusMessage. ReadActiveTest needs that name to find the log
 * folder's VSILauncher.ini, so it checks RunningTest first. ReadCurrentTest and ReadActiveTest
 * both go through ReadSettings and store the result in Settings or ActiveTestSettings.
 */
using System;
using System.IO;
using System.Threading;
using Login.Libraries.Reader;
using Login.Libraries.DataTypes;
using System.Runtime;
using System.Windows.Forms;

namespace Login.Libraries.VSIRoamingData
{
    public class TestSettings
    {
        public VSITestSettings Settings = new VSITestSettings();
        public VSITestSettings ActiveTestSettings = new VSITestSettings();
        public VSIStatusMessage StatusMessage = new VSIStatusMessage();
        public bool ExpandTestConfiguration = true;
        
        /// <summary>
        /// Reads the share path from application settings on each access. Because it runs the full
        /// ActiveTestRunning check, it can block for about 100 seconds and show an error box.
        /// </summary>
        public bool RunningTest
        {
            get
            {
                return ActiveTestRunning(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString());
            }
        }

        public bool PrepTest
        {
            get
            {
                return PrepTestPresent(DataManager.Instance.ActiveDataSet.ApplicationSettings.ApplSettings["VSIShare"].ToString());
            }
        }

        /// <summary>
        /// Returns true when VSI.PrepTest exists on the share or, failing that, when any
        /// *.IsActiveTest file exists. Only the second case updates StatusMessage.TestName, so a
        /// prep-test result keeps whatever name was set before.
        /// </summary>
        public bool ActiveTestRunning(string VSIShare)
        {       
            bool IsRunning = false;
            int shareCheckCounter = 0;

            // Wait here in case share needs a reconnect
            while (!(Directory.Exists(VSIShare)) && shareCheckCounter < 10)
            {
                Thread.Sleep(10 * 1000);
                shareCheckCounter++;
            }

            // The loop allows ten sleeps of 10 seconds, about 100 seconds in total. Once the
            // counter reaches 10, the share counts as missing without a further check, and the
            // message box below is shown.
            if (shareCheckCounter < 10)
            {

                // Check for PrepTest
                if (!File.Exists(VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest"))
                {
                    // Check for Active Test
                    string[] files = Directory.GetFiles(VSIShare, "*.IsActiveTest");
                    // Only the first file returned is used, because the loop breaks after it.
                    for (int i = 0; i < files.Length; i++)
                    {
                        string file = files[i];
                        StatusMessage.TestName = file.Replace(VSIShare, "");
                        // After the share prefix is removed, this strips 5 leading characters and
                        // the 13 characters of ".IsActiveTest". For example,
                        // "\abcdMyTest.IsActiveTest" (24 characters) gives Substring(5, 6) =
                        // "MyTest". A remainder shorter than 18 characters throws.
                        StatusMessage.TestName = StatusMessage.TestName.Substring(5, StatusMessage.TestName.Length - 18);

                        IsRunning = true;
                        break;
                    }
                }
                else
                {
                    IsRunning = true;
                }
            }
            else 
            {
                MessageBox.Show(DataManager.Instance.ActiveDataSet.MLT.UpdateText("ShareNotFoundErrorText"), DataManager.Instance.ActiveDataSet.MLT.UpdateText("ShareNotFoundErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return IsRunning;
        }

        /// <summary>
        /// Unlike ActiveTestRunning, this checks once without waiting and shows no message; a
        /// missing share simply gives false.
        /// </summary>
        public bool PrepTestPresent(string VSIShare)
        {
            bool IsRunning = false;
            if (Directory.Exists(VSIShare) && File.Exists(VSIShare + Path.DirectorySeparatorChar + "VSI.PrepTest"))
                IsRunning = true;
 
            return IsRunning;
        }       

        /// <summary>
        /// Reads from the _CurrentTest configuration folder and also replaces the public Settings
        /// field with the result.
        /// </summary>
        public VSITestSettings ReadCurrentTest()
        {
            VSITestSettings Settings = new VSITestSettings();

            Settings = ReadSettings(false);
            this.Settings = Settings;

            return Settings;
        }

        /// <summary>
        /// The RunningTest check must come first, because it sets the test name that
        /// ReadSettings(true) uses in the log folder path. When no test is running, the result is
        /// an empty VSITestSettings and ActiveTestSettings keeps its earlier value.
        /// </summary>
        public VSITestSettings ReadActiveTest()
        {
            VSITestSettings Settings = new VSITestSettings();

            if (RunningTest)
            {
                Settings = ReadSettings(true);
                ActiveTestSettings = Settings;
            }

            return Settings;
        }

        private VSITestSettings ReadSettings(bool ActiveTest)
        {
            VSITestSettings Settings = new VSITestSettings();

            string VSIShare = DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare;
            string SettingsFile = "";
            if (ActiveTest)
            {
                // An active test is read from the log folder named after StatusMessage.TestName;
                // otherwise the staged configuration in _CurrentTest is used.
                SettingsFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + StatusMessage.TestName + Path.DirectorySeparatorChar + "VSILauncher.ini";
            }
            else
            {
                SettingsFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "VSILauncher.ini";
            }

            // When the file is missing, every launcher field keeps its VSITestSettings default,
            // but Global.ini below is still read.
            if (File.Exists(SettingsFile))
            {
                Settings.Servername = VSIIniReader.GetValue("Launcher", "Servername", SettingsFile, "");
                Settings.Username = VSIIniReader.GetValue("Launcher", "Username", SettingsFile, "");
                Settings.Password = VSIIniReader.GetValue("Launcher", "Password", SettingsFile, "");
                Settings.Domain = VSIIniReader.GetValue("Launcher", "Domain", SettingsFile, "");
                Settings.CommandLine = VSIIniReader.GetValue("Launcher", "CCL", SettingsFile, "");
                // Removes one trailing '#', so "abc#" becomes "abc".
                if (Settings.CommandLine.EndsWith("#")) Settings.CommandLine = Settings.CommandLine.Substring(0, Settings.CommandLine.Length - 1);
                
                Settings.CSVFile = VSIIniReader.GetValue("Launcher", "CSV", SettingsFile, "");
                // Numeric keys go through Convert.ToInt32, which throws FormatException on
                // non-numeric text; this method does not catch it.
                Settings.FormattingLength = Convert.ToInt32(VSIIniReader.GetValue("Launcher", "Fancy_number", SettingsFile, "1"));
                // These flags treat only "0" as false; any other returned text reads as true.
                Settings.AutoLogoff = VSIIniReader.GetValue("Launcher", "Autologoff", SettingsFile, "1") == "0" ? false : true;
                Settings.AutoLogoffTimeout = Convert.ToInt32(VSIIniReader.GetValue("Launcher", "LogoffTimeOut", SettingsFile, "120"));
                Settings.CreateProfiles = VSIIniReader.GetValue("Launcher", "CreateProfile", SettingsFile, "0") == "0" ? false : true;
                Settings.PreTestScript = VSIIniReader.GetValue("Launcher", "PreTestScript", SettingsFile, "");
                Settings.PostTestScript = VSIIniReader.GetValue("Launcher", "PostTestScript", SettingsFile, "");
                Settings.BaseLinePhase = VSIIniReader.GetValue("Launcher", "BaseLinePhase", SettingsFile, "0") == "0" ? false : true;
                Settings.BaseLineSessions = Convert.ToInt32(VSIIniReader.GetValue("Launcher", "BaseLinePhaseSessions", SettingsFile, "0"));
                Settings.BaseLineTotalTime = Convert.ToInt32(VSIIniReader.GetValue("Launcher", "BaseLinePhaseTotalTime", SettingsFile, "0"));
                Settings.UseCSV = VSIIniReader.GetValue("Launcher", "useCSV", SettingsFile, "0") == "0" ? false : true;

                Settings.TotalPhases = Convert.ToInt32(VSIIniReader.GetValue("Launcher", "PhasesCount", SettingsFile, "0"));
                int tempTotalTime = 0;
                int tempTotalSessions = 0;

                // Phases are read from the sections Phase1 through PhaseN, where N is PhasesCount.
                // A count of zero or less adds no phases and leaves both totals at 0.
                for (int i = 0; i < Settings.TotalPhases; i++)
                {
                    int actualID = i + 1;
                    VSIPhase oPhase = new VSIPhase();
                    oPhase.ID = actualID;
                    oPhase.Name = VSIIniReader.GetValue("Phase" + actualID.ToString(), "Name", SettingsFile, "");
                    oPhase.SessionCount = Convert.ToInt32(VSIIniReader.GetValue("Phase" + actualID.ToString(), "Sessions", SettingsFile, "0"));
                    oPhase.Time = Convert.ToInt32(VSIIniReader.GetValue("Phase" + actualID.ToString(), "PhaseTime", SettingsFile, "0"));
                    // Pause is compared case-insensitively with "true", and "true" is also the
                    // default passed to GetValue.
                    oPhase.Pause = VSIIniReader.GetValue("Phase" + actualID.ToString(), "Pause", SettingsFile, "true").ToLower() == "true" ? true : false;

                    Settings.Phases.Add(oPhase);

                    // Time is summed over every phase, but sessions only over phases that are not
                    // pauses. For example, phases (10 sessions, time 5), (pause, time 3) and (20
                    // sessions, time 5) give TotalTime 13 and TotalSessions 30.
                    tempTotalTime = tempTotalTime + oPhase.Time;
                    if (!oPhase.Pause)
                    {
                        tempTotalSessions = tempTotalSessions + oPhase.SessionCount;
                    }
                }

                Settings.TotalTime = tempTotalTime;
                Settings.TotalSessions = tempTotalSessions;
            }

            // Global.ini always comes from _CurrentTest, even when an active test is being read.
            string GlobalFile = VSIShare + Path.DirectorySeparatorChar + "_VSI_Configuration" + Path.DirectorySeparatorChar + "_CurrentTest" + Path.DirectorySeparatorChar + "Global.ini";
            
            if (File.Exists(GlobalFile))
            {
                Settings.Workload = VSIIniReader.GetValue("Settings", "Workload", GlobalFile, "KnowledgeWorker");
                Settings.WorkloadMashup = VSIIniReader.GetValue("VSI", "WorkloadMashup", GlobalFile, "");
            }

            // A selected workload in the test setup scenario overrides the Workload value read
            // from Global.ini.
            if (DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload != null)
            {
                Settings.Workload = DataManager.Instance.ActiveDataSet.TestSetupScenario.oSelectedWorkload.name;
            }
            
            return Settings;
        }
    }
}
