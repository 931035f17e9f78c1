using System;
using System.Windows.Forms;
using AxMSTSCLib;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Remote desktop session shown in a tab: hosts the remote desktop client control of one
    /// client version (made by the derived view), connects it to the entry's host and carries the
    /// agent messages over its virtual channels.
    /// </summary>
    public abstract class FreEmbeddedRDP : FreEmbeddedView
    {
        #region Fields

        private readonly AxMsRdpClient4 client;
        private KeyboardHook keyboardHook;
        private bool smartSizing;

        #endregion Fields

        #region Constructors

        protected FreEmbeddedRDP(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
            this.client = CreateClient();
            this.client.Dock = DockStyle.Fill;
            Controls.Add(this.client);
        }

        #endregion Constructors

        #region Properties

        public IRDPClient Client
        {
            get { return (IRDPClient)this.client; }
        }

        /// <summary>
        /// A session can be logged off once it is connected.
        /// </summary>
        public bool IsLogOffAvailable
        {
            get { return this.client.Connected == 1; }
        }

        #endregion Properties

        #region Methods

        public override bool Connect()
        {
            this.client.Connect();
            return true;
        }

        public override void Disconnecting()
        {
            if (this.client.Connected != 0)
            {
                this.client.Disconnect();
            }
        }

        public override void FocusContent(bool force)
        {
            if (force || !this.client.ContainsFocus)
            {
                this.client.Focus();
            }
        }

        public bool IsChannelOpened(string channelName)
        {
            return Client.IsChannelOpened(channelName);
        }

        /// <summary>
        /// Asks the agent of the session to open the given entry from the remote computer.
        /// </summary>
        public void Jump(Connection jumpConnection)
        {
            Client.SendJumpMessage(jumpConnection);
        }

        public void LogOff()
        {
            Disconnecting();
        }

        public void SendMessage(JumpMessage message)
        {
            Client.SendJumpMessage(message);
        }

        public void SendMessage(Connection connection)
        {
            Client.SendJumpMessage(connection);
        }

        public void SendMessage(string channelName, Guid jumpID, JumpMessageType type)
        {
            Client.SendJumpMessage(new JumpMessage { JumpID = jumpID, Type = type }, channelName);
        }

        public override bool Setup(Connection currentConnection, OpenConnectionMode openConnectionMode)
        {
            if (currentConnection == null)
            {
                return false;
            }

            this.client.Server = currentConnection.Host;
            this.keyboardHook = currentConnection.KeyboardHook;
            this.smartSizing = currentConnection.SmartSizing;
            return true;
        }

        /// <summary>
        /// Switches where the Windows keys go (remote session or local computer); returns the new
        /// state.
        /// </summary>
        public KeyboardHook ToggleKeyboard()
        {
            this.keyboardHook = this.keyboardHook == KeyboardHook.OnTheRemoteComputer ? KeyboardHook.OnTheLocalComputer : KeyboardHook.OnTheRemoteComputer;
            return this.keyboardHook;
        }

        /// <summary>
        /// Switches the scaling of the session to the tab size; returns the new state.
        /// </summary>
        public bool ToggleSmartSizing()
        {
            this.smartSizing = !this.smartSizing;
            return this.smartSizing;
        }

        /// <summary>
        /// The client control of the version the view stands for.
        /// </summary>
        protected abstract AxMsRdpClient4 CreateClient();

        #endregion Methods
    }
}
