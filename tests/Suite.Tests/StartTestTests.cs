using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Login.Libraries.DataTypes;
using Login.Libraries.Management;
using Login.Libraries.Reader;
using MideZa_Management_Suite;
using MideZa_Management_Suite.Forms.SubForms;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// Starting a test (Start test page and its wizard) and watching it (dashboard), in the main
    /// window behind the licence check. No licence is valid here, so the tests that get past the
    /// page's user-count check give the loaded licence the user count a valid licence would carry.
    /// The launcher agent, the session monitor and the sessions are played by the tests: they
    /// write the files those write on the share.
    /// </summary>
    public class StartTestTests
    {
        [Fact]
        public void WizardStartsTheTestAndFinishMakesItTheRunningOne()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            AppUi.Data.VSILicense.LicenseInformation.MaxUsers = 10;
            string mark = Path.Combine(AppUi.Share, "pretest-ran");
            string script = Path.Combine(AppUi.Share, "pretest");
            File.WriteAllText(script, "#!/bin/sh\ntouch '" + mark + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x '" + script + "'").WaitForExit();
            using (frmMain main = AppUi.Main())
            {
                FormMain menu = AppUi.Menu(main);
                menu.ActiveIndexHash = 500;
                AppUi.WithDialogs(() => AppUi.Click(AppUi.Find<Control>(main, "btnStartTest")), w =>
                {
                    Next(w);                                                    // welcome: nothing to report
                    AppUi.Find<CheckBox>(w, "cbAutoLogoff").Checked = true;
                    Next(w);                                                    // logoff and profile options
                    AppUi.Find<TextBox>(w, "tbName").Text = "Run1";
                    AppUi.Find<TextBox>(w, "tbDesciption").Text = "first run";
                    Next(w);                                                    // test name: prepares the test
                    Next(w);                                                    // no launcher workflow
                    AppUi.Find<CheckBox>(w, "cbPreScript").Checked = true;
                    AppUi.Find<TextBox>(w, "tbPreScript").Text = script;
                    // The session monitor's heartbeat, and the agent readying the launcher.
                    Directory.CreateDirectory(Suite.Config("_SessionMonitorStatus"));
                    File.WriteAllText(Suite.Config("_SessionMonitorStatus", "Running.txt"), "");
                    File.Move(Suite.Config("_LauncherStatus", "Prep", "LA01.txt"), Suite.Config("_LauncherStatus", "OK", "LA01.txt"));
                    Next(w);                                                    // pre and post scripts
                    Next(w);                                                    // session monitor running
                    Pump(() => AppUi.Find<Button>(w, "btnWizardNext").Enabled);  // launcher check polls the status
                    Next(w);
                    AppUi.Find<Button>(w, "btnWizardFinish").PerformClick();
                });

                Assert.Equal("first run", File.ReadAllText(Path.Combine(AppUi.Share, "_VSI_Logfiles", "Run1", "description.txt")));
                Assert.Equal("1", Suite.Ini(Suite.Current("VSILauncher.ini"), "Launcher", "AutoLogoff"));
                Assert.True(File.Exists(mark));
                Assert.False(File.Exists(Path.Combine(AppUi.Share, "VSI.PrepTest")));
                Assert.False(string.IsNullOrEmpty(File.ReadAllText(Path.Combine(AppUi.Share, "!!!_Run1.IsActiveTest"))));
                Assert.IsType<subDashboardActive>(menu.LoadedForm);
                main.Close();                                                   // ends the dashboard's threads
            }
        }

        [Fact]
        public void LauncherWorkflowLimitedToOneStartsTheNextLauncherWhenTheLocalOneIsDone()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            AppUi.Data.VSILicense.LicenseInformation.MaxUsers = 10;
            AppUi.Data.DataLaunchers.LaunchersList.Insert(0, new JALDANIXLauncher { Name = "localhost", Capacity = 10, Enabled = true });
            AppUi.Data.DataLaunchers.SaveLaunchers();
            // Stand-ins for the agent and the RDP connector on the share, recording their starts.
            string started = Path.Combine(AppUi.Share, "started");
            foreach (string exe in new[] { "Launcher/Agent.exe", "Connectors/RDPConnect.exe" })
            {
                string file = Path.Combine(AppUi.Share, "_VSI_Binaries", exe);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "#!/bin/sh\necho " + Path.GetFileName(file) + " \"$@\" >> '" + started + "'\n");
                System.Diagnostics.Process.Start("chmod", "+x '" + file + "'").WaitForExit();
            }
            using (frmMain main = AppUi.Main())
            {
                AppUi.Menu(main).ActiveIndexHash = 500;
                AppUi.WithDialogs(() => AppUi.Click(AppUi.Find<Control>(main, "btnStartTest")), w =>
                {
                    Next(w);
                    Next(w);
                    AppUi.Find<TextBox>(w, "tbName").Text = "Run1";
                    Next(w);
                    AppUi.Find<CheckBox>(w, "cbLauncherWorkflow").Checked = true;
                    AppUi.Find<TextBox>(w, "txtLauncherUsername").Text = "lab";
                    AppUi.Find<TextBox>(w, "txtLauncherPassword").Text = "pw";
                    AppUi.Find<TextBox>(w, "txtLauncherPassword2").Text = "pw";
                    AppUi.Find<NumericUpDown>(w, "nmMaxConcurrent").Value = 1;
                    Next(w);
                    Directory.CreateDirectory(Suite.Config("_SessionMonitorStatus"));
                    File.WriteAllText(Suite.Config("_SessionMonitorStatus", "Running.txt"), "");
                    Next(w);                                                    // pre and post scripts
                    Next(w);                                                    // session monitor running
                    Pump(() => File.Exists(started) && File.ReadAllLines(started).Length == 2);
                    Assert.Equal(new[] { "Agent.exe", "RDPConnect.exe /server LA01 /user lab /password pw /nowarning /display 1024x768" }, File.ReadAllLines(started));
                    AppUi.Find<Button>(w, "btnWizardCancel").PerformClick();
                });
            }
        }

        [Fact]
        public void NameStepRefusesReservedAndUsedNamesRestartsOnANewNameAndCancelStopsTheTest()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            AppUi.Data.VSILicense.LicenseInformation.MaxUsers = 10;
            Directory.CreateDirectory(Path.Combine(AppUi.Share, "_VSI_Logfiles", "Used"));
            string prep = Path.Combine(AppUi.Share, "VSI.PrepTest");
            using (frmMain main = AppUi.Main())
            {
                AppUi.Menu(main).ActiveIndexHash = 500;
                AppUi.WithDialogs(() => AppUi.Click(AppUi.Find<Control>(main, "btnStartTest")), w =>
                {
                    Next(w);
                    Next(w);
                    TextBox name = AppUi.Find<TextBox>(w, "tbName");
                    name.Text = "_vsiRun";
                    Assert.Equal(new[] { "Test names starting with _vsi are not alowed." }, AppUi.WithDialogs(() => Next(w), AppUi.Press("OK")));
                    Assert.False(File.Exists(prep));
                    name.Text = "Used";
                    Assert.Equal(new[] { "Could not start the test:\nthe specified testname already exists" }, AppUi.WithDialogs(() => Next(w), AppUi.Press("OK")));

                    name.Text = "Run1";
                    Next(w);
                    Assert.Equal("Run1", Suite.Ini(prep, "VSI", "TestName"));
                    AppUi.Find<Button>(w, "btnWizardBack").PerformClick();
                    AppUi.Find<TextBox>(w, "tbName").Text = "Run2";
                    Next(w);
                    Assert.Equal("Run2", Suite.Ini(prep, "VSI", "TestName"));

                    AppUi.Find<Button>(w, "btnWizardCancel").PerformClick();
                });
                Assert.False(File.Exists(prep));
                Assert.Empty(Directory.GetFiles(AppUi.Share, "*.IsActiveTest"));
                Assert.Equal("", AppUi.Data.WizardStartTest.testNameStarted);
            }
        }

        [Fact]
        public void StartIsRefusedBeyondTheLicenceOrTheEnabledCapacityAndWithoutOfficeVersion()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            using (frmMain main = AppUi.Main())
            {
                AppUi.Menu(main).ActiveIndexHash = 500;
                Control start = AppUi.Find<Control>(main, "btnStartTest");
                var data = AppUi.Data;
                // 10 sessions; no licence here, so the user count is the handler's default (1).
                Assert.Equal(new[] { data.MLT.UpdateText("LicenseMaxUsersTooLowText") + "\n\n" },
                             AppUi.WithDialogs(() => AppUi.Click(start), AppUi.Press("OK")));

                data.VSILicense.LicenseInformation.MaxUsers = 10;
                JALDANIXLauncher la01 = data.DataLaunchers.LaunchersList.First(l => l.Name == "LA01");
                la01.Capacity = 9;
                Assert.Equal(new[] { data.MLT.UpdateText("EnabledCapacityTooLowText") },
                             AppUi.WithDialogs(() => AppUi.Click(start), AppUi.Press("OK")));

                la01.Capacity = 10;
                data.ConfigurationSettings.WorkloadSettings.Cast<JALDANIXSetting>().First(s => s.ID == "Office_version").Value = "0";
                Assert.Equal(new[] { data.MLT.UpdateText("NoOfficeVersionText") },
                             AppUi.WithDialogs(() => AppUi.Click(start), AppUi.Press("OK")));
                Assert.False(File.Exists(Path.Combine(AppUi.Share, "VSI.PrepTest")));
            }
        }

        [Fact]
        public void DashboardShowsTheRunningTestPausesOpensItsLogsAndAborts()
        {
            if (Child.Start(this)) return;
            AppUi.Load();
            // As the start command sets them: TEMP, and the stand-ins for the shell's openers.
            string shell = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Child).Assembly.Location), "../../../../stubs/shell"));
            string temp = Path.Combine(AppUi.Share, "temp");
            Directory.CreateDirectory(temp);
            Environment.SetEnvironmentVariable("TEMP", temp);
            Environment.SetEnvironmentVariable("WINDIR", shell);
            Environment.SetEnvironmentVariable("PATH", shell + ":" + Environment.GetEnvironmentVariable("PATH"));

            // A test started as the wizard starts it.
            AppUi.Data.WizardStartTest.testName = "Run1";
            VSIManagementLibrary.CreateCurrentTest();
            Assert.Equal(Login.Libraries.Management.Enums.VSIStartTestReturnCode.OK, VSIManagementLibrary.StartTest());
            subStartTest.ConvertPrepToTest();

            // What the sessions write: launched (per launcher), active and logon-time files, an
            // error log with its screenshot, a launcher log.
            string log = Path.Combine(AppUi.Share, "_VSI_Logfiles", "Run1");
            for (int i = 0; i < 3; i++)
                File.WriteAllText(Path.Combine(log, "Monitor", "LaunchedSessions", "LA01_##user" + i + "_##1_##2_##3.txt"), "");
            for (int i = 0; i < 2; i++)
                File.WriteAllText(Path.Combine(log, "Monitor", "ActiveSessions", "user" + i + ".txt"), "");
            Directory.CreateDirectory(Path.Combine(log, "Results", "LogonTimer"));
            File.WriteAllText(Path.Combine(log, "Results", "LogonTimer", "user0.csv"), "Name,Value\r\nLogon,12\r\n");
            File.SetLastWriteTime(Path.Combine(log, "Results", "LogonTimer", "user0.csv"), DateTime.Now.AddSeconds(-5));
            File.WriteAllText(Path.Combine(log, "Results", "LogonTimer", "user1.csv"), "Name,Value\r\nLogon,20\r\n");
            File.WriteAllText(Path.Combine(log, "Results", "LogonTimer", "user2.csv"), "Name,Value\r\nLogon,7,\"slow, at 10:02\"\r\n");
            File.SetLastWriteTime(Path.Combine(log, "Results", "LogonTimer", "user2.csv"), DateTime.Now.AddSeconds(5));
            // The test was paused before the dashboard opened.
            File.WriteAllText(Path.Combine(log, "Pause.txt"), "");
            foreach (string dir in new[] { "WorkloadLogs", "ErrorShots", "LauncherLogs" })
                Directory.CreateDirectory(Path.Combine(log, "Debug", dir));
            File.WriteAllText(Path.Combine(log, "Debug", "ErrorShots", "shot1.png"), "");
            File.WriteAllText(Path.Combine(log, "Debug", "WorkloadLogs", "user1@target01.log"), "error\r\nScreenshot saved [shot1.png]\r\n");
            File.WriteAllText(Path.Combine(log, "Debug", "LauncherLogs", "LA01.log"), "launcher error\r\n");

            using (frmMain main = AppUi.Main())
            {
                FormMain menu = AppUi.Menu(main);
                menu.ActiveIndexHash = 500;
                subDashboardActive dash = Assert.IsType<subDashboardActive>(menu.LoadedForm);
                Pump(() => AppUi.Find<LinkLabel>(dash, "lblDBValLauncherErrors").Tag != null);

                Assert.Equal("Run1", AppUi.Find<Label>(dash, "lblTestName").Text);
                Assert.Equal(3, AppUi.Find<Login.ControlLibrary.CleanProgressBar>(dash, "pbLaunched").Value);
                Assert.Equal(2, AppUi.Find<Login.ControlLibrary.CleanProgressBar>(dash, "pbActive").Value);
                Assert.Matches(@"^00:00:\d\d$", AppUi.Find<DashboardStatusHeader>(dash, "hdrStatus").StatusHeaders[0].Value);
                DataGridView launchers = AppUi.Find<DataGridView>(dash, "dgLaunchers");
                Assert.Equal(new[] { "LA01 3" }, launchers.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[3].Value));
                DashboardChart chart = AppUi.Find<DashboardChart>(dash, "chrtLogon");
                Assert.Equal(new[] { 12, 20, 7 }, (List<int>)typeof(DashboardChart).GetField("lValues", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart));

                // Paused: the launch countdown stands still until the test is resumed.
                DashboardStatusHeader header = AppUi.Find<DashboardStatusHeader>(dash, "hdrStatus");
                Button pause = AppUi.Find<Button>(dash, "btnDBPause");
                Assert.Equal("resume", pause.Text);
                Assert.Equal("00:00:00", header.StatusHeaders[1].Value);
                AppUi.Click(pause);
                Assert.False(File.Exists(Path.Combine(log, "Pause.txt")));
                Pump(() => header.StatusHeaders[1].Value != "00:00:00");

                // Pause and resume.
                AppUi.WithDialogs(() => AppUi.Click(pause), AppUi.Press("OK"));
                Assert.True(File.Exists(Path.Combine(log, "Pause.txt")));
                AppUi.Click(pause);
                Assert.False(File.Exists(Path.Combine(log, "Pause.txt")));

                // The error's log, screenshot and folder, the target's console.
                foreach (string item in new[] { "openLogfileToolStripMenuItem", "openscreenshotToolStripMenuItem", "openFolderToolStripMenuItem1", "connectToTargetToolStripMenuItem" })
                    ((ToolStripMenuItem)typeof(subDashboardActive).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dash)).PerformClick();
                string opened = Path.Combine(temp, "opened-files.log");
                Pump(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 2 && File.Exists(Path.Combine(temp, "explorer.log")) && File.Exists(Path.Combine(temp, "mstsc.log")));
                Assert.Equal(new[] { Path.Combine(log, "Debug", "WorkloadLogs", "user1@target01.log"), Path.Combine(log, "Debug", "ErrorShots", "shot1.png") }, File.ReadAllLines(opened));
                Assert.Equal(Path.Combine(log, "Debug", "WorkloadLogs"), File.ReadAllText(Path.Combine(temp, "explorer.log")).Trim());
                Assert.Equal("/admin /v:target01", File.ReadAllText(Path.Combine(temp, "mstsc.log")).Trim());

                // Abort, logging the sessions off.
                AppUi.WithDialogs(() => AppUi.Click(AppUi.Find<Button>(dash, "btnDBAbort")), f =>
                {
                    AppUi.Find<CheckBox>(f, "cbLogoffSessions").Checked = true;
                    AppUi.Press("btnAbortYes")(f);
                });
                Assert.True(File.Exists(Path.Combine(log, "Logoff.txt")));
                Assert.Empty(Directory.GetFiles(AppUi.Share, "*.IsActiveTest"));
                Assert.False(AppUi.Find<Button>(dash, "btnDBAbort").Enabled);
                main.Close();
            }
        }

        private static void Next(Form wizard)
        {
            AppUi.Find<Button>(wizard, "btnWizardNext").PerformClick();
        }

        /// <summary>
        /// Runs the message loop until <paramref name="done"/> holds (at most 15 s).
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 150 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.True(done());
        }
    }
}
