/*
 * Carries encrypted, XML-serialized JumpMessage objects over a Remote Desktop virtual channel, and
 * acts on the ones that arrive. OpenChannel opens the channel by name, wraps its file handle in an
 * asynchronous FileStream and starts a read loop. CallBack reads a 4-byte length and then the
 * body, decrypts and deserializes it, then passes it first to ProcessMessageShared and then to
 * ProcessMessage before issuing the next read. Sending is one message at a time: SendMessage
 * clears Ready, and the peer's Acknowledge message sets it again, which WaitForAcknowledge polls
 * for. Session connect and disconnect events reopen or close the channel, and Initialize sets up
 * the static command channel.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Properties; using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.Utils;
using Microsoft.Win32.SafeHandles;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// One instance owns one channel, named at construction; Connecting, Connected and Ready carry
    /// its state between the caller's thread and the read callback.
    /// </summary>
    public class VirtualChannelManager : IDisposable
    {
        /// <summary>
        /// Raised by CloseChannel every time it runs, even when the channel never connected.
        /// </summary>
        public event EventHandler NotifyClose;
        public event EventHandler NotifyConnect;

        #region Attributes

        /// <summary>
        /// Channel names; the constructor accepts any name, and Initialize uses RDMChannelName for
        /// the static command channel.
        /// </summary>
        public const string AgentChannelName = "RDMJump";
        public const string RDMChannelName = "RDMCmd";

        private readonly string channelName;
        /// <summary>
        /// Serializers per Type, shared by all instances; it is only written under a lock in
        /// GetSerializer.
        /// </summary>
        static readonly Hashtable cache = new Hashtable();

        /// <summary>
        /// Asynchronous stream over the channel's file handle; it stays null until OpenChannel gets
        /// that handle, and SendMessage returns false while it is null.
        /// </summary>
        private FileStream fileStream;

        /// <summary>
        /// Channel handle from WTSVirtualChannelOpen, released by WTSVirtualChannelClose in
        /// CloseChannel.
        /// </summary>
        private IntPtr handle = IntPtr.Zero;
        /// <summary>
        /// Raises RemoteConnect and RemoteDisconnect; Dispose and DisposeNoWait unsubscribe it and
        /// set it to null, so each of them tears it down only once.
        /// </summary>
        private SessionChangeHandler sessionChangeHandler = new SessionChangeHandler();

        #endregion

        #region Private encryption

        /// <summary>
        /// The four parts are joined into one key in a fixed order, with two parts reversed first;
        /// both ends of the channel must build the same key.
        /// </summary>
        private const string Entermete = "KEY_PART_1_PLACEHOLDER";
        private const string Cartel = "KEY_PART_2_PLACEHOLDER";
        private const string Resupinate = "KEY_PART_3_PLACEHOLDER";
        private const string Verbarsal = "KEY_PART_4_PLACEHOLDER";

        /// <summary>
        /// Returns null for null or empty input rather than calling the decryption routine.
        /// </summary>
        internal static string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // The key is Resupinate reversed, then Verbarsal, then Cartel reversed, then
            // Entermete; Encrypt uses the same order.
            return Daldevel.Utils.EncryptionUtils.Decrypt(text, StringUtils.Reverse(Resupinate) + Verbarsal + StringUtils.Reverse(Cartel) + Entermete);
        }

        /// <summary>
        /// The counterpart of Decrypt, with the same key and the same null result for empty input.
        /// </summary>
        internal static string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
 
            return Daldevel.Utils.EncryptionUtils.Encrypt(text, StringUtils.Reverse(Resupinate) + Verbarsal + StringUtils.Reverse(Cartel) + Entermete);
        }

        #endregion Private encryption

        #region Properties

        
        /// <summary>
        /// Subscribing here means a later remote session connect can open the channel even if
        /// OpenChannel was never called.
        /// </summary>
        public VirtualChannelManager(string channelName)
        {
            this.channelName = channelName;

            sessionChangeHandler.RemoteConnect += sessionChangeHandler_RemoteConnect;
            sessionChangeHandler.RemoteDisconnect += sessionChangeHandler_RemoteDisconnect;
        }

        /// <summary>
        /// Set only by Initialize; it stays null when the virtual channel is turned off in the
        /// options.
        /// </summary>
        private static VirtualChannelManager commandChannelManager;
        public static VirtualChannelManager CommandChannelManager
        {
            get { return commandChannelManager; }
        }

        /// <summary>
        /// Connecting is true while OpenChannel is sending its ChannelOpen message. Connected
        /// becomes true once that write succeeds. Ready is false from a send until the peer's
        /// Acknowledge arrives.
        /// </summary>
        public bool Connected { get; private set; }
        public bool Connecting { get; private set; }
        public bool Ready { get; private set; }

        #endregion

        #region Methods

        #region Serialization

        /// <summary>
        /// A serializer with a namespace is built fresh each time and is never cached; only the
        /// plain per-type serializers are kept.
        /// </summary>
        public static XmlSerializer GetSerializer(Type type, string nameSpace = null)
        {
            if (!string.IsNullOrEmpty(nameSpace))
                return new XmlSerializer(type, nameSpace);

            // First lookup without the lock, so repeat calls for a type that is already cached do
            // not contend.
            var serializer = cache[type] as XmlSerializer;

            if (serializer != null)
                return serializer;

            // Checked again under the lock, so two threads that both miss the cache cannot both
            // Add the same key, which would throw.
            lock (cache)
            {
                serializer = cache[type] as XmlSerializer;
                if (serializer != null)
                    return serializer;
                serializer = new XmlSerializer(type);
                cache.Add(type, serializer);
            }
            return serializer;
        }

        /// <summary>
        /// Reverses SaveObjectToString followed by Encrypt. Empty or bare-declaration input gives a
        /// new T when asked for, and default(T) otherwise.
        /// </summary>
        public static T LoadObjectFromString<T>(string str, bool createAnInstanceIfNotExists = false) where T : new()
        {
            // The emptiness test runs on the text as received, before decryption.
            if (IsEmptyXml(str))
                return createAnInstanceIfNotExists ? new T() : default(T);

            // A non-empty string that does not decrypt is left to the decryption routine and the
            // deserializer to handle.
            str = Decrypt(str);
            var serializer = GetSerializer(typeof(T));

            // The text is turned back into UTF-8 bytes below, so a declaration that claims utf-16
            // would not match the stream; it is replaced with one that names no encoding.
            if (str.StartsWith("<?xml version=\"1.0\" encoding=\"utf-16\"?>"))
                str = str.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "<?xml version=\"1.0\"?>");

            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str)))
            {
                var obj = (T)serializer.Deserialize(stream);
                return obj;
            }
        }

        /// <summary>
        /// Returns null for null input, and otherwise XML text decoded as UTF-8 from the
        /// serializer's output stream.
        /// </summary>
        public static string SaveObjectToString(object value)
        {
            if (value == null)
                return null;

            var serializer = GetSerializer(value.GetType());

            //Configure namespaces
            var ns = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops the serializer from adding its
            // default xsi and xsd namespace declarations to the root element.
            ns.Add(string.Empty, string.Empty);

            using (var ms = new MemoryStream())
            {
              serializer.Serialize(ms, value, ns);
              return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
        }
        #endregion Serialization

        #region Channel

        

        /// <summary>
        /// A one-shot send. It opens a temporary manager on the named channel, sends one message
        /// and releases the channel in the background, so the caller is not kept waiting for an
        /// acknowledgement.
        /// </summary>
        public static void SendMessage(string channelName, JumpMessage message)
        {
            if (!IsRegistered)
                return;

            if (message == null)
                return;

            if (string.IsNullOrEmpty(channelName))
                return;

            // This temporary instance subscribes to session events in its constructor, and
            // DisposeNoWait removes those subscriptions again.
            var manager = new VirtualChannelManager(channelName);
            manager.OpenChannel();
            manager.SendMessage(message);
            // The instance SendMessage has cleared Ready, so Dispose may wait up to the
            // acknowledgement timeout; DisposeNoWait runs that wait on a pool thread.
            manager.DisposeNoWait();
        }
        #endregion Channel

        /// <summary>
        /// Handles the message types that act in the application: Text, Session, SessionClose and
        /// Focus. It returns false for other types, or when the data or target it needs is missing,
        /// so the caller can log the message as not processed.
        /// </summary>
        private static bool ProcessMessage(VirtualChannelManager channel, JumpMessage jumpMessage)
        {
            if (channel == null)
                return false;

            if (jumpMessage == null)
                return false;
                        
            channel.Log(string.Format("{0}: JumpMessageType.{1}", channel.channelName, jumpMessage.Type));
            switch (jumpMessage.Type)
            {
                case JumpMessageType.Text:
                    UIManager.ShowMessage(jumpMessage.Message);
                    return true;
                case JumpMessageType.Session:
                    // Data holds a serialized Connection array; only its first element is opened.
                    var connections = SerializationManager.LoadObjectFromBytes(jumpMessage.Data, typeof(Connection[]), false) as Connection[];
                    if (connections == null || connections.Length == 0)
                        return false;

                    // This runs on the channel's read callback thread, so the connection is opened
                    // through ThreadManager.Invoke.
                    ThreadManager.Invoke(new MethodInvoker(() => ConnectionManager.OpenConnection(connections[0], OpenConnectionMode.Default)));
                    return true;
                case JumpMessageType.SessionClose:
                {
                    // The JumpID ties the message to a connection this application already has
                    // open; when none matches, false is returned.
                    var connectionResult = OpenedConnectionManager.FindByJumpID(jumpMessage.JumpID);
                    if (connectionResult == null)
                        return false;

                    connectionResult.ConnectionResult.Close();
                    return true;
                }
                case JumpMessageType.Focus:
                {
                    var connectionResult = OpenedConnectionManager.FindByJumpID(jumpMessage.JumpID);
                    if (connectionResult == null)
                        return false;

                    connectionResult.ConnectionResult.Focus();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the message has an expiry time that lies more than 15 seconds
        /// away from now, in either direction.
        /// </summary>
        private static bool CheckExpired(JumpMessage jumpMessage)
        {
            if (jumpMessage == null)
                return false;

            // Control, log, focus and close messages are never treated as expired, whatever their
            // expiry time.
            if (jumpMessage.Type == JumpMessageType.Invalid ||
                jumpMessage.Type == JumpMessageType.ChannelClose ||
                jumpMessage.Type == JumpMessageType.ChannelOpen ||
                jumpMessage.Type == JumpMessageType.Focus ||
                jumpMessage.Type == JumpMessageType.Log ||
                jumpMessage.Type == JumpMessageType.LogOff || 
                jumpMessage.Type == JumpMessageType.SessionClose)
                return false;

            if (!jumpMessage.MessageExpiresUtc.HasValue)
                return false;

            var utcNow = DateTime.UtcNow;
            var expire = jumpMessage.MessageExpiresUtc.Value;

            // For example, an expiry 20 seconds ahead or 20 seconds behind counts as expired, but
            // one 10 seconds either side does not.
            return expire > utcNow.AddSeconds(15) || expire < utcNow.AddSeconds(-15);
        }


        /// <summary>
        /// Wire form of a message: XML, then encrypted, then UTF-8 bytes.
        /// </summary>
        private static byte[] GetMessageBytes(JumpMessage message)
        {
            var channelText = SaveObjectToString(message);
            var encrypt = Encrypt(channelText);

            // Pads the encrypted text to an even number of characters by adding one space.
            if (encrypt.Length % 2 == 1)
                encrypt += " ";

            return Encoding.UTF8.GetBytes(encrypt);
        }

        /// <summary>
        /// Builds the start info shared by all three QuickScript modes.
        /// </summary>
        private static ProcessStartInfo GetProcessStartInfo(JumpMessage jumpMessage, string command, string arguments)
        {
            // Shell execution is required for the run-as-administrator verb that BusinessHelper
            // may set below.
            var psi = new ProcessStartInfo(command, arguments) { UseShellExecute = true };

            // When the default directory is chosen, processes start in the expanded %WINDIR%
            // folder.
            if (jumpMessage.QuickScript.UseDefaultWorkingDirectory)
                psi.WorkingDirectory = Environment.ExpandEnvironmentVariables("%WINDIR%");
            else
                psi.WorkingDirectory = jumpMessage.QuickScript.WorkingDirectory;

            if (jumpMessage.QuickScript.RunAsAdministrator)
                BusinessHelper.SetProcessStartInfoForRunAsAdmin(psi);

            return psi;
        }
        
        #region Channel

        /// <summary>
        /// Sends ChannelClose if the channel is connected, raises NotifyClose, then disposes the
        /// stream and closes the channel handle. Any exception is swallowed, so this can be called
        /// from Dispose and from the disconnect handler without throwing.
        /// </summary>
        public void CloseChannel()
        {
            try
            {
                //Disconnect channel
                SendCloseChannel();

                //Notify
                OnNotifyClose();

                // Without a stream, the handle is not closed here; NotifyClose has already been
                // raised by this point.
                if (fileStream == null)
                    return;

                // The SafeFileHandle was made with ownsHandle false, so disposing the stream
                // leaves the channel handle open; WTSVirtualChannelClose releases it next.
                fileStream.Dispose();

                //Close 
                WinAPI.WTSVirtualChannelClose(handle);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Unhooks session events on the calling thread, then runs Dispose on a pool thread, where
        /// the acknowledgement wait and the close happen.
        /// </summary>
        public void DisposeNoWait()
        {
            if (sessionChangeHandler != null)
            {
                sessionChangeHandler.RemoteConnect -= sessionChangeHandler_RemoteConnect;
                sessionChangeHandler.RemoteDisconnect -= sessionChangeHandler_RemoteDisconnect;
                sessionChangeHandler.Dispose();
                sessionChangeHandler = null;
            }

            // Dispose finds sessionChangeHandler already null, so it goes straight on to the
            // acknowledgement wait and the close.
            System.Threading.Tasks.Task.Factory.StartNew(Dispose);
        }

        /// <summary>
        /// When called directly, it blocks for up to the acknowledgement timeout if a message is
        /// still unacknowledged.
        /// </summary>
        public void Dispose()
        {
            if (sessionChangeHandler != null)
            {
                sessionChangeHandler.RemoteConnect -= sessionChangeHandler_RemoteConnect;
                sessionChangeHandler.RemoteDisconnect -= sessionChangeHandler_RemoteDisconnect;
                sessionChangeHandler.Dispose();
                sessionChangeHandler = null;
            }

            // Waits for the last message to be acknowledged before CloseChannel sends
            // ChannelClose.
            if (Connected && !Ready)
                WaitForAcknowledge();

            CloseChannel();
        }

        protected virtual void OnNotifyClose()
        {
            EventHandler handler = NotifyClose;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected virtual void OnNotifyConnect()
        {
            EventHandler handler = NotifyConnect;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Does nothing unless IsRegistered is true, or while another open is in progress.
        /// Otherwise it opens the channel, starts the read loop, sends ChannelOpen and waits for
        /// the acknowledgement before marking the channel connected.
        /// </summary>
        public void OpenChannel()
        {
            if (!IsRegistered)
            {
                return;
            }
            
            if (Connecting)
                return;

            // IntPtr.Zero and -1 select the current server and the current session; the open is
            // retried once if it fails.
            handle = WinAPI.WTSVirtualChannelOpen(IntPtr.Zero, -1, channelName);

            if (handle == IntPtr.Zero)
            {
                Log(string.Format("{0}: Open failed, trying again...", channelName));
                handle = WinAPI.WTSVirtualChannelOpen(IntPtr.Zero, -1, channelName);
                Log(string.Format("{0}: {1}", channelName, handle));
            }

            // Connecting stays true while ChannelOpen is sent, so SendMessage does not wait for an
            // acknowledgement no message has yet asked for.
            Connecting = true;
            Connected = false;
            Ready = false;
            try
            {
                uint connlen = 0;
                IntPtr connptr;

                // Asks the channel for its file handle; WTSVirtualChannelQuery returns a pointer
                // to the handle in memory that must be freed with WTSFreeMemory.
                if (WinAPI.WTSVirtualChannelQuery(handle, WinAPI.VirtualClass.FileHandle, out connptr, ref connlen))
                {
                    // The handle is copied out of the buffer before that buffer is freed.
                    IntPtr init_handle = System.Runtime.InteropServices.Marshal.ReadIntPtr(connptr);
                    WinAPI.WTSFreeMemory(connptr);

                    // The FileStream is opened for asynchronous I/O with a 1600-byte buffer, the
                    // same size as ObjectState.Buffer.
                    var safeHandle = new SafeFileHandle(init_handle, false);
                    fileStream = new FileStream(safeHandle, FileAccess.ReadWrite, 1600, true);
                    Ready = true;

                    // The first 4-byte length read is started on a pool thread; a fault in it is
                    // only logged.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        var state = new ObjectState
                        {
                            RDPStream = fileStream
                        };
                        fileStream.BeginRead(state.BufferInt, 0, 4, CallBack, state);
                    }).ContinueWith(t =>
                    {
                        Log(t.Exception);
                    }, TaskContinuationOptions.OnlyOnFaulted);

                    // The peer answers ChannelOpen with an Acknowledge message, which sets Ready
                    // through ProcessMessageShared.
                    var jumpMessage = new JumpMessage()
                    {
                        ServerUtcDateTime = DateTime.UtcNow,
                        Type = JumpMessageType.ChannelOpen,
                    };
                    // SendMessage clears Ready here, which the Ready = true set just above does
                    // not survive.
                    var success = this.SendMessage(jumpMessage);

                    Connecting = false;

                    // Returns on acknowledgement or after about 10 seconds; Connected below
                    // depends only on whether the write succeeded.
                    WaitForAcknowledge();

                    // NotifyConnect is raised on a pool thread, so its handlers do not run on the
                    // thread doing the open.
                    if (success)
                    {
                        Connected = true;
                        System.Threading.Tasks.Task.Factory.StartNew(() => { OnNotifyConnect(); });
                    }
                }
                else
                {
                    Connecting = false;
                }
            }
            catch (Exception e)
            {
                Connecting = false;
                Connected = false;
                Log(e);
            }
        }

        /// <summary>
        /// Writes one message, but first waits for the previous message's acknowledgement unless an
        /// open is in progress. It returns false when there is no stream or the write throws.
        /// </summary>
        public bool SendMessage(JumpMessage message)
        {
            if (fileStream == null)
                return false;

            if (!Connecting)
                WaitForAcknowledge();

            // Cleared before writing, so the next send, or Dispose, waits until this message is
            // acknowledged.
            Ready = false;
            
            try
            {
                // No length prefix is added to the buffer here.
                var buffer = GetMessageBytes(message);
                
                fileStream.Write(buffer, 0, buffer.Length);
                fileStream.Flush();

                return true;
            }
            catch (Exception e)
            {
                Log(e);
                return false;
            }

        }

        /// <summary>
        /// Stage of the read loop: Length while the 4-byte prefix is being read, Body while the
        /// message text is being read.
        /// </summary>
        private enum FileDownloadStatus
        {
            Length,
            Body
        }


        /// <summary>
        /// State for one incoming message, passed through each BeginRead as its async state; a
        /// fresh instance is used for every message.
        /// </summary>
        private class ObjectState
        {
            /// <summary>
            /// Body chunks are read into Buffer, which is 1600 bytes, and the 4-byte length prefix
            /// into BufferInt.
            /// </summary>
            public readonly byte[] Buffer = new byte[1600];
            public readonly byte[] BufferInt = new byte[4];

            public ObjectState()
            {
                Value = string.Empty;
                State = FileDownloadStatus.Length;
            }

            public FileStream RDPStream { get; set; }

            public string Value { get; set; }

            public int MessageLength { get; set; }

            public FileDownloadStatus State { get; set; }
        }

        /// <summary>
        /// The read loop's completion routine. It advances one ObjectState from Length to Body,
        /// gathers chunks until the length is used up, then handles the message and starts a read
        /// for the next message.
        /// </summary>
        private void CallBack(IAsyncResult asyncResult)
        {
            {
                // On the Length branch, the state object whose prefix read has finished is taken
                // from the async result.
                if (asyncResult.IsCompleted || asyncResult.CompletedSynchronously)
                {
                    var result = asyncResult.AsyncState as ObjectState;

                    if (result == null)
                        return;

                    try
                    {
                        switch (result.State)
                        {
                            case FileDownloadStatus.Length:
                                // The prefix is read in machine byte order; its value is a count
                                // of bytes, not characters.
                                result.MessageLength = BitConverter.ToInt32(result.BufferInt, 0);
                                result.State = FileDownloadStatus.Body;

                                // Bodies longer than the buffer are read in chunks; for example, a
                                // length of 4000 gives reads of 1600, 1600 and 800 bytes.
                                int bytesToRead = Math.Min(result.Buffer.Length, result.MessageLength);
                                // A zero length returns without issuing another read, so nothing
                                // more is read from this stream.
                                if (bytesToRead == 0)
                                    return;

                                result.RDPStream.BeginRead(result.Buffer, 0, bytesToRead, CallBack, result);
                                break;
                            
                            case FileDownloadStatus.Body:
                                // EndRead can return fewer bytes than were asked for; what is left
                                // of the length decides whether to read again.
                                int readBytes = result.RDPStream.EndRead(asyncResult);
                                result.MessageLength -= readBytes;

                                // Only the bytes this read filled are decoded and added to Value.
                                byte[] data = result.Buffer.Take(readBytes).ToArray();

                                var str = Encoding.UTF8.GetString(data);
                                result.Value += str;

                                if (result.MessageLength > 0)
                                {
                                    int nextReadBytes = Math.Min(result.Buffer.Length, result.MessageLength);
                                    result.RDPStream.BeginRead(result.Buffer, 0, nextReadBytes, CallBack, result);
                                }
                                else
                                {
                                    // Environment variables in the received text are expanded
                                    // before it is decrypted and deserialized.
                                    var raw = Environment.ExpandEnvironmentVariables(result.Value);
                                    var jumpMessage = LoadObjectFromString<JumpMessage>(raw, false);

                                    // Expired messages are reported on the "RDMLog" channel and
                                    // not handled. Other messages go to ProcessMessageShared
                                    // first, and to ProcessMessage only when the shared handler
                                    // returns false. A null message is counted as handled by the
                                    // shared handler, so nothing is logged for it.
                                    if (CheckExpired(jumpMessage))
                                    {
                                        Log(string.Format("{0}: Message expired, {1}", channelName, jumpMessage.Type));
                                        var logInformation = new JumpMessage
                                        {
                                            Type = JumpMessageType.Log,
                                            LogInfo = new JumpMessage.LogInformation
                                            {
                                                JumpLogType = JumpLogType.Expired
                                            },
                                            JumpID = jumpMessage.JumpID,
                                            LocalDateTimeUtc = jumpMessage.LocalDateTimeUtc,
                                            ServerUtcDateTime = DateTime.UtcNow,
                                            ConnectionID = jumpMessage.ConnectionID
                                        };
                                        SendMessage("RDMLog", logInformation);
                                    }
                                    else if (!ProcessMessageShared(this, jumpMessage) && !ProcessMessage(this, jumpMessage))
                                        Log(string.Format("{0}: Message was not processed, {1}", channelName, jumpMessage.Type));


                                    // Only reached after a full message, so an exception thrown
                                    // above is logged and no further read is issued.
                                    StartChannelListener(result);
                                    
                                }
                                break;
                        }
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    catch (Exception e)
                    {
                        Log(e);
                    }
                }
            }
        }


        /// <summary>
        /// Sends ChannelClose only while connected; Connected is cleared first, so a second call
        /// does nothing.
        /// </summary>
        private void SendCloseChannel()
        {
            if (!Connected)
                return;
            
            // SendMessage waits here for the previous acknowledgement, because Connecting is false
            // by this point.
            Connected = false;
            try
            {
                var jumpMessage = new JumpMessage()
                {
                    ServerUtcDateTime = DateTime.UtcNow,
                    Type = JumpMessageType.ChannelClose,
                };
                SendMessage(jumpMessage);
            }
            catch (Exception ex)
            {
                Log(ex);
            }
        }

        /// <summary>
        /// Starts reading the next message's length prefix into a fresh ObjectState on the same
        /// stream, so the next message starts with an empty Value and a zero length.
        /// </summary>
        private void StartChannelListener(ObjectState state)
        {
            var newState = new ObjectState
            {
                RDPStream = state.RDPStream,
            };
            state.RDPStream.BeginRead(newState.BufferInt, 0, 4, CallBack, newState);
        }

        /// <summary>
        /// Polls until Ready is set by an incoming Acknowledge, pumping Windows messages so a UI
        /// thread stays responsive while it waits. It gives up once more than 10 seconds have
        /// passed.
        /// </summary>
        private void WaitForAcknowledge()
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            // Each wait is about 1.5 times the one before, rounded down to a multiple of 10: 100,
            // 150, 220, 330 and then 490 ms.
            var ready = 100;
            var success = false;
            while (!Ready)
            {
                Application.DoEvents();
                Thread.Sleep(ready);

                // The cast to int comes before the multiplication by 10, so 49.5 becomes 49 and
                // the next wait is 490 ms.
                ready = (int)Math.Round((ready/10d) *1.5, 2) *10 ;

                if (Ready)
                    break;

                Log(string.Format("{0}: Sleeping {1}ms", channelName, ready));
                // The elapsed time is checked only after a sleep, so the wait can run past 10
                // seconds by up to one interval.
                if (stopwatch.ElapsedMilliseconds > 10000)
                {
                    Log(string.Format("{0}: Acknowledge timeout", channelName));
                    success = false;
                    break;
                }
                // Only set after a full pass without Ready, so "Ready" is not logged when Ready
                // was already set, or became set during the first sleep.
                success = true;
            }

            if (success)
                Log(string.Format("{0}: Ready", channelName));
        }
        #endregion Channel

        /// <summary>
        /// Does nothing when the option turns the virtual channel off. Otherwise it creates the
        /// static command channel, ties its disposal to application exit, logs its close and
        /// connect events, and opens it in the background if this is a remote session.
        /// </summary>
        public static void Initialize()
        {
            if (OptionManager.Options.DisableRDPVirtualChannel)
                return;

            commandChannelManager = new VirtualChannelManager(VirtualChannelManager.RDMChannelName);
            // Dispose on exit may wait for an outstanding acknowledgement before ChannelClose is
            // sent.
            Application.ApplicationExit += (sender, args) =>
                {
                    commandChannelManager.Dispose();
                };

            commandChannelManager.NotifyClose += (sender, args) =>
                {
                    var channel = sender as VirtualChannelManager;
                    if (channel == null)
                        return;

                    channel.Log(string.Format("{0}: Closed", channel.channelName));
                };
            commandChannelManager.NotifyConnect += (sender, args) =>
                {
                    var channel = sender as VirtualChannelManager;
                    if (channel == null)
                        return;

                    channel.Log(string.Format("{0}: Connected", channel.channelName));
                };

            // Opened off the calling thread, because OpenChannel blocks while it waits for the
            // acknowledgement.
            Task.Factory.StartNew(() =>
            {
                if (SystemUtils.IsRemoteSession)
                {
                    commandChannelManager.OpenChannel();
                }
            });
        }

        /// <summary>
        /// Handles the message types both ends share: Acknowledge, LogOff and QuickScript. It
        /// returns true for those types, and also for a null channel or message, so the caller does
        /// not pass them on to ProcessMessage.
        /// </summary>
        private static bool ProcessMessageShared(VirtualChannelManager channel, JumpMessage jumpMessage)
        {
            // Counted as handled, so CallBack logs nothing for a message that failed to
            // deserialize to null.
            if (channel == null)
                return true;

            if (jumpMessage == null)
                return true;

            switch (jumpMessage.Type)
            {
                // This is what releases WaitForAcknowledge and lets the next SendMessage go ahead.
                case JumpMessageType.Acknowledge:
                    channel.Ready = true;
                    return true;
                    
                case JumpMessageType.LogOff:
                    // Flag 0 asks ExitWindowsEx to log off the current user.
                    WinAPI.ExitWindowsEx(0,0);
                    return true;
                case JumpMessageType.QuickScript:

                    // Each mode starts its process on a pool thread and logs any failure, so the
                    // read loop is not held up.
                    switch (jumpMessage.QuickScript.Type)
                    {
                        case Business.QuickScriptMessage.QuickScriptMessageType.Run:
                            System.Threading.Tasks.Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    var psi = GetProcessStartInfo(jumpMessage, jumpMessage.QuickScript.CommandLine, jumpMessage.QuickScript.Arguments);
                                    Process.Start(psi);
                                }
                                catch (Exception e)
                                {
                                    channel.Log(e);
                                }
                            });
                            break;
                        case Business.QuickScriptMessage.QuickScriptMessageType.CommandLine:
                            System.Threading.Tasks.Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    // The command text is written to a uniquely named temporary
                                    // batch file, which cmd.exe runs and which is deleted once the
                                    // process exits.
                                    var tempFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bat");

                                    File.WriteAllText(tempFile, jumpMessage.QuickScript.CommandLine);

                                    // /k keeps the console open after the batch file ends, and /c
                                    // closes it; the arguments follow the file path.
                                    string parameters = string.Format("/{0} {1} {2}", jumpMessage.QuickScript.KeepOpen ? "k" : "c", tempFile, jumpMessage.QuickScript.Arguments);
                                    var psi = GetProcessStartInfo(jumpMessage, "cmd.exe", parameters);

                                    var process = Process.Start(psi);

                                    // Waits for cmd.exe to exit before the batch file is deleted.
                                    if (process != null)
                                        process.WaitForExit();

                                    File.Delete(tempFile);
                                }
                                catch (Exception e)
                                {
                                    channel.Log(e);
                                }
                            });
                            break;
                        case Business.QuickScriptMessage.QuickScriptMessageType.PowerShell:
                            System.Threading.Tasks.Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    // -NoExit and -NoProfile are added when the script options ask
                                    // for them.
                                    string prefix = string.Empty;
                                    if (jumpMessage.QuickScript.KeepOpen)
                                        prefix += " -NoExit";
                                    if (jumpMessage.QuickScript.NoProfile)
                                        prefix += " -NoProfile";

                                    // Wraps the script in a script block on its own lines and
                                    // invokes it with &, followed by the arguments; the doubled
                                    // braces in the format string produce single literal braces.
                                    var script = string.Format(" & {{{2}{0}{2}}} {1}", 
                                        jumpMessage.QuickScript.CommandLine, 
                                        (!string.IsNullOrEmpty(jumpMessage.QuickScript.Arguments) ? jumpMessage.QuickScript.Arguments : string.Empty), Environment.NewLine);
                                    // -EncodedCommand expects Base64 of UTF-16LE text, which is
                                    // what Encoding.Unicode produces.
                                    var bytes = Encoding.Unicode.GetBytes(script);
                                    var encode = StringUtils.EncodeBase64(bytes);
                                    prefix += string.Format(" -EncodedCommand {0}", encode);

                                    var psi = GetProcessStartInfo(jumpMessage, "powershell.exe", prefix);
                                    Process.Start(psi);
                                }
                                catch (Exception e)
                                {
                                    channel.Log(e);
                                }
                            });
                            break;
                    }

                    // QuickScript counts as handled even when its subtype matches none of the
                    // cases above.
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Logs exceptions only when the RDMJumpAgent debug level is enabled.
        /// </summary>
        private void Log(Exception e)
        {
            if (!OptionManager.Options.IsDebugLevel(DebugLevel.RDMJumpAgent))
                return;

            LogManager.LogDebug(string.Format("Error on channel: {0}", channelName), DebugLevel.RDMJumpAgent);
            LogManager.LogSilentError(e, true);
        }

        private void Log(string message)
        {
            LogManager.LogDebug(message, DebugLevel.RDMJumpAgent);
        }

        /// <summary>
        /// Returns true for null, empty or whitespace text, or for a bare XML declaration compared
        /// without regard to case. Text longer than 500 characters is never treated as empty.
        /// </summary>
        private static bool IsEmptyXml(string str)
        {
            if (string.IsNullOrEmpty(str))
                return true;

            // Long text returns early, before the Replace and Trim below are run on it.
            if (str.Length > 500)
                return false;

            // Removes the literal two-character sequences backslash-r and backslash-n, not real
            // line breaks, before testing for whitespace.
            if (string.IsNullOrEmpty(str.Replace("\\r\\n", string.Empty).Trim()))
                return true;

            // For example, "<?XML VERSION=\"1.0\"?>" also counts as empty.
            return string.Compare(str, EMPTY_XML, StringComparison.OrdinalIgnoreCase) == 0;
        }

        private const string EMPTY_XML = "<?xml version=\"1.0\"?>";

        /// <summary>
        /// Both OpenChannel and the static SendMessage return without doing anything while this is
        /// false.
        /// </summary>
        public static bool IsRegistered
        {
            get
            {
                return RegistrationManager.IsEnterpriseEdition;
            }
        }

        /// <summary>
        /// Closes the channel when the remote session disconnects, but only if it was connected.
        /// </summary>
        private void sessionChangeHandler_RemoteDisconnect(object sender, EventArgs e)
        {
            if (!Connected)
                return;

            Log("Close Connect");
            CloseChannel();
        }

        /// <summary>
        /// Reopens the channel when a remote session connects, unless it is already connected or an
        /// open is in progress.
        /// </summary>
        private void sessionChangeHandler_RemoteConnect(object sender, EventArgs e)
        {
            if (Connected)
                return;

            if (Connecting)
                return;

            Log("Remote connect");
            OpenChannel();
        }

        #endregion
    }
}
