/*
 * Turns command-line switches into a Remote Desktop connection file, launches it, and tidies up
 * afterwards. Main registers the switches, seeds default settings into the shared RDPSettings list
 * and parses the arguments. ParseRDPSettings then overlays any template file and maps each switch
 * onto name/type/value entries through AddRDPSetting, which replaces entries by name so later
 * writes win. If the parse status is still OK, gateway credentials may be stored with cmdkey,
 * WriteRDPSettings writes the list to a file under TEMP, and StartRDPFile opens it. A second
 * thread then waits, deletes the file unless it is to be kept, and restores any registry value
 * that /nowarning changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;

namespace RDPConnect
{
    class Program
    {
        /// <summary>
        /// Configured and filled with switch definitions in Main; DisplayHelp uses the same
        /// instance to print usage.
        /// </summary>
        private static ArgumentParser CmdArgs = new ArgumentParser();
        /// <summary>
        /// Holds the parsed Arguments dictionary and the Status code. ParseRDPSettings can
        /// overwrite Status after parsing (missing template, bad /display, gateway without server),
        /// so Main reads Status only after that call.
        /// </summary>
        private static ArgumentParser.ArgumentParseResult CmdParseResult = new ArgumentParser.ArgumentParseResult();
        /// <summary>
        /// Ordered list that WriteRDPSettings writes one line per entry. AddRDPSetting keeps names
        /// unique (case-insensitive, trimmed), and a replaced entry keeps its original position, so
        /// the defaults seeded in Main stay at the top of the file.
        /// </summary>
        private static List<RDPSetting> RDPSettings = new List<RDPSetting>();
        /// <summary>
        /// Set to true only by "/rdlogon provide"; Main then runs cmdkey before the file is
        /// written.
        /// </summary>
        private static Boolean EnterGatewayPassword = false;
        /// <summary>
        /// Passed as the prompt structure's window handle, so no owner window is given.
        /// </summary>
        private static IntPtr NullPtr = (IntPtr)0;

        /// <summary>
        /// OR-ed together as dwFlags in RDPPasswordEncrypt: no prompt UI may be shown, and the data
        /// is protected with the machine key rather than the current user's key.
        /// </summary>
        const int CRYPTPROTECT_UI_FORBIDDEN = 0x1;
        const int CRYPTPROTECT_LOCAL_MACHINE    = 0x4;

        /// <summary>
        /// Windows DPAPI entry point. It reads pDataIn, uses pOptionalEntropy and the prompt
        /// structure, and on success fills pDataOut with a buffer that the system allocates and the
        /// caller must free.
        /// </summary>
        [DllImport("Crypt32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern bool CryptProtectData(ref DATA_BLOB pDataIn, string szDataDescr, ref DATA_BLOB pOptionalEntropy,
        IntPtr pvReserved, ref CRYPTPROTECT_PROMPTSTRUCT pPromptStruct, int dwFlags, ref DATA_BLOB pDataOut);

        /// <summary>
        /// Sequential Unicode layout that mirrors the native prompt structure; cbSize must be set
        /// to the marshalled size before the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct CRYPTPROTECT_PROMPTSTRUCT
        {
            public int cbSize;
            public int dwPromptFlags;
            public IntPtr hwndApp;
            public String szPrompt;
        }

        /// <summary>
        /// Native byte-buffer descriptor: cbData is the length in bytes and pbData points to
        /// unmanaged memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct DATA_BLOB
        {
            public int cbData;
            public IntPtr pbData;
        }

        private enum Store
        {
            USE_MACHINE_STORE = 1,
            USE_USER_STORE = 2
        }

        /// <summary>
        /// One line of the connection file, written as Name:Type:Value, with a single type letter
        /// such as 'i', 's' or 'b'.
        /// </summary>
        private struct RDPSetting
        {
            public String Name;
            public char Type;
            public string Value;
        }

        /// <summary>
        /// Everything Cleanup needs, boxed into an object for Thread.Start. StoredValue is the
        /// registry value that existed before /nowarning overwrote it, or null if there was none.
        /// </summary>
        private struct BGJobArguments
        {
            public string RDPFile;
            public Boolean CacheRDPFile;
            public Boolean NoWarning;
            public object StoredValue;
            public string RDPServer;
            /// <summary>
            /// Seconds that Cleanup sleeps before deleting the file and restoring the registry.
            /// </summary>
            public int Timeout;
        }

        /// <summary>
        /// Returns 0 on success or when help is shown, 1 when any parse or settings error leaves a
        /// non-OK status, and 2 when no file name was free to write.
        /// </summary>
        static int Main(string[] args)
        {
            int ExitCode = 0;
            
            // Parser options are set before any AddArgument call so that every registration and
            // the later parse use them.
            CmdArgs.Strict = true;
            CmdArgs.ValidSplitChar = new string[] { "/", "-" };
            CmdArgs.ValueSeperator = new string[] { " " };
            CmdArgs.HelpArgument = new string[] { "?", "h" };

            // Each call passes the switch name, whether it takes a value, the allowed values
            // separated by "|" (or null for free text), a flag that is true only for server, the
            // help text and the placeholder shown in help. Main later reads Arguments["server"]
            // directly.
            CmdArgs.AddArgument("server", true, null, true, "The server to make the RDP connection to", "SERVER");
            CmdArgs.AddArgument("user", true, null, false, "Username to use during RDP connection (can be DOMAIN\\USER)", "USER");
            CmdArgs.AddArgument("password", true, null, false, "Password to use when making the RDP connection", "PASSWORD");
            CmdArgs.AddArgument("nowarning", false, null, false, "Suppress warnings if the publisher can't be verified", "");
            CmdArgs.AddArgument("admin", false, null, false, "Connect to the administrative session (Windows 2008 R2 and up)", "");
            CmdArgs.AddArgument("fullscreen", false, null, false, "Use full screen mode as resolution (the /display value will be ignored)", "");
            CmdArgs.AddArgument("scale", false, null, false, "Scale the session in the RDP window (Windows 2008 R2 and up)", "");
            CmdArgs.AddArgument("display", true, null, false, "The screen size to use for this RDP connection, split by x; for example: 800x600 (leave empty for fullscreen)", "SIZE");
            CmdArgs.AddArgument("usealldisplays", false, null, false, "Stretch the RDP connection over all available monitors", "");
            CmdArgs.AddArgument("span", false, null, false, "Used in combination with /usealldisplays; if the client OS is lower than Windows 7 and the server OS is lower than Windows 2008R2, use this setting to enable multi monitor support.", "");
            CmdArgs.AddArgument("color", true, "15bit|16bit|24bit|32bit", false, "The color depth to use for this connection", "COLORDEPTH");
            CmdArgs.AddArgument("hideconnectionbar", false, null, false, "Do not display the connection bar in fullscreen mode", "");
            CmdArgs.AddArgument("cbbtnhideminimize", false, null, false, "Hide the minimize button in the connection bar (Windows CE 5.0)", "");
            CmdArgs.AddArgument("cbbtnhidepin", false, null, false, "Hide the pin button in the connection bar (Windows CE 5.0)", "");
            CmdArgs.AddArgument("cbbtnhiderestore", false, null, false, "Hide the restore button in the connection bar (Windows CE 5.0)", "");
            CmdArgs.AddArgument("cbpinned", true, "true|false", false, "Pin the connection bar to the window (Windows CE 5.0)", "BOOL");
            CmdArgs.AddArgument("remoteaudio", true, "local|none|remote", false, "Remote audio playback mode; Play on this computer, Do not play or Play on remote computer", "AUDIOMODE");
            CmdArgs.AddArgument("remoterecording", true, "local|none", false, "Remote audio recording mode; Record from this computer or Do not record", "RECORDINGMODE");
            CmdArgs.AddArgument("windowskeys", true, "local|remote|fullscreenonly", false, "Apply Windows key combinations; On this computer, on the remote computer or Only when using the full screen", "KEYMODE");
            CmdArgs.AddArgument("mapclipboard", true, "true|false", false, "Redirect local clipboard to the RDP session", "BOOL");
            CmdArgs.AddArgument("mapcomports", true, "true|false", false, "Redirect local COM ports to the RDP session", "BOOL");
            CmdArgs.AddArgument("mapdrives", true, null, false, "Redirect defined local drives to the RDP session, specify each drive separated by \",\" (eg. C:,G:) or use \"ALL\" to connect all drives.", "DRIVES");
            CmdArgs.AddArgument("mapplugdrives", true, "true|false", false, "Redirect drives that are plugged in later (if the /mapdrives option is set to \"ALL\", this option is set to true by default)", "BOOL");
            CmdArgs.AddArgument("mapprinters", true, "true|false", false, "Redirect local printers to the RDP session", "BOOL");
            CmdArgs.AddArgument("mapsmartcards", true, "true|false", false, "Redirect smartcards to the RDP session", "BOOL");
            CmdArgs.AddArgument("mappnpdevices", false, null, false, "Redirect other supported PnP devices", "");
            CmdArgs.AddArgument("startprogram", true, null, false, "Start this program (path and filename) on connection", "PROGRAM");
            CmdArgs.AddArgument("startworkingfolder", true, null, false, "The working folder when starting the program (only applicable when the /startprogram is used)", "FOLDER");
            CmdArgs.AddArgument("connection", true, "modem|low|satellite|high|wan|lan", false, "The connection speed to optimize performance", "LINESPEED");
            CmdArgs.AddArgument("desktopbackground", true, "true|false", false, "Allow desktop background", "BOOL");
            CmdArgs.AddArgument("fontsmoothing", true, "true|false", false, "Allow font smoothing", "BOOL");
            CmdArgs.AddArgument("desktopcomposition", true, "true|false", false, "Allow desktop composition", "BOOL");
            CmdArgs.AddArgument("showdraggingcontent", true, "true|false", false, "Allow showing the window content while dragging", "BOOL");
            CmdArgs.AddArgument("animations", true, "true|false", false, "Allow menu and window animations", "BOOL");
            CmdArgs.AddArgument("visualstyles", true, "true|false", false, "Allow visual styles (themes)", "BOOL");
            CmdArgs.AddArgument("bitmapcaching", true, "true|false", false, "Allow persistent bitmap caching", "BOOL");
            CmdArgs.AddArgument("negotiatesecurity", true, "true|false", false, "Negotiate the security layer", "BOOL");
            CmdArgs.AddArgument("reconnect", true, "true|false", false, "Reconnect if the connection is dropped", "BOOL");
            CmdArgs.AddArgument("authenticationfail", true, "disconnect|warn|connect|none", false, "What to do when server authentication fails", "MODE");
            CmdArgs.AddArgument("rdgatewaymode", true, "none|auto|manual", false, "What kind of RD Gateway mode to use; No RD Gateway, Automatically detect or Manual entry (use the /rdgateway argument)", "MODE");
            CmdArgs.AddArgument("rdgateway", true, null, false, "Server name to use as RD Gateway", "SERVER");
            CmdArgs.AddArgument("rdlogon", true, "select|ask|smartcard|provide", false, "RD Gateway logon method; Allow me to select later, Ask for password (NTLM) or Smart card", "MODE");
            CmdArgs.AddArgument("rdbypasslocal", true, "true|false", false, "Bypass RD Gateway server for local addresses", "BOOL");
            CmdArgs.AddArgument("rdusecredentials", true, "true|false", false, "Use RD Gateway credentials for the remote computer", "BOOL");
            CmdArgs.AddArgument("rdgatewayUserLogin", true, null, false, "RD Gateway user.", "GATEUSER");
            CmdArgs.AddArgument("rdgatewayUserPassword", true, null, false, "RD Gateway password", "GATEPASSWORD");
	        // cacherdpfile and timeout are not mapped to file settings; StartRDPFile copies them
	        // into the Cleanup arguments.
	        CmdArgs.AddArgument("cacherdpfile", false, null, false, "Do not remove the generated RDP file after it has been launched", "");
            CmdArgs.AddArgument("timeout", true, null, false, "Number of seconds to wait before the RDP file is removed after launch", "SEC");
            CmdArgs.AddArgument("template", true, null, false, "Use the specified RDP file as template (only overwrite defined command line arguments)", "FILE");
	        CmdArgs.AddArgument("loadbalanceinfo", true, null, false, "Load-balancing information used to choose the best server for the client computer. For more information about LoadBalanceInfo", "loadbalanceinfo");

            // Defaults are added before parsing so that a template line or switch with the same
            // name replaces them in place instead of adding a second line.
            AddRDPSetting("desktopwidth", 'i', "1024");
            AddRDPSetting("desktopheight", 'i', "786");
            AddRDPSetting("administrative session", 'i', "0");
            AddRDPSetting("screen mode id", 'i', "1");
            AddRDPSetting("use multimon", 'i', "0");
            AddRDPSetting("displayconnectionbar", 'i', "1");
            AddRDPSetting("autoreconnection enabled", 'i', "0");

            CmdParseResult = CmdArgs.ParseArguments(args);
            // Help takes priority, so no file is written and nothing is launched, even if other
            // switches were given.
            if (CmdArgs.DisplayHelp)
            {
                DisplayHelp();
            }
            else
            {                
                // This must run before the status check, because it can change Status and because
                // it sets EnterGatewayPassword, which is read below.
                ParseRDPSettings();
                if (CmdParseResult.Status == ArgumentParser.ArgumentError.ArgumentParseOk)
                {
                    // Stores gateway credentials for the gateway host with cmdkey, so the client
                    // can use them when it connects.
                    if (EnterGatewayPassword)
                    {
                        // Split(':')[0] drops a port, so "gw:443" becomes "gw". A missing login or
                        // password goes through QuoteArgument(null) and becomes an empty quoted
                        // value.
                        string args1 = String.Format("/add:\"{0}\" /user:\"{1}\" /pass:\"{2}\"", QuoteArgument((CmdParseResult.Arguments.ContainsKey("rdgateway") ? CmdParseResult.Arguments["rdgateway"] : "").Split(':')[0]),
                                                                                                  QuoteArgument(CmdParseResult.Arguments.ContainsKey("rdgatewayUserLogin") ? CmdParseResult.Arguments["rdgatewayUserLogin"] : null),
                                                                                                  QuoteArgument(CmdParseResult.Arguments.ContainsKey("rdgatewayUserPassword") ? CmdParseResult.Arguments["rdgatewayUserPassword"] : null));

                        ProcessStartInfo psiStepOne = new ProcessStartInfo();
                        psiStepOne.WorkingDirectory = @"C:\windows\System32";
                        psiStepOne.FileName = "Cmdkey.exe"; // Specify exe name.
                        psiStepOne.Arguments = args1;
                        Process process = new Process();
                        process.StartInfo = psiStepOne;
                        process.Start();
                        // Waits for cmdkey to finish so the credential exists before the
                        // connection file is opened.
                        process.WaitForExit();
                    }


                    // The file name is built from the server value, so the same string appears in
                    // the "full address" line and in the file name.
                    string RDPFileToLaunch = WriteRDPSettings(CmdParseResult.Arguments["server"]);
                    // Null means that both the plain and the GUID-suffixed file names already
                    // existed in TEMP.
                    if (RDPFileToLaunch != null)
                    {
                        StartRDPFile(RDPFileToLaunch);
                    }
                    else
                    {
                        Console.WriteLine("ERROR: Couldn't create RDP file");
                        ExitCode = 2;
                    }
                }
                else
                {
                    String ErrorMessage = "";
                    // Maps the parser status, including the values set by ParseRDPSettings, to a
                    // one-line message.
                    switch (CmdParseResult.Status)
                    {
                        case ArgumentParser.ArgumentError.InvalidArguments: ErrorMessage = "invalid argument used";
                            break;
                        case ArgumentParser.ArgumentError.NotEnoughArguments: ErrorMessage = "not all mandatory arguments defined";
                            break;
                        case ArgumentParser.ArgumentError.ArgumentFileNotFound: ErrorMessage = "specified file was not found";
                            break;
                        default: ErrorMessage = "unknown error";
                            break;
                    }
                    Console.WriteLine("ERROR: {0}", ErrorMessage);
                    Console.WriteLine("Use \"RDPConnect.exe /?\" to display help");
                    ExitCode = 1;
                }
            }
            
            return ExitCode;
        }

        /// <summary>
        /// Escapes a value that the caller places inside double quotes on a Windows command line.
        /// Null gives "".
        /// </summary>
        private static String QuoteArgument(String Value)
        {
            if (Value == null) return "";
            // Backslashes directly before a quote are doubled and the quote is escaped: a"b
            // becomes a\"b, and x\"y becomes x\\\"y.
            String Escaped = Regex.Replace(Value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so that they do not escape the closing quote the
            // caller adds: ab\ becomes ab\\.
            return Regex.Replace(Escaped, @"(\\+)$", @"$1$1");
        }

        /// <summary>
        /// Insert or replace by name. The match ignores case and surrounding spaces; a match
        /// overwrites that slot with the new name spelling, type and value, and the loop stops at
        /// the first match. With no match the entry is appended, so for repeated template lines the
        /// last one wins.
        /// </summary>
        private static void AddRDPSetting(String Name, char Type, String Value)
        {
            Boolean Found = false;
            for (int i = 0; i < RDPSettings.Count; i++)
            {
                if (RDPSettings[i].Name.Trim().ToLower() == Name.Trim().ToLower())
                {
                    Found = true;
                    RDPSetting s = new RDPSetting();
                    s.Name = Name;
                    s.Type = Type;
                    s.Value = Value;
                    RDPSettings[i] = s;
                    break;
                }
            }

            if (!Found)
            {
                RDPSetting s = new RDPSetting();
                s.Name = Name;
                s.Type = Type;
                s.Value = Value;
                RDPSettings.Add(s);
            }
        }

        /// <summary>
        /// Prints the program name with the assembly's major.minor version and credit lines, then a
        /// dashed rule.
        /// </summary>
        private static void DisplayHeader()
        {
            Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            Console.WriteLine("\r\nRDPConnect v{0}.{1} (c) 2012 Example Corp", v.Major, v.Minor);
            Console.WriteLine("Created by: Jane Doe");
            // The rule is one character narrower than the console buffer, so the cursor does not
            // wrap before the following line breaks.
            for (int i = 0; i < Console.BufferWidth-1; i++)
            {
                Console.Write("-");
            }
            Console.Write("\r\n\r\n");
        }

        /// <summary>
        /// Header first, then the parser's own usage listing for every registered switch.
        /// </summary>
        private static void DisplayHelp()
        {
            DisplayHeader();
            CmdArgs.Help();
        }

        /// <summary>
        /// Builds RDPSettings in three stages: template lines, then one mapping per parsed switch,
        /// then settings that depend on several switches (drives, gateway, monitors), which are
        /// collected into locals during the loop and resolved after it.
        /// </summary>
        private static void ParseRDPSettings()
        {
            String BuildDrivesToRedirect = "";
            // Defaults to true, so with no drive switches at all the drive block below still
            // writes "DynamicDrives".
            Boolean MapPlugDrives = true;
            Boolean MultipleMonitors = false;
            Boolean FullscreenSpan = false;
            String RDGatewayMode = "";
            String RDGateway = "";
            // Set from /rdbypasslocal; it chooses gatewayusagemethod 2 (true) or 1 (false) for a
            // manual gateway.
            Boolean RDGatewayNTLM = true;

            if (CmdParseResult.Arguments.ContainsKey("template"))
            {
                if (File.Exists(CmdParseResult.Arguments["template"]))
                {
                    // The template is copied to a GUID-named temp file, read from there and
                    // deleted afterwards, so the source file is not kept open while it is read.
                    string TempFileName = Environment.GetEnvironmentVariable("TEMP") + @"\" + System.Guid.NewGuid().ToString() + ".rdp";
                    if (File.Exists(TempFileName)) File.Delete(TempFileName);
                    File.Copy(CmdParseResult.Arguments["template"], TempFileName);
                    using (StreamReader sr = new StreamReader(TempFileName))
                    {
                        String Line;
                        while ((Line = sr.ReadLine()) != null)
                        {
                            // The limit of 3 keeps colons inside the value: "full
                            // address:s:host:3389" gives "full address", "s" and "host:3389".
                            // Lines with fewer than three parts are skipped.
                            String[] RDPParts = Line.Split(new char[] { ':' }, 3);
                            if (RDPParts.Length == 3)
                            {
                                // The middle part must be exactly one character, or Convert.ToChar
                                // throws a FormatException and the run ends.
                                AddRDPSetting(RDPParts[0], Convert.ToChar(RDPParts[1]), RDPParts[2]);
                            }
                        }
                    }
                    File.Delete(TempFileName);
                }
                else
                {
                    // Only the status is set; the switch loop below still runs, and Main reports
                    // the error afterwards.
                    CmdParseResult.Status = ArgumentParser.ArgumentError.ArgumentFileNotFound;
                }
            }

            // Each switch present in the parsed dictionary is handled once. Switches that have no
            // case here (nowarning, cacherdpfile, timeout, template, rdgatewayUserLogin,
            // rdgatewayUserPassword) are read elsewhere.
            foreach (string Argument in CmdParseResult.Arguments.Keys)
            {
                switch (Argument)
                {
                    case "server":
                        AddRDPSetting("full address", 's', CmdParseResult.Arguments[Argument]);
                        break;
                    case "user":
                        AddRDPSetting("username", 's', CmdParseResult.Arguments[Argument]);
                        break;
                    case "password":
                        // The password is stored encrypted, as a hex string, under the 'b' type.
                        AddRDPSetting("password 51", 'b', RDPPasswordEncrypt(CmdParseResult.Arguments[Argument]));
                        break;
                    case "admin":
                        AddRDPSetting("administrative session", 'i', "1");
                        break;
                    case "display":
                        // "1280x1024" gives width 1280 and height 1024. "1280", "1280x1024x8" or a
                        // part that is not a number sets InvalidArguments and leaves the defaults
                        // in place.
                        String[] DisplayParts = CmdParseResult.Arguments[Argument].Split('x');
                        if (DisplayParts.Length == 2)
                        {
                            int i;
                            int j;
                            i = 1024;
                            j = 786;
                            // The starting values of i and j are overwritten by TryParse whether
                            // it succeeds or not; the setting is written only when both parts
                            // parse.
                            if (int.TryParse(DisplayParts[0], out i) && int.TryParse(DisplayParts[1], out j))
                            {
                                AddRDPSetting("desktopwidth", 'i', Convert.ToString(i));
                                AddRDPSetting("desktopheight", 'i', Convert.ToString(j));
                            }
                            else
                            {
                                CmdParseResult.Status = ArgumentParser.ArgumentError.InvalidArguments;
                            }
                        }
                        else
                        {
                            CmdParseResult.Status = ArgumentParser.ArgumentError.InvalidArguments;
                        }
                        break;
                    case "fullscreen":
                        AddRDPSetting("screen mode id", 'i', "2");
                        break;
                    case "scale":
                        AddRDPSetting("smart sizing", 'i', "1");
                        break;
                    case "usealldisplays":
                        // Only recorded here; whether "use multimon" or "span monitors" is written
                        // is decided after the loop, together with /span.
                        MultipleMonitors = true;
                        break;
                    case "span":
                        FullscreenSpan = true;
                        break;
                    case "color":
                        // Each case below maps the allowed words to fixed numbers; any other value
                        // adds no setting and keeps an existing one.
                        switch (CmdParseResult.Arguments[Argument].ToLower())
                        {
                            case "15bit":
                                AddRDPSetting("session bpp", 'i', "15");
                                break;
                            case "16bit":
                                AddRDPSetting("session bpp", 'i', "16");
                                break;
                            case "24bit":
                                AddRDPSetting("session bpp", 'i', "24");
                                break;
                            case "32bit":
                                AddRDPSetting("session bpp", 'i', "32");
                                break;
                        }
                        break;
                    case "hideconnectionbar":
                        // Hiding the bar sets both the display flag (replacing the default 1) and
                        // BBarEnabled.
                        AddRDPSetting("displayconnectionbar", 'i', "0");
                        AddRDPSetting("BBarEnabled", 'i', "0");
                        break;
                    case "cbbtnhideminimize":
                        AddRDPSetting("BBarShowMinimizeBtn", 'i', "0");
                        break;
                    case "cbbtnhidepin":
                        AddRDPSetting("BBarShowPinBtn", 'i', "0");
                        break;
                    case "cbbtnhiderestore":
                        AddRDPSetting("BBarShowRestoreBtn", 'i', "0");
                        break;
                    case "cbpinned":
                        // Every true/false switch treats only "true", in any case, as true; any
                        // other text gives the false value.
                        AddRDPSetting("BBarPinned", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"1":"0");
                        break;
                    case "remoteaudio":
                        switch (CmdParseResult.Arguments[Argument].ToLower())
                        {
                            case "local":
                                AddRDPSetting("audiomode", 'i', "0");
                                break;
                            case "none":
                                AddRDPSetting("audiomode", 'i', "2");
                                break;
                            case "remote":
                                AddRDPSetting("audiomode", 'i', "1");
                                break;
                        }
                        break;
                    case "remoterecording":
                        switch (CmdParseResult.Arguments[Argument].ToLower())
                        {
                            case "local":
                                AddRDPSetting("audiocapturemode", 'i', "1");
                                break;
                            case "none":
                                AddRDPSetting("audiocapturemode", 'i', "0");
                                break;
                        }
                        break;
                    case "windowskeys":
                        switch (CmdParseResult.Arguments[Argument].ToLower())
                        {
                            case "local":
                                AddRDPSetting("keyboardhook", 'i', "0");
                                break;
                            case "remote":
                                AddRDPSetting("keyboardhook", 'i', "1");
                                break;
                            case "fullscreenonly":
                                AddRDPSetting("keyboardhook", 'i', "2");
                                break;
                        }
                        break;
                    case "mapclipboard":
                        AddRDPSetting("redirectclipboard", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"1":"0");
                        break;
                    case "mapcomports":
                        AddRDPSetting("redirectcomports", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"1":"0");
                        break;
                    case "mapdrives":
                        // "ALL" becomes "*". Otherwise "C:,G:" is joined as ";C:;G:" and the
                        // leading ";" is cut off, leaving "C:;G:".
                        if (CmdParseResult.Arguments[Argument].ToLower() == "all")
                        {
                            BuildDrivesToRedirect = "*";
                        }
                        else
                        {                            
                            String[] DrivesToRedirect = CmdParseResult.Arguments[Argument].Split(',');
                            foreach (String Drive in DrivesToRedirect)
                            {
                                BuildDrivesToRedirect += ";" + Drive;
                            }
                            BuildDrivesToRedirect = BuildDrivesToRedirect.Substring(1);
                        }
                        break;
                    case "mapplugdrives":
                        // Stored for the drive block after the loop, which combines it with
                        // /mapdrives.
                        MapPlugDrives = (CmdParseResult.Arguments[Argument].ToLower()=="true"?true:false);
                        break;
                    case "mapprinters":
                        AddRDPSetting("redirectprinters", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"1":"0");
                        break;
                    case "mapsmartcards":
                        AddRDPSetting("redirectsmartcards", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"1":"0");
                        break;
                    case "mappnpdevices":
                        // All supported devices are redirected with "*".
                        AddRDPSetting("devicestoredirect", 's', "*");
                        break;
                    case "startprogram":
                        AddRDPSetting("alternate shell", 's', CmdParseResult.Arguments[Argument]);
                        break;
                    case "startworkingfolder":
                        AddRDPSetting("shell working directory", 's', CmdParseResult.Arguments[Argument]);
                        break;
                    case "connection":
                        switch (CmdParseResult.Arguments[Argument].ToLower())
                        {
                            case "modem":
                                AddRDPSetting("connection type", 'i', "1");
                                break;
                            case "low":
                                AddRDPSetting("connection type", 'i', "2");
                                break;
                            case "satellite":
                                AddRDPSetting("connection type", 'i', "3");
                                break;
                            case "high":
                                AddRDPSetting("connection type", 'i', "4");
                                break;
                            case "wan":
                                AddRDPSetting("connection type", 'i', "5");
                                break;
                            case "lan":
                                AddRDPSetting("connection type", 'i', "6");
                                break;
                        }
                        break;
                    case "desktopbackground":
                        // These settings are phrased as "disable", so a true switch writes 0 and a
                        // false switch writes 1.
                        AddRDPSetting("disable wallpaper", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"0":"1");
                        break;
                    case "fontsmoothing":
                        AddRDPSetting("allow font smoothing", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"1":"0");
                        break;
                    case "desktopcomposition":
                        AddRDPSetting("allow desktop composition", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"1":"0");
                        break;
                    case "showdraggingcontent":
                        AddRDPSetting("disable full window drag", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"0":"1");
                        break;
                    case "animations":
                        AddRDPSetting("disable menu anims", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"0":"1");
                        break;
                    case "visualstyles":
                        AddRDPSetting("disable themes", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"0":"1");
                        break;
                    case "bitmapcaching":
                        AddRDPSetting("bitmapcachepersistenable", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"1":"0");
                        break;
                    case "reconnect":
                        AddRDPSetting("autoreconnection enabled", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"1":"0");
                        break;
                    case "authenticationfail":
                        switch (CmdParseResult.Arguments[Argument].ToLower())
                        {
                            case "disconnect":
                                AddRDPSetting("authentication level", 'i', "1");
                                break;
                            case "warn":
                                AddRDPSetting("authentication level", 'i', "2");
                                break;
                            case "connect":
                                AddRDPSetting("authentication level", 'i', "0");
                                break;
                            case "none":
                                AddRDPSetting("authentication level", 'i', "3");
                                break;
                        }
                        break;
                    case "rdgatewaymode":
                        // Lower-cased here so the comparisons after the loop need no case
                        // handling.
                        RDGatewayMode = CmdParseResult.Arguments[Argument].ToLower();
                        break;
                    case "rdgateway":
                        RDGateway = CmdParseResult.Arguments[Argument];
                        break;
                    case "rdlogon":
                        switch (CmdParseResult.Arguments[Argument].ToLower())
                        {
                            case "select":
                                AddRDPSetting("gatewaycredentialssource", 'i', "4");
                                break;
                            case "ask":
                                AddRDPSetting("gatewaycredentialssource", 'i', "0");
                                break;
                            case "smartcard":
                                AddRDPSetting("gatewaycredentialssource", 'i', "1");
                                break;
                            case "provide":
                                // "provide" writes no gatewaycredentialssource line; instead it
                                // makes Main store the gateway login with cmdkey.
                                EnterGatewayPassword = true;
                                break;
                        }
                        break;
                    case "rdbypasslocal":
                        RDGatewayNTLM = (CmdParseResult.Arguments[Argument].ToLower()=="true"?true:false);
                        break;
                    case "rdusecredentials":
                        AddRDPSetting("promptcredentialonce", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"1":"0");
                        break;
                    case "negotiatesecurity":
                        // A true switch writes 0 and a false switch writes 1, the opposite of most
                        // other true/false switches here.
                        AddRDPSetting("negotiate security layer", 'i', CmdParseResult.Arguments[Argument].ToLower()=="true"?"0":"1");
                        break;
                    case "loadbalanceinfo":
                        AddRDPSetting("LoadBalanceInfo", 's', CmdParseResult.Arguments[Argument].ToString());
                        break;
                }
            }

            // Traced cases: ALL with plug-in drives on writes "*"; ALL with plug-in drives off
            // lists this machine's lettered drives; no drive list with plug-in on writes
            // "DynamicDrives"; "C:,G:" with plug-in on writes "C:;G:;DynamicDrives"; a drive list
            // with plug-in off writes no drivestoredirect line.
            if (BuildDrivesToRedirect.Trim() != "" || MapPlugDrives)
            {
                if (BuildDrivesToRedirect == "*" && MapPlugDrives != false)
                {
                    AddRDPSetting("drivestoredirect", 's', "*");
                }
                else if (BuildDrivesToRedirect == "*" && MapPlugDrives == false)
                {
                    String Drives = "";
                    foreach (DriveInfo d in DriveInfo.GetDrives())
                    {
                        // Only drives whose name has a colon as its second character are kept,
                        // trimmed to two characters, so "C:\" becomes "C:".
                        if (d.Name.Substring(1, 1) == ":")
                        {
                            Drives += ";" + d.Name.Substring(0, 2);
                        }
                    }
                    Drives = Drives.Substring(1);
                    AddRDPSetting("drivestoredirect", 's', Drives);
                }
                else if (BuildDrivesToRedirect.Trim() == "")
                {
                    if (MapPlugDrives)
                    {
                        AddRDPSetting("drivestoredirect", 's', "DynamicDrives");
                    }
                }
                else
                {
                    if (MapPlugDrives)
                    {
                        AddRDPSetting("drivestoredirect", 's', BuildDrivesToRedirect + ";DynamicDrives");
                    }
                }
            }

            // "auto" and "none" need no server. Any other mode is treated as manual and requires
            // /rdgateway; without it the status becomes NotEnoughArguments.
            if (RDGatewayMode.Trim() != "")
            {
                if (RDGatewayMode == "auto")
                {
                    AddRDPSetting("gatewayprofileusagemethod", 'i', "0");
                }
                else if (RDGatewayMode == "none")
                {
                    AddRDPSetting("gatewayprofileusagemethod", 'i', "1");
                    AddRDPSetting("gatewayusagemethod", 'i', "4");
                }
                else if (RDGateway.Trim() != "")
                {
                    AddRDPSetting("gatewayprofileusagemethod", 'i', "1");
                    AddRDPSetting("gatewayusagemethod", 'i', (RDGatewayNTLM ? "2" : "1"));
                    AddRDPSetting("gatewayhostname", 's', RDGateway);
                }
                else
                {
                    CmdParseResult.Status = ArgumentParser.ArgumentError.NotEnoughArguments;
                }
            }

            // /span has an effect only together with /usealldisplays; it chooses "span monitors"
            // instead of "use multimon".
            if (MultipleMonitors)
            {
                if (!FullscreenSpan)
                {
                    AddRDPSetting("use multimon", 'i', "1");
                }
                else
                {
                    AddRDPSetting("span monitors", 'i', "1");
                }
            }
        }

        /// <summary>
        /// Encrypts the password with DPAPI and returns the result as uppercase hex, two digits per
        /// byte; for example, bytes 0x0A and 0xFF give "0AFF". The password is encoded as UTF-16LE,
        /// no entropy is used, and machine scope ties the result to this machine.
        /// </summary>
        private static String RDPPasswordEncrypt(String Password)
        {
            byte[] PlainText = System.Text.Encoding.Unicode.GetBytes(Password);
            byte[] Entropy = new byte[0];

            DATA_BLOB PlainTextBlob = new DATA_BLOB();
            DATA_BLOB CipherTextBlob = new DATA_BLOB();
            DATA_BLOB EntropyBlob = new DATA_BLOB();
            CRYPTPROTECT_PROMPTSTRUCT PromptStruct = new CRYPTPROTECT_PROMPTSTRUCT();
            // The native side checks cbSize against the marshalled size of the structure, not the
            // managed size.
            PromptStruct.cbSize = Marshal.SizeOf(typeof(CRYPTPROTECT_PROMPTSTRUCT));
            PromptStruct.dwPromptFlags = 0;
            PromptStruct.hwndApp = NullPtr;
            PromptStruct.szPrompt = null;

            Int32 dwFlags;

            int PlainTextBytesLength = PlainText.Length;
            try
            {
                PlainTextBytesLength = PlainText.Length;
                // The native call takes raw pointers, so the plaintext is copied into an unmanaged
                // buffer of exactly its byte length.
                PlainTextBlob.pbData = Marshal.AllocHGlobal(PlainTextBytesLength);
                if (PlainTextBlob.pbData == IntPtr.Zero)
                {
                    throw new Exception(
                        "Could not allocate plain text buffer");
                }
                PlainTextBlob.cbData = PlainTextBytesLength;
                Marshal.Copy(PlainText, 0, PlainTextBlob.pbData,
                    PlainTextBytesLength);
            }
            catch (Exception ex)
            {
                // Any marshalling failure is rethrown with only the message text added, which ends
                // the program.
                throw new Exception(
                    "Exception marshalling data. " + ex.Message);
            }

            dwFlags = CRYPTPROTECT_UI_FORBIDDEN | CRYPTPROTECT_LOCAL_MACHINE;

            int EntropyBytesLength;
            try
            {
                EntropyBytesLength = Entropy.Length;
                // Entropy is empty, so this buffer has length zero and cbData is 0.
                EntropyBlob.pbData = Marshal.AllocHGlobal(Entropy.Length);
                if (EntropyBlob.pbData == IntPtr.Zero)
                {
                    throw new Exception(
                        "Could not allocate entropy buffer");
                }
                Marshal.Copy(Entropy, 0, EntropyBlob.pbData,
                    EntropyBytesLength);
                EntropyBlob.cbData = EntropyBytesLength;
            }
            catch (Exception ex)
            {
                throw new Exception(
                    "Exception marshalling data. " + ex.Message);
            }

            // "psw" is the description stored with the encrypted data; the prompt structure
            // carries no prompt text.
            bool Result = CryptProtectData(ref PlainTextBlob, "psw", ref EntropyBlob, IntPtr.Zero, ref PromptStruct,
                dwFlags, ref CipherTextBlob);

            if (!Result)
            {
                // On failure no value is returned and the exception ends the program.
                throw new Exception("Encryption failed.");
            }

            if (PlainTextBlob.pbData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(PlainTextBlob.pbData);
            }

            if (EntropyBlob.pbData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(EntropyBlob.pbData);
            }

            // The output is copied into a managed array before its native buffer is freed, because
            // the pointer is invalid after the free.
            byte[] CipherBytes = new byte[CipherTextBlob.cbData];

            Marshal.Copy(CipherTextBlob.pbData, CipherBytes, 0, CipherTextBlob.cbData);

            Marshal.FreeHGlobal(CipherTextBlob.pbData);

            String Encrypted = "";
            for (int i = 0; i < CipherBytes.Length; i++)
            {
                // Each byte becomes two uppercase hex digits, padded with a leading zero, so 5
                // becomes "05".
                Encrypted += Convert.ToString(CipherBytes[i], 16).PadLeft(2, '0').ToUpper();
            }
            return Encrypted;
        }

        /// <summary>
        /// Launches the connection file and hands cleanup to a separate thread. With /nowarning it
        /// first saves and overwrites a per-server value in the current user's registry, and
        /// Cleanup restores that value later.
        /// </summary>
        private static void StartRDPFile(String RDPFile)
        {
            string RDPServer = CmdParseResult.Arguments["server"];

            object StoredValue = null;
            RegistryKey NoWarningReg;
            if (CmdParseResult.Arguments.ContainsKey("nowarning"))
            {
                // The key is opened writable and created if it is missing; the value is named
                // after the exact server string, port included.
                NoWarningReg = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Terminal Server Client\LocalDevices", true);
                if (NoWarningReg == null)
                {
                    NoWarningReg = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Terminal Server Client\LocalDevices");
                }
                // The earlier value, or null if none existed, is saved so Cleanup can restore or
                // delete it.
                StoredValue = NoWarningReg.GetValue(RDPServer);
                NoWarningReg.SetValue(RDPServer, 109);
            }
            
            Process RDPLaunch = new Process();
            ProcessStartInfo RDPLaunchInfo = new ProcessStartInfo();
            // The .rdp file path is given as the file to start rather than an executable.
            RDPLaunchInfo.FileName = RDPFile;
            RDPLaunchInfo.WindowStyle = ProcessWindowStyle.Normal;
            RDPLaunch.StartInfo = RDPLaunchInfo;
            try
            {
                RDPLaunch.Start();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Mono's shell open stops before the opener of the file type (xdg-open), so it is started here
                Process.Start("xdg-open", "\"" + RDPFile + "\"");
            }

            BGJobArguments BGArguments = new BGJobArguments();
            BGArguments.RDPFile = RDPFile;
            BGArguments.NoWarning = CmdParseResult.Arguments.ContainsKey("nowarning");
            BGArguments.CacheRDPFile = CmdParseResult.Arguments.ContainsKey("cacherdpfile");
            BGArguments.RDPServer = RDPServer;
            BGArguments.StoredValue = StoredValue;
            int Timeout;
            // Defaults to 3 seconds when /timeout is missing or not a whole number; "/timeout 10"
            // makes Cleanup sleep 10000 ms.
            if (CmdParseResult.Arguments.ContainsKey("timeout"))
            {
                if (int.TryParse(CmdParseResult.Arguments["timeout"], out Timeout))
                {
                    BGArguments.Timeout = Timeout;
                }
                else
                {
                    BGArguments.Timeout = 3;
                }
            }
            else
            {
                BGArguments.Timeout = 3;
            }
            // A new Thread is a foreground thread by default, so the process stays alive after
            // Main returns until Cleanup has finished.
            Thread Handoff = new Thread(Cleanup);
            Handoff.Start(BGArguments);
        }

        /// <summary>
        /// Runs on its own thread. It sleeps first so the client has time to open the file, then
        /// deletes the file unless /cacherdpfile was given, and then undoes the /nowarning registry
        /// change.
        /// </summary>
        private static void Cleanup(Object bgArguments)
        {
            Program.BGJobArguments parsedArgs = (Program.BGJobArguments)bgArguments;
            Thread.Sleep(parsedArgs.Timeout * 1000);
            if (!parsedArgs.CacheRDPFile)
            {
                File.Delete(parsedArgs.RDPFile);
            }
            if (parsedArgs.NoWarning)
            {
                RegistryKey NoWarningReg;
                NoWarningReg = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Terminal Server Client\LocalDevices", true);
                // If the key no longer exists, nothing is restored.
                if (NoWarningReg != null)
                {
                    // A saved earlier value is written back; if there was none, the value written
                    // by StartRDPFile is removed.
                    if (parsedArgs.StoredValue != null)
                    {
                        NoWarningReg.SetValue(parsedArgs.RDPServer, parsedArgs.StoredValue);
                    }
                    else
                    {
                        NoWarningReg.DeleteValue(parsedArgs.RDPServer);
                    }
                }

            }
        }

        /// <summary>
        /// Writes RDPSettings to a file in TEMP and returns its full path, or null. The name comes
        /// from the server with ':' replaced by '_', so "host:3389" gives "host_3389.rdp"; if that
        /// file exists, a GUID is appended so an existing file is not overwritten.
        /// </summary>
        private static String WriteRDPSettings(String RDPServer)
        {
            String RetVal = null;
            String RDPFileName = RDPServer.Replace(':', '_') + ".rdp";
            String TempPath = Environment.GetEnvironmentVariable("TEMP");
            if (File.Exists(TempPath + @"\" + RDPFileName))
            {
                RDPFileName = RDPServer.Replace(':', '_') + "-" + System.Guid.NewGuid().ToString() + ".rdp";
            }

            // Checked again because the GUID name could in principle also exist; in that case
            // nothing is written and null is returned.
            if (!File.Exists(TempPath + @"\" + RDPFileName))
            {
                using (StreamWriter sw = new StreamWriter(TempPath + @"\" + RDPFileName))
                {
                    foreach (RDPSetting Setting in RDPSettings)
                    {
                        // Lines are written in list order as Name:Type:Value, the same layout that
                        // the template reader splits.
                        sw.WriteLine("{0}:{1}:{2}", Setting.Name, Setting.Type, Setting.Value);
                    }
                }
                RetVal = TempPath + @"\" + RDPFileName;
            }
            return RetVal;
        }
    }
}
