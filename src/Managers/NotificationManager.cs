/*
 * Collects user notifications from a fixed set of descriptors and keeps the current list in
 * memory. Refresh clears the list, asks each descriptor for its notifications, drops any whose
 * descriptor ID is on the ignored list in the options, and raises NotificationListChanged. Count
 * and List reflect the last Refresh. Editing, viewing and ignoring look up the matching descriptor
 * or connection and pass the work on to it. Ignoring also triggers a Refresh.
 */
#region

using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

#endregion

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class NotificationManager
    {
        /// <summary>
        /// Filled once by the static constructor. Its order sets the order of notifications after
        /// Refresh.
        /// </summary>
        private static readonly List<NotificationInfoDescriptor> descriptors = new List<NotificationInfoDescriptor>();
        /// <summary>
        /// Current notifications, rebuilt only by Refresh.
        /// </summary>
        private static readonly List<NotificationInfo> list = new List<NotificationInfo>();

        static NotificationManager()
        {
            descriptors.Add(new NotificationExpiredCreditCardDescriptor());
            descriptors.Add(new NotificationExpiredConnectionDescriptor());
            descriptors.Add(new NotificationExpiredOnlineBackupDescriptor());
            descriptors.Add(new NotificationTrialDescriptor());
            descriptors.Add(new NotificationExpiredWarrantyDescriptor());
            descriptors.Add(new NotificationExpiredSofwareRenewalDescriptor());
        }

        /// <summary>
        /// Notification List changed
        /// </summary>
        public static event EventHandler NotificationListChanged;

        /// <summary>
        /// Get the Notification count
        /// </summary>
        public static int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// Get the Notification list
        /// </summary>
        public static NotificationInfo[] List { get { return list.ToArray(); } }
        /// <summary>
        /// Determine if then element can be edited
        /// </summary>
        public static bool CanEdit(NotificationInfo notification)
        {
            if (notification == null)
                return false;

            // The connection is found from the notification's ConnectionID, and ActionManager
            // decides whether it can be edited.
            var connection = ConnectionManager.FindConnection(notification.ConnectionID);

            return ActionManager.CanEdit(connection);
        }


        /// <summary>
        /// Edit the notification connection
        /// </summary>
        public static bool Edit(NotificationInfo notification)
        {
            // The permission check looks the connection up once, and it is looked up again below
            // for the edit itself.
            var result = CanEdit(notification);

            if (!result)
                return false;

            var connection = ConnectionManager.FindConnection(notification.ConnectionID);

            // The second argument is passed as null.
            return ActionManager.EditConnection(connection, null);
        }

        /// <summary>
        /// Find the descriptor of a notification
        /// </summary>
        /// <returns>The descriptor</returns>
        public static NotificationInfoDescriptor FindDescriptor(NotificationInfo notification)
        {
            if (notification == null)
                return null;

            return FindDescriptor(notification.DescriptorID);
        }

        /// <summary>
        /// Find a descriptor by ID
        /// </summary>
        /// <returns>The descriptor</returns>
        public static NotificationInfoDescriptor FindDescriptor(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            foreach (var d in descriptors)
            {
                // IDs are compared case-insensitively by lowering both sides. The first match in
                // registration order wins, and no match gives null.
                if (d.ID.ToLower() == id.ToLower())
                {
                    return d;
                }
            }

            return null;
        }

        /// <summary>
        /// Ignore the notification
        /// </summary>
        public static void IgnoreNotification(NotificationInfo notification)
        {
            if (notification == null)
                return;

            var descriptor = FindDescriptor(notification.DescriptorID);

            // Only descriptors that allow it can be ignored; otherwise nothing changes and no
            // refresh happens.
            if (descriptor == null || !descriptor.CanIgnore)
                return;

            // The descriptor ID is stored, not anything specific to this notification, so every
            // notification from that descriptor is hidden from then on. The ID is added even if it
            // is already in the list.
            OptionManager.OptionExtension.IgnoredNotificationList.Add(notification.DescriptorID);

            Refresh();
        }

        /// <summary>
        /// Determine if the notification is ignored
        /// </summary>
        /// <returns>True if the notification is ignored</returns>
        public static bool IsIgnored(NotificationInfo notificationInfo)
        {
            if (notificationInfo == null)
                return false;

            foreach (var notificationId in OptionManager.OptionExtension.IgnoredNotificationList)
            {
                // Matching is case-insensitive against each stored descriptor ID.
                if (StringUtils.AreCaseInsensitiveEquals(notificationId, notificationInfo.DescriptorID))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Refresh notification list
        /// </summary>
        public static void Refresh()
        {
            // Clearing comes first, so when connections are neither ready nor offline the list
            // ends up empty and no change event is raised.
            list.Clear();

            if (!ConnectionManager.IsReadyOrOffline)
                return;

            foreach (var descriptor in descriptors)
            {
                var notifications = descriptor.Refresh();
                // A descriptor that returns null or an empty array adds nothing.
                if (!ArrayUtils.IsNullOrEmpty(notifications))
                {
                    foreach (var nitem in notifications)
                    {
                        if (!IsIgnored(nitem))
                        {
                            list.Add(nitem);
                        }
                    }
                }
            }

            OnNotificationListChanged(EventArgs.Empty);
        }

        /// <summary>
        /// View a notification
        /// </summary>
        public static bool View(NotificationInfo notification)
        {
            var descriptor = FindDescriptor(notification.DescriptorID);
            if (descriptor != null)
            {
                return descriptor.View(notification);
            }

            return false;
        }

        private static void OnNotificationListChanged(EventArgs e)
        {
            // The delegate is copied to a local so a handler removed between the null check and
            // the call cannot cause a null invocation. Handlers receive a null sender.
            var handler = NotificationListChanged;
            if (handler != null)
                handler(null, e);
        }
    }
}
