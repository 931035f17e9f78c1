using System;
using Microsoft.VisualBasic;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Helpers
{
    /// <summary>
    /// What a file explorer session asks of the explorer window showing it: names typed by the
    /// user, the paste menu text, and refreshes, which the window receives through the events.
    /// </summary>
    public static class FileExplorerUI
    {
        #region Events

        public static event EventHandler CurrentRefreshRequested;

        public static event EventHandler<TreeViewRefreshEventArgs> TreeViewRefreshRequested;

        #endregion

        #region Methods

        /// <summary>
        /// "Paste name" for one copied item, "Paste N items" for several; cut items are moved.
        /// </summary>
        public static string PreparePasteConfirmationMessage(FileExplorerFileInfo[] fileInfos, bool isCut)
        {
            var verb = isCut ? "Move" : "Paste";
            if (fileInfos == null || fileInfos.Length == 0)
            {
                return verb;
            }
            return fileInfos.Length == 1
                ? string.Format("{0} \"{1}\"", verb, fileInfos[0].Name)
                : string.Format("{0} {1} items", verb, fileInfos.Length);
        }

        /// <summary>
        /// The name the user typed, or null when cancelled or left empty.
        /// </summary>
        public static string PromptForDirectoryName(string title)
        {
            var name = Interaction.InputBox(title, title, string.Empty);
            return string.IsNullOrEmpty(name) ? null : name.Trim();
        }

        public static void RefreshCurrent()
        {
            var handler = CurrentRefreshRequested;
            if (handler != null)
            {
                handler(null, EventArgs.Empty);
            }
        }

        public static void RefreshTreeView()
        {
            RefreshTreeView(null, true);
        }

        public static void RefreshTreeView(string pathSeparator, bool keepSelection)
        {
            var handler = TreeViewRefreshRequested;
            if (handler != null)
            {
                handler(null, new TreeViewRefreshEventArgs(pathSeparator, keepSelection));
            }
        }

        #endregion

        #region Nested Types

        public class TreeViewRefreshEventArgs : EventArgs
        {
            public TreeViewRefreshEventArgs(string pathSeparator, bool keepSelection)
            {
                this.PathSeparator = pathSeparator;
                this.KeepSelection = keepSelection;
            }

            public bool KeepSelection { get; private set; }

            public string PathSeparator { get; private set; }
        }

        #endregion
    }
}
