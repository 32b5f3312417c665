// Stand-in for the StoreFront server that SFConnect talks to: a small HTTP server on 127.0.0.1 that serves
// one store at http://127.0.0.1:PORT/Citrix/Store with the users and resources of a small file (store.xml).
// It answers each request of SFConnect's conversation: the CitrixAuth challenge on resources/v2, the token
// request (300 with the protocol choices), the explicit-forms logon form, the form post (a token, or the form
// again for a wrong user name or password), the resource list and the ICA launch data.
// Start: mono StoreFrontServer.exe PORT [STOREFILE]; it stops when its input ends or a line "quit" is read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace StoreFrontServer
{
    class Program
    {
        const string StorePath = "/Citrix/Store";
        static string Realm;
        static Dictionary<string, string> Passwords = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        static List<string[]> Resources = new List<string[]>();
        static Dictionary<string, string> Tokens = new Dictionary<string, string>();
        static HashSet<string> StateContexts = new HashSet<string>();

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: StoreFrontServer.exe PORT [STOREFILE]");
                return 1;
            }
            XmlDocument Store = new XmlDocument();
            Store.Load(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "store.xml"));
            Realm = Store.DocumentElement.GetAttribute("realm");
            foreach (XmlElement User in Store.DocumentElement.SelectNodes("user"))
                Passwords[User.GetAttribute("name")] = User.GetAttribute("password");
            foreach (XmlElement Res in Store.DocumentElement.SelectNodes("resource"))
                Resources.Add(new string[] { Res.GetAttribute("id"), Res.GetAttribute("type"), Res.GetAttribute("title") });

            HttpListener Listener = new HttpListener();
            Listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            Listener.Start();
            Console.WriteLine("Store at http://127.0.0.1:" + args[0] + StorePath);
            new Thread(delegate ()
            {
                while (Listener.IsListening)
                {
                    try { Answer(Listener.GetContext()); } catch (Exception) { }
                }
            }) { IsBackground = true }.Start();

            string Line;
            while ((Line = Console.ReadLine()) != null && Line.Trim() != "quit") { }
            Listener.Stop();
            return 0;
        }

        static void Answer(HttpListenerContext Context)
        {
            HttpListenerRequest Request = Context.Request;
            string Body = new StreamReader(Request.InputStream, Encoding.UTF8).ReadToEnd();
            string PathName = Request.Url.AbsolutePath;
            string Root = Request.Url.GetLeftPart(UriPartial.Authority) + StorePath;
            string User = TokenUser(Request.Headers["Authorization"]);
            Console.WriteLine(Request.HttpMethod + " " + PathName);

            if (PathName == StorePath + "/resources/v2" && Request.HttpMethod == "GET")
            {
                if (User == null)
                {
                    // The challenge names where a token is asked for and which service it is for
                    Context.Response.AddHeader("WWW-Authenticate", "CitrixAuth realm=\"" + Realm + "\", reqtokentemplate=\"\", reason=\"\", locations=\"" +
                        Root + "/auth/requesttoken\", serviceroot-hint=\"" + Root + "/resources/v2\"");
                    Reply(Context, 401, "text/plain", "");
                    return;
                }
                StringBuilder List = new StringBuilder("<resources xmlns=\"http://citrix.com/delivery-services/2-0/resources\">");
                foreach (string[] Res in Resources)
                {
                    List.Append("<resource><id>" + Xml(Res[0]) + "</id><title>" + Xml(Res[2]) + "</title><resourcetype>" + Xml(Res[1]) +
                        "</resourcetype><launchica>" + Xml(Root + "/resources/v2/" + Uri.EscapeDataString(Res[0]) + "/launch/ica") + "</launchica></resource>");
                }
                Reply(Context, 200, "application/vnd.citrix.resources+xml", List.Append("</resources>").ToString());
            }
            else if (PathName == StorePath + "/auth/requesttoken" && Request.HttpMethod == "POST")
            {
                // The protocols a token can be had with
                Reply(Context, 300, "application/vnd.citrix.requesttokenchoices+xml",
                    "<requesttokenchoices xmlns=\"http://citrix.com/delivery-services/1-0/auth/requesttokenchoices\"><choices><choice><protocol>ExplicitForms</protocol><location>" +
                    Xml(Root + "/auth/explicitforms/start") + "</location></choice></choices></requesttokenchoices>");
            }
            else if (PathName == StorePath + "/auth/explicitforms/start" && Request.HttpMethod == "POST")
            {
                LogonForm(Context, "");
            }
            else if (PathName == StorePath + "/auth/explicitforms/authenticate" && Request.HttpMethod == "POST")
            {
                Dictionary<string, string> Form = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                foreach (string Pair in Body.Split('&'))
                {
                    string[] Parts = Pair.Split(new char[] { '=' }, 2);
                    if (Parts.Length == 2) Form[Parts[0]] = Uri.UnescapeDataString(Parts[1].Replace('+', ' '));
                }
                string Name = Form.ContainsKey("username") ? Form["username"] : "";
                string Password;
                bool Known = Form.ContainsKey("StateContext") && StateContexts.Remove(Form["StateContext"]);
                if (Known && Passwords.TryGetValue(Name, out Password) && Form.ContainsKey("password") && Form["password"] == Password)
                {
                    string Token = Guid.NewGuid().ToString("N");
                    // Tokens here are kept until the process ends and are never dropped, whether
                    // used or old; StoreFront tokens have a limited lifetime.
                    lock (Tokens) Tokens[Token] = Name;
                    Reply(Context, 200, "application/vnd.citrix.requesttokenresponse+xml",
                        "<requesttokenresponse xmlns=\"http://citrix.com/delivery-services/1-0/auth/requesttokenresponse\"><for-service>" + Xml(Realm) +
                        "</for-service><token>" + Token + "</token></requesttokenresponse>");
                }
                else
                {
                    LogonForm(Context, "Incorrect user name or password");
                }
            }
            else if (PathName.StartsWith(StorePath + "/resources/v2/") && PathName.EndsWith("/launch/ica") && Request.HttpMethod == "POST")
            {
                string Id = Uri.UnescapeDataString(PathName.Substring((StorePath + "/resources/v2/").Length).Replace("/launch/ica", ""));
                string[] Found = Resources.Find(delegate (string[] Res) { return Res[0] == Id; });
                if (User == null || Found == null)
                {
                    Reply(Context, User == null ? 401 : 404, "text/plain", "");
                    return;
                }
                // The ICA file: the resource, the user, and each launch parameter that was sent
                StringBuilder Ica = new StringBuilder("[WFClient]\r\nVersion=2\r\n[ApplicationServers]\r\n" + Found[2] + "=\r\n[" + Found[2] + "]\r\n");
                Ica.Append("Address=127.0.0.1\r\nInitialProgram=#" + Found[2] + "\r\nUsername=" + User + "\r\n");
                XmlDocument Params = new XmlDocument();
                Params.XmlResolver = null;
                if (Body.Trim() != "") Params.LoadXml(Body);
                if (Params.DocumentElement != null)
                    foreach (XmlNode Param in Params.DocumentElement.ChildNodes)
                        if (Param is XmlElement) Ica.Append(Param.LocalName + "=" + Param.InnerText + "\r\n");
                Reply(Context, 200, "application/vnd.citrix.launchdata+xml",
                    "<launch xmlns=\"http://citrix.com/delivery-services/1-0/launch\" status=\"success\"><result><ica>" + Xml(Ica.ToString()) + "</ica></result></launch>");
            }
            else
            {
                Reply(Context, 404, "text/plain", "");
            }
        }

        // The explicit-forms logon form; Message is shown when a logon was refused
        static void LogonForm(HttpListenerContext Context, string Message)
        {
            string State = Guid.NewGuid().ToString("N");
            lock (StateContexts) StateContexts.Add(State);
            Reply(Context, 200, "application/vnd.citrix.authenticateresponse-1+xml",
                "<AuthenticateResponse xmlns=\"http://citrix.com/authentication/response/1\"><Status>success</Status><Result>more-info</Result>" +
                "<StateContext>" + State + "</StateContext><AuthenticationRequirements>" +
                "<PostBack>" + StorePath + "/auth/explicitforms/authenticate</PostBack><CancelPostBack>" + StorePath + "/auth/explicitforms/cancel</CancelPostBack>" +
                "<Requirements>" +
                (Message == "" ? "" : "<Requirement><Credential><Type>none</Type></Credential><Label><Text>" + Xml(Message) + "</Text><Type>error</Type></Label></Requirement>") +
                "<Requirement><Credential><ID>username</ID><SaveID>Username</SaveID><Type>username</Type></Credential><Label><Text>User name:</Text></Label><Input><Text><Secret>false</Secret><ReadOnly>false</ReadOnly><InitialValue></InitialValue></Text></Input></Requirement>" +
                "<Requirement><Credential><ID>password</ID><Type>password</Type></Credential><Label><Text>Password:</Text></Label><Input><Text><Secret>true</Secret><ReadOnly>false</ReadOnly><InitialValue></InitialValue></Text></Input></Requirement>" +
                "<Requirement><Credential><ID>saveCredentials</ID><Type>savecredentials</Type></Credential><Input><CheckBox><InitialValue>false</InitialValue></CheckBox></Input></Requirement>" +
                "<Requirement><Credential><ID>loginBtn</ID><Type>none</Type></Credential><Input><Button>Log On</Button></Input></Requirement>" +
                "</Requirements></AuthenticationRequirements></AuthenticateResponse>");
        }

        // The user a "CitrixAuth TOKEN" header was issued to, or null
        static string TokenUser(string Authorization)
        {
            string User = null;
            if (Authorization != null && Authorization.StartsWith("CitrixAuth "))
                lock (Tokens) Tokens.TryGetValue(Authorization.Substring(11).Trim(), out User);
            return User;
        }

        static void Reply(HttpListenerContext Context, int Status, string ContentType, string Body)
        {
            byte[] Data = Encoding.UTF8.GetBytes(Body);
            Context.Response.StatusCode = Status;
            Context.Response.ContentType = ContentType;
            Context.Response.ContentLength64 = Data.Length;
            Context.Response.OutputStream.Write(Data, 0, Data.Length);
            Context.Response.Close();
        }

        static string Xml(string Text)
        {
            return SecurityElement.Escape(Text);
        }
    }
}
