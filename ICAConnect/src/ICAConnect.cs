/*
 * Registers the command-line options with the argument parser, parses the arguments and copies the
 * results into static settings. It then configures a WFICALib.ICAClient, subscribes its events,
 * calls Connect and waits for one of the handlers to finish the run. ParseArguments must run only
 * after CmdParser.ParseArguments has filled CmdResult, because it reads values and may downgrade
 * the status. The exit code comes either from the parse status or from the event handlers.
 */
using System;

namespace ICAConnect
{
	/// <summary>
	/// Everything is static because Main and the ICA event handlers are static and share these
	/// settings and flags.
	/// </summary>
	class ICAConnect
	{
		// Command let's variables
		private static String sServer = "";
		/// <summary>
		/// These stay empty unless the matching option is given, and they are handed to the client
		/// unchanged.
		/// </summary>
		private static String sPublishedApp = "";
		private static String sUsername = "";
		private static String sPassword = "";
		private static String sDomain = "";
		private static String sColor = "16bit";
		/// <summary>
		/// /resolution replaces this default only if splitting its value on 'x' gives exactly two
		/// parts, so "800x600" is accepted and "800" is not.
		/// </summary>
		private static String sResolution = "1024x768";
		private static String sLBType = "http";
		private static String sEncryption = "basic";
		/// <summary>
		/// Stays 0 unless /xmlport or a SERVER:PORT value for /server sets it.
		/// </summary>
		private static Int32 iXMLPort = 0;
		private static Boolean bSilent = false;
		private static Boolean bUseLB = false;
		/// <summary>
		/// Set by the disconnect, logon and failure handlers; Main polls it to know when to return.
		/// </summary>
		private static Boolean bDone = false;
		private static Boolean bSeamless = false;
		/// <summary>
		/// Returned by Main; only the logon-failed (1) and connect-failed (2) handlers change it
		/// from 0.
		/// </summary>
		private static Int32 iExitCode = 0;

		// Command let's argument parser
		private static ArgumentParser CmdParser = new ArgumentParser();
		/// <summary>
		/// Filled by CmdParser.ParseArguments in Main; ParseArguments here may later set its Status
		/// to InvalidArguments.
		/// </summary>
		private static ArgumentParser.ArgumentParseResult CmdResult = new ArgumentParser.ArgumentParseResult();

		// Display message
		private static void DisplayMessage(String Message)
		{
			// Message can be displayed?
			if (bSilent == false)
			{
				// Display message
				Console.WriteLine(String.Format("[{0:yyyy/MM/dd HH:mm:ss}] {1}", DateTime.Now, Message));
			}

			// Done
		}

		// Display help
		private static void DisplayHelp(Boolean InvalidSwitch)
		{
			// Version
			Version AppVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

			// Invalid switch?
			if (InvalidSwitch)
			{
				// ICAConnect
				Console.WriteLine("Error: An invalid switch was used");
				Console.WriteLine("Use \"ICAConnect /?\" to display help");
			}
			else
			{
				// ICAConnect
				Console.WriteLine(String.Format("\r\nICAConnect v{0}.{1} (c) 2012 Northwind Traders", AppVersion.Major, AppVersion.Minor));
				Console.WriteLine("Created by: John Doe");

				// Dash
				for (Int32 iLoop = 0; iLoop < Console.BufferWidth - 1; iLoop++)
				{
					// Draws a rule one character narrower than the buffer, the same width Help
					// uses for wrapping.
					Console.Write("-");
				}
				Console.Write("\r\n\r\n");

				// Help
				CmdParser.Help();
			}
		}

