/*
 * Converts a saved remote-session list, an XML tree of nested nodes, into a flat array of
 * Connection objects. Import checks the file, runs it through DecryptFile, deserializes it, then
 * walks each root node with ConvertToConnection. DecryptFile may return the text as is, decrypt
 * the whole content with the built-in key, or ask the user for a password in a loop until one
 * works. The recursion carries the ancestor nodes down so GetGroup can build a backslash-separated
 * group path. CreateConnection then dispatches on the node's protocol text to a Load*Values method
 * that sets the connection type and protocol fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Importers.mRemote;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Node = Daldevel.RemoteDesktopManager.Business.Importers.mRemote.Node;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class MRemoteImporter
    {
        #region Constants

        /// <summary>
        /// Built-in secret with two uses: the first whole-file decryption attempt before any
        /// password prompt, and decrypting every per-node stored password.
        /// </summary>
        private const string BasePassword = "mR3m";

        #endregion

        #region Methods

        /// <summary>
        /// Decrypts one base64 value whose first 16 bytes are the IV and whose remaining bytes are
        /// ciphertext. The key is the MD5 hash of the secret's UTF-8 bytes, which is 16 bytes, so a
        /// 128-bit key. Empty input, an empty secret or any exception yields an empty string, so a
        /// missing or undecryptable stored password leaves the connection with no password instead
        /// of failing the import.
        /// </summary>
        public static string DecryptPassword(string strToDecrypt, string strSecret)
        {
            if (string.IsNullOrEmpty(strToDecrypt) || string.IsNullOrEmpty(strSecret))
            {
                return string.Empty;
            }
            try
            {
                RijndaelManaged algorithm = new RijndaelManaged();
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] key = md5.ComputeHash(Encoding.UTF8.GetBytes(strSecret));
                md5.Clear();

                MemoryStream stream = new MemoryStream(Convert.FromBase64String(strToDecrypt));
                byte[] iv = new byte[16];

                // Reading the IV first leaves the stream positioned at the ciphertext, which the
                // CryptoStream below reads from there.
                stream.Read(iv, 0, 16);
                algorithm.IV = iv;
                algorithm.Key = key;
                CryptoStream cs = new CryptoStream(stream, algorithm.CreateDecryptor(), CryptoStreamMode.Read);
                // The buffer is sized from the decoded length minus the 16 IV bytes, plus one;
                // e.g. 48 decoded bytes give 32 ciphertext bytes and a 33-byte buffer. Only the
                // count bytes actually read are used.
                byte[] data = new byte[((int)stream.Length - 16) + 1];
                int count = cs.Read(data, 0, data.Length);
                cs.Close();
                algorithm.Clear();

                // Decoding just the first count bytes ignores the unused tail of the buffer.
                return Encoding.UTF8.GetString(data, 0, count);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Shows an error and returns an empty array when the file is missing, fails the XML
        /// validity check, cannot be deserialized or has no root node list. Otherwise it returns
        /// the connections from all root nodes, in depth-first order.
        /// </summary>
        public static Connection[] Import(string fileName)
        {
            if (!File.Exists(fileName))
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToFindTheMRemoteSessionListX, fileName));
                return new Connection[0];
            }

            // A file that fails ImportExportManager's XML check is reported with the
            // encrypted-content message and is not imported.
            if (!ImportExportManager.IsValidXmlFile(fileName))
            {
                UIManager.ShowErrorMessage(MsgResources.FileContentEncrypted);
                return new Connection[0];
            }

            // Yields the XML text: unchanged if it is already plain, decrypted otherwise, or an
            // empty string if the user cancels the password prompt.
            string content = DecryptFile(fileName);

            mRemote.Connections cons = SerializationManager.LoadObjectFromString<mRemote.Connections>(content, true);

            if (cons == null)
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToLoadTheMRemoteSessionFromXML, fileName));
                return new Connection[0];
            }

            if(cons.Node == null)
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToFindTheRootInTheMRemoteXML, fileName));
                return new Connection[0];
            }

            List<Connection> converteds = new List<Connection>();

            // Each root starts with an empty ancestor list, so a top-level connection gets no
            // group.
            foreach (Node node in cons.Node)
            {
                Connection[] result = ConvertToConnection(node, new List<Node>());

                if (!ArrayUtils.IsNullOrEmpty(result))
                {
                    converteds.AddRange(result);
                }
            }

            return converteds.ToArray();
        }

        /// <summary>
        /// Depth-first conversion: the node's own connection, unless it is a container, comes
        /// before its descendants' connections. Returns null for a null node and otherwise a
        /// possibly empty array; callers skip both through ArrayUtils.IsNullOrEmpty.
        /// </summary>
        private static Connection[] ConvertToConnection(Node node, List<Node> parentList)
        {
            if (node == null)
            {
                return null;
            }

            List<Connection> connections = new List<Connection>();

            #region Add current node

            // Containers act as folders: they produce no connection, but they still join their
            // children's group path below.
            if (node.Type != "Container")
            {
                Connection connection = CreateConnection(node, parentList);

                if (connection != null)
                {
                    connections.Add(connection);
                }
            }
            #endregion

            #region Recursif call
            if (node.Node1 != null)
            {
                // Each level builds a fresh copy of the ancestor list, so siblings and other
                // branches never see each other's additions. E.g. for Root > Servers > Web, Web is
                // converted with [Root, Servers], while a sibling of Servers still gets [Root].
                List<Node> currentParent = new List<Node>();

                foreach (Node parentNode in parentList)
                {
                    currentParent.Add(parentNode);
                }

                currentParent.Add(node);

                foreach (Node child in node.Node1)
                {
                    Connection[] result = ConvertToConnection(child, currentParent);
                    if (!ArrayUtils.IsNullOrEmpty(result))
                    {
                        connections.AddRange(result);
                    }
                }
            }
            #endregion

            return connections.ToArray();
        }

        /// <summary>
        /// Every node starts as a configured RDP connection with the shared fields (name,
        /// description, group, MAC, custom field, embedded). The protocol switch then overrides the
        /// type and fills the protocol fields. A protocol that matches no case keeps the RDP type
        /// with only the shared fields set.
        /// </summary>
        private static Connection CreateConnection(Node node, List<Node> parentList)
        {
            Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);

            connection.Name = node.Name;
            connection.Description = node.Descr;
            connection.Group = GetGroup(parentList);

            connection.MetaInformation.MAC = node.MacAddress;
            connection.MetaInformation.CustomField1Value = node.UserField;

            connection.OpenEmbedded = true;

            // Matching uses the upper-cased protocol text, so case differences in the file don't
            // matter. Each SSH version is accepted under two spellings.
            switch (node.Protocol.ToUpper())
            {
                case "RDP":
                    LoadRDPValues(node, connection);
                    break;
                case "VNC":
                    LoadVNCValues(node, connection);
                    break;
                case "SSH1":
                case "SSH VERSION 1":
                    LoadSSH1Values(node, connection);
                    break;
                case "SSH2":
                case "SSH VERSION 2":
                    LoadSSH2Values(node, connection);
                    break;
                case "TELNET":
                    LoadTelnetValues(node, connection);
                    break;
                case "RLOGIN":
                    LoadRloginValues(node, connection);
                    break;
                case "RAW":
                    LoadRawValues(node, connection);
                    break;
                case "HTTP":
                    LoadHttpValues(node, connection);
                    break;
                case "HTTPS":
                    LoadHttpsValues(node, connection);
                    break;
                case "ICA":
                    LoadICAValues(node, connection);
                    break;
                case "EXT. APP":
                    LoadExtAppValues(node, connection);
                    break;
            }

            return connection;
        }

        /// <summary>
        /// Tries three sources in order. Content with the standard UTF-8 XML declaration is
        /// returned as is. Next comes decryption with the built-in key, then decryption with a
        /// user-supplied password. An attempt counts as successful when its output differs from the
        /// input, because DecryptFileContent returns its input unchanged on failure.
        /// </summary>
        private static string DecryptFile(string file)	// called to handle file content encryption (and not individual attribute encryption)
        {
            StreamReader rdr = new StreamReader(file);
            string fileContent = rdr.ReadToEnd();
            rdr.Close();

            if (fileContent == string.Empty)
            {
                return string.Empty;
            }

            if (fileContent.Contains("<?xml version=\"1.0\" encoding=\"utf-8\"?>"))
            {
                return fileContent;
            }

            string decryptedFileContents = DecryptFileContent(fileContent, BasePassword);
            if (decryptedFileContents != fileContent)
            {
                return decryptedFileContents;
            }

            // If the prompt is cancelled, enteredPassword stays empty and the method returns an
            // empty string.
            string enteredPassword = string.Empty;
            if (!DecryptProtectedFile(fileContent, ref enteredPassword))
            {
                return string.Empty;
            }
            // The content is decrypted again with the accepted password, because
            // DecryptProtectedFile reports only whether a password worked and does not return the
            // text.
            decryptedFileContents = DecryptFileContent(fileContent, enteredPassword);
            return decryptedFileContents;
        }

        /// <summary>
        /// Uses the same scheme as DecryptPassword: the MD5 of the password is the key, and the
        /// first 16 base64-decoded bytes are the IV. It reads the whole plaintext as UTF-8. On
        /// empty content, an empty password or any exception it returns fileContent unchanged, and
        /// DecryptFile and DecryptProtectedFile use that as their failure signal.
        /// </summary>
        private static string DecryptFileContent(string fileContent, string password)	// called to actually decrypt the file content
        {
            if (string.IsNullOrEmpty(fileContent) || string.IsNullOrEmpty(password))
            {
                return fileContent;
            }
            string result;
            try
            {
                RijndaelManaged algorithm = new RijndaelManaged();
                byte[] key;
                using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                {
                    key = md5.ComputeHash(Encoding.UTF8.GetBytes(password));
                    algorithm.Key = key;
                }
                byte[] value = Convert.FromBase64String(fileContent);
                using (MemoryStream stream = new MemoryStream(value))
                {
                    byte[] iv = new byte[16];
                    stream.Read(iv, 0, 16);
                    algorithm.IV = iv;

                    using (CryptoStream cs = new CryptoStream(stream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        using (StreamReader sr = new StreamReader(cs, Encoding.UTF8))
                        {
                            result = sr.ReadToEnd();
                        }
                        algorithm.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failure with the built-in key is expected for files protected by a user
                // password, so only failures with another password are logged.
                if (password != BasePassword)
                {
                    LogManager.LogSilentError(ex, true);
                }
                result = fileContent;
            }
            return result;
        }

        /// <summary>
        /// Shows the password dialog again after each wrong entry, until a password decrypts the
        /// content to something different from the input or the user cancels. Cancelling returns
        /// false and leaves enteredPassword as it was. On success the accepted password is passed
        /// back through the ref parameter.
        /// </summary>
        private static bool DecryptProtectedFile(string value, ref string enteredPassword)	// called to ask the user to authenticate, then return if all good or not
        {
            string regularPassword = string.Empty;
            using (FrmNewSecureName frmMRemote = new FrmNewSecureName())
            {
                frmMRemote.Label = UIResources.lblPassword;
                frmMRemote.HeaderTitle = UIResources.lblEnterPassword;
                bool validPassword = false;
                while (!validPassword)
                {
                    if (frmMRemote.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    regularPassword = frmMRemote.TextValue;
                    validPassword = !(DecryptFileContent(value, regularPassword) == value);
                    if (!validPassword)
                    {
                        UIManager.ShowErrorMessage(MsgResources.TheEnteredPasswordIsInvalid);
                    }
                }
            }
            enteredPassword = regularPassword;
            return true;
        }

        /// <summary>
        /// Joins ancestor names outermost first with backslashes and drops the trailing separator;
        /// e.g. [Root, Servers] gives Root\Servers. Returns null when there are no ancestors.
        /// </summary>
        private static string GetGroup(List<Node> nodes)
        {
            if (nodes == null || nodes.Count == 0)
            {
                return null;
            }

            string result = string.Empty;
            foreach (Node node in nodes)
            {
                result += node.Name + "\\";
            }
            return result.TrimEnd(new char[] { '\\' });
        }

        /// <summary>
        /// A case-insensitive match against "True", so "true" and "TRUE" both count, and any other
        /// text is false.
        /// </summary>
        private static bool IsTrue(string value)
        {
            return StringUtils.AreCaseInsensitiveEquals(value, bool.TrueString);
        }

        /// <summary>
        /// The external-application text is used as the command line as it stands.
        /// </summary>
        private static void LoadExtAppValues(Node node, Connection connection)
        {
            connection.ConnectionType = ConnectionType.CommandLine;
            connection.CommandLine = node.ExtApp;
        }

        /// <summary>
        /// The hostname is used as the browser URL as it stands, with no scheme or port added.
        /// </summary>
        private static void LoadHttpValues(Node node, Connection connection)
        {
            connection.ConnectionType = ConnectionType.WebBrowser;

            connection.WebBrowserUrl = node.Hostname;
        }

        /// <summary>
        /// HTTPS nodes are converted exactly like HTTP nodes.
        /// </summary>
        private static void LoadHttpsValues(Node node, Connection connection)
        {
            LoadHttpValues(node, connection);
        }

        /// <summary>
        /// Copies host, user and domain into the ICA settings, and the password only when the
        /// enterprise-edition flag is set. The SmartSize and FitToWindow resolutions map to the
        /// default screen size; every other value goes through ToCitrixScreenSize.
        /// </summary>
        private static void LoadICAValues(Node node, Connection connection)
        {
            connection.ConnectionType = ConnectionType.ICA;
            connection.Citrix.Host = node.Hostname;
            connection.Citrix.UserName = node.Username;
            connection.Citrix.Domain = node.Domain;

            if (RegistrationManager.IsEnterpriseEdition)
            {
                connection.Citrix.Password = DecryptPassword(node.Password, BasePassword);
            }
            connection.Citrix.EncryptionStrength = ToEncryptionStrength(node.ICAEncryptionStrength);
            connection.Citrix.DesiredColor = ToDesiredColor(node.Colors);
            switch (node.Resolution)
            {
                case "SmartSize": // not supported yet
                case "FitToWindow": // not supported yet
                    connection.Citrix.ScreenSize = CitrixScreenSize.Default;
                    break;
                default:
                    connection.Citrix.ScreenSize = ToCitrixScreenSize(node);
                    break;
            }
        }

        /// <summary>
        /// Sets host, credentials, console, authentication, redirections, visual options, color and
        /// resolution on the RDP connection. The password is copied only when the
        /// enterprise-edition flag is set.
        /// </summary>
        private static void LoadRDPValues(Node node, Connection connection)
        {
            connection.ConnectionType = ConnectionType.RDPConfigured;

            connection.Url = node.Hostname;
            connection.UserName = node.Username;
            connection.Domain = node.Domain;

            if (RegistrationManager.IsEnterpriseEdition)
            {
                connection.RDP.Password = DecryptPassword(node.Password, BasePassword);
            }

            // A port other than 3389 is appended as host:port unless the host already ends with
            // it; e.g. srv with port 3390 becomes srv:3390, and port 3389 leaves srv alone.
            if (node.Port != "3389" && !connection.Url.EndsWith(":" + node.Port))
            {
                connection.Url += ":" + node.Port;
            }

            // Console is only ever set to true here, so it keeps the instance's value when the
            // flag is not true.
            if (IsTrue(node.ConnectToConsole))
            {
                connection.Console = true;
            }
            connection.AuthentificationLevel = ToAuthentificationLevel(node.RDPAuthenticationLevel);
            connection.KeyboardHook = ToKeyboardHook(node.RedirectKeys);
            connection.SoundHook = ToSoundHook(node.RedirectSound);
            connection.UsesSmartDevices = IsTrue(node.RedirectSmartCards);
            connection.UsesHardDrives = IsTrue(node.RedirectDiskDrives);
            connection.UsesPrinters = IsTrue(node.RedirectPrinters);
            connection.UsesSerialPorts = IsTrue(node.RedirectPorts);
            // The file stores show/enable flags while the connection stores disable flags, hence
            // the negations.
            connection.DisableWallpaper = !IsTrue(node.DisplayWallpaper);
            connection.DisableThemes = !IsTrue(node.DisplayThemes);
            connection.DisableBitmapCache = !IsTrue(node.CacheBitmaps);
            connection.ScreenColor = ToScreenColor(node.Colors);

            // SmartSize turns on scaling. FitToWindow also turns on stretched smart sizing. Both
            // keep the default screen size.
            switch (node.Resolution)
            {
                case "SmartSize":
                    connection.SmartSizing = true;
                    connection.ScreenSize = ScreenSize.Default;
                    break;
                case "FitToWindow":
                    connection.RDP.SmartSizingStreched = true;
                    connection.SmartSizing = true;
                    connection.ScreenSize = ScreenSize.Default;
                    break;
                default:
                    connection.ScreenSize = ToScreenSize(node);
                    break;
            }
        }

        /// <summary>
        /// Raw, rlogin, telnet and SSH all use the terminal connection type with no saved session,
        /// and set the protocol, port, host and session name. ToInt turns an unparsable port into
        /// 0.
        /// </summary>
        private static void LoadRawValues(Node node, Connection connection)
        {
            connection.ConnectionType = ConnectionType.Putty;
            connection.Putty.UseSession = false;

            connection.Putty.Host = node.Hostname;
            connection.Putty.ProtocolType = PuttyProtocolType.RAW;
            connection.Putty.Port = ToInt(node.Port);
            connection.Putty.SessionName = node.PuttySession;
        }

        private static void LoadRloginValues(Node node, Connection connection)
        {
            connection.ConnectionType = ConnectionType.Putty;
            connection.Putty.UseSession = false;

            connection.Putty.ProtocolType = PuttyProtocolType.RLogin;
            connection.Putty.Port = ToInt(node.Port);
            connection.Putty.SessionName = node.PuttySession;
            connection.Putty.Host = node.Hostname;
        }

        /// <summary>
        /// Both SSH versions map to the same SSH protocol setting.
        /// </summary>
        private static void LoadSSH1Values(Node node, Connection connection)
        {
            LoadSSH2Values(node, connection);
        }

        /// <summary>
        /// Unlike the other terminal protocols, SSH also copies the login name, and the password
        /// when the enterprise-edition flag is set.
        /// </summary>
        private static void LoadSSH2Values(Node node, Connection connection)
        {
            connection.ConnectionType = ConnectionType.Putty;
            connection.Putty.UseSession = false;

            connection.Putty.ProtocolType = PuttyProtocolType.SSH;
            connection.Putty.Port = ToInt(node.Port);
            connection.Putty.SessionName = node.PuttySession;
            connection.Putty.Host = node.Hostname;
            connection.Putty.LoginName = node.Username;

            if (RegistrationManager.IsEnterpriseEdition)
            {
                connection.Putty.Password = DecryptPassword(node.Password, BasePassword);
            }
        }

        private static void LoadTelnetValues(Node node, Connection connection)
        {
            connection.ConnectionType = ConnectionType.Putty;
            connection.Putty.UseSession = false;

            connection.Putty.ProtocolType = PuttyProtocolType.Telnet;
            connection.Putty.Port = ToInt(node.Port);
            connection.Putty.SessionName = node.PuttySession;
            connection.Putty.Host = node.Hostname;
        }

        /// <summary>
        /// Builds the VNC host from hostname and port, copies the password when the
        /// enterprise-edition flag is set, and maps the scaling and view-only flags.
        /// </summary>
        private static void LoadVNCValues(Node node, Connection connection)
        {
            connection.ConnectionType = ConnectionType.VNC;
            connection.VNC.Host = node.Hostname;

            if (RegistrationManager.IsEnterpriseEdition)
            {
                connection.VNC.Password = DecryptPassword(node.Password, BasePassword);
            }

            // As with RDP, a port other than 5900 is appended to the host unless the host already
            // ends with it.
            if (node.Port != "5900" && !connection.VNC.Host.EndsWith(":" + node.Port))
            {
                connection.VNC.Host += ":" + node.Port;
            }

            // Scaling is turned on only for the exact mode text SmartSAspect.
            connection.VNC.Scaled = node.VNCSmartSizeMode == "SmartSAspect";
            connection.VNC.ViewOnly = IsTrue(node.VNCViewOnly);
        }

        /// <summary>
        /// Unknown or missing values fall back to connecting without a warning, the same result as
        /// NoAuth.
        /// </summary>
        private static AuthentificationLevel ToAuthentificationLevel(string level)
        {
            switch (level)
            {
                case "NoAuth":
                    return AuthentificationLevel.ConnectDontWarnMe;
                case "AuthRequired":
                    return AuthentificationLevel.DontConnect;
                case "WarnOnFailedAuth":
                    return AuthentificationLevel.WarnMe;
            }
            return AuthentificationLevel.ConnectDontWarnMe;
        }

        /// <summary>
        /// Maps each listed resolution name to the matching fixed ICA size. Any unlisted name gives
        /// Default.
        /// </summary>
        private static CitrixScreenSize ToCitrixScreenSize(Node node)
        {
            switch (node.Resolution)
            {
                case "Fullscreen":
                    return CitrixScreenSize.FullScreen;
                case "Res640x480":
                    return CitrixScreenSize.R640x480;
                case "Res800x600":
                    return CitrixScreenSize.R800x600;
                case "Res1024x768":
                    return CitrixScreenSize.R1024x768;
                case "Res1152x864":
                    return CitrixScreenSize.R1152x864;
                case "Res1280x800":
                    return CitrixScreenSize.R1280x800;
                case "Res1280x1024":
                    return CitrixScreenSize.R1280x1024;
                case "Res1400x1050":
                    return CitrixScreenSize.R1400x1050;
                case "Res1440x900":
                    return CitrixScreenSize.R1440x900;
                case "Res1600x1024":
                    return CitrixScreenSize.R1600x1024;
                case "Res1600x1200":
                    return CitrixScreenSize.R1600x1200;
                case "Res1600x1280":
                    return CitrixScreenSize.R1600x1280;
                case "Res1680x1050":
                    return CitrixScreenSize.R1680x1050;
                case "Res1900x1200":
                    return CitrixScreenSize.R1900x1200;
                case "Res1920x1200":
                    return CitrixScreenSize.R1920x1200;
                case "Res2048x1536":
                    return CitrixScreenSize.R2048x1536;
                case "Res2560x2048":
                    return CitrixScreenSize.R2560x2048;
                case "Res3200x2400":
                    return CitrixScreenSize.R3200x2400;
                case "Res3840x2400":
                    return CitrixScreenSize.R3840x2400;
            }
            return CitrixScreenSize.Default;
        }

        /// <summary>
        /// A 32-bit value has no separate ICA depth, so it maps to 24-bit. Unknown values give
        /// 16-bit.
        /// </summary>
        private static WFICALib.ICAColorDepth ToDesiredColor(string colors)
        {
            switch (colors)
            {
                case "Colors16Bit":
                    return WFICALib.ICAColorDepth.Color16Bit;
                case "Colors256":
                    return WFICALib.ICAColorDepth.Color256;
                case "Colors24Bit":
                    return WFICALib.ICAColorDepth.Color24Bit;
                case "Colors32Bit":
                    return WFICALib.ICAColorDepth.Color24Bit;
            }
            return WFICALib.ICAColorDepth.Color16Bit;
        }

        /// <summary>
        /// Unknown strengths fall back to Basic.
        /// </summary>
        private static CitrixEncryptionStrength ToEncryptionStrength(string encryptionStrength)
        {
            switch (encryptionStrength)
            {
                case "EncrBasic":
                    return CitrixEncryptionStrength.Basic;
                case "Encr128Bit":
                    return CitrixEncryptionStrength.E128Bit;
                case "Encr128BitLogonOnly":
                    return CitrixEncryptionStrength.E128BitLogonOnly;
                case "Encr40Bit":
                    return CitrixEncryptionStrength.E40Bit;
                case "Encr56Bit":
                    return CitrixEncryptionStrength.E56Bit;
            }
            return CitrixEncryptionStrength.Basic;
        }

        /// <summary>
        /// Returns 0 instead of throwing when the text is null, non-numeric or out of range; e.g.
        /// "22" gives 22 and "" gives 0.
        /// </summary>
        private static int ToInt(string value)
        {
            try
            {
                return int.Parse(value);
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// A true flag sends key combinations to the remote computer, and anything else keeps them
        /// local.
        /// </summary>
        private static KeyboardHook ToKeyboardHook(string keys)
        {
            if (IsTrue(keys))
            {
                return KeyboardHook.OnTheRemoteComputer;
            }
            return KeyboardHook.OnTheLocalComputer;
        }

        /// <summary>
        /// Unknown values default to 24-bit color.
        /// </summary>
        private static ScreenColor ToScreenColor(string colors)
        {
            switch (colors)
            {
                case "Colors16Bit":
                    return ScreenColor.C16Bits;
                case "Colors256":
                    return ScreenColor.C256;
                case "Colors24Bit":
                    return ScreenColor.C24Bits;
                case "Colors32Bit":
                    return ScreenColor.C32Bits;
            }
            return ScreenColor.C24Bits;
        }

        /// <summary>
        /// Maps each listed resolution name to the matching fixed RDP size. Any unlisted name gives
        /// Default.
        /// </summary>
        private static ScreenSize ToScreenSize(Node node)
        {
            switch (node.Resolution)
            {
                case "Fullscreen":
                    return ScreenSize.FullScreen;
                case "Res640x480":
                    return ScreenSize.R640x480;
                case "Res800x600":
                    return ScreenSize.R800x600;
                case "Res1024x768":
                    return ScreenSize.R1024x768;
                case "Res1152x864":
                    return ScreenSize.R1152x864;
                case "Res1280x800":
                    return ScreenSize.R1280x800;
                case "Res1280x1024":
                    return ScreenSize.R1280x1024;
                case "Res1400x1050":
                    return ScreenSize.R1400x1050;
                case "Res1440x900":
                    return ScreenSize.R1440x900;
                case "Res1600x1024":
                    return ScreenSize.R1600x1024;
                case "Res1600x1200":
                    return ScreenSize.R1600x1200;
                case "Res1600x1280":
                    return ScreenSize.R1600x1280;
                case "Res1680x1050":
                    return ScreenSize.R1680x1050;
                case "Res1900x1200":
                    return ScreenSize.R1900x1200;
                case "Res1920x1200":
                    return ScreenSize.R1920x1200;
                case "Res2048x1536":
                    return ScreenSize.R2048x1536;
                case "Res2560x2048":
                    return ScreenSize.R2560x2048;
                case "Res3200x2400":
                    return ScreenSize.R3200x2400;
                case "Res3840x2400":
                    return ScreenSize.R3840x2400;
            }
            return ScreenSize.Default;
        }

        /// <summary>
        /// Unknown values default to bringing sound to this computer.
        /// </summary>
        private static SoundHook ToSoundHook(string sound)
        {
            switch (sound)
            {
                case "DoNotPlay":
                    return SoundHook.DoNotPlay;
                case "LeaveAtRemoteComputer":
                    return SoundHook.LeaveAtRemoteComputer;
                case "BringToThisComputer":
                    return SoundHook.BringToThisComputer;
            }
            return SoundHook.BringToThisComputer;
        }

        #endregion
    }
}
