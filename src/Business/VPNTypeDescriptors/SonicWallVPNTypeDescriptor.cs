/*
 * Describes the SonicWall VPN choice by supplying its fixed enum value, images and display name,
 * creating its settings frame and opener, and reporting credential support. The user name and
 * password are kept in the connection's SonicUserName and SonicPassword fields, not in the
 * UserName and Password fields the Microsoft descriptor uses. Domain is not supported: its getter
 * always returns null and its setter ignores input.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;
using Daldevel.RemoteDesktopManager.Frames.VPN;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors
{
    public class SonicWallVPNTypeDescriptor : VPNTypeDescriptor
    {
        public override VPNApplication Application
        {
            get { return VPNApplication.SonicWall; }
        }

        public override Image LargeImage
        {
            get { return Resources.SonicWallLarge; }
        }

        public override string Name
        {
            get { return BusinessResources.VPNSonicWall; }
        }

        public override Image SmallImage
        {
            get { return Resources.SonicWallSmall; }
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }

        public override FreVPNSettings CreateFrameSettings(ConnectionEditMode connectionEditMode)
        {
            return new FreSonicWallVPNSettings(connectionEditMode, this);
        }

        public override VPNOpener CreateOpener()
        {
            return new VPNSonicWallOpener();
        }

        /// <summary>
        /// Returns null even for a non-null connection, because this type stores no domain.
        /// </summary>
        public override string GetDomain(VPNConnection vpnConnection)
        {
            return null;
        }

        public override string GetPassword(VPNConnection vpnConnection)
        {
            if (vpnConnection == null)
            {
                return null;
            }

            return vpnConnection.SonicPassword;
        }

        public override string GetUserName(VPNConnection vpnConnection)
        {
            if (vpnConnection == null)
            {
                return null;
            }

            return vpnConnection.SonicUserName;
        }

        /// <summary>
        /// Discards the domain without touching the connection, which matches GetDomain always
        /// returning null.
        /// </summary>
        public override void SetDomain(VPNConnection vpnConnection, string domain)
        {
        }

        public override void SetPassword(VPNConnection vpnConnection, string password)
        {
            if (vpnConnection == null)
            {
                return;
            }

            // A null or empty password is written through and replaces the stored value.
            vpnConnection.SonicPassword = password;
        }

        public override void SetUserName(VPNConnection vpnConnection, string userName)
        {
            if (vpnConnection == null)
            {
                return;
            }

            vpnConnection.SonicUserName = userName;
        }
    }
}
