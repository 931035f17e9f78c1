/*
 * Describes the existing-session VPN choice by supplying its fixed enum value, images and display
 * name, and by creating its settings frame and opener. It holds no credentials: every credential
 * getter returns null and every setter ignores its input, leaving the VPNConnection unchanged.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;
using Daldevel.RemoteDesktopManager.Frames.VPN;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors
{
    public class ExistingSessionVPNTypeDescriptor : VPNTypeDescriptor
    {
        public ExistingSessionVPNTypeDescriptor()
        {
            // Marks this type as usable only in embedded form. The flag is set once here and is
            // not changed anywhere else in this class.
            this.IsEmbeddedOnly = true;
        }

        public override VPNApplication Application
        {
            get { return VPNApplication.ExistingSession; }
        }

        /// <summary>
        /// Always true for this descriptor. The Microsoft and SonicWall descriptors do not override
        /// Existing.
        /// </summary>
        public override bool Existing
        {
            get { return true; }
        }

        public override Image LargeImage
        {
            get { return Resources.VPNExistingLarge; }
        }

        public override string Name
        {
            get { return UIResources.lblSession; }
        }

        public override Image SmallImage
        {
            get { return Resources.VPNExistingSmall; }
        }

        public override FreVPNSettings CreateFrameSettings(ConnectionEditMode connectionEditMode)
        {
            // Hands the new frame both the edit mode and this descriptor instance.
            return new FreExistingVPNSettings(connectionEditMode, this);
        }

        public override VPNOpener CreateOpener()
        {
            return new VPNExistingSessionOpener();
        }

        public override string GetDomain(VPNConnection vpnConnection)
        {
            return null;
        }

        public override string GetPassword(VPNConnection vpnConnection)
        {
            return null;
        }

        public override string GetUserName(VPNConnection vpnConnection)
        {
            return null;
        }

        public override void SetDomain(VPNConnection vpnConnection, string domain)
        {
        }

        public override void SetPassword(VPNConnection vpnConnection, string password)
        {
        }

        public override void SetUserName(VPNConnection vpnConnection, string userName)
        {
        }
    }
}
