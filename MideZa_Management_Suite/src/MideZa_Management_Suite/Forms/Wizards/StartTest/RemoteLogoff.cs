/*
 * Logs off or disconnects the user sessions on a named Windows server through the Remote Desktop
 * Services API in wtsapi32.dll. LogoffSessions and DisconnectSessions both call ListSessions
 * first. ListSessions opens its own server handle, copies the native session array into managed
 * structs, frees the array and closes the handle. The callers then open a second handle for the
 * per-session calls and close it when done. The integer they return is the enumeration error only:
 * 0 on success, otherwise the Win32 error code, in which case no session is touched.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
    class RemoteLogoff
    {
        #region DLL Imports

        [DllImport("wtsapi32.dll", SetLastError = true)]
        static extern Int32 WTSLogoffSession(IntPtr hServer, int SessionId, bool bWait);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        static extern Int32 WTSDisconnectSession(IntPtr hServer, int sessionId, bool bWait);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        static extern IntPtr WTSOpenServer([MarshalAs(UnmanagedType.LPStr)] String pServerName);

        [DllImport("wtsapi32.dll")]
        static extern void WTSCloseServer(IntPtr hServer);

        /// <summary>
        /// Reserved is passed as 0 and Version as 1. On success ppSessionInfo points at count
        /// consecutive entries that the system allocated, and they must be released with
        /// WTSFreeMemory.
        /// </summary>
        [DllImport("wtsapi32.dll", SetLastError = true)]
        static extern int WTSEnumerateSessions(IntPtr hServer,
                                              [MarshalAs(UnmanagedType.U4)] Int32 Reserved,
                                              [MarshalAs(UnmanagedType.U4)] Int32 Version,
                                              ref IntPtr ppSessionInfo,
                                              [MarshalAs(UnmanagedType.U4)] ref Int32 pCount);

        [DllImport("wtsapi32.dll")]
        static extern void WTSFreeMemory(IntPtr pMemory);

        #endregion

        #region CONSTANT

        /// <summary>
        /// Sequential layout mirrors the native session record, so Marshal.PtrToStructure can read
        /// each array entry field by field. The station name is marshaled as an ANSI string
        /// pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct WTS_SESSION_INFO
        {
            public Int32 SessionID;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pWinStationName;

            public WTS_CONNECTSTATE_CLASS State;
        }

        /// <summary>
        /// Member order gives the values 0 through 9 that the native State field is matched
        /// against, so members must not be reordered or inserted.
        /// </summary>
        public enum WTS_CONNECTSTATE_CLASS
        {
            WTSActive,
            WTSConnected,
            WTSConnectQuery,
            WTSShadow,
            WTSDisconnected,
            WTSIdle,
            WTSListen,
            WTSReset,
            WTSDown,
            WTSInit
        }
        
        #endregion

        #region Methods

        public static IntPtr OpenServer(String Name)
        {
            IntPtr server = WTSOpenServer(Name);
            return server;
        }
        public static void CloseServer(IntPtr ServerHandle)
        {
            WTSCloseServer(ServerHandle);
        }
        public static int LogoffSessions(String ServerName)
        {
            int errlvl = 0;
            // ListSessions closes its own handle before returning, which is why a fresh handle is
            // opened below for the logoff calls.
            List<WTS_SESSION_INFO> sessions = ListSessions(ServerName, out errlvl);
            if (errlvl == 0)
            {
                IntPtr server = IntPtr.Zero;
                server = OpenServer(ServerName);
                foreach (WTS_SESSION_INFO session in sessions)
                {
                    // Only active and disconnected sessions are logged off; sessions in any other
                    // state are left alone. With bWait true, each call returns only once that
                    // logoff has completed.
                    if (session.State == WTS_CONNECTSTATE_CLASS.WTSActive ||
                        session.State == WTS_CONNECTSTATE_CLASS.WTSDisconnected)
                    {
                        int iopvalue = WTSLogoffSession(server, session.SessionID, true);
                        if (iopvalue == 0)
                        {
                            Win32Exception Wex = new Win32Exception();
                        }
                    }
                }
                CloseServer(server);
            }
            return errlvl;
        }
        public static int DisconnectSessions(String ServerName)
        {
            int errlvl = 0;
            List<WTS_SESSION_INFO> sessions = ListSessions(ServerName, out errlvl);
            if (errlvl == 0)
            {
                IntPtr server = IntPtr.Zero;
                server = OpenServer(ServerName);
                foreach (WTS_SESSION_INFO session in sessions)
                {
                    // Unlike LogoffSessions, this disconnects every listed session regardless of
                    // its state.
                    int iopvalue = WTSDisconnectSession(server, session.SessionID, true);
                    if (iopvalue == 0)
                    {
                        Win32Exception Wex = new Win32Exception();
                    }
                }
                CloseServer(server);
            }
            return errlvl;
        }
        private static List<WTS_SESSION_INFO> ListSessions(String ServerName, out int errlvl)
        {
            IntPtr server = IntPtr.Zero;
            List<WTS_SESSION_INFO> ret = new List<WTS_SESSION_INFO>();
            server = OpenServer(ServerName);
            errlvl = 0;

            IntPtr ppSessionInfo = IntPtr.Zero;

            Int32 count = 0;
            Int32 retval = WTSEnumerateSessions(server, 0, 1, ref ppSessionInfo, ref count);
            // On failure the error code goes into errlvl and nothing was allocated. The loop and
            // WTSFreeMemory are then skipped and an empty list is returned.
            if (retval == 0)
            {
                Win32Exception Wex = new Win32Exception();
                errlvl = Wex.NativeErrorCode;
            }
            int dataSize = Marshal.SizeOf(typeof(WTS_SESSION_INFO));

            Int64 current = ppSessionInfo.ToInt64();

            if (retval != 0)
            {
                // Entries lie back to back, so entry i starts at ppSessionInfo + i * dataSize; for
                // example, entry 2 starts two struct sizes past the base pointer.
                for (int i = 0; i < count; i++)
                {
                    WTS_SESSION_INFO si = (WTS_SESSION_INFO)Marshal.PtrToStructure((System.IntPtr)current, typeof(WTS_SESSION_INFO));
                    current += dataSize;

                    // Two kinds of entry are dropped: the one whose station name is "Services",
                    // and session 1 while it is in the Connected state. Every other entry is
                    // returned.
                    if (!(si.pWinStationName == "Services") && !(si.SessionID == 1 && si.State == WTS_CONNECTSTATE_CLASS.WTSConnected))
                    {
                         ret.Add(si);
                    }
                }
                WTSFreeMemory(ppSessionInfo);
            }
            CloseServer(server);

            return ret;
        }
        #endregion
    }
}
