using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Connectors.Tests
{
    // The StoreFront stand-in, started once for these tests on a free port of 127.0.0.1
    public class StoreFrontServer : IDisposable
    {
        public string Url;
        private Process server;

        public StoreFrontServer()
        {
            // Port 0 lets the system pick a free port, and the listener is stopped at once so the
            // server process can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // mono runs the server executable that sits beside the test assembly, with the port as
            // its only argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StoreFrontServer.exe") + "\" " + port);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            server = Process.Start(info);
            // This waits for the server's first output line before any test sends a request.
            server.StandardOutput.ReadLine();
            Url = "http://127.0.0.1:" + port + "/Citrix/Store";
        }

        public void Dispose()
        {
            // The server ends on "quit" read from its standard input, and one that has not exited
            // within 10 s is killed.
            server.StandardInput.WriteLine("quit");
            if (!server.WaitForExit(10000)) server.Kill();
        }
    }

    /// <summary>
    /// IClassFixture gives all tests in this class one shared server, and xUnit disposes it after
    /// the last test.
    /// </summary>
    public class SFConnectTests : IClassFixture<StoreFrontServer>
    {
        private string url;

        public SFConnectTests(StoreFrontServer server)
        {
            url = server.Url;
        }

        [Fact]
        public void ListsTheResourcesOfTheStore()
        {
            Connector run = Connector.Run("SFConnect.exe", "/url " + url + " /user alice /password 'Passw0rd!' /getresources");

            Assert.Equal(0, run.ExitCode);
            // Resources are listed in the server's order after a blank line, each indented by two
            // spaces.
            Assert.Contains("Available resources:\n\n  Notepad\n  Calculator\n  Windows Desktop\n", run.Output);
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            Connector run = Connector.Run("SFConnect.exe", "/url " + url + " /user alice /password wrong /getresources");

            // A refused logon gives exit code 10, and no resource name is printed.
            Assert.Equal(10, run.ExitCode);
            Assert.Contains("Error gathering resources", run.Output);
            Assert.DoesNotContain("Notepad", run.Output);
        }

        [Fact]
        public void LaunchesAResourceThroughItsIcaFile()
        {
            // The resource name matches regardless of case: 'windows desktop' launches Windows
            // Desktop.
            Connector run = Connector.Run("SFConnect.exe", "/url " + url + " /user bob /password Secret123 /resource 'windows desktop' /color 256 /display seamless /silent");

            Assert.Equal(0, run.ExitCode);
            string ica = Assert.Single(run.Opened());
            // The .ica file is written to the run's temporary folder and opened from there.
            Assert.Equal(run.Temp, Path.GetDirectoryName(ica));
            Assert.EndsWith(".ica", ica);
            string[] lines = File.ReadAllLines(ica);
            Assert.Contains("InitialProgram=#Windows Desktop", lines);
            Assert.Contains("Username=bob", lines);
            Assert.Contains("colourDepth=256", lines);
            Assert.Contains("display=seamless", lines);
        }

        [Fact]
        public void ListsTheAuthenticationProtocols()
        {
            Connector run = Connector.Run("SFConnect.exe", "/url " + url + " /getprotocols");

            Assert.Equal(0, run.ExitCode);
            Assert.EndsWith("Valid protocols for this StoreFront site:\n\n  ExplicitForms\n", run.Output);
        }
    }
}
