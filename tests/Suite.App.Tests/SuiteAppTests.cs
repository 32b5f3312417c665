using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.DataTypes;
using Login.Libraries.DataTypes.Enums;
using Login.Libraries.Reader;
using MideZa_Management_Suite;
using MideZa_Management_Suite.Forms.SubForms;
using Xunit;

namespace Suite.App.Tests
{
    [CollectionDefinition("suite", DisableParallelization = true)]
    public class SuiteCollection { }

    [Collection("suite")]
    public class MainWindowTests
    {
        [Fact]
        public void MenuOpensEachPageAndLeavingAPageSavesIt()
        {
            using (frmMain main = Ui.Main())
            {
                FormMain menu = Ui.Menu(main);
                var pages = new Dictionary<int, Type>
                {
                    { 201, typeof(subInfraADSetup) }, { 202, typeof(subInfraLaunchers) }, { 203, typeof(subInfraDataServersList) },
                    { 204, typeof(subInfraWebServers) }, { 205, typeof(subInfraContentLibrary) }, { 301, typeof(subWorkloadSettings) },
                    { 302, typeof(subWorkloadCustomization) }, { 402, typeof(subTestSetupConnection) }, { 500, typeof(subStartTest) },
                    { 100, typeof(subHome) },
                };
                foreach (var page in pages)
                {
                    menu.ActiveIndexHash = page.Key;
                    Assert.IsType(page.Value, menu.LoadedForm);
                }

                // A launcher added while on the launcher page is written when the page is left.
                menu.ActiveIndexHash = 202;
                Ui.Data.DataLaunchers.LaunchersList.Add(new JALDANIXLauncher { Name = "LEAVE01", Capacity = 3, Enabled = true });
                menu.ActiveIndexHash = 100;
                Assert.Contains("[LEAVE01]", Ui.Ini("_VSI_Configuration/Launchers.ini"));
                Ui.Data.DataLaunchers.LaunchersList.RemoveAll(l => l.Name == "LEAVE01");
                Ui.Data.DataLaunchers.SaveLaunchers();
            }
        }

        [Fact]
        public void StartTestItemTurnsIntoTheDashboardWhileATestRuns()
        {
            using (frmMain main = Ui.Main())
            {
                MainMenuItem item = Ui.Find<MainMenuItem>(main, "mainMenuItem5");
                main.SetDashboardMenuItem();
                Assert.Equal(Ui.Data.MLT.UpdateText("mainMenuItem5StartTest"), item.Text);

                string marker = Path.Combine(Ui.Share, "!!!_Run1.IsActiveTest");
                File.WriteAllText(marker, "");
                try
                {
                    main.SetDashboardMenuItem();
                    Assert.Equal(Ui.Data.MLT.UpdateText("mainMenuItem5Dashboard"), item.Text);
                }
                finally
                {
                    File.Delete(marker);
                }
            }
        }

