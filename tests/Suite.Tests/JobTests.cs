using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlriRo;
using Login.Libraries.DataTypes;
using Login.Libraries.DataTypes.Enums;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.Management;
using Login.Libraries.Management.Enums;
using Login.Libraries.Reader;
using Login.Libraries.VSIRoamingData;
using Xunit;
using static Suite.Tests.Suite;

namespace Suite.Tests
{
    /// <summary>The jobs of the suite's data layer, one test each.</summary>
    public class JobTests
    {
        private static JALDANIXSetting Setting(string id)
        {
            // Throws when no setting has this ID.
            return Set.ConfigurationSettings.WorkloadSettings.Cast<JALDANIXSetting>().First(s => s.ID == id);
        }

        [Fact]
        public void Job1_TheWholeConfigurationIsLoadedFromTheShareAndWrittenBack()
        {
            if (Child.Start(this)) return;
            Load();

            JALDANIXLauncher la01 = Set.DataLaunchers.LaunchersList.Single(l => l.Name == "LA01");
            // Compared as one array so a failure shows all three values together.
            Assert.Equal(new object[] { 20, true, "rack 1" }, new object[] { la01.Capacity, la01.Enabled, la01.Notes });
            // Only LA01 is enabled after loading. LA02's 10 counts only once it is enabled, as in
            // Job2.
            Assert.Equal(20, Set.DataLaunchers.ActiveCapasity);
            Assert.Equal("14", Setting("Office_version").Value);
            Assert.Equal(SettingValue.Active, Setting("Office_version").Setting);
            Assert.Equal("English|German", Setting("Workload_Language").Values);
            Assert.Equal(10, Set.TestSetupScenario.lPhasing.Single().SessionCount);
            Assert.True(Set.TestSetupScenario.bCPUEnabled);
            // Compared in lower case so the stored casing of the name does not matter.
            Assert.Equal("knowledgeworker", Set.TestSetupScenario.oSelectedWorkload.name.ToLower());
            Assert.Equal(new[] { "rds01", "secret", "RDPConnect.exe /server {server}" },
                         new[] { Set.TestSetupConnection.sServer, Set.TestSetupConnection.sPassword, Set.TestSetupConnection.sCommandline });
            Assert.Equal(20, Set.ContentLibrary.Content["doc"]);
            Assert.Equal(50, Set.ContentLibrary.Content["docx"]);
            Assert.Equal(@"\\srv\content", Set.DataServers.ServerList.Single().Value);
            Assert.Equal(Share, Set.RegistrySettings.VSIShare);

            // written back: every console setting, every workload setting, the weights, the connection
            string vsiIni = Path.Combine(Application.StartupPath, "VSI.ini");
            Assert.Equal("5000", Ini(vsiIni, "VSI", "StatusInterval"));
            Assert.Equal("rack 1", Ini(Config("Launchers.ini"), "LA01", "Notes"));
            Assert.Equal("1", Ini(Current("Global.ini"), "Settings", "ImportOfficeReg"));
            Assert.Equal("14", Ini(Current("Global.ini"), "Settings", "Office_version"));
            Assert.Equal("50", Ini(Current("DataLocations.ini"), "Library", "docx"));
            // The command line is saved with a trailing '#'.
            Assert.Equal("RDPConnect.exe /server {server}#", Ini(Current("VSILauncher.ini"), "Launcher", "CCL"));
            // CPUEnabled is stored as the word "enabled", not as a number or true/false.
            Assert.Equal("enabled", Ini(Current("VSILauncher.ini"), "Scenario", "CPUEnabled"));
            // Loading also creates the Prep folder in which launchers report their status.
            Assert.True(Directory.Exists(Config("_LauncherStatus", "Prep")));
        }

        [Fact]
        public void Job2_LaunchersAreAddedChangedEnabledSavedAndReloaded()
        {
            if (Child.Start(this)) return;
            Load();

            Set.DataLaunchers.LaunchersList.Add(new JALDANIXLauncher { Name = "LA03", Capacity = 30, Enabled = true, Notes = "new" });
            Set.DataLaunchers.LaunchersList.Single(l => l.Name == "LA01").Capacity = 25;
            Set.DataLaunchers.LaunchersList.Single(l => l.Name == "LA02").Enabled = true;
            Assert.True(Set.DataLaunchers.SaveLaunchers());
            Assert.True(Set.DataLaunchers.LoadLaunchers());

            // Sorted so the check does not depend on the order in which launchers are reloaded.
            Assert.Equal(new[] { "LA01:25:True", "LA02:10:True", "LA03:30:True" },
                         Set.DataLaunchers.LaunchersList.Select(l => l.Name + ":" + l.Capacity + ":" + l.Enabled).OrderBy(s => s).ToArray());
            // 25 + 10 + 30 = 65, since all three launchers are now enabled.
            Assert.Equal(65, Set.DataLaunchers.ActiveCapasity);
            Assert.True(Set.DataLaunchers.LauncherExists("LA03"));
        }