		// Parse arguments
		private static void ParseArguments()
		{
			// Parse arguments
			foreach (ArgumentParser.ArgumentEntry entry in CmdParser.ValidArguments)
			{
				// Found?
				if (CmdResult.Arguments.ContainsKey(entry.Argument))
				{
					// Switch
					switch (entry.Argument.ToLower())
					{
						// Server
						case "server":
							{
								// Set value
								sServer = CmdResult.Arguments[entry.Argument];

								// With port number?
								if (sServer.Split(new Char[] { ':' }).Length == 2)
								{
									// Set
									String[] sData = sServer.Split(new Char[] { ':' });
									// Splitting on ':' gives exactly two parts only when there is
									// one colon: "broker:8080" sets sServer to "broker" and the
									// port to 8080, while a value with two colons is kept whole.
									sServer = sData[0];

									// XML port?
									Int32 iPort;
									// A non-numeric port such as "broker:abc" sets
									// InvalidArguments, which Main checks after this method
									// returns.
									if (Int32.TryParse(sData[1], out iPort))
									{
										// Set port
										iXMLPort = iPort;
									}
									else
									{
										// Invalid input
										CmdResult.Status = ArgumentParser.ArgumentError.InvalidArguments;
									}
								}

								// Done
								break;
							}

						// Use XenApp Load Balancing
						case "uselb":
							{
								// Set value
								bUseLB = true;

								// Done
								break;
							}

						// Silent
						case "silent":
							{
								// Set value
								bSilent = true;

								// Done
								break;
							}

						// Load Balancing Type
						case "lbtype":
							{
								// Set value
								sLBType = CmdResult.Arguments[entry.Argument];

								// Done
								break;
							}

						// Published application
						case "application":
							{
								// Set value
								sPublishedApp = CmdResult.Arguments[entry.Argument];

								// Done
								break;
							}

						// User
						case "user":
							{
								// Set value
								sUsername = CmdResult.Arguments[entry.Argument];

								// With domain?
								if (sUsername.Split(new Char[] { '\\' }).Length == 2)
								{
									// Split
									String[] sData = sUsername.Split(new Char[] { '\\' });
									// "CORP\jdoe" splits into domain "CORP" and user "jdoe";
									// "user" is registered before "domain" and this loop follows
									// registration order, so an explicit /domain overrides this
									// value.
									sUsername = sData[1];
									sDomain = sData[0];
								}

								// Done
								break;
							}

						// Password
						case "password":
							{
								// Set value
								sPassword = CmdResult.Arguments[entry.Argument];

								// Done
								break;
							}

						// Domain
						case "domain":
							{
								// Set value
								sDomain = CmdResult.Arguments[entry.Argument];

								// Done
								break;
							}

						// Color
						case "color":
							{
								// Set value
								sColor = CmdResult.Arguments[entry.Argument];

								// Done
								break;
							}

						// Resolution
						case "resolution":
							{
								// Valid resolution?
								if (CmdResult.Arguments[entry.Argument].Split(new Char[] { 'x' }).Length == 2)
								{
									// Set value
									sResolution = CmdResult.Arguments[entry.Argument];
								}
								else
								{
									// Invalid input
									CmdResult.Status = ArgumentParser.ArgumentError.InvalidArguments;
								}

								// Done
								break;
							}

						// Encryption
						case "encryption":
							{
								// Set value
								sEncryption = CmdResult.Arguments[entry.Argument];

								// Done
								break;
							}

						// XML Port
						case "xmlport":
							{
								// Valid?
								Int32 iPort;
								// "xmlport" is registered after "server", so when both give a
								// port, this value replaces the one taken from SERVER:PORT.
								if (Int32.TryParse(CmdResult.Arguments[entry.Argument], out iPort))
								{
									// Set value
									iXMLPort = iPort;
								}
								else
								{
									// Invalid input
									CmdResult.Status = ArgumentParser.ArgumentError.InvalidArguments;
								}

								// Done
								break;
							}

						// Seamless
						case "seamless":
							{
								// Set value
								bSeamless = true;

								// Done
								break;
							}
					}
				}
			}
		}

