/*
 * Imports remote desktop connections from an XML session list, which may be plain or
 * password-encrypted, into this program's Connection objects. Import reads the file through
 * GetContent, which asks for a password and decrypts with ReadVrb when the extension is .vrb, and
 * otherwise reads the file as text. It then deserializes the text into vRDConfig and turns each
 * entry into a Connection through ConvertToConnection. ConvertToConnection picks a
 * protocol-specific Load method from the entry's DefaultProtocol code, and the To* helpers map the
 * file's numeric string codes onto this program's enums. FindGroup rebuilds each connection's
 * folder path by walking the config's index table from child to parent.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.Importers.VisionApp;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using WFICALib;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Properties;


namespace Daldevel.RemoteDesktopManager.Business.Importers
{
	public static class VisionAppVreImporter
	{
        /// <summary>
        /// Every failure path returns an empty array rather than null, so callers can always
        /// iterate the result; most failures also show an error message first.
        /// </summary>
        public static Connection[] Import(string fileName)
		{
            if (!File.Exists(fileName)){
                UIManager.ShowErrorMessage(MsgResources.UnableToFindTheVsionAppRemoteDesktopSessionList, false);
				return new Connection[0];
            }

			string content = GetContent(fileName);

			// A null here needs no message of its own, since GetContent has either shown one or
			// the password dialog was cancelled.
			if (content == null)
				return new Connection[0];

			//Old VsionApp format
			if (content.IndexOf("vRDConfigurationFile") > 0){
				UIManager.ShowErrorMessage(MsgResources.UnableToFindConnectionFromOldFormat, false);
				return new Connection[0];
			}

			var config = SerializationManager.LoadObjectFromString<vRDConfig>(content, true);

			if (config == null || config.Connections == null) {
                UIManager.ShowErrorMessage(MsgResources.UnableToLoadTheVisionAppRemoteDesktopSessionFromXML, false);
				return new Connection[0];
			}
			
            var connectionList = new List<Connection>();

			foreach (vRDConfigConnectionsConnection item in config.Connections)
			{
                Connection c = ConvertToConnection(item);

                // ConvertToConnection returns null only for a null entry, and such entries are
                // skipped.
                if (c != null)
                {
                    c.Group = FindGroup(item.Id, config);
                    connectionList.Add(c);
                }
			}

            return connectionList.ToArray();
		}

        /// <summary>
        /// Decrypts the whole file in memory and decodes the plaintext as UTF-16. The output buffer
        /// is as long as the ciphertext, and only the byte count returned by the read is decoded.
        /// Decryption errors propagate to the caller; GetContent catches them and reports a bad
        /// password.
        /// </summary>
        public static string ReadVrb(string fileName, string password)
		{
			var allBytes = FileUtils.ReadAllBytes(fileName);
		
			var decryptor = CreateVrbDecryptor(password);
			if (decryptor == null){
				return null;
			}

			using (MemoryStream ms = new MemoryStream()){

				ms.Write(allBytes, 0, allBytes.Length);
				ms.Position = 0;

				using (var cs = new CryptoStream(ms, decryptor.CreateDecryptor(), CryptoStreamMode.Read)){

					var decryptedData = new byte[allBytes.Length];
					int cnt = cs.Read(decryptedData, 0, decryptedData.Length);
					var encoder = new UnicodeEncoding();
					return encoder.GetString(decryptedData, 0, cnt);
				}
			}
		}

        /// <summary>
        /// Fields shared by every protocol are copied first. A DefaultProtocol code outside 0 to 6
        /// matches no case, so the connection keeps the RDPConfigured type it was created with and
        /// holds only those shared fields.
        /// </summary>
        private static Connection ConvertToConnection(vRDConfigConnectionsConnection visionAppConnection)
		{
			if (visionAppConnection == null)
				return null;

			var connection = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, false);
			connection.Name = visionAppConnection.ConnectionName;
			connection.Description = visionAppConnection.Description;
			connection.MetaInformation.MAC = visionAppConnection.MACAddress;
			connection.MetaInformation.ServerRemoteManagementUrl = visionAppConnection.MgmtBoardUrl;

            switch (visionAppConnection.DefaultProtocol) {
                case "0":
                    LoadRDPValues(visionAppConnection, connection);
                    break;
                case "1":
                    LoadICAValues(visionAppConnection, connection);
                    break;
                case "2":
                    LoadVNCValues(visionAppConnection, connection);
                    break;
                case "3":
                    LoadSSHValues(visionAppConnection, connection);
                    break;
                case "4":
                    LoadTelnetValues(visionAppConnection, connection);
                    break;
                case "5":
                    LoadHttpValues(visionAppConnection, connection);
                    break;
                case "6":
                    LoadExtAppValues(connection);
                    break;                        
            }

			return connection;
		}

        /// <summary>
        /// The password is padded with spaces to 256 characters, or 512 bytes in UTF-16, and hashed
        /// with SHA-1 to get 20 bytes. The 16-byte array takes hash bytes 0 to 15. The 32-byte
        /// array takes all 20 hash bytes followed by hash bytes 0 to 11 again. The 16-byte array is
        /// assigned as the IV and the 32-byte array as the 256-bit key.
        /// </summary>
        private static SymmetricAlgorithm CreateVrbDecryptor(string password)
		{
            // Passwords of 256 characters or more are left as they are by PadRight; a null
            // password throws here.
            var passwordBytes = new UnicodeEncoding().GetBytes(password.PadRight(256, ' '));

			byte[] hash = new SHA1Managed().ComputeHash(passwordBytes);
			
			byte[] key = new byte[16];

            Array.Copy(hash, 0, (Array)key, 0, 16);
			
			byte[] IV = new byte[32];

            Array.Copy(hash, 0, (Array)IV, 0, 20);
            Array.Copy(hash, 0, (Array)IV, 20, 12);
		
		    return new RijndaelManaged() { KeySize = 256, IV = key, Key = IV };
		}

        /// <summary>
        /// Linear search over the folder list; returns null when no folder has the id.
        /// </summary>
        private static vRDConfigFoldersFolder FindFolderByID(vRDConfig config, int id)
		{
			foreach (vRDConfigFoldersFolder folder in config.Folders) {
				if (folder.Id == id){
					return folder;
				}
			}
        
			return null;
		}
		
        /// <summary>
        /// Builds the path from the innermost folder outwards by prefixing each parent's name. For
        /// example, if connection 7 has parent 3 named "Servers", and 3 has parent 1 named "Prod"
        /// whose parent is 0, the string becomes "Servers\" and then "Prod\Servers\", and the final
        /// trim gives "Prod\Servers".
        /// </summary>
        private static string FindGroup(int id, vRDConfig config)
		{
			string group = string.Empty;

			int parentId = GetParentId(id, config);
			
			// A parent id of 0 or less, including the -1 that GetParentId returns for an unknown
			// id, ends the walk at the root.
			while( parentId > 0){

                vRDConfigFoldersFolder folder = FindFolderByID(config, parentId);
				
				// A parent id with no matching folder also ends the walk, keeping whatever path
				// has been built so far.
				if (folder == null)
					break;

				group = string.Format("{0}\\{1}", folder.Name, group);
                
				parentId = GetParentId(folder.Id, config);
			}
			
			// Every segment adds a trailing backslash, so the last one is removed; a connection at
			// the root gets an empty string.
			return group.TrimEnd(new char[] { '\\' });
		}

		private static string GetContent(string fileName)
		{
            if (string.IsNullOrEmpty(fileName))
                return null;

			string content = null;

			string ext = Path.GetExtension( fileName);
            // The extension check ignores case, so ".vrb" and ".VRB" both go to the password path.
            if ( StringUtils.NullToEmpty(ext).ToUpper() == ".VRB" ) {

                using (FrmVisionAppPassword frm = new FrmVisionAppPassword()) {
                    // If the dialog is cancelled, content stays null and the method returns null
                    // without a message.
                    if (frm.ShowDialog(UIManager.FrmMainAsForm()) == System.Windows.Forms.DialogResult.OK) {
                        try {
                            content = ReadVrb(fileName, frm.Password);
                        } catch {
                            UIManager.ShowErrorMessage(MsgResources.InvalidVisionAppPassword, false);
                            return null;
                        }
                    }
                }
            }
            else{
                content = FileUtils.ReadAllText(fileName, System.Text.Encoding.UTF8);
                // A stray "?" in front of the XML declaration is dropped so that the StartsWith
                // check below can match.
                content = content.Replace("?<?xml", "<?xml");
            }

            if (content == null)
                return null;

            // The declaration is changed to say UTF-8, so it no longer names UTF-16 for text that
            // is already held as a .NET string.
            content = content.Replace("encoding=\"utf-16\"","encoding=\"UTF-8\"");

            // Text that still does not start with an XML declaration is read again from disk as
            // UTF-16, for either branch. That result is returned without the encoding rewrite
            // above.
            if (content.StartsWith("<?xml"))
                return content;

            return FileUtils.ReadAllText(fileName, System.Text.Encoding.Unicode);
		}

        /// <summary>
        /// Returns -1 when the id is not in the index table, which FindGroup treats as the root.
        /// </summary>
        private static int GetParentId(int id, vRDConfig config)
		{ 
			foreach (vRDConfigIndexTableItem item in config.IndexTable) {
				if (item.Id == id){
					return item.ParentItemId;
				}
			}

			return -1;
		}

		/// <summary>
		/// Only the word "true", in any letter case, counts as set.
		/// </summary>
		private static bool IsTrue(string value)
		{
            return StringUtils.AreCaseInsensitiveEquals(value, "true");
		}

		private static void LoadExtAppValues(Connection connection)
		{
			connection.ConnectionType = ConnectionType.CommandLine;
		}

		private static void LoadHttpValues(vRDConfigConnectionsConnection node, Connection connection)
		{
			connection.ConnectionType = ConnectionType.WebBrowser;
			connection.WebBrowserUrl = node.MgmtBoardUrl;
		}

        /// <summary>
        /// ConnectionPlace "0" means full screen and "1" takes the tab resolution. Any other value
        /// opens the connection embedded and uses either auto-size or the separate-window
        /// resolution.
        /// </summary>
        private static void LoadICAValues(vRDConfigConnectionsConnection node, Connection connection)
		{
			connection.ConnectionType = ConnectionType.ICA;
			
			connection.Citrix.Host = node.ServerName;
			connection.Citrix.EncryptionStrength = ToEncryptionStrength(node.ICAEncryption);
			connection.Citrix.DesiredColor = ToDesiredColor(node.ICAColorDepth);

            switch (node.ConnectionPlace) {
                case "0":
                    connection.Citrix.ScreenSize = CitrixScreenSize.FullScreen;
			        break;
                case "1":
				    connection.Citrix.ScreenSize = ToCitrixScreenSize(true, node);
                    break;
                default:
                    connection.OpenEmbedded = true;
                    // Auto-size sets the default screen size plus the same smart-sizing flags that
                    // the RDP path sets.
                    if (IsTrue(node.AutoSize)) {
                        connection.Citrix.ScreenSize = CitrixScreenSize.Default;
                        connection.SmartSizing = true;
                        connection.RDP.SmartSizingStreched = true;
                    }
                    else {
                        connection.Citrix.ScreenSize = ToCitrixScreenSize(false, node);
                    }
                    break;
            }       
		}

        private static void LoadRDPValues(vRDConfigConnectionsConnection node, Connection connection) {
			connection.ConnectionType = ConnectionType.RDPConfigured;
			connection.Url = node.ServerName;

            // A non-default port is appended to the host unless the host already ends with it. For
            // example, ServerName "srv" with Port "3390" becomes "srv:3390", while "srv:3390" with
            // Port "3390" stays unchanged.
            if (node.Port != "3389" && !connection.Url.EndsWith(":" + node.Port)){
                connection.Url = string.Format("{0}:{1}", connection.Url, node.Port);
            }

			connection.Console = IsTrue(node.Console);
			connection.AuthentificationLevel = ToAuthentificationLevel(node.AuthenticationLevel);
			connection.KeyboardHook = ToKeyboardHook(node.KeyboardMode);
			connection.SoundHook = ToSoundHook(node.RemoteAudio);

			connection.UsesSmartDevices = IsTrue(node.SmartCard);
			connection.UsesHardDrives = IsTrue(node.LocalDrives);
			connection.UsesPrinters = IsTrue(node.Printer);
			connection.UsesClipboard = IsTrue(node.ClipBoard);
			connection.UsesSerialPorts = IsTrue(node.Serial);

			// The file stores these as enable flags, so they are inverted. A missing value or any
			// value other than "true" therefore disables the feature.
			connection.DisableWallpaper = !IsTrue(node.DesktopBackground);
			connection.DisableThemes = !IsTrue(node.Themes);
			connection.DisableBitmapCache = !IsTrue(node.BitmapCaching);
			connection.DisableFullWindowDrag = !IsTrue(node.WindowDrag);
			connection.ScreenColor = ToScreenColor(node.RDPColorDepth);
			
			connection.AlternateShell = node.StartProgram;
			connection.ShellWorkingDirectory = node.WorkDir;
						
			connection.RDP.GatewayHostname = node.TSGServerName;
						
            // The placement codes follow the same scheme as the ICA path: "0" is full screen, "1"
            // is the tab resolution, and anything else is embedded with auto-size or the
            // separate-window resolution.
            switch (node.ConnectionPlace) {
                case "0":
                    connection.ScreenSize = ScreenSize.FullScreen;
                    break;
                case "1":
                    connection.ScreenSize = ToScreenSize(true, node);
                    break;
                default:
                    connection.OpenEmbedded = true;
                    if (IsTrue(node.AutoSize)) {
                        connection.ScreenSize = ScreenSize.Default;
                        connection.SmartSizing = true;
                        connection.RDP.SmartSizingStreched = true;
                    }
                    else {
                        connection.ScreenSize = ToScreenSize(false, node);
                    }
                    break;
            }
		}

        private static void LoadSSHValues(vRDConfigConnectionsConnection node, Connection connection)
		{
			connection.ConnectionType = ConnectionType.Putty;
			connection.Putty.ProtocolType = PuttyProtocolType.SSH;
			// A port that is missing or not numeric becomes 0 through ToInt.
			connection.Putty.SessionPort = ToInt(node.SSHPort);
			connection.Putty.SessionName = node.SSHPuTTYSession;
			connection.Putty.Host = node.ServerName;
		}

        private static void LoadTelnetValues(vRDConfigConnectionsConnection node, Connection connection)
		{
			connection.ConnectionType = ConnectionType.Putty;
			connection.Putty.ProtocolType = PuttyProtocolType.Telnet;
			connection.Putty.SessionPort = ToInt(node.TelnetPort);
			connection.Putty.SessionName = node.TelnetPuTTYSession;
			connection.Putty.Host = node.ServerName;
		}

        private static void LoadVNCValues(vRDConfigConnectionsConnection node, Connection connection)
		{
			connection.ConnectionType = ConnectionType.VNC;
			connection.VNC.Host = node.ServerName;

            // Same port rule as RDP, with 5900 as the port that is left off. For example, host
            // "box" with VNCPort "5901" becomes "box:5901".
            if (node.VNCPort != "5900" && !connection.VNC.Host.EndsWith(":" + node.VNCPort)){
				connection.VNC.Host = string.Format("{0}:{1}", connection.VNC.Host, node.VNCPort);
			}

			// Scaling is on for every auto-size mode except "2".
			connection.VNC.Scaled = node.VNCAutoSizeMode != "2";
			connection.VNC.ViewOnly = IsTrue(node.VNCViewOnly);
		}

        /// <summary>
        /// Codes 0 to 2 map directly; any other value, including null, falls back to
        /// ConnectDontWarnMe, the same result as "0".
        /// </summary>
        private static AuthentificationLevel ToAuthentificationLevel(string level){
			switch (level) {
				case "0":
				    return AuthentificationLevel.ConnectDontWarnMe;
				case "1":
					return AuthentificationLevel.WarnMe;
				case "2":
					return AuthentificationLevel.DontConnect;
			}

			return AuthentificationLevel.ConnectDontWarnMe;
		}

        /// <summary>
        /// Both strings must match one listed pair exactly as text. A size that is not listed, such
        /// as "1366" by "768", or a value with spaces or a missing coordinate returns Default.
        /// </summary>
        private static CitrixScreenSize ToCitrixScreenSize(bool embedded, vRDConfigConnectionsConnection node) {

			string xResolution;
			string yResolution;

			if (embedded){
				xResolution = node.TabResolutionX;
                yResolution = node.TabResolutionY;
			}
			else{
                xResolution = node.SeparateResolutionX;
                yResolution = node.SeparateResolutionY;
			}
			
			if (xResolution == "640" && yResolution == "480")
				return CitrixScreenSize.R640x480;

			if (xResolution == "800" && yResolution == "600")
				return CitrixScreenSize.R800x600;

			if (xResolution == "1024" && yResolution == "768")
				return CitrixScreenSize.R1024x768;
			
			if (xResolution == "1152" && yResolution == "864")
				return CitrixScreenSize.R1152x864;
			
			if (xResolution == "1280" && yResolution == "800")
				return CitrixScreenSize.R1280x800;
			
			if (xResolution == "1280" && yResolution == "1024")
				return CitrixScreenSize.R1280x1024;
			
			if (xResolution == "1400" && yResolution == "1050")
				return CitrixScreenSize.R1400x1050;
			
			if (xResolution == "1440" && yResolution == "900")
				return CitrixScreenSize.R1440x900;
			
			if (xResolution == "1600" && yResolution == "1024")
				return CitrixScreenSize.R1600x1024;
			
			if (xResolution == "1600" && yResolution == "1200")
				return CitrixScreenSize.R1600x1200;
			
			if (xResolution == "1600" && yResolution == "1280")
				return CitrixScreenSize.R1600x1280;
			
			if (xResolution == "1680" && yResolution == "1050")
				return CitrixScreenSize.R1680x1050;
			
			if (xResolution == "1900" && yResolution == "1200")
				return CitrixScreenSize.R1900x1200;
			
			if (xResolution == "1920" && yResolution == "1200")
				return CitrixScreenSize.R1920x1200;
			
			if (xResolution == "2048" && yResolution == "1536")
				return CitrixScreenSize.R2048x1536;
			
			if (xResolution == "2560" && yResolution == "2048")
				return CitrixScreenSize.R2560x2048;
			
			if (xResolution == "3200" && yResolution == "2400")
				return CitrixScreenSize.R3200x2400;
			
			if (xResolution == "3840" && yResolution == "2400")
				return CitrixScreenSize.R3840x2400;

			return CitrixScreenSize.Default;
		}

        /// <summary>
        /// The code "2" and every unlisted value, including null, both give 16-bit colour.
        /// </summary>
        private static ICAColorDepth ToDesiredColor(string colors) {

			switch (colors) {
                case "2":
                    return ICAColorDepth.Color16Bit;
                case "1":
                    return ICAColorDepth.Color256;
                case "3":
                    return ICAColorDepth.Color24Bit;
				default:
                    return ICAColorDepth.Color16Bit;
			}
		}

        /// <summary>
        /// Codes 0 to 4 are mapped, and anything else falls back to Basic, the same as "0".
        /// </summary>
        private static CitrixEncryptionStrength ToEncryptionStrength(string encryptionStrength) {
			
			switch (encryptionStrength) {
			
			    case "0":
				    return CitrixEncryptionStrength.Basic;
			    case "1":
				    return CitrixEncryptionStrength.E128BitLogonOnly;
			    case "2":
				    return CitrixEncryptionStrength.E40Bit;
			    case "3":
				    return CitrixEncryptionStrength.E56Bit;
			    case "4":
				    return CitrixEncryptionStrength.E128Bit;
			
			}

			return CitrixEncryptionStrength.Basic;
		}

		/// <summary>
		/// Null, non-numeric or out-of-range text makes int.Parse throw, and the empty catch turns
		/// each of these into 0.
		/// </summary>
		private static int ToInt(string value){
			try {
				return int.Parse(value);
			}
			catch {}

			return 0;
		}

		private static KeyboardHook ToKeyboardHook(string hook){
			
			switch (hook) {
				case "0":
					return KeyboardHook.OnTheLocalComputer;
				case "1":
					return KeyboardHook.OnTheRemoteComputer;
				case "2":
					return KeyboardHook.InFullScreenMode;
			}
			
			return KeyboardHook.OnTheLocalComputer;
		}

		/// <summary>
		/// The codes are bit depths; "8" maps to 256 colours, and unlisted depths fall back to 24
		/// bits.
		/// </summary>
		private static ScreenColor ToScreenColor(string colors) {

			switch (colors) {
                case "8":
                    return ScreenColor.C256;
                case "15":
                    return ScreenColor.C15Bits;
                case "16":
                    return ScreenColor.C16Bits;
                case "24":
                    return ScreenColor.C24Bits;
                case "32":
                    return ScreenColor.C32Bits;
				default:
					return ScreenColor.C24Bits;
			}
		}

        /// <summary>
        /// Same exact-pair matching as ToCitrixScreenSize, but it returns the RDP ScreenSize enum;
        /// unmatched pairs give Default.
        /// </summary>
        private static ScreenSize ToScreenSize(bool embedded, vRDConfigConnectionsConnection node){
			string xResolution;
			string yResolution;

			if (embedded){
				xResolution = node.TabResolutionX;
				yResolution = node.TabResolutionY;
			}
			else{
                xResolution = node.SeparateResolutionX;
                yResolution = node.SeparateResolutionY;
            }
			
			if (xResolution == "640" && yResolution == "480")
				return ScreenSize.R640x480;
			
			if (xResolution == "800" && yResolution == "600")
				return ScreenSize.R800x600;
			
			if (xResolution == "1024" && yResolution == "768")
				return ScreenSize.R1024x768;
			
			if (xResolution == "1152" && yResolution == "864")
				return ScreenSize.R1152x864;
			
			if (xResolution == "1280" && yResolution == "800")
				return ScreenSize.R1280x800;
			
			if (xResolution == "1280" && yResolution == "1024")
				return ScreenSize.R1280x1024;
			
			if (xResolution == "1400" && yResolution == "1050")
				return ScreenSize.R1400x1050;
			
			if (xResolution == "1440" && yResolution == "900")
				return ScreenSize.R1440x900;
			
			if (xResolution == "1600" && yResolution == "1024")
				return ScreenSize.R1600x1024;
			
			if (xResolution == "1600" && yResolution == "1200")
				return ScreenSize.R1600x1200;
			
			if (xResolution == "1600" && yResolution == "1280")
				return ScreenSize.R1600x1280;
			
			if (xResolution == "1680" && yResolution == "1050")
				return ScreenSize.R1680x1050;
			
			if (xResolution == "1900" && yResolution == "1200")
				return ScreenSize.R1900x1200;
			
			if (xResolution == "1920" && yResolution == "1200")
				return ScreenSize.R1920x1200;
			
			if (xResolution == "2048" && yResolution == "1536")
				return ScreenSize.R2048x1536;
			
			if (xResolution == "2560" && yResolution == "2048")
				return ScreenSize.R2560x2048;
			
			if (xResolution == "3200" && yResolution == "2400")
				return ScreenSize.R3200x2400;
			
			if (xResolution == "3840" && yResolution == "2400")
				return ScreenSize.R3840x2400;
			
			return ScreenSize.Default;
		}

		/// <summary>
		/// Codes 0 to 2 map directly; any other value brings sound to this computer, the same as
		/// "0".
		/// </summary>
		private static SoundHook ToSoundHook(string sound){
			switch (sound) {
				case "0":
					return SoundHook.BringToThisComputer;
				case "1":
					return SoundHook.LeaveAtRemoteComputer;
				case "2":
					return SoundHook.DoNotPlay;
			}
			return SoundHook.BringToThisComputer;
		}
	}
}
