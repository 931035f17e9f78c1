/*
 * Base type for a source of notifications, holding an ID and two images and producing no
 * notifications unless a subclass overrides Refresh. View selects the connection a notification
 * refers to, and CanIgnore is false unless overridden. CreateNotificationInfo stamps each
 * notification it builds with this descriptor's ID, text, type and level.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;


namespace Daldevel.RemoteDesktopManager.Business
{
    public class NotificationInfoDescriptor
    {
        public string ID { get; private set; }

        public Image SmallImage { get; private set; }

        public Image LargeImage { get; private set; }

        public virtual bool CanIgnore { get { return false; } }

        public NotificationInfoDescriptor(string descriptorID, Image smallImage, Image largeImage)
        {
            this.ID = descriptorID;
            this.SmallImage = smallImage;
            this.LargeImage = largeImage;
        }

        public virtual NotificationInfo[] Refresh()
        {
            return new NotificationInfo[0];
        }

        /// <summary>
        /// Selects the referenced connection and returns true; a null notification or one without a
        /// connection ID does nothing and returns false.
        /// </summary>
        public virtual bool View(NotificationInfo notification)
        {
            if (notification != null && !string.IsNullOrEmpty(notification.ConnectionID))
            {
                ActionManager.SelectConnection(notification.ConnectionID);
                return true;
            }
            return false;
        }

        protected NotificationInfo CreateNotificationInfo(string text, NotificationInfoType notificationType, NotificationInfoLevel level, Image image)
        {
            NotificationInfo notification = new NotificationInfo();
            notification.DescriptorID = ID;
            notification.Text = text;
            notification.NotificationType = notificationType;
            notification.Level = level;

            // Without an image, the generic ribbon notification icon is used as the small image.
            if (image == null)
            {
                notification.SmallImage = Resources.RibbonNotificationSmall;
            }
            else
            {
                notification.SmallImage = image;
            }

            return notification;
        }
    }
}