		// Main
		static Int32 Main(String[] args)
		{
			// Arguments
			CmdParser.AddArgument("server", true, "", true, "The server (or XML broker with /uselb) to connect to, optionally with its XML port (SERVER:PORT)", "SERVER");
			// Value options are registered with HasValue true and no list of valid values, so any
			// value is accepted; "server" is the only mandatory option, and leaving it out makes
			// the parser report NotEnoughArguments.
			CmdParser.AddArgument("application", true, "", false, "The published application to start", "APPLICATION");
			CmdParser.AddArgument("user", true, "", false, "Username to log on with (can be DOMAIN\\USER)", "USER");
			CmdParser.AddArgument("password", true, "", false, "Password to log on with", "PASSWORD");
			CmdParser.AddArgument("domain", true, "", false, "Domain to log on to", "DOMAIN");
			CmdParser.AddArgument("color", true, "", false, "The color depth of the session (default 16bit)", "COLOR");
			CmdParser.AddArgument("resolution", true, "", false, "The window size, split by x (default 1024x768)", "SIZE");
			CmdParser.AddArgument("lbtype", true, "", false, "The load balancing (browser) protocol (default http)", "TYPE");
			CmdParser.AddArgument("encryption", true, "", false, "The encryption level (default basic)", "LEVEL");
			CmdParser.AddArgument("xmlport", true, "", false, "The XML service port", "PORT");
			// HasValue false registers these as switches; ParseArguments reacts only to their
			// presence, not to a value.
			CmdParser.AddArgument("uselb", false, "", false, "Let the XML broker given by /server choose the server (load balancing)", "");
			CmdParser.AddArgument("silent", false, "", false, "Do not display messages", "");
			CmdParser.AddArgument("seamless", false, "", false, "Start the session seamless", "");

			// Parse
			CmdResult = CmdParser.ParseArguments(args);
			// The help check comes before the status check, so /? prints the full help and returns
			// 0 even when other arguments failed.
			if (CmdParser.DisplayHelp)
			{
				// Help
				DisplayHelp(false);
				return 0;
			}
			// ParseArguments only runs on a clean parse, since it reads values out of
			// CmdResult.Arguments.
			if (CmdResult.Status == ArgumentParser.ArgumentError.OK)
			{
				ParseArguments();
			}
			// Checked again because ParseArguments can turn an OK status into InvalidArguments;
			// the enum value becomes the exit code, for example 2 for NotEnoughArguments.
			if (CmdResult.Status != ArgumentParser.ArgumentError.OK)
			{
				// Invalid
				DisplayHelp(true);
				return (Int32)CmdResult.Status;
			}

			// ICA client
			WFICALib.ICAClient ICA = new WFICALib.ICAClient();
			// Options that were not given keep their defaults here, such as "16bit" color, "http"
			// browser protocol and "basic" encryption.
			ICA.Address = sServer;
			ICA.Application = sPublishedApp;
			ICA.UseLoadBalancing = bUseLB;
			ICA.BrowserProtocol = sLBType;
			ICA.XMLPort = iXMLPort;
			ICA.Username = sUsername;
			ICA.Password = sPassword;
			ICA.Domain = sDomain;
			ICA.Color = sColor;
			ICA.Resolution = sResolution;
			ICA.Encryption = sEncryption;
			ICA.Seamless = bSeamless;

			// Events
			ICA.OnConnecting += ICA_OnConnecting;
			// The handlers are subscribed before Connect is called, so events raised during the
			// connect attempt reach them.
			ICA.OnConnect += ICA_OnConnect;
			ICA.OnConnectFailed += ICA_OnConnectFailed;
			ICA.OnLogon += ICA_OnLogon;
			ICA.OnLogonFailed += ICA_OnLogonFailed;
			ICA.OnDisconnect += ICA_OnDisconnect;

			// Connect and wait
			ICA.Connect();
			// Polls every 100 ms; OnConnecting and OnConnect only log, so the loop ends on logon,
			// logon failure, connect failure or disconnect.
			while (bDone == false)
			{
				System.Threading.Thread.Sleep(100);
			}
			// This is 0 after a logon or a disconnect, 1 after a failed logon and 2 after a failed
			// connection.
			return iExitCode;
		}

		// On disconnect
		private static void ICA_OnDisconnect()
		{
			// Display message
			DisplayMessage(String.Format("ICA disconnected from server {0}", sServer));

			// Done
			bDone = true;
		}

		// On logon failed
		private static void ICA_OnLogonFailed()
		{
			// Exit code
			iExitCode = 1;

			// Display message
			DisplayMessage(String.Format("ERROR - Logon failed for user {0} on server {1}", sUsername, sServer));

			// Done
			bDone = true;
		}

		// On logon
		private static void ICA_OnLogon()
		{
			// Display message
			DisplayMessage(String.Format("User {0} logged on to server {1}", sUsername, sServer));

			// Done
			bDone = true;
		}

		// On connect failed
		private static void ICA_OnConnectFailed()
		{
			// Exit code
			iExitCode = 2;

			// Display message
			DisplayMessage(String.Format("ERROR - Connection failed to server {0}", sServer));

			// Done
			bDone = true;
		}

		// OnConnect event
		private static void ICA_OnConnect()
		{
			// Display message
			DisplayMessage(String.Format("OK - ICA client is connected to server {0}", sServer));
		}

		// OnConnecting event
		private static void ICA_OnConnecting()
		{
			// Display message
			DisplayMessage(String.Format("ICA client is connecting to server {0}", sServer));
		}
	}
}
