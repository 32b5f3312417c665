using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlriRo;
using Login.Libraries;
using Login.Libraries.DataTypes;
using Login.Libraries.DataTypes.Enums;
using Login.Libraries.Management;
using Login.Libraries.Management.Enums;
using Login.Libraries.Reader;
using Login.Libraries.VSIRoamingData;
using Login.Libraries.VSIRoamingData.Forms;
using Xunit;
using static Suite.Tests.Suite;

namespace Suite.Tests
{
    /// <summary>The rules, branches and error paths the jobs rest on.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Cast throws if any entry of WorkloadSettings is not a JALDANIXSetting, and First throws
        /// if no setting has this ID, so a misspelt ID fails the test at once.
        /// </summary>
        private static JALDANIXSetting Setting(string id)
        {
            return Set.ConfigurationSettings.WorkloadSettings.Cast<JALDANIXSetting>().First(s => s.ID == id);
        }

        [Fact]
        public void ServersAreWrittenOnlyWhileSaveIsOnAndRemovedEntriesLeaveTheFile()
        {
            // Every test opens with this guard: the rest of the body runs only where Child.Start
            // returns false.
            if (Child.Start(this)) return;
            Load();
            // After Load the save flag is off, so the list can change without the file following.
            Assert.False(Set.DataServers.save);

            // The list now holds two servers, but with save off the file keeps the Count of 1 it
            // was loaded with.
            Set.DataServers.ServerList.Add(new JALDANIXDataServer { Name = "Unchecked", Value = "C:\\data", enabled = true });
            Set.DataServers.saveDataServers();
            Assert.Equal("1", Ini(Current("DataLocations.ini"), "DataServers", "Count"));

            // With save on, the list is written as it stands: the entry loaded from the file is
            // removed and only "Unchecked" is left.
            Set.DataServers.save = true;
            Set.DataServers.ServerList.RemoveAt(0);
            Set.DataServers.saveDataServers();
            Set.DataServers.loadDataServers();
            Assert.Equal("Unchecked", Set.DataServers.ServerList.Single().Name);
            // Writing one server leaves no Name2 key from the two-entry list.
            Assert.Equal("<missing>", Ini(Current("DataLocations.ini"), "DataServers", "Name2"));
            // the content weights in the same file stay
            Assert.Equal("20", Ini(Current("DataLocations.ini"), "Library", "doc"));
        }

        [Fact]
        public void BenchmarkModeIsSavedToGlobalIniAndLeftWithItsValue()
        {
            if (Child.Start(this)) return;
            Load();

            // as the main window enters and leaves benchmarking mode
            ArrayList flag = new ArrayList();
            // AddSetting appends to the list it is given, so flag[0] below is this setting and
            // only it is saved.
            Set.ConfigurationSettings.AddSetting(flag, "Benchmark_Mode", SettingType.HiddenSettings, "1|0", "1", "1", SettingVersion.LPT, SettingLocation.Launcher, 2);
            Set.ConfigurationSettings.SaveWorkloadSettings(flag);
            // SelectRunningMode reads the saved flag: "1" gives Benchmark here, "0" gives VSILite
            // below.
            Set.SelectRunningMode();
            Assert.Equal(JALDANIXRunningMode.Benchmark, Set.RunningMode);

            ((JALDANIXSetting)flag[0]).Value = "0";
            ((JALDANIXSetting)flag[0]).Setting = SettingValue.NotLocked;
            // The value is changed and the setting set to NotLocked before this second save;
            // Global.ini then holds "0".
            Set.ConfigurationSettings.SaveWorkloadSettings(flag);
            Assert.Equal("0", Ini(Current("Global.ini"), "Settings", "Benchmark_Mode"));
            Set.SelectRunningMode();
            Assert.Equal(JALDANIXRunningMode.VSILite, Set.RunningMode);
        }

