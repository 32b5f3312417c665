using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

// One share and one VSI.ini beside this exe: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Suite.Tests
{
    /// <summary>
    /// Runs each test in a process of its own, started as "mono Suite.Tests.exe Class Method": the
    /// suite's libraries read VSI.ini and DataFiles beside the program's exe (Application.StartupPath),
    /// which in the test host is the host's folder, and DataManager loads a data set once per process.
    /// </summary>
    public static class Child
    {
        private static bool inChild;

        public static int Main(string[] args)
        {
            inChild = true;
            try
            {
                Type type = typeof(Child).Assembly.GetType(args[0], true);
                type.GetMethod(args[1]).Invoke(Activator.CreateInstance(type), null);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return 1;
            }
            finally
            {
                if (Suite.Share != null && Directory.Exists(Suite.Share))
                    Directory.Delete(Suite.Share, true);
            }
        }

        /// <summary>
        /// In the test host: runs the calling test in a child process, fails when it fails, and
        /// returns true. In the child: returns false, so the test's body runs.
        /// </summary>
        public static bool Start(object test, [CallerMemberName] string method = null)
        {
            if (inChild)
                return false;
            string exe = typeof(Child).Assembly.Location;
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + test.GetType().FullName + " " + method)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(exe),
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process child = Process.Start(start))
            {
                var output = child.StandardOutput.ReadToEndAsync();
                if (!child.WaitForExit(180 * 1000))
                {
                    child.Kill();
                    throw new TimeoutException(method + " did not end");
                }
                Assert.True(child.ExitCode == 0, output.Result);
            }
            return true;
        }
    }
}
