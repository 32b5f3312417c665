/*
 * Launches a published resource from a web store server on the command line: it parses arguments,
 * authenticates, fetches the user's resource list, then requests a launch file, writes it to TEMP
 * and opens it. Authentication starts from the 401 challenge on the resources URL. GetToken parses
 * that challenge, requests a token, and when it is offered a protocol choice it fills and posts
 * the explicit login form, recursing when the token service itself demands a token. All requests
 * share one cookie container. The static Services and Tokens maps link a URL to its realm and that
 * realm to its token, so GetICAContent reuses the token that GetResources obtained. Failures
 * travel through the static ErrorCode and ErrorMessage fields rather than exceptions, and Main
 * turns them into a process exit code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml;

namespace SFConnect
{
    /// <summary>
    /// All state lives in static fields, so the methods below assume a single run per process and
    /// rely on the call order that Main sets.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Values that Main returns, cast to int, as the process exit code.
        /// </summary>
        private enum ExitCode
        {
            OK                       = 0,
            InvalidArguments         = 1,
            DefinedProtocolNotFound  = 2,
            NoProtocolFound          = 3,
            NoICAContent             = 4,
            UnknownError             = 10
        }

        /// <summary>
        /// One cookie jar is attached to every request, so a cookie set by any response (challenge,
        /// protocol endpoint, form post) is sent on the later requests of the same run.
        /// </summary>
        private static CookieContainer Cookies = new CookieContainer();
        private static ArgumentParser ArgParser = new ArgumentParser();
        /// <summary>
        /// Holds one token per service realm. GetToken fills it from the token response's
        /// for-service and token values, and GetICAContent reads it. Keys compare
        /// case-insensitively.
        /// </summary>
        private static Dictionary<string, string> Tokens = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Maps a service URL to the realm named in its challenge. Keys are the challenge's service
        /// root hint, plus the requested URL when the two differ. GetICAContent looks up URL +
        /// "/resources/v2" here to find the realm and then the token.
        /// </summary>
        private static Dictionary<string, string> Services = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Launch parameters sent with every launch request. The key is the XML element name and
        /// the value is the argument text, as filled by SetArgumentVariables.
        /// </summary>
        private static Dictionary<string, string> SessionOptions = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Translates a command-line option name into the launch parameter element name, for
        /// example color to colourDepth. It must be filled before SetArgumentVariables runs,
        /// because that method copies only the options listed here.
        /// </summary>
        private static Dictionary<string, string> OptionMapping = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Zero means success. GetResources and GetToken set a nonzero value on failure, and Main
        /// treats any nonzero value as a failed resource query. Listing protocols resets it to 0.
        /// </summary>
        private static int ErrorCode = 0;
        /// <summary>
        /// Text for the last failure, which Main prints after "Error gathering resources". It often
        /// holds the WebException message of the last failed request.
        /// </summary>
        private static string ErrorMessage = "";
        private static bool DisplayProtocols = false;
        private static bool DisplayResources = false;
        /// <summary>
        /// Cleared by /silent. Only WriteVerbose honours it, so Main's direct Console output is
        /// still printed.
        /// </summary>
        private static bool DisplayOutput = true;
        private static bool NoProxy = false;
        /// <summary>
        /// Timeout in milliseconds, used by the resource and launch requests. /timeout is given in
        /// seconds and converted by SetArgumentVariables.
        /// </summary>
        private static int Timeout = 30000;
        /// <summary>
        /// Used only together with /proxy; it stays 80 unless /proxyport overrides it.
        /// </summary>
        private static int ProxyPort = 80;
        /// <summary>
        /// Protocol named by /protocol. Null lets GetToken pick one itself.
        /// </summary>
        private static string Protocol = null;
        private static string User = null;
        private static string Password = null;
        private static string Resource = null;
        private static string Proxy = null;

        /// <summary>
        /// Pair parsed from a token response: the realm the token belongs to, and the token text
        /// that follows the auth scheme name in later Authorization headers.
        /// </summary>
        private struct ServiceToken 
        { 
            public string Service; 
            public string Token; 
        }
        /// <summary>
        /// Fields parsed from the WWW-Authenticate challenge by ParseAuthHeader. Each field is an
        /// empty string when the challenge lacks that key.
        /// </summary>
        private struct AuthHeader
        {
            public string Realm;
            /// <summary>
            /// Echoed back unchanged in the request-token body.
            /// </summary>
            public string ReqTokenTemplate;
            public string Reason;
            /// <summary>
            /// URL of the token service, taken from the challenge's "locations" key. The
            /// request-token document is posted here.
            /// </summary>
            public string Location;
            /// <summary>
            /// The service URL the token is requested for. It is also the first key stored in
            /// Services.
            /// </summary>
            public string ServiceRootHint;
        }
        /// <summary>
        /// Kind of resource, mapped from the resourcetype text in ParseResourcesXML. A resource
        /// without that element keeps the default 0, which matches none of these members.
        /// </summary>
        private enum ResourceType
        {
            Application = 1,
            Desktop = 2,
            Document = 3,
            Unknown = 4
        }
        /// <summary>
        /// One entry of the resource list. Main matches Title against /resource and launches
        /// ICAAddress.
        /// </summary>
        private struct AvailableResource
        {
            public string ID;
            /// <summary>
            /// URL that the launch parameters are posted to.
            /// </summary>
            public string ICAAddress;
            public ResourceType Type;
            public string Title;
        }
        /// <summary>
        /// Outcome of one launch request. Values start at 1, so a default ICAXMLData, whose status
        /// is 0, matches none of them and GetICAContent falls into its failure branch.
        /// </summary>
        private enum ICAStatus
        {
            Success = 1,
            Retry   = 2,
            Failure = 3,
            Unknown = 4
        }
        private struct ICAXMLData
        {
            public ICAStatus Status;
            public string ICAContent;
            /// <summary>
            /// Seconds to wait before the next attempt; 0 when the response names none.
            /// </summary>
            public int RetryTimeout;
            /// <summary>
            /// URL for the next attempt; it replaces the launch address in GetICAContent's loop.
            /// </summary>
            public string RetryURL;
        }

        /// <summary>
        /// Parses arguments, then takes one of three paths: print help, list resources (or
        /// protocols, inside GetToken), or launch the named resource. The chosen ExitCode is
        /// returned as an int.
        /// </summary>
        static int Main(string[] args)
        {
            // Registered first so that an exception thrown anywhere below, including during
            // argument parsing, is logged to the TEMP file.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // Stays OK for help, for listings and for a successful launch; only the failure
            // branches change it.
            ExitCode ReturnValue = ExitCode.OK;

            // Options may start with / or -, and a value follows its option after a space, as the
            // help text's "/display absolute" shows.
            ArgParser.Strict = true;
            ArgParser.ValidSplitChar = new string[] { "/", "-" };
            ArgParser.ValueSeperator = new string[] { " "};
            // url is the only option registered with the fourth argument true, and later code
            // reads ParseResult.Arguments["url"] without a ContainsKey check.
            ArgParser.AddArgument("url", true, null, true, "The exact URL to the StoreFront store (eg. http://SFSERVER001/Citrix/Storename)", "URL");
            ArgParser.AddArgument("user", true, null, false, "Username to use when connecting to the StoreFront store", "USERNAME");
            ArgParser.AddArgument("password", true, null, false, "Password to use when connecting to the StoreFront store", "PASSWORD");
            ArgParser.AddArgument("proxy", true, null, false, "Proxy server to use when connecting to the StoreFront server", "PROXY");
            ArgParser.AddArgument("proxyport", true, null, false, "Port number to use when a proxy server is defined, if left empty, port 80 will be used", "PROXYPORT");
            ArgParser.AddArgument("noproxy", false, null, false, "Do not use a proxy when connecting to the StoreFront server (by default SFConnect will use the configured web client proxy)", "");
            ArgParser.AddArgument("resource", true, null, false, "Name of the resource to start. To get a list of available resources, use the /getresources argument", "RESOURCENAME");
            ArgParser.AddArgument("protocol", true, null, false, "Protocol name to use when authorizing to the StoreFront store. To get a list of available protocols, use the /getprotocols argument", "PROTOCOL");
            ArgParser.AddArgument("timeout", true, null, false, "Number of seconds to wait for before the request to the StoreFront site is timed out", "SECONDS");
            ArgParser.AddArgument("getprotocols", false, null, false, "Get the valid authentication protocols from the StoreFront site", "");
            ArgParser.AddArgument("getresources", false, null, false, "Get the resources that the defined user has access to from the StoreFront site", "");
            ArgParser.AddArgument("silent", false, null, false, "Do not display messages during connection", "");
            // For these session options the third argument lists the values the help allows,
            // separated by pipes. The chosen text reaches the launch request unchanged through
            // OptionMapping and SessionOptions.
            ArgParser.AddArgument("audio", true, "high|medium|low|off", false, "Define the audio quality for this session", "QUALITY");
            ArgParser.AddArgument("color", true, "16|256|16bit", false, "Define that color depth used during the session", "COLORDEPTH");
            ArgParser.AddArgument("display", true, "seamless|percent|absolute|fullscreen", false, "The display type that should be used during the session", "SIZE");
            ArgParser.AddArgument("displayabsolute", true, null, false, "The exact width and height of the screen, split by x; example: 800x600 (only if '/display absolute' is used)", "SIZE");
            ArgParser.AddArgument("keypassthrough", true, "local|remote|fullscreenonly", false, "The behaviour of the windows keys, etc.", "MODE");
            ArgParser.AddArgument("folderredirection", true, "true|false", false, "Are special folders redirected?", "BOOL");
            ArgParser.AddArgument("cleartyperemoting", true, "true|false", false, "Are clear type fonts remoted?", "BOOL");
            ArgParser.AddArgument("virtualcomport", true, "true|false", false, "Specifies wether or not virtual COM ports are enabled or not", "BOOL");
            ArgParser.AddArgument("comport", true, "true|false", false, "Specifies whether or not COM port mapping is permitted", "BOOL");
            ArgParser.AddArgument("clientprinters", true, "true|false", false, "Specifies whether or not client printer queue mapping has been enabled", "BOOL");
            ArgParser.AddArgument("desktopviewer", true, "true|false", false, "Use the Desktop Viewer as ICA client", "BOOL");

            ArgumentParser.ArgumentParseResult ParseResult = ArgParser.ParseArguments(args);

            // Each key here must match a name registered above, and the value is the launch
            // parameter element name that GenerateICAXMLData writes.
            OptionMapping.Add("audio", "audio");
            OptionMapping.Add("color", "colourDepth");
            OptionMapping.Add("display", "display");
            OptionMapping.Add("displayabsolute", "displayAbsolute");
            OptionMapping.Add("keypassthrough", "transparentKeyPassthrough");
            OptionMapping.Add("folderredirection", "specialFolderRedirection");
            OptionMapping.Add("cleartyperemoting", "clearTypeRemoting");
            OptionMapping.Add("comport", "comPortMapping");
            OptionMapping.Add("virtualcomport", "virtualComPort");
            OptionMapping.Add("clientprinters", "clientPrinter");
            OptionMapping.Add("desktopviewer", "showDesktopViewer");

            // Help takes precedence over parse errors and over every other option.
            if (ArgParser.DisplayHelp)
            {
                DisplayHelp();
            }
            else if (ParseResult.Status == ArgumentParser.ArgumentError.OK)
            {
                // Must run before the proxy setup and GetResources, because those read the static
                // fields it sets.
                SetArgumentVariables(ParseResult);

                // An explicit proxy wins over /noproxy. A WebProxy built without an address sends
                // requests directly instead of through the system default proxy. Either assignment
                // affects every request created afterwards.
                if (Proxy != null)   WebRequest.DefaultWebProxy = new WebProxy(Proxy, ProxyPort);
                else if (NoProxy)    WebRequest.DefaultWebProxy = new WebProxy();

                // Also performs the whole authentication. With /getprotocols the protocol list is
                // printed inside this call and an empty list comes back.
                List<AvailableResource> AvailableResources = GetResources(ParseResult.Arguments["url"]);
                // Whatever nonzero ErrorCode was set, the else branch below returns
                // ExitCode.UnknownError.
                if (ErrorCode == 0)
                {
                    if (AvailableResources.Count > 0)
                    {
                        // Listing resources wins over launching, even when /resource is also
                        // given.
                        if (DisplayResources)
                        {
                            ErrorCode = 0;
                            DisplayHeader();
                            Console.WriteLine("Available resources:\r\n");
                            foreach (AvailableResource Resource in AvailableResources)
                            {
                                Console.WriteLine("  " + Resource.Title);
                            }
                        }
                        else
                        {
                            if (Resource != null)
                            {
                                // Remains null when no title matches, which leads to the not-found
                                // message below.
                                string ResourceAddress = null;
                                foreach (AvailableResource Rsrc in AvailableResources)
                                {
                                    // Titles compare case-insensitively, and the first match in
                                    // the server's order wins.
                                    if (Rsrc.Title.ToLower() == Resource.ToLower())
                                    {
                                        ResourceAddress = Rsrc.ICAAddress;
                                        break;
                                    }
                                }
                                if (ResourceAddress != null)
                                {
                                    // The store URL is passed so that GetICAContent can find the
                                    // token stored for URL + "/resources/v2".
                                    string ICAContent = GetICAContent(ResourceAddress, ParseResult.Arguments["url"]);
                                    if (ICAContent != null)
                                    {
                                        // A launch file is written and opened only when the server
                                        // answered Success. A Success without content also ends
                                        // here as NoICAContent, because the content is then null.
                                        WriteVerbose("Received ICA content");
                                        LaunchICA(ICAContent);
                                        ReturnValue = ExitCode.OK;
                                    }
                                    else
                                    {
                                        ReturnValue = ExitCode.NoICAContent;
                                    }
                                }
                                else
                                {
                                    ReturnValue = ExitCode.UnknownError;
                                    Console.WriteLine("Could not find the defined resource");
                                }
                            }
                            else
                            {
                                // Launching needs /resource unless /getresources asks only for the
                                // list.
                                ReturnValue = ExitCode.InvalidArguments;
                                Console.WriteLine("Missing argument to launch published resource\r\nDefine the /resource argument to define the resource to be launched.");
                            }
                        }
                    }
                    else if (!DisplayProtocols)
                    {
                        // Printed only when protocols were not being listed. In that case GetToken
                        // already printed them and the empty list is expected, and the exit code
                        // stays OK either way.
                        DisplayHeader();
                        Console.WriteLine("No published resources found");
                    }
                }
                else
                {
                    // ErrorMessage may be empty here, for example when the first request returned
                    // an error status other than 401.
                    Console.WriteLine("Error gathering resources");
                    Console.WriteLine(ErrorMessage);
                    ReturnValue = ExitCode.UnknownError;
                }
            }
            else
            {
                // Every parse failure maps to a message and exits with InvalidArguments (1).
                string FriendlyMessage = "";
                switch (ParseResult.Status)
                {
                    case ArgumentParser.ArgumentError.ArgumentAlreadyUsed:
                        FriendlyMessage = "Argument already defined";
                        break;
                    case ArgumentParser.ArgumentError.InvalidArguments:
                        FriendlyMessage = "Invalid arguments defined";
                        break;
                    case ArgumentParser.ArgumentError.InvalidConfiguration:
                        FriendlyMessage = "Argument parser not configured correctly";
                        break;
                    case ArgumentParser.ArgumentError.NotEnoughArguments:
                        FriendlyMessage = "Not all mandatory arguments were defined";
                        break;
                    default:
                        FriendlyMessage = "Undefined error during argument parsing";
                        break;
                }
                Console.WriteLine("ERROR: {0}", FriendlyMessage);
                Console.WriteLine("Use \"SFConnect.exe /?\" to display help");
                ReturnValue = ExitCode.InvalidArguments;
            }

            // The cast yields the numeric exit code, for example NoICAContent gives 4.
            return (int)ReturnValue;
        }
        /// <summary>
        /// Writes the exception's message, source and stack trace to SFConnectDebug.log in TEMP.
        /// The second StreamWriter argument appends, so earlier entries are kept. The handler only
        /// records; the runtime still ends the process after an unhandled exception. The console
        /// notes appear only when /silent was not given.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            using (StreamWriter wr = new StreamWriter(System.Environment.GetEnvironmentVariable("TEMP") + @"\SFConnectDebug.log", true))
            {
                wr.WriteLine("-- SFConnect.exe EXCEPTION -----------------------------------------------------------------------");
                wr.WriteLine(string.Format("Exception date/time   : {0:yyyy-MM-dd HH:mm:ss}", DateTime.Now));
                wr.WriteLine("Exception message     : " + ex.Message);
                wr.WriteLine("Exception source      : " + ex.Source);
                wr.WriteLine("Exception stack trace : ");
                wr.WriteLine(ex.StackTrace);
                wr.WriteLine("-- END OF EXECEPTION -----------------------------------------------------------------------------");
                wr.WriteLine("");
            }
            WriteVerbose("ERROR: Unhandled exception thrown! " + ex.Message);
            WriteVerbose("Error information was saved to: " + System.Environment.GetEnvironmentVariable("TEMP") + @"\SFConnectDebug.log");
        }

        /// <summary>
        /// Prints the version from the assembly's major and minor numbers, then a rule of dashes
        /// one character shorter than the console buffer, so the rule does not wrap onto an extra
        /// line.
        /// </summary>
        private static void DisplayHeader()
        {
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            Console.WriteLine("\r\nSFConnect v{0}.{1} (c) 2012 Example Software", version.Major, version.Minor);
            Console.WriteLine("Created by: Sample Author");
            for (int I = 0; I < Console.BufferWidth - 1; I++)
            {
                Console.Write("-");
            }
            Console.Write("\r\n\r\n");
        }
        private static void DisplayHelp()
        {
            DisplayHeader();
            ArgParser.Help();
        }
        /// <summary>
        /// Builds an application/x-www-form-urlencoded body from the login form fields. PostBack
        /// and CancelPostBack are left out because they hold target paths, not fields. Each pair
        /// gets a leading '&amp;', and the first one is cut off afterwards. Example: StateContext
        /// "a b" and username "u" give "StateContext=a%20b&amp;username=u", in the dictionary's
        /// enumeration order. Only values are escaped, and keys go out as the server spelled them.
        /// </summary>
        private static string ConstructFormData(Dictionary<string, string> FormData)
        {
            string FormBody = "";
            foreach (string Key in FormData.Keys)
            {
                if (Key.ToLower() != "postback" && Key.ToLower() != "cancelpostback")
                {
                    FormBody += "&" + Key + "=" + Uri.EscapeDataString(FormData[Key]);
                }
            }
            // FormBody is either empty or starts with '&'. The check keeps Substring(1) from
            // running on an empty string, where it would throw, so an empty form yields "".
            if (FormBody.Trim() != "")
            {
                FormBody = FormBody.Substring(1);
            }
            return FormBody;
        }
        /// <summary>
        /// Serialises SessionOptions into the launch-parameters document that GetICAContent posts.
        /// The document holds a launcher element with the machine name, then one element per
        /// session option named by its mapped key; for example /audio high gives an audio element
        /// containing high. UTF8Encoding(false) stops the writer from emitting a byte-order mark,
        /// so the decoded string does not start with an invisible BOM character before it is
        /// re-encoded for the request.
        /// </summary>
        private static string GenerateICAXMLData()
        {
            MemoryStream m = new MemoryStream();

            XmlWriterSettings s = new XmlWriterSettings();
            s.Indent = true;
            s.Encoding = new UTF8Encoding(false);
            s.ConformanceLevel = ConformanceLevel.Document;
            XmlWriter w = XmlWriter.Create(m, s);

            w.WriteStartDocument();
            w.WriteStartElement("launchparams", "http://citrix.com/delivery-services/1-0/launchparams");
            // Writes the default namespace declaration explicitly, matching the namespace the root
            // element was created in.
            w.WriteAttributeString("xmlns", "http://citrix.com/delivery-services/1-0/launchparams");
            w.WriteElementString("launcher", "MideZaLauncher-" + Environment.MachineName);

            foreach (string CurrentOption in SessionOptions.Keys)
            {
                w.WriteElementString(CurrentOption, SessionOptions[CurrentOption]);
            }

            w.WriteEndElement();
            w.WriteEndDocument();
            // Flush and Close must come before m is read, or buffered output would be missing from
            // the array.
            w.Flush();
            w.Close();

            return Encoding.UTF8.GetString(m.ToArray());
        }
        /// <summary>
        /// Builds the request-token body that GetToken posts to the token service and reposts to
        /// the protocol endpoint. Service is the realm, ServiceURL the service root hint, and
        /// TokenTemplate the challenge's template echoed back. GetToken passes one hour, which
        /// formats as "0.01:00:00".
        /// </summary>
        private static string GenerateTokenXMLData(string Service, string ServiceURL, string TokenTemplate, TimeSpan Lifetime)
        {
            MemoryStream m = new MemoryStream();

            XmlWriterSettings s = new XmlWriterSettings();
            s.Indent = true;
            s.Encoding = new UTF8Encoding(false);
            s.ConformanceLevel = ConformanceLevel.Document;
            XmlWriter w = XmlWriter.Create(m, s);

            w.WriteStartDocument();
            w.WriteStartElement("requesttoken", "http://citrix.com/delivery-services/1-0/auth/requesttoken");
            w.WriteAttributeString("xmlns", "http://citrix.com/delivery-services/1-0/auth/requesttoken");
            w.WriteElementString("for-service", Service);
            w.WriteElementString("for-service-url", ServiceURL);
            w.WriteElementString("reqtokentemplate", TokenTemplate);
            w.WriteElementString("requested-lifetime", string.Format("{0}.{1:00}:{2:00}:{2:00}", Lifetime.Days, Lifetime.Hours, Lifetime.Minutes, Lifetime.Seconds));
            w.WriteEndElement();
            w.WriteEndDocument();
            w.Flush();
            w.Close();

            return Encoding.UTF8.GetString(m.ToArray());
        }
        /// <summary>
        /// Posts the launch parameters to the resource's launch address until the server gives a
        /// final answer. Success returns the launch file text. Retry switches to the retry URL,
        /// sleeps the given seconds and loops, so the loop continues as long as the server keeps
        /// answering Retry. Anything else (a non-200 status, a missing launch element or an unknown
        /// status) returns null. The Authorization header comes from two lookups: Services maps
        /// ResourcesURL + "/resources/v2" to a realm, and Tokens maps that realm to a token. If
        /// either lookup misses, the request goes out without the header.
        /// </summary>
        private static string GetICAContent(string ICAAddress, string ResourcesURL)
        {
            string ICAURL = ICAAddress;
            string ResponseData = "";
            string ICAContent = null;
            ICAXMLData ICAInfo = new ICAXMLData();
            bool Success = false;

            WriteVerbose("Getting ICA content for selected resource");

            while (!Success)
            {
                HttpWebResponse Response;
                // A new request is created on every pass because an HttpWebRequest can be sent
                // only once.
                HttpWebRequest Request = (HttpWebRequest)System.Net.WebRequest.Create(ICAURL);
                Request.Method = "POST";
                Request.CookieContainer = Cookies;
                Request.Timeout = Timeout;
                Request.ContentType = "application/vnd.citrix.launchparams+xml";
                Request.Accept = "application/vnd.citrix.launchdata+xml";

                if (Services.ContainsKey(ResourcesURL + "/resources/v2"))
                {
                    string ServiceID = Services[ResourcesURL + "/resources/v2"];
                    if (Tokens.ContainsKey(ServiceID))
                    {
                        Request.Headers.Add("Authorization", "CitrixAuth " + Tokens[ServiceID]);
                    }
                    else
                    {
                        WriteVerbose("No token stored for ServiceID \"" + ServiceID + "\", skipped Authorization header");
                    }
                }
                else
                {
                    WriteVerbose("No service stored for URL \"" + ResourcesURL + "/resources/v2\", skipped Authorization header");
                }

                // Rebuilt on each pass, but the content is the same each time because
                // SessionOptions does not change during the loop.
                string RequestXML = GenerateICAXMLData();
                byte[] RequestData = System.Text.Encoding.UTF8.GetBytes(RequestXML);

                // The body is written and its stream closed before GetResponse sends the request.
                Stream ReqStream = Request.GetRequestStream();
                ReqStream.Write(RequestData, 0, RequestData.Length);
                ReqStream.Close();

                // HttpWebRequest throws a WebException for error statuses. The catch keeps the
                // server's response so its status can be logged below, and ErrorMessage records
                // the exception text.
                try
                {
                    Response = (HttpWebResponse)Request.GetResponse();
                }
                catch (WebException ex)
                {
                    Response = (HttpWebResponse)ex.Response;
                    ErrorMessage = ex.Message;
                }

                // Reset on each pass so a Success or Retry from an earlier iteration cannot carry
                // over. Unknown remains when the status is not 200.
                ICAInfo = new ICAXMLData();
                ICAInfo.Status = ICAStatus.Unknown;

                if (Response.StatusCode == HttpStatusCode.OK)
                {
                    // ReadDataFromStream also closes the response.
                    ResponseData = ReadDataFromStream(Response);
                    if (ResponseData != null)
                    {
                        ICAInfo = ParseICAXML(ResponseData);
                    }
                }
                else
                {
                    WriteVerbose("Received HTTP status code \"" + Response.StatusCode.ToString() + "\" with description \"" + Response.StatusDescription + "\"");
                }

                if (ICAInfo.Status == ICAStatus.Success)
                {
                    ICAContent = ICAInfo.ICAContent;
                    Success = true;
                }
                else if (ICAInfo.Status == ICAStatus.Retry)
                {
                    ICAURL = ICAInfo.RetryURL;
                    WriteVerbose("Received \"retry\", retrying in " + ICAInfo.RetryTimeout.ToString() + " seconds");
                    // RetryTimeout is in seconds: after 5 sleeps 5000 ms, and a missing after
                    // value (0) retries at once.
                    System.Threading.Thread.Sleep(ICAInfo.RetryTimeout * 1000);
                    Success = false;
                }
                else
                {
                    // Failure, Unknown and the parsed default status 0 all end here and return
                    // null.
                    ICAContent = null;
                    Success = true;
                    WriteVerbose("ICA content status \"" + ICAInfo.Status.ToString() + "\", failed to get ICA file content");
                }
            }

            return ICAContent;
        }
        /// <summary>
        /// First requests URL + "/resources/v2" without credentials. The expected 401 carries the
        /// challenge that GetToken uses to authenticate, and the list is then requested again with
        /// the token and an Accept header for the resource format. No response at all sets
        /// ErrorCode 1. Other non-OK statuses, or a failed token, set 10, except when only
        /// protocols are being listed, where a null token is expected. The returned list is empty
        /// unless the authenticated response was parsed.
        /// </summary>
        private static List<AvailableResource> GetResources(string URL)
        {
            WriteVerbose("Connecting to URL " + URL);
            List<AvailableResource> AvailableResources = new List<AvailableResource>();
            string ResponseData = "";
            HttpWebResponse Response;
            HttpWebRequest Request = (HttpWebRequest)System.Net.WebRequest.Create(URL + "/resources/v2");
            Request.Method = "GET";
            Request.CookieContainer = Cookies;
            Request.Timeout = Timeout;
            try
            {
                Response = (HttpWebResponse)Request.GetResponse();
            }
            catch (WebException ex)
            {
                // ex.Response is null when no HTTP response arrived at all (name resolution,
                // connection failure or timeout), which leads to ErrorCode 1 below.
                Response = (HttpWebResponse)ex.Response;
                ErrorMessage = ex.Message;
            }

            if (Response != null)
            {
                if (Response.StatusCode != HttpStatusCode.OK)
                {
                    if (Response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        WriteVerbose("Got \"unauthorized\" response, trying to authenticate");
                        // GetToken fills Services and Tokens as a side effect, and GetICAContent
                        // depends on those entries later.
                        string Token = GetToken(Response);
                        if (Token != null)
                        {
                            WriteVerbose("Getting resources");
                            // A fresh request is needed because the first HttpWebRequest was
                            // already sent.
                            Request = (HttpWebRequest)HttpWebRequest.Create(URL + "/resources/v2");
                            Request.Method = "GET";
                            Request.CookieContainer = Cookies;
                            Request.Timeout = Timeout;
                            Request.Accept = "application/vnd.citrix.resources+xml";
                            Request.Headers.Add("Authorization", "CitrixAuth " + Token);
                            try
                            {
                                Response = (HttpWebResponse)Request.GetResponse();
                            }
                            catch (WebException ex)
                            {
                                Response = (HttpWebResponse)ex.Response;
                                ErrorMessage = ex.Message;
                            }
                            // The response is read whatever its status, and ParseResourcesXML
                            // keeps only the entries that have a launch address.
                            ResponseData = ReadDataFromStream(Response);
                            AvailableResources = ParseResourcesXML(ResponseData);
                        }
                        else if (!DisplayProtocols)
                        {
                            ErrorCode = 10;
                            ErrorMessage = "Error getting authentication token for resources";
                        }
                    }
                    else
                    {
                        ErrorCode = 10;
                    }
                }
            }
            else
            {
                ErrorCode = 1;
            }

            return AvailableResources;
        }
        /// <summary>
        /// Obtains a token for the service described by the response's WWW-Authenticate challenge,
        /// or returns null if the header is missing or a step fails. It registers the realm in
        /// Services, then posts a request-token document to the challenge's token location. A 401
        /// means the token service wants its own token: GetToken recurses on that response and
        /// reposts with the result. A 300 lists protocols: one is chosen and posted to, then the
        /// login form is filled and posted. Each token gained is stored in Tokens under its
        /// for-service value.
        /// </summary>
        private static string GetToken(HttpWebResponse URLResponse)
        {
            string Token = null;
            string ResponseData = "";

            if (URLResponse.Headers["WWW-Authenticate"] != null)
            {
                AuthHeader Auth = ParseAuthHeader(URLResponse.Headers["WWW-Authenticate"]);

                WriteVerbose("Getting token for " + Auth.ServiceRootHint);
                // Keyed by the hint URL; GetICAContent later finds the realm through this entry or
                // the next one.
                Services.Add(Auth.ServiceRootHint, Auth.Realm);
                // Also registers the URL actually requested when the hint has the same path but a
                // different scheme, host or casing. For example, a hint naming another host with
                // the same /resources/v2 path adds both keys, so a lookup by the store URL still
                // finds the realm.
                if (Auth.ServiceRootHint.EndsWith(URLResponse.ResponseUri.AbsolutePath) && Auth.ServiceRootHint.ToLower() != URLResponse.ResponseUri.AbsoluteUri.ToLower())
                {
                    Services.Add(URLResponse.ResponseUri.AbsoluteUri, Auth.Realm);
                }

                Stream PostStream;
                // Requests a one-hour token for the realm and hint URL. The same bytes are reused
                // for the 401 repost and the protocol post below.
                string XMLPostData = GenerateTokenXMLData(Auth.Realm, Auth.ServiceRootHint, Auth.ReqTokenTemplate, new TimeSpan(1, 0, 0));
                byte[] PostData = System.Text.Encoding.UTF8.GetBytes(XMLPostData);

                HttpWebResponse Response;
                HttpWebRequest TokenRequest = (HttpWebRequest)HttpWebRequest.Create(Auth.Location);
                TokenRequest.CookieContainer = Cookies;
                TokenRequest.Method = "POST";
                TokenRequest.ContentType = "application/vnd.citrix.requesttoken+xml";
                // ContentLength is set explicitly and must equal the number of bytes written
                // below.
                TokenRequest.ContentLength = PostData.Length;
                TokenRequest.Accept = "application/vnd.citrix.requesttokenresponse+xml, text/xml, application/vnd.citrix.authenticateresponse-1+xml";
                // The 300 with the protocol choices is read here: Mono would follow it as a redirect and fail
                TokenRequest.AllowAutoRedirect = false;

                PostStream = TokenRequest.GetRequestStream();
                PostStream.Write(PostData, 0, PostData.Length);
                PostStream.Close();

                // ex.Response holds the 401 or 300 that the following branches inspect.
                try
                {
                    Response = (HttpWebResponse)TokenRequest.GetResponse();
                }
                catch (WebException ex)
                {
                    Response = (HttpWebResponse)ex.Response;
                }
                if (Response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // The token service's own challenge is handled by the same method, which
                    // registers that service and stores its token. The original request-token
                    // bytes are then posted again with that token.
                    string AuthToken = GetToken(Response);
                    if (AuthToken != null)
                    {
                        // A new request object is needed because the first one was already sent.
                        TokenRequest = (HttpWebRequest)HttpWebRequest.Create(Auth.Location);
                        TokenRequest.CookieContainer = Cookies;
                        TokenRequest.Method = "POST";
                        TokenRequest.ContentType = "application/vnd.citrix.requesttoken+xml";
                        TokenRequest.ContentLength = PostData.Length;
                        TokenRequest.Accept = "application/vnd.citrix.requesttokenresponse+xml, text/xml, application/vnd.citrix.authenticateresponse-1+xml";
                        TokenRequest.Headers.Add("Authorization", "CitrixAuth " + AuthToken);

                        PostStream = TokenRequest.GetRequestStream();
                        PostStream.Write(PostData, 0, PostData.Length);
                        PostStream.Close();

                        try
                        {
                            Response = (HttpWebResponse)TokenRequest.GetResponse();
                        }
                        catch (WebException ex)
                        {
                            Response = (HttpWebResponse)ex.Response;
                        }
                        // Any token in the reply is stored under the realm it names, so the
                        // lookups in GetICAContent can find it.
                        ResponseData = ReadDataFromStream(Response);
                        ServiceToken ServiceAndToken = ParseTokenXML(ResponseData);
                        if (ServiceAndToken.Token != null)
                        {
                            Token = ServiceAndToken.Token;
                            Tokens.Add(ServiceAndToken.Service, ServiceAndToken.Token);
                        }
                        else
                        {
                            ErrorMessage = "Error parsing token response";
                            ErrorCode = 10;
                        }
                    }
                    else
                    {
                        ErrorCode = 10;
                        ErrorMessage = "Could not get token";
                    }
                }
                else if (Response.StatusCode == HttpStatusCode.MultipleChoices)
                {
                    // The 300 body lists the authentication protocols the server offers, as name
                    // and URL pairs.
                    ResponseData = ReadDataFromStream(Response);
                    Dictionary<string, string> Protocols = ParseProtocolXML(ResponseData);
                    // With /getprotocols the list is printed, ErrorCode is reset to 0 and null is
                    // returned. GetResources and Main then treat the run as a successful listing.
                    if (DisplayProtocols)
                    {
                        DisplayHeader();
                        Console.WriteLine("Valid protocols for this StoreFront site:\r\n");
                        foreach (string Protocol in Protocols.Keys)
                        {
                            Console.WriteLine("  " + Protocol);
                        }
                        ErrorCode = 0;
                    }
                    else
                    {
                        string ChoosenProtocol = null;
                        // An explicit /protocol is used only if the server offers it, with names
                        // compared case-insensitively. Otherwise no authentication request is
                        // made.
                        if (Protocol != null)
                        {
                            if (Protocols.ContainsKey(Protocol))
                            {
                                ChoosenProtocol = Protocol;
                            }
                            else
                            {
                                ErrorCode = 2;
                                ErrorMessage = "Defined protocol not configured on this StoreFront site";
                            }
                        }
                        else
                        {
                            // Without /protocol, ExplicitForms is preferred because the branch
                            // below can complete only a form-based exchange. Failing that, the
                            // first choice in enumeration order is taken.
                            if (Protocols.ContainsKey("ExplicitForms"))
                            {
                                ChoosenProtocol = "ExplicitForms";
                            }
                            else
                            {
                                foreach (string Protocol in Protocols.Keys)
                                {
                                    ChoosenProtocol = Protocol;
                                    break;
                                }
                            }
                        }

                        if (ChoosenProtocol != null)
                        {
                            WriteVerbose("Using protocol " + ChoosenProtocol);
                            string AuthenticationURL = Protocols[ChoosenProtocol];

                            // The same request-token body as before, now posted to the chosen
                            // protocol's URL.
                            TokenRequest = (HttpWebRequest)HttpWebRequest.Create(AuthenticationURL);
                            TokenRequest.CookieContainer = Cookies;
                            TokenRequest.Method = "POST";
                            TokenRequest.ContentType = "application/vnd.citrix.requesttoken+xml";
                            TokenRequest.ContentLength = PostData.Length;
                            TokenRequest.Accept = "application/vnd.citrix.requesttokenresponse+xml, text/xml, application/vnd.citrix.authenticateresponse-1+xml";

                            PostStream = TokenRequest.GetRequestStream();
                            PostStream.Write(PostData, 0, PostData.Length);
                            PostStream.Close();

                            try
                            {
                                Response = (HttpWebResponse)TokenRequest.GetResponse();
                            }
                            catch (WebException ex)
                            {
                                Response = (HttpWebResponse)ex.Response;
                                ErrorMessage = ex.Message;
                            }

                            // The status is kept in a local before ReadDataFromStream closes the
                            // response.
                            HttpStatusCode TokenRequestStatus = Response.StatusCode;
                            ResponseData = ReadDataFromStream(Response);

                            if (TokenRequestStatus == HttpStatusCode.OK)
                            {
                                // A login form arrives with this content type; any other 200
                                // response is reported as unknown.
                                if (Response.ContentType.StartsWith("application/vnd.citrix.authenticateresponse-1+xml"))
                                {
                                    string FormPostURL = Response.ResponseUri.AbsoluteUri.Replace(Response.ResponseUri.AbsolutePath, "");
                                    Dictionary<string, string> FormData = ParseFormsXML(ResponseData);

                                    // Command-line credentials replace the form's initial values
                                    // only for fields the form asks for. Lookups are
                                    // case-insensitive, so a Username field matches too.
                                    if (User != null && FormData.ContainsKey("username"))
                                    {
                                        FormData["username"] = User;
                                    }
                                    if (Password != null && FormData.ContainsKey("password"))
                                    {
                                        FormData["password"] = Password;
                                    }

                                    string PostBody = ConstructFormData(FormData);
                                    PostData = new Byte[0];
                                    PostData = Encoding.UTF8.GetBytes(PostBody);

                                    WriteVerbose("Authenticating user credentials");
                                    // The form must contain PostBack; otherwise the dictionary
                                    // indexer throws KeyNotFoundException.
                                    TokenRequest = (HttpWebRequest)System.Net.HttpWebRequest.Create(FormPostURL + FormData["PostBack"]);
                                    TokenRequest.CookieContainer = Cookies;
                                    TokenRequest.Method = "POST";
                                    TokenRequest.ContentType = "application/x-www-form-urlencoded";
                                    TokenRequest.ContentLength = PostData.Length;
                                    TokenRequest.Accept = "application/vnd.citrix.requesttokenresponse+xml, text/xml, application/vnd.citrix.authenticateresponse-1+xml";
                                    TokenRequest.Headers.Add("Accept-Language", "EN");

                                    PostStream = TokenRequest.GetRequestStream();
                                    PostStream.Write(PostData, 0, PostData.Length);
                                    PostStream.Close();

                                    try
                                    {
                                        Response = (HttpWebResponse)TokenRequest.GetResponse();
                                    }
                                    catch (WebException ex)
                                    {
                                        Response = (HttpWebResponse)ex.Response;
                                        ErrorMessage = ex.Message;
                                    }

                                    // Captured before ReadDataFromStream closes the response.
                                    string FormResponseContentType = Response.ContentType;
                                    ResponseData = ReadDataFromStream(Response);

                                    // Receiving the form again means the credentials were
                                    // rejected, while a token response means success. Any other
                                    // content type leaves Token null with no error code set here,
                                    // and GetResources then sets 10.
                                    if (FormResponseContentType.StartsWith("application/vnd.citrix.authenticateresponse-1+xml"))
                                    {
                                        ErrorMessage = "Could not authenticate";
                                        ErrorCode = 10;
                                    }
                                    else if (FormResponseContentType.StartsWith("application/vnd.citrix.requesttokenresponse+xml"))
                                    {
                                        ServiceToken ServiceAndToken = ParseTokenXML(ResponseData);
                                        if (ServiceAndToken.Token != null)
                                        {
                                            Token = ServiceAndToken.Token;
                                            Tokens.Add(ServiceAndToken.Service, ServiceAndToken.Token);
                                        }
                                        else
                                        {
                                            ErrorMessage = "Error parsing token response";
                                            ErrorCode = 10;
                                        }
                                    }
                                }
                                else
                                {
                                    ErrorMessage = "Unknown authentication response was returned";
                                    ErrorCode = 10;
                                }
                            }
                            else
                            {
                                ErrorCode = 10;
                            }
                        }
                        else
                        {
                            ErrorCode = 3;
                            ErrorMessage = "No valid protocol could be found on this StoreFront site";
                        }
                    }
                }
            }

            return Token;
        }
        /// <summary>
        /// Writes the launch file text to a new file in TEMP named with a random GUID and an .ica
        /// extension, so repeated or concurrent launches do not overwrite each other. It then
        /// starts a process with the file path as its name, so the program associated with that
        /// extension opens the session. The method returns once the opener has started and does not
        /// wait for the session.
        /// </summary>
        private static void LaunchICA(string ICAContent)
        {
            WriteVerbose("Launching ICA file");

            string TEMP = Environment.GetEnvironmentVariable("TEMP");
            // Adds a separator between TEMP and the file name when TEMP does not already end with
            // one.
            if (!TEMP.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                TEMP += Path.DirectorySeparatorChar;
            }
            string Filename = Guid.NewGuid().ToString() + ".ica";

            // WriteAllText writes the text as UTF-8 without a byte-order mark.
            System.IO.File.WriteAllText(TEMP + Filename, ICAContent);

            Process p = new Process();
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = TEMP + Filename;
            p.StartInfo = startInfo;
            try
            {
                p.Start();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Mono's shell open stops before the opener of the file type (xdg-open), so it is started here
                Process.Start("xdg-open", "\"" + TEMP + Filename + "\"");
            }
        }
        /// <summary>
        /// Turns a challenge such as: scheme realm="R", locations="L" into an AuthHeader. After the
        /// scheme name is removed, the regex matches key=value pairs whose value is either a quoted
        /// string, which may contain commas, or an unquoted run up to the next comma or quote. Keys
        /// are trimmed and quotes are stripped from values, so: realm="A,B", reason=x gives realm
        /// A,B and reason x. A header with any other scheme gives all fields empty. Key lookup is
        /// case-sensitive.
        /// </summary>
        private static AuthHeader ParseAuthHeader(string WWWHeader)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (WWWHeader.StartsWith("CitrixAuth"))
            {
                WWWHeader = WWWHeader.Replace("CitrixAuth", "");
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"([^=,]*)=(""[^""]*""|[^,""]*)");
                if (reg.IsMatch(WWWHeader))
                {
                    System.Text.RegularExpressions.MatchCollection mats = reg.Matches(WWWHeader);
                    foreach (System.Text.RegularExpressions.Match mat in mats)
                    {
                        result.Add(mat.Groups[1].Value.Trim(), mat.Groups[2].Value.Replace("\"", "").Trim());
                    }
                }
            }

            return new AuthHeader()
            {
                Realm = (result.ContainsKey("realm") ? result["realm"] : ""),
                ReqTokenTemplate = (result.ContainsKey("reqtokentemplate") ? result["reqtokentemplate"] : ""),
                Reason = (result.ContainsKey("reason") ? result["reason"] : ""),
                Location = (result.ContainsKey("locations") ? result["locations"] : ""),
                ServiceRootHint = (result.ContainsKey("serviceroot-hint") ? result["serviceroot-hint"] : "")
            };
        }
        /// <summary>
        /// Reads the launch response. It takes the first launch element in its namespace anywhere
        /// in the document and maps its status attribute, case-insensitively, to one of three
        /// results: Success with the text of result/ica, Retry with result/retry/url and its after
        /// value in seconds, or Failure for any other value. A missing launch element or status
        /// attribute leaves status 0. A Success without an ica element leaves ICAContent null,
        /// which Main reports as NoICAContent. Malformed XML or a non-numeric after value throws.
        /// </summary>
        private static ICAXMLData ParseICAXML(string XMLData)
        {
            ICAXMLData ICAInfo = new ICAXMLData();

            XmlDocument ResponseXML = new XmlDocument();
            // A null XmlResolver stops the document from loading external DTDs or entities while
            // it is parsed.
            ResponseXML.XmlResolver = null;
            ResponseXML.LoadXml(XMLData);
            XmlNamespaceManager Namespace = new XmlNamespaceManager(ResponseXML.NameTable);
            Namespace.AddNamespace("x", "http://citrix.com/delivery-services/1-0/launch");

            XmlElement Root = ResponseXML.DocumentElement;
            XmlNode LaunchNode = ResponseXML.SelectSingleNode("//x:launch", Namespace);
            if (LaunchNode != null && LaunchNode.Attributes["status"] != null)
            {
                if (LaunchNode.Attributes["status"].Value.ToLower() == "success")
                {
                    ICAInfo.Status = ICAStatus.Success;
                    XmlNode ICANode = LaunchNode.SelectSingleNode("./x:result/x:ica", Namespace);
                    if (ICANode != null)
                    {
                        ICAInfo.ICAContent = ICANode.InnerText;
                    }
                }
                else if (LaunchNode.Attributes["status"].Value.ToLower() == "retry")
                {
                    ICAInfo.Status = ICAStatus.Retry;
                    XmlNode RetryNode = LaunchNode.SelectSingleNode("./x:result/x:retry", Namespace);
                    if (RetryNode != null)
                    {
                        XmlNode RetryChildInfo = RetryNode.SelectSingleNode("./x:url", Namespace);
                        if (RetryChildInfo != null)
                        {
                            ICAInfo.RetryURL = RetryChildInfo.InnerText;
                        }
                        RetryChildInfo = RetryNode.SelectSingleNode("./x:after", Namespace);
                        if (RetryChildInfo != null)
                        {
                            ICAInfo.RetryTimeout = Convert.ToInt32(RetryChildInfo.InnerText);
                        }
                    }
                }
                else
                {
                    WriteVerbose("Got unknow status: " + LaunchNode.Attributes["status"].Value + ", returning failure");
                    ICAInfo.Status = ICAStatus.Failure;
                }
            }

            return ICAInfo;
        }
        /// <summary>
        /// Collects the fields to send back for the login form. StateContext and the PostBack and
        /// CancelPostBack paths are taken from anywhere in the document. Requirements are kept when
        /// their credential ID is username, password, domain (text input), savecredentials (check
        /// box) or loginbtn (button), keyed by the ID as the server spelled it and holding its
        /// initial value. Other IDs, or requirements without the expected input element, are left
        /// out. Keys compare case-insensitively, so GetToken finds "username" and "PostBack" in any
        /// casing, and a repeated key makes Add throw.
        /// </summary>
        private static Dictionary<string, string> ParseFormsXML(string XMLData)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            XmlDocument ResponseXML = new XmlDocument();
            ResponseXML.XmlResolver = null;
            ResponseXML.LoadXml(XMLData);
            XmlNamespaceManager Namespace = new XmlNamespaceManager(ResponseXML.NameTable);
            Namespace.AddNamespace("x", "http://citrix.com/authentication/response/1");

            XmlElement Root = ResponseXML.DocumentElement;

            string[] ChildNodes = { "StateContext", "AuthenticationRequirements/x:PostBack", "AuthenticationRequirements/x:CancelPostBack" };
            foreach (string Node in ChildNodes)
            {
                XmlNodeList xml = ResponseXML.SelectNodes("//x:" + Node, Namespace);
                foreach (XmlElement Child in xml)
                {
                    // Child.Name is the element's qualified name, so with an unprefixed default
                    // namespace the keys are StateContext, PostBack and CancelPostBack.
                    result.Add(Child.Name, Child.InnerText);
                }
            }

            // This path is absolute, so requirements are read only from under the
            // AuthenticateResponse root element.
            XmlNodeList AuthXML = ResponseXML.SelectNodes("/x:AuthenticateResponse/x:AuthenticationRequirements/x:Requirements/x:Requirement", Namespace);
            foreach (XmlElement XMLNode in AuthXML)
            {
                XmlNode FieldXMLNode = XMLNode.SelectSingleNode("./x:Credential/x:ID", Namespace);
                if (FieldXMLNode != null)
                {
                    string Field = FieldXMLNode.InnerText;
                    if (Field.ToLower() == "username" || Field.ToLower() == "password" || Field.ToLower() == "domain")
                    {
                        FieldXMLNode = XMLNode.SelectSingleNode("./x:Input/x:Text/x:InitialValue", Namespace);
                        if (FieldXMLNode != null)
                        {
                            result.Add(Field, FieldXMLNode.InnerText);
                        }
                    }
                    else if (Field.ToLower() == "savecredentials")
                    {
                        FieldXMLNode = XMLNode.SelectSingleNode("./x:Input/x:CheckBox/x:InitialValue", Namespace);
                        if (FieldXMLNode != null)
                        {
                            result.Add(Field, FieldXMLNode.InnerText);
                        }
                    }
                    else if (Field.ToLower() == "loginbtn")
                    {
                        FieldXMLNode = XMLNode.SelectSingleNode("./x:Input/x:Button", Namespace);
                        if (FieldXMLNode != null)
                        {
                            result.Add(Field, FieldXMLNode.InnerText);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Maps each protocol choice to its endpoint URL by position: the text of the first child
        /// is the name and the text of the second is the URL. Choices with fewer than two children
        /// are ignored. LoadXml drops whitespace-only text between elements by default, so
        /// indentation does not shift those positions. Names compare case-insensitively for the
        /// /protocol lookup, and a repeated name makes Add throw.
        /// </summary>
        private static Dictionary<string, string> ParseProtocolXML(string XMLData)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            XmlDocument ResponseXML = new XmlDocument();
            ResponseXML.XmlResolver = null;
            ResponseXML.LoadXml(XMLData);
            XmlNamespaceManager Namespace = new XmlNamespaceManager(ResponseXML.NameTable);
            Namespace.AddNamespace("x", "http://citrix.com/delivery-services/1-0/auth/requesttokenchoices");

            XmlElement Root = ResponseXML.DocumentElement;
            XmlNodeList AuthXML = ResponseXML.SelectNodes("//x:choice", Namespace);
            foreach (XmlElement Node in AuthXML)
            {
                if (Node.ChildNodes.Count >= 2)
                {
                    result.Add(Node.ChildNodes[0].InnerText, Node.ChildNodes[1].InnerText);
                }
            }
            return result;
        }
        /// <summary>
        /// Builds the resource list from the resource elements directly under the resources root,
        /// in document order. Entries without a launchica address are skipped, since nothing could
        /// be posted to launch them. id, title and resourcetype are optional and stay null or
        /// default when absent. resourcetype maps case-insensitively to Application, Desktop or
        /// Document, and any other text gives Unknown.
        /// </summary>
        private static List<AvailableResource> ParseResourcesXML(string XMLData)
        {
            List<AvailableResource> AvailableResources = new List<AvailableResource>();

            XmlDocument ResponseXML = new XmlDocument();
            ResponseXML.XmlResolver = null;
            ResponseXML.LoadXml(XMLData);
            XmlNamespaceManager Namespace = new XmlNamespaceManager(ResponseXML.NameTable);
            Namespace.AddNamespace("x", "http://citrix.com/delivery-services/2-0/resources");

            XmlElement Root = ResponseXML.DocumentElement;
            XmlNodeList ResourcesNode = ResponseXML.SelectNodes("/x:resources/x:resource", Namespace);
            foreach (XmlElement ResourceNode in ResourcesNode)
            {
                XmlNode ICAAddressNode = ResourceNode.SelectSingleNode("./x:launchica", Namespace);
                if (ICAAddressNode != null)
                {
                    AvailableResource TempResource = new AvailableResource();
                    TempResource.ICAAddress = ICAAddressNode.InnerText;
                    string[] NodeNames = { "id", "title", "resourcetype" };
                    foreach (string NodeName in NodeNames)
                    {
                        XmlNode TempXMLNode = ResourceNode.SelectSingleNode("./x:" + NodeName, Namespace);
                        if (TempXMLNode != null)
                        {
                            switch (NodeName.ToLower())
                            {
                                case "id":
                                    TempResource.ID = TempXMLNode.InnerText;
                                    break;
                                case "title":
                                    TempResource.Title = TempXMLNode.InnerText;
                                    break;
                                case "resourcetype":
                                    string ResType = TempXMLNode.InnerText.ToLower();
                                    if (ResType == "citrix.mps.application")
                                    {
                                        TempResource.Type = ResourceType.Application;
                                    }
                                    else if (ResType == "citrix.mps.desktop")
                                    {
                                        TempResource.Type = ResourceType.Desktop;
                                    }
                                    else if (ResType == "citrix.mps.document")
                                    {
                                        TempResource.Type = ResourceType.Document;
                                    }
                                    else
                                    {
                                        TempResource.Type = ResourceType.Unknown;
                                    }
                                    break;
                            }
                        }
                    }
                    AvailableResources.Add(TempResource);
                }
            }

            return AvailableResources;
        }
        /// <summary>
        /// Reads for-service and token from the token response root. Either one stays null when its
        /// element is missing, and callers treat a null Token as a failure. Service becomes the key
        /// in Tokens.
        /// </summary>
        private static ServiceToken ParseTokenXML(string XMLData)
        {
            ServiceToken Info = new ServiceToken();

            XmlDocument ResponseXML = new XmlDocument();
            ResponseXML.XmlResolver = null;
            ResponseXML.LoadXml(XMLData);
            XmlNamespaceManager Namespace = new XmlNamespaceManager(ResponseXML.NameTable);
            Namespace.AddNamespace("x", "http://citrix.com/delivery-services/1-0/auth/requesttokenresponse");

            XmlElement Root = ResponseXML.DocumentElement;
            XmlNode ServiceNode = ResponseXML.SelectSingleNode("/x:requesttokenresponse/x:for-service", Namespace);
            if (ServiceNode != null)
            {
                Info.Service = ServiceNode.InnerText;
            }
            ServiceNode = ResponseXML.SelectSingleNode("/x:requesttokenresponse/x:token", Namespace);
            if (ServiceNode != null)
            {
                Info.Token = ServiceNode.InnerText;
            }
            return Info;
        }
        /// <summary>
        /// Copies the response body into memory one byte at a time until ReadByte returns -1 at the
        /// end of the stream. It then closes the response and decodes the bytes as UTF-8, whatever
        /// charset the server declared. An empty body gives "".
        /// </summary>
        private static string ReadDataFromStream(HttpWebResponse Response)
        {
            int readByte;
            MemoryStream stream = new MemoryStream();
            while ((readByte = Response.GetResponseStream().ReadByte()) != -1)
            {
                stream.WriteByte((byte)readByte);
            }

            byte[] data = stream.ToArray();
            Response.Close();
            stream.Close();
            return Encoding.UTF8.GetString(data);
        }
        /// <summary>
        /// Copies parsed options into the static fields; options that were not given keep their
        /// defaults. Numbers go through GetNumber, so /timeout 60 becomes 60000 ms and a
        /// non-numeric value becomes 0. Session options are stored under their launch parameter
        /// names: /color 256 stores colourDepth with value 256 in SessionOptions.
        /// </summary>
        private static void SetArgumentVariables(ArgumentParser.ArgumentParseResult ParseResult)
        {
            if (ParseResult.Arguments.ContainsKey("timeout"))
            {
                Timeout = GetNumber(ParseResult.Arguments["timeout"]) * 1000;
            }
            if (ParseResult.Arguments.ContainsKey("getprotocols"))
            {
                DisplayProtocols = true;
            }
            if (ParseResult.Arguments.ContainsKey("getresources"))
            {
                DisplayResources = true;
            }
            if (ParseResult.Arguments.ContainsKey("protocol"))
            {
                Protocol = ParseResult.Arguments["protocol"];
            }
            if (ParseResult.Arguments.ContainsKey("user"))
            {
                User = ParseResult.Arguments["user"];
            }
            if (ParseResult.Arguments.ContainsKey("password"))
            {
                Password = ParseResult.Arguments["password"];
            }
            if (ParseResult.Arguments.ContainsKey("resource"))
            {
                Resource = ParseResult.Arguments["resource"];
            }
            if (ParseResult.Arguments.ContainsKey("silent"))
            {
                DisplayOutput = false;
            }
            if (ParseResult.Arguments.ContainsKey("proxy"))
            {
                Proxy = ParseResult.Arguments["proxy"];
            }
            if (ParseResult.Arguments.ContainsKey("proxyport"))
            {
                ProxyPort = GetNumber(ParseResult.Arguments["proxyport"]);
            }
            if (ParseResult.Arguments.ContainsKey("noproxy"))
            {
                NoProxy = true;
            }

            // Only options listed in OptionMapping reach the launch request, and only when they
            // were given on the command line.
            foreach (string Option in OptionMapping.Keys)
            {
                if (ParseResult.Arguments.ContainsKey(Option))
                {
                    SessionOptions.Add(OptionMapping[Option], ParseResult.Arguments[Option]);
                }
            }
        }

        /// <summary>
        /// Converts a value to int and returns 0 on null or on any conversion failure instead of
        /// throwing. "45" gives 45, while "abc" and "99999999999" (an overflow) both give 0.
        /// </summary>
        private static int GetNumber(object Value)
        {
            int Result = 0;
            try
            {
                Result = Convert.ToInt32(Value);
            }
            catch { }
            return Result;
        }
        /// <summary>
        /// Prints a progress line prefixed with the bracketed local date and time in year-month-day
        /// hour:minute:second form, unless /silent cleared DisplayOutput.
        /// </summary>
        private static void WriteVerbose(string Message)
        {
            if (DisplayOutput)
            {
                Console.WriteLine(string.Format("[{0:yyyy-MM-dd HH:mm:ss}] {1}", DateTime.Now, Message));
            }
        }
    }
}
