// Stand-in for the ICA client control of the remote-session client (not here): only the members that
// ICAConnect's Main sets and calls, and the six session events. Connect raises OnConnecting, then
// OnConnectFailed when the server name does not resolve to an address, else OnConnect and OnLogon.
using System;
using System.Net;
using System.Threading;

namespace WFICALib
{
	public delegate void ICAClientEvent();

	public class ICAClient
	{
		public String Address = "";
		public String Application = "";
		public Boolean UseLoadBalancing = false;
		public String BrowserProtocol = "";
		public Int32 XMLPort = 0;
		public String Username = "";
		public String Password = "";
		public String Domain = "";
		public String Color = "";
		public String Resolution = "";
		public String Encryption = "";
		public Boolean Seamless = false;

		public event ICAClientEvent OnConnecting;
		public event ICAClientEvent OnConnect;
		public event ICAClientEvent OnConnectFailed;
		public event ICAClientEvent OnLogon;
		public event ICAClientEvent OnLogonFailed;
		public event ICAClientEvent OnDisconnect;

		// Connects in the background, as the control does; the events tell the outcome
		public void Connect()
		{
			new Thread(delegate ()
			{
				Raise(OnConnecting);
				IPAddress[] Addresses = null;
				try { Addresses = Dns.GetHostAddresses(Address); } catch (Exception) { }
				if (Addresses == null || Addresses.Length == 0)
				{
					Raise(OnConnectFailed);
					return;
				}
				Raise(OnConnect);
				Raise(OnLogon);
			}).Start();
		}

		private static void Raise(ICAClientEvent Event)
		{
			if (Event != null) Event();
		}
	}
}
