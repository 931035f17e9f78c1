/*
 * Reads the session list of a named terminal server through wtsapi32 and logs sessions off.
 * GetSessions opens the server, walks the WTS_SESSION_INFO records in unmanaged memory, and
 * queries user, domain and client name for each session. It returns a TerminalServer whose
 * ServerPointer keeps the open handle and whose Errors hold failures instead of throwing.
 * LogOffSession reuses that stored handle and then closes it.
 */
using System;
using System.Runtime.InteropServices;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Lists the sessions of a terminal server and logs one off, through the Remote Desktop
    /// Services API (wtsapi32).
    /// </summary>
    public static class TerminalServicesManager
    {
        #region Constants

        /// <summary>
        /// WTS_INFO_CLASS numbers passed to WTSQuerySessionInformation to pick which string of a
        /// session comes back.
        /// </summary>
        private const int WTSUserName = 5;
        private const int WTSWinStationName = 6;
        private const int WTSDomainName = 7;
        private const int WTSClientName = 10;

        #endregion

        #region Enums

        /// <summary>
        /// Members keep the native order, so the integer state in each record maps by position (0
        /// is Active, 4 is Disconnected); reordering them would mislabel every state.
        /// </summary>
        private enum WTS_CONNECTSTATE_CLASS
        {
            Active,
            Connected,
            ConnectQuery,
            Shadow,
            Disconnected,
            Idle,
            Listen,
            Reset,
            Down,
            Init
        }

        #endregion

        #region Methods

        /// <summary>
        /// The server's sessions; a failure is kept in the server's errors.
        /// </summary>
        public static TerminalServer GetSessions(string serverName)
        {
            var server = new TerminalServer(serverName);
            try
            {
                server.ServerPointer = WTSOpenServer(serverName);
                IntPtr sessionInfo;
                int count;
                // The API takes reserved 0 and version 1; on failure the Win32 error text is
                // recorded and the server is returned with no sessions.
                if (!WTSEnumerateSessions(server.ServerPointer, 0, 1, out sessionInfo, out count))
                {
                    server.Errors.Add(new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error()).Message);
                    return server;
                }

                try
                {
                    // Records lie back to back, each Marshal.SizeOf bytes apart: with the 24-byte
                    // layout of a 64-bit process, record 2 starts at sessionInfo plus 48.
                    int size = Marshal.SizeOf(typeof(WTS_SESSION_INFO));
                    for (int i = 0; i < count; i++)
                    {
                        // PtrToStructure copies the station name into a managed string, so the
                        // record stays usable after the native block is freed.
                        var info = (WTS_SESSION_INFO)Marshal.PtrToStructure(new IntPtr(sessionInfo.ToInt64() + i * size), typeof(WTS_SESSION_INFO));
                        server.Sessions.Add(new TerminalSession
                        {
                            Server = server,
                            SessionID = info.SessionID,
                            State = info.State.ToString(),
                            WindowStationName = info.WinStationName,
                            UserName = QueryString(server.ServerPointer, info.SessionID, WTSUserName),
                            DomainName = QueryString(server.ServerPointer, info.SessionID, WTSDomainName),
                            ClientName = QueryString(server.ServerPointer, info.SessionID, WTSClientName)
                        });
                    }
                }
                finally
                {
                    // Runs even if a per-session query throws, releasing the block that
                    // WTSEnumerateSessions allocated.
                    WTSFreeMemory(sessionInfo);
                }
            }
            catch (Exception e)
            {
                // Any exception, such as wtsapi32 failing to load, becomes a message; sessions
                // added before it stay in the result.
                server.Errors.Add(e.Message);
            }
            return server;
        }

        /// <summary>
        /// Logs the session off, waiting for the end when asked; false when there is no session.
        /// </summary>
        public static bool LogOffSession(TerminalSession session, bool wait)
        {
            if (session == null || session.Server == null)
            {
                return false;
            }
            try
            {
                return WTSLogoffSession(session.Server.ServerPointer, session.SessionID, wait);
            }
            finally
            {
                // Closes the handle shared by every session that GetSessions returned for this
                // server, even when the logoff call throws.
                WTSCloseServer(session.Server.ServerPointer);
            }
        }

        /// <summary>
        /// Returns one string of session data, or an empty string when the query fails or yields no
        /// text; the buffer is freed either way.
        /// </summary>
        private static string QueryString(IntPtr server, int sessionId, int infoClass)
        {
            IntPtr buffer;
            int bytes;
            if (!WTSQuerySessionInformation(server, sessionId, infoClass, out buffer, out bytes))
            {
                return string.Empty;
            }
            try
            {
                return Marshal.PtrToStringUni(buffer) ?? string.Empty;
            }
            finally
            {
                WTSFreeMemory(buffer);
            }
        }

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr WTSOpenServer(string serverName);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSCloseServer(IntPtr server);

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool WTSEnumerateSessions(IntPtr server, int reserved, int version, out IntPtr sessionInfo, out int count);

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool WTSQuerySessionInformation(IntPtr server, int sessionId, int infoClass, out IntPtr buffer, out int bytesReturned);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr memory);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSLogoffSession(IntPtr server, int sessionId, bool wait);

        #endregion

        #region Nested Types

        /// <summary>
        /// Field order and types mirror the native record; changing them shifts the stride used in
        /// GetSessions.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WTS_SESSION_INFO
        {
            public int SessionID;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string WinStationName;

            public WTS_CONNECTSTATE_CLASS State;
        }

        #endregion
    }
}