        [Fact]
        public void AnalyzerItemStartsTheAnalyzerOnTheShareOrSaysItIsMissing()
        {
            using (frmMain main = Ui.Main())
            {
                Control analyzer = Ui.Find<Control>(main, "smiAnalyzer");
                List<string> shown = Ui.WithDialogs(() => Ui.Click(analyzer), Ui.Press("OK"));
                Assert.Equal(new[] { Ui.Data.MLT.UpdateText("popMissingAnalyzerBinariesText") }, shown);

                // A stand-in analyzer that leaves a mark where it ran.
                string dir = Path.Combine(Ui.Share, "_VSI_Binaries", "Analyzer");
                string mark = Path.Combine(Ui.Share, "analyzer-started");
                Directory.CreateDirectory(dir);
                string exe = Path.Combine(dir, "MideZa Analyzer.exe");
                File.WriteAllText(exe, "#!/bin/sh\ntouch '" + mark + "'\n");
                System.Diagnostics.Process.Start("chmod", "+x '" + exe + "'").WaitForExit();
                Ui.Click(analyzer);
                for (int i = 0; i < 50 && !File.Exists(mark); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.True(File.Exists(mark));
                Directory.Delete(Path.Combine(Ui.Share, "_VSI_Binaries"), true);
            }
        }

        [Fact]
        public void BenchmarkModeIsEnteredOnlyFromProAndLeftAgain()
        {
            using (frmMain main = Ui.Main())
            {
                Control item = Ui.Find<Control>(main, "smiBenchmarkEnter");
                JALDANIXRunningMode before = Ui.Data.RunningMode;
                try
                {
                    Ui.Data.RunningMode = JALDANIXRunningMode.Express;
                    Assert.Equal(new[] { Ui.Data.MLT.UpdateText("benchmarkingModeNeedPro") }, Ui.WithDialogs(() => Ui.Click(item), Ui.Press("OK")));
                    Assert.Equal(JALDANIXRunningMode.Express, Ui.Data.RunningMode);

                    Ui.Data.RunningMode = JALDANIXRunningMode.ExpressPro;
                    Ui.WithDialogs(() => Ui.Click(item), Ui.Press("Yes"));
                    Assert.Equal(JALDANIXRunningMode.Benchmark, Ui.Data.RunningMode);
                    Assert.EndsWith(" - Benchmarking", main.Text);
                    Assert.Equal("1", VSIIniReader.GetValue("Settings", "Benchmark_Mode", Path.Combine(Ui.Share, "_VSI_Configuration", "_CurrentTest", "Global.ini"), ""));

                    Ui.WithDialogs(() => Ui.Click(item), Ui.Press("Yes"));
                    Assert.Equal(JALDANIXRunningMode.ExpressPro, Ui.Data.RunningMode);
                    Assert.Equal(Ui.Data.MLT.UpdateText("mainTitle") + " " + Application.ProductVersion + " - Pro", main.Text);
                    Assert.Equal("0", VSIIniReader.GetValue("Settings", "Benchmark_Mode", Path.Combine(Ui.Share, "_VSI_Configuration", "_CurrentTest", "Global.ini"), ""));
                }
                finally
                {
                    Ui.Data.RunningMode = before;
                }
            }
        }

        [Fact]
        public void SettingsAreWrittenToVsiIniAndShowTheLicence()
        {
            using (frmMain main = Ui.Main())
            {
                Ui.WithDialogs(() => Ui.Click(Ui.Find<Control>(main, "smiSettings")), f =>
                {
                    Assert.Equal(Ui.Data.VSILicense.LicenseInformation.MaxUsers.ToString(), Ui.Find<Label>(f, "lblVMaxUsers").Text);
                    Assert.Equal(Ui.Share, Ui.Find<TextBox>(f, "txtVSIShare").Text);
                    Ui.Find<TextBox>(f, "txtVSILicense").Text = Path.Combine(Ui.Share, "none.lic");
                    Ui.Find<NumericUpDown>(f, "nrMRUCount").Value = 7;
                    Ui.Press("btnOK")(f);
                });
                string ini = Path.Combine(Application.StartupPath, "VSI.ini");
                Assert.Equal("7", VSIIniReader.GetValue("VSI", "ShowMRUCount", ini, ""));
                Assert.Equal(Path.Combine(Ui.Share, "none.lic"), VSIIniReader.GetValue("VSI", "VSILicense", ini, ""));
            }
        }

        [Fact]
        public void ProfilesAreSavedAndLoadedBack()
        {
            using (frmMain main = Ui.Main())
            {
                Ui.Data.DataLaunchers.LaunchersList.Add(new JALDANIXLauncher { Name = "PROF01", Capacity = 4, Enabled = true });
                Ui.Data.DataLaunchers.SaveLaunchers();
                Ui.WithDialogs(() => Ui.Click(Ui.Find<Control>(main, "smiSaveProfile")), f =>
                {
                    Ui.Find<TextBox>(f, "tbProfileName").Text = "Lab one";
                    Ui.Press("btnSaveProfileOk")(f);
                });
                Assert.Contains("[PROF01]", Ui.Ini("_VSI_Profiles/Lab one/_VSI_Configuration/Launchers.ini"));

                Ui.Data.DataLaunchers.LaunchersList.RemoveAll(l => l.Name == "PROF01");
                Ui.Data.DataLaunchers.SaveLaunchers();
                Ui.WithDialogs(() => Ui.Click(Ui.Find<Control>(main, "smiLoadProfile")), f =>
                {
                    ListBox list = Ui.Find<ListBox>(f, "lbProfiles");
                    Assert.Equal(new[] { "Lab one" }, list.Items.Cast<string>());
                    list.SelectedIndex = 0;
                    Ui.Press("btnLoadProfileOk")(f);
                });
                Assert.Contains(Ui.Data.DataLaunchers.LaunchersList, l => l.Name == "PROF01");
                Ui.Data.DataLaunchers.LaunchersList.RemoveAll(l => l.Name == "PROF01");
                Ui.Data.DataLaunchers.SaveLaunchers();
            }
        }

        [Fact]
        public void EulaIsAskedWhileNotAgreedAndHelpAndExitWork()
        {
            Ui.Load();
            Ui.Data.ApplicationSettings.ApplSettings["EULAAgreed"] = "0";
            frmMain main = null;
            Ui.WithDialogs(() => main = new frmMain(), Ui.Press("btnEULAAccept"));
            Assert.Equal("1", VSIIniReader.GetValue("VSI", "EULAAgreed", Path.Combine(Application.StartupPath, "VSI.ini"), ""));

            main.Show();
            Ui.WithDialogs(() => Ui.Click(Ui.Find<Control>(main, "smiHelp")), Ui.Press("btnHelpOk"));
            Ui.Click(Ui.Find<Control>(main, "smiExit"));
            Assert.True(main.IsDisposed);
        }
    }