        [Fact]
        public void InBenchmarkingModeOnlyDeveloperSettingsKeepTheirValues()
        {
            if (Child.Start(this)) return;
            Load();
            Setting("Mode").Value = "Normal";
            Setting("Mode").Setting = SettingValue.Active;
            Setting("winwait_timeout").Value = "30";
            Setting("winwait_timeout").Setting = SettingValue.Active;

            // The reset follows the running mode set here, not the values the settings had.
            Set.RunningMode = JALDANIXRunningMode.Benchmarking;
            Set.ConfigurationSettings.ResetToDefaultWorkloadSettings(Set.ConfigurationSettings.WorkloadSettings);

            // Both Active settings lose their values: Mode goes from "Normal" to "Compact",
            // winwait_timeout from "30" to "120".
            Assert.Equal("Compact", Setting("Mode").Value);
            Assert.Equal("120", Setting("winwait_timeout").Value);
            Assert.Equal("14", Setting("Office_version").Value);
            // The reset also writes Global.ini, not only the settings in memory.
            Assert.Equal("Compact", Ini(Current("Global.ini"), "Settings", "Mode"));
            Assert.Equal("14", Ini(Current("Global.ini"), "Settings", "Office_version"));
            // in the editions every setting is editable except the administrator ones in Express
            Assert.NotEqual(0, Setting("Mode").SettingLevel & (int)JALDANIXRunningMode.Express);
            Assert.Equal(0, Setting("winwait_timeout").SettingLevel & (int)JALDANIXRunningMode.Express);
            Assert.NotEqual(0, Setting("Office_version").SettingLevel & (int)JALDANIXRunningMode.Benchmarking);
        }

        [Fact]
        public void AWorkloadSettingBackAtItsDefaultIsNoLongerCustom()
        {
            if (Child.Start(this)) return;
            Load();
            VSIIniReader.WriteValue("Settings", "Office_version", "0", Current("Global.ini"));
            VSIIniReader.WriteValue("Settings", "Workload_Loops", "12", Current("Global.ini"));

            // LoadSettings reads Global.ini: Office_version at its default comes back as Default,
            // and Workload_Loops at "12" comes back as Custom.
            Set.RegistrySettings.LoadSettings();
            Assert.Equal(SettingValue.Default, Setting("Office_version").Setting);
            // Value and state are compared in one assertion, so a failure shows both.
            Assert.Equal(new object[] { "12", SettingValue.Custom }, new object[] { Setting("Workload_Loops").Value, Setting("Workload_Loops").Setting });
            Assert.Equal(SettingType.Numbers, Setting("Workload_Loops").Type);
            Assert.Equal(SettingType.FreeText, Setting("Logoff_Action").Type);
            Assert.Equal(SettingType.PasswordAndHide, Setting("Office_version").Type);
        }

        [Fact]
        public void TheSelectedWorkloadFallsBackToKnowledgeWorkerOrIsTheMashup()
        {
            if (Child.Start(this)) return;
            Load();
            // The workloads are listed in this order, compared case-insensitively.
            Assert.Equal(new[] { "knowledgeworker", "myworkload" }, Set.TestSetupScenario.workloads.Select(w => w.name.ToLower()).ToArray());

            VSIIniReader.WriteValue("Settings", "Workload", "MyWorkload", Current("Global.ini"));
            Set.TestSetupScenario.loadWorkloads();
            // The selected workload is kept as its file name, with ".txt".
            Assert.Equal("MyWorkload.txt", Set.TestSetupScenario.sSelectedWorkload);

            VSIIniReader.WriteValue("Settings", "Workload", "Gone", Current("Global.ini"));
            Set.TestSetupScenario.loadWorkloads();
            // A name with no workload behind it falls back to KnowledgeWorker.txt.
            Assert.Equal("KnowledgeWorker.txt", Set.TestSetupScenario.sSelectedWorkload);

            // A Global.ini that names the mashup keeps it, though a workload was selected before.
            VSIIniReader.WriteValue("Settings", "Workload", "Workload mashup", Current("Global.ini"));
            VSIIniReader.WriteValue("VSI", "WorkloadMashup", "MyWorkload", Current("Global.ini"));
            Set.TestSetupScenario.loadWorkloads();
            Set.TestSetupScenario.saveData();
            Assert.Equal("Workload mashup", Ini(Current("Global.ini"), "Settings", "Workload"));
            Assert.Equal("MyWorkload", Ini(Current("Global.ini"), "VSI", "WorkloadMashup"));

            // With no workload object selected, saveData writes the mashup; the comma-separated
            // list comes back unchanged after loading.
            Set.TestSetupScenario.oSelectedWorkload = null;
            Set.TestSetupScenario.sWorkloadMeshup = "KnowledgeWorker,MyWorkload";
            Set.TestSetupScenario.saveData();
            Set.TestSetupScenario.loadWorkloads();
            Assert.Equal("Workload mashup", Set.TestSetupScenario.sSelectedWorkload);
            Assert.Equal("KnowledgeWorker,MyWorkload", Set.TestSetupScenario.sWorkloadMeshup);
        }

