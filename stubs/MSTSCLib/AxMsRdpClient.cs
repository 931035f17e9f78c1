// Stand-in for the Remote Desktop client ActiveX wrapper (AxMSTSCLib). No Remote Desktop client
// ships with this build: the control checks that the server answers on the Remote Desktop port,
// raises the connecting, connected and disconnected events the program handles, and shows the
// connection state as a plain view. It does not display the remote desktop.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using MSTSCLib;

namespace AxMSTSCLib
{
    public class AxMsRdpClient4 : Control
    {
        private const int DefaultPort = 3389;
        private const int ConnectTimeout = 10000;

        private static readonly Dictionary<uint, string> DisconnectReasons = new Dictionary<uint, string>
            {
                { 1, "The session was disconnected locally." },
                { 2, "The session was disconnected remotely by the user." },
                { 3, "The session was disconnected remotely by the server." },
                { 260, "The computer name could not be resolved." },
                { 516, "The remote computer could not be reached." },
                { 264, "The connection timed out." }
            };

        private TcpClient connection;

        public event EventHandler OnConnected;

        public event EventHandler OnConnecting;

        public event IMsTscAxEvents_OnChannelReceivedDataEventHandler OnChannelReceivedData;

        public event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected;

        public event IMsTscAxEvents_OnFatalErrorEventHandler OnFatalError;

        public event IMsTscAxEvents_OnWarningEventHandler OnWarning;

        /// <summary>
        /// Gives only 0 or 1 in this stub, while the real control also reports 2 while a connection
        /// is still being set up.
        /// </summary>
        public short Connected
        {
            get { return (short)(this.connection != null ? 1 : 0); }
        }

        public string Server { get; set; }

        /// <summary>
        /// Blocks the calling thread for up to ten seconds and raises OnConnecting, then
        /// OnConnected or OnDisconnected, before it returns, whereas the real control's Connect
        /// returns at once and raises these events later.
        /// </summary>
        public void Connect()
        {
            if (this.OnConnecting != null)
            {
                this.OnConnecting(this, EventArgs.Empty);
            }

            var client = new TcpClient();
            int reason = 0;
            try
            {
                if (!client.ConnectAsync(this.Server, DefaultPort).Wait(ConnectTimeout))
                {
                    reason = 264;
                }
            }
            catch (AggregateException ex)
            {
                var socketException = ex.InnerException as SocketException;
                reason = socketException != null && socketException.SocketErrorCode == SocketError.HostNotFound ? 260 : 516;
            }

            if (reason != 0)
            {
                client.Close();
                this.RaiseDisconnected(reason);
                return;
            }

            this.connection = client;
            this.Invalidate();
            if (this.OnConnected != null)
            {
                this.OnConnected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises OnDisconnected before returning, unlike the real control, where the disconnect
        /// finishes and the event arrives later.
        /// </summary>
        public void Disconnect()
        {
            if (this.connection == null)
            {
                return;
            }

            this.connection.Close();
            this.connection = null;
            this.Invalidate();
            this.RaiseDisconnected(1);
        }

        /// <summary>
        /// Returns this control itself, where the real wrapper returns the underlying ActiveX
        /// object.
        /// </summary>
        public object GetOcx()
        {
            return this;
        }

        /// <summary>
        /// The stand-in opens no virtual channels, so there is nothing to send data on.
        /// </summary>
        public void SendOnVirtualChannel(string chanName, string chanData)
        {
            throw new InvalidOperationException("The virtual channel " + chanName + " is not open.");
        }

        protected string DescribeDisconnect(uint discReason)
        {
            string text;
            return DisconnectReasons.TryGetValue(discReason, out text) ? text : "The session was disconnected (reason " + discReason + ").";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.connection != null)
            {
                this.connection.Close();
                this.connection = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = this.connection != null ? "Connected to " + this.Server : "Not connected";
            TextRenderer.DrawText(e.Graphics, text, this.Font, this.ClientRectangle, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private void RaiseDisconnected(int reason)
        {
            if (this.OnDisconnected != null)
            {
                this.OnDisconnected(this, new IMsTscAxEvents_OnDisconnectedEvent(reason));
            }
        }
    }

    public class AxMsRdpClient5 : AxMsRdpClient4
    {
        private readonly ClientSettings settings = new ClientSettings();

        public IMsRdpClientAdvancedSettings5 AdvancedSettings6
        {
            get { return this.settings; }
        }

        public IMsRdpClientShell MsRdpClientShell
        {
            get { return this.settings; }
        }

        public string GetErrorDescription(uint discReason, uint extendedDisconnectReason)
        {
            return this.DescribeDisconnect(discReason);
        }

        /// <summary>
        /// One object stands for every settings interface of the client.
        /// </summary>
        protected class ClientSettings : IMsRdpClientAdvancedSettings8, IMsRdpClientShell, IMsRdpClientTransportSettings2
        {
        }
    }

    public class AxMsRdpClient6 : AxMsRdpClient5
    {
        private readonly ClientSettings settings = new ClientSettings();

        public IMsRdpClientAdvancedSettings6 AdvancedSettings7
        {
            get { return this.settings; }
        }

        public IMsRdpClientTransportSettings2 TransportSettings2
        {
            get { return this.settings; }
        }
    }

    public class AxMsRdpClient7NotSafeForScripting : AxMsRdpClient6
    {
        private readonly ClientSettings settings = new ClientSettings();

        public IMsRdpClientAdvancedSettings7 AdvancedSettings8
        {
            get { return this.settings; }
        }
    }

    public class AxMsRdpClient8NotSafeForScripting : AxMsRdpClient7NotSafeForScripting
    {
        private readonly ClientSettings settings = new ClientSettings();

        public IMsRdpClientAdvancedSettings8 AdvancedSettings9
        {
            get { return this.settings; }
        }
    }
}
