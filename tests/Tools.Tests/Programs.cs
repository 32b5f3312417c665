using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tools.Tests
{
    /// <summary>Starts the programs as their start commands do, and drives forms on their own UI thread.</summary>
    static class Programs
    {
        public static string Dir { get { return Path.GetDirectoryName(typeof(Programs).Assembly.Location); } }

        public static string NewFolder()
        {
            // lower case: the session monitor lower-cases the share path it reads from its ini file
            string dir = Path.Combine(Path.GetTempPath(), "tools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Runs "mono X.exe args" with MONO_IOMAP=all (and extra variables); returns exit code and output.</summary>
        public static (int Code, string Output) Run(string exe, string args, int timeoutSeconds, params string[] environment)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, exe) + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Dir,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            for (int i = 0; i < environment.Length; i += 2)
                start.EnvironmentVariables[environment[i]] = environment[i + 1];
            using (Process process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(timeoutSeconds * 1000))
                {
                    process.Kill();
                    throw new TimeoutException(exe + " " + args + " did not end");
                }
                return (process.ExitCode, output.Result);
            }
        }

        /// <summary>Runs the action on a new STA thread (a UI thread of its own, as a program's main thread is).</summary>
        public static void OnUiThread(Action action, int timeoutSeconds = 60)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(timeoutSeconds * 1000))
                throw new TimeoutException("the UI thread did not finish");
            if (failure != null)
                throw new Exception("on the UI thread: " + failure.Message, failure);
        }

        /// <summary>Pumps messages until the condition holds or the time runs out.</summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutSeconds)
        {
            DateTime until = DateTime.Now.AddSeconds(timeoutSeconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                    return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
