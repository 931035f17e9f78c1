/*
 * Turns a parsed LogMeIn RSS feed into LogMeIn connections, one for each feed item that carries
 * host info. Import walks every channel and its items. It hands each item, with the channel title
 * and the import settings, to CreateConnection. CreateConnection fills the connection from the
 * item's first host-info element and copies the dashboard and host credentials from the import
 * settings. Items without host info are skipped, and a missing or empty feed yields an empty
 * array.
 */
using System.Collections.Generic;
using System.Linq;
 
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business.Importers.LogMeIn;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class LogMeInImporter
    {
        public static Connection[] Import(rss logMeInRss, LogMeInImportItem importItem)
        {
            // A null feed, a null channel array or zero channels all give an empty array, not
            // null.
            if (logMeInRss == null || logMeInRss.channel == null || logMeInRss.channel.Length == 0)
            {
                return new Connection[0];
            }

            List<Connection> connections = new List<Connection>();
            foreach (rssChannel channel in logMeInRss.channel)
            {
                // A channel whose item array is null is skipped, because the inner loop cannot run
                // over null.
                if (channel.item != null)
                {
                    foreach (rssChannelItem item in channel.item)
                    {
                        Connection connection = CreateConnection(importItem, channel.title, item);
                        // CreateConnection returns null for an item that has no host info, and
                        // such items are dropped here.
                        if (connection != null)
                        {
                            connections.Add(connection);
                        }
                    }
                }
            }

            return connections.ToArray();
        }

        private static Connection CreateConnection(LogMeInImportItem importItem, string channel, rssChannelItem rssChannelItem)
        {
            // Only the first host-info element is read below, so an item with none cannot produce
            // a connection.
            if (rssChannelItem.lmihostinfo == null || rssChannelItem.lmihostinfo.Length == 0)
            {
                return null;
            }

            Connection c = ConnectionManager.CreateConnectionInstance(ConnectionType.LogMeIn);

            // The first host-info description is used twice: as the display name and as
            // RssImportName.
            c.Name = rssChannelItem.lmihostinfo[0].description;

            c.LogMeIn.RssImportName = rssChannelItem.lmihostinfo[0].description;

            c.LogMeIn.RssChannel = channel;
            c.LogMeIn.RssUrl = importItem.rssUrl;

            // Every imported item opens through the dashboard, and the item's guid becomes the
            // dashboard host URL.
            c.LogMeIn.Mode = LogMeInMode.DashboardHost;
            c.LogMeIn.DashboardHostUrl = rssChannelItem.guid;

            c.OpenEmbedded = true;

            c.LogMeIn.AutoFillLogin = importItem.AutoFillLogin;

            //Dashboard credential
            c.LogMeIn.DashboardCredentialConnectionID = importItem.DashboardCredentialConnectionID;
            c.LogMeIn.DashboardEmail = importItem.DashboardEmail;
            c.LogMeIn.DashboardPassword = importItem.DashboardPassword;

            //Host credential
            c.CredentialConnectionID = importItem.HostCredentialConnectionID;
            c.LogMeIn.UserName = importItem.HostUserName;
            c.LogMeIn.Password = importItem.HostPassword;

            return c;
        }
    }
}
