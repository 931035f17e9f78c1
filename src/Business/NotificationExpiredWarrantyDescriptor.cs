/*
 * Raises hardware warranty notifications for each cached connection. Refresh marks a connection
 * Important when its metadata flags the warranty as expired. Otherwise it marks it Warning when
 * IsExpiring finds the warranty date within the user-configured window. The connection ID and name
 * are attached so View can select that connection.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NotificationExpiredWarrantyDescriptor : NotificationInfoDescriptor
    {
        public NotificationExpiredWarrantyDescriptor() : base("ExpiredWarranty", null, null)
        {
        }

        /// <summary>
        /// Returns -1 when there is no connection or no warranty date. Otherwise it returns days
        /// until the warranty ends, rounded up, as in the credit card descriptor.
        /// </summary>
        public static int GetExpirationDays(Connection connection)
        {
            if (connection == null || connection.MetaInformation.Warranty == null)
                return -1;

            return (int)Math.Ceiling((connection.MetaInformation.Warranty.Value - DateTime.Now).TotalDays);
        }

        public static bool IsExpiring(Connection connection)
        {
            if (connection == null || connection.MetaInformation.Warranty == null)
                return false;

            // A configured window below 1 turns off expiring-warranty warnings entirely.
            if (OptionManager.Options.NotificationExpiringWarrantyDays < 1)
                return false;

            var value = GetExpirationDays(connection);
            // Example with a window of 30: 30 days left qualifies, 31 does not, and 0 or negative
            // values do not.
            return value <= OptionManager.Options.NotificationExpiringWarrantyDays && value > 0;
        }

        public override NotificationInfo[] Refresh()
        {
            var notifications = new System.Collections.Generic.List<NotificationInfo>();

            foreach (var connection in ConnectionManager.ConnectionsCache)
            {
                NotificationInfo notification = null;

                // The expired case comes from MetaInformation.IsExpiredWarranty, not from
                // GetExpirationDays, so the two tests do not share one day count.
                if (connection.MetaInformation.IsExpiredWarranty)
                {
                    notification = CreateNotificationInfo(MsgResources.NotiticationExpiredWarranty,
                        NotificationInfoType.Expiration,
                        NotificationInfoLevel.Important,
                        Resources.SectionHardwareSmall);
                }
                else if (IsExpiring(connection))
                {
                    notification = CreateNotificationInfo(MsgResources.NotiticationExpiringWarranty,
                        NotificationInfoType.Expiration,
                        NotificationInfoLevel.Warning,
                        Resources.SectionHardwareSmall);

                    // Days is set only for expiring warranties. Expired ones keep the default -1.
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

        public override bool View(NotificationInfo notification)
        {
            ActionManager.SelectConnection(notification.ConnectionID);

            return true;
        }
    }
}
