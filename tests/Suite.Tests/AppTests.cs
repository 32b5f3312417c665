/*
 * Drives the suite's main window, frmMain, and its pages as a user would, then checks the data
 * model in AppUi.Data and the ini files it writes. Each test first asks Child.Start, then calls
 * AppUi.Load, builds the window with AppUi.Main and switches pages by setting ActiveIndexHash on
 * the FormMain menu. Items are clicked and dialogs answered through AppUi.WithDialogs and Press,
 * which also return the dialog texts shown. The menu codes read as (main index + 1) × 100 + (sub
 * index + 1), so 202 is the second sub item of the second main item and 500 the fifth main item
 * alone. All tests share one data folder, AppUi.Share, so each removes what it added and restores
 * RunningMode in a finally block.
 */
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

namespace Suite.Tests
{
    /// <summary>
    /// Tests of the window's frame: the menu, its items and the dialogs they open.
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void MenuOpensEachPageAndLeavingAPageSavesIt()
        {
            // When Child.Start(this) returns true the test ends here; the body below runs only
            // when it returns false.
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                FormMain menu = AppUi.Menu(main);
                // The keys reach pages under three main items and end on 100, so the loop finishes
                // on the home page.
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
                    // IsType demands the exact page class, so a subclass of the mapped page would
                    // fail.
                    Assert.IsType(page.Value, menu.LoadedForm);
                }

