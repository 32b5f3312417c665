/*
 * Console tool that commits a chosen number of megabytes of unmanaged memory, holds it for a set
 * number of seconds, and then frees it. Main first refuses to run on a machine whose server
 * features include the role ID held in RdsRoleID. Next, parseParameters fills the static fields
 * bytesToWrite, timeToHold, percentage and verbose. Main then allocates one 1 MiB block per
 * requested megabyte, while a background thread keeps reading those blocks for the hold period.
 * Finally Main stops that thread and releases every block.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;

namespace CaltaZo
{
    class Program
    {
        /// <summary>
        /// Counts megabytes, not bytes. Main allocates one 1 MiB block for each unit.
        /// </summary>
        private static long bytesToWrite = 0;
        private static long timeToHold = 0;
        /// <summary>
        /// Fraction of available memory used by -a. It stays 1.0 unless -p sets it.
        /// </summary>
        private static double percentage = 1.0;
        private static bool verbose = false;
        private const int RdsRoleID = 130;

        unsafe static void Main(string[] args)
        {
            // Exits after a five-second pause when the role is present, so the message stays
            // readable before the console closes.
            if (CheckForRDS(RdsRoleID))
            {
                Console.WriteLine("Machine has RDSH role and will not execute MemoryEater");
                Thread.Sleep(5000);
                return;
            }
            if (parseParameters(args))
            {

                int bytes = 1048576;
                long totalMegabytes = bytesToWrite;
                // One pointer slot per megabyte. Each slot keeps its block's address until the
                // final free loop.
                byte*[] handles = new byte*[totalMegabytes];


                if (verbose)
                {
                    Console.WriteLine("Memory before : " + Convert.ToInt64(Process.GetCurrentProcess().PrivateMemorySize64 / 1024 / 1024) + " MB ");

                    Console.Write("Allocating another: ");
                }
                try
                {
                    for (int i = 0; i < totalMegabytes; i++)
                    {
                        handles[i] = (byte*)Marshal.AllocHGlobal(bytes).ToPointer();

                        // Writing every byte makes the process actually commit the pages, not just
                        // reserve the address range.
                        for (int j = 0; j < bytes; j++)
                        {
                            handles[i][j] = 1;
                        }
                        if (verbose)
                        {
                            // Prints the remaining megabytes, then backspaces over exactly that
                            // text so the next count overwrites it in place. For example, "12 MB "
                            // is six characters, so six backspaces follow.
                            Console.Write(totalMegabytes - i - 1 + " MB ");
                            long x = totalMegabytes - i - 1;
                            for (int h = 0; h < (x.ToString() + " MB ").Length; h++)
                            {
                                Console.Write("\b");
                            }

                        }
                    }
                }
                finally
                {
                    // Work with handles to avoid an aggressive optimizer from doing the work unnecessarily.
                    ManualResetEvent mreStop = new ManualResetEvent(false);
                    // Runs until mreStop is set. It walks through the blocks one after another and
                    // checks every byte of each, so all allocated pages keep being read.
                    Thread t2 = new Thread(() =>
                    {
                        int ctr = 0;
                        while (!mreStop.WaitOne(0, false))
                        {
                            for (int i = 0; i < bytes; i++)
                            {
                                if (handles[ctr % handles.Length][i] != 1)
                                    throw new InvalidOperationException();
                            }
                            ctr++;
                            // Keeps the counter below int.MaxValue so the increment cannot
                            // overflow. The ctr % handles.Length index still cycles through the
                            // blocks.
                            ctr %= int.MaxValue - 10240;
                        }
                    })
                    {
                        IsBackground = true
                    };
                    t2.Start();



                    if (verbose)
                    {
                        Console.WriteLine();
                        Console.WriteLine("Memory after  : " + Convert.ToInt64(Process.GetCurrentProcess().PrivateMemorySize64 / 1024 / 1024) + " MB ");
                        Console.WriteLine("Finished allocating " + bytesToWrite + " MB memory.");

                        Console.Write("Keeping memory for another: ");
                    }


                    Stopwatch stopWatch = Stopwatch.StartNew();

                    // Polls every 100 ms until timeToHold seconds have elapsed. For example, -t 30
                    // ends the loop once at least 30000 ms have passed.
                    while (true)
                    {
                        int l = 0;
                        if (verbose)
                        {
                            Console.Write(timeToHold * 1000 - stopWatch.ElapsedMilliseconds + " ms ");
                            // Records the length of the text just printed, so the backspaces after
                            // the sleep erase exactly that text.
                            l = (timeToHold * 1000 - stopWatch.ElapsedMilliseconds + " ms ").Length;
                        }
                        if (stopWatch.ElapsedMilliseconds >= timeToHold * 1000)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                        if (verbose)
                        {
                            for (int n = 0; n < l; n++)
                            {
                                Console.Write("\b");
                            }
                        }
                    }

                    // The checking thread must stop and be joined before the blocks are freed,
                    // because it reads from them.
                    mreStop.Set();
                    t2.Join();

                }
                try
                {
                    for (int i = 0; i < totalMegabytes; i++)
                    {
                        Marshal.FreeHGlobal(new IntPtr(handles[i]));
                    }

                }
                finally
                {
                    if (verbose)
                    {
                        Console.WriteLine();
                        // Uses integer division, so the figure is in whole megabytes with the
                        // remainder dropped.
                        Console.WriteLine("Memory at the end : " + Convert.ToInt64(Process.GetCurrentProcess().PrivateMemorySize64 / 1024 / 1024));
                        Console.WriteLine("All allocated memory freed.");

                    }
                }
            }
            else
            {
                help();
            }
        }


        private static bool parseParameters(string[] args)
        {
            bool mbSet = false;
            // Needs at least four arguments, given as switch/value pairs. Every switch, including
            // -a and -v, must therefore be followed by a value token; only -p, -mb and -t read
            // theirs.
            if (args.Length > 3 && args.Length % 2 == 0)
            {
                for (int i = 0; i < args.Length; i += 2)
                {
                    switch (args[i])
                    {
                        case "-a":
                            // Reads the system's currently available megabytes and scales them by
                            // the current percentage.
                            PerformanceCounter ramCounter = new PerformanceCounter("Memory", "Available MBytes");
                            bytesToWrite = Convert.ToInt64(Convert.ToInt64(ramCounter.NextValue()) * percentage);
                            if (bytesToWrite < 1)
                            {
                                help();
                                return false;
                            }
                            mbSet = true;
                            break;
                        case "-p":
                            // "-p 60" gives 0.6. If -a has already run, the existing amount is
                            // rescaled. If -p comes first, the -a case picks up the new percentage
                            // instead. Either order applies the percentage once.
                            percentage = double.Parse(args[i + 1]) / 100;
                            if (mbSet)
                            {
                                bytesToWrite = Convert.ToInt64(bytesToWrite * percentage);
                            }
                            break;
                        case "-mb":
                            // mbSet is only set by -a, so -mb is ignored after -a. However, an -a
                            // that appears later still overwrites a value given by -mb.
                            if (mbSet)
                            {
                                Console.WriteLine("The available memory is automatically detected, skipping the set method");
                            }
                            else
                            {
                                bytesToWrite = long.Parse(args[i + 1]);
                                if (bytesToWrite < 1)
                                {
                                    help();
                                    return false;
                                }
                            }
                            break;
                        case "-t":
                            // Seconds. The hold loop multiplies this by 1000 to compare against
                            // elapsed milliseconds.
                            timeToHold = long.Parse(args[i + 1]);
                            break;
                        case "-v":
                            verbose = true;
                            break;
                        // Any unknown switch makes the whole parse fail, and Main then shows help.
                        default:
                            return false;


                    }
                }
                return true;
            }
            return false;
        }

        private static void help()
        {
            Console.Out.WriteLine("Welcome to JALDANIX memory writing tool");
            Console.Out.WriteLine("");
            Console.Out.WriteLine("Parameters to use:");
            Console.Out.WriteLine("\t-mb <value> - \tto specify in MB how much memory needs to be written,{0}\t\t\tminimal value 1", Environment.NewLine);
            Console.Out.WriteLine("\t-t  <value> - \tto specify in seconds the time the memory need{0}\t\t\tto be occupied", Environment.NewLine);
            Console.Out.WriteLine("\t-a  1       - \tto specify automatically how much memory needs to be written{0}\t\t\tto be occupied", Environment.NewLine);
            Console.Out.WriteLine("\t-p  <value> - \tto specify the percentage of the total available{0}\t\t\tmemory that needs to be written, only in combination with -a{0}\t\t\tSpecify the whole numbers, so -p 60 for 60 %", Environment.NewLine);
            Console.Out.WriteLine("");
        }

        /// <summary>
        /// Returns true when any Win32_ServerFeature instance reported by WMI has an ID equal to
        /// roleId. A ManagementException during the query is treated as the role being absent.
        /// </summary>
        private static bool CheckForRDS(uint roleId)           
        {
            

            try
            {
                using (var srvFeature = new System.Management.ManagementClass("Win32_ServerFeature"))
                    foreach (var inst in srvFeature.GetInstances())
                        if ((uint)inst["ID"] == roleId)
                            return true;
            }
            catch (System.Management.ManagementException)
            {
                return false;
            }
            return false;
        }
        


    }

}
