/*
 * Produces at most one Important notification, and only while online backup is both supported and
 * expired. View opens the backup subscription instead of selecting a connection.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NotificationExpiredOnlineBackupDescriptor : NotificationInfoDescriptor
    {
        public NotificationExpiredOnlineBackupDescriptor() : base("ExpiredOnlineBackup", null, null)
        {
        }

        public override NotificationInfo[] Refresh()
        {
            if (BackupManager.IsSupported && BackupManager.IsExpired)
            {
                return new [] 
                { 
                    CreateNotificationInfo(MsgResources.NotiticationExpiredOnlineBackup,
                    NotificationInfoType.Expiration,
                    NotificationInfoLevel.Important,
                    Resources.RDMOBackupSmall),
                };
            }

            // Returns an empty array rather than null when there is nothing to report.
            return new NotificationInfo[0];
        }

        public override bool View(NotificationInfo notification)
        {
            ActionManager.ViewBackupSubscription();

            return true;
        }
    }
}