                // A launcher added while on the launcher page is written when the page is left.
                menu.ActiveIndexHash = 202;
                // The launcher goes straight into the data list, not through the page's grid, so
                // only the save done on leaving the page can put it into Launchers.ini.
                AppUi.Data.DataLaunchers.LaunchersList.Add(new JALDANIXLauncher { Name = "LEAVE01", Capacity = 3, Enabled = true });
                menu.ActiveIndexHash = 100;
                Assert.Contains("[LEAVE01]", AppUi.Ini("_VSI_Configuration/Launchers.ini"));
                // Removing the launcher and saving again keeps LEAVE01 out of the shared
                // Launchers.ini for the tests that follow.
                AppUi.Data.DataLaunchers.LaunchersList.RemoveAll(l => l.Name == "LEAVE01");
                AppUi.Data.DataLaunchers.SaveLaunchers();
            }
        }

        [Fact]
        public void StartTestItemTurnsIntoTheDashboardWhileATestRuns()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                MainMenuItem item = AppUi.Find<MainMenuItem>(main, "mainMenuItem5");
                main.SetDashboardMenuItem();
                // Texts are compared through MLT.UpdateText with the same keys, so the test holds
                // whatever language the translations give.
                Assert.Equal(AppUi.Data.MLT.UpdateText("mainMenuItem5StartTest"), item.Text);

                // A file named like this in the root of the share is what turns the item into the
                // dashboard; deleting it in finally keeps later tests from seeing a running test.
                string marker = Path.Combine(AppUi.Share, "!!!_Run1.IsActiveTest");
                File.WriteAllText(marker, "");
                try
                {
                    main.SetDashboardMenuItem();
                    Assert.Equal(AppUi.Data.MLT.UpdateText("mainMenuItem5Dashboard"), item.Text);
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
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                Control analyzer = AppUi.Find<Control>(main, "smiAnalyzer");
                // With no analyzer on the share, the click must show exactly one dialog, the
                // missing-binaries message, which OK closes.
                List<string> shown = AppUi.WithDialogs(() => AppUi.Click(analyzer), AppUi.Press("OK"));
                Assert.Equal(new[] { AppUi.Data.MLT.UpdateText("popMissingAnalyzerBinariesText") }, shown);

                // A stand-in analyzer that leaves a mark where it ran.
                string dir = Path.Combine(AppUi.Share, "_VSI_Binaries", "Analyzer");
                string mark = Path.Combine(AppUi.Share, "analyzer-started");
                Directory.CreateDirectory(dir);
                string exe = Path.Combine(dir, "MideZa Analyzer.exe");
                File.WriteAllText(exe, "#!/bin/sh\ntouch '" + mark + "'\n");
                System.Diagnostics.Process.Start("chmod", "+x '" + exe + "'").WaitForExit();
                AppUi.Click(analyzer);
                // The analyzer starts as a separate process, so the test polls up to 50 times 100
                // ms, about 5 seconds, for the mark.
                for (int i = 0; i < 50 && !File.Exists(mark); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.True(File.Exists(mark));
                // Deleting _VSI_Binaries returns the share to the missing-analyzer state that the
                // first half of this test expects.
                Directory.Delete(Path.Combine(AppUi.Share, "_VSI_Binaries"), true);
            }
        }

        [Fact]
        public void BenchmarkModeIsEnteredOnlyFromProAndLeftAgain()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                Control item = AppUi.Find<Control>(main, "smiBenchmarkEnter");
                // The running mode is changed three times below, and finally puts the original
                // back for the other tests.
                JALDANIXRunningMode before = AppUi.Data.RunningMode;
                try
                {
                    AppUi.Data.RunningMode = JALDANIXRunningMode.Express;
                    // Express is refused with the needs-Pro message, and the mode stays unchanged.
                    Assert.Equal(new[] { AppUi.Data.MLT.UpdateText("benchmarkingModeNeedPro") }, AppUi.WithDialogs(() => AppUi.Click(item), AppUi.Press("OK")));
                    Assert.Equal(JALDANIXRunningMode.Express, AppUi.Data.RunningMode);

                    AppUi.Data.RunningMode = JALDANIXRunningMode.ExpressPro;
                    // From ExpressPro, answering Yes enters Benchmark. The title gains " -
                    // Benchmarking" and Global.ini of _CurrentTest gets Benchmark_Mode=1.
                    AppUi.WithDialogs(() => AppUi.Click(item), AppUi.Press("Yes"));
                    Assert.Equal(JALDANIXRunningMode.Benchmark, AppUi.Data.RunningMode);
                    Assert.EndsWith(" - Benchmarking", main.Text);
                    Assert.Equal("1", VSIIniReader.GetValue("Settings", "Benchmark_Mode", Path.Combine(AppUi.Share, "_VSI_Configuration", "_CurrentTest", "Global.ini"), ""));

                    // The same item used again leaves Benchmark. The mode returns to ExpressPro,
                    // the title is rebuilt from mainTitle, the product version and " - Pro", and
                    // Benchmark_Mode goes back to 0.
                    AppUi.WithDialogs(() => AppUi.Click(item), AppUi.Press("Yes"));
                    Assert.Equal(JALDANIXRunningMode.ExpressPro, AppUi.Data.RunningMode);
                    Assert.Equal(AppUi.Data.MLT.UpdateText("mainTitle") + " " + Application.ProductVersion + " - Pro", main.Text);
                    Assert.Equal("0", VSIIniReader.GetValue("Settings", "Benchmark_Mode", Path.Combine(AppUi.Share, "_VSI_Configuration", "_CurrentTest", "Global.ini"), ""));
                }
                finally
                {
                    AppUi.Data.RunningMode = before;
                }
            }
        }

        [Fact]
        public void SettingsAreWrittenToVsiIniAndShowTheLicence()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                AppUi.WithDialogs(() => AppUi.Click(AppUi.Find<Control>(main, "smiSettings")), f =>
                {
                    // The dialog opens filled from the licence and the share, and its OK button
                    // writes the changes before WithDialogs returns.
                    Assert.Equal(AppUi.Data.VSILicense.LicenseInformation.MaxUsers.ToString(), AppUi.Find<Label>(f, "lblVMaxUsers").Text);
                    Assert.Equal(AppUi.Share, AppUi.Find<TextBox>(f, "txtVSIShare").Text);
                    // none.lic is never created; the test only checks that the path is stored as
                    // typed.
                    AppUi.Find<TextBox>(f, "txtVSILicense").Text = Path.Combine(AppUi.Share, "none.lic");
                    AppUi.Find<NumericUpDown>(f, "nrMRUCount").Value = 7;
                    AppUi.Press("btnOK")(f);
                });
                // VSI.ini lives in the application's own folder, not on the share.
                string ini = Path.Combine(Application.StartupPath, "VSI.ini");
                Assert.Equal("7", VSIIniReader.GetValue("VSI", "ShowMRUCount", ini, ""));
                Assert.Equal(Path.Combine(AppUi.Share, "none.lic"), VSIIniReader.GetValue("VSI", "VSILicense", ini, ""));
            }
        }

        [Fact]
        public void ProfilesAreSavedAndLoadedBack()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                // The launcher is saved first so the profile copy includes it.
                AppUi.Data.DataLaunchers.LaunchersList.Add(new JALDANIXLauncher { Name = "PROF01", Capacity = 4, Enabled = true });
                AppUi.Data.DataLaunchers.SaveLaunchers();
                AppUi.WithDialogs(() => AppUi.Click(AppUi.Find<Control>(main, "smiSaveProfile")), f =>
                {
                    AppUi.Find<TextBox>(f, "tbProfileName").Text = "Lab one";
                    AppUi.Press("btnSaveProfileOk")(f);
                });
                // A profile is a copy of _VSI_Configuration under _VSI_Profiles in a folder named
                // after the profile, spaces kept.
                Assert.Contains("[PROF01]", AppUi.Ini("_VSI_Profiles/Lab one/_VSI_Configuration/Launchers.ini"));

                // Dropping PROF01 from the live configuration means only loading the profile can
                // bring it back.
                AppUi.Data.DataLaunchers.LaunchersList.RemoveAll(l => l.Name == "PROF01");
                AppUi.Data.DataLaunchers.SaveLaunchers();
                AppUi.WithDialogs(() => AppUi.Click(AppUi.Find<Control>(main, "smiLoadProfile")), f =>
                {
                    ListBox list = AppUi.Find<ListBox>(f, "lbProfiles");
                    // The list must hold exactly this one profile, so the share must have no other
                    // saved profile.
                    Assert.Equal(new[] { "Lab one" }, list.Items.Cast<string>());
                    list.SelectedIndex = 0;
                    AppUi.Press("btnLoadProfileOk")(f);
                });
                Assert.Contains(AppUi.Data.DataLaunchers.LaunchersList, l => l.Name == "PROF01");
                AppUi.Data.DataLaunchers.LaunchersList.RemoveAll(l => l.Name == "PROF01");
                AppUi.Data.DataLaunchers.SaveLaunchers();
            }
        }

        [Fact]
        public void EulaIsAskedWhileNotAgreedAndHelpAndExitWork()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            // EULAAgreed is set to "0" before frmMain is constructed, and the EULA dialog is
            // expected during the constructor, which is why the constructor runs inside
            // WithDialogs.
            AppUi.Data.ApplicationSettings.ApplSettings["EULAAgreed"] = "0";
            frmMain main = null;
            AppUi.WithDialogs(() => main = new frmMain(), AppUi.Press("btnEULAAccept"));
            Assert.Equal("1", VSIIniReader.GetValue("VSI", "EULAAgreed", Path.Combine(Application.StartupPath, "VSI.ini"), ""));

            main.Show();
            AppUi.WithDialogs(() => AppUi.Click(AppUi.Find<Control>(main, "smiHelp")), AppUi.Press("btnHelpOk"));
            // Exit must dispose the window, so this test builds frmMain itself rather than in a
            // using block.
            AppUi.Click(AppUi.Find<Control>(main, "smiExit"));
            Assert.True(main.IsDisposed);
        }
    }

    /// <summary>
    /// Tests of the infrastructure pages: home buttons, launchers, data and web servers, and the
    /// content library.
    /// </summary>
    public class InfrastructureTests
    {
        [Fact]
        public void HomeButtonsOpenTheirPagesAndAddLaunchersRunsTheWizard()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                FormMain menu = AppUi.Menu(main);
                var buttons = new Dictionary<string, int>
                {
                    { "btnSetupADHome", 201 }, { "btnAddDataServerHome", 203 }, { "btnConfigScenarioHome", 401 },
                    { "btnConfigConnectionHome", 402 }, { "btnStartTestHome", 500 },
                };
                foreach (var b in buttons)
                {
                    // The buttons sit on the home page, so each round starts from code 100 and
                    // checks the code the click leads to.
                    menu.ActiveIndexHash = 100;
                    AppUi.Find<Button>(main, b.Key).PerformClick();
                    Assert.Equal(b.Value, menu.ActiveIndexHash);
                }

                menu.ActiveIndexHash = 100;
                // Add launchers opens the wizard on top of the launcher page; cancelling it still
                // leaves subInfraLaunchers loaded.
                AppUi.WithDialogs(() => AppUi.Find<Button>(main, "btnAddLaunchersHome").PerformClick(), AppUi.Press("btnWizardCancel"));
                Assert.IsType<subInfraLaunchers>(menu.LoadedForm);
            }
        }

        [Fact]
        public void WizardAddsABatchOfLaunchersThatThePageEditsEnablesAndRemoves()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                FormMain menu = AppUi.Menu(main);
                menu.ActiveIndexHash = 202;
                AppUi.WithDialogs(() => AppUi.Find<Button>(main, "btnLaunchersAddLaunchers").PerformClick(), f =>
                {
                    // The welcome step offers to skip itself next time.
                    AppUi.Find<CheckBox>(f, "cbWizardStep1").Checked = true;
                    // Going Next and then Back must return to the welcome step with its checkbox
                    // still shown.
                    AppUi.Press("btnWizardNext")(f);
                    AppUi.Press("btnWizardBack")(f);
                    Assert.True(AppUi.Find<CheckBox>(f, "cbWizardStep1").Visible);
                    AppUi.Press("btnWizardNext")(f);
                    // The # is replaced by the number padded to the width from nrBatchFormating.
                    // With start 5, increment 10, count 3 and width 3, the numbers 5, 15 and 25
                    // give LNCH005-A, LNCH015-A and LNCH025-A.
                    AppUi.Find<TextBox>(f, "tbBatchName").Text = "LNCH#-A";
                    AppUi.Find<NumericUpDown>(f, "nrBatchStart").Value = 5;
                    AppUi.Find<NumericUpDown>(f, "nrBatchIncrement").Value = 10;
                    AppUi.Find<NumericUpDown>(f, "nrBatchCount").Value = 3;
                    AppUi.Find<NumericUpDown>(f, "nrBatchFormating").Value = 3;
                    AppUi.Press("btnWizardNext")(f);
                    AppUi.Find<NumericUpDown>(f, "nrBatchCapacity").Value = 20;
                    AppUi.Find<CheckBox>(f, "cbBatchEnabled").Checked = false;
                    AppUi.Press("btnWizardNext")(f);
                    AppUi.Press("btnWizardNext")(f);
                    AppUi.Press("btnWizardFinish")(f);
                });
                string[] names = { "LNCH005-A", "LNCH015-A", "LNCH025-A" };
                // Filtering the whole list with Where keeps list order, so the three names must be
                // stored in the order they were made.
                Assert.Equal(names, AppUi.Data.DataLaunchers.LaunchersList.Select(l => l.Name).Where(names.Contains));
                Assert.All(AppUi.Data.DataLaunchers.LaunchersList.Where(l => names.Contains(l.Name)), l => { Assert.Equal(20, l.Capacity); Assert.False(l.Enabled); });
                Assert.Contains("[LNCH015-A]", AppUi.Ini("_VSI_Configuration/Launchers.ini"));
                // The skip box ticked on the welcome step ends up as SkipAddLaunchersScreen=1 in
                // Data.IniFile.
                Assert.Equal("1", VSIIniReader.GetValue("VSI", "SkipAddLaunchersScreen", AppUi.Data.IniFile, ""));

                // Grid rows are indexed by the launcher's position in LaunchersList; column 1 is
                // capacity and column 2 is enabled.
                DataGridView grid = AppUi.Find<DataGridView>(menu.LoadedForm, "dgLaunchers");
                int row = AppUi.Data.DataLaunchers.LaunchersList.FindIndex(l => l.Name == "LNCH015-A");
                // Capacity 35 and enabled true are written at once, the latter stored as
                // Disabled=0.
                grid[1, row].Value = "35";
                grid[2, row].Value = true;
                // A capacity that is no number is refused and the old one comes back.
                AppUi.WithDialogs(() => grid[1, row + 1].Value = "many", AppUi.Press("OK"));
                // The refused text "many" is put back to the earlier 20 of the next row,
                // LNCH025-A.
                Assert.Equal("20", grid[1, row + 1].Value);
                Assert.Equal("35", VSIIniReader.GetValue("LNCH015-A", "Capacity", Path.Combine(AppUi.Share, "_VSI_Configuration", "Launchers.ini"), ""));
                Assert.Equal("0", VSIIniReader.GetValue("LNCH015-A", "Disabled", Path.Combine(AppUi.Share, "_VSI_Configuration", "Launchers.ini"), ""));

                // All three batch rows are selected together, so one click of remove must take out
                // each of them from the list and the file.
                grid.ClearSelection();
                foreach (string name in names)
                    grid.Rows[AppUi.Data.DataLaunchers.LaunchersList.FindIndex(l => l.Name == name)].Selected = true;
                AppUi.Find<Button>(main, "btnRemoveLauncher").PerformClick();
                Assert.DoesNotContain(AppUi.Data.DataLaunchers.LaunchersList, l => names.Contains(l.Name));
                Assert.DoesNotContain("LNCH0", AppUi.Ini("_VSI_Configuration/Launchers.ini"));
            }
        }

        /// <summary>
        /// Types a value into a grid cell as the user would, so the page's cell validation runs.
        /// </summary>
        private static void Type(DataGridView grid, int column, int row, string text)
        {
            // Making the cell current before BeginEdit creates the editing control; EndEdit then
            // runs the page's validation, which setting Value directly would not.
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// The saved entries of a server list in DataLocations.ini: "name=value=enabled" each.
        /// </summary>
        private static string[] Saved(string section)
        {
            // Entries are numbered from 1 up to the section's Count, and a missing Count counts as
            // 0, giving an empty array.
            string ini = Path.Combine(AppUi.Share, "_VSI_Configuration", "_CurrentTest", "DataLocations.ini");
            return Enumerable.Range(1, int.Parse(VSIIniReader.GetValue(section, "Count", ini, "0")))
                             .Select(i => VSIIniReader.GetValue(section, "Name" + i, ini, "") + "=" + VSIIniReader.GetValue(section, "Value" + i, ini, "")
                                          + "=" + VSIIniReader.GetValue(section, "Enabled" + i, ini, "")).ToArray();
        }

        [Fact]
        public void DataServersAreAddedEditedEnabledRemovedAndOnlyExistingUncPathsAreKept()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                FormMain menu = AppUi.Menu(main);
                // A share without data servers yet.
                AppUi.Data.DataServers.save = true;
                // Saving an empty list with save on leaves the section empty before the page
                // loads, so the page's default entry is the only one.
                AppUi.Data.DataServers.ServerList.Clear();
                AppUi.Data.DataServers.saveDataServers();
                menu.ActiveIndexHash = 203;
                DataGridView grid = AppUi.Find<DataGridView>(menu.LoadedForm, "dgDataServers");
                // An empty list gets the content folder of the share.
                string content = AppUi.Data.RegistrySettings.VSIShare + "\\_VSI_Content";
                // The default entry is the share's _VSI_Content folder, enabled.
                Assert.Equal(new[] { "Default=" + content + "=1" }, Saved("DataServers"));

                AppUi.Find<Button>(main, "btnAddDataServer").PerformClick();
                // A UNC path that Mono maps onto a folder of this machine: \\tmp\x is /tmp/x.
                string unc = "\\\\" + AppUi.Share.TrimStart('/').Replace('/', '\\') + "\\content";
                // The folder must exist for the UNC path to be accepted. Under Mono's mapping a
                // share at /tmp/x gives \\tmp\x\content.
                Directory.CreateDirectory(Path.Combine(AppUi.Share, "content"));
                // The path is typed before the name, in columns 2 and then 1.
                Type(grid, 2, 1, unc);
                Type(grid, 1, 1, "Second");
                // Setting the Enabled cell directly is enough to save it, as 0.
                grid[3, 1].Value = false;
                Assert.Equal(new[] { "Default=" + content + "=1", "Second=" + unc + "=0" }, Saved("DataServers"));

                // Not UNC, \\localhost, or a folder that does not exist: refused and not saved.
                foreach (string refused in new[] { "C:\\content", "\\\\localhost\\content", unc + "-missing" })
                {
                    // Each refused path raises exactly one dialog and leaves the saved second
                    // entry as it was.
                    Assert.Single(AppUi.WithDialogs(() => Type(grid, 2, 1, refused), AppUi.Press("OK")));
                    Assert.Equal("Second=" + unc + "=0", Saved("DataServers")[1]);
                }

                // A valid path is restored before row 1 is removed.
                Type(grid, 2, 1, unc);
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                AppUi.Find<Button>(main, "btnRemoveDataServer").PerformClick();
                Assert.Equal(new[] { "Default=" + content + "=1" }, Saved("DataServers"));

                // In a grid sorted by name an edit changes the server shown in its row.
                AppUi.Find<Button>(main, "btnAddDataServer").PerformClick();
                Type(grid, 1, 1, "Second");
                // Sorting by name descending puts "Second" in row 0 and "Default" in row 1, so
                // typing "First" into row 1 renames Default. The saved order then reads First,
                // Second.
                grid.Sort(grid.Columns[1], System.ComponentModel.ListSortDirection.Descending);
                Type(grid, 1, 1, "First");
                Assert.Equal(new[] { "First", "Second" }, Saved("DataServers").Select(s => s.Split('=')[0]));
            }
        }

        [Fact]
        public void ServersAddedOrRemovedBeforeAnyEditAreSaved()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                FormMain menu = AppUi.Menu(main);
                // Unlike the previous test, the share's servers are not cleared here, so the count
                // of 2 after one add means exactly one existed before.
                menu.ActiveIndexHash = 203;
                DataGridView grid = AppUi.Find<DataGridView>(menu.LoadedForm, "dgDataServers");
                AppUi.Find<Button>(main, "btnAddDataServer").PerformClick();
                Assert.Equal(2, Saved("DataServers").Length);
                grid.ClearSelection();
                // The add and remove come before any cell edit, and both must reach the file.
                grid.Rows[0].Selected = true;
                AppUi.Find<Button>(main, "btnRemoveDataServer").PerformClick();
                Assert.Equal(new[] { "Default=" + AppUi.Data.RegistrySettings.VSIShare + "\\_VSI_Content=1" }, Saved("DataServers"));

                // No web server yet: the page's default entry is added and saved.
                menu.ActiveIndexHash = 204;
                // Opening code 204 adds the _VSI_Websites default, enabled, and saves it.
                Assert.Equal(new[] { "Default=" + AppUi.Data.RegistrySettings.VSIShare + "\\_VSI_Websites=1" }, Saved("WebServers"));
            }
        }

        [Fact]
        public void WebServersAreAddedEditedRemovedAndMustBeHttpOrUnc()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                FormMain menu = AppUi.Menu(main);
                AppUi.Data.WebServers.save = true;
                AppUi.Data.WebServers.WebServerList.Clear();
                AppUi.Data.WebServers.saveDataServers();
                menu.ActiveIndexHash = 204;
                DataGridView grid = AppUi.Find<DataGridView>(menu.LoadedForm, "dgDataServers");
                string websites = "Default=" + AppUi.Data.RegistrySettings.VSIShare + "\\_VSI_Websites=1";
                Assert.Equal(new[] { websites }, Saved("WebServers"));

                AppUi.Find<Button>(main, "btnAddWebServer").PerformClick();
                // An https address is accepted, and a new web server saves as enabled, 1.
                Type(grid, 2, 1, "https://127.0.0.1/sites/");
                Type(grid, 1, 1, "Local web");
                Assert.Equal(new[] { websites, "Local web=https://127.0.0.1/sites/=1" }, Saved("WebServers"));

                // An ftp address raises one dialog and the saved https entry stays.
                Assert.Single(AppUi.WithDialogs(() => Type(grid, 2, 1, "ftp://127.0.0.1/"), AppUi.Press("OK")));
                Assert.Equal("Local web=https://127.0.0.1/sites/=1", Saved("WebServers")[1]);

                // A UNC path is taken before the row is removed; removing row 1 leaves only the
                // default.
                Type(grid, 2, 1, "\\\\127.0.0.1\\sites");
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                AppUi.Find<Button>(main, "btnRemoveWebServer").PerformClick();
                Assert.Equal(new[] { websites }, Saved("WebServers"));
            }
        }

        [Fact]
        public void ContentLibraryWeightsAreSavedAndReadOnlyInStandAloneMode()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                FormMain menu = AppUi.Menu(main);
                JALDANIXRunningMode before = AppUi.Data.RunningMode;
                try
                {
                    // In Stand_Alone mode the weight column refuses editing: BeginEdit returns
                    // false.
                    AppUi.Data.RunningMode = JALDANIXRunningMode.Stand_Alone;
                    // Giving the document library a "BBC" entry of 3 sets up a name shared with a
                    // website.
                    AppUi.Data.ContentLibrary.Content["BBC"] = 3;
                    menu.ActiveIndexHash = 205;
                    DataGridView grid = AppUi.Find<DataGridView>(menu.LoadedForm, "dgDataLibrary");
                    grid.CurrentCell = grid[1, 0];
                    Assert.False(grid.BeginEdit(true));

                    // The mode is switched back while the page stays loaded, and the next edit is
                    // accepted and written under Library in DataLocations.ini.
                    AppUi.Data.RunningMode = JALDANIXRunningMode.ExpressPro;
                    string name = grid[0, 0].Value.ToString();
                    Type(grid, 1, 0, "17");
                    Assert.Equal(17, AppUi.Data.ContentLibrary.Content[name]);
                    Assert.Equal("17", VSIIniReader.GetValue("Library", name, Path.Combine(AppUi.Share, "_VSI_Configuration", "_CurrentTest", "DataLocations.ini"), ""));

                    // A website weight goes to the websites even when a document type has its name.
                    DataGridView web = AppUi.Find<DataGridView>(menu.LoadedForm, "dgWebLibrary");
                    // Editing the website row named BBC must change only WebContent; the document
                    // entry keeps its 3.
                    Type(web, 1, web.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "BBC").Index, "9");
                    Assert.Equal(9, AppUi.Data.ContentLibrary.WebContent["BBC"]);
                    Assert.Equal(3, AppUi.Data.ContentLibrary.Content["BBC"]);
                }
                finally
                {
                    // The original mode goes back even if an assertion above fails.
                    AppUi.Data.RunningMode = before;
                }
            }
        }
    }
}
