/*
 * Describes the Cisco VPN client type: its display name, images and editing frame. Credentials
 * live in the connection's CiscoUserName and CiscoPassword fields. GetUserName and GetPassword
 * read those fields, and SetUserName and SetPassword write them. A null connection makes each of
 * these return null or do nothing.
 */
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;
using Daldevel.RemoteDesktopManager.Frames.VPN;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors
{
    public class CiscoVPNTypeDescriptor : VPNTypeDescriptor
    {
        public override VPNApplication Application
        {
            get
            {
                return VPNApplication.Cisco;
            }
        }

        public override System.Drawing.Image LargeImage
        {
            get
            {
                return Resources.CiscoSmall;
            }
        }

        public override string Name
        {
            get
            {
                return BusinessResources.VPNCisco;
            }
        }

        public override System.Drawing.Image SmallImage
        {
            get
            {
                return Resources.CiscoSmall;
            }
        }

        public override bool SupportCredentials
        {
            get
            {
                return true;
            }
        }

        public override FreVPNSettings CreateFrameSettings(ConnectionEditMode connectionEditMode)
        {
            return new FreCiscoVPNSettings(connectionEditMode, this);
        }

        /// <summary>
        /// Each call returns a new VPNCiscoOpener, which builds the vpnclient.exe command line from
        /// the fields this descriptor reads and writes.
        /// </summary>
        public override VPNOpener CreateOpener()
        {
            return new VPNCiscoOpener();
        }

        public override string GetPassword(VPNConnection vpnConnection)
        {
            if (vpnConnection == null)
                return null;

            // The opener passes this stored password with "pwd" unless CiscoPromptForPassword
            // replaces it with a value typed in at connect time.
            return vpnConnection.CiscoPassword;
        }

        public override string GetUserName(VPNConnection vpnConnection)
        {
            if (vpnConnection == null)
                return null;

            return vpnConnection.CiscoUserName;
        }

        /// <summary>
        /// Takes no action on the domain, since the Cisco opener puts no domain argument on its
        /// command line.
        /// </summary>
        public override void SetDomain(VPNConnection vpnConnection, string domain)
        {
           
        }

        public override void SetPassword(VPNConnection vpnConnection, string password)
        {
            if (vpnConnection == null)
                return;

            vpnConnection.CiscoPassword = password;
        }
      
        public override void SetUserName(VPNConnection vpnConnection, string userName)
        {
            if (vpnConnection == null)
                return;

            // Stored as given. The opener runs VariableManager.ExpandVariables on the user name
            // only when it connects.
            vpnConnection.CiscoUserName = userName;
        }
    }
}