        [Fact]
        public void Job3_WorkloadSettingsScenarioAndConnectionAreSaved()
        {
            if (Child.Start(this)) return;
            Load();

            Setting("Office_version").Value = "15";
            Setting("Office_version").Setting = SettingValue.Active;
            Set.ConfigurationSettings.SaveWorkloadSettings(Set.ConfigurationSettings.WorkloadSettings);
            Assert.Equal("15", Ini(Current("Global.ini"), "Settings", "Office_version"));

            // phases as the scenario page saves them, and the scenario
            Set.TestSetupScenario.savePhase(new JALDANIXPhase("Ramp", 20, 1200) { ID = 1 });
            Set.TestSetupScenario.savePhase(new JALDANIXPhase("Hold", 5, 300) { ID = 2, Pause = true });
            VSIIniReader.WriteValue("Launcher", "PhasesCount", "2", Current("VSILauncher.ini"));
            Set.TestSetupScenario.iHostsNumber = 3;
            Set.TestSetupScenario.bHostsEnabled = true;
            Set.TestSetupScenario.saveData();

            // the connection
            Set.TestSetupConnection.sCommandline = "RDPConnect.exe /server {server} /user {username}";
            Set.TestSetupConnection.sPassword = "p@ss";
            Set.TestSetupConnection.bUseCSV = true;
            Set.TestSetupConnection.sCSVFile = @"\\srv\users.csv";
            Set.TestSetupConnection.saveConfiguration();
            string password = Ini(Current("VSILauncher.ini"), "Launcher", "Password");
            // The password is stored between "enc:" and ":enc" and never in plain text. The reload
            // below must still give back "p@ss".
            Assert.True(password.StartsWith("enc:") && password.EndsWith(":enc") && !password.Contains("p@ss"), password);

            // Reloading reads everything from the files, so each assertion after it checks what
            // was written, not what is still in memory.
            DataManager.Instance.reloadSettings();
            Assert.Equal("15", Setting("Office_version").Value);
            Assert.Equal(new[] { "Ramp:20:1200:False", "Hold:5:300:True" },
                         Set.TestSetupScenario.lPhasing.Select(p => p.Name + ":" + p.SessionCount + ":" + p.Time + ":" + p.Pause).ToArray());
            Assert.Equal(3, Set.TestSetupScenario.iHostsNumber);
            Assert.True(Set.TestSetupScenario.bHostsEnabled);
            Assert.Equal("p@ss", Set.TestSetupConnection.sPassword);
            Assert.Equal("RDPConnect.exe /server {server} /user {username}", Set.TestSetupConnection.sCommandline);
            Assert.True(Set.TestSetupConnection.bUseCSV);
            Assert.Equal(@"\\srv\users.csv", Set.TestSetupConnection.sCSVFile);
        }

        [Fact]
        public void Job4_DataServersWebServersAndContentWeightsAreSavedAndReloaded()
        {
            if (Child.Start(this)) return;
            Load();

            Set.DataServers.ServerList.Add(new JALDANIXDataServer { Name = "Second", Value = @"\\srv2\content", enabled = false });
            Set.WebServers.WebServerList.Add(new JALDANIXWebServer { Name = "Web", Value = "http://127.0.0.1/sites/", enabled = true });
            Set.DataServers.save = true;
            Set.WebServers.save = true;
            Set.DataServers.saveDataServers();
            Set.WebServers.saveDataServers();
            Set.ContentLibrary.Content["pdf"] = 5;
            Set.ContentLibrary.WebContent["BBC"] = 9;
            Set.ContentLibrary.saveContents();

            DataManager.Instance.reloadSettings();
            // The disabled second server keeps its false flag and comes after the loaded one.
            Assert.Equal(new[] { @"Content:\\srv\content:True", @"Second:\\srv2\content:False" },
                         Set.DataServers.ServerList.Select(s => s.Name + ":" + s.Value + ":" + s.enabled).ToArray());
            Assert.Equal("Web:http://127.0.0.1/sites/:True", Set.WebServers.WebServerList.Select(s => s.Name + ":" + s.Value + ":" + s.enabled).Single());
            Assert.Equal(5, Set.ContentLibrary.Content["pdf"]);
            Assert.Equal(9, Set.ContentLibrary.WebContent["BBC"]);
            // Engadget was not changed here, so it keeps the weight it was loaded with.
            Assert.Equal(5, Set.ContentLibrary.WebContent["Engadget"]);
        }

