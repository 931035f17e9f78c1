/*
 * Turns a vRD XML configuration file into an array of RDP Connection objects. Import reads the
 * text through GetContent, deserializes it into vRDConfigurationFile, then hands each top-level
 * Folder to ProcessFolder. ProcessFolder recurses through child folders, carrying the chain of
 * folders above each level, and passes each FolderConnection to ConvertToConnection.
 * ConvertToConnection builds the group path from that chain and maps each setting string through a
 * small converter. A missing file, a failed parse or a file with no folders each give an empty
 * array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Daldevel.RemoteDesktopManager.Business.Importers.VisionApp;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
	public static class VisionAppVrdImporter
	{
		public static Connection[] Import(string fileName)
		{
			if (!File.Exists(fileName))
			{
				// A missing file is reported to the user, and the method still returns an empty
				// array, so callers never get null here.
				UIManager.ShowErrorMessage(Properties.MsgResources.UnableToFindTheVisionAppRemoteDesktopSessionList, false);
				return new Connection[0];
			}

			var fileContent = GetContent(fileName);

			var config = SerializationManager.LoadObjectFromString<vRDConfigurationFile>(fileContent, false);
			// Deserialization returning null, or a file with no Folder elements, ends the import
			// with no connections.
			if (config == null || config.Items == null)
			{
				return new Connection[0];
			}

			var result = new List<Connection>();

			foreach (var n in new List<Folder>(config.Items))
			{
				// Each top-level folder starts its own chain holding just itself, so its name
				// becomes the first segment of every group path below it.
				ProcessFolder(new Folder[] { n }, n, result);
			}

			return result.ToArray();
		}

		private static Connection ConvertToConnection(FolderConnection folderConnection, IEnumerable<Folder> parents)
		{
			if (folderConnection == null)
			{
				return null;
			}

			var conn = ConnectionManager.CreateConnectionInstance( ConnectionType.RDPConfigured, false);

			conn.Name = folderConnection.Name;
			conn.Description = folderConnection.Description;
			conn.Group = GetGroupName(parents);
			conn.HostWithPort = folderConnection.ServerName;

			conn.SoundHook = ToSoundHook(folderConnection.Audio);
			conn.KeyboardHook = ToKeyboardHook(folderConnection.KeyboardMode);
			conn.ScreenColor = ToScreenColor(folderConnection.ColorDepth);
			conn.Console = IsTrue(folderConnection.Console);
			bool redirect = IsTrue(folderConnection.LocalDrives);
			// Drive redirection is only ever switched on here; when LocalDrives is not true, the
			// drive setting stays as CreateConnectionInstance left it.
			if (redirect) conn.RDP.RedirectedDrives = new[] {"true"};
			conn.UsesSmartDevices = IsTrue(folderConnection.SmartCard);
			conn.UsesPrinters = IsTrue(folderConnection.Printer);
			conn.UsesSerialPorts = IsTrue(folderConnection.Serial);
			conn.OpenEmbedded = IsTrue(folderConnection.SeparateWindow);
			conn.UsesClipboard = IsTrue(folderConnection.Clipboard);
			conn.ScreenSize = ToScreenSize(folderConnection);
			// BitmapCaching says whether caching is on, while the target flag says whether it is
			// off, so the value is negated.
			conn.DisableBitmapCache = !IsTrue(folderConnection.BitmapCaching);
			// Any port other than the literal "3389" is appended to Url; for example, Port "3390"
			// gives Url + ":3390".
			if (folderConnection.Port != "3389")
			{
			    conn.Url = conn.Url + ":" + folderConnection.Port;
			}

			return conn;
		}

		private static string GetContent(string fileName)
		{
			// The file is first read as UTF-8, with its declared utf-16 encoding rewritten so the
			// declaration agrees with the string passed to the deserializer.
			string xmlContent = FileUtils.ReadAllText(fileName, Encoding.UTF8).Replace(@"encoding=""utf-16""", @"encoding=""UTF-8""");
			if (xmlContent.StartsWith("<?xml"))
			{
				return xmlContent;
			}

			// If the UTF-8 text does not begin with an XML declaration, the file is read again as
			// UTF-16 and that text is returned unchanged.
			return FileUtils.ReadAllText(fileName, Encoding.Unicode);
		}

		private static string GetGroupName(IEnumerable<Folder> parents)
		{
			string value = string.Empty;

			foreach (var j in parents)
			{
				value += j.Name + @"\";
			}

			// Each name gets a trailing backslash, and trailing backslashes are then trimmed; for
			// example, folders A then B give "A\B", and an empty chain gives an empty string.
			return value.TrimEnd(new[] {'\\'});
		}

		private static bool IsTrue(string value)
		{
			// The match ignores case, so "True" counts as true, while "1" or "yes" count as false.
			return StringUtils.AreCaseInsensitiveEquals(value, "true");
		}

		private static void ProcessFolder(IEnumerable<Folder> parents, Folder folder, List<Connection> result)
		{
			if (folder == null)
			{
				return;
			}

			if (folder.Connection != null)
			{
				foreach (var n in folder.Connection)
				{
					if (n != null)
					{
						var c = ConvertToConnection(n, parents);
						if (c != null)
						{
							result.Add(c);
						}
					}
				}
			}


			if (folder.Folder1 == null)
			{
				return;
			}

			// Null child folders are skipped. Each child gets a fresh copy of the chain with
			// itself appended, so sibling branches never share a chain.
			foreach (var f in new List<Folder>(folder.Folder1))
			{
				if (f != null)
				{
					var subParents = new List<Folder>();
					subParents.AddRange(parents);
					subParents.Add(f);
					ProcessFolder(subParents.ToArray(), f, result);
				}
			}
		}

		private static KeyboardHook ToKeyboardHook(string hook)
		{
			switch (hook)
			{
				case "0":
					return KeyboardHook.OnTheLocalComputer;
				case "1":
					return KeyboardHook.OnTheRemoteComputer;
				case "2":
					return KeyboardHook.InFullScreenMode;
				default:
					// An unknown keyboard code is treated the same as "0".
					return KeyboardHook.OnTheLocalComputer;
			}
		}

		private static ScreenColor ToScreenColor(string colors)
		{
			switch (colors)
			{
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
					// Any depth other than 8, 15, 16, 24 or 32 maps to 24 bits; "8" means 256
					// colours.
					return ScreenColor.C24Bits;
			}
		}

		private static ScreenSize ToScreenSize(FolderConnection node)
		{
			var resX = node.ResolutionX;
			var resY = node.ResolutionY;

			// Both dimensions must equal a listed pair as exact strings, so "1024" by "600", or
			// "1024.0" by "768", falls through to Default.
			if (resX == "640" && resY == "480")
			{
				return ScreenSize.R640x480;
			}

			if (resX == "800" && resY == "600")
			{
				return ScreenSize.R800x600;
			}

			if (resX == "1024" && resY == "768")
			{
				return ScreenSize.R1024x768;
			}

			if (resX == "1152" && resY == "864")
			{
				return ScreenSize.R1152x864;
			}

			if (resX == "1280" && resY == "800")
			{
				return ScreenSize.R1280x800;
			}

			if (resX == "1280" && resY == "1024")
			{
				return ScreenSize.R1280x1024;
			}

			if (resX == "1400" && resY == "1050")
			{
				return ScreenSize.R1400x1050;
			}

			if (resX == "1440" && resY == "900")
			{
				return ScreenSize.R1440x900;
			}

			if (resX == "1600" && resY == "1024")
			{
				return ScreenSize.R1600x1024;
			}

			if (resX == "1600" && resY == "1200")
			{
				return ScreenSize.R1600x1200;
			}

			if (resX == "1600" && resY == "1280")
			{
				return ScreenSize.R1600x1280;
			}

			if (resX == "1680" && resY == "1050")
			{
				return ScreenSize.R1680x1050;
			}

			if (resX == "1900" && resY == "1200")
			{
				return ScreenSize.R1900x1200;
			}

			if (resX == "1920" && resY == "1200")
			{
				return ScreenSize.R1920x1200;
			}

			if (resX == "2048" && resY == "1536")
			{
				return ScreenSize.R2048x1536;
			}

			if (resX == "2560" && resY == "2048")
			{
				return ScreenSize.R2560x2048;
			}

			if (resX == "3200" && resY == "2400")
			{
				return ScreenSize.R3200x2400;
			}

			if (resX == "3840" && resY == "2400")
			{
				return ScreenSize.R3840x2400;
			}

			return ScreenSize.Default;
		}

		private static SoundHook ToSoundHook( string sound)
		{
			switch (sound)
			{
				case "0":
					return SoundHook.BringToThisComputer;
				case "1":
					return SoundHook.LeaveAtRemoteComputer;
				case "2":
					return SoundHook.DoNotPlay;
				default:
					return SoundHook.BringToThisComputer;
			}
		}
	}
}
