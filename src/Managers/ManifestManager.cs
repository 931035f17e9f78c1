/*
 * Reads resources embedded in the assembly, named by the constants below, and either copies them
 * to disk or returns them as a stream, an image or a string. Each lookup tries the executing
 * assembly first and falls back to the entry assembly, so a resource can live in either. GetImage
 * and GetText both go through GetManifestResource.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public static class ManifestManager
	{
		public const string AccessDatabase = "Daldevel.RemoteDesktopManager.Resources.BlankConnections.mdb";
		public const string ExportHtmlStyle = "Daldevel.RemoteDesktopManager.Resources.ExportHtmlStyle.css";
		public const string MyDataSourceInformationHtmlStyle = "Daldevel.RemoteDesktopManager.Resources.MyDataSourceInformationHtmlStyle.css";
		public const string DiffPlexHtml = "Daldevel.RemoteDesktopManager.Resources.DiffPlex.htm";
        public const string ExportInventoryReportHtmlStyle = "Daldevel.RemoteDesktopManager.Resources.ExportInventoryReportHtmlStyle.css";
        public const string EntryInformationReportHtmlStyle = "Daldevel.RemoteDesktopManager.Resources.EntryInformationReportHtmlStyle.css";
        public const string HelpPasswordPattern = "Daldevel.RemoteDesktopManager.Resources.HelpPasswordPattern.htm";
        public const string HelpTypingMacro = "Daldevel.RemoteDesktopManager.Resources.HelpTypingMacro.htm";
        public const string HelpTerminalScript = "Daldevel.RemoteDesktopManager.Resources.HelpTerminalScript.htm";
        public const string JSEncryption = "Daldevel.RemoteDesktopManager.Resources.jsencryption.js";
        public const string WaitProgress = "Daldevel.RemoteDesktopManager.Resources.WaitProgress.exe";

		/// <summary>
		/// Writes the resource to fileName, replacing any existing file because File.Create
		/// truncates it. If neither assembly holds the resource, an error message naming fileName
		/// is shown and no file is created.
		/// </summary>
		public static void DeployManifestFile(string fileName, string manifestName)
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			Stream stream = executingAssembly.GetManifestResourceStream(manifestName);

			if (stream == null)
			{
				executingAssembly = Assembly.GetEntryAssembly();
				stream = executingAssembly.GetManifestResourceStream(manifestName);
			}

			if (stream == null)
			{
				UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToFindTheEmbeddedX, fileName), false);
				return;
			}

			using (var fs = File.Create(fileName))
			{
				StreamUtils.Copy(stream, fs);
			}
		}

		public static Image GetImage(string manifestName)
		{
			var stream = GetManifestResource(manifestName);
			// The stream is not closed here because Image.FromStream needs it to stay open for the
			// image's lifetime.
			return stream != null ? Image.FromStream(stream) : null;
		}

		public static Stream GetManifestResource(string manifestName)
		{
			// A null or empty name returns null without touching any assembly.
			if (string.IsNullOrEmpty(manifestName))
			{
				return null;
			}

			var asm = Assembly.GetExecutingAssembly();
			var stream = asm.GetManifestResourceStream(manifestName);

			if (stream == null)
			{
				asm = Assembly.GetEntryAssembly();
				// GetEntryAssembly can return null, for example when called from unmanaged code,
				// so this returns null instead of failing.
				if (asm == null)
					return null;
				stream = asm.GetManifestResourceStream(manifestName);
			}

			return stream;
		}

		public static string GetText(string manifestName)
		{
			return GetText(manifestName, null);
		}

		public static string GetText(string manifestName, Encoding encoding)
		{
			var stream = GetManifestResource(manifestName);
			if (stream == null)
			{
				return null;
			}

            // Without an encoding, StreamReader detects a byte order mark and otherwise reads
            // UTF-8. Disposing the reader also closes the resource stream.
            if (encoding == null)
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }

			using (StreamReader reader = new StreamReader(stream, encoding))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
