using System;
using System.IO;
using System.Windows.Forms;
using Login.Libraries.Encrypt;
using Login.Libraries.Reader;
using Login.Libraries.VSIRoamingData;

namespace Suite.Tests
{
    /// <summary>
    /// A share folder with a configuration as the console leaves it, and the "dos" data set loaded
    /// from it through DataManager, as the console (VSI_Managment_Suite_Console) loads it: VSI.ini beside the exe names the
    /// share and the culture; no licence file is set, so the set stays behind the licence check.
    /// </summary>
    public static class Suite
    {
        /// <summary>
        /// Set by each Load to a new folder under the temp path, so every load starts from an empty
        /// share; nothing here deletes it.
        /// </summary>
        public static string Share;

        public static Data Set
        {
            get { return DataManager.Instance.ActiveDataSet; }
        }

        public static Data Load(string culture = "en")
        {
            // The "N" format gives the GUID as 32 hex digits without dashes, so the folder name
            // has no separators and is new on every call.
            Share = Path.Combine(Path.GetTempPath(), "suitetests" + Guid.NewGuid().ToString("N"));
            // Current() with no parts is the _CurrentTest folder itself, and creating it also
            // creates _VSI_Configuration above it.
            Directory.CreateDirectory(Current());
            Directory.CreateDirectory(Path.Combine(Share, "_VSI_Logfiles"));
            // Launchers.ini sits in _VSI_Configuration itself, not in _CurrentTest like the other
            // files.
            Write(Config("Launchers.ini"), "[LA01]", "Capacity=20", "Disabled=0", "CMLaunch=0", "Notes=rack 1", "[LA02]", "Capacity=10", "Disabled=1");
            Write(Current("Global.ini"), "[Settings]", "Workload=KnowledgeWorker", "Office_version=14");
            Write(Current("VSILauncher.ini"), "[Launcher]", "PhasesCount=1", "Servername=rds01", "Username=user1",
                  "Password=" + EncryptHelper.EncryptPasswordWithTags("secret"), "CCL=RDPConnect.exe /server {server}#", "useCSV=0", "CreateProfile=0",
                  "[Phase1]", "Name=Phase 1", "Sessions=10", "PhaseTime=600", "Pause=False", "[Scenario]", "CPUEnabled=enabled", "NumberOfCPU=4");
            Write(Current("DataLocations.ini"), "[Library]", "doc=20", "[Websites]", "BBC=7",
                  "[DataServers]", "Count=1", "Name1=Content", "Value1=\\\\srv\\content", "Enabled1=1");
            Write(Current("LanguageSettings.csv"), "ID,Language,OfficeVersion,Translation", "Save,English,14,Save", "Save,German,14,Speichern");
            string official = Path.Combine(Share, "_VSI_Workloads", "Official Workloads");
            Directory.CreateDirectory(official);
            Directory.CreateDirectory(Path.Combine(Share, "_VSI_Workloads", "Custom Workloads"));
            Write(Path.Combine(official, "KnowledgeWorker.txt"), "workload");
            Write(Path.Combine(official, "BasePhase.txt"), "base phase");
            Write(Path.Combine(Share, "_VSI_Workloads", "Custom Workloads", "MyWorkload.txt"), "custom");

            // VSI.ini beside the test exe is overwritten on every Load and written before the set
            // is named, so the load finds this share and culture.
            Write(Path.Combine(Application.StartupPath, "VSI.ini"), "[VSI]", "VSIShare=" + Share, "Culture=" + culture, "FirstRun=0", "EULAAgreed=1");
            DataManager.Instance.ActiveDataSetName = "dos";
            return Set;
        }

        public static string Config(params string[] path)
        {
            return Path.Combine(Share, "_VSI_Configuration", Path.Combine(path));
        }

        public static string Current(params string[] path)
        {
            return Config("_CurrentTest", Path.Combine(path));
        }

        public static string Ini(string file, string section, string key)
        {
            // Passes "<missing>" as the default, so a test can tell an absent key from an empty
            // value.
            return VSIIniReader.GetValue(section, key, file, "<missing>");
        }

        public static void Write(string file, params string[] lines)
        {
            // CRLF endings with one after the last line; with no lines the file holds only "\r\n".
            File.WriteAllText(file, string.Join("\r\n", lines) + "\r\n");
        }
    }
}