        [Fact]
        public void AProfileCreateTestRunsTheProfileCreateWorkload()
        {
            if (Child.Start(this)) return;
            Load();
            // The profile-create workload must exist among the official workloads for the test to
            // pick it up.
            Write(Path.Combine(Share, "_VSI_Workloads", "Official Workloads", "ProfileCreate.txt"), "profiles");
            Set.TestSetupScenario.bProfileCreateMode = true;
            Set.TestSetupScenario.saveSettings();
            // The mode is saved first and then reloaded, so StartTest sees it.
            DataManager.Instance.reloadSettings();

            Set.WizardStartTest.testName = "CreateProfiles";
            // A profile-create start returns Success, where a normal start below returns OK.
            Assert.Equal(VSIStartTestReturnCode.Success, VSIManagementLibrary.StartTest());
            string log = Path.Combine(Share, "_VSI_Logfiles", "CreateProfiles");
            // The log folder's Global.ini names the workload in lower case; ProfileCreate.txt is
            // copied there and BasePhase.txt is not.
            Assert.Equal("profilecreate", Ini(Path.Combine(log, "Global.ini"), "Settings", "Workload"));
            Assert.True(File.Exists(Path.Combine(log, "ProfileCreate.txt")));
            Assert.False(File.Exists(Path.Combine(log, "BasePhase.txt")));
            Assert.Equal("Workload", new Workload(Path.Combine(log, "Workload.ini")).name);
        }

        [Fact]
        public void ARunningTestIsFoundByItsMarkerAndStoppedWithIt()
        {
            if (Child.Start(this)) return;
            Load();
            Set.WizardStartTest.testName = "Run1";
            Set.TestSetupScenario.saveSettings();
            Assert.Equal(VSIStartTestReturnCode.OK, VSIManagementLibrary.StartTest());
            // the prep test becomes the running test as the start wizard leaves it
            File.Delete(Path.Combine(Share, "VSI.PrepTest"));
            // The marker name is "!!!_" + test name + ".IsActiveTest"; GetActiveTest takes the
            // test name from it.
            string marker = Path.Combine(Share, "!!!_Run1.IsActiveTest");
            File.WriteAllText(marker, "guid");

            Assert.Equal("Run1", VSIManagementLibrary.GetActiveTest(Share));
            JALDANIXStatusMessage status = VSIManagementLibrary.GetRunningTestInfo(Share);
            Assert.Equal(new object[] { "Run1", "Running test", 0 }, new object[] { status.TestName, status.Status, status.LaunchersTotal });
            // The start time is the creation time of the marker file.
            Assert.Equal(new FileInfo(marker).CreationTime, status.StartTime);
            Assert.True(Set.TestSettings.RunningTest);
            Assert.Equal("Run1", Set.TestSettings.StatusMessage.TestName);
            Set.WizardStartTest.ActiveTest();
            Assert.Equal("Run1", Set.WizardStartTest.testNameStarted);
            Assert.Equal(LauncherStatus.Waiting, VSIManagementLibrary.GetLauncherStatus(Share, Set.DataLaunchers.LaunchersList[0]));
            // Moving the launcher's status file from Prep to Fail turns Waiting into NotAvailable.
            File.Move(Config("_LauncherStatus", "Prep", "LA01.txt"), Config("_LauncherStatus", "Fail", "LA01.txt"));
            Assert.Equal(LauncherStatus.NotAvailable, VSIManagementLibrary.GetLauncherStatus(Share, Set.DataLaunchers.LaunchersList[0]));

            // Stopping deletes the marker and clears RunningTest; the status is then the same as a
            // new, empty message.
            VSIManagementLibrary.StopActiveTest(Share);
            Assert.False(File.Exists(marker));
            Assert.False(Set.TestSettings.RunningTest);
            Assert.Equal(new JALDANIXStatusMessage().TestName, VSIManagementLibrary.GetRunningTestInfo(Share).TestName);
        }

