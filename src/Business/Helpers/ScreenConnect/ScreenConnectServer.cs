/*
 * Holds one server's connection details and turns one JSON session record into a
 * ScreenConnectSession. The session constructor reads its fields from fixed JSON keys, picks the
 * name key by the server's ServerVersion, and derives host and guest connection flags.
 * ServerVersion must therefore be set before sessions are built from the server.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Newtonsoft.Json.Linq;
using System;

namespace Daldevel.RemoteDesktopManager.Business.Helpers.ScreenConnect
{
    public class ScreenConnectServer
    {
        public ScreenConnectServer()
        {
            // The default of 2 makes sessions read their name from the "t" key unless a caller
            // raises it to 4 or more.
            ServerVersion = 2;
        }

        public string Host { get; set; }

        public string Key { get; set; }

        public string Port { get; set; }

        public string ServerName { get; set; }

        public int ServerVersion { get; set; }

        public Uri Uri { get; set; }
    }

    public class ScreenConnectSession
    {
        public ScreenConnectSession(ScreenConnectServer server, string collection, JToken session)
        {
            Server = server;

            // Any collection other than these two exact strings, including null, falls to
            // UserSessions.
            if (collection == "All Machines")
                Group = ScreenConnectSessionGroup.Unattended;
            else if (collection == "All Meetings")
                Group = ScreenConnectSessionGroup.Meetings;
            else
                Group = ScreenConnectSessionGroup.UserSessions;

            HostName = session["h"].ToString();
            SessionID = (string)session["clp"]["s"];

            // Versions below 4 take the name from "t", later ones from "i".
            if (server.ServerVersion < 4)
                SessionName = (string)session["clp"]["t"];
            else
                SessionName = (string)session["clp"]["i"];

            SessionToken = (string)session["clp"]["n"];

            // When both fields exist they win, and each flag is true only when its text is exactly
            // "1", so "2" reads as false.
            if (session["hcc"] != null && session["gcc"] != null)
            {
                HostConnected = session["hcc"].ToString() == "1";
                GuestConnected = session["gcc"].ToString() == "1";
            }
            else
            {
                // Without both fields the flags start false and are set by any "acs" entry whose
                // "pt" is "1" (host) or "2" (guest); a missing "acs" key makes this loop throw.
                foreach (var connection in session["acs"])
                {
                    string connectionType = (string)connection["pt"];

                    if (!string.IsNullOrEmpty(connectionType))
                    {
                        if (connectionType == "1")
                            HostConnected = true;

                        if (connectionType == "2")
                            GuestConnected = true;
                    }
                }
            }
        }

        /// <summary>
        /// The constructor does not set this, so it keeps its default until assigned.
        /// </summary>
        public ScreenConnectConnectionType ConnectionType { get; set; }

        public ScreenConnectSessionGroup Group { get; set; }

        public bool GuestConnected { get; set; }

        public bool HostConnected { get; set; }

        public string HostName { get; set; }

        public ScreenConnectServer Server { get; set; }

        public string SessionID { get; set; }

        public string SessionName { get; set; }

        public string SessionToken { get; set; }
    }
}
