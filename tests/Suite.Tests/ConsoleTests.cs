using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Login.Libraries.Management;
using Login.StartTest.Validation;
using VSI_Managment_Suite_Console;
using Xunit;
using static Suite.Tests.Suite;

namespace Suite.Tests
{
    /// <summary>
    /// The console (VSI_Managment_Suite_Console, SelroNix.exe) behind its licence check. Its constructor runs the licence
    /// and EULA check first, which ends the process here (no licence is valid), so each test makes
    /// the console as Main does but without that check, and drives what Main calls after it:
    /// PrepareTest and StartTest. As in the suite's start-test tests, the loaded licence is given
    /// the user count a valid licence would carry where the test must pass the capacity check.
    /// </summary>
    public class ConsoleTests
    {
        /// <summary>
        /// Replaced by every Make, so assertions read only what the console printed after the
        /// latest Make.
        /// </summary>
        private StringWriter output;

        /// <summary>Keeps what the console prints and still passes it on to the test's output.</summary>
        private class Tee : StringWriter
        {
            private readonly TextWriter next;
            public Tee(TextWriter next) { this.next = next; }
            public override void Write(char value) { base.Write(value); next.Write(value); }
            public override void Write(string value) { base.Write(value); next.Write(value); }
            public override void Write(char[] buffer, int index, int count) { base.Write(buffer, index, count); next.Write(buffer, index, count); }
        }

