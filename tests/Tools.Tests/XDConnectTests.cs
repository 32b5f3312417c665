using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Tools.Tests
{
    /// <summary>The web interface: the pages of XDPages served on 127.0.0.1; every request is noted.</summary>
    sealed class WebInterface : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();
        public readonly string Url;

        public WebInterface()
        {
            // Port 0 asks the OS for a free port, which is released so HttpListener can bind it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            // Background, so the serving thread never keeps the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, which ends the loop.
                try { context = listener.GetContext(); } catch { return; }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                lock (Requests)
                    Requests.Add(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + (body == "" ? "" : " " + body));
                string file = Path.Combine(Programs.Dir, "XDPages", context.Request.Url.AbsolutePath.TrimStart('/'));
                // Everything not .html goes out as an ICA file, as launch.ica must.
                context.Response.ContentType = file.EndsWith(".html") ? "text/html" : "application/x-ica";
                byte[] page = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
                // An unknown page gets an empty 404.
                context.Response.StatusCode = File.Exists(file) ? 200 : 404;
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            }
        }

        public void Dispose() { listener.Close(); }
    }

    public class XDConnectTests : IDisposable
    {
        const string LauncherKey = @"SOFTWARE\IxteVo\VSI Launcher";
        /// <summary>
        /// Read before the constructor overwrites it, so Dispose can put it back; null when the key
        /// or value is absent.
        /// </summary>
        readonly object savedShare = Registry.CurrentUser.OpenSubKey(LauncherKey)?.GetValue("VSIShare");
        readonly string share = Programs.NewFolder();
        readonly WebInterface web = new WebInterface();

        public XDConnectTests()
        {
            Registry.CurrentUser.CreateSubKey(LauncherKey).SetValue("VSIShare", share);
            File.WriteAllText(Path.Combine(share, "!!!_Run1.IsActiveTest"), "");
        }

        public void Dispose()
        {
            web.Dispose();
            if (savedShare == null)
                Registry.CurrentUser.DeleteSubKeyTree(LauncherKey, false);
            else
                Registry.CurrentUser.CreateSubKey(LauncherKey).SetValue("VSIShare", savedShare);
            Directory.Delete(share, true);
        }

        void Connect(string args)
        {
            Type program = Type.GetType("XDConnect.Program, XDConnect");
            // Main is private and static; the arguments are split on single spaces, so no value
            // here may hold one.
            program.GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { args.Split(' ') });
        }

        [Fact]
        public void LogsOnStartsTheResourceLogsOffAndAppendsTheTimings()
        {
            Connect("-s " + web.Url + "login.html -u bob -p pw -d CORP -r Desktop1 -t1 0 -t2 0");

            Assert.Equal(new[]
            {
                "GET /login.html",
                "POST /resources.html LoginType=explicit&user=bob&password=pw&domain=CORP&Log%20On=Log%20On",
                "GET /frame.html",
                "GET /launch.ica?app=Desktop1",
                "GET /loggedoff.html",
            }, web.Requests);
            string line = File.ReadAllLines(Path.Combine(share, "_VSI_Logfiles", "Run1", "Results", "XDconnetor", "Times.log")).Single();
            // One line per run: timestamps and the duration of each step in order.
            Assert.Matches(@"^[^,]+,\d+,0,Desktop1,bob,000001,StartingIE,\d+,LoadingSite,\d+,LoggingIn,\d+,StartingResource,\d+,ClosingIe,\d+$", line);
        }

        [Fact]
        public void NoClickAndDontLogoffOnlyLogOn()
        {
            Connect("-s " + web.Url + "login.html -u bob -p pw -d LAB -noclick -dontlogoff -t1 0 -t2 0");

            Assert.Equal(new[] { "GET /login.html", "POST /resources.html LoginType=explicit&user=bob&password=pw&domain=LAB&Log%20On=Log%20On", "GET /frame.html" }, web.Requests);
        }

        [Fact]
        public void WithoutTheLogonTextNothingIsEntered()
        {
            Connect("-s " + web.Url + "loggedoff.html -u bob -p pw -t3 1");

            Assert.Equal(new[] { "GET /loggedoff.html" }, web.Requests);
            // No Logfiles folder means no timing was written when the logon page never showed.
            Assert.False(Directory.Exists(Path.Combine(share, "_VSI_Logfiles")));
        }

        [Fact]
        public void MissingRequiredArgumentsOpenNoPage()
        {
            Connect("-s " + web.Url + "login.html -u bob -r Desktop1");

            // Without -p the program stops before its first request.
            Assert.Empty(web.Requests);
        }
    }
}
