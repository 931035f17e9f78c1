/*
 * Shows one Information notification while the application runs as a trial, carrying the remaining
 * trial days. Viewing it opens registration.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NotificationTrialDescriptor : NotificationInfoDescriptor
    {
        public NotificationTrialDescriptor() : base("Trial", null, null)
        {
        }

        /// <summary>
        /// Among the descriptors shown, only this one overrides CanIgnore, and it returns true.
        /// </summary>
        public override bool CanIgnore
        {
            get { return true; }
        }

        public override NotificationInfo[] Refresh()
        {
            // Returns null, not an empty array, when not in trial, so callers must handle a null
            // result.
            if(!RegistrationManager.IsTrial)
                return null;

            var notification = CreateNotificationInfo(MsgResources.NotiticationUsingTrialVersion,
                                                      NotificationInfoType.Expiration,
                                                      NotificationInfoLevel.Information,
                                                      ApplicationManager.Descriptor.ApplicationSmall);

            notification.Days = RegistrationManager.TrialRemainingDays;

            return new NotificationInfo[] { notification };
        }

        public override bool View(NotificationInfo notification)
        {
            ActionManager.RegisterVersion();

            return true;
        }
    }
}