        /// <summary>
        /// GetUninitializedObject runs no constructor and no field initialiser, so the licence and
        /// EULA check is skipped. Every field PrepareTest and StartTest use must therefore be set
        /// here by hand, or it stays null.
        /// </summary>
        private CommandLineTestStart Make(params string[] args)
        {
            var start = (CommandLineTestStart)FormatterServices.GetUninitializedObject(typeof(CommandLineTestStart));
            Field("_arguments").SetValue(start, args);
            Field("_spinerArray").SetValue(start, new[] { '-', '\\', '|', '/' });
            Field("_vsiParams").SetValue(start, new List<VSIParam>());
            Field("inputValidation").SetValue(start, new ValidationManager());
            typeof(CommandLineTestStart).GetMethod("ConstructValidArgumentsList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(start, null);
            // In a test that calls Make twice, the new Tee wraps the earlier one as Console.Out,
            // so both keep collecting. Only the newest one is asserted on.
            output = new Tee(Console.Out);
            // Synchronized because StartTest may print from its own thread while the test thread
            // reads the text.
            Console.SetOut(TextWriter.Synchronized(output));
            return start;
        }

        /// <summary>
        /// Returns null for an unknown name, so a renamed field fails at SetValue in Make rather
        /// than later.
        /// </summary>
        private static FieldInfo Field(string name)
        {
            return typeof(CommandLineTestStart).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>
        /// The condition is checked before the first sleep. It gives up after 601 misses of 100 ms,
        /// about a minute, with the message "what".
        /// </summary>
        private static void Until(Func<bool> condition, string what)
        {
            for (int i = 0; !condition(); i++)
            {
                if (i > 600) throw new TimeoutException(what);
                Thread.Sleep(100);
            }
        }

        private static Process StartProgram(string exe)
        {
            // The path is quoted so a share path with spaces reaches mono as one argument.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            // MONO_IOMAP=all lets the Windows-style paths and case used by these programs resolve
            // under mono.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["temp"] = Path.GetTempPath();
            return Process.Start(start);
        }

        [Fact]
        public void TestnameStartsTheTestOnceTheSessionMonitorAndTheLaunchersAreReady()
        {
            // When Child.Start returns true the body is left to it, and this run ends here. Every
            // test below opens the same way.
            if (Child.Start(this)) return;
            Load();
            // Enough users for the capacity check of a one-launcher, ten-session scenario.
            Set.VSILicense.LicenseInformation.MaxUsers = 10;
            // Renamed so the launcher's status file is localhost.txt, which is asserted below.
            Set.DataLaunchers.LaunchersList.Single(l => l.Name == "LA01").Name = "localhost";
            Set.DataLaunchers.SaveLaunchers();
            // The session monitor (SessionMonitor) and the launcher agent stand-in, laid into the share as the suite starts them.
            string launcherDir = Path.Combine(Share, "_VSI_Binaries", "Launcher");
            Directory.CreateDirectory(launcherDir);
            // File.Copy throws on an existing file, so this relies on an empty launcher folder in
            // a fresh share.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(typeof(Child).Assembly.Location)))
                File.Copy(file, Path.Combine(launcherDir, Path.GetFileName(file)));
            string heartbeat = Config("_SessionMonitorStatus", "Running.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(heartbeat));
            File.WriteAllText(heartbeat, "");
            File.SetLastWriteTime(heartbeat, DateTime.Now.AddMinutes(-1));   // left by a monitor that has ended

            CommandLineTestStart console = Make("-testname", "Run1");
            console.PrepareTest();
            Assert.True(console.TestReadyToStart, output.ToString());
            Thread starting = new Thread(console.StartTest);
            starting.IsBackground = true;   // a failure below ends the child process with its message
            starting.Start();
            Process monitor = null, agent = null;
            try
            {
                // StartTest writes VSI.PrepTest before it starts waiting, so the waits below begin
                // from a known point.
                Until(() => File.Exists(Path.Combine(Share, "VSI.PrepTest")), "prepared test");
                // Still running after 1.5 s means the minute-old heartbeat was not taken for a
                // live monitor.
                Assert.False(starting.Join(1500), "an old heartbeat counts as a running monitor");
                monitor = StartProgram(Path.Combine(launcherDir, "SessionMonitor.exe"));
                // The text is matched exactly as the console prints it, spelling included.
                Until(() => output.ToString().Contains("Waiting for Lanchers to be ready."), "session monitor: " + output);
                Assert.False(starting.Join(1500), "started before the launcher was ready");
                // The active-test marker must not appear before a launcher reports ready.
                Assert.False(File.Exists(Path.Combine(Share, "!!!_Run1.IsActiveTest")));
                agent = StartProgram(Path.Combine(launcherDir, "Agent.exe"));
                Assert.True(starting.Join(30000), "launcher never ready: " + output);
            }
            finally
            {
                // Kills whatever is still running even when an assertion failed, so no mono
                // process outlives the test.
                foreach (Process p in new[] { monitor, agent }.Where(p => p != null && !p.HasExited))
                    p.Kill();
            }

            Assert.Contains("Test Run1 was successfully launched.", output.ToString());
            Assert.True(File.Exists(Config("_LauncherStatus", "OK", "localhost.txt")));
            Assert.False(File.Exists(Path.Combine(Share, "VSI.PrepTest")));
            // The marker holds a GUID as text, which is 36 hex digits and hyphens.
            Assert.Matches("^[0-9a-fA-F-]{36}$", File.ReadAllText(Path.Combine(Share, "!!!_Run1.IsActiveTest")));
            Assert.True(File.Exists(Path.Combine(Share, "_VSI_Logfiles", "Run1", "description.txt")));
            // CCL carries the command line with a trailing '#', while the in-memory setting has
            // none (compare the next test).
            Assert.Equal("RDPConnect.exe /server {server}#", Ini(Path.Combine(Share, "_VSI_Logfiles", "Run1", "VSILauncher.ini"), "Launcher", "CCL"));
            Assert.False(Set.WizardStartTest.preTestStarted);
        }

        [Fact]
        public void ProfileIsCopiedOverTheLiveConfigurationBeforeTheChecks()
        {
            if (Child.Start(this)) return;
            Load();
            Set.VSILicense.LicenseInformation.MaxUsers = 10;
            // The profile keeps the valid command line. Blanking it afterwards in the live
            // configuration means PrepareTest passes only if the profile is copied back before the
            // checks run.
            Set.Profiles.saveProfile("light");
            Set.TestSetupConnection.sCommandline = "";
            Set.TestSetupConnection.saveConfiguration();

            CommandLineTestStart console = Make("-testname", "Run1", "-profile", "light");
            console.PrepareTest();

            Assert.True(console.TestReadyToStart, output.ToString());
            Assert.Equal("RDPConnect.exe /server {server}#", Ini(Current("VSILauncher.ini"), "Launcher", "CCL"));
            Assert.Equal("RDPConnect.exe /server {server}", Set.TestSetupConnection.sCommandline);
            Assert.Equal("Run1", Set.WizardStartTest.testName);
        }

        [Fact]
        public void WrongOrMissingArgumentsPrintTheUsage()
        {
            if (Child.Start(this)) return;
            Load();
            Set.VSILicense.LicenseInformation.MaxUsers = 10;
            // No arguments, a -testname without a value, no -testname, a -profile without a value,
            // and an extra argument. Each must print the usage and refuse.
            foreach (string[] args in new[]
                     {
                         new string[0], new[] { "-testname" }, new[] { "-profile", "light" },
                         new[] { "-testname", "Run1", "-profile" }, new[] { "-testname", "Run1", "-profile", "light", "-x" },
                     })
            {
                CommandLineTestStart console = Make(args);
                console.PrepareTest();
                Assert.False(console.TestReadyToStart, string.Join(" ", args));
                // NewLine is normalised because under mono it is "\n", while the usage text is
                // matched with "\r\n".
                Assert.Contains("Usage:\r\nSelroNix.exe -testname \"Name Of The Test\"\r\nSelroNix.exe -testname \"Name Of The Test\" -profile \"light\"",
                                output.ToString().Replace(Environment.NewLine, "\r\n"));
            }
        }

        [Fact]
        public void PreparationStopsOnValidatorErrorsAndOnMissingSettings()
        {
            if (Child.Start(this)) return;
            Load();
            CommandLineTestStart console = Make("-testname", "Run1");
            console.PrepareTest();
            Assert.False(console.TestReadyToStart);
            // With no user count set, the licence capacity check fails first. Its text comes from
            // MLT, so it matches whatever language is loaded.
            Assert.Contains("Error:" + Environment.NewLine + Set.MLT.UpdateText("LicenseMaxUsersTooLowText"), output.ToString());

            Set.VSILicense.LicenseInformation.MaxUsers = 10;
            Set.TestSetupConnection.sCommandline = "";
            console = Make("-testname", "Run1");
            console.PrepareTest();
            Assert.False(console.TestReadyToStart);
            Assert.Contains("Configuration error.", output.ToString());
            Assert.Contains("No command line configured.", output.ToString());
            // The loaded configuration has an Office version, so only the command line is
            // reported.
            Assert.DoesNotContain("No Office selected.", output.ToString());
        }

        [Fact]
        public void StartIsRefusedForAUsedNameAndWhileATestIsRunning()
        {
            if (Child.Start(this)) return;
            Load();
            Set.VSILicense.LicenseInformation.MaxUsers = 10;
            Directory.CreateDirectory(Path.Combine(Share, "_VSI_Logfiles", "Used"));
            CommandLineTestStart console = Make("-testname", "Used");
            console.PrepareTest();
            console.StartTest();
            // This message uses a bare "\n", not Environment.NewLine.
            Assert.Contains("Could not start the test:\nthe specified testname already exists", output.ToString());

            File.WriteAllText(Path.Combine(Share, "!!!_Other.IsActiveTest"), "guid");
            console = Make("-testname", "Run1");
            console.PrepareTest();
            console.StartTest();
            Assert.Contains("Could not start the test:\nan active test is running", output.ToString());
            // A refused start leaves neither the prepared test nor a log folder behind.
            Assert.False(File.Exists(Path.Combine(Share, "VSI.PrepTest")));
            Assert.False(Directory.Exists(Path.Combine(Share, "_VSI_Logfiles", "Run1")));
        }
    }
}
