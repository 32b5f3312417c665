// Stand-in for the launcher agent, <share>\_VSI_Binaries\Launcher\Agent.exe, which runs on a launcher machine.
// The start-test wizard (MideZa_Management_Suite wzdSTStep6) starts it without arguments for a launcher that is this machine and then
// polls <share>\_VSI_Configuration\_LauncherStatus, where Login.Libraries.Management StartTest has put an empty Prep\<launcher>.txt for
// every enabled launcher. The real agent readies the launcher for the test; this one only reports it ready: it
// waits until a Prep file of this machine is there, moves each such file to OK\ and exits. A launcher is this
// machine when its name is localhost, 127.0.0.1, the machine name or one of its addresses, as the wizard decides.
// The share is its own folder with \_VSI_Binaries\Launcher taken off, as the session monitor finds it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace Agent
{
    class Program
    {
        static int Main(string[] args)
        {
            char DS = Path.DirectorySeparatorChar;
            string appPath = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd(DS);
            string share = appPath.Replace(DS + "_VSI_Binaries" + DS + "Launcher", "");
            string statusDir = share + DS + "_VSI_Configuration" + DS + "_LauncherStatus" + DS;

            List<string> localNames = new List<string> { "localhost", "127.0.0.1", Environment.MachineName.ToLower() };
            foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                localNames.Add(ip.ToString().ToLower());
            }

            Console.WriteLine("Agent: launcher status in " + statusDir);
            while (true)
            {
                bool moved = false;
                if (Directory.Exists(statusDir + "Prep"))
                {
                    foreach (string prepFile in Directory.GetFiles(statusDir + "Prep", "*.txt"))
                    {
                        string launcher = Path.GetFileNameWithoutExtension(prepFile);
                        if (localNames.Contains(launcher.ToLower()))
                        {
                            File.Move(prepFile, statusDir + "OK" + DS + Path.GetFileName(prepFile));
                            Console.WriteLine("Agent: launcher " + launcher + " ready");
                            moved = true;
                        }
                    }
                }
                if (moved)
                {
                    return 0;
                }
                Thread.Sleep(500);
            }
        }
    }
}