        [Fact]
        public void Job5_TheConfigurationIsSavedAsAProfileAndLoadedBack()
        {
            if (Child.Start(this)) return;
            Load();

            Set.Profiles.saveProfile("Baseline");
            // A profile copies the configuration tree under _VSI_Profiles\<name>.
            Assert.True(File.Exists(Path.Combine(Share, "_VSI_Profiles", "Baseline", "_VSI_Configuration", "_CurrentTest", "VSILauncher.ini")));

            // change the configuration, then go back to the profile
            Set.DataLaunchers.LaunchersList.Clear();
            Set.DataLaunchers.SaveLaunchers();
            VSIIniReader.WriteValue("Phase1", "Sessions", "99", Current("VSILauncher.ini"));
            VSIIniReader.WriteValue("Settings", "Office_version", "12", Current("Global.ini"));

            // loadProfile restores the files: no launchers, 99 sessions and Office 12 all go back
            // to the saved values. The reload that follows makes them visible in memory.
            Assert.True(Set.Profiles.loadProfile("Baseline"));
            DataManager.Instance.reloadSettings();
            Assert.Equal(new[] { "LA01", "LA02" }, Set.DataLaunchers.LaunchersList.Select(l => l.Name).ToArray());
            Assert.Equal(10, Set.TestSetupScenario.lPhasing.Single().SessionCount);
            Assert.Equal("14", Setting("Office_version").Value);
            // An unknown profile name returns false.
            Assert.False(Set.Profiles.loadProfile("Missing"));
        }

        [Fact]
        public void Job6_ATestIsStartedWatchedAndStopped()
        {
            if (Child.Start(this)) return;
            Load();

            Set.WizardStartTest.testName = "T1";
            Set.TestSetupScenario.saveSettings();
            Assert.True(VSIManagementLibrary.CreateCurrentTest());
            Assert.Equal(VSIStartTestReturnCode.OK, VSIManagementLibrary.StartTest());

            string log = Path.Combine(Share, "_VSI_Logfiles", "T1");
            foreach (string dir in new[] { "Monitor/ActiveSessions", "Monitor/LaunchedSessions", "Monitor/Logon", "Monitor/Logoff", "Debug", "Results" })
                Assert.True(Directory.Exists(Path.Combine(log, dir)), dir);
            foreach (string file in new[] { "VSILauncher.ini", "Launchers.ini", "Global.ini", "LanguageSettings.csv", "DataLocations.ini", "KnowledgeWorker.txt", "BasePhase.txt" })
                Assert.True(File.Exists(Path.Combine(log, file)), file);
            Assert.Equal("T1", Ini(Path.Combine(Share, "VSI.PrepTest"), "VSI", "TestName"));

            // the launchers' status: an agent moves Prep\<launcher>.txt to OK or Fail
            JALDANIXLauncher la01 = Set.DataLaunchers.LaunchersList.Single(l => l.Name == "LA01");
            JALDANIXLauncher la02 = Set.DataLaunchers.LaunchersList.Single(l => l.Name == "LA02");
            // LA01 is enabled and has a Prep file, so it is waiting. LA02 is disabled and has
            // none, so its status is unknown.
            Assert.Equal(LauncherStatus.Waiting, VSIManagementLibrary.GetLauncherStatus(Share, la01));
            Assert.Equal(LauncherStatus.Unknown, VSIManagementLibrary.GetLauncherStatus(Share, la02));
            File.Move(Config("_LauncherStatus", "Prep", "LA01.txt"), Config("_LauncherStatus", "OK", "LA01.txt"));
            Assert.Equal(LauncherStatus.Ready, VSIManagementLibrary.GetLauncherStatus(Share, la01));

            // the running test's counts
            for (int i = 0; i < 3; i++)
                File.WriteAllText(Path.Combine(log, "Monitor", "LaunchedSessions", "s" + i + ".txt"), "");
            File.WriteAllText(Path.Combine(log, "Monitor", "ActiveSessions", "s0.txt"), "");
            File.WriteAllText(Path.Combine(log, "Logoff.txt"), "");
            JALDANIXStatusMessage status = VSIManagementLibrary.GetRunningTestInfo(Share);
            // Three launched files, one active file and Logoff.txt give 3, 1 and logging off. Only
            // the one enabled launcher is counted, and it is ready.
            Assert.Equal(new object[] { "T1", 3, 1, true, 1, 1 },
                         new object[] { status.TestName, status.LaunchedSessions, status.ActiveSessions, status.LoggingOff, status.LaunchersReady, status.LaunchersTotal });

            // a second start while one runs is refused; stopping ends it
            Set.WizardStartTest.testName = "T2";
            Assert.Equal(VSIStartTestReturnCode.TestRunning, VSIManagementLibrary.StartTest());
            VSIManagementLibrary.StopActiveTest(Share);
            Assert.False(File.Exists(Path.Combine(Share, "VSI.PrepTest")));
            Assert.False(VSIManagementLibrary.ActiveTestRunning(Share));
            Set.WizardStartTest.testName = "T1";
            // Stopping removes the running test but keeps its log folder, so the name T1 stays
            // taken.
            Assert.Equal(VSIStartTestReturnCode.TestnameExists, VSIManagementLibrary.StartTest());
        }

