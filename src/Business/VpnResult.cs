/*
 * Holds the outcome of one VPN open attempt: the requesting connection, the VPN settings used, the
 * name the opener gave, whether it opened and was already ready, any process started, and the
 * application kind and subtype. VPNManager matches the kind and subtype to find the opener that
 * later closes it. Values are set only by the constructor.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VpnResult
    {
        public VpnResult(Connection connection, VPNConnection vpnConnection, string name, bool opened, Process process, VPNApplication application, String applicationSubType, bool ready = false)
        {
            this.Connection2 = connection;
            this.Name = name;
            this.Opened = opened;
            this.Application = application;
            this.ApplicationSubType = applicationSubType;
            this.VPNConnection = vpnConnection;
            this.Process = process;
            this.Ready = ready;

        }

        public VPNApplication Application { get; private set; }

        public string ApplicationSubType { get; private set; }

        public VPNCloseMode CloseMode 
        { 
            get
            {
                // With no VPN settings there is no mode to read, so the result is treated as one
                // the user closes manually.
                if (this.VPNConnection == null) return VPNCloseMode.Manually;

                return this.VPNConnection.CloseMode;
            }
        }

        public Connection Connection2 { get; private set; }

        public string Name { get; private set; }

        public bool Opened { get; private set; }

        public Process Process { 
            get; 
            private set; 
        }

		public bool Ready { get; private set; }

        public VPNConnection VPNConnection { get; private set; }
    }
}