        [Fact]
        public void TheFirstUseFormTakesTheLicenceFromTheShare()
        {
            if (Child.Start(this)) return;
            Load();
            Directory.CreateDirectory(Config());
            // The licence lies in the share's config folder; the form finds it from the share path
            // alone.
            File.WriteAllText(Config("MideZa.lic"), "licence");
            using (frmFirstUse form = new frmFirstUse())
            {
                form.Settings = new Hashtable { { "VSIShare", "" }, { "VSILicense", "" } };
                form.Show();
                Button save = (Button)form.Controls.Find("btnSave", true).Single();
                // Save stays disabled while the share is empty.
                Assert.False(save.Enabled);

                form.Controls.Find("txtVSIShare", true).Single().Text = Share;
                Assert.True(save.Enabled);
                save.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The licence setting is filled with the full path of the file found on the share.
                Assert.Equal(Config("MideZa.lic"), form.Settings["VSILicense"]);
                Assert.Equal(Share, form.Settings["VSIShare"]);
                Assert.False(form.lblError.Visible);
            }
        }

        [Fact]
        public void TheShippedConnectionDefinitionReads()
        {
            if (Child.Start(this)) return;
            // The definition ships next to the executable, under DataFiles/en.
            string file = Path.Combine(Application.StartupPath, "DataFiles", "en", "ConnectionDefinitions", "RDP.xml");
            CLXmlReader names = new CLXmlReader(file);
            Assert.Equal("Microsoft RDP (RDPConnect)", names.readName());
            Assert.Equal(new[] { "Connection", "Display" }, names.pageNames.Select(p => p.name).ToArray());
            // The same reader reads the settings after the name.
            Assert.Equal(new[] { "server", "username", "password" }, names.ReadCLWizardSetting()[1].Select(s => s.ValueMapping).ToArray());
            string bare = Path.GetTempFileName();
            File.WriteAllText(bare, "<wizard><name>Bare</name><pages><page ID=\"1\">One</page></pages></wizard>");
            // A page without settings still has an entry, an empty list, so the indexer does not
            // throw.
            Assert.Empty(new CLXmlReader(bare).ReadCLWizardSetting()[1]);

            CLXmlReader reader = new CLXmlReader(file);
            // Pages are keyed by their ID attribute, starting at 1.
            Dictionary<int, List<CLWizardSetting>> pages = reader.ReadCLWizardSetting();
            Assert.Equal(new[] { "server", "username", "password" }, pages[1].Select(s => s.ValueMapping).ToArray());
            // The third setting of page 1, password, is read as a HiddenTextBox.
            Assert.Equal(SettingType.HiddenTextBox, pages[1][2].ValueType);
            Assert.Equal(new[] { SettingType.ComboBox, SettingType.CheckBox }, pages[2].Select(s => s.ValueType).ToArray());
            Assert.Contains("{ID:1}", reader.output);
        }
    }
}
