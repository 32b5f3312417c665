using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.DataTypes.Enums;
using MideZa_Management_Suite;
using MideZa_Management_Suite.Forms.SubForms;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// The test setup pages (scenario, connection) and the workload pages, opened from the menu of
    /// the main window behind the licence check (AppUi).
    /// </summary>
    public class SetupTests
    {
        /// <summary>
        /// Reads a key from the VSILauncher.ini currently in use.
        /// </summary>
        private static string Launcher(string section, string key)
        {
            return Suite.Ini(Suite.Current("VSILauncher.ini"), section, key);
        }

        /// <summary>
        /// Reads a key from the Global.ini currently in use.
        /// </summary>
        private static string Global(string section, string key)
        {
            return Suite.Ini(Suite.Current("Global.ini"), section, key);
        }

        /// <summary>
        /// Setting ActiveIndexHash loads the page for that menu index; the cast throws if the index
        /// holds another form type. The tests use 401 for scenario, 402 for connection, 301 for
        /// workload settings and 302 for customization.
        /// </summary>
        private static T Page<T>(frmMain main, int index) where T : AbstractSubForm
        {
            FormMain menu = AppUi.Menu(main);
            menu.ActiveIndexHash = index;
            return (T)menu.LoadedForm;
        }

        [Fact]
        public void ScenarioBuildsMashupPhasesBaselineAndHardwareAndSavesThem()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            AppUi.Data.RunningMode = JALDANIXRunningMode.DEFAULT;
            using (frmMain main = AppUi.Main())
            {
                var page = Page<subTestSetupScenario>(main, 401);
                ComboBox workload = AppUi.Find<ComboBox>(page, "cbWorkload");
                ListBox mashup = AppUi.Find<ListBox>(page, "lbMashup");
                // The last entry of the list is the mashup; selecting it writes Global.ini
                // straight away.
                workload.SelectedIndex = workload.Items.Count - 1;
                Assert.Equal("Workload mashup", Global("Settings", "Workload"));

                // Mashup: add two workloads, move the second up, then down again, delete the first.
                foreach (string name in new[] { "KnowledgeWorker", "MyWorkload" })
                    AppUi.WithDialogs(() => AppUi.Find<Button>(page, "btnMashupAdd").PerformClick(), f =>
                    {
                        ComboBox pick = AppUi.Find<ComboBox>(f, "cbWorkloads");
                        // Items are matched by prefix, since their text may carry more than the
                        // name.
                        pick.SelectedItem = pick.Items.Cast<string>().First(w => w.StartsWith(name));
                        AppUi.Press("btnMashupOk")(f);
                    });
                Assert.Equal(2, mashup.Items.Count);
                mashup.SelectedIndex = 1;
                AppUi.Find<Button>(page, "btnMashupUp").PerformClick();
                // Each move rewrites WorkloadMashup in list order, so its first entry shows which
                // workload is on top.
                Assert.StartsWith("MyWorkload", Global("VSI", "WorkloadMashup"));
                AppUi.Find<Button>(page, "btnMashupDown").PerformClick();
                Assert.StartsWith("KnowledgeWorker", Global("VSI", "WorkloadMashup"));
                mashup.SelectedIndex = 0;
                AppUi.Find<Button>(page, "btnMashupDel").PerformClick();
                // With one workload left, WorkloadMashup holds that item's text alone.
                Assert.Equal(mashup.Items[0].ToString(), Global("VSI", "WorkloadMashup"));

                // Phases: a new one from the dialog, one inserted above it, moved, deleted.
                FormattedGridView phases = AppUi.Find<FormattedGridView>(page, "fgvPhases");
                AppUi.WithDialogs(() => AppUi.Find<Button>(page, "btnNew").PerformClick(), f =>
                {
                    AppUi.Find<TextBox>(f, "tbPhaseName").Text = "Ramp";
                    AppUi.Find<NumericUpDown>(f, "nudPhaseSessions").Value = 20;
                    AppUi.Find<NumericUpDown>(f, "nudPhaseTime").Value = 1200;
                    AppUi.Find<CheckBox>(f, "cbPhasePause").Checked = true;
                    AppUi.Press("btnPopPhaseOk")(f);
                });
                // One phase was already there, so the new one is saved as Phase2.
                Assert.Equal("2", Launcher("Launcher", "PhasesCount"));
                Assert.Equal("Ramp", Launcher("Phase2", "Name"));
                Assert.Equal("True", Launcher("Phase2", "Pause"));
                Assert.Equal("30", Launcher("Launcher", "NumberOfSessions"));
                phases.ClearSelection();
                phases.Rows[1].Selected = true;
                // Insert puts a default phase ("New Phase", no pause) above the selected row,
                // which pushes Ramp to Phase3.
                AppUi.Find<Button>(page, "btnInsert").PerformClick();
                Assert.Equal("New Phase", Launcher("Phase2", "Name"));
                Assert.Equal("False", Launcher("Phase2", "Pause"));
                Assert.Equal("Ramp", Launcher("Phase3", "Name"));
                phases.ClearSelection();
                phases.Rows[2].Selected = true;
                // A phase moves with its own Pause flag, not only its name.
                AppUi.Find<Button>(page, "btnUp").PerformClick();
                Assert.Equal("Ramp", Launcher("Phase2", "Name"));
                Assert.Equal("True", Launcher("Phase2", "Pause"));
                Assert.Equal("False", Launcher("Phase3", "Pause"));
                // The selection follows the moved row, so Down moves Ramp back without selecting
                // it again.
                AppUi.Find<Button>(page, "btnDown").PerformClick();
                Assert.Equal("Ramp", Launcher("Phase3", "Name"));
                Assert.Equal("True", Launcher("Phase3", "Pause"));
                phases.ClearSelection();
                phases.Rows[1].Selected = true;
                // Deleting the inserted phase brings the count back to 2, with Ramp as Phase2
                // again.
                AppUi.Find<Button>(page, "btnDelete").PerformClick();
                Assert.Equal("2", Launcher("Launcher", "PhasesCount"));
                Assert.Equal("Ramp", Launcher("Phase2", "Name"));

                // A session count that is not a number is refused: reset to 0, which the
                // recalculation lifts to 1.
                var shown = AppUi.WithDialogs(() => phases.Rows[0].Cells[1].Value = "many", AppUi.Press("OK"));
                Assert.Equal(new[] { "Only numbers are allowed" }, shown);
                Assert.Equal("1", Launcher("Phase1", "Sessions"));
                // A count and a time with a decimal part are taken rounded.
                phases.Rows[0].Cells[1].Value = 12.6.ToString();
                phases.Rows[0].Cells[2].Value = 1200.4.ToString();
                Assert.Equal("13", Launcher("Phase1", "Sessions"));
                Assert.Equal("1200", Launcher("Phase1", "PhaseTime"));

                // Reopened, the phases keep their Pause from the ini when they are saved again.
                AppUi.Menu(main).ActiveIndexHash = 402;
                page = Page<subTestSetupScenario>(main, 401);
                phases = AppUi.Find<FormattedGridView>(page, "fgvPhases");
                mashup = AppUi.Find<ListBox>(page, "lbMashup");
                phases.ClearSelection();
                phases.Rows[0].Selected = true;
                // After the reload Ramp is row 1; moving row 0 down makes Ramp Phase1, and each
                // Pause stays with its phase.
                AppUi.Find<Button>(page, "btnDown").PerformClick();
                Assert.Equal("Ramp", Launcher("Phase1", "Name"));
                Assert.Equal("True", Launcher("Phase1", "Pause"));
                Assert.Equal("False", Launcher("Phase2", "Pause"));

                // Baseline phase on, configured.
                AppUi.Find<CheckBox>(page, "cbEnableBaseLinePhase").Checked = true;
                AppUi.WithDialogs(() => AppUi.Find<Button>(page, "btnBaseLinePhaseConfiguration").PerformClick(), f =>
                {
                    AppUi.Find<NumericUpDown>(f, "nudSessions").Value = 7;
                    AppUi.Press("btnPopBaseLineOk")(f);
                });
                Assert.Equal("1", Launcher("Launcher", "BaseLinePhase"));
                Assert.Equal("7", Launcher("Launcher", "BaseLinePhaseSessions"));

                // Hosts, CPUs, cores and hyper-threading.
                AppUi.WithDialogs(() => AppUi.Find<Button>(page, "btnAdditionalInfo").PerformClick(), f =>
                {
                    AppUi.Find<NumericUpDown>(f, "nudNumberOfHosts").Value = 2;
                    AppUi.Find<NumericUpDown>(f, "nudNumberOfCPU").Value = 4;
                    // With 0 cores the core figures are off, while 2 hosts turn the host figures
                    // on.
                    AppUi.Find<NumericUpDown>(f, "nudNumberOfCores").Value = 0;
                    AppUi.Find<CheckBox>(f, "cbHyperThreading").Checked = true;
                    AppUi.Press("btnPopUpCPU_OK")(f);
                });
                Assert.Equal("enabled", Launcher("Scenario", "HostsEnabled"));
                Assert.Equal("2", Launcher("Scenario", "NumberOfHosts"));
                Assert.Equal("disabled", Launcher("Scenario", "CoresEnabled"));
                Assert.Equal("enabled", Launcher("Scenario", "HyperThreadingEnabled"));
                // The per-host and per-core columns follow the HostsEnabled and CoresEnabled
                // flags.
                Assert.True(page.colTotalSessionPerHost.Visible);
                Assert.False(page.colTotalSessionPerCore.Visible);

                // An empty mashup is refused when the page is checked.
                mashup.SelectedIndex = 0;
                // Deleting the last workload leaves the mashup empty; the page is refused only
                // when it is checked.
                AppUi.Find<Button>(page, "btnMashupDel").PerformClick();
                Assert.Equal(new[] { AppUi.Data.MLT.UpdateText("msgScenarioMashupNotValidText") },
                             AppUi.WithDialogs(() => Assert.False(page.IsFormValid()), AppUi.Press("OK")));
            }
        }
    
        [Fact]
        public void HeavyWorkloadListsTheServersMissingItsContent()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            AppUi.Data.RunningMode = JALDANIXRunningMode.DEFAULT;
            Suite.Write(Path.Combine(AppUi.Share, "_VSI_Workloads", "Official Workloads", "Heavy.txt"), "heavy");
            string content = Path.Combine(AppUi.Share, "content");
            Directory.CreateDirectory(Path.Combine(content, "doc"));
            File.WriteAllText(Path.Combine(content, "doc", "1000.doc"), "");
            AppUi.Data.DataServers.ServerList.Clear();
            // The content path is turned into a UNC value: leading '/' removed, '/' turned into
            // '\' and "\\" put in front, so "/tmp/x/content" gives "\\tmp\x\content".
            AppUi.Data.DataServers.ServerList.Add(new AlriRo.JALDANIXDataServer { Name = "Content", Value = "\\\\" + content.TrimStart('/').Replace('/', '\\'), enabled = true });
            AppUi.Data.WebServers.WebServerList.Add(new AlriRo.JALDANIXWebServer { Name = "Web1", Value = "http://127.0.0.1:9", enabled = true });
            using (frmMain main = AppUi.Main())
            {
                var page = Page<subTestSetupScenario>(main, 401);
                ComboBox workload = AppUi.Find<ComboBox>(page, "cbWorkload");
                workload.Focus();
                string[] texts = null;
                string linked = null;
                // Choosing Heavy opens a dialog; it is answered inside the same call so the
                // selection can finish.
                AppUi.WithDialogs(() => workload.SelectedItem = workload.Items.Cast<object>().First(w => w.ToString().StartsWith("Heavy")), f =>
                {
                    texts = AppUi.AllControls(f).OfType<Label>().Select(l => l.Text).ToArray();
                    LinkLabel link = AppUi.AllControls(f).OfType<LinkLabel>().Single();
                    linked = link.Text.Substring(link.Links[0].Start, link.Links[0].Length);
                    AppUi.Press("btnOk")(f);
                });
                Assert.Equal("documentation", linked);
                // Two labels are shown. The first names Web1 but not Content, which holds the doc
                // file.
                Assert.Equal(2, texts.Length);
                Assert.Contains("- Web1", texts[0]);
                Assert.DoesNotContain("Content", texts[0]);
                // The selection is still saved after the dialog is closed with OK.
                Assert.Equal("Heavy", Global("Settings", "Workload"));
            }
        }
    
        [Fact]
        public void ConnectionTakesCommandLineCsvCredentialsAndTheWizardsCommandLine()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                var page = Page<subTestSetupConnection>(main, 402);
                TextBox ccl = AppUi.Find<TextBox>(page, "tbCCL");
                ccl.Text = "RDPConnect.exe /server {server}";
                // The label follows the program named in the command line.
                Assert.Equal("Microsoft RDP Connection", AppUi.Find<Label>(page, "lblStartTestText").Text);

                // A CSV file off the network is warned about, a UNC path is not; both are kept.
                AppUi.Find<CheckBox>(page, "cbEnableCSV").Checked = true;
                TextBox csv = AppUi.Find<TextBox>(page, "tbCSVFile");
                // OnLeave is protected, so it is called through reflection; leaving the box is
                // what sets off the path check.
                Action leave = () => typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(csv, new object[] { EventArgs.Empty });
                csv.Text = "/tmp/users.csv";
                Assert.Equal(new[] { AppUi.Data.MLT.UpdateText("warningLocalPathNotRecomended") }, AppUi.WithDialogs(leave, AppUi.Press("OK")));
                csv.Text = "\\\\fs01\\users.csv";
                // A UNC path shows no dialog, so no handler is passed.
                AppUi.WithDialogs(leave);
                // The CSV setting is saved along with the path last entered.
                Assert.Equal("1", Launcher("Launcher", "useCSV"));
                Assert.Equal("\\\\fs01\\users.csv", Launcher("Launcher", "CSV"));

                // Credentials: two different entries cannot be saved; equal ones are, encrypted.
                AppUi.WithDialogs(() => AppUi.Find<Button>(page, "btnPassword").PerformClick(), f =>
                {
                    AppUi.Find<MaskedTextBox>(f, "mtbPassword").Text = "s3cret";
                    // A difference in case alone keeps Save disabled.
                    AppUi.Find<MaskedTextBox>(f, "mtbRetype").Text = "s3creT";
                    Assert.False(AppUi.Find<Button>(f, "btnSave").Enabled);
                    AppUi.Find<MaskedTextBox>(f, "mtbRetype").Text = "s3cret";
                    AppUi.Press("btnSave")(f);
                });
                // The password is stored with an "enc:" prefix and decrypts back to the text
                // typed.
                Assert.StartsWith("enc:", Launcher("Launcher", "Password"));
                Assert.Equal("s3cret", Login.Libraries.Encrypt.EncryptHelper.DecryptPasswordWithTags(Launcher("Launcher", "Password")));

                // The command-line wizard: welcome (skip it next time), connection type, its pages, finish.
                AppUi.WithDialogs(() => AppUi.Find<Button>(page, "btnStartWizard").PerformClick(), f =>
                {
                    // Ticking this box on the welcome page is what sets SkipCommandLineScreen to
                    // 1.
                    AppUi.Find<CheckBox>(f, "cbWizardStep1").Checked = true;
                    AppUi.Press("btnWizardNext")(f);
                    ComboBox types = AppUi.Find<ComboBox>(f, "comboBox1");
                    Assert.Equal(4, types.Items.Count);
                    types.SelectedItem = types.Items.Cast<string>().Single(t => t.Contains("ICAConnect"));
                    AppUi.Press("btnWizardNext")(f);
                    // Wizard text boxes are named by setting ID, then 't' or 'p', then "Value".
                    AppUi.Find<TextBox>(f, "1tValue").Text = "ctx01";
                    AppUi.Find<TextBox>(f, "2tValue").Text = "lab\\user1";
                    AppUi.Find<TextBox>(f, "3pValue").Text = "pw";
                    AppUi.Press("btnWizardNext")(f);
                    // The checkbox is found through its tag, the CLWizardSetting with ID "5";
                    // ticking it adds the /application part that comes from 5tValue.
                    AppUi.AllControls(f).OfType<CheckBox>().Single(c => c.Tag is Login.Libraries.DataTypes.CLWizardSetting s && s.ID == "5").Checked = true;
                    AppUi.Find<TextBox>(f, "5tValue").Text = "Notepad";
                    AppUi.Press("btnWizardNext")(f);
                    AppUi.Press("btnWizardFinish")(f);
                });
                string expected = "ICAConnect.exe /server {server} /user {username} /password {password} /application \"Notepad\"";
                Assert.Equal(expected, ccl.Text);
                Assert.Equal("Citrix XenApp", AppUi.Find<Label>(page, "lblStartTestText").Text);
                // The saved command line ends in "#", which the text box does not show.
                Assert.Equal(expected + "#", Launcher("Launcher", "CCL"));
                // The wizard's values also replace the server, user and password kept for the
                // connection; "pw" takes the place of "s3cret".
                Assert.Equal("ctx01", Launcher("Launcher", "Servername"));
                Assert.Equal("lab\\user1", Launcher("Launcher", "Username"));
                Assert.Equal("pw", Login.Libraries.Encrypt.EncryptHelper.DecryptPasswordWithTags(Launcher("Launcher", "Password")));
                Assert.Equal("1", Launcher("VSI", "SkipCommandLineScreen"));
            }
        }
    
        [Fact]
        public void WorkloadSettingsAreDrawnByTypeSavedAndResetToDefaults()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                var page = Page<subWorkloadSettings>(main, 301);
                AppUi.Find<CheckBox>(page, "valCopyPST").Checked = false;
                AppUi.Find<NumericUpDown>(page, "valWorkload_Loops").Value = 500;
                AppUi.Find<TextBox>(page, "valLogoff_Action").Text = "logoff";
                AppUi.Find<ComboBox>(page, "valLogoffAt").SelectedItem = "loop";
                // The version is saved as a number: "Office 2010" as "14", and below "Office 2013"
                // as "15".
                AppUi.Find<ComboBox>(page, "valOffice_version").SelectedItem = "Office 2010";
                AppUi.Find<ComboBox>(page, "valOffice_Language").SelectedItem = "German";
                // Each control writes Global.ini as soon as it changes.
                Assert.Equal("0", Global("Settings", "CopyPST"));
                Assert.Equal("500", Global("Settings", "Workload_Loops"));
                Assert.Equal("logoff", Global("Settings", "Logoff_Action"));
                Assert.Equal("loop", Global("Settings", "LogoffAt"));
                Assert.Equal("14", Global("Settings", "Office_version"));
                Assert.Equal("German", Global("Settings", "Office_Language"));

                Button reset = AppUi.Find<Button>(page, "btnResetToDefaultSettings");
                Assert.True(reset.Enabled);
                reset.PerformClick();
                Assert.Equal("99999", Global("Settings", "Workload_Loops"));
                Assert.Equal("1", Global("Settings", "CopyPST"));
                // The reset also refreshes the controls on the page.
                Assert.Equal(99999, AppUi.Find<NumericUpDown>(page, "valWorkload_Loops").Value);

                // No reset in benchmarking mode.
                AppUi.Data.RunningMode = JALDANIXRunningMode.Benchmark;
                using (var benchmark = new subWorkloadSettings())
                    Assert.False(AppUi.Find<Button>(benchmark, "btnResetToDefaultSettings").Enabled);
            }
        }
    
        [Fact]
        public void Office2013TakesItsPrintSequenceFromTheLanguageSettingsOfTheShare()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            // The share as stubs/share/make-share.sh lays it out, without the test's own language settings.
            File.Delete(Suite.Current("LanguageSettings.csv"));
            // The script path is relative to the test assembly, four folders up.
            string script = Path.Combine(Path.GetDirectoryName(typeof(Child).Assembly.Location), "../../../../stubs/share/make-share.sh");
            // WaitForExit makes sure the share is complete before the settings are reloaded.
            System.Diagnostics.Process.Start("bash", "\"" + script + "\" \"" + AppUi.Share + "\"").WaitForExit();
            Login.Libraries.VSIRoamingData.DataManager.Instance.reloadSettings();
            using (frmMain main = AppUi.Main())
            {
                var page = Page<subWorkloadSettings>(main, 301);
                // Only the languages the share defines are offered.
                Assert.Equal(new[] { "English" }, AppUi.Find<ComboBox>(page, "valOffice_Language").Items.Cast<string>());
                AppUi.Find<ComboBox>(page, "valOffice_version").SelectedItem = "Office 2013";
                Assert.Equal("15", Global("Settings", "Office_version"));
                // Selecting Office 2013 fills the print sequence from the share's language
                // settings.
                Assert.Equal("!fpp", AppUi.Find<TextBox>(page, "valoffice_print_sequence").Text);
            }
        }
    
        [Fact]
        public void CustomWorkloadsAreCreatedCopiedEditedRenamedAndDeleted()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            AppUi.Data.RunningMode = JALDANIXRunningMode.ServerBased;
            string custom = Path.Combine(AppUi.Share, "_VSI_Workloads", "Custom Workloads");
            using (frmMain main = AppUi.Main())
            {
                var page = Page<subWorkloadCustomization>(main, 302);
                FormattedGridView grid = AppUi.Find<FormattedGridView>(page, "formattedGridView1");
                // Each row is shown as "name:type", sorted so that the grid order does not matter.
                Func<string> rows = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ":" + r.Cells[2].Value).OrderBy(r => r));
                Action<string> select = name =>
                {
                    grid.ClearSelection();
                    grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == name).Selected = true;
                };
                Assert.Equal("BasePhase:Official,KnowledgeWorker:Official,MyWorkload:Custom", rows());

                // New: a name (dots and spaces dropped), then the script in the editor.
                AppUi.WithDialogs(() => AppUi.Find<Button>(page, "btnNewWorkload").PerformClick(), f =>
                {
                    AppUi.Find<TextBox>(f, "textBox1").Text = "Night shift.v2";
                    AppUi.Press("btnOkWorkloadName")(f);
                }, f =>
                {
                    AppUi.Find<TextBox>(f, "tbScript").Text = "night";
                    AppUi.Press("btnSaveWorkload")(f);
                });
                Assert.Equal("night", File.ReadAllText(Path.Combine(custom, "Nightshiftv2.txt")));
                Assert.Contains("Nightshiftv2:Custom", rows());

                // Copy of a custom workload.
                select("MyWorkload");
                AppUi.Find<Button>(page, "btnCopyWorkload").PerformClick();
                // The copy keeps the source's content and gets a " - Copy" name in the custom
                // folder.
                Assert.Equal("custom\r\n", File.ReadAllText(Directory.GetFiles(custom, "MyWorkload - Copy*").Single()));

                // Editing an official workload edits a custom copy of it; a custom one is edited in place.
                select("KnowledgeWorker");
                AppUi.WithDialogs(() => AppUi.Find<Button>(page, "btnEditWorkload").PerformClick(), f =>
                {
                    AppUi.Find<TextBox>(f, "tbScript").Text += " edited";
                    AppUi.Press("btnSaveWorkload")(f);
                });
                // The edit goes to "KnowledgeWorker - Copy.txt" among the custom workloads, and
                // the official file stays as it was.
                Assert.Equal("workload\r\n edited", File.ReadAllText(Path.Combine(custom, "KnowledgeWorker - Copy.txt")));
                Assert.Equal("workload\r\n", File.ReadAllText(Path.Combine(AppUi.Share, "_VSI_Workloads", "Official Workloads", "KnowledgeWorker.txt")));
                select("MyWorkload");
                AppUi.WithDialogs(() => AppUi.Find<Button>(page, "btnEditWorkload").PerformClick(), f =>
                {
                    AppUi.Find<TextBox>(f, "tbScript").Text = "mine";
                    AppUi.Press("btnSaveWorkload")(f);
                });
                Assert.Equal("mine", File.ReadAllText(Path.Combine(custom, "MyWorkload.txt")));

                // Rename and delete a custom workload; an official one is neither renamed nor deleted.
                select("Nightshiftv2");
                AppUi.WithDialogs(() => AppUi.Find<Button>(page, "btnRenameWorkload").PerformClick(), f =>
                {
                    // Renaming uses its own name form, frmWorkloadNameRem.
                    Assert.IsType<frmWorkloadNameRem>(f);
                    AppUi.Find<TextBox>(f, "textBox1").Text = "Day";
                    AppUi.Press("btnOkWorkloadName")(f);
                });
                Assert.True(File.Exists(Path.Combine(custom, "Day.txt")));
                Assert.False(File.Exists(Path.Combine(custom, "Nightshiftv2.txt")));
                select("Day");
                AppUi.Find<Button>(page, "btnDeleteWorkload").PerformClick();
                Assert.False(File.Exists(Path.Combine(custom, "Day.txt")));
                Assert.DoesNotContain("Day:", rows());
                select("BasePhase");
                AppUi.WithDialogs(() => AppUi.Find<Button>(page, "btnRenameWorkload").PerformClick());
                AppUi.Find<Button>(page, "btnDeleteWorkload").PerformClick();
                Assert.Contains("BasePhase:Official", rows());
            }
        }
    }
}
