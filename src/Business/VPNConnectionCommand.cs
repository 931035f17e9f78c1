/*
 * Describes a pair of commands run around a VPN session: one after connecting and one before
 * disconnecting. In Route mode both are built from the Route* fields as Windows ROUTE ADD and
 * ROUTE DELETE lines. Otherwise the free-text AfterConnect and BeforeDisconnect strings are used,
 * with the $GATEWAY$ placeholder replaced by the gateway passed in. Each command can be disabled
 * separately, and then its getter returns null.
 */
using System;
using System.ComponentModel;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VPNConnectionCommand
    {
        #region Members

        /// <summary>
        /// Placeholder for the VPN gateway address in the free-text commands, and the default value
        /// of both gateway arguments. Passing it as the argument leaves the text unchanged.
        /// </summary>
        const string GATEWAY = "$GATEWAY$";

        #endregion

        #region Constructors

        public VPNConnectionCommand()
        {
            this.Name = string.Empty;

            this.AfterConnect = string.Empty;
            this.BeforeDisconnect = string.Empty;

            this.RouteIP = string.Empty;
            this.RouteInterface = string.Empty;
            this.RouteMask = string.Empty;
            this.RouteMetric = string.Empty;
            this.RouteGateway = string.Empty;
            this.RouteIsGatewayVpnIp = true;

            this.IsAfterConnectCommandEnabled = true;
            this.IsBeforeDisconnectCommandEnabled = true;

            this.RunAsAdmin = true;
            this.RunIn64Bits = true;

            this.VPNConnectionCommandType = VPNConnectionCommandType.Route;
        }

        #endregion

        #region Properties

        [System.ComponentModel.DefaultValue("")]
        public string AfterConnect { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string BeforeDisconnect { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool IsAfterConnectCommandEnabled { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool IsBeforeDisconnectCommandEnabled { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string Name { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string RouteGateway { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string RouteIP { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string RouteInterface { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool RouteIsGatewayVpnIp { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string RouteMask { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string RouteMetric { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool RunAsAdmin { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool RunIn64Bits { get; set; }

        [System.ComponentModel.DefaultValue(VPNConnectionCommandType.Route)]
        public VPNConnectionCommandType VPNConnectionCommandType { get; set; }

        #endregion

        #region Methods

        public string GetAfterConnectCommand(string getaway = GATEWAY)
        {
            if (!this.IsAfterConnectCommandEnabled)
                return null;

            if (this.VPNConnectionCommandType == VPNConnectionCommandType.Route)
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendFormat("ROUTE ADD {0}", this.RouteIP);

                if (!string.IsNullOrEmpty(this.RouteMask))
                    sb.AppendFormat(" MASK {0}", this.RouteMask);

                // The gateway comes from the argument when the VPN IP is the gateway, and from
                // RouteGateway otherwise. In either case an empty value leaves the gateway out of
                // the command.
                if (this.RouteIsGatewayVpnIp)
                {
                    if (!string.IsNullOrEmpty(getaway))
                        sb.AppendFormat(" {0}", getaway);
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.RouteGateway))
                        sb.AppendFormat(" {0}", this.RouteGateway);
                }

                if (!string.IsNullOrEmpty(this.RouteMetric))
                    sb.AppendFormat(" METRIC {0}", this.RouteMetric);

                if (!string.IsNullOrEmpty(this.RouteInterface))
                    sb.AppendFormat(" IF {0}", this.RouteInterface);

                return sb.ToString();
            }
            else
            {
                // Custom mode replaces every $GATEWAY$ occurrence. A null gateway argument makes
                // string.Replace remove the placeholder.
                if (this.AfterConnect != null)
                    return this.AfterConnect.Replace(GATEWAY, getaway);
            }

            return null;
        }

        public string GetBeforeDisconnectCommand(string gateway = GATEWAY)
        {
            if (!this.IsBeforeDisconnectCommandEnabled)
                return null;

            if (this.VPNConnectionCommandType == VPNConnectionCommandType.Route)
            {
                // Only the destination IP goes into the delete command; mask, gateway, metric and
                // interface are not used.
                return "ROUTE DELETE " + this.RouteIP;
            }
            else
            {
                if (BeforeDisconnect != null)
                    return this.BeforeDisconnect.Replace(GATEWAY, gateway);
            }

            return null;
        }

        public override string ToString()
        {
            // Passes the placeholder, so the text shows the commands as templates. A disabled
            // command shows as empty on its side of the dash, because string.Format renders null
            // as empty.
            string afterConnect = this.GetAfterConnectCommand(GATEWAY);
            string beforeDisconnect = this.GetBeforeDisconnectCommand(GATEWAY);

            return string.Format("{0} - {1}", afterConnect, beforeDisconnect);
        }

        #endregion
    }
}