    [Collection("suite")]
    public class InfrastructureTests
    {
        [Fact]
        public void HomeButtonsOpenTheirPagesAndAddLaunchersRunsTheWizard()
        {
            using (frmMain main = Ui.Main())
            {
                FormMain menu = Ui.Menu(main);
                var buttons = new Dictionary<string, int>
                {
                    { "btnSetupADHome", 201 }, { "btnAddDataServerHome", 203 }, { "btnConfigScenarioHome", 401 },
                    { "btnConfigConnectionHome", 402 }, { "btnStartTestHome", 500 },
                };
                foreach (var b in buttons)
                {
                    menu.ActiveIndexHash = 100;
                    Ui.Find<Button>(main, b.Key).PerformClick();
                    Assert.Equal(b.Value, menu.ActiveIndexHash);
                }

                menu.ActiveIndexHash = 100;
                Ui.WithDialogs(() => Ui.Find<Button>(main, "btnAddLaunchersHome").PerformClick(), Ui.Press("btnWizardCancel"));
                Assert.IsType<subInfraLaunchers>(menu.LoadedForm);
            }
        }

        [Fact]
        public void WizardAddsABatchOfLaunchersThatThePageEditsEnablesAndRemoves()
        {
            using (frmMain main = Ui.Main())
            {
                FormMain menu = Ui.Menu(main);
                menu.ActiveIndexHash = 202;
                Ui.WithDialogs(() => Ui.Find<Button>(main, "btnLaunchersAddLaunchers").PerformClick(), f =>
                {
                    Ui.Press("btnWizardNext")(f);
                    Ui.Find<TextBox>(f, "tbBatchName").Text = "LNCH#-A";
                    Ui.Find<NumericUpDown>(f, "nrBatchStart").Value = 5;
                    Ui.Find<NumericUpDown>(f, "nrBatchIncrement").Value = 10;
                    Ui.Find<NumericUpDown>(f, "nrBatchCount").Value = 3;
                    Ui.Find<NumericUpDown>(f, "nrBatchFormating").Value = 3;
                    Ui.Press("btnWizardNext")(f);
                    Ui.Find<NumericUpDown>(f, "nrBatchCapacity").Value = 20;
                    Ui.Find<CheckBox>(f, "cbBatchEnabled").Checked = false;
                    Ui.Press("btnWizardNext")(f);
                    Ui.Press("btnWizardNext")(f);
                    Ui.Press("btnWizardFinish")(f);
                });
                string[] names = { "LNCH005-A", "LNCH015-A", "LNCH025-A" };
                Assert.Equal(names, Ui.Data.DataLaunchers.LaunchersList.Select(l => l.Name).Where(names.Contains));
                Assert.All(Ui.Data.DataLaunchers.LaunchersList.Where(l => names.Contains(l.Name)), l => { Assert.Equal(20, l.Capacity); Assert.False(l.Enabled); });
                Assert.Contains("[LNCH015-A]", Ui.Ini("_VSI_Configuration/Launchers.ini"));

                DataGridView grid = Ui.Find<DataGridView>(menu.LoadedForm, "dgLaunchers");
                int row = Ui.Data.DataLaunchers.LaunchersList.FindIndex(l => l.Name == "LNCH015-A");
                grid[1, row].Value = "35";
                grid[2, row].Value = true;
                // A capacity that is no number is refused and the old one comes back.
                Ui.WithDialogs(() => grid[1, row + 1].Value = "many", Ui.Press("OK"));
                Assert.Equal("20", grid[1, row + 1].Value);
                Assert.Equal("35", VSIIniReader.GetValue("LNCH015-A", "Capacity", Path.Combine(Ui.Share, "_VSI_Configuration", "Launchers.ini"), ""));
                Assert.Equal("0", VSIIniReader.GetValue("LNCH015-A", "Disabled", Path.Combine(Ui.Share, "_VSI_Configuration", "Launchers.ini"), ""));

                grid.ClearSelection();
                foreach (string name in names)
                    grid.Rows[Ui.Data.DataLaunchers.LaunchersList.FindIndex(l => l.Name == name)].Selected = true;
                Ui.Find<Button>(main, "btnRemoveLauncher").PerformClick();
                Assert.DoesNotContain(Ui.Data.DataLaunchers.LaunchersList, l => names.Contains(l.Name));
                Assert.DoesNotContain("LNCH0", Ui.Ini("_VSI_Configuration/Launchers.ini"));
            }
        }

