/*
 * Supplies a FreEmbeddedNativeSFtp frame only in the enterprise edition; other editions get a
 * feature-not-supported notice naming the enterprise label and a null frame, so no view is
 * created.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedNativeSFtpConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult connectionResult)
        {
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                RegistrationManager.ShowFeatureNotSupported(string.Format(MsgResources.BuiltInSFTPIsOnlyAvailableInXEdition, RegistrationManager.EnterpriseLabel));
                return null;
            }

            return new FreEmbeddedNativeSFtp(connectionResult);
        }
    }
}
