/*
 * Holds one notification for display: its text, level, type, icon, the source it came from, and an
 * optional day count.
 */
using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NotificationInfo
    {
        public NotificationInfo()
        {
            // -1 marks "no day count". Descriptors overwrite it only where a number applies.
            this.Days = -1;
        }

        public string ConnectionID { get; set; }

        public int Days { get; set; }

        public string DescriptorID { get; set; }

        public string Details { get; set; }

        public NotificationInfoLevel Level { get; set; }

        public NotificationInfoType NotificationType { get; set; }

        public Image SmallImage { get; set; }

        public string SourceName { get; set; }

        public string Text { get; set; }
    }
}