        /// <summary>
        /// Types a value into a grid cell as the user would, so the page's cell validation runs.
        /// </summary>
        private static void Type(DataGridView grid, int column, int row, string text)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void DataServersAreAddedEditedEnabledRemovedAndOnlyExistingUncPathsAreKept()
        {
            using (frmMain main = Ui.Main())
            {
                FormMain menu = Ui.Menu(main);
                Ui.Data.DataServers.ServerList.Clear();
                Ui.Data.DataServers.saveDataServers();
                menu.ActiveIndexHash = 203;
                DataGridView grid = Ui.Find<DataGridView>(menu.LoadedForm, "dgDataServers");
                // An empty list gets the content folder of the share.
                Assert.Equal(Ui.Data.RegistrySettings.VSIShare + "\\_VSI_Content", Ui.Data.DataServers.ServerList.Single().Value);

                Ui.Find<Button>(main, "btnAddDataServer").PerformClick();
                Assert.Equal(2, grid.Rows.Count);
                // A UNC path that Mono maps onto a folder of this machine: \\tmp\x is /tmp/x.
                string unc = "\\\\" + Ui.Share.TrimStart('/').Replace('/', '\\') + "\\content";
                Directory.CreateDirectory(Path.Combine(Ui.Share, "content"));
                Type(grid, 2, 1, unc);
                Type(grid, 1, 1, "Second");
                grid[3, 1].Value = false;
                Ui.Data.DataServers.loadDataServers();
                Assert.Contains(Ui.Data.DataServers.ServerList, d => d.Name == "Second" && d.Value == unc && !d.enabled);

                // Not UNC, \\localhost, or a folder that does not exist: refused and not saved.
                foreach (string refused in new[] { "C:\\content", "\\\\localhost\\content", unc + "-missing" })
                {
                    List<string> shown = Ui.WithDialogs(() => Type(grid, 2, 1, refused), Ui.Press("OK"));
                    Assert.Single(shown);
                    Ui.Data.DataServers.loadDataServers();
                    Assert.Equal(unc, Ui.Data.DataServers.ServerList[1].Value);
                }

                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                Ui.Find<Button>(main, "btnRemoveDataServer").PerformClick();
                Ui.Data.DataServers.loadDataServers();
                Assert.DoesNotContain(Ui.Data.DataServers.ServerList, d => d.Name == "Second");
            }
        }