        [Fact]
        public void Job7_UnverifiableLicencesAreRefusedAndTheRunningModeFollowsTheEditionOrBenchmarkMode()
        {
            if (Child.Start(this)) return;
            Load();

            // No licence file is configured, which leaves the Lite mode.
            Assert.Equal(LicenseValid.NoLicenseFileSet, Set.VSILicense.LicenseInformation.IsValid);
            Assert.Equal(JALDANIXRunningMode.VSILite, Set.RunningMode);

            Set.ApplicationSettings.ApplSettings["VSILicense"] = Path.Combine(Share, "missing.lic");
            Set.SelectLicense();
            Assert.NotEqual(LicenseValid.Valid, Set.VSILicense.LicenseInformation.IsValid);
            Set.SelectRunningMode();
            Assert.Equal(JALDANIXRunningMode.VSILite, Set.RunningMode);

            // Benchmark mode in Global.ini selects BenchMark even though no licence is valid.
            VSIIniReader.WriteValue("Settings", "Benchmark_Mode", "1", Current("Global.ini"));
            Set.SelectRunningMode();
            Assert.Equal(JALDANIXRunningMode.BenchMark, Set.RunningMode);
        }

        [Fact]
        public void Job8_UiTextsComeFromMMCItemsOfTheCultureVSIIniNames()
        {
            if (Child.Start(this)) return;
            string nl = Path.Combine(Application.StartupPath, "DataFiles", "nl");
            Directory.CreateDirectory(nl);
            try
            {
                Write(Path.Combine(nl, "MMCItems.xml"), "<MMCItems>", "<item id=\"mainTitle\" name=\"Beheerconsole\" />", "<item id=\"btnDBPause\" name=\"Pauzeren\" />", "</MMCItems>");
                Load("nl");
            }
            finally
            {
                // The texts are read during Load, so the folder can go right after. This keeps it
                // out of the other tests' startup folder.
                Directory.Delete(nl, true);
            }

            Assert.Equal("Beheerconsole", Set.MLT.UpdateText("mainTitle"));
            // An ID with no text comes back unchanged.
            Assert.Equal("ShareNotFoundErrorText", Set.MLT.UpdateText("ShareNotFoundErrorText"));
            using (Form form = new Form())
            {
                Button pause = new Button { Name = "btnDBPause", Text = "btnDBPause" };
                // The control is matched by its Name, not by its current Text.
                Set.MLT.UpdateElement(pause, form);
                Assert.Equal("Pauzeren", pause.Text);
            }

            // the texts shipped for "en"
            Set.MLT.populateDictionary("en");
            Assert.Equal("VSI Management Console", Set.MLT.UpdateText("mainTitle"));
            Assert.Equal("The VSIshare could not be reached, please check your settings.", Set.MLT.UpdateText("ShareNotFoundErrorText"));
        }
    }
}
