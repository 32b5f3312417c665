using System;
using System.Diagnostics;
using System.IO;

namespace Connectors.Tests
{
    // Runs a built connector as its start command does: mono, MONO_IOMAP=all, TEMP set, stubs/shell first on PATH
    // (the xdg-open and Cmdkey.exe stand-ins), in a fresh folder that holds TEMP and C:\windows\System32.
    public class Connector
    {
        public string Temp;
        public string Output;
        public int ExitCode;

        public static Connector Run(string exe, string args)
        {
            Connector run = new Connector();
            string dir = Path.Combine(Path.GetTempPath(), "connectors_" + Path.GetRandomFileName());
            run.Temp = Path.Combine(dir, "temp");
            Directory.CreateDirectory(run.Temp);
            Directory.CreateDirectory(Path.Combine(dir, "C:", "windows", "System32"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, exe) + "\" " + args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.WorkingDirectory = dir;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["TEMP"] = run.Temp;
            info.EnvironmentVariables["PATH"] = Path.GetFullPath(Path.Combine(bin, "../../../../stubs/shell")) + ":" + Environment.GetEnvironmentVariable("PATH");
            using (Process p = Process.Start(info))
            {
                var err = p.StandardError.ReadToEndAsync();
                run.Output = (p.StandardOutput.ReadToEnd() + err.Result).Replace("\r", "");
                p.WaitForExit();
                run.ExitCode = p.ExitCode;
            }
            return run;
        }

        // The files the xdg-open stand-in was asked to open
        public string[] Opened()
        {
            string log = Path.Combine(Temp, "opened-files.log");
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }
    }
}
