/*
 * Opens and closes the step that precedes a connection, with one opener class per VPN application
 * kind. Each opener reports its kind through Application and returns a VpnResult from Open. The
 * existing-session openers reuse another stored connection, found by the Guid in
 * ExistingSessionID. They return the result already held by a running watcher, or else open a copy
 * of that connection. The SSH and jump-host openers only change the reported Application, and the
 * gateway opener does no work and reports success.
 */
using System;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.VPNOpeners
{
    public abstract class VPNOpener
    {
        public virtual string ApplicationSubType { get { return string.Empty; } }

        public abstract VPNApplication Application { get; }

        public abstract bool Close(string vpnName, VPNConnection vpn);

        public abstract VpnResult Open(Connection connection, VPNConnection vpn);
    }

    public class VPNExistingSessionOpener : VPNOpener
    {
        public override VPNApplication Application
        {
            get { return VPNApplication.ExistingSession; }
        }

        public override bool Close(string vpnName, VPNConnection vpn)
        {
            // Without a linked session id there is nothing to close; new Guid would throw on an
            // empty string.
            if (string.IsNullOrEmpty(vpn.ExistingSessionID))
                return false;
            // ExistingSessionID must parse as a Guid; a malformed value throws FormatException
            // here rather than returning false.
            Connection connectionToClose = ConnectionManager.FindConnection(new Guid(vpn.ExistingSessionID));
            if (connectionToClose == null)
                return false;

            // The linked session is closed by its id, not by the vpnName argument, which this
            // opener ignores.
            OpenedConnectionManager.Close(connectionToClose.ID);
            return true;
        }

        public override VpnResult Open(Connection connection, VPNConnection vpn)
        {
            if (string.IsNullOrEmpty(vpn.ExistingSessionID))
                return new VpnResult(connection, vpn, string.Empty, false, null, this.Application, ApplicationSubType, false);

            Connection connectionToOpen = ConnectionManager.FindConnection(new Guid(vpn.ExistingSessionID));
            if (connectionToOpen == null)
                return new VpnResult(null, vpn, string.Empty, false, null, this.Application, ApplicationSubType, false);

            // The override applied below is made on the object returned by Copy, not on the one
            // FindConnection returned.
            connectionToOpen = connectionToOpen.Copy(null);

            ConnectionWatcher watcher = OpenedConnectionManager.Find(connectionToOpen.ID);

            Process existProc = null;

            // A watcher for this id means the session is already open, so it is reused instead of
            // being opened a second time.
            if (watcher != null)
            {
                // A watcher that already holds a VPN result returns it unchanged.
                if (watcher.VpnResult != null)
                    return watcher.VpnResult;
                if (watcher.ConnectionResult != null)
                    existProc = watcher.ConnectionResult.Process;
                // The last flag is true only on this reuse path; the freshly opened path below
                // passes false.
                return new VpnResult(connectionToOpen, vpn, connectionToOpen.Name, true, existProc, this.Application, ApplicationSubType, true);
            }

            ConnectionOverrideManager.ApplyOverride(connectionToOpen, OverrideMode.SearchMode, true);

            ConnectionResult result = ConnectionManager.OpenConnection(connectionToOpen, OpenConnectionMode.Default);
            // A null connection result still gives a success-flagged VpnResult, just with no
            // process.
            if (result != null)
                existProc = result.Process;

            return new VpnResult(connectionToOpen, vpn, connectionToOpen.Name, true, existProc, this.Application, ApplicationSubType, false);
        }
    }

    public class SSHVPNSessionOpener : VPNExistingSessionOpener
    {
        public override VPNApplication Application
        {
            get { return VPNApplication.SSH; }
        }
    }

    public class VPNExistingGatewayOpener : VPNOpener
    {
        public override VPNApplication Application
        {
            get { return VPNApplication.Gateway ; }
        }

        public override bool Close(string vpnName, VPNConnection vpn)
        {
            // The gateway has nothing of its own to close, so closing always reports success.
            return true;
        }

        public override VpnResult Open(Connection connection, VPNConnection vpn)
        {
            // Always succeeds, naming the requesting connection itself and with no process.
            return new VpnResult(connection, vpn, connection.Name, true, null, this.Application, ApplicationSubType, false);
        }
    }

    public class JumpHostSessionOpener : VPNExistingSessionOpener
    {
        public override VPNApplication Application
        {
            get { return VPNApplication.JumpHost; }
        } 
    }

}
