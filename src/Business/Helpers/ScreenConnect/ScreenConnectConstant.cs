/*
 * Holds fixed strings for talking to a ScreenConnect server: relative client application paths,
 * Service.ashx endpoint paths, collection names, login form field names, and short parameter keys.
 * Several members have a V4 or V3 variant next to the original, so callers can pick the one that
 * matches the server's form or client. Only UserAgent is computed; the rest are compile-time
 * constants.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Helpers.ScreenConnect
{
    public class ScreenConnectConstant
    {
        /// <summary>
        /// Each client path ends in '?' so that a query string can be appended directly.
        /// </summary>
        public const string ApplicationGuestClient = "/Bin/Elsinore.ScreenConnect.GuestClient.application?";
        public const string ApplicationHostClient = "/Bin/Elsinore.ScreenConnect.HostClient.application?";
        public const string ApplicationClientV3 = "/Bin/Elsinore.ScreenConnect.WindowsClient.application?";
        public const string CollectionMachines = "All Machines";
        public const string CollectionMeetings = "All Meetings";
        public const string CollectionSessions = "All Sessions";
        public const string CreateSession = "Service.ashx/CreateSession";
        public const string SendEmail = "Service.ashx/SendEmail";
        public const string CreateSessionEmail = "Service.ashx/CreateSessionEmail";
        public const string GetHostSessionInfo = "Service.ashx/GetHostSessionInfo";
        public const string GetInstallerUrl = "Service.ashx/GetInstallerUrl";
        public const string GuestConnected = "gcc";
        public const string Host = "h";
        public const string HostConnected = "hcc";
        public const string Key = "k";
        public const string LaunchParameter = "clp";
        /// <summary>
        /// These are ASP.NET form field names for the login page; the V4 versions name the fields
        /// of the newer page layout.
        /// </summary>
        public const string LoginPasswordKey = "ctl00$Main$loginPanel$Password";
        public const string LoginPasswordKeyV4 = "ctl00$Main$passwordBox";
        public const string LoginUserNameKey = "ctl00$Main$loginPanel$UserName";
        public const string LoginUserNameKeyV4 = "ctl00$Main$userNameBox";
        public const string Port = "p";
        public const string ProcessNameWindowsClient = "ScreenConnect";
        public const string ServerName = "a";
        public const string SessionID = "s";
        public const string SessionName = "t";
        public const string SessionNameV4 = "i";
        public const string SessionSummary = "sss";
        public const string SessionToken = "n";
        /// <summary>
        /// Built once, at type initialization, from the application title, the assembly version,
        /// the four-part runtime version and the OS version string. Unlike the const members, it is
        /// not inlined into callers.
        /// </summary>
        public static readonly string UserAgent = string.Format("{0} {1} (.NET {2}; {3})", UIManager.DefaultFormTitle, SystemManager.AssemblyVersion, Environment.Version.ToString(4), Environment.OSVersion.VersionString);
    }
}
