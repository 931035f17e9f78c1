using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Copies texts, images and entries to the clipboard; secrets are cleared again once the
    /// delay of the options has passed (counted down by Tick, once a second).
    /// </summary>
    public static class ClipboardManager
    {
        #region Constants

        private const string CONNECTIONS_FORMAT = "Daldevel.RemoteDesktopManager.Connections";
        private const string EXCLUDE_FROM_MONITOR_FORMAT = "ExcludeClipboardContentFromMonitorProcessing";

        #endregion

        #region Fields

        private static string clearText;

        #endregion

        #region Constructors

        static ClipboardManager()
        {
            CurrentClearClipboardDelay = -1;
        }

        #endregion

        #region Properties

        public static bool CanPaste
        {
            get
            {
                try
                {
                    return Clipboard.ContainsData(CONNECTIONS_FORMAT);
                }
                catch (ExternalException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Seconds left before the clipboard is cleared; negative when no clearing is pending.
        /// </summary>
        public static int CurrentClearClipboardDelay { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Copies a text; with clearAfterDelay the clipboard is cleared after the options' delay.
        /// </summary>
        public static bool Copy(string text, bool clearAfterDelay)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            try
            {
                Clipboard.SetText(text);
                StartClearDelay(text, clearAfterDelay);
                return true;
            }
            catch (ExternalException e)
            {
                LogManager.LogSilentError(e, true);
                return false;
            }
        }

        /// <summary>
        /// Copies the entries (as XML) with the group of the selection, so that a paste can place
        /// them under another group.
        /// </summary>
        public static void Copy(Connection[] connections, Connection[] selection)
        {
            if (connections == null || connections.Length == 0)
            {
                return;
            }
            var clip = new ConnectionClip
            {
                BaseGroup = selection != null && selection.Length > 0 ? selection[0].Group : connections[0].Group,
                Connections = connections
            };
            var data = new DataObject();
            data.SetData(CONNECTIONS_FORMAT, SerializationManager.SaveObjectToString(clip));
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// Copies a secret: kept out of clipboard history tools and cleared after the delay.
        /// </summary>
        public static bool CopySecure(string text, bool clearAfterDelay)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            try
            {
                var data = new DataObject();
                data.SetText(text);
                data.SetData(EXCLUDE_FROM_MONITOR_FORMAT, true);
                Clipboard.SetDataObject(data, true);
                StartClearDelay(text, clearAfterDelay);
                return true;
            }
            catch (ExternalException e)
            {
                LogManager.LogSilentError(e, true);
                return false;
            }
        }

        /// <summary>
        /// Adds the copied entries under the group, as new entries of the current data source.
        /// </summary>
        public static Connection[] Paste(string group)
        {
            if (!CanPaste)
            {
                return null;
            }

            var xml = Clipboard.GetData(CONNECTIONS_FORMAT) as string;
            var clip = SerializationManager.LoadObjectFromString<ConnectionClip>(xml);
            if (clip == null || clip.Connections == null)
            {
                return null;
            }

            foreach (var connection in clip.Connections)
            {
                connection.ID = Guid.NewGuid();
                connection.Group = Regroup(connection.Group, clip.BaseGroup, group);
                ConnectionManager.AddConnection(ConnectionManager.DataSource, connection, false);
            }
            return clip.Connections;
        }

        public static void SetImage(Image image)
        {
            if (image != null)
            {
                Clipboard.SetImage(image);
            }
        }

        public static void SetText(string text)
        {
            Copy(text, false);
        }

        /// <summary>
        /// Counts one second down; at zero the clipboard is cleared if it still holds the secret.
        /// </summary>
        public static void Tick()
        {
            if (CurrentClearClipboardDelay < 0)
            {
                return;
            }
            if (CurrentClearClipboardDelay > 0)
            {
                CurrentClearClipboardDelay--;
                return;
            }

            CurrentClearClipboardDelay = -1;
            try
            {
                if (Clipboard.ContainsText() && Clipboard.GetText() == clearText)
                {
                    Clipboard.Clear();
                }
            }
            catch (ExternalException e)
            {
                LogManager.LogSilentError(e, true);
            }
            clearText = null;
        }

        private static string Regroup(string connectionGroup, string baseGroup, string group)
        {
            var relative = connectionGroup ?? string.Empty;
            var parent = FileManager.GetDirectoryName(baseGroup);
            if (!string.IsNullOrEmpty(parent) && relative.StartsWith(parent + @"\", StringComparison.OrdinalIgnoreCase))
            {
                relative = relative.Substring(parent.Length + 1);
            }
            if (string.IsNullOrEmpty(group))
            {
                return relative;
            }
            return string.IsNullOrEmpty(relative) ? group : group + @"\" + relative;
        }

        private static void StartClearDelay(string text, bool clearAfterDelay)
        {
            int delay = OptionManager.Options.ClearClipboardDelay;
            if (!clearAfterDelay || delay <= 0)
            {
                return;
            }
            clearText = text;
            CurrentClearClipboardDelay = delay;
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// The clipboard form of copied entries.
        /// </summary>
        public class ConnectionClip
        {
            public string BaseGroup { get; set; }

            public Connection[] Connections { get; set; }
        }

        #endregion
    }
}
