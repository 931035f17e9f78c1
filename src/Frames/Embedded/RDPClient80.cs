/*
 * Exposes the version-8 ActiveX remote desktop client control through IRDPClient. Each member is
 * implemented explicitly and forwards to the same member of the base control, so code that holds
 * only the interface reaches the control's events, focus, size and OCX object.
 */
namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    using System.Drawing;

    public class RDPClient80 : AxMSTSCLib.AxMsRdpClient8NotSafeForScripting, IRDPClient
    {
        #region IRDPClient Implementation

        /// <summary>
        /// Handlers are attached to and detached from the base event directly, so removing a
        /// handler needs the same delegate that was added. The other three events follow the same
        /// pattern.
        /// </summary>
        event AxMSTSCLib.IMsTscAxEvents_OnChannelReceivedDataEventHandler IRDPClient.OnChannelReceivedData
        {
            add
            {
                base.OnChannelReceivedData += value;
            }
            remove
            {
                base.OnChannelReceivedData -= value;
            }
        }

        event AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEventHandler IRDPClient.OnDisconnected
        {
            add
            {
                base.OnDisconnected += value;
            }
            remove
            {
                base.OnDisconnected -= value;
            }
        }

        event AxMSTSCLib.IMsTscAxEvents_OnFatalErrorEventHandler IRDPClient.OnFatalError
        {
            add
            {
                base.OnFatalError += value;
            }
            remove
            {
                base.OnFatalError -= value;
            }
        }

        event AxMSTSCLib.IMsTscAxEvents_OnWarningEventHandler IRDPClient.OnWarning
        {
            add
            {
                base.OnWarning += value;
            }
            remove
            {
                base.OnWarning -= value;
            }
        }

        bool IRDPClient.ContainsFocus
        {
            get { return base.ContainsFocus; }
        }

        Size IRDPClient.Size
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

        #endregion
    }
}
