using System.Drawing;
using AxMSTSCLib;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The members of the remote desktop client controls (one per client version) that the
    /// embedded RDP view and the virtual channel messages use.
    /// </summary>
    public interface IRDPClient
    {
        event IMsTscAxEvents_OnChannelReceivedDataEventHandler OnChannelReceivedData;

        event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected;

        event IMsTscAxEvents_OnFatalErrorEventHandler OnFatalError;

        event IMsTscAxEvents_OnWarningEventHandler OnWarning;

        bool ContainsFocus { get; }

        Size Size { get; }

        bool Focus();

        object GetOcx();

        void SendOnVirtualChannel(string chanName, string chanData);
    }
}
