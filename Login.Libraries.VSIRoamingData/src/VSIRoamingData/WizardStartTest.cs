/*
 * Holds the start-test wizard state. It loads and saves the launcher workflow settings in the
 * LauncherWorkload section of the active data set's IniFile, and it finds the name of a running
 * test from a marker file in the VSIShare folder. Both load and save read IniFile again from the
 * active data set on each call. The launcher password is stored encrypted with tags through
 * EncryptHelper and is decrypted on load.
 */
using System;
using System.Linq;
using Login.Libraries.DataTypes;
using Login.Libraries.Reader;
using System.IO;
using Login.Libraries.Encrypt;

namespace Login.Libraries.VSIRoamingData
{
    public class WizardStartTest
    {
        public bool success;
        public bool preTestStarted;
        public string testName="";
        public string testDescription="";
        public string testNameStarted="";
        public bool launcherWorkflow;
        public bool launcherDisconnectAfterLaunch;
        public bool preScripts;
        public bool postScripts;
        public bool preScriptLaunch;
        public bool skipWelcomeScreen;
        public bool LauncherWorkflow;
        public string launcherPassword = "";
        public string launcherUsername = "";
        public int limitConcurrent = 10;
        public string launcherResolution = "1024x768";
        public string preScrtip = "";
        public string postScrtip = "";
        private string iniFileName = "";
        private string section = "LauncherWorkload";

        public void LoadLauncherFlowSettings()
        {
            this.iniFileName = DataManager.Instance.ActiveDataSet.IniFile;
            // The stored value is trimmed before it is decrypted.
            this.launcherPassword = EncryptHelper.DecryptPasswordWithTags(VSIIniReader.GetValue(this.section, "launcherPassword", this.iniFileName, "").Trim());
            this.launcherUsername = VSIIniReader.GetValue(this.section, "launcherUsername", this.iniFileName, "");
            // Flags are true only for the exact text "1"; limitConcurrent defaults to 10, and
            // int.Parse throws on a non-numeric value.
            this.launcherWorkflow = VSIIniReader.GetValue(this.section, "launcherWorkflow", this.iniFileName, "0").Equals("1");
            this.limitConcurrent = int.Parse(VSIIniReader.GetValue(this.section, "limitConcurrent", this.iniFileName, "10"));
            this.launcherResolution = VSIIniReader.GetValue(this.section, "launcherResolution", this.iniFileName, "1024x768");
            this.launcherDisconnectAfterLaunch = VSIIniReader.GetValue(this.section, "launcherDisconnectAfterLaunch", this.iniFileName, "0").Equals("1");
        }

        public void SaveLauncherFlowSettings()
        {
            this.iniFileName = DataManager.Instance.ActiveDataSet.IniFile;
            VSIIniReader.WriteValue(this.section, "launcherUsername", this.launcherUsername, this.iniFileName);
            // The password is encrypted on save, mirroring the decrypt in
            // LoadLauncherFlowSettings.
            VSIIniReader.WriteValue(this.section, "launcherPassword", EncryptHelper.EncryptPasswordWithTags(this.launcherPassword), this.iniFileName);
            VSIIniReader.WriteValue(this.section, "launcherWorkflow", launcherWorkflow ? "1" : "0", this.iniFileName);
            VSIIniReader.WriteValue(this.section, "limitConcurrent", this.limitConcurrent.ToString(), this.iniFileName);
            VSIIniReader.WriteValue(this.section, "launcherResolution", launcherResolution, this.iniFileName);
            VSIIniReader.WriteValue(this.section, "launcherDisconnectAfterLaunch", this.launcherDisconnectAfterLaunch ? "1" : "0", this.iniFileName);
        }
        /// <summary>
        /// If no file in the VSIShare folder ends with "IsActiveTest", testNameStarted stays
        /// unchanged. Otherwise the first such file gives the test name.
        /// </summary>
        public void ActiveTest()
        {
            string[] files = Directory.GetFiles(DataManager.Instance.ActiveDataSet.RegistrySettings.VSIShare + Path.DirectorySeparatorChar);
            if (files.Any(c => c.EndsWith("IsActiveTest")))
            {
                string item = files.First(c => (c.EndsWith("IsActiveTest")));
                // Keeps the file name up to its first dot.
                item = Path.GetFileName(item).Split('.')[0];
                // '_' takes precedence and yields the second segment, for example "Run_MyTest"
                // gives "MyTest" and "a_b_c" gives "b". Otherwise '!' yields the last segment, for
                // example "x!y!Test1" gives "Test1".
                if(item.Contains('_'))
                {
                    item = item.Split('_')[1];
                }else if(item.Contains('!'))
                {
                    string[] loader = item.Split('!');
                    item = loader[item.Split('!').Length - 1];
                }
                DataManager.Instance.ActiveDataSet.WizardStartTest.testNameStarted = item;
            }
        }
    }
}
