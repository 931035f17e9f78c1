/*
 * Exchanges encrypted jump messages with an agent inside a remote desktop session over RDP virtual
 * channels, and keeps a shared registry of which clients have reported an open channel. Incoming
 * data is decoded by GetJumpMessage, which passes ChannelOpen and ChannelClose messages to Flag to
 * update the registry. Outgoing messages go through InternalSendJumpMessage, which sends at once
 * if the target channel (or the RDMCmd redirect) is registered as open. Otherwise it shows a
 * waiting form and polls with a timer until the channel opens or the user cancels. ApplyJumpHost
 * and OpenConnections clone connections so they route through a jump host, then open the clones.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AxMSTSCLib;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

#endregion

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class JumpManager
    {
        /// <summary>
        /// Maps a channel name to the clients that sent ChannelOpen on it, along with the offset
        /// each one reported. Every access locks on this dictionary. Entries are added only in
        /// Flag, and empty lists are never removed.
        /// </summary>
        private static readonly Dictionary<string, List<ClientChannel>> openChannels = new Dictionary<string, List<ClientChannel>>();

        /// <summary>
        /// Holds the client through a weak reference, so the registry does not keep an RDP client
        /// alive. Once the client is collected, Client returns null and the entry no longer matches
        /// any live client, but it stays in its list.
        /// </summary>
        private class ClientChannel : IDisposable
        {
            private WeakReference client;

            /// <summary>
            /// The getter returns null when the reference is unset or collected, or when the target
            /// is not an IRDPClient. Callers compare the result with == against a client, which is
            /// a reference comparison on an interface type.
            /// </summary>
            public IRDPClient Client
            {
                get
                {
                    if (client != null && client.IsAlive)
                    {
                        return client.Target as IRDPClient;
                    }

                    return null;
                }
                // The setter always replaces the reference. Setting null stores a weak reference
                // to null, so the getter then returns null.
                set
                {
                    if (client != null)
                    {
                        client = null;
                    }

                    client = new WeakReference(value);
                }
            }

            /// <summary>
            /// The offset taken from the ChannelOpen message. ChannelOffset returns it, and
            /// SendOnVirtualChannel passes it to SetExpiration on every message sent over this
            /// channel.
            /// </summary>
            public TimeSpan TimeSpan { get; set; }

            #region IDisposable Members

            /// <summary>
            /// After Dispose, Client returns null.
            /// </summary>
            public void Dispose()
            {
                client = null;
            }

            #endregion
        }


        /// <summary>
        /// Returns clones and leaves the input connections unchanged. A null array gives null and
        /// an empty array gives an empty one. A null jumpHost sets Guid.Empty as the jump
        /// connection ID. A clone whose VPN application is JumpHost has its VPN mode switched to
        /// None.
        /// </summary>
        public static Connection[] ApplyJumpHost(Connection jumpHost, Connection[] connections, JumpType jumpType = JumpType.LinkedConnection)
        {
            if (connections == null)
            {
                return null;
            }

            var result = new List<Connection>(connections.Length);
            connections.ForEach(delegate(Connection c) {
                                    var tmp = c.Clone(true, false);
                                    tmp.Jump.ConnectionID = jumpHost != null ? jumpHost.ID : Guid.Empty;
                                    tmp.JumpType = jumpType;
                                    tmp.Jump.FilterIsJumpHost = true;
                                    if (tmp.VPN.Application == VPNApplication.JumpHost)
                                    {
                                        tmp.VPN.Mode = VPNMode.None;
                                    }

                                    result.Add(tmp);
                                }
                );

            return result.ToArray();
        }


        /// <summary>
        /// Returns Zero when the channel name has no registry entry or the client is not in its
        /// list, because FirstOrDefault over TimeSpan values yields Zero.
        /// </summary>
        public static TimeSpan ChannelOffset(this IRDPClient client, string channelName = null)
        {
            if (string.IsNullOrEmpty(channelName))
                channelName = "RDMJump";
            lock (openChannels)
            {
                if (!openChannels.ContainsKey(channelName))
                {
                    return TimeSpan.Zero;
                }


                List<ClientChannel> channels = openChannels[channelName];

                return channels.Where(l => l.Client == client).Select(v => v.TimeSpan).FirstOrDefault();
            }
        }

        /// <summary>
        /// Unlike the other methods, a null or empty channelName does not fall back to the default
        /// channel: it clears this client from every channel. Matches are first copied with ToList,
        /// so removing them does not change the list being enumerated.
        /// </summary>
        public static void ClearChannels(this IRDPClient client, string channelName = null)
        {
            lock (openChannels)
            {
                openChannels.ForEach(delegate(KeyValuePair<string, List<ClientChannel>> kv) {
                                         if (!string.IsNullOrEmpty(channelName) && channelName != kv.Key)
                                         {
                                             return;
                                         }

                                         List<ClientChannel> list = kv.Value.Where(l => l.Client == client).ToList();
                                         list.ForEach(delegate(ClientChannel r) { kv.Value.Remove(r); });
                                     }
                );
            }
        }

        /// <summary>
        /// Returns null when the channel name or data is empty, or when any step of decoding,
        /// decrypting or deserializing throws.
        /// </summary>
        public static JumpMessage GetJumpMessage(this IRDPClient client, IMsTscAxEvents_OnChannelReceivedDataEvent e)
        {
            if (string.IsNullOrEmpty(e.chanName))
            {
                return null;
            }

            if (string.IsNullOrEmpty(e.data))
            {
                return null;
            }


            try
            {
                // The received string carries raw bytes in its UTF-16 code units. Encoding it back
                // to Unicode recovers those bytes, which are then read as UTF-8, reversing the
                // packing done in SendOnVirtualChannel.
                byte[] before = Encoding.Unicode.GetBytes(e.data);
                string jsonString = Encoding.UTF8.GetString(before);
                jsonString = VirtualChannelManager.Decrypt(jsonString.Trim());
                JumpMessage result = SerializationManager.LoadObjectFromString<JumpMessage>(jsonString, false);
                // Flag runs before the message is returned, so the registry already reflects an
                // open or close message when the caller sees it. If deserialization returns null,
                // Flag throws, and the catch below turns that into null.
                Flag(client, e, result);
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Treats a channel as open only when this client is in the registry list for that name.
        /// Unknown names return false.
        /// </summary>
        public static bool IsChannelOpened(this IRDPClient client, string channelName = null)
        {
            if (string.IsNullOrEmpty(channelName))
                channelName = "RDMJump";
            lock (openChannels)
            {
                if (!openChannels.ContainsKey(channelName))
                {
                    return false;
                }


                List<ClientChannel> channels = openChannels[channelName];

                return channels.Exists(l => l.Client == client);
            }
        }

        /// <summary>
        /// Returns without doing anything when the jump registration check fails, when
        /// LinkedConnection is requested without a jump host, when there is no source, or when no
        /// connections remain. Only the clones are opened, wrapped in a VirtualConnectionSource.
        /// </summary>
        public static void OpenConnections(IConnectionSource source, Connection jumpHost = null, JumpType jumpType = JumpType.LinkedConnection)
        {
            if (RegistrationManager.IsRegisteredJump == false)
            {
                return;
            }

            if (jumpHost == null && jumpType == JumpType.LinkedConnection)
            {
                return;
            }

            if (source == null)
            {
                return;
            }

            Connection[] connections = source.CurrentConnections;
            connections = ApplyJumpHost(jumpHost, connections, jumpType);

            if (ArrayUtils.IsNullOrEmpty(connections))
            {
                return;
            }

            var vs = new VirtualConnectionSource(connections);

            ActionManager.OpenConnections(OpenConnectionMode.Default, vs);
        }

        /// <summary>
        /// Unlike the other send methods, this one skips the enterprise edition check. Because the
        /// message type is Acknowledge, InternalSendJumpMessage never redirects it to RDMCmd.
        /// </summary>
        public static void SendJumpAcknowledge(this IRDPClient client, string channelName = null)
        {
            if (string.IsNullOrEmpty(channelName))
                channelName = "RDMJump";
            var jumpMessage = new JumpMessage
            {
                Type = JumpMessageType.Acknowledge
            };

            InternalSendJumpMessage(client, jumpMessage, channelName, -1);
        }

        /// <summary>
        /// Changes the passed connection itself (serialization mode, UTC timestamp and log support
        /// flag) before serializing it as a one-element array into the message data.
        /// </summary>
        public static void SendJumpMessage(this IRDPClient client, Connection connection, string channelName = null, int timeOut = -1)
        {
            if (string.IsNullOrEmpty(channelName))
                channelName = "RDMJump";

            if (RegistrationManager.IsEnterpriseEdition == false)
            {
                return;
            }

            if (connection == null)
            {
                return;
            }

            // -1 means "use the configured agent timeout". The other overloads pass -1 through,
            // and timer_Tick later turns that into 15.
            if (timeOut == -1)
            {
                timeOut = OptionManager.Options.AgentConnectionTimeOut;
            }

            LogManager.LogDebug(string.Format("{1}: Sending connection jump [{0}]", connection.ID, channelName), DebugLevel.RDMJumpAgent);
            connection.SerializationMode = SerializationMode.Jump;
            connection.JumpCommand.LocalDateTimeUtc = DateTime.UtcNow;
            connection.JumpCommand.LogIsSupported = DataSourceManager.DataSource.Log.IsSupported;

            var jumpMessage = new JumpMessage
            {
                Type = JumpMessageType.Session,
                Data = SerializationManager.SaveObjectToBytes(new[] { connection }),
                ConnectionID = connection.ID
            };

            InternalSendJumpMessage(client, jumpMessage, channelName, timeOut);
        }


        /// <summary>
        /// Empty text is ignored. The message goes out with the default timeout of -1.
        /// </summary>
        public static void SendJumpMessage(this IRDPClient client, string message, string channelName = null)
        {
            if (string.IsNullOrEmpty(channelName))
                channelName = "RDMJump";
            if (RegistrationManager.IsEnterpriseEdition == false)
            {
                return;
            }

            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            var jumpMessage = new JumpMessage
            {
                Type = JumpMessageType.Text,
                Message = message
            };

            InternalSendJumpMessage(client, jumpMessage, channelName);
        }

        /// <summary>
        /// A null message passes this check and is then ignored by InternalSendJumpMessage.
        /// </summary>
        public static void SendJumpMessage(this IRDPClient client, JumpMessage jumpMessage, string channelName = null)
        {
            if (string.IsNullOrEmpty(channelName))
                channelName = "RDMJump";
            if (RegistrationManager.IsEnterpriseEdition == false)
            {
                return;
            }

            InternalSendJumpMessage(client, jumpMessage, channelName, -1);
        }

        /// <summary>
        /// On ChannelOpen, creates the channel list if it is missing and adds the client once; a
        /// repeated open keeps the first offset. On ChannelClose, removes the first entry for this
        /// client. Other message types leave the registry unchanged.
        /// </summary>
        private static void Flag(this IRDPClient client, IMsTscAxEvents_OnChannelReceivedDataEvent e, JumpMessage jumpMessage)
        {
            if (client == null)
            {
                return;
            }

            if (jumpMessage.Type == JumpMessageType.ChannelOpen)
            {
                lock (openChannels)
                {
                    if (!openChannels.ContainsKey(e.chanName))
                    {
                        openChannels.Add(e.chanName, new List<ClientChannel>());
                    }

                    List<ClientChannel> channels = openChannels[e.chanName];

                    if (!channels.Exists(l => l.Client == client))
                    {
                        channels.Add(new ClientChannel { Client = client, TimeSpan = jumpMessage.TimeSpan });
                    }
                }

                return;
            }

            if (jumpMessage.Type == JumpMessageType.ChannelClose)
            {
                lock (openChannels)
                {
                    if (!openChannels.ContainsKey(e.chanName))
                    {
                        return;
                    }

                    List<ClientChannel> channels = openChannels[e.chanName];

                    ClientChannel clientChannel = channels.FirstOrDefault(wr => wr.Client == client);
                    if (clientChannel != null)
                    {
                        openChannels[e.chanName].Remove(clientChannel);
                    }
                }
            }
        }

        /// <summary>
        /// Sends at once when possible. Otherwise it starts a wait that finishes asynchronously in
        /// timer_Tick, so the method returns before the message is sent.
        /// </summary>
        private static void InternalSendJumpMessage(this IRDPClient client, JumpMessage jumpMessage, string channelName = null, int timeOut = -1)
        {
            if (client == null)
            {
                return;
            }

            if (jumpMessage == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(channelName))
                channelName = "RDMJump";
            if (jumpMessage.Type != JumpMessageType.UnInitialized)
            {
                LogManager.LogDebug(string.Format("{0}: Sending {1}", channelName, jumpMessage.Type), DebugLevel.RDMJumpAgent);
            }

            if (SendMesageWithRedirectToRDMCmd(client, channelName, jumpMessage, jumpMessage.Type != JumpMessageType.Acknowledge))
            {
                return;
            }


            // The form's Canceled and Delay properties are read and set on each timer tick.
            var frm = new FrmWaitingForAgent();
            frm.ShowDialogWithDelay(3000);

            // A Windows Forms timer, so ticks run on the UI thread. The Tag packs the state in a
            // fixed order that timer_Tick reads back by index 0 to 5. Changing the order or count
            // here breaks the casts there.
            var timer = new Timer();
            timer.Tag = new object[] { client, channelName, jumpMessage, jumpMessage.Type != JumpMessageType.Acknowledge, timeOut, frm };
            timer.Interval = 50;
            timer.Tick += timer_Tick;
            timer.Start();
        }


        /// <summary>
        /// Example: a Session message for RDMJump, with RDMCmd open for this client, is sent on
        /// RDMCmd. An Acknowledge for RDMJump goes only to RDMJump. Returns false when the chosen
        /// channel is not open, which makes the caller wait.
        /// </summary>
        private static bool SendMesageWithRedirectToRDMCmd(this IRDPClient client, string channelName, JumpMessage jumpMessage, bool allowRedirect)
        {
            if (client == null)
            {
                return false;
            }

            if (allowRedirect && channelName == "RDMJump" && client.IsChannelOpened("RDMCmd"))
            {
                LogManager.LogDebug(string.Format("{0}: Redirect message to {1}", channelName, "RDMCmd"), DebugLevel.RDMJumpAgent);
                SendOnVirtualChannel(client, "RDMCmd", jumpMessage);
                return true;
            }

            if (client.IsChannelOpened(channelName))
            {
                SendOnVirtualChannel(client, channelName, jumpMessage);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Frames the message as the encrypted JSON text in UTF-8, prefixed with its byte length as
        /// a 4-byte integer in machine byte order, and sends that as a UTF-16 string.
        /// </summary>
        private static void SendOnVirtualChannel(this IRDPClient client, string channelName, JumpMessage jumpMessage)
        {
            if (client == null)
            {
                return;
            }

            jumpMessage.SetExpiration(client.ChannelOffset(channelName));
            string jsonString = SerializationManager.SaveObjectToString(jumpMessage);
            jsonString = VirtualChannelManager.Encrypt(jsonString);
            // Padding keeps the byte count even for ASCII text. Adding the 4-byte prefix keeps it
            // even, so every pair of bytes maps to one UTF-16 char. Example: 9 characters become
            // 10, which gives 10 + 4 = 14 bytes, or 7 chars.
            if (jsonString.Length % 2 == 1)
            {
                jsonString = jsonString + ' ';
            }

            byte[] before = Encoding.UTF8.GetBytes(jsonString);
            byte[] nbr = BitConverter.GetBytes(before.Length);
            var after = new byte[nbr.Length + before.Length];
            Buffer.BlockCopy(nbr, 0, after, 0, nbr.Length);
            Buffer.BlockCopy(before, 0, after, nbr.Length, before.Length);

            jsonString = Encoding.Unicode.GetString(after);
            LogManager.LogDebug(string.Format("{0}: Type: {1}, Size: {2}bytes", channelName, jumpMessage.Type, after.Length), DebugLevel.RDMJumpAgent);
            // Calls the client's own method that takes two strings, not this extension method.
            client.SendOnVirtualChannel(channelName, jsonString);
        }

        /// <summary>
        /// Runs every 50 ms while a message is pending. The timer stops at the start of each tick,
        /// so a tick that is still running is not re-entered, and it restarts at the end only if
        /// the message is still unsent.
        /// </summary>
        private static void timer_Tick(object sender, EventArgs e)
        {
            var timer = sender as Timer;

            if (timer == null)
            {
                return;
            }

            timer.Stop();

            var tag = timer.Tag as object[];
            if (tag == null)
            {
                return;
            }

            var client = tag[0] as IRDPClient;
            var channelName = tag[1] as string;
            var jumpMessage = (JumpMessage)tag[2];
            var withRedirection = (bool)tag[3];
            var timeOut = (int)tag[4];
            var frmWaitingForAgent = (FrmWaitingForAgent)tag[5];

            if (client == null)
            {
                return;
            }

            // Tag index 4 holds -1 when no timeout was given, so -1 becomes 15 before it is
            // written to the form's Delay on each tick.
            if (timeOut == -1)
                timeOut = 15;

            frmWaitingForAgent.Delay = timeOut;
            // On cancel, both the form and the timer are disposed, and the message is dropped. The
            // opened connection with the message's ConnectionID is marked closed and the
            // opened-connections list is refreshed.
            if (frmWaitingForAgent.Canceled)
            {
                UIManager.ShowMessage(BusinessResources.AgentNotAvailable);
                frmWaitingForAgent.Dispose();
                timer.Dispose();

                ConnectionWatcher connection = OpenedConnectionManager.Find(jumpMessage.ConnectionID);
                if (connection != null)
                {
                    connection.ConnectionResult.IsClosed = true;
                    OpenedConnectionManager.UpdateOpenedConnections();
                }

                return;
            }

            // Re-checks the same routing as the first attempt. After a successful send, the form
            // is hidden and disposed and the timer is disposed, which ends the polling.
            if (SendMesageWithRedirectToRDMCmd(client, channelName, jumpMessage, withRedirection))
            {
                frmWaitingForAgent.Hide();
                frmWaitingForAgent.Dispose();
                timer.Dispose();
                return;
            }

            timer.Start();
        }
    }
}
