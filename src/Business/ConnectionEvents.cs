/*
 * Holds one connection's event settings for four stages (before connecting, after connecting,
 * before disconnecting and after disconnecting) as flat properties that XmlSerializer reads and
 * writes. Each stage's Get method packs its properties into a ConnectionEventInfo, and the
 * matching Save method writes one back, so an editor can round-trip a stage through that one type.
 * Pass codes and macro passwords are stored only in encrypted Safe properties; the plain-text
 * properties are not serialized and call Key() to encrypt or decrypt on every access. The class
 * can also show the before-connection prompt or pass-code dialog and run the after-connection
 * typing macro.
 */
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Stages do not all use their own prefix: the before-connection stage reads Connection* pause,
    /// admin, 64-bit, timeout and working-directory properties, and the after-disconnection stage
    /// reads the Disconnection* ones.
    /// </summary>
    public class ConnectionEvents : BaseConnection
    {
        /// <summary>
        /// Each value set here matches its DefaultValue attribute. XmlSerializer leaves out a
        /// property whose value equals that attribute, so on load the property keeps the value this
        /// constructor gave it. A mismatch would change settings that were saved at their defaults.
        /// </summary>
        public ConnectionEvents()
        {
            BeforeConnectionSafePassCode = string.Empty;
            BeforeConnectionCommandLine = string.Empty;
            BeforeConnectionPromptMessage = string.Empty;
            BeforeConnectionScriptFileName = string.Empty;
            ConnectionUseDefaultWorkingDirectory = true;
            ConnectionTimeout = 60;
            AfterConnectionCommandLine = string.Empty;
            AfterConnectionPromptMessage = string.Empty;
            AfterConnectionScriptFileName = string.Empty;
            AfterConnectionUseDefaultWorkingDirectory = true;
            AfterConnectionTimeout = 60;
            BeforeDisconnectionTimeout = 60;
            BeforeDisconnectionCommandLine = string.Empty;
            BeforeDisconnectionPromptMessage = string.Empty;
            BeforeDisconnectionScriptFileName = string.Empty;
            BeforeDisconnectionUseDefaultWorkingDirectory = true;
            AfterDisconnectionCommandLine = string.Empty;
            AfterDisconnectionPromptMessage = string.Empty;
            AfterDisconnectionScriptFileName = string.Empty;
            DisconnectionUseDefaultWorkingDirectory = true;
            DisconnectionTimeout = 60;
            AfterConnectionTypingMacroEnabled = true;
            AfterConnectionTypingMacroCommandDelayValue = 20;
            AfterConnectionTypingMacroDelayValue = 300;
            AfterConnectionTypingMacro = string.Empty;
            AfterConnectionTypingMacroSafePassword = string.Empty;
            AfterConnectionTypingMacroID = string.Empty;
        }

        [DefaultValue("")]
        public string AfterConnectionCommandLine { get; set; }

        [DefaultValue(ConnectionEventType.None)]
        public ConnectionEventType AfterConnectionEvent { get; set; }

        /// <summary>
        /// Picks the ExecuteTypingMacro branch: Default types AfterConnectionTypingMacro, and Link
        /// runs the macro of the connection whose ID is in AfterConnectionTypingMacroID.
        /// </summary>
        [DefaultValue(AfterConnectionMacroMode.Default)]
        public AfterConnectionMacroMode AfterConnectionMode { get; set; }

        [DefaultValue(0)]
        public int AfterConnectionPause { get; set; }

        [DefaultValue("")]
        public string AfterConnectionPromptMessage { get; set; }

        [DefaultValue(false)]
        public bool AfterConnectionRunAsAdmin { get; set; }

        [DefaultValue(false)]
        public bool AfterConnectionRunIn64Bits { get; set; }

        [DefaultValue("")]
        public string AfterConnectionScriptFileName { get; set; }

        [DefaultValue(60)]
        public int AfterConnectionTimeout { get; set; }

        [DefaultValue("")]
        public string AfterConnectionTypingMacro { get; set; }

        /// <summary>
        /// Passed to SendKeyManager.Send as its third argument, after
        /// AfterConnectionTypingMacroDelayValue.
        /// </summary>
        [DefaultValue(20)]
        public int AfterConnectionTypingMacroCommandDelayValue { get; set; }

        [DefaultValue(300)]
        public int AfterConnectionTypingMacroDelayValue { get; set; }

        [DefaultValue(true)]
        public bool AfterConnectionTypingMacroEnabled { get; set; }

        [DefaultValue("")]
        public string AfterConnectionTypingMacroID { get; set; }

        /// <summary>
        /// Counted in whole units that ExecuteTypingMacro multiplies by 1000 before passing to
        /// UIManager.Sleep.
        /// </summary>
        [DefaultValue(0)]
        public int AfterConnectionTypingMacroInitialDelay { get; set; }

        /// <summary>
        /// Not serialized. Reads and writes go through AfterConnectionTypingMacroSafePassword, so
        /// only the encrypted form is saved.
        /// </summary>
        [XmlIgnore]
        public string AfterConnectionTypingMacroPassword
        {
            get
            {
                // An empty stored value returns empty without calling DecryptBasic.
                if (string.IsNullOrEmpty(this.AfterConnectionTypingMacroSafePassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.AfterConnectionTypingMacroSafePassword, Key());
            }
            set
            {
                // Null and empty both store an empty string, so the getter returns empty rather
                // than null.
                if (string.IsNullOrEmpty(value))
                {
                    this.AfterConnectionTypingMacroSafePassword = string.Empty;
                }
                else
                {
                    this.AfterConnectionTypingMacroSafePassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        /// <summary>
        /// Persisted encrypted form of AfterConnectionTypingMacroPassword. Setting it directly
        /// skips encryption.
        /// </summary>
        [DefaultValue("")]
        public string AfterConnectionTypingMacroSafePassword { get; set; }

        [DefaultValue(true)]
        public bool AfterConnectionUseDefaultWorkingDirectory { get; set; }

        [DefaultValue(false)]
        public bool AfterConnectionWaitForExit { get; set; }

        [DefaultValue("")]
        public string AfterDisconnectionCommandLine { get; set; }

        [DefaultValue(ConnectionEventType.None)]
        public ConnectionEventType AfterDisconnectionEvent { get; set; }

        [DefaultValue("")]
        public string AfterDisconnectionPromptMessage { get; set; }

        [DefaultValue("")]
        public string AfterDisconnectionScriptFileName { get; set; }

        [DefaultValue(false)]
        public bool AfterDisconnectionWaitForExit { get; set; }

        [DefaultValue("")]
        public string BeforeConnectionCommandLine { get; set; }

        [DefaultValue(ConnectionEventType.None)]
        public ConnectionEventType BeforeConnectionEvent { get; set; }

        /// <summary>
        /// Plain-text view of BeforeConnectionSafePassCode. It is decrypted on every read, so loops
        /// that compare against it decrypt again each time.
        /// </summary>
        [XmlIgnore]
        public string BeforeConnectionPassCode
        {
            get
            {
                if (string.IsNullOrEmpty(this.BeforeConnectionSafePassCode))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.BeforeConnectionSafePassCode, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.BeforeConnectionSafePassCode = string.Empty;
                }
                else
                {
                    this.BeforeConnectionSafePassCode = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [DefaultValue("")]
        public string BeforeConnectionPromptMessage { get; set; }

        /// <summary>
        /// Only has an effect in GetBeforeConnectEvent outside edit mode, and only when a message
        /// is set and no pass code is set.
        /// </summary>
        [DefaultValue(false)]
        public bool BeforeConnectionPromptMessageLate { get; set; }

        /// <summary>
        /// Persisted encrypted form of BeforeConnectionPassCode. It is empty whenever no pass code
        /// is set.
        /// </summary>
        [DefaultValue("")]
        public string BeforeConnectionSafePassCode { get; set; }

        [DefaultValue("")]
        public string BeforeConnectionScriptFileName { get; set; }

        [DefaultValue(false)]
        public bool BeforeConnectionWaitForExit { get; set; }

        [DefaultValue("")]
        public string BeforeDisconnectionCommandLine { get; set; }

        [DefaultValue(ConnectionEventType.None)]
        public ConnectionEventType BeforeDisconnectionEvent { get; set; }

        [DefaultValue(0)]
        public int BeforeDisconnectionPause { get; set; }

        [DefaultValue("")]
        public string BeforeDisconnectionPromptMessage { get; set; }

        [DefaultValue(false)]
        public bool BeforeDisconnectionRunAsAdmin { get; set; }

        [DefaultValue(false)]
        public bool BeforeDisconnectionRunIn64Bits { get; set; }

        [DefaultValue("")]
        public string BeforeDisconnectionScriptFileName { get; set; }

        [DefaultValue(60)]
        public int BeforeDisconnectionTimeout { get; set; }

        [DefaultValue(true)]
        public bool BeforeDisconnectionUseDefaultWorkingDirectory { get; set; }

        [DefaultValue(false)]
        public bool BeforeDisconnectionWaitForExit { get; set; }

        [DefaultValue(false)]
        public bool CloseCommentIsRequired { get; set; }

        [DefaultValue(false)]
        public bool CloseCommentPrompt { get; set; }

        /// <summary>
        /// Feeds the before-connection event info, not the after-connection one, which uses
        /// AfterConnectionPause.
        /// </summary>
        [DefaultValue(0)]
        public int ConnectionPause { get; set; }

        [DefaultValue(false)]
        public bool ConnectionRunAsAdmin { get; set; }

        [DefaultValue(false)]
        public bool ConnectionRunIn64Bits { get; set; }

        [DefaultValue(60)]
        public int ConnectionTimeout { get; set; }

        [DefaultValue(true)]
        public bool ConnectionUseDefaultWorkingDirectory { get; set; }

        /// <summary>
        /// Feeds the after-disconnection event info. The before-disconnection stage uses
        /// BeforeDisconnectionPause.
        /// </summary>
        [DefaultValue(0)]
        public int DisconnectionPause { get; set; }

        [DefaultValue(false)]
        public bool DisconnectionRunAsAdmin { get; set; }

        [DefaultValue(false)]
        public bool DisconnectionRunIn64Bits { get; set; }

        [DefaultValue(60)]
        public int DisconnectionTimeout { get; set; }

        [DefaultValue(true)]
        public bool DisconnectionUseDefaultWorkingDirectory { get; set; }

        [DefaultValue(false)]
        public bool OpenCommentIsRequired { get; set; }

        [DefaultValue(false)]
        public bool OpenCommentPrompt { get; set; }

        [DefaultValue(false)]
        public bool OpenCommentPromptOnBrowserExtensionLink { get; set; }

        [DefaultValue(false)]
        public bool WarnIfAlreadyOpened { get; set; }

        /// <summary>
        /// Static, and reads every setting from connection.Events rather than from an instance. It
        /// blocks the calling thread for the waits before sending keys or running the linked macro.
        /// </summary>
        public static void ExecuteTypingMacro(Connection connection)
        {
            // Returns at once when the selected mode has nothing to run: Default with no macro
            // text, or Link with no macro ID. Any other mode passes this check.
            if ((connection.Events.AfterConnectionMode == AfterConnectionMacroMode.Default && string.IsNullOrEmpty(connection.Events.AfterConnectionTypingMacro)) || (connection.Events.AfterConnectionMode == AfterConnectionMacroMode.Link && string.IsNullOrEmpty(connection.Events.AfterConnectionTypingMacroID)))
            {
                return;
            }
            // The total wait is the fixed 500 plus the initial delay times 1000. For example, an
            // initial delay of 3 gives Sleep(500) and then Sleep(3000).
            UIManager.Sleep(500);
            UIManager.Sleep(connection.Events.AfterConnectionTypingMacroInitialDelay * 1000);
            // The tray notification is shown unless the global option disables it, and it comes
            // before the keys are sent.
            if (!OptionManager.Options.DisableExecuteTypingMacroBalloon)
            {
                string text = string.Format(MsgResources.ExecutingMacroForX, connection.NameFormatted);
                TrayNotifierManager.ShowStatusToolTip(ApplicationManager.Descriptor.ApplicationName, text, Resources.RibbonExecuteMacroLarge);
            }
            // A mode other than Default or Link reaches the default case and returns after the
            // waits and notification, without sending anything.
            switch (connection.Events.AfterConnectionMode)
            {
                case AfterConnectionMacroMode.Default:
                    {
                        SendKeyManager.Send(connection.Events.AfterConnectionTypingMacro, connection.Events.AfterConnectionTypingMacroDelayValue, connection.Events.AfterConnectionTypingMacroCommandDelayValue, connection, SecurityManager.AllowSendKeyPassword);
                        return;
                    }
                case AfterConnectionMacroMode.Link:
                    {
                        // Looks up the linked connection by ID and runs that connection's typing
                        // macro instead of this one's text.
                        ActionManager.ExecuteTypingMacro(ConnectionManager.FindConnection(connection.Events.AfterConnectionTypingMacroID), ExecuteMacroScriptMode.Default);
                        break;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Every property declared here holds a string,
        /// number, bool or enum, so assigning a property on the clone does not change the original.
        /// </summary>
        public ConnectionEvents Clone()
        {
            return this.MemberwiseClone() as ConnectionEvents;
        }

        /// <summary>
        /// Uses only AfterConnection* properties. SaveAfterConnectEvent writes back the same set.
        /// </summary>
        public ConnectionEventInfo GetAfterConnectEvent()
        {
            ConnectionEventInfo connectionEventInfo = new ConnectionEventInfo()
            {
                CommandLine = this.AfterConnectionCommandLine,
                EventType = this.AfterConnectionEvent,
                Pause = this.AfterConnectionPause,
                PromptMessage = this.AfterConnectionPromptMessage,
                RunAsAdmin = this.AfterConnectionRunAsAdmin,
                RunIn64Bits = this.AfterConnectionRunIn64Bits,
                ScriptFileName = this.AfterConnectionScriptFileName,
                Timeout = this.AfterConnectionTimeout,
                UseDefaultWorkingDirectory = this.AfterConnectionUseDefaultWorkingDirectory,
                WaitForExit = this.AfterConnectionWaitForExit
            };
            return connectionEventInfo;
        }

        /// <summary>
        /// Mixes prefixes: the command line, event type, prompt, script and wait flag come from
        /// AfterDisconnection*, and the rest from Disconnection*. SaveAfterDisconnectEvent writes
        /// back to the same properties.
        /// </summary>
        public ConnectionEventInfo GetAfterDisconnectEvent()
        {
            ConnectionEventInfo connectionEventInfo = new ConnectionEventInfo()
            {
                CommandLine = this.AfterDisconnectionCommandLine,
                EventType = this.AfterDisconnectionEvent,
                Pause = this.DisconnectionPause,
                PromptMessage = this.AfterDisconnectionPromptMessage,
                RunAsAdmin = this.DisconnectionRunAsAdmin,
                RunIn64Bits = this.DisconnectionRunIn64Bits,
                ScriptFileName = this.AfterDisconnectionScriptFileName,
                Timeout = this.DisconnectionTimeout,
                UseDefaultWorkingDirectory = this.DisconnectionUseDefaultWorkingDirectory,
                WaitForExit = this.AfterDisconnectionWaitForExit
            };
            return connectionEventInfo;
        }

        /// <summary>
        /// PassCode is copied decrypted. PromptMessage is copied always in edit mode, but at run
        /// time only in the late-prompt case below.
        /// </summary>
        public ConnectionEventInfo GetBeforeConnectEvent(bool editMode)
        {
            ConnectionEventInfo connectionEventInfo = new ConnectionEventInfo()
            {
                CommandLine = this.BeforeConnectionCommandLine,
                EventType = this.BeforeConnectionEvent,
                Pause = this.ConnectionPause,
                RunAsAdmin = this.ConnectionRunAsAdmin,
                RunIn64Bits = this.ConnectionRunIn64Bits,
                ScriptFileName = this.BeforeConnectionScriptFileName,
                Timeout = this.ConnectionTimeout,
                UseDefaultWorkingDirectory = this.ConnectionUseDefaultWorkingDirectory,
                WaitForExit = this.BeforeConnectionWaitForExit,
                PassCode = this.BeforeConnectionPassCode
            };
            // In edit mode the message is copied even when a pass code is set, so the editor shows
            // and can save it.
            if (editMode)
            {
                connectionEventInfo.PromptMessage = this.BeforeConnectionPromptMessage;
            }
            else if (!string.IsNullOrEmpty(this.BeforeConnectionPromptMessage) && string.IsNullOrEmpty(this.BeforeConnectionPassCode) && this.BeforeConnectionPromptMessageLate)
            {
                // Example: message "Check VPN", no pass code and Late true gives the message. With
                // a pass code set, or Late false, PromptMessage stays unset here.
                connectionEventInfo.PromptMessage = this.BeforeConnectionPromptMessage;
            }
            return connectionEventInfo;
        }

        /// <summary>
        /// Unlike the before-connection version, editMode is not used: the prompt message is always
        /// copied.
        /// </summary>
        public ConnectionEventInfo GetBeforeDisconnectEvent(bool editMode)
        {
            ConnectionEventInfo connectionEventInfo = new ConnectionEventInfo()
            {
                CommandLine = this.BeforeDisconnectionCommandLine,
                EventType = this.BeforeDisconnectionEvent,
                Pause = this.BeforeDisconnectionPause,
                RunAsAdmin = this.BeforeDisconnectionRunAsAdmin,
                RunIn64Bits = this.BeforeDisconnectionRunIn64Bits,
                ScriptFileName = this.BeforeDisconnectionScriptFileName,
                Timeout = this.BeforeDisconnectionTimeout,
                UseDefaultWorkingDirectory = this.BeforeDisconnectionUseDefaultWorkingDirectory,
                WaitForExit = this.BeforeDisconnectionWaitForExit,
                PromptMessage = this.BeforeDisconnectionPromptMessage
            };
            return connectionEventInfo;
        }

        /// <summary>
        /// Gates a connection. It returns false only when a pass code is set and the user closes
        /// the dialog with anything other than OK.
        /// </summary>
        public bool PromptBeforeConnectionMessage()
        {
            // A message with no pass code is just shown, and the connection may go ahead.
            if (!string.IsNullOrEmpty(this.BeforeConnectionPromptMessage) && string.IsNullOrEmpty(this.BeforeConnectionPassCode))
            {
                UIManager.ShowMessage(this.BeforeConnectionPromptMessage);
                return true;
            }
            // With neither a message nor a pass code there is nothing to show.
            if (string.IsNullOrEmpty(this.BeforeConnectionPromptMessage) && string.IsNullOrEmpty(this.BeforeConnectionPassCode))
            {
                return true;
            }
            // Reached only when a pass code is set, with or without a message. The using block
            // disposes the form on every exit, including the early return false.
            using (FrmBeforeConnectionPromptMessage frmBeforeConnectionPromptMessage = new FrmBeforeConnectionPromptMessage())
            {
                frmBeforeConnectionPromptMessage.PromptMessage = this.BeforeConnectionPromptMessage;
                // Loops until the entered code equals the decrypted pass code exactly. For
                // example, with pass code "1234", entering "12" and pressing OK shows the dialog
                // again, and "1234" ends the loop.
                while (this.BeforeConnectionPassCode != frmBeforeConnectionPromptMessage.Passcode)
                {
                    // Cancelling or closing the dialog returns false right away.
                    if (frmBeforeConnectionPromptMessage.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A null info, which is also the default argument, leaves every property unchanged.
        /// </summary>
        public void SaveAfterConnectEvent(ConnectionEventInfo info = null)
        {
            if (info == null)
            {
                return;
            }
            this.AfterConnectionCommandLine = info.CommandLine;
            this.AfterConnectionEvent = info.EventType;
            this.AfterConnectionPause = info.Pause;
            this.AfterConnectionPromptMessage = info.PromptMessage;
            this.AfterConnectionRunAsAdmin = info.RunAsAdmin;
            this.AfterConnectionRunIn64Bits = info.RunIn64Bits;
            this.AfterConnectionScriptFileName = info.ScriptFileName;
            this.AfterConnectionTimeout = info.Timeout;
            this.AfterConnectionUseDefaultWorkingDirectory = info.UseDefaultWorkingDirectory;
            this.AfterConnectionWaitForExit = info.WaitForExit;
        }

        /// <summary>
        /// Writes to the same mixed AfterDisconnection* and Disconnection* properties that
        /// GetAfterDisconnectEvent reads.
        /// </summary>
        public void SaveAfterDisconnectEvent(ConnectionEventInfo info = null)
        {
            if (info == null)
            {
                return;
            }
            this.AfterDisconnectionCommandLine = info.CommandLine;
            this.AfterDisconnectionEvent = info.EventType;
            this.DisconnectionPause = info.Pause;
            this.AfterDisconnectionPromptMessage = info.PromptMessage;
            this.DisconnectionRunAsAdmin = info.RunAsAdmin;
            this.DisconnectionRunIn64Bits = info.RunIn64Bits;
            this.AfterDisconnectionScriptFileName = info.ScriptFileName;
            this.DisconnectionTimeout = info.Timeout;
            this.DisconnectionUseDefaultWorkingDirectory = info.UseDefaultWorkingDirectory;
            this.AfterDisconnectionWaitForExit = info.WaitForExit;
        }

        /// <summary>
        /// The only Save method that also writes a pass code.
        /// </summary>
        public void SaveBeforeConnectEvent(ConnectionEventInfo info = null)
        {
            if (info == null)
            {
                return;
            }
            this.BeforeConnectionCommandLine = info.CommandLine;
            this.BeforeConnectionEvent = info.EventType;
            this.ConnectionPause = info.Pause;
            this.BeforeConnectionPromptMessage = info.PromptMessage;
            this.ConnectionRunAsAdmin = info.RunAsAdmin;
            this.ConnectionRunIn64Bits = info.RunIn64Bits;
            this.BeforeConnectionScriptFileName = info.ScriptFileName;
            this.ConnectionTimeout = info.Timeout;
            this.ConnectionUseDefaultWorkingDirectory = info.UseDefaultWorkingDirectory;
            this.BeforeConnectionWaitForExit = info.WaitForExit;
            // Goes through the BeforeConnectionPassCode setter, so the code is stored encrypted. A
            // null or empty code clears it.
            this.BeforeConnectionPassCode = info.PassCode;
        }

        /// <summary>
        /// Null info leaves the before-disconnection settings unchanged.
        /// </summary>
        public void SaveBeforeDisconnectEvent(ConnectionEventInfo info = null)
        {
            if (info == null)
            {
                return;
            }
            this.BeforeDisconnectionCommandLine = info.CommandLine;
            this.BeforeDisconnectionEvent = info.EventType;
            this.BeforeDisconnectionPause = info.Pause;
            this.BeforeDisconnectionRunAsAdmin = info.RunAsAdmin;
            this.BeforeDisconnectionRunIn64Bits = info.RunIn64Bits;
            this.BeforeDisconnectionScriptFileName = info.ScriptFileName;
            this.BeforeDisconnectionTimeout = info.Timeout;
            this.BeforeDisconnectionUseDefaultWorkingDirectory = info.UseDefaultWorkingDirectory;
            this.BeforeDisconnectionWaitForExit = info.WaitForExit;
            this.BeforeDisconnectionPromptMessage = info.PromptMessage;
        }

        /// <summary>
        /// The same value is used to encrypt and decrypt both the pass code and the macro password.
        /// Stored Safe values round-trip only while it stays the same.
        /// </summary>
        private static string Key()
        {
            return "{ENCRYPTION-KEY-PLACEHOLDER}";
        }
    }
}
