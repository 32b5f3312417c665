/*
 * Starts the application after checking that it is the only running instance and that the
 * installed .NET version is new enough. An assembly resolve handler set up before any other work
 * shows a message and ends the process when the chart controls or a core library cannot be loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorreVan.Forms;
using Login.Libraries.Library;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace NorreVan
{
    static class Progra
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // RealMain is a separate method so that the assemblies its body uses are loaded when
            // it is compiled, after this handler is registered.
            AppDomain.CurrentDomain.AssemblyResolve += Progra.AppDomain_AssemblyResolve;
            RealMain(args);

        }

        static void RealMain(string[] args)
        {
            var dotProcesses = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location));
            var count = dotProcesses.Count();
            // The list includes this process, so more than one match means another copy is already
            // running.
            var isRunning = count > 1;

            if (isRunning)
            {
                MessageBox.Show("Application is already running.");
                return;
            }

            var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP"); 
            var subkeyNames = key.GetSubKeyNames();
            // Takes the last subkey under NDP, drops its first character and parses the rest, so
            // "v3.5" becomes 3.5 whatever the local number format.
            var dotNetVersion = Convert.ToDouble(subkeyNames[(subkeyNames.Length - 1)].Remove(0, 1), CultureInfo.InvariantCulture);

            // For example, 3.5 or 4 is above 3.2, so the main form runs.
            if (dotNetVersion > 3.2)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain());
            }
            else
            {
                MessageBox.Show("This program requires .Net 3.5.\nPlease install .Net 3.5.\n", "Wrong .Net version", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private static Assembly AppDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Any failed load whose name contains DataVisualization ends the process, each check
            // using its own exit code.
            if (args.Name.Contains("DataVisualization"))
            {
                MessageBox.Show("This program requires the Microsoft Chart Controls for Microsoft .NET Framework 3.5.\nPlease install the Microsoft Chart Controls for Microsoft .NET Framework 3.5.\n", "Wrong .Net version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(2000);
            }
            if (args.Name.Contains("Core"))
            {
                MessageBox.Show("This program requires .Net 3.5.\nPlease install .Net 3.5.\n", "Wrong .Net version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(2001);
            }
            // For any other name, returning null lets the load fail in the usual way.
            return null;
        }

    }
}
