/*
 * Describes the Microsoft VPN choice by supplying its fixed enum value, images and display name,
 * creating its settings frame and opener, and reporting that credentials are supported.
 * Credentials live in the Domain, UserName and Password properties of the VPNConnection. Each
 * getter returns null and each setter does nothing when the connection is null, so callers need no
 * null check of their own.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;
using Daldevel.RemoteDesktopManager.Frames.VPN;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors
{
    public class MicrosoftVPNTypeDescriptor : VPNTypeDescriptor
    {
        public override VPNApplication Application
        {
            get { return VPNApplication.Microsoft; }
        }

        public override Image SmallImage
        {
            get { return Resources.SessionVPNSmall; }
        }

        public override Image LargeImage
        {
            get { return Resources.SessionVPNLarge; }
        }
        
        public override string Name
        {
            get { return BusinessResources.VPNMicrosoft; }
        }

        /// <summary>
        /// True here, which matches the getters and setters below that read and write real
        /// VPNConnection fields.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return true; }
        }
		
        public override FreVPNSettings CreateFrameSettings(ConnectionEditMode connectionEditMode)
        {
            return new FreMicrosoftVPNSettings(connectionEditMode, this);
        }

        public override VPNOpener CreateOpener()
        {
            return new VPNMicrosoftOpener();
        }

        /// <summary>
        /// Always returns a new zero-length array, never null, so callers can iterate the result
        /// without checking it.
        /// </summary>
        public override OpenedConnection[] GetOpenedConnections()
        {
            var connections = new OpenedConnection[0];

            return connections;
        }

        public override string GetDomain(VPNConnection vpnConnection)
        {
            if (vpnConnection == null)
            {
                return null;
            }

            return vpnConnection.Domain;
        }

        /// <summary>
        /// Returns the stored password exactly as held on the connection, with nothing transformed
        /// on the way out.
        /// </summary>
        public override string GetPassword(VPNConnection vpnConnection)
        {
            if (vpnConnection == null)
            {
                return null;
            }

            return vpnConnection.Password;
        }

        public override string GetUserName(VPNConnection vpnConnection)
        {
            if (vpnConnection == null)
            {
                return null;
            }

            return vpnConnection.UserName;
        }

        public override void SetDomain(VPNConnection vpnConnection, string domain)
        {
            if (vpnConnection == null)
            {
                return;
            }

            // A null or empty domain is still assigned and replaces whatever value was stored
            // before.
            vpnConnection.Domain = domain;
        }

        public override void SetPassword(VPNConnection vpnConnection, string password)
        {
            if (vpnConnection == null)
            {
                return;
            }

            vpnConnection.Password = password;
        }

        public override void SetUserName(VPNConnection vpnConnection, string userName)
        {
            if (vpnConnection == null)
            {
                return;
            }

            vpnConnection.UserName = userName;
        }
    }
}
