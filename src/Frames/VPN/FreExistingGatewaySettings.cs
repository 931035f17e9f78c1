/*
 * Reuses the entry picker of FreExistingVPNSettings but keeps the chosen entry's ID in
 * ExistingGatewayID. The base load and save methods reach that property only through the two
 * overrides below.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;

namespace Daldevel.RemoteDesktopManager.Frames.VPN
{
    /// <summary>
    /// Gateway taken from another entry of the data source.
    /// </summary>
    public class FreExistingGatewaySettings : FreExistingVPNSettings
    {
        public FreExistingGatewaySettings(ConnectionEditMode connectionEditMode, VPNTypeDescriptor typeDescriptor)
            : base(connectionEditMode, typeDescriptor)
        {
        }

        /// <summary>
        /// Called by the base load to find which entry to select.
        /// </summary>
        protected override string GetSessionID(VPNConnection vpn)
        {
            return vpn.ExistingGatewayID;
        }

        protected override void SetSessionID(VPNConnection vpn, string id)
        {
            vpn.ExistingGatewayID = id;
        }
    }
}
