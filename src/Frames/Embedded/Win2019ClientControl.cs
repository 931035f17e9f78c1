/*
 * Adapts four generations of the ActiveX Remote Desktop client control to a single IRDPClient
 * shape, so callers can work with whichever control version was created. Each class inherits a
 * different AxMSTSCLib control and adds public settings properties that always return null. The
 * number of these stubs falls as the base control rises: six in RDPClient50, four in RDPClient60,
 * two in RDPClient61 and one in RDPClient70. Events, focus, size and the OCX object are
 * implemented explicitly and forward to the inherited control. Code holding one of these wrappers
 * must test each stubbed property for null before use.
 */
using System.Windows.Forms;
using AxMSTSCLib;
using MSTSCLib;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// This is the oldest wrapper: besides its null settings and shell properties, it returns no
    /// error text for disconnect codes.
    /// </summary>
    public class RDPClient50 : AxMSTSCLib.AxMsRdpClient4, IRDPClient
    {
        /// <summary>
        /// Always null, so any caller asking RDPClient50 for this settings level gets nothing to
        /// configure.
        /// </summary>
        public MSTSCLib.IMsRdpClientAdvancedSettings5 AdvancedSettings6
        {
            get { return null; }
        }

        public IMsRdpClientAdvancedSettings6 AdvancedSettings7
        {
            get { return null; }
        }

        public IMsRdpClientAdvancedSettings7 AdvancedSettings8
        {
            get { return null; }
        }

        public IMsRdpClientAdvancedSettings8 AdvancedSettings9
        {
            get { return null; }
        }

        public IMsRdpClientShell MsRdpClientShell
        {
            get { return null; }
        }

        public IMsRdpClientTransportSettings2 TransportSettings2
        {
            get { return null; }
        }

        public string GetErrorDescription(uint discReason, uint extendedDisconnectReason)
        {
            // Returns an empty string for every pair of codes, so a disconnect from this control
            // comes with no description.
            return string.Empty;
        }

        event IMsTscAxEvents_OnChannelReceivedDataEventHandler IRDPClient.OnChannelReceivedData
        {
            // Handlers added through IRDPClient go onto the inherited control's event, so they
            // fire the same way as direct subscriptions to that event.
            add { base.OnChannelReceivedData += value; }
            remove { base.OnChannelReceivedData -= value; }
        }

        event IMsTscAxEvents_OnDisconnectedEventHandler IRDPClient.OnDisconnected
        {
            add { base.OnDisconnected += value; }
            remove { base.OnDisconnected -= value; }
        }

        event IMsTscAxEvents_OnFatalErrorEventHandler IRDPClient.OnFatalError
        {
            add { base.OnFatalError += value; }
            remove { base.OnFatalError -= value; }
        }

        event IMsTscAxEvents_OnWarningEventHandler IRDPClient.OnWarning
        {
            add { base.OnWarning += value; }
            remove { base.OnWarning -= value; }
        }

        /// <summary>
        /// Reads the live control state on each access; the wrapper stores nothing of its own.
        /// </summary>
        bool IRDPClient.ContainsFocus
        {
            get { return base.ContainsFocus; }
        }

        System.Drawing.Size IRDPClient.Size
        {
            get { return base.Size; }
        }

        bool IRDPClient.Focus()
        {
            return base.Focus();
        }

        object IRDPClient.GetOcx()
        {
            // Returns the underlying ActiveX object as given by AxHost.GetOcx on the inherited
            // control.
            return base.GetOcx();
        }
    }

    /// <summary>
    /// Built on AxMsRdpClient5; its four null stubs are AdvancedSettings7 through AdvancedSettings9
    /// and TransportSettings2.
    /// </summary>
    public class RDPClient60 : AxMSTSCLib.AxMsRdpClient5, IRDPClient
    {
        public IMsRdpClientAdvancedSettings6 AdvancedSettings7
        {
            get { return null; }
        }

        public IMsRdpClientAdvancedSettings7 AdvancedSettings8
        {
            get { return null; }
        }

        public IMsRdpClientAdvancedSettings8 AdvancedSettings9
        {
            get { return null; }
        }

        public IMsRdpClientTransportSettings2 TransportSettings2
        {
            get { return null; }
        }

        /// <summary>
        /// Uses the same forwarding as RDPClient50, with each interface event mapped one-to-one
        /// onto the inherited event.
        /// </summary>
        event IMsTscAxEvents_OnChannelReceivedDataEventHandler IRDPClient.OnChannelReceivedData
        {
            add { base.OnChannelReceivedData += value; }
            remove { base.OnChannelReceivedData -= value; }
        }

        event IMsTscAxEvents_OnDisconnectedEventHandler IRDPClient.OnDisconnected
        {
            add { base.OnDisconnected += value; }
            remove { base.OnDisconnected -= value; }
        }

        event IMsTscAxEvents_OnFatalErrorEventHandler IRDPClient.OnFatalError
        {
            add { base.OnFatalError += value; }
            remove { base.OnFatalError -= value; }
        }

        event IMsTscAxEvents_OnWarningEventHandler IRDPClient.OnWarning
        {
            add { base.OnWarning += value; }
            remove { base.OnWarning -= value; }
        }

        bool IRDPClient.ContainsFocus
        {
            get { return base.ContainsFocus; }
        }

        System.Drawing.Size IRDPClient.Size
        {
            get { return base.Size; }
        }

        bool IRDPClient.Focus()
        {
            return base.Focus();
        }

        object IRDPClient.GetOcx()
        {
            return base.GetOcx();
        }
    }

    /// <summary>
    /// Built on AxMsRdpClient6; only AdvancedSettings8 and AdvancedSettings9 are stubbed to null
    /// here.
    /// </summary>
    public class RDPClient61 : AxMSTSCLib.AxMsRdpClient6, IRDPClient
    {
        public IMsRdpClientAdvancedSettings7 AdvancedSettings8
        {
            get { return null; }
        }

        public IMsRdpClientAdvancedSettings8 AdvancedSettings9
        {
            get { return null; }
        }

        event IMsTscAxEvents_OnChannelReceivedDataEventHandler IRDPClient.OnChannelReceivedData
        {
            add { base.OnChannelReceivedData += value; }
            remove { base.OnChannelReceivedData -= value; }
        }

        event IMsTscAxEvents_OnDisconnectedEventHandler IRDPClient.OnDisconnected
        {
            add { base.OnDisconnected += value; }
            remove { base.OnDisconnected -= value; }
        }

        event IMsTscAxEvents_OnFatalErrorEventHandler IRDPClient.OnFatalError
        {
            add { base.OnFatalError += value; }
            remove { base.OnFatalError -= value; }
        }

        event IMsTscAxEvents_OnWarningEventHandler IRDPClient.OnWarning
        {
            add { base.OnWarning += value; }
            remove { base.OnWarning -= value; }
        }

        bool IRDPClient.ContainsFocus
        {
            get { return base.ContainsFocus; }
        }

        System.Drawing.Size IRDPClient.Size
        {
            get { return base.Size; }
        }

        bool IRDPClient.Focus()
        {
            return base.Focus();
        }

        object IRDPClient.GetOcx()
        {
            return base.GetOcx();
        }
    }

    /// <summary>
    /// Built on the NotSafeForScripting variant of AxMsRdpClient7; AdvancedSettings9 is its only
    /// null stub.
    /// </summary>
    public class RDPClient70 : AxMSTSCLib.AxMsRdpClient7NotSafeForScripting, IRDPClient
    {
        public IMsRdpClientAdvancedSettings8 AdvancedSettings9
        {
            get { return null; }
        }

        event IMsTscAxEvents_OnChannelReceivedDataEventHandler IRDPClient.OnChannelReceivedData
        {
            add { base.OnChannelReceivedData += value; }
            remove { base.OnChannelReceivedData -= value; }
        }

        event IMsTscAxEvents_OnDisconnectedEventHandler IRDPClient.OnDisconnected
        {
            add { base.OnDisconnected += value; }
            remove { base.OnDisconnected -= value; }
        }

        event IMsTscAxEvents_OnFatalErrorEventHandler IRDPClient.OnFatalError
        {
            add { base.OnFatalError += value; }
            remove { base.OnFatalError -= value; }
        }

        event IMsTscAxEvents_OnWarningEventHandler IRDPClient.OnWarning
        {
            add { base.OnWarning += value; }
            remove { base.OnWarning -= value; }
        }

        bool IRDPClient.ContainsFocus
        {
            get { return base.ContainsFocus; }
        }

        System.Drawing.Size IRDPClient.Size
        {
            get { return base.Size; }
        }

        bool IRDPClient.Focus()
        {
            return base.Focus();
        }

        /// <summary>
        /// Forwards to AxHost.GetOcx on the inherited control, the same way the other three
        /// wrappers do.
        /// </summary>
        object IRDPClient.GetOcx()
        {
            return base.GetOcx();
        }

    }
}
