/*
 * Drives Internet Explorer through WatiN to sign in to a web portal, start a named resource, log
 * off and close the browser, while timing each phase. Main first parses flag/value pairs into
 * local settings, then runs the browser steps in a fixed order: start IE, load the site and wait
 * for a marker text, fill the user, password and domain fields, click a logon control, optionally
 * open a tab, click the resource, sleep, log off and close. The phase durations are appended as
 * one comma-separated line to a Times.log file. That file sits under a share whose path comes from
 * the current user's registry, and the line is written only when a file ending in .IsActiveTest
 * exists there. Trace output always goes to the console and also goes to a file in %temp% in debug
 * mode; exceptions are caught and traced rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Threading;
using WatiN.Core;

namespace XDConnect
{
    class Program
    {
        /// <summary>
        /// WatiN's IE automation talks to the browser over COM and needs the calling thread to be a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            #region Parameters
            // Define default values for parameters
            string site = "";
            string user = "";
            string password = "";
            string domain = "";
            string resource = "";
            // The logon button name is matched both as a button name and as a link id when the
            // logon control is searched for.
            string logonButtonName = "Log On";
            string loginButtonID = "btnLogin";
            string loginInputField = "user";
            string passwordInputField = "password";
            string domainInputField = "domain";
            string tabName = "";
            // The page must contain this text before any field is filled; it is the readiness
            // marker for the logon page.
            string waitFor = "User name: ";
            // Seconds to sleep after logging in, before the tab and resource steps.
            int wait = 5;
            // Seconds to sleep after clicking the resource, before logging off.
            int wait2 = 5;
            // Timeout in seconds for the wait on the marker text.
            int wait3 = 30;
            
            bool debugMode = false;
            bool dontClose = false;
            bool dontLogoff = false;
            bool dontClick = false;
            // Records that IE has already been closed, so the closing step after the inner handler
            // does not close it a second time.
            bool ieClosed = false;

            // The file listener is created up front but joins Trace.Listeners only in debug mode;
            // it is still closed at the end in every case.
            TextWriterTraceListener fileLogger = new TextWriterTraceListener(Environment.ExpandEnvironmentVariables(@"%temp%\VSI\log\VSI_XDConnection_debug.log"));
            fileLogger.Name = "TextLogger";
            fileLogger.TraceOutputOptions = TraceOptions.DateTime | TraceOptions.ThreadId;
            // Passing false sends trace lines to standard output rather than standard error; this
            // listener is added at once, so every Trace line reaches the console.
            ConsoleTraceListener conLogger = new ConsoleTraceListener(false);
            conLogger.TraceOutputOptions = TraceOptions.DateTime;
            Trace.Listeners.Add(conLogger);
            // Flushing after every write keeps the log complete even when the process stops right
            // after a message.
            Trace.AutoFlush = true;
#endregion
            try
            {
                Console.Out.WriteLine("===================================================");
                Console.Out.WriteLine(@"               \ \   / / ___|_ _|");
                Console.Out.WriteLine(@"                \ \ / /\___ \| |");
                Console.Out.WriteLine(@"                 \ V /  ___) | |");
                Console.Out.WriteLine(@"                  \_/  |____/___|");
                Console.Out.WriteLine("===================================================");
                // This is only a coarse check on the token count; whether -s, -u and -p were all
                // given is checked later through the arguments counter.
                if (args.Length < 3)
                {
                    Console.Out.WriteLine(@"
            Not enough arguments.
            Available arguments:
            -debug -> debugging ENABLE - Site
            -s -> site* 
            -u -> user* 
            -d -> Domain
            -p -> Password*
            -r -> resource (desktop) Name
            -t1 Seconds to wait before initiating resource
            -t2 Seconds to wait after initiating resource
            -t3 Seconds for IE timeout
            -n -> Logon button name
            -i -> Logon button ID
            -w -> Wait for text (default is 'User name: ')
            -nu -> Name of the user name input field
            -np -> Name of the password input field
            -nd -> Name of the domain input field
            -tab -> Tab name (leave empty if no tab has to be clicked)
            -dontclose -> not to close IE after finishing
            -dontlogoff -> not to logoff the active session
            -noclick -> do not click the resource (should be auto-launched)
            example: CTXConnector -s http://webinterfaceserver -u user -p password -d domain
            * - These are required");
                }
                else
                {
                    #region Check parameters
                    // Counts occurrences of -s, -u and -p, so a repeated flag is counted each time
                    // it appears, not once per distinct flag.
                    int arguments = 0;
                    Console.Out.WriteLine("Parsing Parameters");
                    // Tokens are read as flag/value pairs, so the index moves two at a time;
                    // switch flags undo one step so they consume a single token.
                    for (int i = 0; i < args.Length; i += 2)
                    {
                        // Lowercasing makes flags case-insensitive, while the values after them
                        // keep their case; an unknown flag is skipped together with the token
                        // after it.
                        switch (args[i].ToLower())
                        {
                            case "-s":
                                 site = args[i + 1];
                                 arguments++;
                                break;
                            case "-u":
                                 user = args[i + 1];
                                 arguments++;
                                break;
                            case "-d":
                                 domain = args[i + 1];
                                break;
                            case "-p":
                                 password = args[i + 1];
                                 arguments++;
                                break;
                            case "-r":
                                 resource = args[i + 1];
                                break;
                            case "-t1":
                                // Int32.Parse throws on non-numeric text, and the outer handler
                                // catches that, so the run ends with only the error message.
                                wait = Int32.Parse(args[i + 1]);
                                break;
                            case "-t2":
                                wait2 = Int32.Parse(args[i + 1]);
                                break;
                            case "-t3":
                                wait3 = Int32.Parse(args[i + 1]);
                                break;
                            case "-n":
                                 logonButtonName = args[i + 1];
                                 break;
                            case "-nu":
                                 loginInputField = args[i + 1];
                                break;
                            case "-np":
                                 passwordInputField = args[i + 1];
                                break;
                            case "-nd":
                                 domainInputField = args[i + 1];
                                 break;
                            case "-i":
                                 loginButtonID = args[i + 1];
                                break;
                            case "-w":
                                 waitFor = args[i + 1];
                                break;
                            case "-tab":
                                 tabName = args[i + 1];
                                break;
                            case "-debug":
                                // Decrementing here cancels half of the loop's step of two. With
                                // ["-debug","-s","site"], i goes 0 → -1 → 1, which lands on "-s".
                                i--;
                                debugMode = true;
                                break;
                            case "-dontclose":
                                i--;
                                dontClose = true;
                                break;
                            case "-dontlogoff":
                                i--;
                                dontLogoff = true;
                                break;
                            case "-noclick":
                                i--;
                                dontClick = true;
                                break;
                        }

                    }
                    #endregion
                    #region Log parameters if debug
                    // The file listener is attached only after parsing, so nothing written before
                    // this point reaches the file.
                    if (debugMode)
                    {
                        Trace.Listeners.Add(fileLogger);
                        Trace.AutoFlush = true;
                        Trace.WriteLine("Debug mode Enabled.");
                        Trace.WriteLine("List of the parameters:");
                        // Walks the tokens with the same pairing rules as the parser; the password
                        // value is replaced by asterisks.
                        for (int i = 0; i < args.Length; i += 2)
                        {
                            switch (args[i].ToLower())
                            {
                                case "-p":
                                    Trace.WriteLine(args[i] + " ********");
                                    break;
                                case "-s":
                                case "-u":
                                case "-d":
                                case "-r":
                                case "-n":
                                case "-i":
                                case "-t1":
                                case "-t2":
                                case "-w":
                                case "-nu":
                                case "-np":
                                case "-nd":
                                case "-tab":
                                case "-t3":
                                case "-t":
                                    Trace.WriteLine(args[i] + " " + args[i + 1]);
                                    break;
                                case "-noclick":
                                case "-debug":
                                case "-dontclose":
                                case "-dontlogoff":
                                    Trace.WriteLine(args[i]);
                                    i--;
                                    break;
                            }
                        }
                        // Prints every raw token on its own, with the header repeated before each
                        // one; any token that follows "-p" is masked.
                        for (int i = 0; i < args.Length; i++)
                        {
                            //for debugging purposes only.  Prints all arguments passed
                            Trace.WriteLine("Arguments Break down:");
                            Trace.WriteLine(i > 0 && args[i - 1].ToLower() == "-p" ? "********" : args[i]);
                        }
                    }
                    #endregion
                    // Without all three required flags, the usage text goes to the trace listeners
                    // and no browser is started.
                    if (arguments < 3)
                    {
                        Trace.WriteLine(@"
            Required arguments not provided.
            Available arguments:
            -debug -> debugging ENABLE - Site
            -s -> site* 
            -u -> user* 
            -d -> Domain
            -p -> Password*
            -r -> resource (desktop) Name
            -t1 Seconds to wait before initiating resource
            -t2 Seconds to wait after initiating resource
            -t3 Seconds for IE timeout
            -n -> Logon button name
            -i -> Logon button ID
            -nu -> Name of the user name input field
            -np -> Name of the password input field
            -nd -> Name of the domain input field
            -w -> Wait for text (default is 'User name: ')
            -tab -> Tab name (leave empty if no tab has to be clicked)
            -dontclose -> not to close IE after finishing
            -dontlogoff -> not to logoff the active session
            -noclick -> do not click the resource (should be auto-launched)
            example: CTXConnector -s http://webinterfaceserver -u user -p password -d domain
            * - These are required");
                    }
                    else
                    {
                        #region Processing XenDesktop
                        // Makes WatiN start each IE8 window as a separate process that does not
                        // share session cookies with other open IE windows, so each run logs on
                        // fresh.
                        WatiN.Core.Settings.MakeNewIe8InstanceNoMerge = true;
                        Trace.WriteLine("Starting IE");
                        // A single startTime is reset before each phase; ieStart measures only how
                        // long it takes to create the browser.
                        DateTime startTime = DateTime.Now;
                        IE ie = new IE();
                        TimeSpan ieStart = DateTime.Now.Subtract(startTime);
                        #region StartSite
                        startTime = DateTime.Now;
                        // Navigation happens outside the inner try, so an exception here goes to
                        // the outer handler and skips the closing step that follows the inner
                        // handler.
                        ie.GoTo(site);
                        try
                        {
                            // Throws if the marker text does not appear within wait3 seconds; the
                            // inner handler then logs it and the browser is closed afterwards
                            // unless -dontclose was given. loadingSite covers both the navigation
                            // and this wait.
                            ie.WaitUntilContainsText(waitFor, wait3);
                            TimeSpan loadingSite = DateTime.Now.Subtract(startTime);
                            startTime = DateTime.Now;
                            // Elements.Exists with a plain string looks the element up by id; when
                            // a login-type list is present, the "Explicit" option is selected.
                            if (ie.Elements.Exists("LoginType"))
                            {
                                Trace.WriteLine("Selecting Login Type");
                                ie.SelectList("LoginType").Option("Explicit").Select();
                            }
                            if (ie.TextField(Find.ByName(loginInputField)).Exists)
                            {
                                Trace.WriteLine("Entering user");
                                // The value attribute is set directly instead of typing keys, so
                                // the page's key events do not fire; a missing field is only
                                // traced.
                                ie.TextField(Find.ByName(loginInputField)).SetAttributeValue("Value", user);
                            }
                            else
                            {
                                Trace.WriteLine("Username input field with name \"" + loginInputField + "\" not found");
                            }
                            if (ie.TextField(Find.ByName(passwordInputField)).Exists)
                            {
                                Trace.WriteLine("Entering password");
                                ie.TextField(Find.ByName(passwordInputField)).SetAttributeValue("Value", password);
                            }
                            else
                            {
                                Trace.WriteLine("Password input field with name \"" + passwordInputField + "\" not found");
                            }
                            Trace.WriteLine("Entering Domain");
                            // The domain element is first found by id, then filled as a select
                            // list found by id or as a text field found by name. If it is neither,
                            // nothing is set, and an option missing from the list makes Select
                            // throw into the inner handler.
                            if (ie.Elements.Exists(domainInputField))
                            {
                                if (ie.SelectLists.Exists(Find.ById(domainInputField)))
                                {
                                    ie.SelectList(Find.ById(domainInputField)).Option(domain).Select();
                                }
                                else if (ie.TextFields.Exists(Find.ByName(domainInputField)))
                                {
                                    ie.TextField(Find.ByName(domainInputField)).SetAttributeValue("Value", domain);
                                }
                            }
                            Console.Out.WriteLine("Done with fields");
                            Trace.WriteLine("Pressing Login Button");
                            // The logon control is tried in this order: a button named
                            // logonButtonName, a link with that id, a link with id loginButtonID,
                            // a button or link named "login", and finally any element with id
                            // loginButtonID. Only the first match is clicked; if none matches, the
                            // run goes on without clicking.
                            if (ie.Buttons.Exists(Find.ByName(logonButtonName)))
                            {
                                Console.Out.WriteLine("ie.Buttons.Exists(Find.ByName({0}) exists. Trying to click", logonButtonName);
                                ie.Button(Find.ByName(logonButtonName)).Click();
                                Console.Out.WriteLine("done clicking");
                            }
                            else if (ie.Links.Exists(Find.ById(logonButtonName)))
                            {
                                Console.Out.WriteLine("ie.Links.Exists(Find.ById({0}) exists. Trying to click", logonButtonName);
                                ie.Link(Find.ById(logonButtonName)).Click();
                                Console.Out.WriteLine("done clicking");
                            }
                            else if (ie.Links.Exists(Find.ById(loginButtonID)))
                            {
                                Console.Out.WriteLine("ie.Links.Exists(Find.ById({0}) exists. Trying to click", loginButtonID);
                                ie.Link(Find.ById(loginButtonID)).Click();
                                Console.Out.WriteLine("done clicking");
                            }
                            else if (ie.Buttons.Exists(Find.ByName("login")))
                            {
                                Console.Out.WriteLine("ie.Buttons.Exists(Find.ByName(\"login\") exists. Trying to click");
                                ie.Button(Find.ByName("login")).Click();
                                Console.Out.WriteLine("done clicking");
                            }
                            else if (ie.Links.Exists(Find.ByName("login")))
                            {
                                Console.Out.WriteLine("ie.Links.Exists(Find.ByName(\"login\") exists. Trying to click");
                                ie.Link(Find.ByName("login")).Click();
                                Console.Out.WriteLine("done clicking");
                            }
                            else if (ie.Element(Find.ById(loginButtonID)).Exists)
                            {
                                Console.Out.WriteLine("ie.Element(Find.ById({0})) exists. Trying to click");
                                ie.Element(Find.ById(loginButtonID)).Click();
                                Console.Out.WriteLine("done clicking");
                            }
                            Console.Out.WriteLine("Waiting for complete");

                            // Waits for the page load triggered by the click. loggingIn covers
                            // filling the fields, clicking and loading, since startTime was reset
                            // just after the marker text appeared.
                            ie.WaitForComplete();

                            TimeSpan loggingIn = DateTime.Now.Subtract(startTime);
                            // This sleep comes after loggingIn is taken, so it is not part of any
                            // measured phase; with the default of 5, the run pauses 5 seconds
                            // here.
                            Thread.Sleep(new TimeSpan(0, 0, wait));
                            // The tab's link id is the tab name plus "_Text", so a tab named
                            // "Desktops" is found as "Desktops_Text". The tab step, including its
                            // fixed 2-second pause, falls between two timed phases and is not
                            // counted.
                            if (tabName.Trim() != "")
                            {
                                Trace.WriteLine("Trying to locate tab " + tabName);
                                if (ie.Elements.Exists(Find.ById(tabName + "_Text")))
                                {
                                    Trace.WriteLine("Clicking tab " + tabName);
                                    ie.Link(Find.ById(tabName + "_Text")).ClickNoWait();
                                    ie.WaitForComplete();
                                    Thread.Sleep(new TimeSpan(0, 0, 2));
                                }
                            }
                            // startingResource begins here and includes dismissing the detection
                            // prompt and clicking the resource.
                            startTime = DateTime.Now;
                            // A link with the text "End detection process" is clicked if present,
                            // so the page can move past that prompt before the resource is looked
                            // up.
                            if (ie.Elements.Exists(Find.ByText("End detection process")))
                            {
                                ie.Link(Find.ByText("End detection process")).Click();
                            }
                            if (!dontClick)
                            {
                                Trace.WriteLine("Starting Resoure");
                                // Runs once per frame and stops at the first match. The search
                                // order is: link text, link name, link title, button value, then
                                // image title and image alt inside the current frame. The link and
                                // button checks query the whole page. A page without frames runs
                                // the body zero times, so nothing is clicked.
                                foreach(WatiN.Core.Frame oneFrame in ie.Frames)
                                {
                                if (ie.Links.Exists(Find.ByText(resource)))
                                {
                                    ie.Link(Find.ByText(resource)).ClickNoWait();
                                    break;
                                }
                                if (ie.Links.Exists(Find.ByName(resource)))
                                {
                                    ie.Link(Find.ByName(resource)).ClickNoWait();
                                    break;
                                }
                                if (ie.Links.Exists(Find.ByTitle(resource)))
                                {
                                    ie.Link(Find.ByTitle(resource)).ClickNoWait();
                                    break;
                                }
                                if (ie.Buttons.Exists(Find.ByValue(resource)))
                                {
                                    ie.Button(Find.ByValue(resource)).ClickNoWait();
                                    break;
                                }
                                if (oneFrame.Images.Exists(Find.ByTitle(resource)))
                                {
                                    // Unlike the other matches, this click waits for the browser
                                    // to finish before continuing.
                                    oneFrame.Image(Find.ByTitle(resource)).Click();
                                    break;
                                }
                                if (oneFrame.Images.Exists(Find.ByAlt(resource)))
                                {
                                    oneFrame.Image(Find.ByAlt(resource)).ClickNoWait();
                                    break;
                                }
                                }
                                
                            }
                            // Measured before the wait2 sleep, so the sleep is left out of
                            // startingResource.
                            TimeSpan startingResource = DateTime.Now.Subtract(startTime);
                            Thread.Sleep(new TimeSpan(0, 0, wait2));
                            Console.Out.WriteLine("Logoff process");
                            startTime = DateTime.Now;
                            // Set only when one of the logoff links below is clicked; otherwise
                            // the fallback controls are tried.
                            bool foundLogoff = false;                            
                            if (!dontLogoff)
                            {
                                // Id lookup is case-sensitive, so both capitalisations of the
                                // logoff link id are tried. As with the resource loop, a page
                                // without frames runs this loop zero times.
                                foreach ( WatiN.Core.Frame frame in ie.Frames)
                                {
                                 if (ie.Links.Exists(Find.ById("logoffLink")))
                                 {
                                    Console.Out.WriteLine("Clicking logoff");
                                    ie.Link(Find.ById("logoffLink")).Click();
                                    Console.Out.WriteLine("Done clicking logoff");
                                    foundLogoff = true;
                                    break;
                                }
                                if (ie.Links.Exists(Find.ById("LogoffLink")))
                                {
                                    Console.Out.WriteLine("Clicking logoff");
                                    ie.Link(Find.ById("LogoffLink")).Click();
                                    Console.Out.WriteLine("Done clicking logoff");
                                    foundLogoff = true;
                                    break;
                                }
                                }
                            }
                            // Fallback used when no logoff link was clicked: a link with id
                            // "wscLink", or else a button whose value is "Log Off".
                            if (!dontLogoff && !foundLogoff)
                            {
                                if (ie.Elements.Exists("wscLink"))
                                {
                                    Trace.WriteLine("Disconnecting");
                                    ie.Link(Find.ById("wscLink")).Click();
                                }
                                else if (ie.Buttons.Exists(Find.ByValue("Log Off")))
                                {
                                    Trace.WriteLine("Disconnecting");
                                    ie.Button(Find.ByValue("Log Off")).ClickNoWait();
                                }
                            }
                            // With -dontclose, IE stays open here, and the close step after the
                            // handler also checks this flag, so the window remains open after the
                            // program ends.
                            if (!dontClose)
                            {
                                Trace.WriteLine("Closing internet explorer");
                                ie.Close();
                                ieClosed = true;
                            }
                            // closingIe spans from the start of the logoff step through closing
                            // the browser, including the wait2 sleep taken before it.
                            TimeSpan closingIe = DateTime.Now.Subtract(startTime);
                            // The share path is read from the current user's registry; a missing
                            // key is traced as a configuration error and no timing line is
                            // written.
                            var XDReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\IxteVo\VSI Launcher");
                            if (XDReg != null)
                            {
                                var VSIShare = (string)XDReg.GetValue("VSIShare");
                                if (VSIShare != null)
                                {
                                    DirectoryInfo VSIInfo = new DirectoryInfo(VSIShare);
                                    // Only the first matching file is used. Its name is cut at the
                                    // first '.', and the part after the first '_' names the test
                                    // folder: "Test_Run42.IsActiveTest" → "Test_Run42" → "Run42".
                                    // A name without '_' makes the index throw into the inner
                                    // handler.
                                    if (VSIInfo.GetFiles("*.IsActiveTest").Length > 0)
                                    {
                                        string activeTest = VSIInfo.GetFiles("*.IsActiveTest")[0].Name;
                                        string activeTest1 = (activeTest.Split('.')[0]);
                                        string activeTestPath = (activeTest1.Split('_')[1]);
                                        // CreateDirectory also creates any missing parent folders
                                        // under the share.
                                        if (!System.IO.Directory.Exists(VSIShare + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + activeTestPath + Path.DirectorySeparatorChar + @"Results\XDconnetor"))
                                        {
                                            System.IO.Directory.CreateDirectory(VSIShare + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + activeTestPath + Path.DirectorySeparatorChar + @"Results\XDconnetor");
                                        }
                                        // The writer opens in append mode, so each run adds one
                                        // line and earlier runs are kept.
                                        System.IO.TextWriter tw = new System.IO.StreamWriter(VSIShare + Path.DirectorySeparatorChar + "_VSI_Logfiles" + Path.DirectorySeparatorChar + activeTestPath + Path.DirectorySeparatorChar + @"Results\XDconnetor\Times.log", true);
                                        // The total adds each phase's whole seconds after
                                        // truncation, so 1.9 s, 3.2 s and 4.7 s give 1 + 3 + 4 =
                                        // 8, not 9.8. The sleeps and the tab step are not
                                        // included.
                                        int totalSeconds = ((int)ieStart.TotalSeconds + (int)loadingSite.TotalSeconds + (int)loggingIn.TotalSeconds + (int)startingResource.TotalSeconds + (int)closingIe.TotalSeconds);
                                        // Line layout: current time, total seconds, 0, resource,
                                        // user, the fixed field 000001, then label/value pairs for
                                        // the five phases in the order they ran.
                                        tw.WriteLine(System.DateTime.Now.ToString() + "," + totalSeconds + "," + 0 + "," + resource + "," + user + ",000001,StartingIE," + (int)ieStart.TotalSeconds + ",LoadingSite," + (int)loadingSite.TotalSeconds + ",LoggingIn," + (int)loggingIn.TotalSeconds + ",StartingResource," + (int)startingResource.TotalSeconds + ",ClosingIe," + (int)closingIe.TotalSeconds);
                                        tw.Close();
                                    }
                                    else
                                    {
                                        Trace.WriteLine("No active test found.");
                                    }
                                }
                            }
                            else
                            {
                                Trace.WriteLine("Configuration Error.");
                            }
                        }
                        catch (Exception e)
                        {
                            // Only the message is logged; execution then continues to the close
                            // step below, so the browser is still shut.
                            Trace.WriteLine("VSI Has encountered an unexpected error and cannot initate a session. Please review the admin guide at www.vendor.example.");
                            Trace.WriteLine(e.Message);
                        }
                        #endregion
                        // Closes the browser when the inner block ended early, before reaching its
                        // own close step.
                        if(!ieClosed && !dontClose){
                            Trace.WriteLine("Closing internet explorer");
                            ie.Close();
                            ieClosed = true;
                        }
                        #endregion
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the inner block, such as bad numeric arguments, browser
                // creation and navigation.
                Trace.WriteLine("VSI Has encountered an unexpected error and cannot initate a session. Please review the admin guide at www.vendor.example.");
                Trace.WriteLine(e.Message);
            }
            #region Cleanup
            // Both handlers swallow their exceptions, so this finishing message and the file close
            // always run.
            Trace.WriteLine("CTXConnector finished.");
            // Closed even in runs where the listener was never attached, that is, when debug mode
            // is off.
            fileLogger.Close();
            #endregion
        }
    }
}
