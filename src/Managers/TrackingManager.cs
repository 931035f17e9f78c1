/*
 * Builds links to the program's web site tagged with utm source, medium and campaign, opens links
 * through the shell, and writes tracking events to the debug log only. OpenUrl passes each link
 * through CreateUrl first, and the Track methods all funnel into one private logger.
 */
using System;
using System.Diagnostics;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Tags the links to the program's own web site with the campaign they come from, and notes
    /// downloads and starts in the debug log (no usage data leaves the computer).
    /// </summary>
    public static class TrackingManager
    {
        #region Constants

        /// <summary>
        /// Campaign names that CreateUrl escapes into the utm_campaign parameter.
        /// </summary>
        public const string CampaignCheckUpdate = "CheckUpdate";
        public const string CampaignHelp = "Help";
        public const string CampaignRDMO = "Online";
        public const string CampaignRDMS = "Server";
        public const string CampaignRegistration = "Registration";
        public const string CampaignTaskbar = "Taskbar";

        #endregion

        #region Methods

        /// <summary>
        /// Adds the source, medium and campaign to a link of the program's web site; other links
        /// are left as they are.
        /// </summary>
        public static string CreateUrl(string url, string campaign)
        {
            Uri uri;
            // An empty link, no campaign, or a relative or malformed link returns the input
            // unchanged.
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(campaign) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                return url;
            }

            var site = ApplicationManager.Descriptor.TrackingWebSite;
            // The host must end with the configured site text, compared case-insensitively, so
            // subdomains of it match too.
            if (string.IsNullOrEmpty(site) || !uri.Host.EndsWith(site, StringComparison.OrdinalIgnoreCase))
            {
                return url;
            }

            // A link without a query gets ?utm_source=… appended; one already holding a query such
            // as ?id=3 gets &utm_source=… instead.
            var separator = string.IsNullOrEmpty(uri.Query) ? "?" : "&";
            return string.Format("{0}{1}utm_source={2}&utm_medium=application&utm_campaign={3}",
                url, separator, Uri.EscapeDataString(ApplicationManager.Descriptor.TrackingCode), Uri.EscapeDataString(campaign));
        }

        public static void OpenUrl(string url)
        {
            OpenUrl(url, null);
        }

        public static void OpenUrl(string url, string campaign)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                // Shell execution lets the default handler open the link; a null campaign leaves
                // the link untagged.
                Process.Start(new ProcessStartInfo(CreateUrl(url, campaign)) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                // A failure to start the handler goes to LogSilentError instead of propagating
                // from this catch.
                LogManager.LogSilentError(e, true);
            }
        }

        public static void TrackAddOnDownload(AddOnInfo addOnInfo)
        {
            Track("AddOnDownload", addOnInfo != null ? addOnInfo.ToString() : null);
        }

        public static void TrackApplication()
        {
            Track("Application", ApplicationManager.Descriptor.TrackingCode + " " + SystemManager.AssemblyVersion);
        }

        public static void TrackKeePassPluginDownload()
        {
            Track("KeePassPluginDownload", null);
        }

        public static void TrackScriptDownload(SessionScriptToolInfo sessionScriptToolInfo)
        {
            Track("ScriptDownload", sessionScriptToolInfo != null ? sessionScriptToolInfo.ToString() : null);
        }

        private static void Track(string action, string label)
        {
            // Formats "Tracking: action (label)", or only the action when no label is given, as a
            // debug message.
            LogManager.LogDebug(string.IsNullOrEmpty(label) ? "Tracking: " + action : string.Format("Tracking: {0} ({1})", action, label));
        }

        #endregion
    }
}
