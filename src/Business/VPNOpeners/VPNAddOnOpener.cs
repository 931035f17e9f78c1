/*
 * Adapts a VPN add-on to the VPNOpener model. Open and Close pass the VPN's add-on properties to
 * the add-on, and a successful open is wrapped in a VpnResult.
 */
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business.VPNOpeners
{
    public class VPNAddOnOpener : VPNOpener
    {
        /// <summary>
        /// Set only through the constructor; every member below calls it without a null check.
        /// </summary>
        public IVPNAddOn AddOn { get; private set; }

        public VPNAddOnOpener(IVPNAddOn vpnAddOn)
        {
            AddOn = vpnAddOn;
        }

        public override VPNApplication Application
        {
            get
            {
                return VPNApplication.AddOn;
            }
        }

        public override string ApplicationSubType
        {
            get
            {
                // Identifies the add-on by its ID, so VPN settings can refer to a specific add-on.
                return AddOn.AddOnID.ToString();
            }
        }

        public override bool Close(string vpnName, VPNConnection vpn)
        {
            return AddOn.Close(vpnName, vpn.AddOn.Properties);
        }

        public override Business.VpnResult Open(Connection connection, VPNConnection vpn)
        {
            VPNOpenResult result = AddOn.Open(vpn.AddOn.Properties);
            // A null result from the add-on means nothing was opened and passes through as null.
            if (result == null)
                return null;

            // The subtype comes from the VPN settings rather than from this opener's
            // ApplicationSubType.
            return new Business.VpnResult(connection,
                                          vpn,
                                          result.VPNName,
                                          result.IsOpened,
                                          result.Process,
                                          Application, vpn.ApplicationSubType, false);
        }
    }
}
