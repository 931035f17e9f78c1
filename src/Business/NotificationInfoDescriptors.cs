/*
 * Two notification sources scan every cached connection and build at most one notification per
 * connection: one for software renewal dates on data entries, one for the entries themselves.
 * Expired items get the Important level, items nearing expiry get the Warning level plus a day
 * count. Each notification records the connection's ID and formatted name, and viewing it selects
 * that connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Web;


namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Implementaiton of <see cref="NotificationInfoDescriptor" /> for expiration of software renewals
    /// </summary>
    public class NotificationExpiredSofwareRenewalDescriptor : NotificationInfoDescriptor
    {
        public NotificationExpiredSofwareRenewalDescriptor() : base("ExpiredSofwareRenewal", null, null) { }

        /// <summary>
        /// Gets the number of days before software renewal expiration
        /// </summary>
        public static int GetExpirationDays(Connection connection)
        {
            if (connection == null || !connection.DataEntry.SoftwareExpiration.HasValue)
            {
                return -1;
            }
            // Remaining days are rounded up, so 2.1 days gives 3 and half a day gives 1; past
            // dates give zero or negative values, so -1 can also mean a date between one and two
            // days ago.
            return (int)Math.Ceiling((((DateTime)connection.DataEntry.SoftwareExpiration) - DateTime.Now).TotalDays);
        }

        /// <summary>
        /// Checks if a connection is expiring based on user preferences
        /// </summary>
        public static bool IsExpiring(Connection connection)
        {
            if (connection == null || !connection.DataEntry.SoftwareExpiration.HasValue)
            {
                return false;
            }

            // A threshold below one turns the expiring warning off.
            if (OptionManager.Options.NotificationExpiringSoftwareRenewalDays < 1)
            {
                return false;
            }
            int delta = GetExpirationDays(connection);
            // With a 30-day threshold, 30 days left counts as expiring, 31 does not, and zero or
            // fewer never does.
            return delta > 0 && delta <= OptionManager.Options.NotificationExpiringSoftwareRenewalDays;
        }

        public override NotificationInfo[] Refresh()
        {
            List<NotificationInfo> notifications = new List<NotificationInfo>();

            foreach (var connection in ConnectionManager.ConnectionsCache)
            {
                NotificationInfo notification = null;
                // The expired check comes first, so an entry that is both expired and inside the
                // window gets only the Important notice.
                if (connection.DataEntry.IsExpiredSoftwareRenewal)
                {
                    notification = CreateNotificationInfo(MsgResources.NotiticationExpiredRenewal, NotificationInfoType.Expiration, NotificationInfoLevel.Important, Resources.DataEntrySerialSmall);
                }
                else if (IsExpiring(connection))
                {
                    notification = CreateNotificationInfo(MsgResources.NotiticationExpiringSoftware, NotificationInfoType.Expiration, NotificationInfoLevel.Warning, Resources.DataEntrySerialSmall);
                    // Days is filled only for the expiring case.
                    notification.Days = GetExpirationDays(connection);
                }

                if (notification != null)
                {
                    notification.ConnectionID = connection.ID.ToString();
                    notification.SourceName = connection.NameFormatted;
                    notifications.Add(notification);
                }
            }

            return notifications.ToArray();
        }

        /// <summary>
        /// The notification must be non-null here, as it is dereferenced without the checks the
        /// base View makes.
        /// </summary>
        public override bool View(NotificationInfo notification)
        {

            ActionManager.SelectConnection(notification.ConnectionID);
            return true;
        }
    }
    /// <summary>
    /// Implementation of <see cref="NotificationInfoDescriptor"/> for entry expiration
    /// </summary>
    public class NotificationExpiredConnectionDescriptor : NotificationInfoDescriptor
    {
        public NotificationExpiredConnectionDescriptor() : base("ExpiredConnection", null, null) { }


        public override NotificationInfo[] Refresh()
        {
            List<NotificationInfo> notifications = new List<NotificationInfo>();

            foreach (var connection in ConnectionManager.ConnectionsCache)
            {
                NotificationInfo notification = null;

                // Either the status manager or the entry's meta information can mark it expired;
                // the expiring check runs only when neither does.
                if (ConnectionStatusManager.IsExpired(connection) || connection.MetaInformation.IsExpired)
                {
                    // Uses the connection's own small icon rather than a fixed one.
                    notification = CreateNotificationInfo(MsgResources.NotiticationExpiredEntry, NotificationInfoType.Expiration, NotificationInfoLevel.Important, ImageManager.GetSmallImage(connection));
                }
                else if(ConnectionStatusManager.IsExpiring(connection))
                {
                    notification = CreateNotificationInfo(MsgResources.NotiticationExpiringEntry, NotificationInfoType.Expiration, NotificationInfoLevel.Warning, ImageManager.GetSmallImage(connection));
                    // The day count comes from the status manager, not from the software renewal
                    // calculation above.
                    notification.Days = ConnectionStatusManager.GetExpirationDays(connection);
                    
                }

                if (notification != null)
                {
                    notification.ConnectionID = connection.ID.ToString();
                    notification.SourceName = connection.NameFormatted;
                    notifications.Add(notification);
                }
            }

            return notifications.ToArray();
        }

        public override bool View(NotificationInfo notification)
        {

            ActionManager.SelectConnection(notification.ConnectionID);
            return true;
        }
    }

}
