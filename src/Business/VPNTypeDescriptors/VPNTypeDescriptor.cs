/*
 * Describes each kind of VPN for display and editing: its name, images, settings frame, the opener
 * that runs it, and accessors for values stored on a VPNConnection. The abstract base supplies
 * defaults (no credentials, no settings frame, no opened connections) and an IsOpened check,
 * throttled per connection, that asks VPNManager for a matching network interface. The gateway,
 * jump-host and SSH descriptors are embedded-only, return null from their credential getters and
 * ignore the setters. Of these, only the gateway and jump-host descriptors report Existing as
 * true. HeaderVPNTypeDescriptor is not a descriptor but a labelled header entry for lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames.VPN;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;

namespace Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors
{
    public abstract partial class VPNTypeDescriptor : IImageItem
    {
        /// <summary>
        /// Last IsOpened answer per connection, keyed by the Connection object as its equality
        /// compares it, together with when that answer was taken.
        /// </summary>
        private readonly Dictionary<Connection, VPNIsOpened> connections = new Dictionary<Connection, VPNIsOpened>();

        public abstract VPNApplication Application { get; }
        public virtual string ApplicationSubType { get { return String.Empty; } }
        public string DisplayName { get { return Name; } }
        public virtual bool Existing { get { return false; } }
        public Image Image { get { return SmallImage; } }
        /// <summary>
        /// Set only by derived classes through the protected setter; false unless a constructor
        /// sets it.
        /// </summary>
        public bool IsEmbeddedOnly { get; protected set; }
        public abstract Image LargeImage { get; }
        public abstract string Name { get; }
        public string[] Keywords { get; protected set; }

        public virtual bool SupportCredentials { get { return false; } }
        public abstract Image SmallImage { get; }
        /// <summary>
        /// Identifies the type by its application plus optional subtype. For example, with no
        /// subtype an SSH descriptor gives "SSH"; with subtype "X" it gives "SSHX".
        /// </summary>
        public string TypeID
        {
            get
            {
                if (String.IsNullOrEmpty(ApplicationSubType))
                    return Application.ToString();

                // Adding the enum to a string uses the enum's name, joined to the subtype with no
                // separator.
                return Application + ApplicationSubType;
            }
        }

        protected VPNTypeDescriptor()
        {
        }

        /// <summary>
        /// Null means this VPN type has no settings frame; derived types that have one override
        /// this.
        /// </summary>
        public virtual FreVPNSettings CreateFrameSettings(ConnectionEditMode connectionEditMode)
        {
            return null;
        }

        public abstract Daldevel.RemoteDesktopManager.Business.VPNOpeners.VPNOpener CreateOpener();

        public virtual string GetDomain(Daldevel.RemoteDesktopManager.Business.VPNConnection vpnConnection)
        {
            return null;
        }

        public virtual string GetHost(Daldevel.RemoteDesktopManager.Business.VPNConnection vpnConnection)
        {
            return null;
        }

        /// <summary>
        /// A new empty array instead of null, so callers can iterate without checking.
        /// </summary>
        public virtual OpenedConnection[] GetOpenedConnections()
        {
            return new OpenedConnection[0];
        }

        public virtual string GetPassword(Daldevel.RemoteDesktopManager.Business.VPNConnection vpnConnection)
        {
            return null;
        }

        public virtual string GetUserName(Daldevel.RemoteDesktopManager.Business.VPNConnection vpnConnection)
        {
            return null;
        }

        /// <summary>
        /// Answers from the cache when the last lookup is less than 100 ms old, otherwise queries
        /// VPNManager again. Any exception, including one from the lookup, is reported as not
        /// opened.
        /// </summary>
        public virtual bool IsOpened(Connection connection)
        {
            try
            {
                VPNIsOpened cached;
                // On the first call for a connection, the lookup always runs and its result seeds
                // the cache.
                if (!this.connections.ContainsKey(connection))
                {
                    cached = new VPNIsOpened();
                    cached.IsOpened = !(VPNManager.FindNetworkInterface(connection.VPN) == null);
                    cached.LastQuery = DateTime.Now;
                    this.connections.Add(connection, cached);
                    return cached.IsOpened;
                }
                
                cached = this.connections[connection];

                // Example: a lookup at time t answers calls at t+60 ms from the cache, while a
                // call at t+150 ms runs the lookup again.
                if ((DateTime.Now - cached.LastQuery).TotalMilliseconds < 100)
                    return cached.IsOpened;

                // The cached entry is a class instance, so updating it in place also updates the
                // dictionary's value.
                cached.IsOpened = !(VPNManager.FindNetworkInterface(connection.VPN) == null);
                cached.LastQuery = DateTime.Now;
                return cached.IsOpened;
            }
            catch
            {
                return false;
            }
        }

        public abstract void SetDomain(VPNConnection vpnConnection, string domain);
        /// <summary>
        /// By default the host is not stored; derived types that keep a host override this.
        /// </summary>
        public virtual void SetHost(VPNConnection vpnConnection, string host)
        {
        }
        public abstract void SetPassword(VPNConnection vpnConnection, string password);
        public abstract void SetUserName(VPNConnection vpnConnection, string userName);

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Mutable cache record for IsOpened: the last answer and the time it was taken.
        /// </summary>
        private class VPNIsOpened
        {
            internal bool IsOpened { get; set; }
            internal DateTime LastQuery { get; set; }
        }

    }

    /// <summary>
    /// Gateway type that reuses an existing gateway: it stores no credentials of its own, and its
    /// opener always succeeds.
    /// </summary>
    public class ExistingGatewayVPNTypeDescriptor : VPNTypeDescriptor
    {
        public ExistingGatewayVPNTypeDescriptor()
        {
            // Marked embedded-only, as are the jump-host and SSH descriptors below.
            this.IsEmbeddedOnly = true;
        }

        public override VPNApplication Application
        {
            get { return VPNApplication.Gateway; }
        }

        public override bool Existing
        {
            get { return true; }
        }

        public override Image LargeImage
        {
            get { return Properties.Resources.SessionGatewayLarge; }
        }

        public override string Name
        {
            get { return Properties.UIResources.lblGateway; }
        }

        public override Image SmallImage
        {
            get { return Properties.Resources.SessionGatewaySmall; }
        }

        public override FreVPNSettings CreateFrameSettings(ConnectionEditMode connectionEditMode)
        {
            return new FreExistingGatewaySettings(connectionEditMode, this);
        }

        public override VPNOpener CreateOpener()
        {
            // Pairs with VPNExistingGatewayOpener, whose Application is also Gateway.
            return new VPNExistingGatewayOpener();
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

    /// <summary>
    /// List entry used as a section header among VPN types; the parameterless constructor makes an
    /// unnamed entry whose header is hidden.
    /// </summary>
    public class HeaderVPNTypeDescriptor : IHeaderItem
    {
        public HeaderVPNTypeDescriptor(string name)
        {
            this.Name = name;
            this.ShowHeader = true;
        }

        public HeaderVPNTypeDescriptor()
        {
            this.Name = string.Empty;
            this.ShowHeader = false;
        }

        public string Name { get; private set; }

        public bool ShowHeader { get; private set; }

        public override string ToString()
        {
            return this.Name;
        }
    }


    /// <summary>
    /// Jump-host type, opened by reusing another stored session through JumpHostSessionOpener;
    /// credentials are neither read nor stored here.
    /// </summary>
    public class JumpHostVPNTypeDescriptor : VPNTypeDescriptor
    {
        public JumpHostVPNTypeDescriptor()
        {
            this.IsEmbeddedOnly = true;
        }

        public override VPNApplication Application
        {
            get { return VPNApplication.JumpHost; }
        }

        public override bool Existing
        {
            get { return true; }
        }

        public override Image LargeImage
        {
            get { return Properties.Resources.JumpLarge; }
        }

        public override string Name
        {
            get { return Properties.UIResources.lblJumpHost; }
        }

        public override Image SmallImage
        {
            get { return Properties.Resources.JumpSmall; }
        }

        public override FreVPNSettings CreateFrameSettings(ConnectionEditMode connectionEditMode)
        {
            return new FreJumpHostVPNSettings(connectionEditMode, this);
        }

        public override VPNOpener CreateOpener()
        {
            // Its opener inherits the existing-session logic and only reports JumpHost as its
            // application.
            return new JumpHostSessionOpener();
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

    /// <summary>
    /// SSH type, opened by reusing an existing session; unlike the gateway and jump-host types it
    /// keeps the base Existing value of false.
    /// </summary>
    public class SSHVPNTypeDescriptor : VPNTypeDescriptor
    {
        public SSHVPNTypeDescriptor()
        {
            this.IsEmbeddedOnly = true;
        }

        public override Image SmallImage
        {
            get { return Properties.Resources.SshSmall; }
        }

        public override Image LargeImage
        {
            get { return Properties.Resources.SshLarge; }
        }

        public override VPNApplication Application
        {
            get { return VPNApplication.SSH; }
        }

        public override string Name
        {
            get { return Properties.BusinessResources.PuttyProtocolType_SSH; }
        }

        public override FreVPNSettings CreateFrameSettings(ConnectionEditMode connectionEditMode)
        {
            // Reuses the existing-VPN settings frame, limited through IsSSHOnly.
            return new FreExistingVPNSettings(connectionEditMode, this) { IsSSHOnly = true };
        }

        public override VPNOpeners.VPNOpener CreateOpener()
        {
            return new SSHVPNSessionOpener();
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

        public override void SetUserName(VPNConnection vpnConnection, string userName) { }

        public override void SetDomain(VPNConnection vpnConnection, string domain) { }

        public override void SetPassword(VPNConnection vpnConnection, string password) { }
    }
    
}
