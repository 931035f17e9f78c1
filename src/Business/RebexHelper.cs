/*
 * Connects the application's SSH and terminal settings to the Rebex library. Host fingerprints are
 * checked against an encrypted list kept in an XML file in the local application directory, and
 * credentials and private keys are built with dialogs prompting the user. It also reads the
 * Windows proxy setting, opens an SSH gateway and converts Telnet enums. Script lines for an
 * embedded terminal are expanded for variables, split by SplitCommands and ReadBrace into plain
 * text and brace tokens, and sent by SendToTerminal as function keys, pauses, Ctrl+C, tabs, prompt
 * waits or literal text. The functionKeys table is built once by the static constructor and shared
 * by every lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Helpers;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Microsoft.Win32;
using Rebex.Net;
using Rebex.TerminalEmulation;
using Size = System.Drawing.Size;
using Point = System.Drawing.Point;
using Daldevel.Utils;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{

    #region SSH #

    // usefull ressource 

    // description of the feature on rebex website 
    // http://www.rebex.net/secure-shell.net/reference/Rebex.Net~Rebex.Net.Ssh_members.html
    // http://www.rebex.net/secure-shell.net/reference/Rebex.Net~Rebex.Net.Ssh.Prompt_overload_1.html

    // Exemple and Topic 
    // http://www.rebex.net/secure-shell.net/overview.aspx

    // some ressource on scripting shell
    // http://blog.rebex.net/1/post/2011/03/using-an-ssh-shell-in-a-script-automation-5.aspx
    #region Nested type: SSHCredential

    public class RebexHelper
    {
        #region Constants and Fields

        /// <summary>
        /// File name of the fingerprint store; LoadSSHFingerprints and SaveSSHFingerprints both
        /// combine it with the local application directory, so load and save address the same file.
        /// </summary>
        private const string FINGERPRINT_FILENAME = "SSHFingerprints.xml";

        /// <summary>
        /// Maps brace tokens (each FunctionKey name uppercased and wrapped in braces) to their enum
        /// values; filled once in the static constructor and only read afterwards.
        /// </summary>
        private static readonly Dictionary<string, FunctionKey> functionKeys;

        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// Keys are built with ToUpper so they match GetFunctionKey, which uppercases the token
        /// before looking it up.
        /// </summary>
        static RebexHelper()
        {
            functionKeys = new Dictionary<string, FunctionKey>();
            foreach (FunctionKey value in Enum.GetValues(typeof(FunctionKey)))
            {
                functionKeys.Add("{" + value.ToString().ToUpper() + "}", value);
            }
        }

        #endregion

        /// <summary>
        /// Holder for the login and password returned by GetCredential; GetCredential returns null
        /// instead of an instance when the user cancels.
        /// </summary>
        public class SSHCredential
        {
            #region Properties
            public string LoginName { get; set; }
            public string Password { get; set; }
            #endregion
        }
        #region Methods

        /// <summary>
        /// Check the fingerprint. Ask the user if the fingerprint is wrong or does not exist yet.
        /// </summary>
        /// <param name="host"></param>
        /// <param name="fingerprint"></param>
        /// <returns>False if the fingerprint has been refused. True for any other case.</returns>
        public static bool CheckFingerprint(string host, string fingerprint)
        {
            // Hosts are matched without regard to case, so "Server" and "SERVER" share one stored
            // fingerprint.
            SSHFingerprint sshFingerprint = GetSSHFingerprint(host);
            // With automatic registration on, an unknown host is trusted and saved without asking,
            // and the registration is logged with the machine name, host and fingerprint.
            if (sshFingerprint == null && OptionManager.Options.AutoRegisterSSHFingerprint)
            {
                SaveSSHFingerprint(host, fingerprint);
                LogManager.LogInfo(
                    string.Format(
                        MsgResources.AutoSSHFingerprintRegistrationOnWorkstationXOfHostYwithZ,
                        Environment.MachineName,
                        host,
                        fingerprint));
                return true;
            }

            // Unknown host with automatic registration off: the user decides. Yes saves and
            // continues, Cancel refuses the connection, and any other result continues this once
            // without saving.
            if (sshFingerprint == null)
            {
                string message = string.Format(MsgResources.SSHCheckFingerPrintWarning, host, fingerprint);

                using (var check = new FrmSSHFingerprintRegistrationSelection(message))
                {
                    DialogResult result = check.ShowDialog(UIManager.OwnerForm);
                    if (result == DialogResult.Yes)
                    {
                        SaveSSHFingerprint(host, fingerprint);
                    }
                    return result != DialogResult.Cancel;
                }
            }
            else if (sshFingerprint.Fingerprint != fingerprint)
            {
                // The stored fingerprint differs from the presented one; the message shows both,
                // and the same rule applies, with Yes replacing the stored value.
                var message = string.Format(
                    MsgResources.SSHCheckFingerPrintError,
                    host,
                    sshFingerprint.Fingerprint,
                    fingerprint);

                using (var check = new FrmSSHFingerprintRegistrationSelection(message))
                {
                    DialogResult result = check.ShowDialog(UIManager.OwnerForm);
                    if (result == DialogResult.Yes)
                    {
                        SaveSSHFingerprint(host, fingerprint);
                    }
                    return result != DialogResult.Cancel;
                }
            }
            else
            {
                // The decrypted stored fingerprint equals the presented one exactly, so it is
                // accepted with no prompt.
                return true;
            }
        }


        /// <summary>
        /// Execute the terminal srcipt on the current terminal
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="scriptLines"></param>
        /// <returns>true success false failed</returns>
        public static bool ExecuteTerminalsScript(Connection connection, string[] scriptLines)
        {
            try
            {
                // Only a terminal already opened and embedded for this connection can receive the
                // script; without one the method returns false and sends nothing.
                var terminalControl = TerminalScriptManager.GetOpenedEmbeddedTerminal(connection);

                if (terminalControl == null)
                {
                    return false;
                }

                try
                {
                    // Bypass mode is held for the whole script. The finally block sets
                    // AdvanceShell8 even if a send throws, whatever mode was active before the
                    // call.
                    terminalControl.SetDataProcessingMode(DataProcessingMode.Bypass);

                    foreach (string command in scriptLines)
                    {
                        // Variables are expanded per line before splitting, so an expanded value
                        // can itself contain brace tokens that SendToTerminal then interprets.
                        string toSend = VariableManager.ExpandVariables(command);
                        SendToTerminal(terminalControl.Scripting, toSend);
                    }
                }
                finally
                {
                    terminalControl.SetDataProcessingMode(DataProcessingMode.AdvanceShell8);
                }
      
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one from the terminal lookup, is logged without a message
                // to the user and reported as false; lines already sent stay sent.
                LogManager.LogSilentError(ex);
                return false;
             
            }
        }

        /// <summary>
        /// Returns the given login and password unless alwaysAskForPassword is set. In that case a
        /// login dialog, prefilled with the login name, supplies both values, and any result other
        /// than OK returns null, which callers must treat as a cancelled login.
        /// </summary>
        public static SSHCredential GetCredential(string loginName, string passWord, bool alwaysAskForPassword)
        {
            SSHCredential result = new SSHCredential();
            result.LoginName = loginName;
            result.Password = passWord;

            if (!alwaysAskForPassword)
            {
                return result;
            }

            using (FrmSSHLogin frm = new FrmSSHLogin())
            {
                frm.LoginName = loginName;

                DialogResult dialogResult = frm.ShowDialog(UIManager.OwnerForm);
                if (dialogResult != DialogResult.OK)
                {
                    return null;
                }
                // The login name is also taken from the dialog, so the user may change it as well
                // as the password.
                result.LoginName = frm.LoginName;
                result.Password = frm.Password;
                return result;
            }
        }

        /// <summary>
        /// Loads a private key from inline key text when privateKeyData is set, otherwise from
        /// privateKeyFilename; with neither it returns null. Each failure shows an error and
        /// returns null, so null means no usable key, not only cancellation.
        /// </summary>
        public static SshPrivateKey GetPrivateKey(string privateKeyFilename, string privateKeyData, string privateKeyPassphrase)
        {
            SshPrivateKey privateKey;
            // The file is used only when no inline data is given; inline data wins when both are
            // set.
            if (!string.IsNullOrEmpty(privateKeyFilename) && string.IsNullOrEmpty(privateKeyData))
            {
                if (!File.Exists(privateKeyFilename))
                {
                    UIManager.ShowErrorMessage(MsgResources.PrivateKeyFileDoesNotExists);
                    return null;
                }

                try
                {
                    privateKey = new SshPrivateKey(privateKeyFilename, privateKeyPassphrase);
                }
                catch (Exception)
                {
                    // A passphrase that was supplied but failed is reported as invalid at once;
                    // only an empty passphrase leads to asking the resolver for one.
                    if (!string.IsNullOrEmpty(privateKeyPassphrase))
                    {
                        UIManager.ShowErrorMessage(MsgResources.InvalidPassphrase);
                        return null;
                    }
                    // The resolver is keyed by the file name here; an empty answer ends with the
                    // passphrase-not-entered error and null.
                    string pass = PassphrasePrivateKeyResolver.GetPassPhrase(privateKeyFilename);

                    if (!string.IsNullOrEmpty(pass))
                    {
                        try
                        {
                            privateKey = new SshPrivateKey(privateKeyFilename, pass);
                        }
                        catch (Exception)
                        {
                            UIManager.ShowErrorMessage(MsgResources.InvalidPassphrase);
                            // When the resolver's passphrase also fails, RemoveDatabase is called
                            // for the same file name and privateKey stays null, which is what the
                            // method returns.
                            PassphrasePrivateKeyResolver.RemoveDatabase(privateKeyFilename);
                            privateKey = null;
                        }
                    }
                    else
                    {
                        UIManager.ShowErrorMessage(MsgResources.PassphraseWasntEntered);
                        return null;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(privateKeyData))
            {

                try
                {
                    // ASCIIEncoding turns every non-ASCII character into '?', so the key text has
                    // to be plain ASCII to load as written.
                    var enc = new System.Text.ASCIIEncoding();
                    var bytes = enc.GetBytes(privateKeyData);
                    privateKey = new SshPrivateKey(bytes, privateKeyPassphrase);
                }
                catch (Exception)
                {
                    if (!string.IsNullOrEmpty(privateKeyPassphrase))
                    {
                        UIManager.ShowErrorMessage(MsgResources.InvalidPassphrase);
                        return null;
                    }
                    // Same recovery as the file branch, but the resolver is keyed by the full key
                    // text instead of a file name.
                    string pass = PassphrasePrivateKeyResolver.GetPassPhrase(privateKeyData);

                    if (!string.IsNullOrEmpty(pass))
                    {
                        try
                        {
                            var enc = new System.Text.ASCIIEncoding();
                            var bytes = enc.GetBytes(privateKeyData);
                           privateKey = new SshPrivateKey(bytes, pass);
                        }
                        catch (Exception)
                        {
                            UIManager.ShowErrorMessage(MsgResources.InvalidPassphrase);
                            PassphrasePrivateKeyResolver.RemoveDatabase(privateKeyData);
                            privateKey = null;
                        }
                    }
                    else
                    {
                        UIManager.ShowErrorMessage(MsgResources.PassphraseWasntEntered);
                        return null;
                    }
                }
            }
            else
            {
                // Neither a file name nor key data: no key is returned and no error is shown.
                return null;
            }
            return privateKey;
        }

        public static Shell GetShell(Rebex.Net.Ssh ssh, ShellMode shellMode, int timeout)
        {
            // A null session gives a null shell instead of an exception, so callers must check the
            // result.
            if (ssh == null)
            {
                return null;
            }

            var shell = ssh.StartShell(shellMode);
            // The timeout is set right after the shell starts, so it applies to the shell's later
            // operations.
            shell.Timeout = timeout;
            return shell;
        }

        public static Shell GetShell(Rebex.Net.Ssh ssh, ShellMode shellMode)
        {
            // Passes 60000 as the default timeout.
            return GetShell(ssh, shellMode, 60000);
        }

        /// <summary>
        /// return the rebex ptoxy that from the windows configuration (IE)
        /// </summary>
        /// <returns></returns>
        public static Proxy GetSystemProxy()
        {
            // get internet option from the registry
            try
            {
                // Reads the current user's Windows Internet Settings key; a missing key means no
                // proxy.
                var regKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings");

                if (regKey == null)
                {
                    return null;
                }

                // proxy config stored in registry HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Internet Settings
                bool ieProxyEnable = ((int) regKey.GetValue("ProxyEnable")) == 1;

                // ProxyEnable must be the DWORD 1. If the value is absent, the int cast throws and
                // the catch returns null, as it does for any registry error.
                if (ieProxyEnable)
                {
                    string ieProxy = (string) regKey.GetValue("ProxyServer");

                    if (!string.IsNullOrEmpty(ieProxy))
                    {
                        // ProxyServer may hold several entries separated by ';'. The first entry
                        // that RebexSystemProxy types as https or socks is translated and
                        // returned, and entries of any other type are skipped.
                        foreach (string s in ieProxy.Split(';'))
                        {
                            RebexSystemProxy proxy = new RebexSystemProxy(s);
                            if (proxy.Type == "https" || proxy.Type == "socks")
                            {
                                return proxy.TranslateToRebexProxy();
                            }
                           
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged silently and the method falls back to no proxy.
                LogManager.LogSilentError(ex);
            }

            return null;
        }

        /// <summary>
        /// Sends one script line token by token. Plain text is sent as typed with no line ending
        /// added, and brace tokens act as commands. delay is the pause in milliseconds for each
        /// {DELAY} token.
        /// </summary>
        public static void SendToTerminal(Scripting scripting, string line, int delay = 300)
        {
            var cmds = SplitCommands(line);

            foreach (string command in cmds)
            {
                // Function keys are tested first, so a token matching a FunctionKey name is sent
                // as that key even if it also contains one of the command words below.
                FunctionKey? functionKey = GetFunctionKey(command);
                if (functionKey != null)
                {
                    scripting.Send(functionKey.Value);
                }
                else if (command.ToUpperInvariant().Contains("{DELAY}"))
                {
                    // Contains is used, not equality, so any token holding {DELAY} pauses and
                    // sends nothing else.
                    System.Threading.Thread.Sleep(delay);
                }
                else if (command.ToUpperInvariant().Contains("{BREAK}"))
                {
                    // {BREAK} is sent as Ctrl+C.
                    scripting.Send(ConsoleKey.C, ConsoleModifiers.Control);
                }
                else if (command.ToUpperInvariant().Contains("{TAB}"))
                {
                    var ci = new ConsoleKeyInfo('\t', ConsoleKey.Tab, false, false, false);
                    scripting.Send(ci);
                }
                else if (command.ToUpperInvariant().Contains("{PROMPT:"))
                {
                    // The whole token is uppercased and every '}' removed, so "{prompt:login:}"
                    // waits for "LOGIN:"; the prompt text passed on is always uppercase.
                    string prompt = command.ToUpperInvariant().Replace("{PROMPT:", string.Empty).Replace("}", string.Empty);
                    WaitPrompt(scripting, prompt);
                }
                else
                {
                    // Literal text; an unknown brace token such as "{FOO}" also ends up here and
                    // is sent with its braces.
                    scripting.Send(command);
                }
            }
        }

        /// <summary>
        /// When the connection asks for a gateway, this opens and authenticates a separate SSH
        /// session to the gateway host. It then sets ssh's socket factory to one built from that
        /// session, which takes effect for ssh's later Connect.
        /// </summary>
        public static void SetSSHGateway(PuttyConnection puttyConnection, Rebex.Net.Ssh ssh)
        {
            if (puttyConnection.UseSSHGateway)
            {
                try
                {
                    SshSession gateway = new SshSession();
                    // A port of zero or less lets the gateway connection use the library's default
                    // port.
                    if (puttyConnection.SSHGatewayPort > 0)
                    {
                        gateway.Connect(puttyConnection.SSHGatewayHost, puttyConnection.SSHGatewayPort);
                    }
                    else
                    {
                        gateway.Connect(puttyConnection.SSHGatewayHost);
                    }

                    // The gateway is authenticated with username and password only.
                    gateway.Authenticate(puttyConnection.SSHGatewayUsername, puttyConnection.SSHGatewayPassword);

                    ssh.SetSocketFactory(gateway.ToSocketFactory());
                }
                catch (Exception ex)
                {
                    // On failure the error is logged and shown, ssh is left unchanged and nothing
                    // is thrown to the caller.
                    LogManager.LogSilentError(ex);
                    UIManager.ShowErrorMessage(MsgResources.UnableToEstablishSSHGateway);
                }
            }
        }
        #endregion


        /// <summary>
        /// Maps each Telnet setting to the Rebex mode of the same name; any value not listed falls
        /// back to CommonExtended.
        /// </summary>
        public static FunctionKeysMode ToFunctionKeysMode(TelnetFunctionKeysMode functionKeysMode)
        {
            switch (functionKeysMode)
            {
                case TelnetFunctionKeysMode.CommonExtended:
                    return FunctionKeysMode.CommonExtended;

                case TelnetFunctionKeysMode.Common:
                    return FunctionKeysMode.Common;

                case TelnetFunctionKeysMode.Linux:
                    return FunctionKeysMode.Linux;

                case TelnetFunctionKeysMode.XtermR6:
                    return FunctionKeysMode.XtermR6;

                case TelnetFunctionKeysMode.VT400:
                    return FunctionKeysMode.VT400;

                case TelnetFunctionKeysMode.VT100Plus:
                    return FunctionKeysMode.VT100Plus;

                case TelnetFunctionKeysMode.Sco:
                    return FunctionKeysMode.Sco;

                case TelnetFunctionKeysMode.CommonAlternative:
                    return FunctionKeysMode.CommonAlternative;

                case TelnetFunctionKeysMode.VT52:
                    return FunctionKeysMode.VT52;

                case TelnetFunctionKeysMode.LinuxAlternative:
                    return FunctionKeysMode.LinuxAlternative;

                case TelnetFunctionKeysMode.ScoAlternative:
                    return FunctionKeysMode.ScoAlternative;

                case TelnetFunctionKeysMode.Wyse60:
                    return FunctionKeysMode.Wyse60;

                case TelnetFunctionKeysMode.HpUx:
                    return FunctionKeysMode.HpUx;

                case TelnetFunctionKeysMode.Pick:
                    return FunctionKeysMode.Pick;
            }
            return FunctionKeysMode.CommonExtended;
        }

        /// <summary>
        /// Maps the Socks4, Socks4a, Socks5 and HttpConnect settings by name; every other value,
        /// including an undefined one, becomes ProxyType.None.
        /// </summary>
        public static ProxyType ToProxyType(TelnetProxyType proxyType)
        {
            switch (proxyType)
            {
                case TelnetProxyType.Socks4:
                    return ProxyType.Socks4;

                case TelnetProxyType.Socks4a:
                    return ProxyType.Socks4a;
              
                case TelnetProxyType.Socks5:
                    return ProxyType.Socks5;

                case TelnetProxyType.HttpConnect:
                    return ProxyType.HttpConnect;
            }
            return ProxyType.None;
        }

        #region Nested type: SSHFingerprint

        /// <summary>
        /// One host entry of the fingerprint file. XmlIgnore keeps the readable Fingerprint out of
        /// the file, so only Host and the encrypted SafeFingerprint are serialized.
        /// </summary>
        public class SSHFingerprint
        {
            #region Constants and Fields

            [XmlIgnore]
            public string Fingerprint
            {
                get
                {
                    // An empty stored value reads back as an empty string without calling the
                    // decryptor.
                    if (string.IsNullOrEmpty(this.SafeFingerprint))
                    {
                        return string.Empty;
                    }

                    return SecurityManager.DecryptBasic(this.SafeFingerprint, Key());
                }
                set
                {
                    // Null or empty input stores an empty string, so an empty fingerprint is never
                    // encrypted.
                    if (string.IsNullOrEmpty(value))
                    {
                        this.SafeFingerprint = string.Empty;
                        return;
                    }

                    this.SafeFingerprint = SecurityManager.EncryptBasic(value, Key());
                }
            }

            public string Host { get; set; }
            public string SafeFingerprint { get; set; }
            #endregion

            #region Methods

            /// <summary>
            /// The same fixed key encrypts and decrypts, so changing it would leave fingerprints
            /// already in the file unreadable.
            /// </summary>
            private static string Key()
            {
                return "{FINGERPRINT-KEY-PLACEHOLDER}";
            }
            #endregion
        }

        #endregion

        #region Methods

        /// <summary>
        /// Uppercases the token, rewrites short aliases to the full names used in the table, then
        /// looks it up; returns null when the token is not a function key.
        /// </summary>
        private static FunctionKey? GetFunctionKey(string command)
        {
            // Each alias includes its closing brace, so full names pass unchanged: "{down}"
            // becomes "{DOWNARROW}", while "{DOWNARROW}" stays as it is.
            command = command.ToUpperInvariant().Replace("{BS}", "{BACKSPACE}");
            command = command.ToUpperInvariant().Replace("{BKSP}", "{BACKSPACE}");
            command = command.ToUpperInvariant().Replace("{DEL}", "{DELETE}");
            command = command.ToUpperInvariant().Replace("{DOWN}", "{DOWNARROW}");
            command = command.ToUpperInvariant().Replace("{ESC}", "{ESCAPE}");
            command = command.ToUpperInvariant().Replace("{INS}", "{INSERT}");
            command = command.ToUpperInvariant().Replace("{LEFT}", "{LEFTARROW}");
            command = command.ToUpperInvariant().Replace("{PGDN}", "{PAGEDOWN}");
            command = command.ToUpperInvariant().Replace("{PGUP}", "{PAGEUP}");
            command = command.ToUpperInvariant().Replace("{RIGHT}", "{RIGHTARROW}");
            command = command.ToUpperInvariant().Replace("{UP}", "{UPARROW}");
           

            if (functionKeys.ContainsKey(command.ToUpper()))
            {
                return functionKeys[command.ToUpper()];
            }

            return null;
        }

        /// <summary>
        /// Reads the whole file on every call and returns the first entry whose host matches
        /// ignoring case, or null.
        /// </summary>
        private static SSHFingerprint GetSSHFingerprint(string host)
        {
            SSHFingerprint[] fingerprints = LoadSSHFingerprints();

            foreach (SSHFingerprint fingerprint in fingerprints)
            {
                if (fingerprint.Host.ToUpper() == host.ToUpper())
                {
                    return fingerprint;
                }
            }

            return null;
        }

        private static SSHFingerprint[] LoadSSHFingerprints()
        {
            string fileName = FileUtils.Combine(FileManager.LocalApplicationDirectory, FINGERPRINT_FILENAME);
            // A missing file means no hosts are known yet and gives an empty array, so callers can
            // loop without a null check.
            if (File.Exists(fileName))
            {
                return (SSHFingerprint[]) SerializationManager.LoadObjectFromFile(fileName, typeof(SSHFingerprint[]));
            }

            return new SSHFingerprint[0];
        }

        /// <summary>
        /// Called right after SplitCommands has consumed a '{'. It rebuilds that brace group into
        /// stringBuilder, starting with the '{', up to the matching '}', and copies nested groups
        /// by recursion. End of input ('\0') stops it with whatever has been collected.
        /// </summary>
        private static void ReadBrace(CharReader charReader, StringBuilder stringBuilder)
        {
            stringBuilder.Append('{');
            char c1 = charReader.ReadChar();

            if (c1 == '\0')
            {
                return;
            }

            char c2 = charReader.ReadChar();

            if (c2 == '\0')
            {
                return;
            }

            // Two-character groups are handled before the loop: "{{}" and "{}}" yield those three
            // characters, and "{x}" yields the one-character token "{x}".
            if (c1 == '{' && c2 == '}')
            {
                stringBuilder.Append("{}");
                return;
            }

            if (c1 == '}' && c2 == '}')
            {
                stringBuilder.Append("}}");
                return;
            }

            if (c2 == '}')
            {
                stringBuilder.Append(c1);
                stringBuilder.Append(c2);
                return;
            }

            // Longer groups keep their first two characters and copy on until the closing '}', so
            // "{PROMPT:$ }" is collected whole, space included.
            stringBuilder.Append(c1);
            stringBuilder.Append(c2);

            for (;;)
            {
                var c = charReader.ReadChar();

                if (c == '\0')
                {
                    return;
                }

                if (c == '{')
                {
                    // A nested group is copied whole, so "{AB{C}D}" comes back as one token and
                    // only the outer '}' ends it.
                    ReadBrace(charReader, stringBuilder);
                    continue;
                }

                if (c == '}')
                {
                    stringBuilder.Append(c);
                    return;
                }

                stringBuilder.Append(c);
            }
        }

        /// <summary>
        /// Reloads the file, then either replaces the fingerprint of an existing host (matched
        /// ignoring case) or appends a new entry, and writes the whole list back. On update the
        /// stored host keeps its original spelling.
        /// </summary>
        private static void SaveSSHFingerprint(string host, string fingerprint)
        {
            SSHFingerprint[] fingerprints = LoadSSHFingerprints();

            foreach (SSHFingerprint fp in fingerprints)
            {
                if (fp.Host.ToUpper() == host.ToUpper())
                {
                    fp.Fingerprint = fingerprint;

                    SaveSSHFingerprints(fingerprints);

                    return;
                }
            }

            {
                var newSSHFingerprints = new List<SSHFingerprint>(fingerprints);

                {
                    SSHFingerprint newFingerprint = new SSHFingerprint();
                    newFingerprint.Host = host;
                    // Assigned through Fingerprint so the value is encrypted into SafeFingerprint
                    // before saving.
                    newFingerprint.Fingerprint = fingerprint;

                    newSSHFingerprints.Add(newFingerprint);

                    SaveSSHFingerprints(newSSHFingerprints.ToArray());
                }
            }
        }

        private static void SaveSSHFingerprints(SSHFingerprint[] data)
        {
            string fileName = FileUtils.Combine(FileManager.LocalApplicationDirectory, FINGERPRINT_FILENAME);
            // Overwrites the file with the complete array; entries not in data are lost.
            SerializationManager.SaveObjectToFile(fileName, data);
        }

        /// <summary>
        /// Breaks a line into tokens in order: each run of plain text is one token, and each brace
        /// group read by ReadBrace is another. "ls{TAB}x{DELAY}" gives "ls", "{TAB}", "x",
        /// "{DELAY}", and null or empty input gives no tokens.
        /// </summary>
        private static IEnumerable<string> SplitCommands(string commands)
        {
            if (string.IsNullOrEmpty(commands))
            {
                return new string[0];
            }

            var result = new List<string>();

            CharReader charReader = new CharReader(commands);
            StringBuilder stringBuilder = new StringBuilder();

            for (;;)
            {
                var c = charReader.ReadChar();

                if (c == '\0')
                {
                    break;
                }

                switch (c)
                {
                    case '{':
                            if (c == '{')
                            {
                                // Pending plain text is flushed first so text and commands keep
                                // their order.
                                if (stringBuilder.Length > 0)
                                {
                                    result.Add(stringBuilder.ToString());
                                    stringBuilder.Remove(0, stringBuilder.Length);
                                }

                                ReadBrace(charReader, stringBuilder);

                                if (stringBuilder.Length > 0)
                                {
                                    result.Add(stringBuilder.ToString());
                                    stringBuilder.Remove(0, stringBuilder.Length);
                                }
                            }
                            else
                            {
                                stringBuilder.Append(c);
                            }
                            break;

                    case '}':
                            // A '}' outside any group is dropped, so "a}b" becomes the single
                            // token "ab".
                            break;

                    default:
                            stringBuilder.Append(c);
                            break;
                }
            }

            // Text after the last group becomes the final token.
            if (stringBuilder.Length > 0)
            {
                result.Add(stringBuilder.ToString());
            }

            return result.ToArray();
        }

        /// <summary>
        /// Sets the prompt on the scripting object and reads until it appears; any exception is
        /// logged silently, and the script goes on with the next token.
        /// </summary>
        private static void WaitPrompt(Scripting scripting, string prompt)
        {
            try
            {

                scripting.Prompt = prompt;
                scripting.ReadUntilPrompt();
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
            }
                
        }

        #endregion

        #region Nested type: CharReader

        /// <summary>
        /// Forward-only reader over a string that returns '\0' once the end is reached. Callers
        /// treat '\0' as end of input, so a NUL character inside the text also ends parsing.
        /// </summary>
        private sealed class CharReader
        {
            #region Constructors and Destructors

            public CharReader(string str)
            {
                this.text = str;
            }

            #endregion

            #region Constants and Fields

            /// <summary>
            /// Index of the next character to return; it starts at 0 and only grows.
            /// </summary>
            private int position;

            private readonly string text = string.Empty;

            #endregion

            #region Methods

            public char ReadChar()
            {
                if (this.position < 0)
                {
                    return '\0';
                }

                if (this.position >= this.text.Length)
                {
                    return '\0';
                }

                char c = this.text[this.position];

                this.position += 1;

                return c;
            }

            #endregion
        }

        #endregion
    }

   #endregion

   #endregion
}