        [Fact]
        public void WebServersAreAddedEditedRemovedAndMustBeHttpOrUnc()
        {
            using (frmMain main = Ui.Main())
            {
                FormMain menu = Ui.Menu(main);
                Ui.Data.WebServers.WebServerList.Clear();
                Ui.Data.WebServers.saveDataServers();
                menu.ActiveIndexHash = 204;
                DataGridView grid = Ui.Find<DataGridView>(menu.LoadedForm, "dgDataServers");
                Assert.Equal(Ui.Data.RegistrySettings.VSIShare + "\\_VSI_Websites", Ui.Data.WebServers.WebServerList.Single().Value);

                Ui.Find<Button>(main, "btnAddWebServer").PerformClick();
                Type(grid, 2, 1, "https://127.0.0.1/sites/");
                Type(grid, 1, 1, "Local web");
                Ui.Data.WebServers.loadDataServers();
                Assert.Contains(Ui.Data.WebServers.WebServerList, w => w.Name == "Local web" && w.Value == "https://127.0.0.1/sites/");

                Assert.Single(Ui.WithDialogs(() => Type(grid, 2, 1, "ftp://127.0.0.1/"), Ui.Press("OK")));
                Ui.Data.WebServers.loadDataServers();
                Assert.Equal("https://127.0.0.1/sites/", Ui.Data.WebServers.WebServerList[1].Value);

                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                Ui.Find<Button>(main, "btnRemoveWebServer").PerformClick();
                Ui.Data.WebServers.loadDataServers();
                Assert.Single(Ui.Data.WebServers.WebServerList);
            }
        }

        [Fact]
        public void ContentLibraryWeightsAreSavedAndReadOnlyInStandAloneMode()
        {
            using (frmMain main = Ui.Main())
            {
                FormMain menu = Ui.Menu(main);
                JALDANIXRunningMode before = Ui.Data.RunningMode;
                try
                {
                    Ui.Data.RunningMode = JALDANIXRunningMode.Stand_Alone;
                    menu.ActiveIndexHash = 205;
                    DataGridView grid = Ui.Find<DataGridView>(menu.LoadedForm, "dgDataLibrary");
                    grid.CurrentCell = grid[1, 0];
                    Assert.False(grid.BeginEdit(true));

                    Ui.Data.RunningMode = JALDANIXRunningMode.ExpressPro;
                    string name = grid[0, 0].Value.ToString();
                    Type(grid, 1, 0, "17");
                    Assert.Equal(17, Ui.Data.ContentLibrary.Content[name]);
                    Assert.Equal("17", VSIIniReader.GetValue("Library", name, Path.Combine(Ui.Share, "_VSI_Configuration", "_CurrentTest", "DataLocations.ini"), ""));
                }
                finally
                {
                    Ui.Data.RunningMode = before;
                }
            }
        }
    }
}
