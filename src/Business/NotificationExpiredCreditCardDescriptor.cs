/*
 * Raises credit card expiry notifications for each cached connection. Refresh checks every
 * connection in the cache. It tests IsExpired first and IsExpiring second, and both take their day
 * count from GetExpirationDays, so a connection yields at most one notification: Important if the
 * card has expired, Warning if it expires soon. Each notification is tagged with the connection's
 * ID and formatted name, and View later uses that ID to select the connection.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NotificationExpiredCreditCardDescriptor : NotificationInfoDescriptor
    {
        public NotificationExpiredCreditCardDescriptor() : base("ExpiredCreditCard", null, null)
        {
        }

        /// <summary>
        /// Returns null unless the connection is a data entry that has a credit card entry and an
        /// expiration date. Otherwise it returns whole days until expiry, rounded up. Example: an
        /// expiry 2.3 days ahead gives Ceiling(2.3) = 3, and one 1.5 days past gives Ceiling(-1.5)
        /// = -1.
        /// </summary>
        public static int? GetExpirationDays(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.DataEntry)
                return null;

            var info = connection.DataEntry.Find(DataEntryConnectionType.CreditCard, String.Empty);
            if (info == null || connection.DataEntry.CreditCardExpirationDate == null)
                return null;

            return (int)Math.Ceiling((connection.DataEntry.CreditCardExpirationDate.Value - DateTime.Now).TotalDays);
        }

        public static bool IsExpiring(Connection connection)
        {
            if (connection == null || connection.DataEntry.CreditCardExpirationDate == null)
                return false;

            var days = GetExpirationDays(connection);
            if (days == null)
                return false;

            // Expiring means 1 to 90 days inclusive. A result of 0 (an expiry under one day past)
            // satisfies neither this test nor IsExpired's.
            return days.Value > 0 && days.Value <= 90;
        }

        public static bool IsExpired(Connection connection)
        {
            if (connection == null || connection.DataEntry.CreditCardExpirationDate == null)
                return false;

            var days = GetExpirationDays(connection);
            if (days == null)
                return false;

            return days.Value < 0;
        }

        public override NotificationInfo[] Refresh()
        {
            var notifications = new System.Collections.Generic.List<NotificationInfo>();

            foreach (var connection in ConnectionManager.ConnectionsCache)
            {
                NotificationInfo notification = null;

                if (IsExpired(connection))
                {
                    notification = CreateNotificationInfo(MsgResources.NotiticationExpiredCreditCard,
                        NotificationInfoType.Expiration,
                        NotificationInfoLevel.Important,
                        Resources.DataEntryCreditCardSmall);
                }
                else if (IsExpiring(connection))
                {
                    notification = CreateNotificationInfo(MsgResources.NotiticationExpiringCreditCard,
                        NotificationInfoType.Expiration,
                        NotificationInfoLevel.Warning,
                        Resources.DataEntryCreditCardSmall);

                    // Only the expiring branch sets Days, and null becomes 0 here. An expired
                    // notification keeps the constructor's -1.
                    notification.Days = GetExpirationDays(connection) ?? 0;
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
            // Relies on ConnectionID having been filled in by Refresh. Always reports the view as
            // handled.
            ActionManager.SelectConnection(notification.ConnectionID);

            return true;
        }
    }
}
