using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// Each test gets its own share folder, deleted in Dispose.
    /// </summary>
    public class SessionMonitorTests : IDisposable
    {
        readonly string share = Programs.NewFolder();
        readonly string launcher;
        readonly string monitor;

        public SessionMonitorTests()
        {
            // Points the "temp" variable at the same folder Path.GetTempPath returns.
            Environment.SetEnvironmentVariable("temp", Path.GetTempPath());
            // as the suite lays it out: the program in <share>\_VSI_Binaries\Launcher, the share in its JALDANIX.ini
            launcher = Directory.CreateDirectory(Path.Combine(share, "_VSI_Binaries", "Launcher")).FullName;
            File.WriteAllText(Path.Combine(launcher, "JALDANIX.ini"), "[JALDANIX]\nSessionMonitor=" + share + "\n");
            monitor = Path.Combine(share, "_VSI_Logfiles", "Run1", "Monitor");
            // This marker makes Run1 the active test whose Monitor folders are counted.
            File.WriteAllText(Path.Combine(share, "!!!_Run1.IsActiveTest"), "");
            // Every category folder must exist; its file count is written to <category>.log beside
            // it.
            foreach (string category in new[] { "ActiveSessions", "LaunchedSessions", "Logon", "Logoff", "BasePhaseSessions", "BasePhaseCompleted" })
                Directory.CreateDirectory(Path.Combine(monitor, category));
        }

        public void Dispose() { Directory.Delete(share, true); }

        string Heartbeat { get { return Path.Combine(share, "_VSI_Configuration", "_SessionMonitorStatus", "Running.txt"); } }

        string Count(string category)
        {
            // Null while the log is absent or held open by the monitor, so the polling conditions
            // simply try again.
            try { return File.ReadAllText(Path.Combine(monitor, category + ".log")); }
            catch (IOException) { return null; }
        }

        /// <summary>
        /// Files are named session0 onward, so a second call for the same category overwrites
        /// instead of adding.
        /// </summary>
        void AddSessions(string category, int count)
        {
            for (int i = 0; i < count; i++)
                File.WriteAllText(Path.Combine(monitor, category, "session" + i), "");
        }

        /// <summary>Shows the monitor as its start does (share from the ini beside it), runs the steps, then stops it.</summary>
        void Monitoring(Action<SessionMonitor.frmMain> steps)
        {
            Programs.OnUiThread(() =>
            {
                var form = new SessionMonitor.frmMain();
                // Set before Show, so the share is read from the JALDANIX.ini in this folder.
                Programs.Set(form, "AppPath", launcher);
                form.Show();
                try { steps(form); }
                finally
                {
                    // In finally so the monitor threads stop even when an assertion fails, before
                    // Dispose deletes the share they write to.
                    Programs.Call(form, "StopSessionMonitorThreads", true);
                    form.Dispose();
                }
            });
        }

        string Label(Form form, string name) { return Programs.Get<Label>(form, name).Text; }

        [Fact]
        public void CountsEachCategoryOfTheActiveTestAndKeepsTheHeartbeat()
        {
            AddSessions("Logon", 12);
            AddSessions("ActiveSessions", 3);

            Monitoring(form =>
            {
                // Empty categories must be written as "0", not left without a log.
                Assert.True(Programs.PumpUntil(() => Count("Logon") == "12" && Count("ActiveSessions") == "3" && Count("LaunchedSessions") == "0"
                    && Count("Logoff") == "0" && Count("BasePhaseSessions") == "0" && Count("BasePhaseCompleted") == "0", 20));
                Assert.True(Programs.PumpUntil(() => Label(form, "lblLogonValue") == "12" && Label(form, "lblTestNameValue") == "Run1", 5));
                // The heartbeat holds a 14-digit timestamp, the yyyyMMddHHmmss form the
                // second-monitor test writes.
                Assert.Matches(@"^\d{14}$", File.ReadAllText(Heartbeat));
                Assert.True(DateTime.Now - File.GetLastWriteTime(Heartbeat) < TimeSpan.FromSeconds(5));
            });
        }

        [Fact]
        public void FewerSessionsRewriteTheWholeCount()
        {
            AddSessions("Logon", 12);
            Monitoring(form =>
            {
                Assert.True(Programs.PumpUntil(() => Count("Logon") == "12", 20));
                foreach (string file in Directory.GetFiles(Path.Combine(monitor, "Logon")).Take(6))
                    File.Delete(file);
                // Waits for any change first, then checks the exact value: 12 files minus 6
                // deleted must read "6", not the old text with the new count added.
                Assert.True(Programs.PumpUntil(() => Count("Logon") != "12", 10));
                Assert.Equal("6", Count("Logon"));
            });
        }

        [Fact]
        public void APreparedTestWithoutActiveTestStopsTheCounting()
        {
            AddSessions("Logon", 2);
            Monitoring(form =>
            {
                Assert.True(Programs.PumpUntil(() => Label(form, "lblLogonValue") == "2", 20));
                File.Delete(Path.Combine(share, "!!!_Run1.IsActiveTest"));
                // With no active marker and only a prepared test, the labels must fall back to 0
                // and "None".
                File.WriteAllText(Path.Combine(share, "Run2.PrepTest"), "");
                Assert.True(Programs.PumpUntil(() => Label(form, "lblLogonValue") == "0" && Label(form, "lblTestNameValue") == "None", 20));
            });
        }

        [Fact]
        public void StopEndsTheMonitoringAndStartShowsTheCountsAgain()
        {
            AddSessions("Logon", 2);
            Monitoring(form =>
            {
                Assert.True(Programs.PumpUntil(() => Label(form, "lblLogonValue") == "2", 20));
                Programs.Call(form, "btnAction_Click", null, null);
                Assert.Equal("Stopped", Label(form, "lblStatusValue"));
                Assert.Equal("start", Programs.Get<Button>(form, "btnAction").Text);
                Assert.Equal("0", Label(form, "lblLogonValue"));
                DateTime last = File.GetLastWriteTime(Heartbeat);
                // Pumps four seconds on a condition that never holds; a still running monitor
                // would have rewritten the heartbeat by then.
                Programs.PumpUntil(() => false, 4);
                Assert.Equal(last, File.GetLastWriteTime(Heartbeat));
                // start again with the share's files unchanged
                Programs.Call(form, "btnAction_Click", null, null);
                Assert.True(Programs.PumpUntil(() => Label(form, "lblLogonValue") == "2", 20));
            });
        }

        [Fact]
        public void ASecondMonitorOnTheShareIsRefused()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Heartbeat));
            bool running = true;
            // Stands in for another monitor by rewriting a fresh heartbeat every second.
            var other = new Thread(() => { while (running) { File.WriteAllText(Heartbeat, DateTime.Now.ToString("yyyyMMddHHmmss")); Thread.Sleep(1000); } });
            other.Start();
            string message = null;
            try
            {
                Programs.OnUiThread(() =>
                {
                    var form = new SessionMonitor.frmMain();
                    // The share is given directly and the form is never shown; only the check
                    // runs.
                    form.JALDANIXShare = share;
                    var answer = new System.Windows.Forms.Timer { Interval = 200 };
                    answer.Tick += (s, e) =>
                    {
                        // The refusal is a form titled "Error" whose text is read through its
                        // msgbox_text field, and the check blocks until it is closed here.
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Text == "Error");
                        if (box == null) return;
                        message = GetBoxText(box);
                        box.Close();
                    };
                    answer.Start();
                    Programs.Call(form, "checkForAnotherSessionMonitor");
                    answer.Stop();
                });
            }
            finally { running = false; other.Join(); }

            Assert.Contains("Another session monitor is already running in the given share.", message);
        }

        static string GetBoxText(Form box)
        {
            var field = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // Gives "" when the field is absent, so the Contains assertion fails instead of
            // throwing.
            return field == null ? "" : (string)field.GetValue(box);
        }

        [Fact]
        public void AnOldHeartbeatIsNoOtherMonitor()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Heartbeat));
            File.WriteAllText(Heartbeat, "20200101000000");
            // A heartbeat one minute old must count as no other monitor.
            File.SetLastWriteTime(Heartbeat, DateTime.Now.AddMinutes(-1));
            DateTime started = DateTime.Now;

            Programs.OnUiThread(() =>
            {
                var form = new SessionMonitor.frmMain();
                form.JALDANIXShare = share;
                Programs.Call(form, "checkForAnotherSessionMonitor");
                Assert.True(Programs.Get<Button>(form, "btnAction").Enabled);
                form.Dispose();
            });

            // The check must return at once for a stale heartbeat, well under 5 seconds.
            Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void TrayMenuHidesAndShowsTheWindow()
        {
            Monitoring(form =>
            {
                var tray = Programs.Get<NotifyIcon>(form, "iconTray");
                Programs.Call(form, "tsiShow_Click", null, null);
                Assert.False(form.Visible);
                Assert.True(tray.Visible);
                Programs.Call(form, "tsiShow_Click", null, null);
                Assert.True(form.Visible);
                Assert.False(tray.Visible);
            });
        }

        [Fact]
        public void CloseSavesTheShareBesideTheProgram()
        {
            // Removed so the assertion can pass only if exit writes the ini anew.
            File.Delete(Path.Combine(launcher, "JALDANIX.ini"));

            Programs.OnUiThread(() =>
            {
                var form = new SessionMonitor.frmMain();
                Programs.Set(form, "AppPath", launcher);
                Programs.Get<TextBox>(form, "txtJALDANIXShare").Text = share;
                Programs.Call(form, "tsiExit_Click", null, null);
            });

            Assert.Contains("SessionMonitor=" + share, File.ReadAllText(Path.Combine(launcher, "JALDANIX.ini")));
        }
    }
}
